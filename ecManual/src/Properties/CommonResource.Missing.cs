/*
 * Exposes entries of the CommonResource string table as static read-only properties, one per key.
 * Each getter looks up its key through the shared ResourceManager of the header part, using the
 * culture held in resourceCulture. Every read is therefore a fresh lookup, and this class stores
 * none of the values. In every getter here, the key string is the same text as the property name.
 */
namespace ARM.Properties {

    public partial class CommonResource {

        /// <summary>
        /// The key passed to GetString is this getter's own name, so renaming the property without
        /// renaming the resx entry breaks the lookup.
        /// </summary>
        public static string allUSPD {
            get {
                return ResourceManager.GetString("allUSPD", resourceCulture);
            }
        }

        public static string arm_cChannel {
            get {
                return ResourceManager.GetString("arm_cChannel", resourceCulture);
            }
        }

        public static string askDelMeterAutoParam {
            get {
                return ResourceManager.GetString("askDelMeterAutoParam", resourceCulture);
            }
        }

        public static string btAbortTask {
            get {
                return ResourceManager.GetString("btAbortTask", resourceCulture);
            }
        }

        public static string btAddDate {
            get {
                return ResourceManager.GetString("btAddDate", resourceCulture);
            }
        }

        public static string btAddJur {
            get {
                return ResourceManager.GetString("btAddJur", resourceCulture);
            }
        }

        public static string btAddText {
            get {
                return ResourceManager.GetString("btAddText", resourceCulture);
            }
        }

        public static string btAddTime {
            get {
                return ResourceManager.GetString("btAddTime", resourceCulture);
            }
        }

        public static string btAnalysisColors {
            get {
                return ResourceManager.GetString("btAnalysisColors", resourceCulture);
            }
        }

        public static string btAnalysisColorsExt {
            get {
                return ResourceManager.GetString("btAnalysisColorsExt", resourceCulture);
            }
        }

        public static string btAnalysisOptions {
            get {
                return ResourceManager.GetString("btAnalysisOptions", resourceCulture);
            }
        }

        public static string btApply {
            get {
                return ResourceManager.GetString("btApply", resourceCulture);
            }
        }

        /// <summary>
        /// btApply2 is a separate key from btApply, so each can hold different text, and editing
        /// one entry leaves the other unchanged.
        /// </summary>
        public static string btApply2 {
            get {
                return ResourceManager.GetString("btApply2", resourceCulture);
            }
        }

        public static string btAutoRefresh {
            get {
                return ResourceManager.GetString("btAutoRefresh", resourceCulture);
            }
        }

        public static string btCalcLoss {
            get {
                return ResourceManager.GetString("btCalcLoss", resourceCulture);
            }
        }

        public static string btCancel {
            get {
                return ResourceManager.GetString("btCancel", resourceCulture);
            }
        }

        /// <summary>
        /// btCancel2 is likewise looked up on its own and does not fall back to btCancel.
        /// </summary>
        public static string btCancel2 {
            get {
                return ResourceManager.GetString("btCancel2", resourceCulture);
            }
        }

        public static string btChangeUndercount {
            get {
                return ResourceManager.GetString("btChangeUndercount", resourceCulture);
            }
        }

        public static string btChoose {
            get {
                return ResourceManager.GetString("btChoose", resourceCulture);
            }
        }

        public static string btChooseDateSet {
            get {
                return ResourceManager.GetString("btChooseDateSet", resourceCulture);
            }
        }

        public static string btCorrDataF {
            get {
                return ResourceManager.GetString("btCorrDataF", resourceCulture);
            }
        }

        public static string btCorrect {
            get {
                return ResourceManager.GetString("btCorrect", resourceCulture);
            }
        }

        public static string btCountVal {
            get {
                return ResourceManager.GetString("btCountVal", resourceCulture);
            }
        }

        public static string btCreateReport {
            get {
                return ResourceManager.GetString("btCreateReport", resourceCulture);
            }
        }

        public static string btDelData {
            get {
                return ResourceManager.GetString("btDelData", resourceCulture);
            }
        }

        public static string btDelete {
            get {
                return ResourceManager.GetString("btDelete", resourceCulture);
            }
        }

        public static string btDetDelete {
            get {
                return ResourceManager.GetString("btDetDelete", resourceCulture);
            }
        }

        public static string btDetEdit {
            get {
                return ResourceManager.GetString("btDetEdit", resourceCulture);
            }
        }

        public static string btDetNew {
            get {
                return ResourceManager.GetString("btDetNew", resourceCulture);
            }
        }

        public static string btDisconnMeter {
            get {
                return ResourceManager.GetString("btDisconnMeter", resourceCulture);
            }
        }

        public static string btDoRead {
            get {
                return ResourceManager.GetString("btDoRead", resourceCulture);
            }
        }

        public static string btDoSyncTime {
            get {
                return ResourceManager.GetString("btDoSyncTime", resourceCulture);
            }
        }

        public static string btDown {
            get {
                return ResourceManager.GetString("btDown", resourceCulture);
            }
        }

        public static string btEdit {
            get {
                return ResourceManager.GetString("btEdit", resourceCulture);
            }
        }

        public static string btExit {
            get {
                return ResourceManager.GetString("btExit", resourceCulture);
            }
        }

        public static string btFormula {
            get {
                return ResourceManager.GetString("btFormula", resourceCulture);
            }
        }

        public static string btFromZero {
            get {
                return ResourceManager.GetString("btFromZero", resourceCulture);
            }
        }

        public static string btInOut {
            get {
                return ResourceManager.GetString("btInOut", resourceCulture);
            }
        }

        public static string btMakeChannels {
            get {
                return ResourceManager.GetString("btMakeChannels", resourceCulture);
            }
        }

        public static string btNew {
            get {
                return ResourceManager.GetString("btNew", resourceCulture);
            }
        }

        public static string btOk {
            get {
                return ResourceManager.GetString("btOk", resourceCulture);
            }
        }

        public static string btPing {
            get {
                return ResourceManager.GetString("btPing", resourceCulture);
            }
        }

        public static string btRecalc {
            get {
                return ResourceManager.GetString("btRecalc", resourceCulture);
            }
        }

        public static string btRefresh {
            get {
                return ResourceManager.GetString("btRefresh", resourceCulture);
            }
        }

        public static string btRepVELDAVO {
            get {
                return ResourceManager.GetString("btRepVELDAVO", resourceCulture);
            }
        }

        public static string btSave {
            get {
                return ResourceManager.GetString("btSave", resourceCulture);
            }
        }

        public static string btSearch {
            get {
                return ResourceManager.GetString("btSearch", resourceCulture);
            }
        }

        public static string btSet {
            get {
                return ResourceManager.GetString("btSet", resourceCulture);
            }
        }

        public static string btStartAutoSystemSendMaket {
            get {
                return ResourceManager.GetString("btStartAutoSystemSendMaket", resourceCulture);
            }
        }

        public static string btTest {
            get {
                return ResourceManager.GetString("btTest", resourceCulture);
            }
        }

        public static string btTransfer {
            get {
                return ResourceManager.GetString("btTransfer", resourceCulture);
            }
        }

        public static string btUndoDataF {
            get {
                return ResourceManager.GetString("btUndoDataF", resourceCulture);
            }
        }

        public static string btUp {
            get {
                return ResourceManager.GetString("btUp", resourceCulture);
            }
        }

        public static string btUseAllFiderMaket {
            get {
                return ResourceManager.GetString("btUseAllFiderMaket", resourceCulture);
            }
        }

        public static string btWork {
            get {
                return ResourceManager.GetString("btWork", resourceCulture);
            }
        }

        public static string btYear {
            get {
                return ResourceManager.GetString("btYear", resourceCulture);
            }
        }

        public static string btnChangeR {
            get {
                return ResourceManager.GetString("btnChangeR", resourceCulture);
            }
        }

        public static string btnCheck {
            get {
                return ResourceManager.GetString("btnCheck", resourceCulture);
            }
        }

        public static string btnClean {
            get {
                return ResourceManager.GetString("btnClean", resourceCulture);
            }
        }

        /// <summary>
        /// ProgressForm reads this once, while it builds its controls, and uses it as the close
        /// button text. Changing Culture later does not relabel a form that already exists, because
        /// the control keeps the copied string.
        /// </summary>
        public static string btnClose {
            get {
                return ResourceManager.GetString("btnClose", resourceCulture);
            }
        }

        public static string btnColumnGr {
            get {
                return ResourceManager.GetString("btnColumnGr", resourceCulture);
            }
        }

        public static string btnConvertToExcel {
            get {
                return ResourceManager.GetString("btnConvertToExcel", resourceCulture);
            }
        }

        public static string btnDecLineWidth {
            get {
                return ResourceManager.GetString("btnDecLineWidth", resourceCulture);
            }
        }

        public static string btnDelForm {
            get {
                return ResourceManager.GetString("btnDelForm", resourceCulture);
            }
        }

        public static string btnDtToUTC {
            get {
                return ResourceManager.GetString("btnDtToUTC", resourceCulture);
            }
        }

        public static string btnHideLegend {
            get {
                return ResourceManager.GetString("btnHideLegend", resourceCulture);
            }
        }

        public static string btnIncLineWidth {
            get {
                return ResourceManager.GetString("btnIncLineWidth", resourceCulture);
            }
        }

        public static string btnLineType {
            get {
                return ResourceManager.GetString("btnLineType", resourceCulture);
            }
        }

        public static string btnLinearGr {
            get {
                return ResourceManager.GetString("btnLinearGr", resourceCulture);
            }
        }

        public static string btnMonitor {
            get {
                return ResourceManager.GetString("btnMonitor", resourceCulture);
            }
        }

        public static string btnReplaceHistory {
            get {
                return ResourceManager.GetString("btnReplaceHistory", resourceCulture);
            }
        }

        public static string btnRoundGr {
            get {
                return ResourceManager.GetString("btnRoundGr", resourceCulture);
            }
        }

        public static string btnSearchNext {
            get {
                return ResourceManager.GetString("btnSearchNext", resourceCulture);
            }
        }

        public static string btnSelectAll {
            get {
                return ResourceManager.GetString("btnSelectAll", resourceCulture);
            }
        }

        public static string btnSortToolTipAlphabet {
            get {
                return ResourceManager.GetString("btnSortToolTipAlphabet", resourceCulture);
            }
        }

        public static string btnSortToolTipNumber {
            get {
                return ResourceManager.GetString("btnSortToolTipNumber", resourceCulture);
            }
        }

        public static string btnUnSelectAll {
            get {
                return ResourceManager.GetString("btnUnSelectAll", resourceCulture);
            }
        }

        public static string cARM {
            get {
                return ResourceManager.GetString("cARM", resourceCulture);
            }
        }

        public static string cAcc {
            get {
                return ResourceManager.GetString("cAcc", resourceCulture);
            }
        }

        public static string cAct {
            get {
                return ResourceManager.GetString("cAct", resourceCulture);
            }
        }

        public static string cAct2 {
            get {
                return ResourceManager.GetString("cAct2", resourceCulture);
            }
        }

        public static string cActivOnly {
            get {
                return ResourceManager.GetString("cActivOnly", resourceCulture);
            }
        }

        public static string cActive {
            get {
                return ResourceManager.GetString("cActive", resourceCulture);
            }
        }

        /// <summary>
        /// cActive, cActive1 and cActive2 are three distinct keys; the number is part of the key,
        /// not an index into one entry.
        /// </summary>
        public static string cActive1 {
            get {
                return ResourceManager.GetString("cActive1", resourceCulture);
            }
        }

        public static string cActive2 {
            get {
                return ResourceManager.GetString("cActive2", resourceCulture);
            }
        }

        public static string cActivePower {
            get {
                return ResourceManager.GetString("cActivePower", resourceCulture);
            }
        }

        public static string cAddCondition {
            get {
                return ResourceManager.GetString("cAddCondition", resourceCulture);
            }
        }

        public static string cAddElement {
            get {
                return ResourceManager.GetString("cAddElement", resourceCulture);
            }
        }

        public static string cAddKod {
            get {
                return ResourceManager.GetString("cAddKod", resourceCulture);
            }
        }

        public static string cAddObj {
            get {
                return ResourceManager.GetString("cAddObj", resourceCulture);
            }
        }

        public static string cAddToScheme {
            get {
                return ResourceManager.GetString("cAddToScheme", resourceCulture);
            }
        }

        public static string cAdres {
            get {
                return ResourceManager.GetString("cAdres", resourceCulture);
            }
        }

        public static string cAll {
            get {
                return ResourceManager.GetString("cAll", resourceCulture);
            }
        }

        public static string cAllDays {
            get {
                return ResourceManager.GetString("cAllDays", resourceCulture);
            }
        }

        public static string cAllFiles {
            get {
                return ResourceManager.GetString("cAllFiles", resourceCulture);
            }
        }

        public static string cAllFilters {
            get {
                return ResourceManager.GetString("cAllFilters", resourceCulture);
            }
        }

        public static string cAllPoints {
            get {
                return ResourceManager.GetString("cAllPoints", resourceCulture);
            }
        }

        public static string cAllUzel {
            get {
                return ResourceManager.GetString("cAllUzel", resourceCulture);
            }
        }

        /// <summary>
        /// The key holds exactly the characters of the property name, and the resx entry must be
        /// spelled the same way, because the lookup compares characters exactly.
        /// </summary>
        public static string cAnalysisСompensationMeterData {
            get {
                return ResourceManager.GetString("cAnalysisСompensationMeterData", resourceCulture);
            }
        }

        public static string cAnalysisСompensationMeterDataDr {
            get {
                return ResourceManager.GetString("cAnalysisСompensationMeterDataDr", resourceCulture);
            }
        }

        public static string cAnalyzePeak {
            get {
                return ResourceManager.GetString("cAnalyzePeak", resourceCulture);
            }
        }

        public static string cAppVers {
            get {
                return ResourceManager.GetString("cAppVers", resourceCulture);
            }
        }

        public static string cIPadr {
            get {
                return ResourceManager.GetString("cIPadr", resourceCulture);
            }
        }

        public static string cIPport {
            get {
                return ResourceManager.GetString("cIPport", resourceCulture);
            }
        }

        public static string cInformation {
            get {
                return ResourceManager.GetString("cInformation", resourceCulture);
            }
        }

        public static string cInptRest {
            get {
                return ResourceManager.GetString("cInptRest", resourceCulture);
            }
        }

        public static string cIsFixed {
            get {
                return ResourceManager.GetString("cIsFixed", resourceCulture);
            }
        }

        public static string cIsFixedCalcData {
            get {
                return ResourceManager.GetString("cIsFixedCalcData", resourceCulture);
            }
        }

        public static string cJurWork {
            get {
                return ResourceManager.GetString("cJurWork", resourceCulture);
            }
        }

        public static string cKT {
            get {
                return ResourceManager.GetString("cKT", resourceCulture);
            }
        }

        public static string cKeyTechUntil {
            get {
                return ResourceManager.GetString("cKeyTechUntil", resourceCulture);
            }
        }

        public static string cKeyTempUntil {
            get {
                return ResourceManager.GetString("cKeyTempUntil", resourceCulture);
            }
        }

        public static string cKodPoint {
            get {
                return ResourceManager.GetString("cKodPoint", resourceCulture);
            }
        }

        public static string cKoef {
            get {
                return ResourceManager.GetString("cKoef", resourceCulture);
            }
        }

        public static string cKoefPoint {
            get {
                return ResourceManager.GetString("cKoefPoint", resourceCulture);
            }
        }

        public static string cKoefTypeJournal {
            get {
                return ResourceManager.GetString("cKoefTypeJournal", resourceCulture);
            }
        }

        public static string cLast {
            get {
                return ResourceManager.GetString("cLast", resourceCulture);
            }
        }

        public static string cLastPokaz {
            get {
                return ResourceManager.GetString("cLastPokaz", resourceCulture);
            }
        }

        public static string cLastScan {
            get {
                return ResourceManager.GetString("cLastScan", resourceCulture);
            }
        }

        public static string cLevel {
            get {
                return ResourceManager.GetString("cLevel", resourceCulture);
            }
        }

        public static string cLimit {
            get {
                return ResourceManager.GetString("cLimit", resourceCulture);
            }
        }

        public static string cLine {
            get {
                return ResourceManager.GetString("cLine", resourceCulture);
            }
        }

        /// <summary>
        /// If neither the chosen culture nor any of its parent cultures has an entry under this
        /// key, GetString returns null. Callers that concatenate or measure the text must allow for
        /// that.
        /// </summary>
        public static string cListEmpty {
            get {
                return ResourceManager.GetString("cListEmpty", resourceCulture);
            }
        }

        public static string cLogNotFound {
            get {
                return ResourceManager.GetString("cLogNotFound", resourceCulture);
            }
        }

        public static string cLogPathBox {
            get {
                return ResourceManager.GetString("cLogPathBox", resourceCulture);
            }
        }

        public static string cLossTypeJournal {
            get {
                return ResourceManager.GetString("cLossTypeJournal", resourceCulture);
            }
        }

        public static string cMailerSector {
            get {
                return ResourceManager.GetString("cMailerSector", resourceCulture);
            }
        }

        public static string cMainARM {
            get {
                return ResourceManager.GetString("cMainARM", resourceCulture);
            }
        }

        public static string cMainManual {
            get {
                return ResourceManager.GetString("cMainManual", resourceCulture);
            }
        }

        public static string cMainManual1 {
            get {
                return ResourceManager.GetString("cMainManual1", resourceCulture);
            }
        }

        public static string cMaket {
            get {
                return ResourceManager.GetString("cMaket", resourceCulture);
            }
        }

        public static string cMaketServer {
            get {
                return ResourceManager.GetString("cMaketServer", resourceCulture);
            }
        }

        public static string cMaketTypeJournal {
            get {
                return ResourceManager.GetString("cMaketTypeJournal", resourceCulture);
            }
        }

        public static string cMakets {
            get {
                return ResourceManager.GetString("cMakets", resourceCulture);
            }
        }

        public static string cManual {
            get {
                return ResourceManager.GetString("cManual", resourceCulture);
            }
        }

        public static string cManualR {
            get {
                return ResourceManager.GetString("cManualR", resourceCulture);
            }
        }

        public static string cMaxValues {
            get {
                return ResourceManager.GetString("cMaxValues", resourceCulture);
            }
        }

        public static string cMaximum {
            get {
                return ResourceManager.GetString("cMaximum", resourceCulture);
            }
        }

        public static string cMessage {
            get {
                return ResourceManager.GetString("cMessage", resourceCulture);
            }
        }

        public static string cMeter {
            get {
                return ResourceManager.GetString("cMeter", resourceCulture);
            }
        }

        public static string cMeterAndNP {
            get {
                return ResourceManager.GetString("cMeterAndNP", resourceCulture);
            }
        }

        public static string cMeterAndSerial {
            get {
                return ResourceManager.GetString("cMeterAndSerial", resourceCulture);
            }
        }

        public static string cMeterFixedDate {
            get {
                return ResourceManager.GetString("cMeterFixedDate", resourceCulture);
            }
        }

        public static string cMeteragePrint {
            get {
                return ResourceManager.GetString("cMeteragePrint", resourceCulture);
            }
        }

        public static string cMeteragePrint1 {
            get {
                return ResourceManager.GetString("cMeteragePrint1", resourceCulture);
            }
        }

        public static string cMeteragePrint2 {
            get {
                return ResourceManager.GetString("cMeteragePrint2", resourceCulture);
            }
        }

        public static string cMeteragePrint3 {
            get {
                return ResourceManager.GetString("cMeteragePrint3", resourceCulture);
            }
        }

        public static string cMinimum {
            get {
                return ResourceManager.GetString("cMinimum", resourceCulture);
            }
        }

        public static string cMinute {
            get {
                return ResourceManager.GetString("cMinute", resourceCulture);
            }
        }

        public static string cMinute2 {
            get {
                return ResourceManager.GetString("cMinute2", resourceCulture);
            }
        }

        public static string cMinutes {
            get {
                return ResourceManager.GetString("cMinutes", resourceCulture);
            }
        }

        public static string cMode {
            get {
                return ResourceManager.GetString("cMode", resourceCulture);
            }
        }

        public static string cMonitoring {
            get {
                return ResourceManager.GetString("cMonitoring", resourceCulture);
            }
        }

        public static string cMonthDay {
            get {
                return ResourceManager.GetString("cMonthDay", resourceCulture);
            }
        }

        public static string ckbFilterRCode {
            get {
                return ResourceManager.GetString("ckbFilterRCode", resourceCulture);
            }
        }

        /// <summary>
        /// By default keys are matched case-sensitively, so "clogDetail" would not find an entry
        /// spelled with a capital L.
        /// </summary>
        public static string clogDetail {
            get {
                return ResourceManager.GetString("clogDetail", resourceCulture);
            }
        }

        public static string tabScriptErrorTelegram {
            get {
                // If the assembly has no CommonResource resources at all, GetString throws
                // MissingManifestResourceException instead of returning null.
                return ResourceManager.GetString("tabScriptErrorTelegram", resourceCulture);
            }
        }
    }
}
