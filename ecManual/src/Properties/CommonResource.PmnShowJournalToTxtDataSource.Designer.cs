namespace ARM.Properties {
    public partial class CommonResource {
        
        public static string pmnShowJournal {
            get {
                return ResourceManager.GetString("pmnShowJournal", resourceCulture);
            }
        }
        
        public static string pmnShowLog {
            get {
                return ResourceManager.GetString("pmnShowLog", resourceCulture);
            }
        }
        
        public static string pmnShowSostav {
            get {
                return ResourceManager.GetString("pmnShowSostav", resourceCulture);
            }
        }
        
        public static string pModbusWrite {
            get {
                return ResourceManager.GetString("pModbusWrite", resourceCulture);
            }
        }
        
        public static string pNodeParam {
            get {
                return ResourceManager.GetString("pNodeParam", resourceCulture);
            }
        }
        
        public static string pNodeParamN {
            get {
                return ResourceManager.GetString("pNodeParamN", resourceCulture);
            }
        }
        
        public static string pNow {
            get {
                return ResourceManager.GetString("pNow", resourceCulture);
            }
        }
        
        public static string PointsLimit {
            get {
                return ResourceManager.GetString("PointsLimit", resourceCulture);
            }
        }
        
        public static string PoolPointsLimit {
            get {
                return ResourceManager.GetString("PoolPointsLimit", resourceCulture);
            }
        }
        
        public static string PortsCheckInterval {
            get {
                return ResourceManager.GetString("PortsCheckInterval", resourceCulture);
            }
        }
        
        public static string pPower {
            get {
                return ResourceManager.GetString("pPower", resourceCulture);
            }
        }
        
        public static string pPowerLimit {
            get {
                return ResourceManager.GetString("pPowerLimit", resourceCulture);
            }
        }
        
        public static string pPrevPower {
            get {
                return ResourceManager.GetString("pPrevPower", resourceCulture);
            }
        }
        
        public static string pQParam {
            get {
                return ResourceManager.GetString("pQParam", resourceCulture);
            }
        }
        
        public static string pQParamD {
            get {
                return ResourceManager.GetString("pQParamD", resourceCulture);
            }
        }
        
        public static string Precision101 {
            get {
                return ResourceManager.GetString("Precision101", resourceCulture);
            }
        }
        
        public static string pSecFromLastPool {
            get {
                return ResourceManager.GetString("pSecFromLastPool", resourceCulture);
            }
        }
        
        public static string pToday {
            get {
                return ResourceManager.GetString("pToday", resourceCulture);
            }
        }
        
        public static string pUa {
            get {
                return ResourceManager.GetString("pUa", resourceCulture);
            }
        }
        
        public static string pUAccess {
            get {
                return ResourceManager.GetString("pUAccess", resourceCulture);
            }
        }
        
        public static string pUb {
            get {
                return ResourceManager.GetString("pUb", resourceCulture);
            }
        }
        
        public static string pUc {
            get {
                return ResourceManager.GetString("pUc", resourceCulture);
            }
        }
        
        public static string qAddFiderToScheme {
            get {
                return ResourceManager.GetString("qAddFiderToScheme", resourceCulture);
            }
        }
        
        public static string qClearRemoteTasks {
            get {
                return ResourceManager.GetString("qClearRemoteTasks", resourceCulture);
            }
        }
        
        public static string qDelBypass {
            get {
                return ResourceManager.GetString("qDelBypass", resourceCulture);
            }
        }
        
        public static string qDelEcp {
            get {
                return ResourceManager.GetString("qDelEcp", resourceCulture);
            }
        }
        
        public static string qDelMeterType {
            get {
                return ResourceManager.GetString("qDelMeterType", resourceCulture);
            }
        }
        
        public static string qDelMTWasCancel {
            get {
                return ResourceManager.GetString("qDelMTWasCancel", resourceCulture);
            }
        }
        
        public static string qDelUser {
            get {
                return ResourceManager.GetString("qDelUser", resourceCulture);
            }
        }
        
        public static string qDelUserGr {
            get {
                return ResourceManager.GetString("qDelUserGr", resourceCulture);
            }
        }
        
        public static string qrGoToFile {
            get {
                return ResourceManager.GetString("qrGoToFile", resourceCulture);
            }
        }
        
        public static string qWantToDeleteMT {
            get {
                return ResourceManager.GetString("qWantToDeleteMT", resourceCulture);
            }
        }
        
        public static string rb1class {
            get {
                return ResourceManager.GetString("rb1class", resourceCulture);
            }
        }
        
        public static string rb1Day {
            get {
                return ResourceManager.GetString("rb1Day", resourceCulture);
            }
        }
        
        public static string rb1Month {
            get {
                return ResourceManager.GetString("rb1Month", resourceCulture);
            }
        }
        
        public static string rb2class {
            get {
                return ResourceManager.GetString("rb2class", resourceCulture);
            }
        }
        
        public static string rb30min {
            get {
                return ResourceManager.GetString("rb30min", resourceCulture);
            }
        }
        
        public static string rb60min {
            get {
                return ResourceManager.GetString("rb60min", resourceCulture);
            }
        }
        
        public static string rbAct {
            get {
                return ResourceManager.GetString("rbAct", resourceCulture);
            }
        }
        
        public static string rbActDate {
            get {
                return ResourceManager.GetString("rbActDate", resourceCulture);
            }
        }
        
        public static string rbActPeriod {
            get {
                return ResourceManager.GetString("rbActPeriod", resourceCulture);
            }
        }
        
        public static string rbBDConnect {
            get {
                return ResourceManager.GetString("rbBDConnect", resourceCulture);
            }
        }
        
        public static string rbBDTables {
            get {
                return ResourceManager.GetString("rbBDTables", resourceCulture);
            }
        }
        
        public static string rbDateBal {
            get {
                return ResourceManager.GetString("rbDateBal", resourceCulture);
            }
        }
        
        public static string rbFile {
            get {
                return ResourceManager.GetString("rbFile", resourceCulture);
            }
        }
        
        public static string rbGener {
            get {
                return ResourceManager.GetString("rbGener", resourceCulture);
            }
        }
        
        public static string rbOldChoose {
            get {
                return ResourceManager.GetString("rbOldChoose", resourceCulture);
            }
        }
        
        public static string rbPokaz {
            get {
                return ResourceManager.GetString("rbPokaz", resourceCulture);
            }
        }
        
        public static string rbReAct {
            get {
                return ResourceManager.GetString("rbReAct", resourceCulture);
            }
        }
        
        public static string rbRegular {
            get {
                return ResourceManager.GetString("rbRegular", resourceCulture);
            }
        }
        
        public static string rbRoundAutoread {
            get {
                return ResourceManager.GetString("rbRoundAutoread", resourceCulture);
            }
        }
        
        public static string rbT1 {
            get {
                return ResourceManager.GetString("rbT1", resourceCulture);
            }
        }
        
        public static string rbT3 {
            get {
                return ResourceManager.GetString("rbT3", resourceCulture);
            }
        }
        
        public static string rbtByTime {
            get {
                return ResourceManager.GetString("rbtByTime", resourceCulture);
            }
        }
        
        public static string rbTech {
            get {
                return ResourceManager.GetString("rbTech", resourceCulture);
            }
        }
        
        public static string rbTreeUzel {
            get {
                return ResourceManager.GetString("rbTreeUzel", resourceCulture);
            }
        }
        
        public static string rbtRefreshData {
            get {
                return ResourceManager.GetString("rbtRefreshData", resourceCulture);
            }
        }
        
        public static string rbTruncAutoread {
            get {
                return ResourceManager.GetString("rbTruncAutoread", resourceCulture);
            }
        }
        
        public static string RCodeAutoData {
            get {
                return ResourceManager.GetString("RCodeAutoData", resourceCulture);
            }
        }
        
        public static string RCodeBypassFiderData {
            get {
                return ResourceManager.GetString("RCodeBypassFiderData", resourceCulture);
            }
        }
        
        public static string RCodeCalculatedData {
            get {
                return ResourceManager.GetString("RCodeCalculatedData", resourceCulture);
            }
        }
        
        public static string RCodeCalculatedDataNotFull {
            get {
                return ResourceManager.GetString("RCodeCalculatedDataNotFull", resourceCulture);
            }
        }
        
        public static string RCodeFillData {
            get {
                return ResourceManager.GetString("RCodeFillData", resourceCulture);
            }
        }
        
        public static string RCodeFromMaketData {
            get {
                return ResourceManager.GetString("RCodeFromMaketData", resourceCulture);
            }
        }
        
        public static string RCodeManual {
            get {
                return ResourceManager.GetString("RCodeManual", resourceCulture);
            }
        }
        
        public static string RCodeManualFixed {
            get {
                return ResourceManager.GetString("RCodeManualFixed", resourceCulture);
            }
        }
        
        public static string RCodeNoData {
            get {
                return ResourceManager.GetString("RCodeNoData", resourceCulture);
            }
        }
        
        public static string RCodeNotFull {
            get {
                return ResourceManager.GetString("RCodeNotFull", resourceCulture);
            }
        }
        
        public static string RCodeСompensationData {
            get {
                return ResourceManager.GetString("RCodeСompensationData", resourceCulture);
            }
        }
        
        public static string rctDataAbsent {
            get {
                return ResourceManager.GetString("rctDataAbsent", resourceCulture);
            }
        }
        
        public static string rctDataError {
            get {
                return ResourceManager.GetString("rctDataError", resourceCulture);
            }
        }
        
        public static string rctDataNotFull {
            get {
                return ResourceManager.GetString("rctDataNotFull", resourceCulture);
            }
        }
        
        public static string rctDataOk {
            get {
                return ResourceManager.GetString("rctDataOk", resourceCulture);
            }
        }
        
        public static string rctDontSend {
            get {
                return ResourceManager.GetString("rctDontSend", resourceCulture);
            }
        }
        
        public static string repLblDerect {
            get {
                return ResourceManager.GetString("repLblDerect", resourceCulture);
            }
        }
        
        public static string ReportInfotxt {
            get {
                return ResourceManager.GetString("ReportInfotxt", resourceCulture);
            }
        }
        
        public static string reqWriteKeyData {
            get {
                return ResourceManager.GetString("reqWriteKeyData", resourceCulture);
            }
        }
        
        public static string reqWriteKeyOnlyMode {
            get {
                return ResourceManager.GetString("reqWriteKeyOnlyMode", resourceCulture);
            }
        }
        
        public static string RSReopenTimeout {
            get {
                return ResourceManager.GetString("RSReopenTimeout", resourceCulture);
            }
        }
        
        public static string RSWaitOpenTime {
            get {
                return ResourceManager.GetString("RSWaitOpenTime", resourceCulture);
            }
        }
        
        public static string SaveStatToFile {
            get {
                return ResourceManager.GetString("SaveStatToFile", resourceCulture);
            }
        }
        
        public static string selectedFilter {
            get {
                return ResourceManager.GetString("selectedFilter", resourceCulture);
            }
        }
        
        public static string selTransPower {
            get {
                return ResourceManager.GetString("selTransPower", resourceCulture);
            }
        }
        
        public static string selTransVolt {
            get {
                return ResourceManager.GetString("selTransVolt", resourceCulture);
            }
        }
        
        public static string SetLocalParams {
            get {
                return ResourceManager.GetString("SetLocalParams", resourceCulture);
            }
        }
        
        public static string ShowPrognosisAnalysis {
            get {
                return ResourceManager.GetString("ShowPrognosisAnalysis", resourceCulture);
            }
        }
        
        public static string SleepBetweenMeters {
            get {
                return ResourceManager.GetString("SleepBetweenMeters", resourceCulture);
            }
        }
        
        public static string spIsRo {
            get {
                return ResourceManager.GetString("spIsRo", resourceCulture);
            }
        }
        
        public static string spIsVisible {
            get {
                return ResourceManager.GetString("spIsVisible", resourceCulture);
            }
        }
        
        public static string splistShablonsinBD {
            get {
                return ResourceManager.GetString("splistShablonsinBD", resourceCulture);
            }
        }
        
        public static string spName {
            get {
                return ResourceManager.GetString("spName", resourceCulture);
            }
        }
        
        public static string spRemove {
            get {
                return ResourceManager.GetString("spRemove", resourceCulture);
            }
        }
        
        public static string spSymbolic {
            get {
                return ResourceManager.GetString("spSymbolic", resourceCulture);
            }
        }
        
        public static string sRP {
            get {
                return ResourceManager.GetString("sRP", resourceCulture);
            }
        }
        
        public static string statConfirm {
            get {
                return ResourceManager.GetString("statConfirm", resourceCulture);
            }
        }
        
        public static string statNew {
            get {
                return ResourceManager.GetString("statNew", resourceCulture);
            }
        }
        
        public static string statReject {
            get {
                return ResourceManager.GetString("statReject", resourceCulture);
            }
        }
        
        public static string strColumns {
            get {
                return ResourceManager.GetString("strColumns", resourceCulture);
            }
        }
        
        public static string strFilterImg {
            get {
                return ResourceManager.GetString("strFilterImg", resourceCulture);
            }
        }
        
        public static string strFilterImg2 {
            get {
                return ResourceManager.GetString("strFilterImg2", resourceCulture);
            }
        }
        
        public static string strMessage {
            get {
                return ResourceManager.GetString("strMessage", resourceCulture);
            }
        }
        
        public static string strSizeBlock {
            get {
                return ResourceManager.GetString("strSizeBlock", resourceCulture);
            }
        }
        
        public static string SyncIntervalCheck {
            get {
                return ResourceManager.GetString("SyncIntervalCheck", resourceCulture);
            }
        }
        
        public static string SyncMaxTimeDiff {
            get {
                return ResourceManager.GetString("SyncMaxTimeDiff", resourceCulture);
            }
        }
        
        public static string tab30Gr {
            get {
                return ResourceManager.GetString("tab30Gr", resourceCulture);
            }
        }
        
        public static string tabAct {
            get {
                return ResourceManager.GetString("tabAct", resourceCulture);
            }
        }
        
        public static string tabAutoread {
            get {
                return ResourceManager.GetString("tabAutoread", resourceCulture);
            }
        }
        
        public static string tabAutoreadLast {
            get {
                return ResourceManager.GetString("tabAutoreadLast", resourceCulture);
            }
        }
        
        public static string tabBalansRep {
            get {
                return ResourceManager.GetString("tabBalansRep", resourceCulture);
            }
        }
        
        public static string tabBDInfo {
            get {
                return ResourceManager.GetString("tabBDInfo", resourceCulture);
            }
        }
        
        public static string tabBeg {
            get {
                return ResourceManager.GetString("tabBeg", resourceCulture);
            }
        }
        
        public static string tabBegDay {
            get {
                return ResourceManager.GetString("tabBegDay", resourceCulture);
            }
        }
        
        public static string tabBills {
            get {
                return ResourceManager.GetString("tabBills", resourceCulture);
            }
        }
        
        public static string tabBody {
            get {
                return ResourceManager.GetString("tabBody", resourceCulture);
            }
        }
        
        public static string tabCalcPar {
            get {
                return ResourceManager.GetString("tabCalcPar", resourceCulture);
            }
        }
        
        public static string tabCardKTP {
            get {
                return ResourceManager.GetString("tabCardKTP", resourceCulture);
            }
        }
        
        public static string tabChooseDelCount {
            get {
                return ResourceManager.GetString("tabChooseDelCount", resourceCulture);
            }
        }
        
        public static string tabConsumption {
            get {
                return ResourceManager.GetString("tabConsumption", resourceCulture);
            }
        }
        
        public static string tabConsumptionT {
            get {
                return ResourceManager.GetString("tabConsumptionT", resourceCulture);
            }
        }
        
        public static string tabConsumWork {
            get {
                return ResourceManager.GetString("tabConsumWork", resourceCulture);
            }
        }
        
        public static string tabConsumWork1 {
            get {
                return ResourceManager.GetString("tabConsumWork1", resourceCulture);
            }
        }
        
        public static string tabCurrStat {
            get {
                return ResourceManager.GetString("tabCurrStat", resourceCulture);
            }
        }
        
        public static string tabData {
            get {
                return ResourceManager.GetString("tabData", resourceCulture);
            }
        }
        
        public static string tabDayGraph {
            get {
                return ResourceManager.GetString("tabDayGraph", resourceCulture);
            }
        }
        
        public static string tabDeepLog {
            get {
                return ResourceManager.GetString("tabDeepLog", resourceCulture);
            }
        }
        
        public static string tabDSInform {
            get {
                return ResourceManager.GetString("tabDSInform", resourceCulture);
            }
        }
        
        public static string tabEnterpCard {
            get {
                return ResourceManager.GetString("tabEnterpCard", resourceCulture);
            }
        }
        
        public static string tabEnterprise {
            get {
                return ResourceManager.GetString("tabEnterprise", resourceCulture);
            }
        }
        
        public static string tabEv {
            get {
                return ResourceManager.GetString("tabEv", resourceCulture);
            }
        }
        
        public static string tabEventJournal {
            get {
                return ResourceManager.GetString("tabEventJournal", resourceCulture);
            }
        }
        
        public static string tabFix {
            get {
                return ResourceManager.GetString("tabFix", resourceCulture);
            }
        }
        
        public static string tabFoto {
            get {
                return ResourceManager.GetString("tabFoto", resourceCulture);
            }
        }
        
        public static string tabGr {
            get {
                return ResourceManager.GetString("tabGr", resourceCulture);
            }
        }
        
        public static string tabGr30 {
            get {
                return ResourceManager.GetString("tabGr30", resourceCulture);
            }
        }
        
        public static string tabGraph {
            get {
                return ResourceManager.GetString("tabGraph", resourceCulture);
            }
        }
        
        public static string tabIn {
            get {
                return ResourceManager.GetString("tabIn", resourceCulture);
            }
        }
        
        public static string tabInputRep {
            get {
                return ResourceManager.GetString("tabInputRep", resourceCulture);
            }
        }
        
        public static string tabJournalAB {
            get {
                return ResourceManager.GetString("tabJournalAB", resourceCulture);
            }
        }
        
        public static string tabLimitGet {
            get {
                return ResourceManager.GetString("tabLimitGet", resourceCulture);
            }
        }
        
        public static string tabMain {
            get {
                return ResourceManager.GetString("tabMain", resourceCulture);
            }
        }
        
        public static string tabMainPar {
            get {
                return ResourceManager.GetString("tabMainPar", resourceCulture);
            }
        }
        
        public static string tabMaketManag {
            get {
                return ResourceManager.GetString("tabMaketManag", resourceCulture);
            }
        }
        
        public static string tabMetrages {
            get {
                return ResourceManager.GetString("tabMetrages", resourceCulture);
            }
        }
        
        public static string tabNoBalance {
            get {
                return ResourceManager.GetString("tabNoBalance", resourceCulture);
            }
        }
        
        public static string tabOnlyManual {
            get {
                return ResourceManager.GetString("tabOnlyManual", resourceCulture);
            }
        }
        
        public static string tabOut {
            get {
                return ResourceManager.GetString("tabOut", resourceCulture);
            }
        }
        
        public static string tabP {
            get {
                return ResourceManager.GetString("tabP", resourceCulture);
            }
        }
        
        public static string tabPay {
            get {
                return ResourceManager.GetString("tabPay", resourceCulture);
            }
        }
        
        public static string tabPotr {
            get {
                return ResourceManager.GetString("tabPotr", resourceCulture);
            }
        }
        
        public static string tabQualityParams {
            get {
                return ResourceManager.GetString("tabQualityParams", resourceCulture);
            }
        }
        
        public static string tabR {
            get {
                return ResourceManager.GetString("tabR", resourceCulture);
            }
        }
        
        public static string tabRA {
            get {
                return ResourceManager.GetString("tabRA", resourceCulture);
            }
        }
        
        public static string tabReports {
            get {
                return ResourceManager.GetString("tabReports", resourceCulture);
            }
        }
        
        public static string tabScriptErrorEmail {
            get {
                return ResourceManager.GetString("tabScriptErrorEmail", resourceCulture);
            }
        }
        
        public static string tabScriptErrorMain {
            get {
                return ResourceManager.GetString("tabScriptErrorMain", resourceCulture);
            }
        }
        
        public static string tabScriptErrorSMS {
            get {
                return ResourceManager.GetString("tabScriptErrorSMS", resourceCulture);
            }
        }
        
        public static string tabText {
            get {
                return ResourceManager.GetString("tabText", resourceCulture);
            }
        }
        
        public static string tabTGr {
            get {
                return ResourceManager.GetString("tabTGr", resourceCulture);
            }
        }
        
        public static string tabTreeFider {
            get {
                return ResourceManager.GetString("tabTreeFider", resourceCulture);
            }
        }
        
        public static string tabTreeGroup {
            get {
                return ResourceManager.GetString("tabTreeGroup", resourceCulture);
            }
        }
        
        public static string tabTreePort {
            get {
                return ResourceManager.GetString("tabTreePort", resourceCulture);
            }
        }
        
        public static string tabUpworkTime {
            get {
                return ResourceManager.GetString("tabUpworkTime", resourceCulture);
            }
        }
        
        public static string tabVector {
            get {
                return ResourceManager.GetString("tabVector", resourceCulture);
            }
        }
        
        public static string tabVedomost {
            get {
                return ResourceManager.GetString("tabVedomost", resourceCulture);
            }
        }
        
        public static string tabVolume {
            get {
                return ResourceManager.GetString("tabVolume", resourceCulture);
            }
        }
        
        public static string tbCoast {
            get {
                return ResourceManager.GetString("tbCoast", resourceCulture);
            }
        }
        
        public static string tbParamPoints {
            get {
                return ResourceManager.GetString("tbParamPoints", resourceCulture);
            }
        }
        
        public static string tbParamPoints2 {
            get {
                return ResourceManager.GetString("tbParamPoints2", resourceCulture);
            }
        }
        
        public static string tbPeriod {
            get {
                return ResourceManager.GetString("tbPeriod", resourceCulture);
            }
        }
        
        public static string tbReadParam {
            get {
                return ResourceManager.GetString("tbReadParam", resourceCulture);
            }
        }
        
        public static string tbTarifComp {
            get {
                return ResourceManager.GetString("tbTarifComp", resourceCulture);
            }
        }
        
        public static string test {
            get {
                return ResourceManager.GetString("test", resourceCulture);
            }
        }
        
        public static string titleVocabList {
            get {
                return ResourceManager.GetString("titleVocabList", resourceCulture);
            }
        }
        
        public static string tsBypass {
            get {
                return ResourceManager.GetString("tsBypass", resourceCulture);
            }
        }
        
        public static string tsControl {
            get {
                return ResourceManager.GetString("tsControl", resourceCulture);
            }
        }
        
        public static string tsDop {
            get {
                return ResourceManager.GetString("tsDop", resourceCulture);
            }
        }
        
        public static string tsDopParam {
            get {
                return ResourceManager.GetString("tsDopParam", resourceCulture);
            }
        }
        
        public static string tsLoss {
            get {
                return ResourceManager.GetString("tsLoss", resourceCulture);
            }
        }
        
        public static string tsMain {
            get {
                return ResourceManager.GetString("tsMain", resourceCulture);
            }
        }
        
        public static string tsMetrology {
            get {
                return ResourceManager.GetString("tsMetrology", resourceCulture);
            }
        }
        
        public static string tsParamEnd {
            get {
                return ResourceManager.GetString("tsParamEnd", resourceCulture);
            }
        }
        
        public static string tsParamNode {
            get {
                return ResourceManager.GetString("tsParamNode", resourceCulture);
            }
        }
        
        public static string tsReference {
            get {
                return ResourceManager.GetString("tsReference", resourceCulture);
            }
        }
        
        public static string tsSchedule {
            get {
                return ResourceManager.GetString("tsSchedule", resourceCulture);
            }
        }
        
        public static string tsScheduleClean {
            get {
                return ResourceManager.GetString("tsScheduleClean", resourceCulture);
            }
        }
        
        public static string tsSpecParam {
            get {
                return ResourceManager.GetString("tsSpecParam", resourceCulture);
            }
        }
        
        public static string txt1day {
            get {
                return ResourceManager.GetString("txt1day", resourceCulture);
            }
        }
        
        public static string txt1month {
            get {
                return ResourceManager.GetString("txt1month", resourceCulture);
            }
        }
        
        public static string txt60min {
            get {
                return ResourceManager.GetString("txt60min", resourceCulture);
            }
        }
        
        public static string txtActPort {
            get {
                return ResourceManager.GetString("txtActPort", resourceCulture);
            }
        }
        
        public static string txtAddDataShow {
            get {
                return ResourceManager.GetString("txtAddDataShow", resourceCulture);
            }
        }
        
        public static string txtAddPay {
            get {
                return ResourceManager.GetString("txtAddPay", resourceCulture);
            }
        }
        
        public static string txtAddPayAttention {
            get {
                return ResourceManager.GetString("txtAddPayAttention", resourceCulture);
            }
        }
        
        public static string txtAddPayDo {
            get {
                return ResourceManager.GetString("txtAddPayDo", resourceCulture);
            }
        }
        
        public static string txtAddSeason {
            get {
                return ResourceManager.GetString("txtAddSeason", resourceCulture);
            }
        }
        
        public static string txtAlias {
            get {
                return ResourceManager.GetString("txtAlias", resourceCulture);
            }
        }
        
        public static string txtAllFirms {
            get {
                return ResourceManager.GetString("txtAllFirms", resourceCulture);
            }
        }
        
        public static string txtAllFull {
            get {
                return ResourceManager.GetString("txtAllFull", resourceCulture);
            }
        }
        
        public static string txtAnaliz {
            get {
                return ResourceManager.GetString("txtAnaliz", resourceCulture);
            }
        }
        
        public static string txtAnalizTime {
            get {
                return ResourceManager.GetString("txtAnalizTime", resourceCulture);
            }
        }
        
        public static string txtAND {
            get {
                return ResourceManager.GetString("txtAND", resourceCulture);
            }
        }
        
        public static string txtAutoMail {
            get {
                return ResourceManager.GetString("txtAutoMail", resourceCulture);
            }
        }
        
        public static string txtBackup {
            get {
                return ResourceManager.GetString("txtBackup", resourceCulture);
            }
        }
        
        public static string txtBalansRP {
            get {
                return ResourceManager.GetString("txtBalansRP", resourceCulture);
            }
        }
        
        public static string txtBank {
            get {
                return ResourceManager.GetString("txtBank", resourceCulture);
            }
        }
        
        public static string txtBDChange {
            get {
                return ResourceManager.GetString("txtBDChange", resourceCulture);
            }
        }
        
        public static string txtBill {
            get {
                return ResourceManager.GetString("txtBill", resourceCulture);
            }
        }
        
        public static string txtBillingSN {
            get {
                return ResourceManager.GetString("txtBillingSN", resourceCulture);
            }
        }
        
        public static string txtBoundingTU {
            get {
                return ResourceManager.GetString("txtBoundingTU", resourceCulture);
            }
        }
        
        public static string txtByTypeM {
            get {
                return ResourceManager.GetString("txtByTypeM", resourceCulture);
            }
        }
        
        public static string txtByTypeP {
            get {
                return ResourceManager.GetString("txtByTypeP", resourceCulture);
            }
        }
        
        public static string txtCalc {
            get {
                return ResourceManager.GetString("txtCalc", resourceCulture);
            }
        }
        
        public static string txtCalcFine {
            get {
                return ResourceManager.GetString("txtCalcFine", resourceCulture);
            }
        }
        
        public static string txtCalcResult {
            get {
                return ResourceManager.GetString("txtCalcResult", resourceCulture);
            }
        }
        
        public static string txtCalcTar {
            get {
                return ResourceManager.GetString("txtCalcTar", resourceCulture);
            }
        }
        
        public static string txtCalcTarOf {
            get {
                return ResourceManager.GetString("txtCalcTarOf", resourceCulture);
            }
        }
        
        public static string txtCancelChange {
            get {
                return ResourceManager.GetString("txtCancelChange", resourceCulture);
            }
        }
        
        public static string txtCannotAddParam {
            get {
                return ResourceManager.GetString("txtCannotAddParam", resourceCulture);
            }
        }
        
        public static string txtCantShowData {
            get {
                return ResourceManager.GetString("txtCantShowData", resourceCulture);
            }
        }
        
        public static string txtCantWriteDataMeter {
            get {
                return ResourceManager.GetString("txtCantWriteDataMeter", resourceCulture);
            }
        }
        
        public static string txtCASE {
            get {
                return ResourceManager.GetString("txtCASE", resourceCulture);
            }
        }
        
        public static string txtCategor {
            get {
                return ResourceManager.GetString("txtCategor", resourceCulture);
            }
        }
        
        public static string txtCbScrViewWindow {
            get {
                return ResourceManager.GetString("txtCbScrViewWindow", resourceCulture);
            }
        }
        
        public static string txtChangeFiderForm {
            get {
                return ResourceManager.GetString("txtChangeFiderForm", resourceCulture);
            }
        }
        
        public static string txtCheckAllBillSend {
            get {
                return ResourceManager.GetString("txtCheckAllBillSend", resourceCulture);
            }
        }
        
        public static string txtCheckBillSend {
            get {
                return ResourceManager.GetString("txtCheckBillSend", resourceCulture);
            }
        }
        
        public static string txtClass {
            get {
                return ResourceManager.GetString("txtClass", resourceCulture);
            }
        }
        
        public static string txtCleanCache {
            get {
                return ResourceManager.GetString("txtCleanCache", resourceCulture);
            }
        }
        
        public static string txtCleanPeriod {
            get {
                return ResourceManager.GetString("txtCleanPeriod", resourceCulture);
            }
        }
        
        public static string txtCleanTime {
            get {
                return ResourceManager.GetString("txtCleanTime", resourceCulture);
            }
        }
        
        public static string txtCleanTimeLast {
            get {
                return ResourceManager.GetString("txtCleanTimeLast", resourceCulture);
            }
        }
        
        public static string txtClose {
            get {
                return ResourceManager.GetString("txtClose", resourceCulture);
            }
        }
        
        public static string txtCloseCom {
            get {
                return ResourceManager.GetString("txtCloseCom", resourceCulture);
            }
        }
        
        public static string txtColName {
            get {
                return ResourceManager.GetString("txtColName", resourceCulture);
            }
        }
        
        public static string txtComAcc {
            get {
                return ResourceManager.GetString("txtComAcc", resourceCulture);
            }
        }
        
        public static string txtCon1Day {
            get {
                return ResourceManager.GetString("txtCon1Day", resourceCulture);
            }
        }
        
        public static string txtConfDelPoint {
            get {
                return ResourceManager.GetString("txtConfDelPoint", resourceCulture);
            }
        }
        
        public static string txtConfDelPoint2 {
            get {
                return ResourceManager.GetString("txtConfDelPoint2", resourceCulture);
            }
        }
        
        public static string txtConLoss {
            get {
                return ResourceManager.GetString("txtConLoss", resourceCulture);
            }
        }
        
        public static string txtConsDebt {
            get {
                return ResourceManager.GetString("txtConsDebt", resourceCulture);
            }
        }
        
        public static string txtControlForm {
            get {
                return ResourceManager.GetString("txtControlForm", resourceCulture);
            }
        }
        
        public static string txtControlSum {
            get {
                return ResourceManager.GetString("txtControlSum", resourceCulture);
            }
        }
        
        public static string txtControlTarif {
            get {
                return ResourceManager.GetString("txtControlTarif", resourceCulture);
            }
        }
        
        public static string txtCopy {
            get {
                return ResourceManager.GetString("txtCopy", resourceCulture);
            }
        }
        
        public static string txtCorrectForecast {
            get {
                return ResourceManager.GetString("txtCorrectForecast", resourceCulture);
            }
        }
        
        public static string txtCost {
            get {
                return ResourceManager.GetString("txtCost", resourceCulture);
            }
        }
        
        public static string txtCreateAct {
            get {
                return ResourceManager.GetString("txtCreateAct", resourceCulture);
            }
        }
        
        public static string txtCreateDog {
            get {
                return ResourceManager.GetString("txtCreateDog", resourceCulture);
            }
        }
        
        public static string txtCreateGr {
            get {
                return ResourceManager.GetString("txtCreateGr", resourceCulture);
            }
        }
        
        public static string txtCreateSMS {
            get {
                return ResourceManager.GetString("txtCreateSMS", resourceCulture);
            }
        }
        
        public static string txtCreateXlsItog {
            get {
                return ResourceManager.GetString("txtCreateXlsItog", resourceCulture);
            }
        }
        
        public static string txtCurDate {
            get {
                return ResourceManager.GetString("txtCurDate", resourceCulture);
            }
        }
        
        public static string txtCurrDate {
            get {
                return ResourceManager.GetString("txtCurrDate", resourceCulture);
            }
        }
        
        public static string txtCurRelayState {
            get {
                return ResourceManager.GetString("txtCurRelayState", resourceCulture);
            }
        }
        
        public static string txtCustomRate {
            get {
                return ResourceManager.GetString("txtCustomRate", resourceCulture);
            }
        }
        
        public static string txtDataForAnalis {
            get {
                return ResourceManager.GetString("txtDataForAnalis", resourceCulture);
            }
        }
        
        public static string txtDataNotView {
            get {
                return ResourceManager.GetString("txtDataNotView", resourceCulture);
            }
        }
        
        public static string txtDataSource {
            get {
                return ResourceManager.GetString("txtDataSource", resourceCulture);
            }
        }
    }
}
