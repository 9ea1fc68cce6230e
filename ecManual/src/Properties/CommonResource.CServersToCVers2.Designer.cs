namespace ARM.Properties
{
    public partial class CommonResource {
        
        public static string cServers {
            get {
                return ResourceManager.GetString("cServers", resourceCulture);
            }
        }
        
        public static string cServerSendRep {
            get {
                return ResourceManager.GetString("cServerSendRep", resourceCulture);
            }
        }
        
        public static string cServerType {
            get {
                return ResourceManager.GetString("cServerType", resourceCulture);
            }
        }
        
        public static string cService {
            get {
                return ResourceManager.GetString("cService", resourceCulture);
            }
        }
        
        public static string cServUPPD {
            get {
                return ResourceManager.GetString("cServUPPD", resourceCulture);
            }
        }
        
        public static string cServVerifOK {
            get {
                return ResourceManager.GetString("cServVerifOK", resourceCulture);
            }
        }
        
        public static string cSetConnect {
            get {
                return ResourceManager.GetString("cSetConnect", resourceCulture);
            }
        }
        
        public static string cSetEmail {
            get {
                return ResourceManager.GetString("cSetEmail", resourceCulture);
            }
        }
        
        public static string cSetMaket {
            get {
                return ResourceManager.GetString("cSetMaket", resourceCulture);
            }
        }
        
        public static string cSetMaskEmailSubject {
            get {
                return ResourceManager.GetString("cSetMaskEmailSubject", resourceCulture);
            }
        }
        
        public static string cSetMaskFile {
            get {
                return ResourceManager.GetString("cSetMaskFile", resourceCulture);
            }
        }
        
        public static string cSetNumber {
            get {
                return ResourceManager.GetString("cSetNumber", resourceCulture);
            }
        }
        
        public static string cSetOfDate {
            get {
                return ResourceManager.GetString("cSetOfDate", resourceCulture);
            }
        }
        
        public static string cSetParam {
            get {
                return ResourceManager.GetString("cSetParam", resourceCulture);
            }
        }
        
        public static string cSetRelayStateError {
            get {
                return ResourceManager.GetString("cSetRelayStateError", resourceCulture);
            }
        }
        
        public static string cSetStart {
            get {
                return ResourceManager.GetString("cSetStart", resourceCulture);
            }
        }
        
        public static string cSettingDeep {
            get {
                return ResourceManager.GetString("cSettingDeep", resourceCulture);
            }
        }
        
        public static string cSettingDeepAll {
            get {
                return ResourceManager.GetString("cSettingDeepAll", resourceCulture);
            }
        }
        
        public static string cSettingDeepType {
            get {
                return ResourceManager.GetString("cSettingDeepType", resourceCulture);
            }
        }
        
        public static string cSetTransport {
            get {
                return ResourceManager.GetString("cSetTransport", resourceCulture);
            }
        }
        
        public static string cShiftScan {
            get {
                return ResourceManager.GetString("cShiftScan", resourceCulture);
            }
        }
        
        public static string cShortPacketError {
            get {
                return ResourceManager.GetString("cShortPacketError", resourceCulture);
            }
        }
        
        public static string cShow {
            get {
                return ResourceManager.GetString("cShow", resourceCulture);
            }
        }
        
        public static string cShowAllBalans {
            get {
                return ResourceManager.GetString("cShowAllBalans", resourceCulture);
            }
        }
        
        public static string cShowAllUsers {
            get {
                return ResourceManager.GetString("cShowAllUsers", resourceCulture);
            }
        }
        
        public static string cShowEIC {
            get {
                return ResourceManager.GetString("cShowEIC", resourceCulture);
            }
        }
        
        public static string cShowJournal {
            get {
                return ResourceManager.GetString("cShowJournal", resourceCulture);
            }
        }
        
        public static string cShowMailerLog {
            get {
                return ResourceManager.GetString("cShowMailerLog", resourceCulture);
            }
        }
        
        public static string cShowMainMaket {
            get {
                return ResourceManager.GetString("cShowMainMaket", resourceCulture);
            }
        }
        
        public static string cShowParam {
            get {
                return ResourceManager.GetString("cShowParam", resourceCulture);
            }
        }
        
        public static string cShowVal {
            get {
                return ResourceManager.GetString("cShowVal", resourceCulture);
            }
        }
        
        public static string cSign {
            get {
                return ResourceManager.GetString("cSign", resourceCulture);
            }
        }
        
        public static string cSignalingConfForm {
            get {
                return ResourceManager.GetString("cSignalingConfForm", resourceCulture);
            }
        }
        
        public static string cSignDisable {
            get {
                return ResourceManager.GetString("cSignDisable", resourceCulture);
            }
        }
        
        public static string cSignFirstLimit {
            get {
                return ResourceManager.GetString("cSignFirstLimit", resourceCulture);
            }
        }
        
        public static string cSignUpdate {
            get {
                return ResourceManager.GetString("cSignUpdate", resourceCulture);
            }
        }
        
        public static string cSilentTimeout {
            get {
                return ResourceManager.GetString("cSilentTimeout", resourceCulture);
            }
        }
        
        public static string cSimOperatorError {
            get {
                return ResourceManager.GetString("cSimOperatorError", resourceCulture);
            }
        }
        
        public static string cSlaveStation {
            get {
                return ResourceManager.GetString("cSlaveStation", resourceCulture);
            }
        }
        
        public static string cSNExistError {
            get {
                return ResourceManager.GetString("cSNExistError", resourceCulture);
            }
        }
        
        public static string cSort {
            get {
                return ResourceManager.GetString("cSort", resourceCulture);
            }
        }
        
        public static string cSoundFile {
            get {
                return ResourceManager.GetString("cSoundFile", resourceCulture);
            }
        }
        
        public static string cSpeedRS {
            get {
                return ResourceManager.GetString("cSpeedRS", resourceCulture);
            }
        }
        
        public static string cSqlExecError {
            get {
                return ResourceManager.GetString("cSqlExecError", resourceCulture);
            }
        }
        
        public static string cSqlMaketHelp {
            get {
                return ResourceManager.GetString("cSqlMaketHelp", resourceCulture);
            }
        }
        
        public static string cSqlQuery {
            get {
                return ResourceManager.GetString("cSqlQuery", resourceCulture);
            }
        }
        
        public static string cStart {
            get {
                return ResourceManager.GetString("cStart", resourceCulture);
            }
        }
        
        public static string cStartDt {
            get {
                return ResourceManager.GetString("cStartDt", resourceCulture);
            }
        }
        
        public static string cStartHasp {
            get {
                return ResourceManager.GetString("cStartHasp", resourceCulture);
            }
        }
        
        public static string cStartPort {
            get {
                return ResourceManager.GetString("cStartPort", resourceCulture);
            }
        }
        
        public static string cStartProgParam {
            get {
                return ResourceManager.GetString("cStartProgParam", resourceCulture);
            }
        }
        
        public static string cStartSendRepServer {
            get {
                return ResourceManager.GetString("cStartSendRepServer", resourceCulture);
            }
        }
        
        public static string cStartServHasp {
            get {
                return ResourceManager.GetString("cStartServHasp", resourceCulture);
            }
        }
        
        public static string cStartServiceSendRep {
            get {
                return ResourceManager.GetString("cStartServiceSendRep", resourceCulture);
            }
        }
        
        public static string cStartSqlDB {
            get {
                return ResourceManager.GetString("cStartSqlDB", resourceCulture);
            }
        }
        
        public static string cStartUpDB {
            get {
                return ResourceManager.GetString("cStartUpDB", resourceCulture);
            }
        }
        
        public static string cStartUpDB2 {
            get {
                return ResourceManager.GetString("cStartUpDB2", resourceCulture);
            }
        }
        
        public static string cStartVersForUp {
            get {
                return ResourceManager.GetString("cStartVersForUp", resourceCulture);
            }
        }
        
        public static string cStateChange {
            get {
                return ResourceManager.GetString("cStateChange", resourceCulture);
            }
        }
        
        public static string cStationJournal {
            get {
                return ResourceManager.GetString("cStationJournal", resourceCulture);
            }
        }
        
        public static string cStop {
            get {
                return ResourceManager.GetString("cStop", resourceCulture);
            }
        }
        
        public static string cStopAutoSendMaket {
            get {
                return ResourceManager.GetString("cStopAutoSendMaket", resourceCulture);
            }
        }
        
        public static string cStopRequestBtn {
            get {
                return ResourceManager.GetString("cStopRequestBtn", resourceCulture);
            }
        }
        
        public static string cStopSystem {
            get {
                return ResourceManager.GetString("cStopSystem", resourceCulture);
            }
        }
        
        public static string cStorePwd {
            get {
                return ResourceManager.GetString("cStorePwd", resourceCulture);
            }
        }
        
        public static string cStrFilter {
            get {
                return ResourceManager.GetString("cStrFilter", resourceCulture);
            }
        }
        
        public static string cStrFilterImportFiles {
            get {
                return ResourceManager.GetString("cStrFilterImportFiles", resourceCulture);
            }
        }
        
        public static string cStrFilterMore {
            get {
                return ResourceManager.GetString("cStrFilterMore", resourceCulture);
            }
        }
        
        public static string cStrHelp {
            get {
                return ResourceManager.GetString("cStrHelp", resourceCulture);
            }
        }
        
        public static string cStrHelp1 {
            get {
                return ResourceManager.GetString("cStrHelp1", resourceCulture);
            }
        }
        
        public static string cStrHelp2 {
            get {
                return ResourceManager.GetString("cStrHelp2", resourceCulture);
            }
        }
        
        public static string cStringSend {
            get {
                return ResourceManager.GetString("cStringSend", resourceCulture);
            }
        }
        
        public static string cStrInit {
            get {
                return ResourceManager.GetString("cStrInit", resourceCulture);
            }
        }
        
        public static string cStrModem {
            get {
                return ResourceManager.GetString("cStrModem", resourceCulture);
            }
        }
        
        public static string cStrNameFileTempl {
            get {
                return ResourceManager.GetString("cStrNameFileTempl", resourceCulture);
            }
        }
        
        public static string cSubject {
            get {
                return ResourceManager.GetString("cSubject", resourceCulture);
            }
        }
        
        public static string cSubstation {
            get {
                return ResourceManager.GetString("cSubstation", resourceCulture);
            }
        }
        
        public static string cSuccess {
            get {
                return ResourceManager.GetString("cSuccess", resourceCulture);
            }
        }
        
        public static string cSuccess1 {
            get {
                return ResourceManager.GetString("cSuccess1", resourceCulture);
            }
        }
        
        public static string cSuccessRecordAdded {
            get {
                return ResourceManager.GetString("cSuccessRecordAdded", resourceCulture);
            }
        }
        
        public static string cSuccessRecordUpdated {
            get {
                return ResourceManager.GetString("cSuccessRecordUpdated", resourceCulture);
            }
        }
        
        public static string cSuccessWork {
            get {
                return ResourceManager.GetString("cSuccessWork", resourceCulture);
            }
        }
        
        public static string cSumAll {
            get {
                return ResourceManager.GetString("cSumAll", resourceCulture);
            }
        }
        
        public static string cSumAllInterval {
            get {
                return ResourceManager.GetString("cSumAllInterval", resourceCulture);
            }
        }
        
        public static string cSumAllNDS {
            get {
                return ResourceManager.GetString("cSumAllNDS", resourceCulture);
            }
        }
        
        public static string cSumAllNDS2 {
            get {
                return ResourceManager.GetString("cSumAllNDS2", resourceCulture);
            }
        }
        
        public static string cSumAllOSR {
            get {
                return ResourceManager.GetString("cSumAllOSR", resourceCulture);
            }
        }
        
        public static string cSunDay {
            get {
                return ResourceManager.GetString("cSunDay", resourceCulture);
            }
        }
        
        public static string cSutAll {
            get {
                return ResourceManager.GetString("cSutAll", resourceCulture);
            }
        }
        
        public static string cSutInterval {
            get {
                return ResourceManager.GetString("cSutInterval", resourceCulture);
            }
        }
        
        public static string cSwitch {
            get {
                return ResourceManager.GetString("cSwitch", resourceCulture);
            }
        }
        
        public static string cSwitchJournal {
            get {
                return ResourceManager.GetString("cSwitchJournal", resourceCulture);
            }
        }
        
        public static string cSwVerionRequest {
            get {
                return ResourceManager.GetString("cSwVerionRequest", resourceCulture);
            }
        }
        
        public static string cSyncError {
            get {
                return ResourceManager.GetString("cSyncError", resourceCulture);
            }
        }
        
        public static string cSyncError2 {
            get {
                return ResourceManager.GetString("cSyncError2", resourceCulture);
            }
        }
        
        public static string cSyncSend {
            get {
                return ResourceManager.GetString("cSyncSend", resourceCulture);
            }
        }
        
        public static string cSyncSuccess {
            get {
                return ResourceManager.GetString("cSyncSuccess", resourceCulture);
            }
        }
        
        public static string cSyncTimeError {
            get {
                return ResourceManager.GetString("cSyncTimeError", resourceCulture);
            }
        }
        
        public static string cSyncWrongData {
            get {
                return ResourceManager.GetString("cSyncWrongData", resourceCulture);
            }
        }
        
        public static string cSyncWrongPass {
            get {
                return ResourceManager.GetString("cSyncWrongPass", resourceCulture);
            }
        }
        
        public static string cSystemLog {
            get {
                return ResourceManager.GetString("cSystemLog", resourceCulture);
            }
        }
        
        public static string cSysUser {
            get {
                return ResourceManager.GetString("cSysUser", resourceCulture);
            }
        }
        
        public static string cTabPageConf {
            get {
                return ResourceManager.GetString("cTabPageConf", resourceCulture);
            }
        }
        
        public static string cTabPageDevList {
            get {
                return ResourceManager.GetString("cTabPageDevList", resourceCulture);
            }
        }
        
        public static string cTabPageLog {
            get {
                return ResourceManager.GetString("cTabPageLog", resourceCulture);
            }
        }
        
        public static string cTarA {
            get {
                return ResourceManager.GetString("cTarA", resourceCulture);
            }
        }
        
        public static string cTarB {
            get {
                return ResourceManager.GetString("cTarB", resourceCulture);
            }
        }
        
        public static string cTarBase {
            get {
                return ResourceManager.GetString("cTarBase", resourceCulture);
            }
        }
        
        public static string cTarC {
            get {
                return ResourceManager.GetString("cTarC", resourceCulture);
            }
        }
        
        public static string cTarif {
            get {
                return ResourceManager.GetString("cTarif", resourceCulture);
            }
        }
        
        public static string cTarifBal {
            get {
                return ResourceManager.GetString("cTarifBal", resourceCulture);
            }
        }
        
        public static string cTarifBal1 {
            get {
                return ResourceManager.GetString("cTarifBal1", resourceCulture);
            }
        }
        
        public static string cTariff {
            get {
                return ResourceManager.GetString("cTariff", resourceCulture);
            }
        }
        
        public static string cTasksCount {
            get {
                return ResourceManager.GetString("cTasksCount", resourceCulture);
            }
        }
        
        public static string cTC65Error {
            get {
                return ResourceManager.GetString("cTC65Error", resourceCulture);
            }
        }
        
        public static string cTcpClient {
            get {
                return ResourceManager.GetString("cTcpClient", resourceCulture);
            }
        }
        
        public static string cTcpServer {
            get {
                return ResourceManager.GetString("cTcpServer", resourceCulture);
            }
        }
        
        public static string cTeko050 {
            get {
                return ResourceManager.GetString("cTeko050", resourceCulture);
            }
        }
        
        public static string cTemperature {
            get {
                return ResourceManager.GetString("cTemperature", resourceCulture);
            }
        }
        
        public static string cTempKey {
            get {
                return ResourceManager.GetString("cTempKey", resourceCulture);
            }
        }
        
        public static string cTemplate {
            get {
                return ResourceManager.GetString("cTemplate", resourceCulture);
            }
        }
        
        public static string cTemplates {
            get {
                return ResourceManager.GetString("cTemplates", resourceCulture);
            }
        }
        
        public static string cTemplPath {
            get {
                return ResourceManager.GetString("cTemplPath", resourceCulture);
            }
        }
        
        public static string cTempTimeKey {
            get {
                return ResourceManager.GetString("cTempTimeKey", resourceCulture);
            }
        }
        
        public static string cTest {
            get {
                return ResourceManager.GetString("cTest", resourceCulture);
            }
        }
        
        public static string cTestJournal {
            get {
                return ResourceManager.GetString("cTestJournal", resourceCulture);
            }
        }
        
        public static string cTestKey {
            get {
                return ResourceManager.GetString("cTestKey", resourceCulture);
            }
        }
        
        public static string cTestNetworkDate {
            get {
                return ResourceManager.GetString("cTestNetworkDate", resourceCulture);
            }
        }
        
        public static string cText {
            get {
                return ResourceManager.GetString("cText", resourceCulture);
            }
        }
        
        public static string cTimeDB {
            get {
                return ResourceManager.GetString("cTimeDB", resourceCulture);
            }
        }
        
        public static string cTimeDiscon {
            get {
                return ResourceManager.GetString("cTimeDiscon", resourceCulture);
            }
        }
        
        public static string cTimeH {
            get {
                return ResourceManager.GetString("cTimeH", resourceCulture);
            }
        }
        
        public static string cTimeOutPing {
            get {
                return ResourceManager.GetString("cTimeOutPing", resourceCulture);
            }
        }
        
        public static string cTimeOutRead {
            get {
                return ResourceManager.GetString("cTimeOutRead", resourceCulture);
            }
        }
        
        public static string cTimeOutSetConnect {
            get {
                return ResourceManager.GetString("cTimeOutSetConnect", resourceCulture);
            }
        }
        
        public static string cTimeOutWrite {
            get {
                return ResourceManager.GetString("cTimeOutWrite", resourceCulture);
            }
        }
        
        public static string cTimerStartPort {
            get {
                return ResourceManager.GetString("cTimerStartPort", resourceCulture);
            }
        }
        
        public static string cTimeSetting {
            get {
                return ResourceManager.GetString("cTimeSetting", resourceCulture);
            }
        }
        
        public static string cTimeZone {
            get {
                return ResourceManager.GetString("cTimeZone", resourceCulture);
            }
        }
        
        public static string cTmpBytKey {
            get {
                return ResourceManager.GetString("cTmpBytKey", resourceCulture);
            }
        }
        
        public static string cTmpReserveKey {
            get {
                return ResourceManager.GetString("cTmpReserveKey", resourceCulture);
            }
        }
        
        public static string cTmpTestKey {
            get {
                return ResourceManager.GetString("cTmpTestKey", resourceCulture);
            }
        }
        
        public static string cTmpVedomKey {
            get {
                return ResourceManager.GetString("cTmpVedomKey", resourceCulture);
            }
        }
        
        public static string cToday {
            get {
                return ResourceManager.GetString("cToday", resourceCulture);
            }
        }
        
        public static string cTop {
            get {
                return ResourceManager.GetString("cTop", resourceCulture);
            }
        }
        
        public static string cTotal {
            get {
                return ResourceManager.GetString("cTotal", resourceCulture);
            }
        }
        
        public static string cTotalVolume {
            get {
                return ResourceManager.GetString("cTotalVolume", resourceCulture);
            }
        }
        
        public static string cTOUcount {
            get {
                return ResourceManager.GetString("cTOUcount", resourceCulture);
            }
        }
        
        public static string cTraffic {
            get {
                return ResourceManager.GetString("cTraffic", resourceCulture);
            }
        }
        
        public static string cTreeNode {
            get {
                return ResourceManager.GetString("cTreeNode", resourceCulture);
            }
        }
        
        public static string cTUSend {
            get {
                return ResourceManager.GetString("cTUSend", resourceCulture);
            }
        }
        
        public static string cTypeDB {
            get {
                return ResourceManager.GetString("cTypeDB", resourceCulture);
            }
        }
        
        public static string cTypeDBase {
            get {
                return ResourceManager.GetString("cTypeDBase", resourceCulture);
            }
        }
        
        public static string cTypeDBaseNot {
            get {
                return ResourceManager.GetString("cTypeDBaseNot", resourceCulture);
            }
        }
        
        public static string cTypeDbImport {
            get {
                return ResourceManager.GetString("cTypeDbImport", resourceCulture);
            }
        }
        
        public static string cTypeElement {
            get {
                return ResourceManager.GetString("cTypeElement", resourceCulture);
            }
        }
        
        public static string cTypeGroup {
            get {
                return ResourceManager.GetString("cTypeGroup", resourceCulture);
            }
        }
        
        public static string cTypeLine {
            get {
                return ResourceManager.GetString("cTypeLine", resourceCulture);
            }
        }
        
        public static string cTypeName {
            get {
                return ResourceManager.GetString("cTypeName", resourceCulture);
            }
        }
        
        public static string cTypeP1 {
            get {
                return ResourceManager.GetString("cTypeP1", resourceCulture);
            }
        }
        
        public static string cTypeP2 {
            get {
                return ResourceManager.GetString("cTypeP2", resourceCulture);
            }
        }
        
        public static string cTypePrognosis {
            get {
                return ResourceManager.GetString("cTypePrognosis", resourceCulture);
            }
        }
        
        public static string cTypeResurs {
            get {
                return ResourceManager.GetString("cTypeResurs", resourceCulture);
            }
        }
        
        public static string cTypeResursShort {
            get {
                return ResourceManager.GetString("cTypeResursShort", resourceCulture);
            }
        }
        
        public static string cTypeRound {
            get {
                return ResourceManager.GetString("cTypeRound", resourceCulture);
            }
        }
        
        public static string cTypeRun {
            get {
                return ResourceManager.GetString("cTypeRun", resourceCulture);
            }
        }
        
        public static string cTypeSchemes {
            get {
                return ResourceManager.GetString("cTypeSchemes", resourceCulture);
            }
        }
        
        public static string cTypeValue {
            get {
                return ResourceManager.GetString("cTypeValue", resourceCulture);
            }
        }
        
        public static string cUa {
            get {
                return ResourceManager.GetString("cUa", resourceCulture);
            }
        }
        
        public static string cUb {
            get {
                return ResourceManager.GetString("cUb", resourceCulture);
            }
        }
        
        public static string cUc {
            get {
                return ResourceManager.GetString("cUc", resourceCulture);
            }
        }
        
        public static string cUDPClient {
            get {
                return ResourceManager.GetString("cUDPClient", resourceCulture);
            }
        }
        
        public static string cUDPServer {
            get {
                return ResourceManager.GetString("cUDPServer", resourceCulture);
            }
        }
        
        public static string cUnbalanceAnalysis {
            get {
                return ResourceManager.GetString("cUnbalanceAnalysis", resourceCulture);
            }
        }
        
        public static string cUnbalanceSettings {
            get {
                return ResourceManager.GetString("cUnbalanceSettings", resourceCulture);
            }
        }
        
        public static string cUndocumented {
            get {
                return ResourceManager.GetString("cUndocumented", resourceCulture);
            }
        }
        
        public static string cUnif {
            get {
                return ResourceManager.GetString("cUnif", resourceCulture);
            }
        }
        
        public static string cUnits1 {
            get {
                return ResourceManager.GetString("cUnits1", resourceCulture);
            }
        }
        
        public static string cUnits2 {
            get {
                return ResourceManager.GetString("cUnits2", resourceCulture);
            }
        }
        
        public static string cUnits3 {
            get {
                return ResourceManager.GetString("cUnits3", resourceCulture);
            }
        }
        
        public static string cUnits4 {
            get {
                return ResourceManager.GetString("cUnits4", resourceCulture);
            }
        }
        
        public static string cUnknowElem {
            get {
                return ResourceManager.GetString("cUnknowElem", resourceCulture);
            }
        }
        
        public static string cUnknownAnswer {
            get {
                return ResourceManager.GetString("cUnknownAnswer", resourceCulture);
            }
        }
        
        public static string cUnknownError {
            get {
                return ResourceManager.GetString("cUnknownError", resourceCulture);
            }
        }
        
        public static string cUnknownKey {
            get {
                return ResourceManager.GetString("cUnknownKey", resourceCulture);
            }
        }
        
        public static string cUnknownRequest {
            get {
                return ResourceManager.GetString("cUnknownRequest", resourceCulture);
            }
        }
        
        public static string cUnknownType {
            get {
                return ResourceManager.GetString("cUnknownType", resourceCulture);
            }
        }
        
        public static string cUnPossChangeSeason {
            get {
                return ResourceManager.GetString("cUnPossChangeSeason", resourceCulture);
            }
        }
        
        public static string cUnSuccess {
            get {
                return ResourceManager.GetString("cUnSuccess", resourceCulture);
            }
        }
        
        public static string cUnSuccessWork {
            get {
                return ResourceManager.GetString("cUnSuccessWork", resourceCulture);
            }
        }
        
        public static string cUpdateCompleteCorrect {
            get {
                return ResourceManager.GetString("cUpdateCompleteCorrect", resourceCulture);
            }
        }
        
        public static string cUpdateCounterTable {
            get {
                return ResourceManager.GetString("cUpdateCounterTable", resourceCulture);
            }
        }
        
        public static string cUpdateDate {
            get {
                return ResourceManager.GetString("cUpdateDate", resourceCulture);
            }
        }
        
        public static string cUpdateFidersTable {
            get {
                return ResourceManager.GetString("cUpdateFidersTable", resourceCulture);
            }
        }
        
        public static string cUpdateGraphicsType {
            get {
                return ResourceManager.GetString("cUpdateGraphicsType", resourceCulture);
            }
        }
        
        public static string cUpdateInProgress {
            get {
                return ResourceManager.GetString("cUpdateInProgress", resourceCulture);
            }
        }
        
        public static string cUpdateLogAutoUpdate {
            get {
                return ResourceManager.GetString("cUpdateLogAutoUpdate", resourceCulture);
            }
        }
        
        public static string cUpdateLogManualUpdate {
            get {
                return ResourceManager.GetString("cUpdateLogManualUpdate", resourceCulture);
            }
        }
        
        public static string cUpdatePointsTable {
            get {
                return ResourceManager.GetString("cUpdatePointsTable", resourceCulture);
            }
        }
        
        public static string cUpdatePortFider {
            get {
                return ResourceManager.GetString("cUpdatePortFider", resourceCulture);
            }
        }
        
        public static string cUpdateSostavUspd {
            get {
                return ResourceManager.GetString("cUpdateSostavUspd", resourceCulture);
            }
        }
        
        public static string cUpdateTable {
            get {
                return ResourceManager.GetString("cUpdateTable", resourceCulture);
            }
        }
        
        public static string cUpdateTableError {
            get {
                return ResourceManager.GetString("cUpdateTableError", resourceCulture);
            }
        }
        
        public static string cUpdateTypeCounter {
            get {
                return ResourceManager.GetString("cUpdateTypeCounter", resourceCulture);
            }
        }
        
        public static string cUpdateUspdTable {
            get {
                return ResourceManager.GetString("cUpdateUspdTable", resourceCulture);
            }
        }
        
        public static string cUpDBOK {
            get {
                return ResourceManager.GetString("cUpDBOK", resourceCulture);
            }
        }
        
        public static string cUPPD {
            get {
                return ResourceManager.GetString("cUPPD", resourceCulture);
            }
        }
        
        public static string cUPPDOnly {
            get {
                return ResourceManager.GetString("cUPPDOnly", resourceCulture);
            }
        }
        
        public static string cUrLicZ {
            get {
                return ResourceManager.GetString("cUrLicZ", resourceCulture);
            }
        }
        
        public static string cUseCalendar {
            get {
                return ResourceManager.GetString("cUseCalendar", resourceCulture);
            }
        }
        
        public static string cUseDopPar {
            get {
                return ResourceManager.GetString("cUseDopPar", resourceCulture);
            }
        }
        
        public static string cUseIP {
            get {
                return ResourceManager.GetString("cUseIP", resourceCulture);
            }
        }
        
        public static string cUseLocalHasp {
            get {
                return ResourceManager.GetString("cUseLocalHasp", resourceCulture);
            }
        }
        
        public static string cUseParam {
            get {
                return ResourceManager.GetString("cUseParam", resourceCulture);
            }
        }
        
        public static string cUsePoint {
            get {
                return ResourceManager.GetString("cUsePoint", resourceCulture);
            }
        }
        
        public static string cUser {
            get {
                return ResourceManager.GetString("cUser", resourceCulture);
            }
        }
        
        public static string cUserAcc {
            get {
                return ResourceManager.GetString("cUserAcc", resourceCulture);
            }
        }
        
        public static string cUserBD {
            get {
                return ResourceManager.GetString("cUserBD", resourceCulture);
            }
        }
        
        public static string cUserDbFunctions {
            get {
                return ResourceManager.GetString("cUserDbFunctions", resourceCulture);
            }
        }
        
        public static string cUseReserve {
            get {
                return ResourceManager.GetString("cUseReserve", resourceCulture);
            }
        }
        
        public static string cUseReservPoints {
            get {
                return ResourceManager.GetString("cUseReservPoints", resourceCulture);
            }
        }
        
        public static string cUserEvents {
            get {
                return ResourceManager.GetString("cUserEvents", resourceCulture);
            }
        }
        
        public static string cUseRewritePrognosis {
            get {
                return ResourceManager.GetString("cUseRewritePrognosis", resourceCulture);
            }
        }
        
        public static string cUserExist {
            get {
                return ResourceManager.GetString("cUserExist", resourceCulture);
            }
        }
        
        public static string cUserExist2 {
            get {
                return ResourceManager.GetString("cUserExist2", resourceCulture);
            }
        }
        
        public static string cUserFider {
            get {
                return ResourceManager.GetString("cUserFider", resourceCulture);
            }
        }
        
        public static string cUserFilters {
            get {
                return ResourceManager.GetString("cUserFilters", resourceCulture);
            }
        }
        
        public static string cUserGroup {
            get {
                return ResourceManager.GetString("cUserGroup", resourceCulture);
            }
        }
        
        public static string cUserIdent {
            get {
                return ResourceManager.GetString("cUserIdent", resourceCulture);
            }
        }
        
        public static string cUserMaket {
            get {
                return ResourceManager.GetString("cUserMaket", resourceCulture);
            }
        }
        
        public static string cUserRep {
            get {
                return ResourceManager.GetString("cUserRep", resourceCulture);
            }
        }
        
        public static string cUserSchemes {
            get {
                return ResourceManager.GetString("cUserSchemes", resourceCulture);
            }
        }
        
        public static string cUserTransport {
            get {
                return ResourceManager.GetString("cUserTransport", resourceCulture);
            }
        }
        
        public static string cUseSelfGr {
            get {
                return ResourceManager.GetString("cUseSelfGr", resourceCulture);
            }
        }
        
        public static string cUseSelfOldGr {
            get {
                return ResourceManager.GetString("cUseSelfOldGr", resourceCulture);
            }
        }
        
        public static string cUseTimeLimits {
            get {
                return ResourceManager.GetString("cUseTimeLimits", resourceCulture);
            }
        }
        
        public static string cUseTransport {
            get {
                return ResourceManager.GetString("cUseTransport", resourceCulture);
            }
        }
        
        public static string cUseUserAccess {
            get {
                return ResourceManager.GetString("cUseUserAccess", resourceCulture);
            }
        }
        
        public static string cUSPD {
            get {
                return ResourceManager.GetString("cUSPD", resourceCulture);
            }
        }
        
        public static string cUspdAndAsdu {
            get {
                return ResourceManager.GetString("cUspdAndAsdu", resourceCulture);
            }
        }
        
        public static string cVaa {
            get {
                return ResourceManager.GetString("cVaa", resourceCulture);
            }
        }
        
        public static string cVab {
            get {
                return ResourceManager.GetString("cVab", resourceCulture);
            }
        }
        
        public static string cVac {
            get {
                return ResourceManager.GetString("cVac", resourceCulture);
            }
        }
        
        public static string cValue {
            get {
                return ResourceManager.GetString("cValue", resourceCulture);
            }
        }
        
        public static string cValue2Send {
            get {
                return ResourceManager.GetString("cValue2Send", resourceCulture);
            }
        }
        
        public static string cValueDateSend {
            get {
                return ResourceManager.GetString("cValueDateSend", resourceCulture);
            }
        }
        
        public static string cValues {
            get {
                return ResourceManager.GetString("cValues", resourceCulture);
            }
        }
        
        public static string cValueSend {
            get {
                return ResourceManager.GetString("cValueSend", resourceCulture);
            }
        }
        
        public static string cVar {
            get {
                return ResourceManager.GetString("cVar", resourceCulture);
            }
        }
        
        public static string cVar_H {
            get {
                return ResourceManager.GetString("cVar_H", resourceCulture);
            }
        }
        
        public static string cVat {
            get {
                return ResourceManager.GetString("cVat", resourceCulture);
            }
        }
        
        public static string cVat_H {
            get {
                return ResourceManager.GetString("cVat_H", resourceCulture);
            }
        }
        
        public static string cVedomKey {
            get {
                return ResourceManager.GetString("cVedomKey", resourceCulture);
            }
        }
        
        public static string cVerifOk {
            get {
                return ResourceManager.GetString("cVerifOk", resourceCulture);
            }
        }
        
        public static string cVers {
            get {
                return ResourceManager.GetString("cVers", resourceCulture);
            }
        }
        
        public static string cVers2 {
            get {
                return ResourceManager.GetString("cVers2", resourceCulture);
            }
        }
    }
}
