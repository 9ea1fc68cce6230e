/*
 * Exposes a block of culture-dependent text entries as public static read-only string properties
 * of the partial class CommonResource. Each getter passes a key identical to its own property
 * name, together with the shared resourceCulture member, to ResourceManager.GetString and returns
 * the result directly. Nothing is cached, converted or checked here, so every read performs a
 * fresh lookup that reflects whatever culture resourceCulture holds at that moment. The properties
 * depend on each other in no way and share only those two members, so they can be read in any
 * order.
 */
namespace ARM.Properties {

    public partial class CommonResource {

        /// <summary>
        /// The key literal "logSendData" matches the property name character for character.
        /// Renaming the property means keeping this literal as it is or renaming the resource entry
        /// to match, otherwise the lookup no longer finds the text.
        /// </summary>
        public static string logSendData {
            get {
                // The getter returns exactly what GetString yields, with no null check, fallback
                // text or trimming, so whatever the lookup produces for an absent key reaches the
                // caller unchanged.
                return ResourceManager.GetString("logSendData", resourceCulture);
            }
        }

        /// <summary>
        /// No setter exists, so this text can be changed only in the resource data and never at run
        /// time through this class.
        /// </summary>
        public static string logSendFileOk {
            get {
                return ResourceManager.GetString("logSendFileOk", resourceCulture);
            }
        }

        /// <summary>
        /// Because the value is not stored, two reads separated by a change of resourceCulture can
        /// return different text for the same key.
        /// </summary>
        public static string logSendResult {
            get {
                return ResourceManager.GetString("logSendResult", resourceCulture);
            }
        }

        /// <summary>
        /// Being static, the property is read through the class name; no CommonResource instance is
        /// created or needed for any of these lookups.
        /// </summary>
        public static string logSendTask {
            get {
                return ResourceManager.GetString("logSendTask", resourceCulture);
            }
        }

        /// <summary>
        /// Any exception raised inside GetString propagates straight out of this getter, since no
        /// handler wraps the lookup.
        /// </summary>
        public static string logSerialMismatch {
            get {
                return ResourceManager.GetString("logSerialMismatch", resourceCulture);
            }
        }

        /// <summary>
        /// logServer, logServerConnectError and logServerError are three independent keys. A
        /// missing error entry does not fall back to the plain logServer text, because each getter
        /// asks only for its own key.
        /// </summary>
        public static string logServer {
            get {
                return ResourceManager.GetString("logServer", resourceCulture);
            }
        }

        public static string logServerConnectError {
            get {
                return ResourceManager.GetString("logServerConnectError", resourceCulture);
            }
        }

        public static string logServerError {
            get {
                return ResourceManager.GetString("logServerError", resourceCulture);
            }
        }

        public static string logService {
            get {
                return ResourceManager.GetString("logService", resourceCulture);
            }
        }

        /// <summary>
        /// logServiceCriticalStop, logServiceStop, logServiceWillStop and logServiceWillClose are
        /// separate entries. Each must exist on its own in the resources for its property to return
        /// text.
        /// </summary>
        public static string logServiceCriticalStop {
            get {
                return ResourceManager.GetString("logServiceCriticalStop", resourceCulture);
            }
        }

        public static string logServiceKeyNotFound {
            get {
                return ResourceManager.GetString("logServiceKeyNotFound", resourceCulture);
            }
        }

        public static string logServiceKeyTimeNo {
            get {
                return ResourceManager.GetString("logServiceKeyTimeNo", resourceCulture);
            }
        }

        public static string logServiceStop {
            get {
                return ResourceManager.GetString("logServiceStop", resourceCulture);
            }
        }

        /// <summary>
        /// logServiceSWManipulation and logSWManipulation further down are distinct keys. Editing
        /// one entry leaves the other's text untouched.
        /// </summary>
        public static string logServiceSWManipulation {
            get {
                return ResourceManager.GetString("logServiceSWManipulation", resourceCulture);
            }
        }

        public static string logServiceWillClose {
            get {
                return ResourceManager.GetString("logServiceWillClose", resourceCulture);
            }
        }

        public static string logServiceWillStop {
            get {
                return ResourceManager.GetString("logServiceWillStop", resourceCulture);
            }
        }

        public static string logSessionWrong {
            get {
                return ResourceManager.GetString("logSessionWrong", resourceCulture);
            }
        }

        /// <summary>
        /// Like its neighbours, this getter takes no arguments. Any placeholders the text may hold
        /// are not filled here, so the string is returned exactly as stored.
        /// </summary>
        public static string logSetMask {
            get {
                return ResourceManager.GetString("logSetMask", resourceCulture);
            }
        }

        /// <summary>
        /// logSetMeterTime and logSetMeterTimeOK differ only by a suffix, and that suffix is part
        /// of the key. Neither entry is derived from the other.
        /// </summary>
        public static string logSetMeterTime {
            get {
                return ResourceManager.GetString("logSetMeterTime", resourceCulture);
            }
        }

        public static string logSetMeterTimeOK {
            get {
                return ResourceManager.GetString("logSetMeterTimeOK", resourceCulture);
            }
        }

        /// <summary>
        /// The trailing digit belongs to the key literal, so "logSetTime2" is looked up verbatim.
        /// It is not treated as an index or a variant of another entry.
        /// </summary>
        public static string logSetTime2 {
            get {
                return ResourceManager.GetString("logSetTime2", resourceCulture);
            }
        }

        public static string logSetTimeNotNeed {
            get {
                return ResourceManager.GetString("logSetTimeNotNeed", resourceCulture);
            }
        }

        public static string logShortPacketError {
            get {
                return ResourceManager.GetString("logShortPacketError", resourceCulture);
            }
        }

        public static string logSignalLevelGetError {
            get {
                return ResourceManager.GetString("logSignalLevelGetError", resourceCulture);
            }
        }

        public static string logSignalLevelResult {
            get {
                return ResourceManager.GetString("logSignalLevelResult", resourceCulture);
            }
        }

        /// <summary>
        /// The digits in "logStart104" are part of the key string and are passed to GetString
        /// unchanged, the same as in logWaiting104 further down.
        /// </summary>
        public static string logStart104 {
            get {
                return ResourceManager.GetString("logStart104", resourceCulture);
            }
        }

        public static string logStartComp {
            get {
                return ResourceManager.GetString("logStartComp", resourceCulture);
            }
        }

        public static string logStartEventsCheck {
            get {
                return ResourceManager.GetString("logStartEventsCheck", resourceCulture);
            }
        }

        /// <summary>
        /// Each Start property here is paired with a Stop property only by name. The getters
        /// themselves impose no order, so reading one never requires reading the other first.
        /// </summary>
        public static string logStartFill {
            get {
                return ResourceManager.GetString("logStartFill", resourceCulture);
            }
        }

        public static string logStartFix {
            get {
                return ResourceManager.GetString("logStartFix", resourceCulture);
            }
        }

        public static string logStartReplicator {
            get {
                return ResourceManager.GetString("logStartReplicator", resourceCulture);
            }
        }

        public static string logStartTask {
            get {
                return ResourceManager.GetString("logStartTask", resourceCulture);
            }
        }

        /// <summary>
        /// logStartThread and logStopThread are looked up independently with the same culture
        /// argument. If only one entry is localized for a culture, the two reads can come back in
        /// different languages.
        /// </summary>
        public static string logStartThread {
            get {
                return ResourceManager.GetString("logStartThread", resourceCulture);
            }
        }

        /// <summary>
        /// Worked case: reading logStop with resourceCulture set to culture A, then again after it
        /// is set to culture B, issues two GetString calls. Both use the key "logStop" but pass
        /// different culture arguments, and the two results may differ.
        /// </summary>
        public static string logStop {
            get {
                return ResourceManager.GetString("logStop", resourceCulture);
            }
        }

        public static string logStopAutoSend {
            get {
                return ResourceManager.GetString("logStopAutoSend", resourceCulture);
            }
        }

        public static string logStopEventsCheck {
            get {
                return ResourceManager.GetString("logStopEventsCheck", resourceCulture);
            }
        }

        public static string logStopSend {
            get {
                return ResourceManager.GetString("logStopSend", resourceCulture);
            }
        }

        public static string logStopThread {
            get {
                return ResourceManager.GetString("logStopThread", resourceCulture);
            }
        }

        public static string logStructBlock {
            get {
                return ResourceManager.GetString("logStructBlock", resourceCulture);
            }
        }

        /// <summary>
        /// logSWManipulation is independent of logServiceSWManipulation above. The shared part of
        /// the two names has no effect on the lookup.
        /// </summary>
        public static string logSWManipulation {
            get {
                return ResourceManager.GetString("logSWManipulation", resourceCulture);
            }
        }

        public static string logSyncTimeCanceled {
            get {
                return ResourceManager.GetString("logSyncTimeCanceled", resourceCulture);
            }
        }

        /// <summary>
        /// logTaskFinishBad, logTaskFinishSuc and logTaskFinishSuc2 are three keys. The 2 suffix
        /// marks a separate entry, not a second format of the same one.
        /// </summary>
        public static string logTaskFinishBad {
            get {
                return ResourceManager.GetString("logTaskFinishBad", resourceCulture);
            }
        }

        public static string logTaskFinishSuc {
            get {
                return ResourceManager.GetString("logTaskFinishSuc", resourceCulture);
            }
        }

        public static string logTaskFinishSuc2 {
            get {
                return ResourceManager.GetString("logTaskFinishSuc2", resourceCulture);
            }
        }

        /// <summary>
        /// The result is a plain string and is not localized a second time. Callers that combine it
        /// with other text do their own formatting.
        /// </summary>
        public static string logTaskResult {
            get {
                return ResourceManager.GetString("logTaskResult", resourceCulture);
            }
        }

        public static string logTCPConnect {
            get {
                return ResourceManager.GetString("logTCPConnect", resourceCulture);
            }
        }

        /// <summary>
        /// The key "logTcpPortError" uses a different letter case inside the name than
        /// logTCPConnect just above. Each literal must keep its own casing to match its entry.
        /// </summary>
        public static string logTcpPortError {
            get {
                return ResourceManager.GetString("logTcpPortError", resourceCulture);
            }
        }

        public static string logThreadDB {
            get {
                return ResourceManager.GetString("logThreadDB", resourceCulture);
            }
        }

        public static string logThreadSL7000 {
            get {
                return ResourceManager.GetString("logThreadSL7000", resourceCulture);
            }
        }

        /// <summary>
        /// logTimeDayDiff, logTimeDiff, logTimeDiffGreater, logTimeDiffGreater2 and logTimeDiffMax
        /// are five unrelated lookups. They share a name prefix but no code.
        /// </summary>
        public static string logTimeDayDiff {
            get {
                return ResourceManager.GetString("logTimeDayDiff", resourceCulture);
            }
        }

        public static string logTimeDiff {
            get {
                return ResourceManager.GetString("logTimeDiff", resourceCulture);
            }
        }

        public static string logTimeDiffGreater {
            get {
                return ResourceManager.GetString("logTimeDiffGreater", resourceCulture);
            }
        }

        /// <summary>
        /// The 2 suffix makes "logTimeDiffGreater2" a separate key. Changing the text of
        /// logTimeDiffGreater does not alter what this property returns.
        /// </summary>
        public static string logTimeDiffGreater2 {
            get {
                return ResourceManager.GetString("logTimeDiffGreater2", resourceCulture);
            }
        }

        public static string logTimeDiffMax {
            get {
                return ResourceManager.GetString("logTimeDiffMax", resourceCulture);
            }
        }

        public static string logTimeOnDevice {
            get {
                return ResourceManager.GetString("logTimeOnDevice", resourceCulture);
            }
        }

        public static string logTimeOnMeter {
            get {
                return ResourceManager.GetString("logTimeOnMeter", resourceCulture);
            }
        }

        /// <summary>
        /// logTimeOnMeterZone is its own entry rather than an extension of logTimeOnMeter. If it is
        /// missing, nothing falls back to the shorter key.
        /// </summary>
        public static string logTimeOnMeterZone {
            get {
                return ResourceManager.GetString("logTimeOnMeterZone", resourceCulture);
            }
        }

        public static string logTimeOnUspd {
            get {
                return ResourceManager.GetString("logTimeOnUspd", resourceCulture);
            }
        }

        public static string logTimeOut {
            get {
                return ResourceManager.GetString("logTimeOut", resourceCulture);
            }
        }

        public static string logToAllPoint {
            get {
                return ResourceManager.GetString("logToAllPoint", resourceCulture);
            }
        }

        public static string logTraceProc {
            get {
                return ResourceManager.GetString("logTraceProc", resourceCulture);
            }
        }

        public static string logUnknownMeterType {
            get {
                return ResourceManager.GetString("logUnknownMeterType", resourceCulture);
            }
        }

        public static string logUnknownPacketType {
            get {
                return ResourceManager.GetString("logUnknownPacketType", resourceCulture);
            }
        }

        public static string logUnknownRemoteCmd {
            get {
                return ResourceManager.GetString("logUnknownRemoteCmd", resourceCulture);
            }
        }

        /// <summary>
        /// The literal must stay identical to the resource entry's name, exactly as written here.
        /// Correcting the spelling on only one side, the property or the entry, breaks the lookup.
        /// </summary>
        public static string logUnknowTypeReq {
            get {
                return ResourceManager.GetString("logUnknowTypeReq", resourceCulture);
            }
        }

        public static string logUpdateAsduData {
            get {
                return ResourceManager.GetString("logUpdateAsduData", resourceCulture);
            }
        }

        public static string logUpdateCalcGroup {
            get {
                return ResourceManager.GetString("logUpdateCalcGroup", resourceCulture);
            }
        }

        public static string logUpdateCheckConnErr {
            get {
                return ResourceManager.GetString("logUpdateCheckConnErr", resourceCulture);
            }
        }

        public static string logUpdateComplete {
            get {
                return ResourceManager.GetString("logUpdateComplete", resourceCulture);
            }
        }

        /// <summary>
        /// Reading this property triggers only a string lookup. The getter changes no state, so
        /// reading it any number of times has no side effects beyond the lookup itself.
        /// </summary>
        public static string logUpdateEnable {
            get {
                return ResourceManager.GetString("logUpdateEnable", resourceCulture);
            }
        }

        public static string logUpdateError {
            get {
                return ResourceManager.GetString("logUpdateError", resourceCulture);
            }
        }

        public static string logUpdateFileNotFound {
            get {
                return ResourceManager.GetString("logUpdateFileNotFound", resourceCulture);
            }
        }

        public static string logUpdateNoVersionFile {
            get {
                return ResourceManager.GetString("logUpdateNoVersionFile", resourceCulture);
            }
        }

        public static string logUpdatePeriod {
            get {
                return ResourceManager.GetString("logUpdatePeriod", resourceCulture);
            }
        }

        public static string logUpdateServ {
            get {
                return ResourceManager.GetString("logUpdateServ", resourceCulture);
            }
        }

        public static string logUpdateServInfo {
            get {
                return ResourceManager.GetString("logUpdateServInfo", resourceCulture);
            }
        }

        public static string logUpdateStart {
            get {
                return ResourceManager.GetString("logUpdateStart", resourceCulture);
            }
        }

        public static string logUpdateTable {
            get {
                return ResourceManager.GetString("logUpdateTable", resourceCulture);
            }
        }

        public static string logUpLoadFile {
            get {
                return ResourceManager.GetString("logUpLoadFile", resourceCulture);
            }
        }

        public static string logUseReserve2 {
            get {
                return ResourceManager.GetString("logUseReserve2", resourceCulture);
            }
        }

        public static string logUseReservePoint {
            get {
                return ResourceManager.GetString("logUseReservePoint", resourceCulture);
            }
        }

        public static string logUserLogin {
            get {
                return ResourceManager.GetString("logUserLogin", resourceCulture);
            }
        }

        public static string logUserLogout {
            get {
                return ResourceManager.GetString("logUserLogout", resourceCulture);
            }
        }

        /// <summary>
        /// logUspdConfError and logUspdConfigError are two different keys. A caller switching
        /// between them gets whichever text each entry holds, with no link between the two.
        /// </summary>
        public static string logUspdConfError {
            get {
                return ResourceManager.GetString("logUspdConfError", resourceCulture);
            }
        }

        public static string logUspdConfigError {
            get {
                return ResourceManager.GetString("logUspdConfigError", resourceCulture);
            }
        }

        public static string logUspdConnectError {
            get {
                return ResourceManager.GetString("logUspdConnectError", resourceCulture);
            }
        }

        public static string logUSPDListEmpty {
            get {
                return ResourceManager.GetString("logUSPDListEmpty", resourceCulture);
            }
        }

        public static string logUspdNoData {
            get {
                return ResourceManager.GetString("logUspdNoData", resourceCulture);
            }
        }

        public static string logUspdOrMeterTime {
            get {
                return ResourceManager.GetString("logUspdOrMeterTime", resourceCulture);
            }
        }

        public static string logUspdPortError {
            get {
                return ResourceManager.GetString("logUspdPortError", resourceCulture);
            }
        }

        /// <summary>
        /// The logUspdRequest properties that follow each map one-to-one to a key of the same name.
        /// The shared prefix forms no hierarchy, and no getter builds its key from parts.
        /// </summary>
        public static string logUspdRequestBaseUpdateCrc {
            get {
                return ResourceManager.GetString("logUspdRequestBaseUpdateCrc", resourceCulture);
            }
        }

        public static string logUspdRequestBaseUpdateError {
            get {
                return ResourceManager.GetString("logUspdRequestBaseUpdateError", resourceCulture);
            }
        }

        public static string logUspdRequestBaseUpdateSuccess {
            get {
                return ResourceManager.GetString("logUspdRequestBaseUpdateSuccess", resourceCulture);
            }
        }

        public static string logUspdRequestBaseVersion {
            get {
                return ResourceManager.GetString("logUspdRequestBaseVersion", resourceCulture);
            }
        }

        /// <summary>
        /// The Error1 and Error2 suffixes are literal parts of the keys. They are not numbers the
        /// getter computes or indexes into.
        /// </summary>
        public static string logUspdRequestBaseVersionError1 {
            get {
                return ResourceManager.GetString("logUspdRequestBaseVersionError1", resourceCulture);
            }
        }

        public static string logUspdRequestBaseVersionError2 {
            get {
                return ResourceManager.GetString("logUspdRequestBaseVersionError2", resourceCulture);
            }
        }

        public static string logUspdRequestBaseVersionSuccess {
            get {
                return ResourceManager.GetString("logUspdRequestBaseVersionSuccess", resourceCulture);
            }
        }

        public static string logUspdRequestDataRead {
            get {
                return ResourceManager.GetString("logUspdRequestDataRead", resourceCulture);
            }
        }

        public static string logUspdRequestEnd {
            get {
                return ResourceManager.GetString("logUspdRequestEnd", resourceCulture);
            }
        }

        public static string logUspdRequestExecSqls {
            get {
                return ResourceManager.GetString("logUspdRequestExecSqls", resourceCulture);
            }
        }

        public static string logUspdRequestExecSqlsError {
            get {
                return ResourceManager.GetString("logUspdRequestExecSqlsError", resourceCulture);
            }
        }

        public static string logUspdRequestFail {
            get {
                return ResourceManager.GetString("logUspdRequestFail", resourceCulture);
            }
        }

        public static string logUspdRequestGetIntervalError {
            get {
                return ResourceManager.GetString("logUspdRequestGetIntervalError", resourceCulture);
            }
        }

        public static string logUspdRequestIntervalError {
            get {
                return ResourceManager.GetString("logUspdRequestIntervalError", resourceCulture);
            }
        }

        public static string logUspdRequestMeterNoData {
            get {
                return ResourceManager.GetString("logUspdRequestMeterNoData", resourceCulture);
            }
        }

        public static string logUspdRequestNeedUpdate {
            get {
                return ResourceManager.GetString("logUspdRequestNeedUpdate", resourceCulture);
            }
        }

        public static string logUspdRequestNoData {
            get {
                return ResourceManager.GetString("logUspdRequestNoData", resourceCulture);
            }
        }

        public static string logUspdRequestNoNeedUpdate {
            get {
                return ResourceManager.GetString("logUspdRequestNoNeedUpdate", resourceCulture);
            }
        }

        public static string logUspdRequestReadMeter {
            get {
                return ResourceManager.GetString("logUspdRequestReadMeter", resourceCulture);
            }
        }

        public static string logUspdRequestSync {
            get {
                return ResourceManager.GetString("logUspdRequestSync", resourceCulture);
            }
        }

        public static string logUspdRequestSyncDisabled {
            get {
                return ResourceManager.GetString("logUspdRequestSyncDisabled", resourceCulture);
            }
        }

        /// <summary>
        /// logUspdRequestSyncError and logUspdRequestSyncError1 are separate entries. The one
        /// without a digit is not a default for the other.
        /// </summary>
        public static string logUspdRequestSyncError {
            get {
                return ResourceManager.GetString("logUspdRequestSyncError", resourceCulture);
            }
        }

        public static string logUspdRequestSyncError1 {
            get {
                return ResourceManager.GetString("logUspdRequestSyncError1", resourceCulture);
            }
        }

        public static string logUspdRequestSyncNotNeed {
            get {
                return ResourceManager.GetString("logUspdRequestSyncNotNeed", resourceCulture);
            }
        }

        public static string logUspdRequestSyncSuccess {
            get {
                return ResourceManager.GetString("logUspdRequestSyncSuccess", resourceCulture);
            }
        }

        public static string logUspdRequestTime {
            get {
                return ResourceManager.GetString("logUspdRequestTime", resourceCulture);
            }
        }

        public static string logUspdRequestTimeReadError {
            get {
                return ResourceManager.GetString("logUspdRequestTimeReadError", resourceCulture);
            }
        }

        public static string logUspdRequestUpdateBase {
            get {
                return ResourceManager.GetString("logUspdRequestUpdateBase", resourceCulture);
            }
        }

        public static string logUspdRequestUpdateBaseError {
            get {
                return ResourceManager.GetString("logUspdRequestUpdateBaseError", resourceCulture);
            }
        }

        public static string logUspdRequestUpdateBaseInfo {
            get {
                return ResourceManager.GetString("logUspdRequestUpdateBaseInfo", resourceCulture);
            }
        }

        public static string logUspdRequestUpdateDisable {
            get {
                return ResourceManager.GetString("logUspdRequestUpdateDisable", resourceCulture);
            }
        }

        public static string logUspdRequestVersion {
            get {
                return ResourceManager.GetString("logUspdRequestVersion", resourceCulture);
            }
        }

        /// <summary>
        /// Every getter in this block has the same three-step shape: a static access, a lookup with
        /// a constant key, and a direct return. Each new entry added here should keep that shape.
        /// </summary>
        public static string logUspdWrongPacket {
            get {
                return ResourceManager.GetString("logUspdWrongPacket", resourceCulture);
            }
        }

        public static string logVariomodCommutationError {
            get {
                return ResourceManager.GetString("logVariomodCommutationError", resourceCulture);
            }
        }

        public static string logVariomodError {
            get {
                return ResourceManager.GetString("logVariomodError", resourceCulture);
            }
        }

        public static string logVariomodSelect {
            get {
                return ResourceManager.GetString("logVariomodSelect", resourceCulture);
            }
        }

        public static string logVersInfo {
            get {
                return ResourceManager.GetString("logVersInfo", resourceCulture);
            }
        }

        public static string logVersion {
            get {
                return ResourceManager.GetString("logVersion", resourceCulture);
            }
        }

        public static string logVersionDB {
            get {
                return ResourceManager.GetString("logVersionDB", resourceCulture);
            }
        }

        public static string logWaitCl {
            get {
                return ResourceManager.GetString("logWaitCl", resourceCulture);
            }
        }

        public static string logWaitConnect {
            get {
                return ResourceManager.GetString("logWaitConnect", resourceCulture);
            }
        }

        /// <summary>
        /// The digits in "logWaiting104" are matched literally, in the same way as in logStart104
        /// above.
        /// </summary>
        public static string logWaiting104 {
            get {
                return ResourceManager.GetString("logWaiting104", resourceCulture);
            }
        }

        public static string logWaitPass {
            get {
                return ResourceManager.GetString("logWaitPass", resourceCulture);
            }
        }

        public static string logWaitReqCL {
            get {
                return ResourceManager.GetString("logWaitReqCL", resourceCulture);
            }
        }

        public static string logWrongCommonAsduAdress {
            get {
                return ResourceManager.GetString("logWrongCommonAsduAdress", resourceCulture);
            }
        }

        public static string logWrongDateFormat {
            get {
                return ResourceManager.GetString("logWrongDateFormat", resourceCulture);
            }
        }

        public static string logWrongGrDate {
            get {
                return ResourceManager.GetString("logWrongGrDate", resourceCulture);
            }
        }

        public static string logWrongIndex {
            get {
                return ResourceManager.GetString("logWrongIndex", resourceCulture);
            }
        }

        /// <summary>
        /// As with the other keys, the literal is kept exactly as the entry is named. Any edit to
        /// its spelling must be made in the resources as well.
        /// </summary>
        public static string logZeroBytesRecieved {
            get {
                return ResourceManager.GetString("logZeroBytesRecieved", resourceCulture);
            }
        }

        /// <summary>
        /// This key starts with a prefix that differs from its log-prefixed neighbours. Lookups
        /// depend only on the full literal, so the prefix groups nothing at run time.
        /// </summary>
        public static string lorSendNewTask {
            get {
                return ResourceManager.GetString("lorSendNewTask", resourceCulture);
            }
        }

        /// <summary>
        /// The whole entry comes back as one string. Any splitting or parsing of its content would
        /// happen at the caller, not here.
        /// </summary>
        public static string LossFormulaTemplates {
            get {
                return ResourceManager.GetString("LossFormulaTemplates", resourceCulture);
            }
        }

        /// <summary>
        /// LSer, lSerBill and LSerN each pass a literal with the same capitalization as their
        /// property name. Keeping property and key in step when renaming preserves the lookup.
        /// </summary>
        public static string LSer {
            get {
                return ResourceManager.GetString("LSer", resourceCulture);
            }
        }

        public static string lSerBill {
            get {
                return ResourceManager.GetString("lSerBill", resourceCulture);
            }
        }

        public static string LSerN {
            get {
                return ResourceManager.GetString("LSerN", resourceCulture);
            }
        }

        /// <summary>
        /// Lower-case and upper-case initials are mixed across these property names. The only rule
        /// the code keeps is that each key literal equals its own property name.
        /// </summary>
        public static string lShift {
            get {
                return ResourceManager.GetString("lShift", resourceCulture);
            }
        }

        public static string lTransPower {
            get {
                return ResourceManager.GetString("lTransPower", resourceCulture);
            }
        }

        public static string lTypeTar {
            get {
                return ResourceManager.GetString("lTypeTar", resourceCulture);
            }
        }

        public static string lVocScriptErrors {
            get {
                return ResourceManager.GetString("lVocScriptErrors", resourceCulture);
            }
        }

        public static string lWorkSector {
            get {
                return ResourceManager.GetString("lWorkSector", resourceCulture);
            }
        }

        /// <summary>
        /// Entries are listed in alphabetical order of key, ignoring case. The order has no effect
        /// on lookups and only shows where a new entry belongs.
        /// </summary>
        public static string mAbout {
            get {
                return ResourceManager.GetString("mAbout", resourceCulture);
            }
        }

        public static string mAbsent {
            get {
                return ResourceManager.GetString("mAbsent", resourceCulture);
            }
        }

        public static string mAckAllConfirmation {
            get {
                return ResourceManager.GetString("mAckAllConfirmation", resourceCulture);
            }
        }

        /// <summary>
        /// mainIBS sits between mAckAllConfirmation and mAllLoss because the listing ignores case.
        /// The m-prefixed keys are still each looked up on their own.
        /// </summary>
        public static string mainIBS {
            get {
                return ResourceManager.GetString("mainIBS", resourceCulture);
            }
        }

        public static string mainPayment {
            get {
                return ResourceManager.GetString("mainPayment", resourceCulture);
            }
        }

        public static string mAllLoss {
            get {
                return ResourceManager.GetString("mAllLoss", resourceCulture);
            }
        }

        public static string mAllOverall {
            get {
                return ResourceManager.GetString("mAllOverall", resourceCulture);
            }
        }

        public static string mAllTransports {
            get {
                return ResourceManager.GetString("mAllTransports", resourceCulture);
            }
        }

        public static string mAlreadyBoundErr {
            get {
                return ResourceManager.GetString("mAlreadyBoundErr", resourceCulture);
            }
        }

        public static string mAPIserver {
            get {
                return ResourceManager.GetString("mAPIserver", resourceCulture);
            }
        }

        /// <summary>
        /// mAppVers and mAppVersOld are two independent entries. Both are fetched with the same
        /// culture argument, but neither one's text depends on the other.
        /// </summary>
        public static string mAppVers {
            get {
                return ResourceManager.GetString("mAppVers", resourceCulture);
            }
        }

        public static string mAppVersOld {
            get {
                return ResourceManager.GetString("mAppVersOld", resourceCulture);
            }
        }

        public static string mAttention {
            get {
                return ResourceManager.GetString("mAttention", resourceCulture);
            }
        }

        /// <summary>
        /// MaxConnectionCnt, MaxString and MaxTimeDiff return text like every other property here.
        /// The getters do no parsing or range checking, so any conversion, and any failure of it,
        /// happens at the caller.
        /// </summary>
        public static string MaxConnectionCnt {
            get {
                return ResourceManager.GetString("MaxConnectionCnt", resourceCulture);
            }
        }

        public static string MaxString {
            get {
                return ResourceManager.GetString("MaxString", resourceCulture);
            }
        }

        public static string MaxTimeDiff {
            get {
                return ResourceManager.GetString("MaxTimeDiff", resourceCulture);
            }
        }

        public static string mBackupAlert {
            get {
                return ResourceManager.GetString("mBackupAlert", resourceCulture);
            }
        }

        public static string mBaseTimeAlert {
            get {
                return ResourceManager.GetString("mBaseTimeAlert", resourceCulture);
            }
        }

        public static string mBindParam {
            get {
                return ResourceManager.GetString("mBindParam", resourceCulture);
            }
        }

        /// <summary>
        /// Each access repeats the lookup. A caller that needs this text many times, for example
        /// inside a loop, can keep the returned string in a local variable instead.
        /// </summary>
        public static string mCalcDataCycle {
            get {
                return ResourceManager.GetString("mCalcDataCycle", resourceCulture);
            }
        }

        public static string mCalcInReq {
            get {
                return ResourceManager.GetString("mCalcInReq", resourceCulture);
            }
        }

        public static string mCancelChoice {
            get {
                return ResourceManager.GetString("mCancelChoice", resourceCulture);
            }
        }

        public static string mCantCreateSetupForm {
            get {
                return ResourceManager.GetString("mCantCreateSetupForm", resourceCulture);
            }
        }

        public static string mCantDelData {
            get {
                return ResourceManager.GetString("mCantDelData", resourceCulture);
            }
        }

        public static string mCantDelDataFix {
            get {
                return ResourceManager.GetString("mCantDelDataFix", resourceCulture);
            }
        }

        public static string mCantDeleteBaseSchemes {
            get {
                return ResourceManager.GetString("mCantDeleteBaseSchemes", resourceCulture);
            }
        }

        /// <summary>
        /// mCantReadHaspID and mCantReadHaspInfo are separate keys. The getters call GetString only
        /// and touch nothing else.
        /// </summary>
        public static string mCantReadHaspID {
            get {
                return ResourceManager.GetString("mCantReadHaspID", resourceCulture);
            }
        }

        public static string mCantReadHaspInfo {
            get {
                return ResourceManager.GetString("mCantReadHaspInfo", resourceCulture);
            }
        }

        public static string mCantRecalculateCalcData {
            get {
                return ResourceManager.GetString("mCantRecalculateCalcData", resourceCulture);
            }
        }

        public static string mChangeEntryErr {
            get {
                return ResourceManager.GetString("mChangeEntryErr", resourceCulture);
            }
        }

        public static string mChoiceErr {
            get {
                return ResourceManager.GetString("mChoiceErr", resourceCulture);
            }
        }

        /// <summary>
        /// mChooseMeter1 and mChooseMeters are distinct keys. One ends in a digit and the other in
        /// a letter, and neither is chosen based on any count.
        /// </summary>
        public static string mChooseMeter1 {
            get {
                return ResourceManager.GetString("mChooseMeter1", resourceCulture);
            }
        }

        public static string mChooseMeters {
            get {
                return ResourceManager.GetString("mChooseMeters", resourceCulture);
            }
        }

        public static string mChoosePollDevice {
            get {
                return ResourceManager.GetString("mChoosePollDevice", resourceCulture);
            }
        }

        public static string mChooseReason {
            get {
                return ResourceManager.GetString("mChooseReason", resourceCulture);
            }
        }

        public static string mChooseScriptNodes {
            get {
                return ResourceManager.GetString("mChooseScriptNodes", resourceCulture);
            }
        }

        /// <summary>
        /// Like all these getters, this one takes no argument that could change which key is used.
        /// The key is fixed at compile time, and only the culture can vary.
        /// </summary>
        public static string mCleanLog {
            get {
                return ResourceManager.GetString("mCleanLog", resourceCulture);
            }
        }

        public static string mCloseProgram {
            get {
                return ResourceManager.GetString("mCloseProgram", resourceCulture);
            }
        }

        public static string mComDelCalc2 {
            get {
                return ResourceManager.GetString("mComDelCalc2", resourceCulture);
            }
        }

        public static string mComDelConfTreeNode {
            get {
                return ResourceManager.GetString("mComDelConfTreeNode", resourceCulture);
            }
        }

        /// <summary>
        /// mComDelMeter, mComDelMeter2 and mConfDelMeter further down are three independent
        /// lookups. Editing one entry never changes the others.
        /// </summary>
        public static string mComDelMeter {
            get {
                return ResourceManager.GetString("mComDelMeter", resourceCulture);
            }
        }

        public static string mComDelMeter2 {
            get {
                return ResourceManager.GetString("mComDelMeter2", resourceCulture);
            }
        }

        public static string mComDelPoint {
            get {
                return ResourceManager.GetString("mComDelPoint", resourceCulture);
            }
        }

        public static string mComDublNum {
            get {
                return ResourceManager.GetString("mComDublNum", resourceCulture);
            }
        }

        public static string mConfDelElem {
            get {
                return ResourceManager.GetString("mConfDelElem", resourceCulture);
            }
        }

        public static string mConfDelLink {
            get {
                return ResourceManager.GetString("mConfDelLink", resourceCulture);
            }
        }

        public static string mConfDelMeter {
            get {
                return ResourceManager.GetString("mConfDelMeter", resourceCulture);
            }
        }

        public static string mConfDelPoint {
            get {
                return ResourceManager.GetString("mConfDelPoint", resourceCulture);
            }
        }

        /// <summary>
        /// mConfirm, mConfirmExit and mConfirmStop share a prefix, but each getter requests only
        /// its own exact key.
        /// </summary>
        public static string mConfirm {
            get {
                return ResourceManager.GetString("mConfirm", resourceCulture);
            }
        }

        public static string mConfirmExit {
            get {
                return ResourceManager.GetString("mConfirmExit", resourceCulture);
            }
        }

        public static string mConfirmStop {
            get {
                return ResourceManager.GetString("mConfirmStop", resourceCulture);
            }
        }

        public static string mConfQuitQ {
            get {
                return ResourceManager.GetString("mConfQuitQ", resourceCulture);
            }
        }

        public static string mCopyRowsColumns {
            get {
                return ResourceManager.GetString("mCopyRowsColumns", resourceCulture);
            }
        }

        /// <summary>
        /// mDataSaveErr here and mErrDataSave further down are separate keys. Each property returns
        /// only its own entry's text.
        /// </summary>
        public static string mDataSaveErr {
            get {
                return ResourceManager.GetString("mDataSaveErr", resourceCulture);
            }
        }

        /// <summary>
        /// mDBConnectErr and mErrorConnectToDB further down are likewise two different keys looked
        /// up independently.
        /// </summary>
        public static string mDBConnectErr {
            get {
                return ResourceManager.GetString("mDBConnectErr", resourceCulture);
            }
        }

        /// <summary>
        /// mDBVers and mDBVersOld follow the same pattern as mAppVers and mAppVersOld: two entries
        /// with no shared logic.
        /// </summary>
        public static string mDBVers {
            get {
                return ResourceManager.GetString("mDBVers", resourceCulture);
            }
        }

        public static string mDBVersOld {
            get {
                return ResourceManager.GetString("mDBVersOld", resourceCulture);
            }
        }

        public static string mDelAct {
            get {
                return ResourceManager.GetString("mDelAct", resourceCulture);
            }
        }

        public static string mDelBill {
            get {
                return ResourceManager.GetString("mDelBill", resourceCulture);
            }
        }

        public static string mDeletedTasksErr {
            get {
                return ResourceManager.GetString("mDeletedTasksErr", resourceCulture);
            }
        }

        public static string mDelLoss {
            get {
                return ResourceManager.GetString("mDelLoss", resourceCulture);
            }
        }

        public static string mDelMaket {
            get {
                return ResourceManager.GetString("mDelMaket", resourceCulture);
            }
        }

        public static string mDelPeriodErr {
            get {
                return ResourceManager.GetString("mDelPeriodErr", resourceCulture);
            }
        }

        public static string mDelScript {
            get {
                return ResourceManager.GetString("mDelScript", resourceCulture);
            }
        }

        /// <summary>
        /// Each Question-suffixed key, here and in mDelScriptResultsQuestion, is a full key of its
        /// own, not a modifier of the shorter key before it.
        /// </summary>
        public static string mDelScriptQuestion {
            get {
                return ResourceManager.GetString("mDelScriptQuestion", resourceCulture);
            }
        }

        public static string mDelScriptResults {
            get {
                return ResourceManager.GetString("mDelScriptResults", resourceCulture);
            }
        }

        public static string mDelScriptResultsQuestion {
            get {
                return ResourceManager.GetString("mDelScriptResultsQuestion", resourceCulture);
            }
        }

        /// <summary>
        /// The Q2 suffix makes "mDelSectorQ2" a separate key from "mDelSectorQ". Both must exist
        /// for both properties to return text.
        /// </summary>
        public static string mDelSectorQ {
            get {
                return ResourceManager.GetString("mDelSectorQ", resourceCulture);
            }
        }

        public static string mDelSectorQ2 {
            get {
                return ResourceManager.GetString("mDelSectorQ2", resourceCulture);
            }
        }

        /// <summary>
        /// mDelSwitch and mDelSwitchPeriod are unrelated lookups apart from their names. The longer
        /// key does not embed the shorter key's text.
        /// </summary>
        public static string mDelSwitch {
            get {
                return ResourceManager.GetString("mDelSwitch", resourceCulture);
            }
        }

        public static string mDelSwitchPeriod {
            get {
                return ResourceManager.GetString("mDelSwitchPeriod", resourceCulture);
            }
        }

        public static string mDemoLimit {
            get {
                return ResourceManager.GetString("mDemoLimit", resourceCulture);
            }
        }

        /// <summary>
        /// mDiffIntCountErr and mDiffIntegrIntervalsErr are two distinct keys, each returned as a
        /// single string.
        /// </summary>
        public static string mDiffIntCountErr {
            get {
                return ResourceManager.GetString("mDiffIntCountErr", resourceCulture);
            }
        }

        public static string mDiffIntegrIntervalsErr {
            get {
                return ResourceManager.GetString("mDiffIntegrIntervalsErr", resourceCulture);
            }
        }

        public static string mEcRequester {
            get {
                return ResourceManager.GetString("mEcRequester", resourceCulture);
            }
        }

        public static string mECUpdate {
            get {
                return ResourceManager.GetString("mECUpdate", resourceCulture);
            }
        }

        public static string mEICCodeError {
            get {
                return ResourceManager.GetString("mEICCodeError", resourceCulture);
            }
        }

        /// <summary>
        /// mEmptyFormula, mEmptyTemplate and mEmtyDocument each use a literal that is kept exactly
        /// as written. The key must match the entry name, not a corrected form of it.
        /// </summary>
        public static string mEmptyFormula {
            get {
                return ResourceManager.GetString("mEmptyFormula", resourceCulture);
            }
        }

        public static string mEmptyTemplate {
            get {
                return ResourceManager.GetString("mEmptyTemplate", resourceCulture);
            }
        }

        public static string mEmtyDocument {
            get {
                return ResourceManager.GetString("mEmtyDocument", resourceCulture);
            }
        }

        /// <summary>
        /// The key "mEnterChannle" is matched literally. Renaming either the property or the entry
        /// alone breaks the lookup for this text.
        /// </summary>
        public static string mEnterChannle {
            get {
                return ResourceManager.GetString("mEnterChannle", resourceCulture);
            }
        }

        public static string mEnterDirName {
            get {
                return ResourceManager.GetString("mEnterDirName", resourceCulture);
            }
        }

        public static string mEnterEventName {
            get {
                return ResourceManager.GetString("mEnterEventName", resourceCulture);
            }
        }

        public static string mEnterLimitValue {
            get {
                return ResourceManager.GetString("mEnterLimitValue", resourceCulture);
            }
        }

        public static string mEnterName {
            get {
                return ResourceManager.GetString("mEnterName", resourceCulture);
            }
        }

        public static string mEnterNpp {
            get {
                return ResourceManager.GetString("mEnterNpp", resourceCulture);
            }
        }

        public static string mEnterSetup {
            get {
                return ResourceManager.GetString("mEnterSetup", resourceCulture);
            }
        }

        /// <summary>
        /// mErrDataSave is a distinct entry from mDataSaveErr above. A caller using one does not
        /// get the other's text.
        /// </summary>
        public static string mErrDataSave {
            get {
                return ResourceManager.GetString("mErrDataSave", resourceCulture);
            }
        }

        public static string mErrorConnectToDB {
            get {
                return ResourceManager.GetString("mErrorConnectToDB", resourceCulture);
            }
        }

        /// <summary>
        /// This last getter follows the same rule as all the others: static, get-only, with a key
        /// literal equal to its own name and the shared resourceCulture passed through.
        /// </summary>
        public static string mErrorCreateSF {
            get {
                return ResourceManager.GetString("mErrorCreateSF", resourceCulture);
            }
        }
    }
}
