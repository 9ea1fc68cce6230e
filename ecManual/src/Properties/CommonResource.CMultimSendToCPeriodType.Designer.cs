namespace ARM.Properties {
    
    
    public partial class CommonResource {

        public static string cMultimSend {
            get {
                return ResourceManager.GetString("cMultimSend", resourceCulture);
            }
        }
        
        public static string cName {
            get {
                return ResourceManager.GetString("cName", resourceCulture);
            }
        }
        
        public static string cNameNotDef {
            get {
                return ResourceManager.GetString("cNameNotDef", resourceCulture);
            }
        }
        
        public static string cNameObj {
            get {
                return ResourceManager.GetString("cNameObj", resourceCulture);
            }
        }
        
        public static string cNamePort {
            get {
                return ResourceManager.GetString("cNamePort", resourceCulture);
            }
        }
        
        public static string cNameSeason {
            get {
                return ResourceManager.GetString("cNameSeason", resourceCulture);
            }
        }
        
        public static string cNameTab {
            get {
                return ResourceManager.GetString("cNameTab", resourceCulture);
            }
        }
        
        public static string cNameZone {
            get {
                return ResourceManager.GetString("cNameZone", resourceCulture);
            }
        }
        
        public static string cNDS {
            get {
                return ResourceManager.GetString("cNDS", resourceCulture);
            }
        }
        
        public static string cNetHaspConnectError {
            get {
                return ResourceManager.GetString("cNetHaspConnectError", resourceCulture);
            }
        }
        
        public static string cNetInterf {
            get {
                return ResourceManager.GetString("cNetInterf", resourceCulture);
            }
        }
        
        public static string cNetworkConnection {
            get {
                return ResourceManager.GetString("cNetworkConnection", resourceCulture);
            }
        }
        
        public static string cNew {
            get {
                return ResourceManager.GetString("cNew", resourceCulture);
            }
        }
        
        public static string cNewDir {
            get {
                return ResourceManager.GetString("cNewDir", resourceCulture);
            }
        }
        
        public static string cNewEvent {
            get {
                return ResourceManager.GetString("cNewEvent", resourceCulture);
            }
        }
        
        public static string cNewGroup {
            get {
                return ResourceManager.GetString("cNewGroup", resourceCulture);
            }
        }
        
        public static string cNewGroupName {
            get {
                return ResourceManager.GetString("cNewGroupName", resourceCulture);
            }
        }
        
        public static string cNewLog {
            get {
                return ResourceManager.GetString("cNewLog", resourceCulture);
            }
        }
        
        public static string cNewScript {
            get {
                return ResourceManager.GetString("cNewScript", resourceCulture);
            }
        }
        
        public static string cNewZone {
            get {
                return ResourceManager.GetString("cNewZone", resourceCulture);
            }
        }
        
        public static string cNic {
            get {
                return ResourceManager.GetString("cNic", resourceCulture);
            }
        }
        
        public static string cNo {
            get {
                return ResourceManager.GetString("cNo", resourceCulture);
            }
        }
        
        public static string cNoCallWill1 {
            get {
                return ResourceManager.GetString("cNoCallWill1", resourceCulture);
            }
        }
        
        public static string cNoChooseTempl {
            get {
                return ResourceManager.GetString("cNoChooseTempl", resourceCulture);
            }
        }
        
        public static string cNoComportSpeedSelected {
            get {
                return ResourceManager.GetString("cNoComportSpeedSelected", resourceCulture);
            }
        }
        
        public static string cNoData {
            get {
                return ResourceManager.GetString("cNoData", resourceCulture);
            }
        }
        
        public static string cNoDataCommand {
            get {
                return ResourceManager.GetString("cNoDataCommand", resourceCulture);
            }
        }
        
        public static string cNoDataFor {
            get {
                return ResourceManager.GetString("cNoDataFor", resourceCulture);
            }
        }
        
        public static string cNoDataIec {
            get {
                return ResourceManager.GetString("cNoDataIec", resourceCulture);
            }
        }
        
        public static string cNode {
            get {
                return ResourceManager.GetString("cNode", resourceCulture);
            }
        }
        
        public static string cNodeJournal {
            get {
                return ResourceManager.GetString("cNodeJournal", resourceCulture);
            }
        }
        
        public static string cNodeParamJournal {
            get {
                return ResourceManager.GetString("cNodeParamJournal", resourceCulture);
            }
        }
        
        public static string cNodes {
            get {
                return ResourceManager.GetString("cNodes", resourceCulture);
            }
        }
        
        public static string cNodesParams {
            get {
                return ResourceManager.GetString("cNodesParams", resourceCulture);
            }
        }
        
        public static string cNodeType {
            get {
                return ResourceManager.GetString("cNodeType", resourceCulture);
            }
        }
        
        public static string cNoDopParam {
            get {
                return ResourceManager.GetString("cNoDopParam", resourceCulture);
            }
        }
        
        public static string cNoEditFormula {
            get {
                return ResourceManager.GetString("cNoEditFormula", resourceCulture);
            }
        }
        
        public static string cNoEditFormulaSource {
            get {
                return ResourceManager.GetString("cNoEditFormulaSource", resourceCulture);
            }
        }
        
        public static string cNoError {
            get {
                return ResourceManager.GetString("cNoError", resourceCulture);
            }
        }
        
        public static string cNoGetInfo {
            get {
                return ResourceManager.GetString("cNoGetInfo", resourceCulture);
            }
        }
        
        public static string cNoIP {
            get {
                return ResourceManager.GetString("cNoIP", resourceCulture);
            }
        }
        
        public static string cNoKeyServer {
            get {
                return ResourceManager.GetString("cNoKeyServer", resourceCulture);
            }
        }
        
        public static string cNoPlug {
            get {
                return ResourceManager.GetString("cNoPlug", resourceCulture);
            }
        }
        
        public static string cNoPortParam {
            get {
                return ResourceManager.GetString("cNoPortParam", resourceCulture);
            }
        }
        
        public static string cNoProfileInMeter {
            get {
                return ResourceManager.GetString("cNoProfileInMeter", resourceCulture);
            }
        }
        
        public static string cNoRequestZone {
            get {
                return ResourceManager.GetString("cNoRequestZone", resourceCulture);
            }
        }
        
        public static string cNormalAnswer {
            get {
                return ResourceManager.GetString("cNormalAnswer", resourceCulture);
            }
        }
        
        public static string cNoSelect {
            get {
                return ResourceManager.GetString("cNoSelect", resourceCulture);
            }
        }
        
        public static string cNoSelection {
            get {
                return ResourceManager.GetString("cNoSelection", resourceCulture);
            }
        }
        
        public static string cNoSerial {
            get {
                return ResourceManager.GetString("cNoSerial", resourceCulture);
            }
        }
        
        public static string cNoState {
            get {
                return ResourceManager.GetString("cNoState", resourceCulture);
            }
        }
        
        public static string cNotConnectedSocket {
            get {
                return ResourceManager.GetString("cNotConnectedSocket", resourceCulture);
            }
        }
        
        public static string cNotDef {
            get {
                return ResourceManager.GetString("cNotDef", resourceCulture);
            }
        }
        
        public static string cNotFound {
            get {
                return ResourceManager.GetString("cNotFound", resourceCulture);
            }
        }
        
        public static string cNotFoundGr {
            get {
                return ResourceManager.GetString("cNotFoundGr", resourceCulture);
            }
        }
        
        public static string cNotFoundGrdApi {
            get {
                return ResourceManager.GetString("cNotFoundGrdApi", resourceCulture);
            }
        }
        
        public static string cNotFoundNetInterf {
            get {
                return ResourceManager.GetString("cNotFoundNetInterf", resourceCulture);
            }
        }
        
        public static string cNotFoundPP {
            get {
                return ResourceManager.GetString("cNotFoundPP", resourceCulture);
            }
        }
        
        public static string cNotFull {
            get {
                return ResourceManager.GetString("cNotFull", resourceCulture);
            }
        }
        
        public static string cNotFullDataError {
            get {
                return ResourceManager.GetString("cNotFullDataError", resourceCulture);
            }
        }
        
        public static string cNotInitKey {
            get {
                return ResourceManager.GetString("cNotInitKey", resourceCulture);
            }
        }
        
        public static string cNotPresent {
            get {
                return ResourceManager.GetString("cNotPresent", resourceCulture);
            }
        }
        
        public static string cNotRun {
            get {
                return ResourceManager.GetString("cNotRun", resourceCulture);
            }
        }
        
        public static string cNotStartHasp {
            get {
                return ResourceManager.GetString("cNotStartHasp", resourceCulture);
            }
        }
        
        public static string cNotStartServHasp {
            get {
                return ResourceManager.GetString("cNotStartServHasp", resourceCulture);
            }
        }
        
        public static string cNotSupported {
            get {
                return ResourceManager.GetString("cNotSupported", resourceCulture);
            }
        }
        
        public static string cNotSupportedOrRejected {
            get {
                return ResourceManager.GetString("cNotSupportedOrRejected", resourceCulture);
            }
        }
        
        public static string cNotVerif {
            get {
                return ResourceManager.GetString("cNotVerif", resourceCulture);
            }
        }
        
        public static string cNoValue {
            get {
                return ResourceManager.GetString("cNoValue", resourceCulture);
            }
        }
        
        public static string cNoValue1 {
            get {
                return ResourceManager.GetString("cNoValue1", resourceCulture);
            }
        }
        
        public static string cNowComportSelected {
            get {
                return ResourceManager.GetString("cNowComportSelected", resourceCulture);
            }
        }
        
        public static string cNoYearInLog {
            get {
                return ResourceManager.GetString("cNoYearInLog", resourceCulture);
            }
        }
        
        public static string cNPP {
            get {
                return ResourceManager.GetString("cNPP", resourceCulture);
            }
        }
        
        public static string cntfullpath {
            get {
                return ResourceManager.GetString("cntfullpath", resourceCulture);
            }
        }
        
        public static string cntpathlevel {
            get {
                return ResourceManager.GetString("cntpathlevel", resourceCulture);
            }
        }
        
        public static string cNumAtt {
            get {
                return ResourceManager.GetString("cNumAtt", resourceCulture);
            }
        }
        
        public static string cNumber {
            get {
                return ResourceManager.GetString("cNumber", resourceCulture);
            }
        }
        
        public static string cNumRS {
            get {
                return ResourceManager.GetString("cNumRS", resourceCulture);
            }
        }
        
        public static string cObject {
            get {
                return ResourceManager.GetString("cObject", resourceCulture);
            }
        }
        
        public static string cObjects {
            get {
                return ResourceManager.GetString("cObjects", resourceCulture);
            }
        }
        
        public static string cObjects1 {
            get {
                return ResourceManager.GetString("cObjects1", resourceCulture);
            }
        }
        
        public static string cObjPath {
            get {
                return ResourceManager.GetString("cObjPath", resourceCulture);
            }
        }
        
        public static string cOff {
            get {
                return ResourceManager.GetString("cOff", resourceCulture);
            }
        }
        
        public static string cOff1 {
            get {
                return ResourceManager.GetString("cOff1", resourceCulture);
            }
        }
        
        public static string cOff2 {
            get {
                return ResourceManager.GetString("cOff2", resourceCulture);
            }
        }
        
        public static string cOffPeriod {
            get {
                return ResourceManager.GetString("cOffPeriod", resourceCulture);
            }
        }
        
        public static string cOffTime {
            get {
                return ResourceManager.GetString("cOffTime", resourceCulture);
            }
        }
        
        public static string cOk {
            get {
                return ResourceManager.GetString("cOk", resourceCulture);
            }
        }
        
        public static string cOkConnect {
            get {
                return ResourceManager.GetString("cOkConnect", resourceCulture);
            }
        }
        
        public static string colAddObj {
            get {
                return ResourceManager.GetString("colAddObj", resourceCulture);
            }
        }
        
        public static string colAUnbalance {
            get {
                return ResourceManager.GetString("colAUnbalance", resourceCulture);
            }
        }
        
        public static string colCalcKoef {
            get {
                return ResourceManager.GetString("colCalcKoef", resourceCulture);
            }
        }
        
        public static string colChange {
            get {
                return ResourceManager.GetString("colChange", resourceCulture);
            }
        }
        
        public static string colCodeMaket {
            get {
                return ResourceManager.GetString("colCodeMaket", resourceCulture);
            }
        }
        
        public static string colComplet {
            get {
                return ResourceManager.GetString("colComplet", resourceCulture);
            }
        }
        
        public static string colConsClass {
            get {
                return ResourceManager.GetString("colConsClass", resourceCulture);
            }
        }
        
        public static string colConsEE {
            get {
                return ResourceManager.GetString("colConsEE", resourceCulture);
            }
        }
        
        public static string colCurXX {
            get {
                return ResourceManager.GetString("colCurXX", resourceCulture);
            }
        }
        
        public static string colData {
            get {
                return ResourceManager.GetString("colData", resourceCulture);
            }
        }
        
        public static string colDataLastDay {
            get {
                return ResourceManager.GetString("colDataLastDay", resourceCulture);
            }
        }
        
        public static string colDataPeriodZvit {
            get {
                return ResourceManager.GetString("colDataPeriodZvit", resourceCulture);
            }
        }
        
        public static string colDataRecept {
            get {
                return ResourceManager.GetString("colDataRecept", resourceCulture);
            }
        }
        
        public static string colDataType {
            get {
                return ResourceManager.GetString("colDataType", resourceCulture);
            }
        }
        
        public static string colDateData {
            get {
                return ResourceManager.GetString("colDateData", resourceCulture);
            }
        }
        
        public static string colDateFact {
            get {
                return ResourceManager.GetString("colDateFact", resourceCulture);
            }
        }
        
        public static string colDateFix {
            get {
                return ResourceManager.GetString("colDateFix", resourceCulture);
            }
        }
        
        public static string colDateMaket {
            get {
                return ResourceManager.GetString("colDateMaket", resourceCulture);
            }
        }
        
        public static string colDateSend {
            get {
                return ResourceManager.GetString("colDateSend", resourceCulture);
            }
        }
        
        public static string cOldDataClean {
            get {
                return ResourceManager.GetString("cOldDataClean", resourceCulture);
            }
        }
        
        public static string colDelPeriod {
            get {
                return ResourceManager.GetString("colDelPeriod", resourceCulture);
            }
        }
        
        public static string colDelSelectObj {
            get {
                return ResourceManager.GetString("colDelSelectObj", resourceCulture);
            }
        }
        
        public static string colDiffVolt {
            get {
                return ResourceManager.GetString("colDiffVolt", resourceCulture);
            }
        }
        
        public static string colDifTime {
            get {
                return ResourceManager.GetString("colDifTime", resourceCulture);
            }
        }
        
        public static string colDistribZone {
            get {
                return ResourceManager.GetString("colDistribZone", resourceCulture);
            }
        }
        
        public static string colDPay {
            get {
                return ResourceManager.GetString("colDPay", resourceCulture);
            }
        }
        
        public static string colDTBill {
            get {
                return ResourceManager.GetString("colDTBill", resourceCulture);
            }
        }
        
        public static string colDTPay {
            get {
                return ResourceManager.GetString("colDTPay", resourceCulture);
            }
        }
        
        public static string colDurationCon {
            get {
                return ResourceManager.GetString("colDurationCon", resourceCulture);
            }
        }
        
        public static string colDurationProc {
            get {
                return ResourceManager.GetString("colDurationProc", resourceCulture);
            }
        }
        
        public static string colDurationWork {
            get {
                return ResourceManager.GetString("colDurationWork", resourceCulture);
            }
        }
        
        public static string colEE {
            get {
                return ResourceManager.GetString("colEE", resourceCulture);
            }
        }
        
        public static string colEE1 {
            get {
                return ResourceManager.GetString("colEE1", resourceCulture);
            }
        }
        
        public static string colEE2 {
            get {
                return ResourceManager.GetString("colEE2", resourceCulture);
            }
        }
        
        public static string colExVolt {
            get {
                return ResourceManager.GetString("colExVolt", resourceCulture);
            }
        }
        
        public static string colFile {
            get {
                return ResourceManager.GetString("colFile", resourceCulture);
            }
        }
        
        public static string colFine {
            get {
                return ResourceManager.GetString("colFine", resourceCulture);
            }
        }
        
        public static string colFinishDo {
            get {
                return ResourceManager.GetString("colFinishDo", resourceCulture);
            }
        }
        
        public static string colFirstStart {
            get {
                return ResourceManager.GetString("colFirstStart", resourceCulture);
            }
        }
        
        public static string colFirstStart1 {
            get {
                return ResourceManager.GetString("colFirstStart1", resourceCulture);
            }
        }
        
        public static string colGeneral {
            get {
                return ResourceManager.GetString("colGeneral", resourceCulture);
            }
        }
        
        public static string colGroupName {
            get {
                return ResourceManager.GetString("colGroupName", resourceCulture);
            }
        }
        
        public static string colHalfhour {
            get {
                return ResourceManager.GetString("colHalfhour", resourceCulture);
            }
        }
        
        public static string colHouse {
            get {
                return ResourceManager.GetString("colHouse", resourceCulture);
            }
        }
        
        public static string colKodPPKO {
            get {
                return ResourceManager.GetString("colKodPPKO", resourceCulture);
            }
        }
        
        public static string colKOLEE {
            get {
                return ResourceManager.GetString("colKOLEE", resourceCulture);
            }
        }
        
        public static string colKolStart {
            get {
                return ResourceManager.GetString("colKolStart", resourceCulture);
            }
        }
        
        public static string colKolStart1 {
            get {
                return ResourceManager.GetString("colKolStart1", resourceCulture);
            }
        }
        
        public static string colKolStartErr {
            get {
                return ResourceManager.GetString("colKolStartErr", resourceCulture);
            }
        }
        
        public static string colKolStartOk {
            get {
                return ResourceManager.GetString("colKolStartOk", resourceCulture);
            }
        }
        
        public static string colLastConnect {
            get {
                return ResourceManager.GetString("colLastConnect", resourceCulture);
            }
        }
        
        public static string colLimitSum {
            get {
                return ResourceManager.GetString("colLimitSum", resourceCulture);
            }
        }
        
        public static string colLosNL {
            get {
                return ResourceManager.GetString("colLosNL", resourceCulture);
            }
        }
        
        public static string colLossFormula {
            get {
                return ResourceManager.GetString("colLossFormula", resourceCulture);
            }
        }
        
        public static string colLossTrans {
            get {
                return ResourceManager.GetString("colLossTrans", resourceCulture);
            }
        }
        
        public static string colLosXX {
            get {
                return ResourceManager.GetString("colLosXX", resourceCulture);
            }
        }
        
        public static string colManager {
            get {
                return ResourceManager.GetString("colManager", resourceCulture);
            }
        }
        
        public static string colMeterKol {
            get {
                return ResourceManager.GetString("colMeterKol", resourceCulture);
            }
        }
        
        public static string colMeterKol1 {
            get {
                return ResourceManager.GetString("colMeterKol1", resourceCulture);
            }
        }
        
        public static string colNameID {
            get {
                return ResourceManager.GetString("colNameID", resourceCulture);
            }
        }
        
        public static string colNameMenu {
            get {
                return ResourceManager.GetString("colNameMenu", resourceCulture);
            }
        }
        
        public static string colNameNumKTP {
            get {
                return ResourceManager.GetString("colNameNumKTP", resourceCulture);
            }
        }
        
        public static string colNameNumKTP2 {
            get {
                return ResourceManager.GetString("colNameNumKTP2", resourceCulture);
            }
        }
        
        public static string colNamePPKO {
            get {
                return ResourceManager.GetString("colNamePPKO", resourceCulture);
            }
        }
        
        public static string colNomPrim {
            get {
                return ResourceManager.GetString("colNomPrim", resourceCulture);
            }
        }
        
        public static string colNomSec {
            get {
                return ResourceManager.GetString("colNomSec", resourceCulture);
            }
        }
        
        public static string colNum {
            get {
                return ResourceManager.GetString("colNum", resourceCulture);
            }
        }
        
        public static string colNumBill {
            get {
                return ResourceManager.GetString("colNumBill", resourceCulture);
            }
        }
        
        public static string colOverLimit {
            get {
                return ResourceManager.GetString("colOverLimit", resourceCulture);
            }
        }
        
        public static string colParamDate {
            get {
                return ResourceManager.GetString("colParamDate", resourceCulture);
            }
        }
        
        public static string colParamVal {
            get {
                return ResourceManager.GetString("colParamVal", resourceCulture);
            }
        }
        
        public static string colPeriod {
            get {
                return ResourceManager.GetString("colPeriod", resourceCulture);
            }
        }
        
        public static string colPoverGod {
            get {
                return ResourceManager.GetString("colPoverGod", resourceCulture);
            }
        }
        
        public static string colPoverInterval {
            get {
                return ResourceManager.GetString("colPoverInterval", resourceCulture);
            }
        }
        
        public static string colPoverKvart {
            get {
                return ResourceManager.GetString("colPoverKvart", resourceCulture);
            }
        }
        
        public static string colPowerNom {
            get {
                return ResourceManager.GetString("colPowerNom", resourceCulture);
            }
        }
        
        public static string colPrim {
            get {
                return ResourceManager.GetString("colPrim", resourceCulture);
            }
        }
        
        public static string colPrim2 {
            get {
                return ResourceManager.GetString("colPrim2", resourceCulture);
            }
        }
        
        public static string colPrimAct {
            get {
                return ResourceManager.GetString("colPrimAct", resourceCulture);
            }
        }
        
        public static string colPrimSP {
            get {
                return ResourceManager.GetString("colPrimSP", resourceCulture);
            }
        }
        
        public static string colPrimSP2 {
            get {
                return ResourceManager.GetString("colPrimSP2", resourceCulture);
            }
        }
        
        public static string colPrimTrans {
            get {
                return ResourceManager.GetString("colPrimTrans", resourceCulture);
            }
        }
        
        public static string colPrimTrans2 {
            get {
                return ResourceManager.GetString("colPrimTrans2", resourceCulture);
            }
        }
        
        public static string colReadDate {
            get {
                return ResourceManager.GetString("colReadDate", resourceCulture);
            }
        }
        
        public static string colScriptCode {
            get {
                return ResourceManager.GetString("colScriptCode", resourceCulture);
            }
        }
        
        public static string colScriptDescr {
            get {
                return ResourceManager.GetString("colScriptDescr", resourceCulture);
            }
        }
        
        public static string colScriptNode {
            get {
                return ResourceManager.GetString("colScriptNode", resourceCulture);
            }
        }
        
        public static string colScriptPath {
            get {
                return ResourceManager.GetString("colScriptPath", resourceCulture);
            }
        }
        
        public static string colScriptType {
            get {
                return ResourceManager.GetString("colScriptType", resourceCulture);
            }
        }
        
        public static string colStartDate {
            get {
                return ResourceManager.GetString("colStartDate", resourceCulture);
            }
        }
        
        public static string colStartDo {
            get {
                return ResourceManager.GetString("colStartDo", resourceCulture);
            }
        }
        
        public static string colStatus {
            get {
                return ResourceManager.GetString("colStatus", resourceCulture);
            }
        }
        
        public static string colSumBill {
            get {
                return ResourceManager.GetString("colSumBill", resourceCulture);
            }
        }
        
        public static string colSumNDS {
            get {
                return ResourceManager.GetString("colSumNDS", resourceCulture);
            }
        }
        
        public static string colSumPay {
            get {
                return ResourceManager.GetString("colSumPay", resourceCulture);
            }
        }
        
        public static string colSumPayFine {
            get {
                return ResourceManager.GetString("colSumPayFine", resourceCulture);
            }
        }
        
        public static string colSumUse {
            get {
                return ResourceManager.GetString("colSumUse", resourceCulture);
            }
        }
        
        public static string colTask {
            get {
                return ResourceManager.GetString("colTask", resourceCulture);
            }
        }
        
        public static string colTimeBeg {
            get {
                return ResourceManager.GetString("colTimeBeg", resourceCulture);
            }
        }
        
        public static string colTimeEnd {
            get {
                return ResourceManager.GetString("colTimeEnd", resourceCulture);
            }
        }
        
        public static string colTimeEnd2 {
            get {
                return ResourceManager.GetString("colTimeEnd2", resourceCulture);
            }
        }
        
        public static string colTotalTime {
            get {
                return ResourceManager.GetString("colTotalTime", resourceCulture);
            }
        }
        
        public static string colTrans {
            get {
                return ResourceManager.GetString("colTrans", resourceCulture);
            }
        }
        
        public static string colTransPower {
            get {
                return ResourceManager.GetString("colTransPower", resourceCulture);
            }
        }
        
        public static string colTrMaketsCount {
            get {
                return ResourceManager.GetString("colTrMaketsCount", resourceCulture);
            }
        }
        
        public static string colTypeShow {
            get {
                return ResourceManager.GetString("colTypeShow", resourceCulture);
            }
        }
        
        public static string ColumnName {
            get {
                return ResourceManager.GetString("ColumnName", resourceCulture);
            }
        }
        
        public static string ColumnNote {
            get {
                return ResourceManager.GetString("ColumnNote", resourceCulture);
            }
        }
        
        public static string ColumnSelection {
            get {
                return ResourceManager.GetString("ColumnSelection", resourceCulture);
            }
        }
        
        public static string ColumnValue {
            get {
                return ResourceManager.GetString("ColumnValue", resourceCulture);
            }
        }
        
        public static string colUnbalance {
            get {
                return ResourceManager.GetString("colUnbalance", resourceCulture);
            }
        }
        
        public static string colUnbalanceTrans {
            get {
                return ResourceManager.GetString("colUnbalanceTrans", resourceCulture);
            }
        }
        
        public static string colUndVolt {
            get {
                return ResourceManager.GetString("colUndVolt", resourceCulture);
            }
        }
        
        public static string colUNL {
            get {
                return ResourceManager.GetString("colUNL", resourceCulture);
            }
        }
        
        public static string colUr {
            get {
                return ResourceManager.GetString("colUr", resourceCulture);
            }
        }
        
        public static string colValue {
            get {
                return ResourceManager.GetString("colValue", resourceCulture);
            }
        }
        
        public static string colVerifPeriod {
            get {
                return ResourceManager.GetString("colVerifPeriod", resourceCulture);
            }
        }
        
        public static string colVolRep {
            get {
                return ResourceManager.GetString("colVolRep", resourceCulture);
            }
        }
        
        public static string colWithNDS {
            get {
                return ResourceManager.GetString("colWithNDS", resourceCulture);
            }
        }
        
        public static string colWithoutNDS {
            get {
                return ResourceManager.GetString("colWithoutNDS", resourceCulture);
            }
        }
        
        public static string colZoneDay {
            get {
                return ResourceManager.GetString("colZoneDay", resourceCulture);
            }
        }
        
        public static string CommandTimeout {
            get {
                return ResourceManager.GetString("CommandTimeout", resourceCulture);
            }
        }
        
        public static string ComTehCount {
            get {
                return ResourceManager.GetString("ComTehCount", resourceCulture);
            }
        }
        
        public static string cOn {
            get {
                return ResourceManager.GetString("cOn", resourceCulture);
            }
        }
        
        public static string cOn1 {
            get {
                return ResourceManager.GetString("cOn1", resourceCulture);
            }
        }
        
        public static string cOn2 {
            get {
                return ResourceManager.GetString("cOn2", resourceCulture);
            }
        }
        
        public static string cOnBegin {
            get {
                return ResourceManager.GetString("cOnBegin", resourceCulture);
            }
        }
        
        public static string cOnBeginS {
            get {
                return ResourceManager.GetString("cOnBeginS", resourceCulture);
            }
        }
        
        public static string confTypeCalcGroup {
            get {
                return ResourceManager.GetString("confTypeCalcGroup", resourceCulture);
            }
        }
        
        public static string confTypeMain {
            get {
                return ResourceManager.GetString("confTypeMain", resourceCulture);
            }
        }
        
        public static string cOnLastDay {
            get {
                return ResourceManager.GetString("cOnLastDay", resourceCulture);
            }
        }
        
        public static string cOpen {
            get {
                return ResourceManager.GetString("cOpen", resourceCulture);
            }
        }
        
        public static string cOpened {
            get {
                return ResourceManager.GetString("cOpened", resourceCulture);
            }
        }
        
        public static string cOpenError {
            get {
                return ResourceManager.GetString("cOpenError", resourceCulture);
            }
        }
        
        public static string cOpening {
            get {
                return ResourceManager.GetString("cOpening", resourceCulture);
            }
        }
        
        public static string cOpenScript {
            get {
                return ResourceManager.GetString("cOpenScript", resourceCulture);
            }
        }
        
        public static string cOperationComplete {
            get {
                return ResourceManager.GetString("cOperationComplete", resourceCulture);
            }
        }
        
        public static string cOperationUnavailable {
            get {
                return ResourceManager.GetString("cOperationUnavailable", resourceCulture);
            }
        }
        
        public static string cOperator {
            get {
                return ResourceManager.GetString("cOperator", resourceCulture);
            }
        }
        
        public static string cOptionExpRep {
            get {
                return ResourceManager.GetString("cOptionExpRep", resourceCulture);
            }
        }
        
        public static string Copy30SlavesByOneSql {
            get {
                return ResourceManager.GetString("Copy30SlavesByOneSql", resourceCulture);
            }
        }
        
        public static string CopyGrPokaz30 {
            get {
                return ResourceManager.GetString("CopyGrPokaz30", resourceCulture);
            }
        }
        
        public static string cOSR {
            get {
                return ResourceManager.GetString("cOSR", resourceCulture);
            }
        }
        
        public static string cOther {
            get {
                return ResourceManager.GetString("cOther", resourceCulture);
            }
        }
        
        public static string cOut {
            get {
                return ResourceManager.GetString("cOut", resourceCulture);
            }
        }
        
        public static string cOverall {
            get {
                return ResourceManager.GetString("cOverall", resourceCulture);
            }
        }
        
        public static string cOverPayMent {
            get {
                return ResourceManager.GetString("cOverPayMent", resourceCulture);
            }
        }
        
        public static string cP {
            get {
                return ResourceManager.GetString("cP", resourceCulture);
            }
        }
        
        public static string cParam {
            get {
                return ResourceManager.GetString("cParam", resourceCulture);
            }
        }
        
        public static string cParamConnect {
            get {
                return ResourceManager.GetString("cParamConnect", resourceCulture);
            }
        }
        
        public static string cParamDop {
            get {
                return ResourceManager.GetString("cParamDop", resourceCulture);
            }
        }
        
        public static string cParamName {
            get {
                return ResourceManager.GetString("cParamName", resourceCulture);
            }
        }
        
        public static string cParamPoint {
            get {
                return ResourceManager.GetString("cParamPoint", resourceCulture);
            }
        }
        
        public static string cParamReadError {
            get {
                return ResourceManager.GetString("cParamReadError", resourceCulture);
            }
        }
        
        public static string cParams {
            get {
                return ResourceManager.GetString("cParams", resourceCulture);
            }
        }
        
        public static string cParamSend {
            get {
                return ResourceManager.GetString("cParamSend", resourceCulture);
            }
        }
        
        public static string cParamSys {
            get {
                return ResourceManager.GetString("cParamSys", resourceCulture);
            }
        }
        
        public static string cParamTree {
            get {
                return ResourceManager.GetString("cParamTree", resourceCulture);
            }
        }
        
        public static string cParentNode {
            get {
                return ResourceManager.GetString("cParentNode", resourceCulture);
            }
        }
        
        public static string cPartAR1 {
            get {
                return ResourceManager.GetString("cPartAR1", resourceCulture);
            }
        }
        
        public static string cPassBD {
            get {
                return ResourceManager.GetString("cPassBD", resourceCulture);
            }
        }
        
        public static string cPassEdit {
            get {
                return ResourceManager.GetString("cPassEdit", resourceCulture);
            }
        }
        
        public static string cPassRead {
            get {
                return ResourceManager.GetString("cPassRead", resourceCulture);
            }
        }
        
        public static string cPassw {
            get {
                return ResourceManager.GetString("cPassw", resourceCulture);
            }
        }
        
        public static string cPasswordNotAccepted {
            get {
                return ResourceManager.GetString("cPasswordNotAccepted", resourceCulture);
            }
        }
        
        public static string cPath {
            get {
                return ResourceManager.GetString("cPath", resourceCulture);
            }
        }
        
        public static string cPathObj {
            get {
                return ResourceManager.GetString("cPathObj", resourceCulture);
            }
        }
        
        public static string cPayCur {
            get {
                return ResourceManager.GetString("cPayCur", resourceCulture);
            }
        }
        
        public static string cPeriod {
            get {
                return ResourceManager.GetString("cPeriod", resourceCulture);
            }
        }
        
        public static string cPeriodAverage {
            get {
                return ResourceManager.GetString("cPeriodAverage", resourceCulture);
            }
        }
        
        public static string cPeriodDiscon {
            get {
                return ResourceManager.GetString("cPeriodDiscon", resourceCulture);
            }
        }
        
        public static string cPeriodFromTo {
            get {
                return ResourceManager.GetString("cPeriodFromTo", resourceCulture);
            }
        }
        
        public static string cPeriodGN {
            get {
                return ResourceManager.GetString("cPeriodGN", resourceCulture);
            }
        }
        
        public static string cPeriodT {
            get {
                return ResourceManager.GetString("cPeriodT", resourceCulture);
            }
        }
        
        public static string cPeriodType {
            get {
                return ResourceManager.GetString("cPeriodType", resourceCulture);
            }
        }
    }
}
