#pragma warning disable 1591

namespace ARM.Properties {
    
    
    public partial class CommonResource {
        
        public static string lblWithoutCheck {
            get {
                return ResourceManager.GetString("lblWithoutCheck", CommonResource.resourceCulture);
            }
        }
        
        public static string lblWithoutLoss {
            get {
                return ResourceManager.GetString("lblWithoutLoss", CommonResource.resourceCulture);
            }
        }
        
        public static string lblWorkPeriod {
            get {
                return ResourceManager.GetString("lblWorkPeriod", CommonResource.resourceCulture);
            }
        }
        
        public static string lblYear {
            get {
                return ResourceManager.GetString("lblYear", CommonResource.resourceCulture);
            }
        }
        
        public static string lblYears {
            get {
                return ResourceManager.GetString("lblYears", CommonResource.resourceCulture);
            }
        }
        
        public static string lblZoneSeason {
            get {
                return ResourceManager.GetString("lblZoneSeason", CommonResource.resourceCulture);
            }
        }
        
        public static string lblZoneSut {
            get {
                return ResourceManager.GetString("lblZoneSut", CommonResource.resourceCulture);
            }
        }
        
        public static string lblZoneT1 {
            get {
                return ResourceManager.GetString("lblZoneT1", CommonResource.resourceCulture);
            }
        }
        
        public static string lblZoneT2 {
            get {
                return ResourceManager.GetString("lblZoneT2", CommonResource.resourceCulture);
            }
        }
        
        public static string lblZoneT3 {
            get {
                return ResourceManager.GetString("lblZoneT3", CommonResource.resourceCulture);
            }
        }
        
        public static string lbMessage {
            get {
                return ResourceManager.GetString("lbMessage", CommonResource.resourceCulture);
            }
        }
        
        public static string lbNoAsk {
            get {
                return ResourceManager.GetString("lbNoAsk", CommonResource.resourceCulture);
            }
        }
        
        public static string lbNoLaunch {
            get {
                return ResourceManager.GetString("lbNoLaunch", CommonResource.resourceCulture);
            }
        }
        
        public static string lbNotAllOk {
            get {
                return ResourceManager.GetString("lbNotAllOk", CommonResource.resourceCulture);
            }
        }
        
        public static string lbNumLocal {
            get {
                return ResourceManager.GetString("lbNumLocal", CommonResource.resourceCulture);
            }
        }
        
        public static string lbParamsByDefault {
            get {
                return ResourceManager.GetString("lbParamsByDefault", CommonResource.resourceCulture);
            }
        }
        
        public static string lbPeriodBal {
            get {
                return ResourceManager.GetString("lbPeriodBal", CommonResource.resourceCulture);
            }
        }
        
        public static string lbQuant {
            get {
                return ResourceManager.GetString("lbQuant", CommonResource.resourceCulture);
            }
        }
        
        public static string lbSetTime {
            get {
                return ResourceManager.GetString("lbSetTime", CommonResource.resourceCulture);
            }
        }
        
        public static string lbShriftSize {
            get {
                return ResourceManager.GetString("lbShriftSize", CommonResource.resourceCulture);
            }
        }
        
        public static string lbSP {
            get {
                return ResourceManager.GetString("lbSP", CommonResource.resourceCulture);
            }
        }
        
        public static string lbTypeFider {
            get {
                return ResourceManager.GetString("lbTypeFider", CommonResource.resourceCulture);
            }
        }
        
        public static string lbUseControlDate {
            get {
                return ResourceManager.GetString("lbUseControlDate", CommonResource.resourceCulture);
            }
        }
        
        public static string lbWithoutPort {
            get {
                return ResourceManager.GetString("lbWithoutPort", CommonResource.resourceCulture);
            }
        }
        
        public static string lClassU {
            get {
                return ResourceManager.GetString("lClassU", CommonResource.resourceCulture);
            }
        }
        
        public static string LDTimeStart {
            get {
                return ResourceManager.GetString("LDTimeStart", CommonResource.resourceCulture);
            }
        }
        
        public static string LDTStart {
            get {
                return ResourceManager.GetString("LDTStart", CommonResource.resourceCulture);
            }
        }
        
        public static string LDTStartMet {
            get {
                return ResourceManager.GetString("LDTStartMet", CommonResource.resourceCulture);
            }
        }
        
        public static string lEICCode {
            get {
                return ResourceManager.GetString("lEICCode", CommonResource.resourceCulture);
            }
        }
        
        public static string lEICCodeX {
            get {
                return ResourceManager.GetString("lEICCodeX", CommonResource.resourceCulture);
            }
        }
        
        public static string less5daysAgo {
            get {
                return ResourceManager.GetString("less5daysAgo", CommonResource.resourceCulture);
            }
        }
        
        public static string lFParam {
            get {
                return ResourceManager.GetString("lFParam", CommonResource.resourceCulture);
            }
        }
        
        public static string lGasPlotn {
            get {
                return ResourceManager.GetString("lGasPlotn", CommonResource.resourceCulture);
            }
        }
        
        public static string lKoncAzot {
            get {
                return ResourceManager.GetString("lKoncAzot", CommonResource.resourceCulture);
            }
        }
        
        public static string lKoncUGas {
            get {
                return ResourceManager.GetString("lKoncUGas", CommonResource.resourceCulture);
            }
        }
        
        public static string LKT {
            get {
                return ResourceManager.GetString("LKT", CommonResource.resourceCulture);
            }
        }
        
        public static string LKtIH {
            get {
                return ResourceManager.GetString("LKtIH", CommonResource.resourceCulture);
            }
        }
        
        public static string LKtIL {
            get {
                return ResourceManager.GetString("LKtIL", CommonResource.resourceCulture);
            }
        }
        
        public static string LKtUH {
            get {
                return ResourceManager.GetString("LKtUH", CommonResource.resourceCulture);
            }
        }
        
        public static string LKtUL {
            get {
                return ResourceManager.GetString("LKtUL", CommonResource.resourceCulture);
            }
        }
        
        public static string lManualCommandTimeout {
            get {
                return ResourceManager.GetString("lManualCommandTimeout", CommonResource.resourceCulture);
            }
        }
        
        public static string lMaxTime {
            get {
                return ResourceManager.GetString("lMaxTime", CommonResource.resourceCulture);
            }
        }
        
        public static string lMeterKoef {
            get {
                return ResourceManager.GetString("lMeterKoef", CommonResource.resourceCulture);
            }
        }
        
        public static string lNumZone {
            get {
                return ResourceManager.GetString("lNumZone", CommonResource.resourceCulture);
            }
        }
        
        public static string lOB {
            get {
                return ResourceManager.GetString("lOB", CommonResource.resourceCulture);
            }
        }
        
        public static string lodDelUserMeterType {
            get {
                return ResourceManager.GetString("lodDelUserMeterType", CommonResource.resourceCulture);
            }
        }
        
        public static string logAddArchiveDataError {
            get {
                return ResourceManager.GetString("logAddArchiveDataError", CommonResource.resourceCulture);
            }
        }
        
        public static string logAddFider {
            get {
                return ResourceManager.GetString("logAddFider", CommonResource.resourceCulture);
            }
        }
        
        public static string logAddMeter {
            get {
                return ResourceManager.GetString("logAddMeter", CommonResource.resourceCulture);
            }
        }
        
        public static string logAddRec {
            get {
                return ResourceManager.GetString("logAddRec", CommonResource.resourceCulture);
            }
        }
        
        public static string logAddScript {
            get {
                return ResourceManager.GetString("logAddScript", CommonResource.resourceCulture);
            }
        }
        
        public static string logAddUGr {
            get {
                return ResourceManager.GetString("logAddUGr", CommonResource.resourceCulture);
            }
        }
        
        public static string logAddUser {
            get {
                return ResourceManager.GetString("logAddUser", CommonResource.resourceCulture);
            }
        }
        
        public static string logAddUserMeterType {
            get {
                return ResourceManager.GetString("logAddUserMeterType", CommonResource.resourceCulture);
            }
        }
        
        public static string logAddUserScript {
            get {
                return ResourceManager.GetString("logAddUserScript", CommonResource.resourceCulture);
            }
        }
        
        public static string logAdjustmentPhaseAngle {
            get {
                return ResourceManager.GetString("logAdjustmentPhaseAngle", CommonResource.resourceCulture);
            }
        }
        
        public static string logAlarm {
            get {
                return ResourceManager.GetString("logAlarm", CommonResource.resourceCulture);
            }
        }
        
        public static string logAllChanel {
            get {
                return ResourceManager.GetString("logAllChanel", CommonResource.resourceCulture);
            }
        }
        
        public static string logAnalyzeStart {
            get {
                return ResourceManager.GetString("logAnalyzeStart", CommonResource.resourceCulture);
            }
        }
        
        public static string logAPIserverNotAllowed {
            get {
                return ResourceManager.GetString("logAPIserverNotAllowed", CommonResource.resourceCulture);
            }
        }
        
        public static string logAppClose {
            get {
                return ResourceManager.GetString("logAppClose", CommonResource.resourceCulture);
            }
        }
        
        public static string logAppOrServiceWasStarted {
            get {
                return ResourceManager.GetString("logAppOrServiceWasStarted", CommonResource.resourceCulture);
            }
        }
        
        public static string logAppStart {
            get {
                return ResourceManager.GetString("logAppStart", CommonResource.resourceCulture);
            }
        }
        
        public static string logArcClear {
            get {
                return ResourceManager.GetString("logArcClear", CommonResource.resourceCulture);
            }
        }
        
        public static string logArcRecSave {
            get {
                return ResourceManager.GetString("logArcRecSave", CommonResource.resourceCulture);
            }
        }
        
        public static string logAttPosDef {
            get {
                return ResourceManager.GetString("logAttPosDef", CommonResource.resourceCulture);
            }
        }
        
        public static string logAuthError {
            get {
                return ResourceManager.GetString("logAuthError", CommonResource.resourceCulture);
            }
        }
        
        public static string logAuthErrorShort {
            get {
                return ResourceManager.GetString("logAuthErrorShort", CommonResource.resourceCulture);
            }
        }
        
        public static string logAutoMeterListUpdate {
            get {
                return ResourceManager.GetString("logAutoMeterListUpdate", CommonResource.resourceCulture);
            }
        }
        
        public static string logAutoSystemManualWork {
            get {
                return ResourceManager.GetString("logAutoSystemManualWork", CommonResource.resourceCulture);
            }
        }
        
        public static string logAutoSystemWork {
            get {
                return ResourceManager.GetString("logAutoSystemWork", CommonResource.resourceCulture);
            }
        }
        
        public static string logBalanceResult {
            get {
                return ResourceManager.GetString("logBalanceResult", CommonResource.resourceCulture);
            }
        }
        
        public static string logBaseUpdateCommmand {
            get {
                return ResourceManager.GetString("logBaseUpdateCommmand", CommonResource.resourceCulture);
            }
        }
        
        public static string logBufIsSmall {
            get {
                return ResourceManager.GetString("logBufIsSmall", CommonResource.resourceCulture);
            }
        }
        
        public static string logCaclPolazPoint {
            get {
                return ResourceManager.GetString("logCaclPolazPoint", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcAutoread {
            get {
                return ResourceManager.GetString("logCalcAutoread", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcAutoreadError {
            get {
                return ResourceManager.GetString("logCalcAutoreadError", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcAutoreadFider {
            get {
                return ResourceManager.GetString("logCalcAutoreadFider", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcAutoreadLinked {
            get {
                return ResourceManager.GetString("logCalcAutoreadLinked", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcCommPrognosisScheme {
            get {
                return ResourceManager.GetString("logCalcCommPrognosisScheme", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcEnd {
            get {
                return ResourceManager.GetString("logCalcEnd", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcFillScheme {
            get {
                return ResourceManager.GetString("logCalcFillScheme", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcGr {
            get {
                return ResourceManager.GetString("logCalcGr", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcGr30Error {
            get {
                return ResourceManager.GetString("logCalcGr30Error", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcGrDisabled {
            get {
                return ResourceManager.GetString("logCalcGrDisabled", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcGrError {
            get {
                return ResourceManager.GetString("logCalcGrError", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcGrLinkedMeters {
            get {
                return ResourceManager.GetString("logCalcGrLinkedMeters", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcGrP {
            get {
                return ResourceManager.GetString("logCalcGrP", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcGrPDisabled {
            get {
                return ResourceManager.GetString("logCalcGrPDisabled", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcGrPError {
            get {
                return ResourceManager.GetString("logCalcGrPError", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcGrPFider {
            get {
                return ResourceManager.GetString("logCalcGrPFider", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcGrPLinked {
            get {
                return ResourceManager.GetString("logCalcGrPLinked", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcLossPoint {
            get {
                return ResourceManager.GetString("logCalcLossPoint", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcPokaz {
            get {
                return ResourceManager.GetString("logCalcPokaz", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalcTechPrognosisScheme {
            get {
                return ResourceManager.GetString("logCalcTechPrognosisScheme", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalculatingData {
            get {
                return ResourceManager.GetString("logCalculatingData", CommonResource.resourceCulture);
            }
        }
        
        public static string logCalling {
            get {
                return ResourceManager.GetString("logCalling", CommonResource.resourceCulture);
            }
        }
        
        public static string logCallNumNotEnter {
            get {
                return ResourceManager.GetString("logCallNumNotEnter", CommonResource.resourceCulture);
            }
        }
        
        public static string logCannotSync {
            get {
                return ResourceManager.GetString("logCannotSync", CommonResource.resourceCulture);
            }
        }
        
        public static string logCannotSync50 {
            get {
                return ResourceManager.GetString("logCannotSync50", CommonResource.resourceCulture);
            }
        }
        
        public static string logChangeSpeed300 {
            get {
                return ResourceManager.GetString("logChangeSpeed300", CommonResource.resourceCulture);
            }
        }
        
        public static string logChangeSpeedX {
            get {
                return ResourceManager.GetString("logChangeSpeedX", CommonResource.resourceCulture);
            }
        }
        
        public static string logCheckEmailBad {
            get {
                return ResourceManager.GetString("logCheckEmailBad", CommonResource.resourceCulture);
            }
        }
        
        public static string logCheckEmailOK {
            get {
                return ResourceManager.GetString("logCheckEmailOK", CommonResource.resourceCulture);
            }
        }
        
        public static string logCheckHaspOk {
            get {
                return ResourceManager.GetString("logCheckHaspOk", CommonResource.resourceCulture);
            }
        }
        
        public static string logCheckHaspStart {
            get {
                return ResourceManager.GetString("logCheckHaspStart", CommonResource.resourceCulture);
            }
        }
        
        public static string logCheckUpdates {
            get {
                return ResourceManager.GetString("logCheckUpdates", CommonResource.resourceCulture);
            }
        }
        
        public static string logCheckUpdatesFinished {
            get {
                return ResourceManager.GetString("logCheckUpdatesFinished", CommonResource.resourceCulture);
            }
        }
        
        public static string logCheckUspdDB {
            get {
                return ResourceManager.GetString("logCheckUspdDB", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanAutoread {
            get {
                return ResourceManager.GetString("logCleanAutoread", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanAutoread1 {
            get {
                return ResourceManager.GetString("logCleanAutoread1", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanErr {
            get {
                return ResourceManager.GetString("logCleanErr", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanError {
            get {
                return ResourceManager.GetString("logCleanError", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanGr {
            get {
                return ResourceManager.GetString("logCleanGr", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanGr1 {
            get {
                return ResourceManager.GetString("logCleanGr1", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanGr30 {
            get {
                return ResourceManager.GetString("logCleanGr30", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanGr301 {
            get {
                return ResourceManager.GetString("logCleanGr301", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanJurnal {
            get {
                return ResourceManager.GetString("logCleanJurnal", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanJurnal1 {
            get {
                return ResourceManager.GetString("logCleanJurnal1", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanJurnalAlarm {
            get {
                return ResourceManager.GetString("logCleanJurnalAlarm", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanLogs {
            get {
                return ResourceManager.GetString("logCleanLogs", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanMultim {
            get {
                return ResourceManager.GetString("logCleanMultim", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanMultim1 {
            get {
                return ResourceManager.GetString("logCleanMultim1", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanOk {
            get {
                return ResourceManager.GetString("logCleanOk", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanQuality {
            get {
                return ResourceManager.GetString("logCleanQuality", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanQuality1 {
            get {
                return ResourceManager.GetString("logCleanQuality1", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanRP {
            get {
                return ResourceManager.GetString("logCleanRP", CommonResource.resourceCulture);
            }
        }
        
        public static string logCleanUserLogs {
            get {
                return ResourceManager.GetString("logCleanUserLogs", CommonResource.resourceCulture);
            }
        }
        
        public static string logClearLog {
            get {
                return ResourceManager.GetString("logClearLog", CommonResource.resourceCulture);
            }
        }
        
        public static string logClient104Connected {
            get {
                return ResourceManager.GetString("logClient104Connected", CommonResource.resourceCulture);
            }
        }
        
        public static string logCloseConnect {
            get {
                return ResourceManager.GetString("logCloseConnect", CommonResource.resourceCulture);
            }
        }
        
        public static string logComFileNotFound {
            get {
                return ResourceManager.GetString("logComFileNotFound", CommonResource.resourceCulture);
            }
        }
        
        public static string logCommandError {
            get {
                return ResourceManager.GetString("logCommandError", CommonResource.resourceCulture);
            }
        }
        
        public static string logCommuutationPik {
            get {
                return ResourceManager.GetString("logCommuutationPik", CommonResource.resourceCulture);
            }
        }
        
        public static string logCommuutationPik2 {
            get {
                return ResourceManager.GetString("logCommuutationPik2", CommonResource.resourceCulture);
            }
        }
        
        public static string logCompError {
            get {
                return ResourceManager.GetString("logCompError", CommonResource.resourceCulture);
            }
        }
        
        public static string logComportBusy {
            get {
                return ResourceManager.GetString("logComportBusy", CommonResource.resourceCulture);
            }
        }
        
        public static string logComPortClean {
            get {
                return ResourceManager.GetString("logComPortClean", CommonResource.resourceCulture);
            }
        }
        
        public static string logComPortInit {
            get {
                return ResourceManager.GetString("logComPortInit", CommonResource.resourceCulture);
            }
        }
        
        public static string logComPortNoAnswer {
            get {
                return ResourceManager.GetString("logComPortNoAnswer", CommonResource.resourceCulture);
            }
        }
        
        public static string logComPortNotExists {
            get {
                return ResourceManager.GetString("logComPortNotExists", CommonResource.resourceCulture);
            }
        }
        
        public static string logComportOpen {
            get {
                return ResourceManager.GetString("logComportOpen", CommonResource.resourceCulture);
            }
        }
        
        public static string logComPortOpenError {
            get {
                return ResourceManager.GetString("logComPortOpenError", CommonResource.resourceCulture);
            }
        }
        
        public static string logComPortOpenError2 {
            get {
                return ResourceManager.GetString("logComPortOpenError2", CommonResource.resourceCulture);
            }
        }
        
        public static string logComPortPoolError {
            get {
                return ResourceManager.GetString("logComPortPoolError", CommonResource.resourceCulture);
            }
        }
        
        public static string logComPortPoolFind {
            get {
                return ResourceManager.GetString("logComPortPoolFind", CommonResource.resourceCulture);
            }
        }
        
        public static string logComPortPoolNoPorts {
            get {
                return ResourceManager.GetString("logComPortPoolNoPorts", CommonResource.resourceCulture);
            }
        }
        
        public static string logComPortPoolSerch {
            get {
                return ResourceManager.GetString("logComPortPoolSerch", CommonResource.resourceCulture);
            }
        }
        
        public static string logComPortQuery {
            get {
                return ResourceManager.GetString("logComPortQuery", CommonResource.resourceCulture);
            }
        }
        
        public static string logComPortQueryLength {
            get {
                return ResourceManager.GetString("logComPortQueryLength", CommonResource.resourceCulture);
            }
        }
        
        public static string logComPortQueryOwner {
            get {
                return ResourceManager.GetString("logComPortQueryOwner", CommonResource.resourceCulture);
            }
        }
        
        public static string logComPortReadAnswer {
            get {
                return ResourceManager.GetString("logComPortReadAnswer", CommonResource.resourceCulture);
            }
        }
        
        public static string logConfErrInProtocol {
            get {
                return ResourceManager.GetString("logConfErrInProtocol", CommonResource.resourceCulture);
            }
        }
        
        public static string logConfPointError {
            get {
                return ResourceManager.GetString("logConfPointError", CommonResource.resourceCulture);
            }
        }
        
        public static string logConnect {
            get {
                return ResourceManager.GetString("logConnect", CommonResource.resourceCulture);
            }
        }
        
        public static string logConnectDBerror {
            get {
                return ResourceManager.GetString("logConnectDBerror", CommonResource.resourceCulture);
            }
        }
        
        public static string logConnectError {
            get {
                return ResourceManager.GetString("logConnectError", CommonResource.resourceCulture);
            }
        }
        
        public static string logConnectErrorPause {
            get {
                return ResourceManager.GetString("logConnectErrorPause", CommonResource.resourceCulture);
            }
        }
        
        public static string logConnectionTimeLimit {
            get {
                return ResourceManager.GetString("logConnectionTimeLimit", CommonResource.resourceCulture);
            }
        }
        
        public static string logConnectIsClose {
            get {
                return ResourceManager.GetString("logConnectIsClose", CommonResource.resourceCulture);
            }
        }
        
        public static string logConnectLost {
            get {
                return ResourceManager.GetString("logConnectLost", CommonResource.resourceCulture);
            }
        }
        
        public static string logConnectSuccess {
            get {
                return ResourceManager.GetString("logConnectSuccess", CommonResource.resourceCulture);
            }
        }
        
        public static string logConnectTry {
            get {
                return ResourceManager.GetString("logConnectTry", CommonResource.resourceCulture);
            }
        }
        
        public static string logCopy30Linked {
            get {
                return ResourceManager.GetString("logCopy30Linked", CommonResource.resourceCulture);
            }
        }
        
        public static string logCopyGrToGr30 {
            get {
                return ResourceManager.GetString("logCopyGrToGr30", CommonResource.resourceCulture);
            }
        }
        
        public static string logCorrectPokaz {
            get {
                return ResourceManager.GetString("logCorrectPokaz", CommonResource.resourceCulture);
            }
        }
        
        public static string logCounterLimit {
            get {
                return ResourceManager.GetString("logCounterLimit", CommonResource.resourceCulture);
            }
        }
        
        public static string logCounterLimitDemo {
            get {
                return ResourceManager.GetString("logCounterLimitDemo", CommonResource.resourceCulture);
            }
        }
        
        public static string logCrcError {
            get {
                return ResourceManager.GetString("logCrcError", CommonResource.resourceCulture);
            }
        }
        
        public static string logCreateCalcGroup {
            get {
                return ResourceManager.GetString("logCreateCalcGroup", CommonResource.resourceCulture);
            }
        }
        
        public static string logCreateConnectionFail {
            get {
                return ResourceManager.GetString("logCreateConnectionFail", CommonResource.resourceCulture);
            }
        }
        
        public static string logCreateConnectionFail_Busy {
            get {
                return ResourceManager.GetString("logCreateConnectionFail_Busy", CommonResource.resourceCulture);
            }
        }
        
        public static string logCreateDataUPPD {
            get {
                return ResourceManager.GetString("logCreateDataUPPD", CommonResource.resourceCulture);
            }
        }
        
        public static string logCreateMeterList {
            get {
                return ResourceManager.GetString("logCreateMeterList", CommonResource.resourceCulture);
            }
        }
        
        public static string logCreateModemConnection {
            get {
                return ResourceManager.GetString("logCreateModemConnection", CommonResource.resourceCulture);
            }
        }
        
        public static string logCreateNode {
            get {
                return ResourceManager.GetString("logCreateNode", CommonResource.resourceCulture);
            }
        }
        
        public static string logCreateRPoint {
            get {
                return ResourceManager.GetString("logCreateRPoint", CommonResource.resourceCulture);
            }
        }
        
        public static string logCriticalErrorInService {
            get {
                return ResourceManager.GetString("logCriticalErrorInService", CommonResource.resourceCulture);
            }
        }
        
        public static string logCriticalSituation {
            get {
                return ResourceManager.GetString("logCriticalSituation", CommonResource.resourceCulture);
            }
        }
        
        public static string logCurrentReadings {
            get {
                return ResourceManager.GetString("logCurrentReadings", CommonResource.resourceCulture);
            }
        }
        
        public static string logDataFoundPeriod {
            get {
                return ResourceManager.GetString("logDataFoundPeriod", CommonResource.resourceCulture);
            }
        }
        
        public static string logDataLastSbros {
            get {
                return ResourceManager.GetString("logDataLastSbros", CommonResource.resourceCulture);
            }
        }
        
        public static string logDataNotFoundFider {
            get {
                return ResourceManager.GetString("logDataNotFoundFider", CommonResource.resourceCulture);
            }
        }
        
        public static string logDataNullFider {
            get {
                return ResourceManager.GetString("logDataNullFider", CommonResource.resourceCulture);
            }
        }
        
        public static string logDataPeriod {
            get {
                return ResourceManager.GetString("logDataPeriod", CommonResource.resourceCulture);
            }
        }
        
        public static string logDataRec {
            get {
                return ResourceManager.GetString("logDataRec", CommonResource.resourceCulture);
            }
        }
        
        public static string logDataStorageDays {
            get {
                return ResourceManager.GetString("logDataStorageDays", CommonResource.resourceCulture);
            }
        }
        
        public static string logDateLetter {
            get {
                return ResourceManager.GetString("logDateLetter", CommonResource.resourceCulture);
            }
        }
        
        public static string logDateNotFound {
            get {
                return ResourceManager.GetString("logDateNotFound", CommonResource.resourceCulture);
            }
        }
        
        public static string logDbEcError {
            get {
                return ResourceManager.GetString("logDbEcError", CommonResource.resourceCulture);
            }
        }
        
        public static string logDelArcRec {
            get {
                return ResourceManager.GetString("logDelArcRec", CommonResource.resourceCulture);
            }
        }
        
        public static string logDelArcRecTask {
            get {
                return ResourceManager.GetString("logDelArcRecTask", CommonResource.resourceCulture);
            }
        }
        
        public static string logDeleteCalculatedData {
            get {
                return ResourceManager.GetString("logDeleteCalculatedData", CommonResource.resourceCulture);
            }
        }
        
        public static string logDeleteMaketTask {
            get {
                return ResourceManager.GetString("logDeleteMaketTask", CommonResource.resourceCulture);
            }
        }
        
        public static string logDeleteMaketTransport {
            get {
                return ResourceManager.GetString("logDeleteMaketTransport", CommonResource.resourceCulture);
            }
        }
        
        public static string logDeleteRPoint {
            get {
                return ResourceManager.GetString("logDeleteRPoint", CommonResource.resourceCulture);
            }
        }
        
        public static string logDeleteTariffData {
            get {
                return ResourceManager.GetString("logDeleteTariffData", CommonResource.resourceCulture);
            }
        }
        
        public static string logDelMeterLinkP {
            get {
                return ResourceManager.GetString("logDelMeterLinkP", CommonResource.resourceCulture);
            }
        }
        
        public static string logDelOldArcRec {
            get {
                return ResourceManager.GetString("logDelOldArcRec", CommonResource.resourceCulture);
            }
        }
        
        public static string logDelOldArcRecFiles {
            get {
                return ResourceManager.GetString("logDelOldArcRecFiles", CommonResource.resourceCulture);
            }
        }
        
        public static string logDelOldLogs {
            get {
                return ResourceManager.GetString("logDelOldLogs", CommonResource.resourceCulture);
            }
        }
        
        public static string logDelScript {
            get {
                return ResourceManager.GetString("logDelScript", CommonResource.resourceCulture);
            }
        }
        
        public static string logDelUGr {
            get {
                return ResourceManager.GetString("logDelUGr", CommonResource.resourceCulture);
            }
        }
        
        public static string logDelUpLoadFile {
            get {
                return ResourceManager.GetString("logDelUpLoadFile", CommonResource.resourceCulture);
            }
        }
        
        public static string logDelUser {
            get {
                return ResourceManager.GetString("logDelUser", CommonResource.resourceCulture);
            }
        }
        
        public static string logDemoDay {
            get {
                return ResourceManager.GetString("logDemoDay", CommonResource.resourceCulture);
            }
        }
        
        public static string logDemoLimit {
            get {
                return ResourceManager.GetString("logDemoLimit", CommonResource.resourceCulture);
            }
        }
        
        public static string logDemoLimitDays {
            get {
                return ResourceManager.GetString("logDemoLimitDays", CommonResource.resourceCulture);
            }
        }
        
        public static string logDemoTime {
            get {
                return ResourceManager.GetString("logDemoTime", CommonResource.resourceCulture);
            }
        }
        
        public static string logDemoVers {
            get {
                return ResourceManager.GetString("logDemoVers", CommonResource.resourceCulture);
            }
        }
        
        public static string logDeviceVersion {
            get {
                return ResourceManager.GetString("logDeviceVersion", CommonResource.resourceCulture);
            }
        }
        
        public static string logDifVersHasp {
            get {
                return ResourceManager.GetString("logDifVersHasp", CommonResource.resourceCulture);
            }
        }
        
        public static string logDryShot {
            get {
                return ResourceManager.GetString("logDryShot", CommonResource.resourceCulture);
            }
        }
        
        public static string logDump {
            get {
                return ResourceManager.GetString("logDump", CommonResource.resourceCulture);
            }
        }
        
        public static string logEditCalculatedDataFormula {
            get {
                return ResourceManager.GetString("logEditCalculatedDataFormula", CommonResource.resourceCulture);
            }
        }
        
        public static string logEditCalculatedDataParam {
            get {
                return ResourceManager.GetString("logEditCalculatedDataParam", CommonResource.resourceCulture);
            }
        }
        
        public static string logEditFider {
            get {
                return ResourceManager.GetString("logEditFider", CommonResource.resourceCulture);
            }
        }
        
        public static string logEditMaketTask {
            get {
                return ResourceManager.GetString("logEditMaketTask", CommonResource.resourceCulture);
            }
        }
        
        public static string logEditMaketTransport {
            get {
                return ResourceManager.GetString("logEditMaketTransport", CommonResource.resourceCulture);
            }
        }
        
        public static string logEditMeterParams {
            get {
                return ResourceManager.GetString("logEditMeterParams", CommonResource.resourceCulture);
            }
        }
        
        public static string logEditRPoint {
            get {
                return ResourceManager.GetString("logEditRPoint", CommonResource.resourceCulture);
            }
        }
        
        public static string logEditScript {
            get {
                return ResourceManager.GetString("logEditScript", CommonResource.resourceCulture);
            }
        }
        
        public static string logEditUGr {
            get {
                return ResourceManager.GetString("logEditUGr", CommonResource.resourceCulture);
            }
        }
        
        public static string logEditUser {
            get {
                return ResourceManager.GetString("logEditUser", CommonResource.resourceCulture);
            }
        }
        
        public static string logEditUserScript {
            get {
                return ResourceManager.GetString("logEditUserScript", CommonResource.resourceCulture);
            }
        }
        
        public static string logEGDataError {
            get {
                return ResourceManager.GetString("logEGDataError", CommonResource.resourceCulture);
            }
        }
        
        public static string logEGNotEnoughData {
            get {
                return ResourceManager.GetString("logEGNotEnoughData", CommonResource.resourceCulture);
            }
        }
        
        public static string logEGRecordNotFound {
            get {
                return ResourceManager.GetString("logEGRecordNotFound", CommonResource.resourceCulture);
            }
        }
        
        public static string logElementGroupFind {
            get {
                return ResourceManager.GetString("logElementGroupFind", CommonResource.resourceCulture);
            }
        }
        
        public static string logEndComp {
            get {
                return ResourceManager.GetString("logEndComp", CommonResource.resourceCulture);
            }
        }
        
        public static string logEndFill {
            get {
                return ResourceManager.GetString("logEndFill", CommonResource.resourceCulture);
            }
        }
        
        public static string logEndFix {
            get {
                return ResourceManager.GetString("logEndFix", CommonResource.resourceCulture);
            }
        }
        
        public static string logEndSeans {
            get {
                return ResourceManager.GetString("logEndSeans", CommonResource.resourceCulture);
            }
        }
        
        public static string logEntriesAdded {
            get {
                return ResourceManager.GetString("logEntriesAdded", CommonResource.resourceCulture);
            }
        }
        
        public static string logErrAckPack {
            get {
                return ResourceManager.GetString("logErrAckPack", CommonResource.resourceCulture);
            }
        }
        
        public static string logErrAckPack2 {
            get {
                return ResourceManager.GetString("logErrAckPack2", CommonResource.resourceCulture);
            }
        }
        
        public static string logErrAckPack3 {
            get {
                return ResourceManager.GetString("logErrAckPack3", CommonResource.resourceCulture);
            }
        }
        
        public static string logErrAddTask {
            get {
                return ResourceManager.GetString("logErrAddTask", CommonResource.resourceCulture);
            }
        }
        
        public static string logErrAttach {
            get {
                return ResourceManager.GetString("logErrAttach", CommonResource.resourceCulture);
            }
        }
        
        public static string logErrAttachFileName {
            get {
                return ResourceManager.GetString("logErrAttachFileName", CommonResource.resourceCulture);
            }
        }
        
        public static string logErrAttachIn {
            get {
                return ResourceManager.GetString("logErrAttachIn", CommonResource.resourceCulture);
            }
        }
        
        public static string logErrCheckData {
            get {
                return ResourceManager.GetString("logErrCheckData", CommonResource.resourceCulture);
            }
        }
        
        public static string logErrCheckDB {
            get {
                return ResourceManager.GetString("logErrCheckDB", CommonResource.resourceCulture);
            }
        }
        
        public static string logErrCloseConnect {
            get {
                return ResourceManager.GetString("logErrCloseConnect", CommonResource.resourceCulture);
            }
        }
        
        public static string logErrCodMaket {
            get {
                return ResourceManager.GetString("logErrCodMaket", CommonResource.resourceCulture);
            }
        }
    }
}
