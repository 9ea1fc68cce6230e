namespace ARM.Properties
{
    public partial class CommonResource
    {
        public static string logModemBroken {
            get {
                return ResourceManager.GetString("logModemBroken", resourceCulture);
            }
        }

        public static string logModemConfigError {
            get {
                return ResourceManager.GetString("logModemConfigError", resourceCulture);
            }
        }

        public static string logModemEmptyConnectString {
            get {
                return ResourceManager.GetString("logModemEmptyConnectString", resourceCulture);
            }
        }

        public static string logModifData {
            get {
                return ResourceManager.GetString("logModifData", resourceCulture);
            }
        }

        public static string logMoveFile {
            get {
                return ResourceManager.GetString("logMoveFile", resourceCulture);
            }
        }

        public static string logMultimMonitorOnly {
            get {
                return ResourceManager.GetString("logMultimMonitorOnly", resourceCulture);
            }
        }

        public static string logNeedUpdate {
            get {
                return ResourceManager.GetString("logNeedUpdate", resourceCulture);
            }
        }

        public static string logNewSendTask {
            get {
                return ResourceManager.GetString("logNewSendTask", resourceCulture);
            }
        }

        public static string logNikCallNum {
            get {
                return ResourceManager.GetString("logNikCallNum", resourceCulture);
            }
        }

        public static string logNikCallNum2 {
            get {
                return ResourceManager.GetString("logNikCallNum2", resourceCulture);
            }
        }

        public static string logNikCallNum3 {
            get {
                return ResourceManager.GetString("logNikCallNum3", resourceCulture);
            }
        }

        public static string logNikHandShakeInfo {
            get {
                return ResourceManager.GetString("logNikHandShakeInfo", resourceCulture);
            }
        }

        public static string logNoAnswer {
            get {
                return ResourceManager.GetString("logNoAnswer", resourceCulture);
            }
        }

        public static string logNoAnswerFromMeter {
            get {
                return ResourceManager.GetString("logNoAnswerFromMeter", resourceCulture);
            }
        }

        public static string logNoAutoreadEc {
            get {
                return ResourceManager.GetString("logNoAutoreadEc", resourceCulture);
            }
        }

        public static string logNoAutoreadForMeter {
            get {
                return ResourceManager.GetString("logNoAutoreadForMeter", resourceCulture);
            }
        }

        public static string logNoBegChar {
            get {
                return ResourceManager.GetString("logNoBegChar", resourceCulture);
            }
        }

        public static string logNoData {
            get {
                return ResourceManager.GetString("logNoData", resourceCulture);
            }
        }

        public static string logNoDataCurRead {
            get {
                return ResourceManager.GetString("logNoDataCurRead", resourceCulture);
            }
        }

        public static string logNoDataEvent {
            get {
                return ResourceManager.GetString("logNoDataEvent", resourceCulture);
            }
        }

        public static string logNoDataFound {
            get {
                return ResourceManager.GetString("logNoDataFound", resourceCulture);
            }
        }

        public static string logNoDataParam {
            get {
                return ResourceManager.GetString("logNoDataParam", resourceCulture);
            }
        }

        public static string logNoDataRead {
            get {
                return ResourceManager.GetString("logNoDataRead", resourceCulture);
            }
        }

        public static string logNoDataSelected {
            get {
                return ResourceManager.GetString("logNoDataSelected", resourceCulture);
            }
        }

        public static string logNoEndChar {
            get {
                return ResourceManager.GetString("logNoEndChar", resourceCulture);
            }
        }

        public static string logNoError {
            get {
                return ResourceManager.GetString("logNoError", resourceCulture);
            }
        }

        public static string logNoFileReplace {
            get {
                return ResourceManager.GetString("logNoFileReplace", resourceCulture);
            }
        }

        public static string logNoHaspInDB {
            get {
                return ResourceManager.GetString("logNoHaspInDB", resourceCulture);
            }
        }

        public static string logNoJurnalDb {
            get {
                return ResourceManager.GetString("logNoJurnalDb", resourceCulture);
            }
        }

        public static string logNoJurnalDbForDate {
            get {
                return ResourceManager.GetString("logNoJurnalDbForDate", resourceCulture);
            }
        }

        public static string logNoMeterForReq {
            get {
                return ResourceManager.GetString("logNoMeterForReq", resourceCulture);
            }
        }

        public static string logNoMetersFound {
            get {
                return ResourceManager.GetString("logNoMetersFound", resourceCulture);
            }
        }

        public static string logNoMultimDb {
            get {
                return ResourceManager.GetString("logNoMultimDb", resourceCulture);
            }
        }

        public static string logNoMultimDbForDate {
            get {
                return ResourceManager.GetString("logNoMultimDbForDate", resourceCulture);
            }
        }

        public static string logNoNewMonthReading {
            get {
                return ResourceManager.GetString("logNoNewMonthReading", resourceCulture);
            }
        }

        public static string logNoProfile {
            get {
                return ResourceManager.GetString("logNoProfile", resourceCulture);
            }
        }

        public static string logNoProfileDb {
            get {
                return ResourceManager.GetString("logNoProfileDb", resourceCulture);
            }
        }

        public static string logNoProfileForDate {
            get {
                return ResourceManager.GetString("logNoProfileForDate", resourceCulture);
            }
        }

        public static string logNoQuality {
            get {
                return ResourceManager.GetString("logNoQuality", resourceCulture);
            }
        }

        public static string logNoQualityForDate {
            get {
                return ResourceManager.GetString("logNoQualityForDate", resourceCulture);
            }
        }

        public static string logNotActiveMaket {
            get {
                return ResourceManager.GetString("logNotActiveMaket", resourceCulture);
            }
        }

        public static string logNotConnectBD {
            get {
                return ResourceManager.GetString("logNotConnectBD", resourceCulture);
            }
        }

        public static string logNotCreateDisp {
            get {
                return ResourceManager.GetString("logNotCreateDisp", resourceCulture);
            }
        }

        public static string logNotEnoughDataFider {
            get {
                return ResourceManager.GetString("logNotEnoughDataFider", resourceCulture);
            }
        }

        public static string logNotFound {
            get {
                return ResourceManager.GetString("logNotFound", resourceCulture);
            }
        }

        public static string logNotFoundDataGraph {
            get {
                return ResourceManager.GetString("logNotFoundDataGraph", resourceCulture);
            }
        }

        public static string logNotFoundFiles {
            get {
                return ResourceManager.GetString("logNotFoundFiles", resourceCulture);
            }
        }

        public static string logNotNeedToRefresh {
            get {
                return ResourceManager.GetString("logNotNeedToRefresh", resourceCulture);
            }
        }

        public static string logOfCh {
            get {
                return ResourceManager.GetString("logOfCh", resourceCulture);
            }
        }

        public static string logOldFilesReplace {
            get {
                return ResourceManager.GetString("logOldFilesReplace", resourceCulture);
            }
        }

        public static string logOpenError {
            get {
                return ResourceManager.GetString("logOpenError", resourceCulture);
            }
        }

        public static string logOperationNotSupported {
            get {
                return ResourceManager.GetString("logOperationNotSupported", resourceCulture);
            }
        }

        public static string logOprosFinished {
            get {
                return ResourceManager.GetString("logOprosFinished", resourceCulture);
            }
        }

        public static string logOVAdd {
            get {
                return ResourceManager.GetString("logOVAdd", resourceCulture);
            }
        }

        public static string logOVErrorNoFinde {
            get {
                return ResourceManager.GetString("logOVErrorNoFinde", resourceCulture);
            }
        }

        public static string logPacketNotFull {
            get {
                return ResourceManager.GetString("logPacketNotFull", resourceCulture);
            }
        }

        public static string logPacketReadError {
            get {
                return ResourceManager.GetString("logPacketReadError", resourceCulture);
            }
        }

        public static string logPacketReadTimeout {
            get {
                return ResourceManager.GetString("logPacketReadTimeout", resourceCulture);
            }
        }

        public static string logParserFileMaketOK {
            get {
                return ResourceManager.GetString("logParserFileMaketOK", resourceCulture);
            }
        }

        public static string logParserFinish {
            get {
                return ResourceManager.GetString("logParserFinish", resourceCulture);
            }
        }

        public static string logParserFinishCode {
            get {
                return ResourceManager.GetString("logParserFinishCode", resourceCulture);
            }
        }

        public static string logParserFinishOk {
            get {
                return ResourceManager.GetString("logParserFinishOk", resourceCulture);
            }
        }

        public static string logParserFinishOkNo {
            get {
                return ResourceManager.GetString("logParserFinishOkNo", resourceCulture);
            }
        }

        public static string logParserFoundFiles {
            get {
                return ResourceManager.GetString("logParserFoundFiles", resourceCulture);
            }
        }

        public static string logParserLoad {
            get {
                return ResourceManager.GetString("logParserLoad", resourceCulture);
            }
        }

        public static string logParserNotFoundFiles {
            get {
                return ResourceManager.GetString("logParserNotFoundFiles", resourceCulture);
            }
        }

        public static string logParserStep1 {
            get {
                return ResourceManager.GetString("logParserStep1", resourceCulture);
            }
        }

        public static string logParserStep2 {
            get {
                return ResourceManager.GetString("logParserStep2", resourceCulture);
            }
        }

        public static string logParserStep3 {
            get {
                return ResourceManager.GetString("logParserStep3", resourceCulture);
            }
        }

        public static string logPause {
            get {
                return ResourceManager.GetString("logPause", resourceCulture);
            }
        }

        public static string logPikError {
            get {
                return ResourceManager.GetString("logPikError", resourceCulture);
            }
        }

        public static string logPikError2 {
            get {
                return ResourceManager.GetString("logPikError2", resourceCulture);
            }
        }

        public static string logPikParamError {
            get {
                return ResourceManager.GetString("logPikParamError", resourceCulture);
            }
        }

        public static string logPikParamError2 {
            get {
                return ResourceManager.GetString("logPikParamError2", resourceCulture);
            }
        }

        public static string logPointAnalysisError {
            get {
                return ResourceManager.GetString("logPointAnalysisError", resourceCulture);
            }
        }

        public static string logPointConfigError {
            get {
                return ResourceManager.GetString("logPointConfigError", resourceCulture);
            }
        }

        public static string logPoints2Param {
            get {
                return ResourceManager.GetString("logPoints2Param", resourceCulture);
            }
        }

        public static string logPointsLimit {
            get {
                return ResourceManager.GetString("logPointsLimit", resourceCulture);
            }
        }

        public static string logPointsParam {
            get {
                return ResourceManager.GetString("logPointsParam", resourceCulture);
            }
        }

        public static string logPointsRestart {
            get {
                return ResourceManager.GetString("logPointsRestart", resourceCulture);
            }
        }

        public static string logPointStart {
            get {
                return ResourceManager.GetString("logPointStart", resourceCulture);
            }
        }

        public static string logPointStopErrors {
            get {
                return ResourceManager.GetString("logPointStopErrors", resourceCulture);
            }
        }

        public static string logPointStopNoErrors {
            get {
                return ResourceManager.GetString("logPointStopNoErrors", resourceCulture);
            }
        }

        public static string logPointStopNotAll {
            get {
                return ResourceManager.GetString("logPointStopNotAll", resourceCulture);
            }
        }

        public static string logPoitStopNotNeed {
            get {
                return ResourceManager.GetString("logPoitStopNotNeed", resourceCulture);
            }
        }

        public static string logPokazRecalcDisabled {
            get {
                return ResourceManager.GetString("logPokazRecalcDisabled", resourceCulture);
            }
        }

        public static string logPollPostponed {
            get {
                return ResourceManager.GetString("logPollPostponed", resourceCulture);
            }
        }

        public static string logPoolClean {
            get {
                return ResourceManager.GetString("logPoolClean", resourceCulture);
            }
        }

        public static string logPortActiveNow {
            get {
                return ResourceManager.GetString("logPortActiveNow", resourceCulture);
            }
        }

        public static string logPortStartUpdate {
            get {
                return ResourceManager.GetString("logPortStartUpdate", resourceCulture);
            }
        }

        public static string logPortSuccessAdd {
            get {
                return ResourceManager.GetString("logPortSuccessAdd", resourceCulture);
            }
        }

        public static string logPortSuccussUpdated {
            get {
                return ResourceManager.GetString("logPortSuccussUpdated", resourceCulture);
            }
        }

        public static string logPortWasDeleted {
            get {
                return ResourceManager.GetString("logPortWasDeleted", resourceCulture);
            }
        }

        public static string logPPPAlreadyOpened {
            get {
                return ResourceManager.GetString("logPPPAlreadyOpened", resourceCulture);
            }
        }

        public static string logPPPFinished {
            get {
                return ResourceManager.GetString("logPPPFinished", resourceCulture);
            }
        }

        public static string logPPPNotClose {
            get {
                return ResourceManager.GetString("logPPPNotClose", resourceCulture);
            }
        }

        public static string logPPPNotFound {
            get {
                return ResourceManager.GetString("logPPPNotFound", resourceCulture);
            }
        }

        public static string logPPPOpenAnother {
            get {
                return ResourceManager.GetString("logPPPOpenAnother", resourceCulture);
            }
        }

        public static string logPPPOpenError {
            get {
                return ResourceManager.GetString("logPPPOpenError", resourceCulture);
            }
        }

        public static string logPPPOpenInfo {
            get {
                return ResourceManager.GetString("logPPPOpenInfo", resourceCulture);
            }
        }

        public static string logPPPStart {
            get {
                return ResourceManager.GetString("logPPPStart", resourceCulture);
            }
        }

        public static string logProcessChangeDate {
            get {
                return ResourceManager.GetString("logProcessChangeDate", resourceCulture);
            }
        }

        public static string logProcessCreateStr {
            get {
                return ResourceManager.GetString("logProcessCreateStr", resourceCulture);
            }
        }

        public static string logProcessGrAbort {
            get {
                return ResourceManager.GetString("logProcessGrAbort", resourceCulture);
            }
        }

        public static string logProcessWriteArc {
            get {
                return ResourceManager.GetString("logProcessWriteArc", resourceCulture);
            }
        }

        public static string logProcessWriteArc1 {
            get {
                return ResourceManager.GetString("logProcessWriteArc1", resourceCulture);
            }
        }

        public static string logProcessWriteArc2 {
            get {
                return ResourceManager.GetString("logProcessWriteArc2", resourceCulture);
            }
        }

        public static string logProcFiderData {
            get {
                return ResourceManager.GetString("logProcFiderData", resourceCulture);
            }
        }

        public static string logProcFiderDataAbort {
            get {
                return ResourceManager.GetString("logProcFiderDataAbort", resourceCulture);
            }
        }

        public static string logProcPass {
            get {
                return ResourceManager.GetString("logProcPass", resourceCulture);
            }
        }

        public static string logProgramWillClose {
            get {
                return ResourceManager.GetString("logProgramWillClose", resourceCulture);
            }
        }

        public static string logRaadMeterConfig {
            get {
                return ResourceManager.GetString("logRaadMeterConfig", resourceCulture);
            }
        }

        public static string logReadArchiveFrom {
            get {
                return ResourceManager.GetString("logReadArchiveFrom", resourceCulture);
            }
        }

        public static string logReadArchiveNotNeed {
            get {
                return ResourceManager.GetString("logReadArchiveNotNeed", resourceCulture);
            }
        }

        public static string logReadAutoreadFrom {
            get {
                return ResourceManager.GetString("logReadAutoreadFrom", resourceCulture);
            }
        }

        public static string logReadChannelConfig {
            get {
                return ResourceManager.GetString("logReadChannelConfig", resourceCulture);
            }
        }

        public static string logReadConfigTable {
            get {
                return ResourceManager.GetString("logReadConfigTable", resourceCulture);
            }
        }

        public static string logReadCount {
            get {
                return ResourceManager.GetString("logReadCount", resourceCulture);
            }
        }

        public static string logReadCurrent {
            get {
                return ResourceManager.GetString("logReadCurrent", resourceCulture);
            }
        }

        public static string logReadCurrentData {
            get {
                return ResourceManager.GetString("logReadCurrentData", resourceCulture);
            }
        }

        public static string logReadData {
            get {
                return ResourceManager.GetString("logReadData", resourceCulture);
            }
        }

        public static string logReadDataError {
            get {
                return ResourceManager.GetString("logReadDataError", resourceCulture);
            }
        }

        public static string logReadDataOverflow {
            get {
                return ResourceManager.GetString("logReadDataOverflow", resourceCulture);
            }
        }

        public static string logReadEchoError {
            get {
                return ResourceManager.GetString("logReadEchoError", resourceCulture);
            }
        }

        public static string logReadEventsAcFrom {
            get {
                return ResourceManager.GetString("logReadEventsAcFrom", resourceCulture);
            }
        }

        public static string logReadHourGr {
            get {
                return ResourceManager.GetString("logReadHourGr", resourceCulture);
            }
        }

        public static string logReadInstantFromTo {
            get {
                return ResourceManager.GetString("logReadInstantFromTo", resourceCulture);
            }
        }

        public static string logReadJur {
            get {
                return ResourceManager.GetString("logReadJur", resourceCulture);
            }
        }

        public static string logReadMeterParams {
            get {
                return ResourceManager.GetString("logReadMeterParams", resourceCulture);
            }
        }

        public static string logReadMultimFrom {
            get {
                return ResourceManager.GetString("logReadMultimFrom", resourceCulture);
            }
        }

        public static string logReadnigMonth {
            get {
                return ResourceManager.GetString("logReadnigMonth", resourceCulture);
            }
        }

        public static string logReadOV {
            get {
                return ResourceManager.GetString("logReadOV", resourceCulture);
            }
        }

        public static string logReadPacketError {
            get {
                return ResourceManager.GetString("logReadPacketError", resourceCulture);
            }
        }

        public static string logReadPointCount {
            get {
                return ResourceManager.GetString("logReadPointCount", resourceCulture);
            }
        }

        public static string logReadPointCountBegin {
            get {
                return ResourceManager.GetString("logReadPointCountBegin", resourceCulture);
            }
        }

        public static string logReadProfileDbFrom {
            get {
                return ResourceManager.GetString("logReadProfileDbFrom", resourceCulture);
            }
        }

        public static string logReadProfileError {
            get {
                return ResourceManager.GetString("logReadProfileError", resourceCulture);
            }
        }

        public static string logReadProfileFromTo {
            get {
                return ResourceManager.GetString("logReadProfileFromTo", resourceCulture);
            }
        }

        public static string logReadRepeat {
            get {
                return ResourceManager.GetString("logReadRepeat", resourceCulture);
            }
        }

        public static string logReadResult {
            get {
                return ResourceManager.GetString("logReadResult", resourceCulture);
            }
        }

        public static string logRecalcError {
            get {
                return ResourceManager.GetString("logRecalcError", resourceCulture);
            }
        }

        public static string logRecalcFinished {
            get {
                return ResourceManager.GetString("logRecalcFinished", resourceCulture);
            }
        }

        public static string logReceiveMaket {
            get {
                return ResourceManager.GetString("logReceiveMaket", resourceCulture);
            }
        }

        public static string logReceiveMakets {
            get {
                return ResourceManager.GetString("logReceiveMakets", resourceCulture);
            }
        }

        public static string logReceiveSucc {
            get {
                return ResourceManager.GetString("logReceiveSucc", resourceCulture);
            }
        }

        public static string logReceiveUnSucc {
            get {
                return ResourceManager.GetString("logReceiveUnSucc", resourceCulture);
            }
        }

        public static string logReconectSuccess {
            get {
                return ResourceManager.GetString("logReconectSuccess", resourceCulture);
            }
        }

        public static string logReconectTry {
            get {
                return ResourceManager.GetString("logReconectTry", resourceCulture);
            }
        }

        public static string logRecTimeOut {
            get {
                return ResourceManager.GetString("logRecTimeOut", resourceCulture);
            }
        }

        public static string logRefreshMeterLinks {
            get {
                return ResourceManager.GetString("logRefreshMeterLinks", resourceCulture);
            }
        }

        public static string logRemoteReqStart {
            get {
                return ResourceManager.GetString("logRemoteReqStart", resourceCulture);
            }
        }

        public static string logReplicatorClose {
            get {
                return ResourceManager.GetString("logReplicatorClose", resourceCulture);
            }
        }

        public static string logReplicatorWrongVersion {
            get {
                return ResourceManager.GetString("logReplicatorWrongVersion", resourceCulture);
            }
        }

        public static string logReportCopCol {
            get {
                return ResourceManager.GetString("logReportCopCol", resourceCulture);
            }
        }

        public static string logReportCopyRow {
            get {
                return ResourceManager.GetString("logReportCopyRow", resourceCulture);
            }
        }

        public static string logReportExec {
            get {
                return ResourceManager.GetString("logReportExec", resourceCulture);
            }
        }

        public static string logReportExecEnd {
            get {
                return ResourceManager.GetString("logReportExecEnd", resourceCulture);
            }
        }

        public static string logReqAvPower {
            get {
                return ResourceManager.GetString("logReqAvPower", resourceCulture);
            }
        }

        public static string logReqCons {
            get {
                return ResourceManager.GetString("logReqCons", resourceCulture);
            }
        }

        public static string logReqCurrReadAll {
            get {
                return ResourceManager.GetString("logReqCurrReadAll", resourceCulture);
            }
        }

        public static string logReqCurrReadZone {
            get {
                return ResourceManager.GetString("logReqCurrReadZone", resourceCulture);
            }
        }

        public static string logReqDiffer {
            get {
                return ResourceManager.GetString("logReqDiffer", resourceCulture);
            }
        }

        public static string logReqError {
            get {
                return ResourceManager.GetString("logReqError", resourceCulture);
            }
        }

        public static string logReqErrorFatal {
            get {
                return ResourceManager.GetString("logReqErrorFatal", resourceCulture);
            }
        }

        public static string logReqEventLog {
            get {
                return ResourceManager.GetString("logReqEventLog", resourceCulture);
            }
        }

        public static string logReqFrec {
            get {
                return ResourceManager.GetString("logReqFrec", resourceCulture);
            }
        }

        public static string logReqFreq {
            get {
                return ResourceManager.GetString("logReqFreq", resourceCulture);
            }
        }

        public static string logReqHandSh {
            get {
                return ResourceManager.GetString("logReqHandSh", resourceCulture);
            }
        }

        public static string logReqKolRec {
            get {
                return ResourceManager.GetString("logReqKolRec", resourceCulture);
            }
        }

        public static string logReqLoadProf {
            get {
                return ResourceManager.GetString("logReqLoadProf", resourceCulture);
            }
        }

        public static string logReqParamCA {
            get {
                return ResourceManager.GetString("logReqParamCA", resourceCulture);
            }
        }

        public static string logReqParamCA1 {
            get {
                return ResourceManager.GetString("logReqParamCA1", resourceCulture);
            }
        }

        public static string logReqParamLP {
            get {
                return ResourceManager.GetString("logReqParamLP", resourceCulture);
            }
        }

        public static string logReqParamMeter {
            get {
                return ResourceManager.GetString("logReqParamMeter", resourceCulture);
            }
        }

        public static string logReqPhase {
            get {
                return ResourceManager.GetString("logReqPhase", resourceCulture);
            }
        }

        public static string logReqPow {
            get {
                return ResourceManager.GetString("logReqPow", resourceCulture);
            }
        }

        public static string logReqPower {
            get {
                return ResourceManager.GetString("logReqPower", resourceCulture);
            }
        }

        public static string logReqReadsCons {
            get {
                return ResourceManager.GetString("logReqReadsCons", resourceCulture);
            }
        }

        public static string logReqSNMeter {
            get {
                return ResourceManager.GetString("logReqSNMeter", resourceCulture);
            }
        }

        public static string logReqSome {
            get {
                return ResourceManager.GetString("logReqSome", resourceCulture);
            }
        }

        public static string logReqTem {
            get {
                return ResourceManager.GetString("logReqTem", resourceCulture);
            }
        }

        public static string logReqTime {
            get {
                return ResourceManager.GetString("logReqTime", resourceCulture);
            }
        }

        public static string logRequest {
            get {
                return ResourceManager.GetString("logRequest", resourceCulture);
            }
        }

        public static string logRequestAbort {
            get {
                return ResourceManager.GetString("logRequestAbort", resourceCulture);
            }
        }

        public static string logRequestAborted {
            get {
                return ResourceManager.GetString("logRequestAborted", resourceCulture);
            }
        }

        public static string logRequestArchiveForDate {
            get {
                return ResourceManager.GetString("logRequestArchiveForDate", resourceCulture);
            }
        }

        public static string logRequestArchiveN {
            get {
                return ResourceManager.GetString("logRequestArchiveN", resourceCulture);
            }
        }

        public static string logRequestBlackZone {
            get {
                return ResourceManager.GetString("logRequestBlackZone", resourceCulture);
            }
        }

        public static string logRequestBlackZone2 {
            get {
                return ResourceManager.GetString("logRequestBlackZone2", resourceCulture);
            }
        }

        public static string logRequestCollectDev {
            get {
                return ResourceManager.GetString("logRequestCollectDev", resourceCulture);
            }
        }

        public static string logRequestCriticalError {
            get {
                return ResourceManager.GetString("logRequestCriticalError", resourceCulture);
            }
        }

        public static string logRequestCurrentConsumption {
            get {
                return ResourceManager.GetString("logRequestCurrentConsumption", resourceCulture);
            }
        }

        public static string logRequestDB {
            get {
                return ResourceManager.GetString("logRequestDB", resourceCulture);
            }
        }

        public static string logRequestDevice {
            get {
                return ResourceManager.GetString("logRequestDevice", resourceCulture);
            }
        }

        public static string logRequestEnd {
            get {
                return ResourceManager.GetString("logRequestEnd", resourceCulture);
            }
        }

        public static string logRequesterClose {
            get {
                return ResourceManager.GetString("logRequesterClose", resourceCulture);
            }
        }

        public static string logRequesterFromMonitor {
            get {
                return ResourceManager.GetString("logRequesterFromMonitor", resourceCulture);
            }
        }

        public static string logRequesterFromMonitorDone {
            get {
                return ResourceManager.GetString("logRequesterFromMonitorDone", resourceCulture);
            }
        }

        public static string logRequesterKill {
            get {
                return ResourceManager.GetString("logRequesterKill", resourceCulture);
            }
        }

        public static string logRequesterKillDone {
            get {
                return ResourceManager.GetString("logRequesterKillDone", resourceCulture);
            }
        }

        public static string logRequesterReboot {
            get {
                return ResourceManager.GetString("logRequesterReboot", resourceCulture);
            }
        }

        public static string logRequesterRebootError {
            get {
                return ResourceManager.GetString("logRequesterRebootError", resourceCulture);
            }
        }

        public static string logRequestError {
            get {
                return ResourceManager.GetString("logRequestError", resourceCulture);
            }
        }

        public static string logRequestErrors {
            get {
                return ResourceManager.GetString("logRequestErrors", resourceCulture);
            }
        }

        public static string logRequesterServiceStop {
            get {
                return ResourceManager.GetString("logRequesterServiceStop", resourceCulture);
            }
        }

        public static string logRequesterStart {
            get {
                return ResourceManager.GetString("logRequesterStart", resourceCulture);
            }
        }

        public static string logRequestMeter {
            get {
                return ResourceManager.GetString("logRequestMeter", resourceCulture);
            }
        }

        public static string logRequestNoData {
            get {
                return ResourceManager.GetString("logRequestNoData", resourceCulture);
            }
        }

        public static string logRequestNotFullData {
            get {
                return ResourceManager.GetString("logRequestNotFullData", resourceCulture);
            }
        }

        public static string logRequestNotNeed {
            get {
                return ResourceManager.GetString("logRequestNotNeed", resourceCulture);
            }
        }

        public static string logRequestStart {
            get {
                return ResourceManager.GetString("logRequestStart", resourceCulture);
            }
        }

        public static string logRequestStop {
            get {
                return ResourceManager.GetString("logRequestStop", resourceCulture);
            }
        }

        public static string logRequestSuccess {
            get {
                return ResourceManager.GetString("logRequestSuccess", resourceCulture);
            }
        }

        public static string logRequestSync {
            get {
                return ResourceManager.GetString("logRequestSync", resourceCulture);
            }
        }

        public static string logRequestSyncInfo {
            get {
                return ResourceManager.GetString("logRequestSyncInfo", resourceCulture);
            }
        }

        public static string logRequestSyncInfoZone {
            get {
                return ResourceManager.GetString("logRequestSyncInfoZone", resourceCulture);
            }
        }

        public static string logRequestThreadEnd {
            get {
                return ResourceManager.GetString("logRequestThreadEnd", resourceCulture);
            }
        }

        public static string logRequestUspd {
            get {
                return ResourceManager.GetString("logRequestUspd", resourceCulture);
            }
        }

        public static string logReqVers {
            get {
                return ResourceManager.GetString("logReqVers", resourceCulture);
            }
        }

        public static string logReqVolt {
            get {
                return ResourceManager.GetString("logReqVolt", resourceCulture);
            }
        }

        public static string logReqVoltPhase {
            get {
                return ResourceManager.GetString("logReqVoltPhase", resourceCulture);
            }
        }

        public static string logReserveHaspError {
            get {
                return ResourceManager.GetString("logReserveHaspError", resourceCulture);
            }
        }

        public static string logReserveHaspQuarantine {
            get {
                return ResourceManager.GetString("logReserveHaspQuarantine", resourceCulture);
            }
        }

        public static string logReserveHaspToDate {
            get {
                return ResourceManager.GetString("logReserveHaspToDate", resourceCulture);
            }
        }

        public static string logRestoreUser {
            get {
                return ResourceManager.GetString("logRestoreUser", resourceCulture);
            }
        }

        public static string logRoundGrAbort {
            get {
                return ResourceManager.GetString("logRoundGrAbort", resourceCulture);
            }
        }

        public static string logRoundGroup {
            get {
                return ResourceManager.GetString("logRoundGroup", resourceCulture);
            }
        }

        public static string logRun {
            get {
                return ResourceManager.GetString("logRun", resourceCulture);
            }
        }

        public static string logRunAutoSend {
            get {
                return ResourceManager.GetString("logRunAutoSend", resourceCulture);
            }
        }

        public static string logRunComModul {
            get {
                return ResourceManager.GetString("logRunComModul", resourceCulture);
            }
        }

        public static string logRunConnModule {
            get {
                return ResourceManager.GetString("logRunConnModule", resourceCulture);
            }
        }

        public static string logRunFinishMod {
            get {
                return ResourceManager.GetString("logRunFinishMod", resourceCulture);
            }
        }

        public static string logRunProgramVersion {
            get {
                return ResourceManager.GetString("logRunProgramVersion", resourceCulture);
            }
        }

        public static string logRunProtocolSL7K {
            get {
                return ResourceManager.GetString("logRunProtocolSL7K", resourceCulture);
            }
        }

        public static string logRunSend {
            get {
                return ResourceManager.GetString("logRunSend", resourceCulture);
            }
        }

        public static string logSaveDataMaket {
            get {
                return ResourceManager.GetString("logSaveDataMaket", resourceCulture);
            }
        }

        public static string logSaveLetter {
            get {
                return ResourceManager.GetString("logSaveLetter", resourceCulture);
            }
        }

        public static string logSaveTarif {
            get {
                return ResourceManager.GetString("logSaveTarif", resourceCulture);
            }
        }

        public static string logSaveTarifErr {
            get {
                return ResourceManager.GetString("logSaveTarifErr", resourceCulture);
            }
        }

        public static string logScriptCalc {
            get {
                return ResourceManager.GetString("logScriptCalc", resourceCulture);
            }
        }

        public static string logScriptCalcError {
            get {
                return ResourceManager.GetString("logScriptCalcError", resourceCulture);
            }
        }

        public static string logSelectData {
            get {
                return ResourceManager.GetString("logSelectData", resourceCulture);
            }
        }

        public static string logSelectedForAdd {
            get {
                return ResourceManager.GetString("logSelectedForAdd", resourceCulture);
            }
        }

        public static string logSend {
            get {
                return ResourceManager.GetString("logSend", resourceCulture);
            }
        }
    }
}
