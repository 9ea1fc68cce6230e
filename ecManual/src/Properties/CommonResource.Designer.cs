namespace ARM.Properties {
    public partial class CommonResource {

        public static string cAutoCalc {
            get {
                return ResourceManager.GetString("cAutoCalc", resourceCulture);
            }
        }
        public static string cAutoConnect {
            get {
                return ResourceManager.GetString("cAutoConnect", resourceCulture);
            }
        }
        public static string cAutoConnectDbErr {
            get {
                return ResourceManager.GetString("cAutoConnectDbErr", resourceCulture);
            }
        }
        public static string cAutoConnectDbSuccess {
            get {
                return ResourceManager.GetString("cAutoConnectDbSuccess", resourceCulture);
            }
        }
        public static string cAutoConnectErr {
            get {
                return ResourceManager.GetString("cAutoConnectErr", resourceCulture);
            }
        }
        public static string cAutoLog {
            get {
                return ResourceManager.GetString("cAutoLog", resourceCulture);
            }
        }
        public static string cAutoR {
            get {
                return ResourceManager.GetString("cAutoR", resourceCulture);
            }
        }
        public static string cAutoread {
            get {
                return ResourceManager.GetString("cAutoread", resourceCulture);
            }
        }
        public static string cAutoreadDateRequest {
            get {
                return ResourceManager.GetString("cAutoreadDateRequest", resourceCulture);
            }
        }
        public static string cAutoreadRequest {
            get {
                return ResourceManager.GetString("cAutoreadRequest", resourceCulture);
            }
        }
        public static string cAutoreadSend {
            get {
                return ResourceManager.GetString("cAutoreadSend", resourceCulture);
            }
        }
        public static string cAutoreadZonesSend {
            get {
                return ResourceManager.GetString("cAutoreadZonesSend", resourceCulture);
            }
        }
        public static string cAutors {
            get {
                return ResourceManager.GetString("cAutors", resourceCulture);
            }
        }
        public static string cAutoRun {
            get {
                return ResourceManager.GetString("cAutoRun", resourceCulture);
            }
        }
        public static string cAutoRunSystem {
            get {
                return ResourceManager.GetString("cAutoRunSystem", resourceCulture);
            }
        }
        public static string cAutoSend {
            get {
                return ResourceManager.GetString("cAutoSend", resourceCulture);
            }
        }
        public static string cAutoStart {
            get {
                return ResourceManager.GetString("cAutoStart", resourceCulture);
            }
        }
        public static string cAutoStartServer {
            get {
                return ResourceManager.GetString("cAutoStartServer", resourceCulture);
            }
        }
        public static string cAutostartSetError {
            get {
                return ResourceManager.GetString("cAutostartSetError", resourceCulture);
            }
        }
        public static string cAvailPoints {
            get {
                return ResourceManager.GetString("cAvailPoints", resourceCulture);
            }
        }
        public static string cAvg {
            get {
                return ResourceManager.GetString("cAvg", resourceCulture);
            }
        }
        public static string cAvValues {
            get {
                return ResourceManager.GetString("cAvValues", resourceCulture);
            }
        }
        public static string cb25 {
            get {
                return ResourceManager.GetString("cb25", resourceCulture);
            }
        }
        public static string cBack {
            get {
                return ResourceManager.GetString("cBack", resourceCulture);
            }
        }
        public static string cBackupAborted {
            get {
                return ResourceManager.GetString("cBackupAborted", resourceCulture);
            }
        }
        public static string cBackupAutorunError {
            get {
                return ResourceManager.GetString("cBackupAutorunError", resourceCulture);
            }
        }
        public static string cBackupBDNotSupport {
            get {
                return ResourceManager.GetString("cBackupBDNotSupport", resourceCulture);
            }
        }
        public static string cBackupConfig {
            get {
                return ResourceManager.GetString("cBackupConfig", resourceCulture);
            }
        }
        public static string cBackupCopied {
            get {
                return ResourceManager.GetString("cBackupCopied", resourceCulture);
            }
        }
        public static string cBackupCopyingError {
            get {
                return ResourceManager.GetString("cBackupCopyingError", resourceCulture);
            }
        }
        public static string cBackupCreated {
            get {
                return ResourceManager.GetString("cBackupCreated", resourceCulture);
            }
        }
        public static string cBackupData {
            get {
                return ResourceManager.GetString("cBackupData", resourceCulture);
            }
        }
        public static string cBackupError {
            get {
                return ResourceManager.GetString("cBackupError", resourceCulture);
            }
        }
        public static string cBackupErrorPathNotSelected {
            get {
                return ResourceManager.GetString("cBackupErrorPathNotSelected", resourceCulture);
            }
        }
        public static string cBackupFile {
            get {
                return ResourceManager.GetString("cBackupFile", resourceCulture);
            }
        }
        public static string cBackupFileExists {
            get {
                return ResourceManager.GetString("cBackupFileExists", resourceCulture);
            }
        }
        public static string cBackupFileNotSpecified {
            get {
                return ResourceManager.GetString("cBackupFileNotSpecified", resourceCulture);
            }
        }
        public static string cBackupIncorrectFileName {
            get {
                return ResourceManager.GetString("cBackupIncorrectFileName", resourceCulture);
            }
        }
        public static string cBackuping {
            get {
                return ResourceManager.GetString("cBackuping", resourceCulture);
            }
        }
        public static string cBackupingError {
            get {
                return ResourceManager.GetString("cBackupingError", resourceCulture);
            }
        }
        public static string cBackupingIsInProgress {
            get {
                return ResourceManager.GetString("cBackupingIsInProgress", resourceCulture);
            }
        }
        public static string cBackupIsInProgress {
            get {
                return ResourceManager.GetString("cBackupIsInProgress", resourceCulture);
            }
        }
        public static string cBackupLogAutoBackup {
            get {
                return ResourceManager.GetString("cBackupLogAutoBackup", resourceCulture);
            }
        }
        public static string cBackupLogManualBackup {
            get {
                return ResourceManager.GetString("cBackupLogManualBackup", resourceCulture);
            }
        }
        public static string cBackupOperationWillRewriteData {
            get {
                return ResourceManager.GetString("cBackupOperationWillRewriteData", resourceCulture);
            }
        }
        public static string cBackupPgDumpNotFound {
            get {
                return ResourceManager.GetString("cBackupPgDumpNotFound", resourceCulture);
            }
        }
        public static string cBackupRecoveryError {
            get {
                return ResourceManager.GetString("cBackupRecoveryError", resourceCulture);
            }
        }
        public static string cBackupRegistryError {
            get {
                return ResourceManager.GetString("cBackupRegistryError", resourceCulture);
            }
        }
        public static string cBackupRestored {
            get {
                return ResourceManager.GetString("cBackupRestored", resourceCulture);
            }
        }
        public static string cBackupRestoreFailed {
            get {
                return ResourceManager.GetString("cBackupRestoreFailed", resourceCulture);
            }
        }
        public static string cBackupRestoreMes {
            get {
                return ResourceManager.GetString("cBackupRestoreMes", resourceCulture);
            }
        }
        public static string cBackupSavingCompleteCorrect {
            get {
                return ResourceManager.GetString("cBackupSavingCompleteCorrect", resourceCulture);
            }
        }
        public static string cBackupSavingError {
            get {
                return ResourceManager.GetString("cBackupSavingError", resourceCulture);
            }
        }
        public static string cBackupSelectDataError {
            get {
                return ResourceManager.GetString("cBackupSelectDataError", resourceCulture);
            }
        }
        public static string cBackupSpecifyBackupFile {
            get {
                return ResourceManager.GetString("cBackupSpecifyBackupFile", resourceCulture);
            }
        }
        public static string cBackupSpecifyFile {
            get {
                return ResourceManager.GetString("cBackupSpecifyFile", resourceCulture);
            }
        }
        public static string cBackupTable {
            get {
                return ResourceManager.GetString("cBackupTable", resourceCulture);
            }
        }
        public static string cBackupTableFile {
            get {
                return ResourceManager.GetString("cBackupTableFile", resourceCulture);
            }
        }
        public static string cBackupTypeNotSelected {
            get {
                return ResourceManager.GetString("cBackupTypeNotSelected", resourceCulture);
            }
        }
        public static string cBackupUnzipBackupError {
            get {
                return ResourceManager.GetString("cBackupUnzipBackupError", resourceCulture);
            }
        }
        public static string cBackupWrongDBVersion {
            get {
                return ResourceManager.GetString("cBackupWrongDBVersion", resourceCulture);
            }
        }
        public static string cBadKey {
            get {
                return ResourceManager.GetString("cBadKey", resourceCulture);
            }
        }
        public static string cBadKey2 {
            get {
                return ResourceManager.GetString("cBadKey2", resourceCulture);
            }
        }
        public static string cBadKeyHasp1 {
            get {
                return ResourceManager.GetString("cBadKeyHasp1", resourceCulture);
            }
        }
        public static string cBadKeyHasp2 {
            get {
                return ResourceManager.GetString("cBadKeyHasp2", resourceCulture);
            }
        }
        public static string cBalans {
            get {
                return ResourceManager.GetString("cBalans", resourceCulture);
            }
        }
        public static string cBalansCur {
            get {
                return ResourceManager.GetString("cBalansCur", resourceCulture);
            }
        }
        public static string cBalansPer {
            get {
                return ResourceManager.GetString("cBalansPer", resourceCulture);
            }
        }
        public static string cbAlign {
            get {
                return ResourceManager.GetString("cbAlign", resourceCulture);
            }
        }
        public static string cbAllConsProgn {
            get {
                return ResourceManager.GetString("cbAllConsProgn", resourceCulture);
            }
        }
        public static string cbAllEv {
            get {
                return ResourceManager.GetString("cbAllEv", resourceCulture);
            }
        }
        public static string cbAllPay {
            get {
                return ResourceManager.GetString("cbAllPay", resourceCulture);
            }
        }
        public static string cbAngleAB {
            get {
                return ResourceManager.GetString("cbAngleAB", resourceCulture);
            }
        }
        public static string cbAngleAC {
            get {
                return ResourceManager.GetString("cbAngleAC", resourceCulture);
            }
        }
        public static string cbApprox {
            get {
                return ResourceManager.GetString("cbApprox", resourceCulture);
            }
        }
        public static string cBasicType {
            get {
                return ResourceManager.GetString("cBasicType", resourceCulture);
            }
        }
        public static string cbAutocompens {
            get {
                return ResourceManager.GetString("cbAutocompens", resourceCulture);
            }
        }
        public static string cbAutoExpTree {
            get {
                return ResourceManager.GetString("cbAutoExpTree", resourceCulture);
            }
        }
        public static string cbAutoRefresh {
            get {
                return ResourceManager.GetString("cbAutoRefresh", resourceCulture);
            }
        }
        public static string cbAutoRun {
            get {
                return ResourceManager.GetString("cbAutoRun", resourceCulture);
            }
        }
        public static string cbAutoWork {
            get {
                return ResourceManager.GetString("cbAutoWork", resourceCulture);
            }
        }
        public static string cbb10hPeriod {
            get {
                return ResourceManager.GetString("cbb10hPeriod", resourceCulture);
            }
        }
        public static string cbb11hPeriod {
            get {
                return ResourceManager.GetString("cbb11hPeriod", resourceCulture);
            }
        }
        public static string cbb1hPeriod {
            get {
                return ResourceManager.GetString("cbb1hPeriod", resourceCulture);
            }
        }
        public static string cbb2hPeriod {
            get {
                return ResourceManager.GetString("cbb2hPeriod", resourceCulture);
            }
        }
        public static string cbb3hPeriod {
            get {
                return ResourceManager.GetString("cbb3hPeriod", resourceCulture);
            }
        }
        public static string cbb4hPeriod {
            get {
                return ResourceManager.GetString("cbb4hPeriod", resourceCulture);
            }
        }
        public static string cbb5hPeriod {
            get {
                return ResourceManager.GetString("cbb5hPeriod", resourceCulture);
            }
        }
        public static string cbb6hPeriod {
            get {
                return ResourceManager.GetString("cbb6hPeriod", resourceCulture);
            }
        }
        public static string cbb7hPeriod {
            get {
                return ResourceManager.GetString("cbb7hPeriod", resourceCulture);
            }
        }
        public static string cbb8hPeriod {
            get {
                return ResourceManager.GetString("cbb8hPeriod", resourceCulture);
            }
        }
        public static string cbb9hPeriod {
            get {
                return ResourceManager.GetString("cbb9hPeriod", resourceCulture);
            }
        }
        public static string cbBalansLimit {
            get {
                return ResourceManager.GetString("cbBalansLimit", resourceCulture);
            }
        }
        public static string cbBalansTek {
            get {
                return ResourceManager.GetString("cbBalansTek", resourceCulture);
            }
        }
        public static string cbbAllPeriod {
            get {
                return ResourceManager.GetString("cbbAllPeriod", resourceCulture);
            }
        }
        public static string cbbDataPeriod0 {
            get {
                return ResourceManager.GetString("cbbDataPeriod0", resourceCulture);
            }
        }
        public static string cbbDataPeriod1 {
            get {
                return ResourceManager.GetString("cbbDataPeriod1", resourceCulture);
            }
        }
        public static string cbbDayPeriod {
            get {
                return ResourceManager.GetString("cbbDayPeriod", resourceCulture);
            }
        }
        public static string cbbHalfDayPeriod {
            get {
                return ResourceManager.GetString("cbbHalfDayPeriod", resourceCulture);
            }
        }
        public static string cbBtnRefresh {
            get {
                return ResourceManager.GetString("cbBtnRefresh", resourceCulture);
            }
        }
        public static string cbByDate {
            get {
                return ResourceManager.GetString("cbByDate", resourceCulture);
            }
        }
        public static string cbCacheRep {
            get {
                return ResourceManager.GetString("cbCacheRep", resourceCulture);
            }
        }
        public static string cbCalcAll {
            get {
                return ResourceManager.GetString("cbCalcAll", resourceCulture);
            }
        }
        public static string cbCalcLoss {
            get {
                return ResourceManager.GetString("cbCalcLoss", resourceCulture);
            }
        }
        public static string cbCalcMode0 {
            get {
                return ResourceManager.GetString("cbCalcMode0", resourceCulture);
            }
        }
        public static string cbCalcMode1 {
            get {
                return ResourceManager.GetString("cbCalcMode1", resourceCulture);
            }
        }
        public static string cbCalcMode2 {
            get {
                return ResourceManager.GetString("cbCalcMode2", resourceCulture);
            }
        }
        public static string cbChooseTypeCh {
            get {
                return ResourceManager.GetString("cbChooseTypeCh", resourceCulture);
            }
        }
        public static string cbCommun {
            get {
                return ResourceManager.GetString("cbCommun", resourceCulture);
            }
        }
        public static string cbConsAll {
            get {
                return ResourceManager.GetString("cbConsAll", resourceCulture);
            }
        }
        public static string cbContin {
            get {
                return ResourceManager.GetString("cbContin", resourceCulture);
            }
        }
        public static string cbCopyCol {
            get {
                return ResourceManager.GetString("cbCopyCol", resourceCulture);
            }
        }
        public static string cbCopyMain {
            get {
                return ResourceManager.GetString("cbCopyMain", resourceCulture);
            }
        }
        public static string cbCopyRow {
            get {
                return ResourceManager.GetString("cbCopyRow", resourceCulture);
            }
        }
        public static string cbCountType0 {
            get {
                return ResourceManager.GetString("cbCountType0", resourceCulture);
            }
        }
        public static string cbCountType1 {
            get {
                return ResourceManager.GetString("cbCountType1", resourceCulture);
            }
        }
        public static string cbCountType2 {
            get {
                return ResourceManager.GetString("cbCountType2", resourceCulture);
            }
        }
        public static string cbCritic {
            get {
                return ResourceManager.GetString("cbCritic", resourceCulture);
            }
        }
        public static string cbCriticEv {
            get {
                return ResourceManager.GetString("cbCriticEv", resourceCulture);
            }
        }
        public static string cbCurrMoment {
            get {
                return ResourceManager.GetString("cbCurrMoment", resourceCulture);
            }
        }
        public static string cbDay {
            get {
                return ResourceManager.GetString("cbDay", resourceCulture);
            }
        }
        public static string cbDayOfMonth {
            get {
                return ResourceManager.GetString("cbDayOfMonth", resourceCulture);
            }
        }
        public static string cbDelAfterRead {
            get {
                return ResourceManager.GetString("cbDelAfterRead", resourceCulture);
            }
        }
        public static string cbDelAll {
            get {
                return ResourceManager.GetString("cbDelAll", resourceCulture);
            }
        }
        public static string cbDelData {
            get {
                return ResourceManager.GetString("cbDelData", resourceCulture);
            }
        }
        public static string cbDelDayGraph {
            get {
                return ResourceManager.GetString("cbDelDayGraph", resourceCulture);
            }
        }
        public static string cbDelDuplicates {
            get {
                return ResourceManager.GetString("cbDelDuplicates", resourceCulture);
            }
        }
        public static string cbDelJournal {
            get {
                return ResourceManager.GetString("cbDelJournal", resourceCulture);
            }
        }
        public static string cbDelJournal2 {
            get {
                return ResourceManager.GetString("cbDelJournal2", resourceCulture);
            }
        }
        public static string cbDelParamM {
            get {
                return ResourceManager.GetString("cbDelParamM", resourceCulture);
            }
        }
        public static string cbDelPrognosis {
            get {
                return ResourceManager.GetString("cbDelPrognosis", resourceCulture);
            }
        }
        public static string cbDescrPoint {
            get {
                return ResourceManager.GetString("cbDescrPoint", resourceCulture);
            }
        }
        public static string cbDisableNodeIcons {
            get {
                return ResourceManager.GetString("cbDisableNodeIcons", resourceCulture);
            }
        }
        public static string cbDoNotPoll {
            get {
                return ResourceManager.GetString("cbDoNotPoll", resourceCulture);
            }
        }
        public static string cbDoSync {
            get {
                return ResourceManager.GetString("cbDoSync", resourceCulture);
            }
        }
        public static string cbDSLT {
            get {
                return ResourceManager.GetString("cbDSLT", resourceCulture);
            }
        }
        public static string cBdWriteError {
            get {
                return ResourceManager.GetString("cBdWriteError", resourceCulture);
            }
        }
        public static string cbEventsPair {
            get {
                return ResourceManager.GetString("cbEventsPair", resourceCulture);
            }
        }
        public static string cbExpConnection {
            get {
                return ResourceManager.GetString("cbExpConnection", resourceCulture);
            }
        }
        public static string cbExpTemplRep {
            get {
                return ResourceManager.GetString("cbExpTemplRep", resourceCulture);
            }
        }
        public static string cbFi {
            get {
                return ResourceManager.GetString("cbFi", resourceCulture);
            }
        }
        public static string cbFile {
            get {
                return ResourceManager.GetString("cbFile", resourceCulture);
            }
        }
        public static string cbFillZero {
            get {
                return ResourceManager.GetString("cbFillZero", resourceCulture);
            }
        }
        public static string cbFirst {
            get {
                return ResourceManager.GetString("cbFirst", resourceCulture);
            }
        }
        public static string cbFirst1 {
            get {
                return ResourceManager.GetString("cbFirst1", resourceCulture);
            }
        }
        public static string cbFix {
            get {
                return ResourceManager.GetString("cbFix", resourceCulture);
            }
        }
        public static string cbFixData {
            get {
                return ResourceManager.GetString("cbFixData", resourceCulture);
            }
        }
        public static string cbFixDateTime {
            get {
                return ResourceManager.GetString("cbFixDateTime", resourceCulture);
            }
        }
        public static string cbForAll {
            get {
                return ResourceManager.GetString("cbForAll", resourceCulture);
            }
        }
        public static string cbFreq {
            get {
                return ResourceManager.GetString("cbFreq", resourceCulture);
            }
        }
        public static string cbFromDate {
            get {
                return ResourceManager.GetString("cbFromDate", resourceCulture);
            }
        }
        public static string cbFTP {
            get {
                return ResourceManager.GetString("cbFTP", resourceCulture);
            }
        }
        public static string cbFullAccess {
            get {
                return ResourceManager.GetString("cbFullAccess", resourceCulture);
            }
        }
        public static string cbFullDataSend {
            get {
                return ResourceManager.GetString("cbFullDataSend", resourceCulture);
            }
        }
        public static string cbGraphTab {
            get {
                return ResourceManager.GetString("cbGraphTab", resourceCulture);
            }
        }
        public static string cbH25AtNaturalPosition {
            get {
                return ResourceManager.GetString("cbH25AtNaturalPosition", resourceCulture);
            }
        }
        public static string cbI {
            get {
                return ResourceManager.GetString("cbI", resourceCulture);
            }
        }
        public static string cBillItog {
            get {
                return ResourceManager.GetString("cBillItog", resourceCulture);
            }
        }
        public static string cBillR {
            get {
                return ResourceManager.GetString("cBillR", resourceCulture);
            }
        }
        public static string cBillRI {
            get {
                return ResourceManager.GetString("cBillRI", resourceCulture);
            }
        }
        public static string cBillType {
            get {
                return ResourceManager.GetString("cBillType", resourceCulture);
            }
        }
        public static string cBindErr {
            get {
                return ResourceManager.GetString("cBindErr", resourceCulture);
            }
        }
        public static string cBindErrUSPD {
            get {
                return ResourceManager.GetString("cBindErrUSPD", resourceCulture);
            }
        }
        public static string cBindFiderErr {
            get {
                return ResourceManager.GetString("cBindFiderErr", resourceCulture);
            }
        }
        public static string cbLastEv {
            get {
                return ResourceManager.GetString("cbLastEv", resourceCulture);
            }
        }
        public static string cbLastSimb {
            get {
                return ResourceManager.GetString("cbLastSimb", resourceCulture);
            }
        }
        public static string cbLastSymb {
            get {
                return ResourceManager.GetString("cbLastSymb", resourceCulture);
            }
        }
        public static string cbLastValue {
            get {
                return ResourceManager.GetString("cbLastValue", resourceCulture);
            }
        }
        public static string cbLinkOnly {
            get {
                return ResourceManager.GetString("cbLinkOnly", resourceCulture);
            }
        }
        public static string cBlock {
            get {
                return ResourceManager.GetString("cBlock", resourceCulture);
            }
        }
        public static string cbMail {
            get {
                return ResourceManager.GetString("cbMail", resourceCulture);
            }
        }
        public static string cbMask1 {
            get {
                return ResourceManager.GetString("cbMask1", resourceCulture);
            }
        }
        public static string cbMask2 {
            get {
                return ResourceManager.GetString("cbMask2", resourceCulture);
            }
        }
        public static string cbMask3 {
            get {
                return ResourceManager.GetString("cbMask3", resourceCulture);
            }
        }
        public static string cbMask4 {
            get {
                return ResourceManager.GetString("cbMask4", resourceCulture);
            }
        }
        public static string cbMask5 {
            get {
                return ResourceManager.GetString("cbMask5", resourceCulture);
            }
        }
        public static string cbMaxLevelTree {
            get {
                return ResourceManager.GetString("cbMaxLevelTree", resourceCulture);
            }
        }
        public static string cbMaxMin {
            get {
                return ResourceManager.GetString("cbMaxMin", resourceCulture);
            }
        }
        public static string cbMinSyncTime {
            get {
                return ResourceManager.GetString("cbMinSyncTime", resourceCulture);
            }
        }
        public static string cbMiss1 {
            get {
                return ResourceManager.GetString("cbMiss1", resourceCulture);
            }
        }
        public static string cbMiss2 {
            get {
                return ResourceManager.GetString("cbMiss2", resourceCulture);
            }
        }
        public static string cbModeInput {
            get {
                return ResourceManager.GetString("cbModeInput", resourceCulture);
            }
        }
        public static string cbModif {
            get {
                return ResourceManager.GetString("cbModif", resourceCulture);
            }
        }
        public static string cbMonth {
            get {
                return ResourceManager.GetString("cbMonth", resourceCulture);
            }
        }
        public static string cbNeedStoreF {
            get {
                return ResourceManager.GetString("cbNeedStoreF", resourceCulture);
            }
        }
        public static string cbNetHasp {
            get {
                return ResourceManager.GetString("cbNetHasp", resourceCulture);
            }
        }
        public static string cbNoAccess {
            get {
                return ResourceManager.GetString("cbNoAccess", resourceCulture);
            }
        }
        public static string cbNoShow {
            get {
                return ResourceManager.GetString("cbNoShow", resourceCulture);
            }
        }
        public static string cbNotAll {
            get {
                return ResourceManager.GetString("cbNotAll", resourceCulture);
            }
        }
        public static string cbNotSuc {
            get {
                return ResourceManager.GetString("cbNotSuc", resourceCulture);
            }
        }
        public static string cbOnlyDiff {
            get {
                return ResourceManager.GetString("cbOnlyDiff", resourceCulture);
            }
        }
        public static string cbOSRInputManual {
            get {
                return ResourceManager.GetString("cbOSRInputManual", resourceCulture);
            }
        }
        public static string cBottom {
            get {
                return ResourceManager.GetString("cBottom", resourceCulture);
            }
        }
        public static string cbParametr {
            get {
                return ResourceManager.GetString("cbParametr", resourceCulture);
            }
        }
        public static string cbParLan {
            get {
                return ResourceManager.GetString("cbParLan", resourceCulture);
            }
        }
        public static string cbPath {
            get {
                return ResourceManager.GetString("cbPath", resourceCulture);
            }
        }
        public static string cbPeriod {
            get {
                return ResourceManager.GetString("cbPeriod", resourceCulture);
            }
        }
        public static string cbPeriod1 {
            get {
                return ResourceManager.GetString("cbPeriod1", resourceCulture);
            }
        }
        public static string cbPerShift {
            get {
                return ResourceManager.GetString("cbPerShift", resourceCulture);
            }
        }
        public static string cBpIntersect {
            get {
                return ResourceManager.GetString("cBpIntersect", resourceCulture);
            }
        }
        public static string cbPost {
            get {
                return ResourceManager.GetString("cbPost", resourceCulture);
            }
        }
        public static string cbPostNot {
            get {
                return ResourceManager.GetString("cbPostNot", resourceCulture);
            }
        }
        public static string cbPower {
            get {
                return ResourceManager.GetString("cbPower", resourceCulture);
            }
        }
        public static string cbPowerFull {
            get {
                return ResourceManager.GetString("cbPowerFull", resourceCulture);
            }
        }
        public static string cbProblem {
            get {
                return ResourceManager.GetString("cbProblem", resourceCulture);
            }
        }
        public static string cbProv {
            get {
                return ResourceManager.GetString("cbProv", resourceCulture);
            }
        }
        public static string cbProvNeed {
            get {
                return ResourceManager.GetString("cbProvNeed", resourceCulture);
            }
        }
        public static string cbProvNot {
            get {
                return ResourceManager.GetString("cbProvNot", resourceCulture);
            }
        }
        public static string cBpSwitch {
            get {
                return ResourceManager.GetString("cBpSwitch", resourceCulture);
            }
        }
        public static string cbPushEvents {
            get {
                return ResourceManager.GetString("cbPushEvents", resourceCulture);
            }
        }
        public static string cbQualityHours {
            get {
                return ResourceManager.GetString("cbQualityHours", resourceCulture);
            }
        }
        public static string cbRcodesInAnalysis {
            get {
                return ResourceManager.GetString("cbRcodesInAnalysis", resourceCulture);
            }
        }
        public static string cbRcodesInAnalysisAu {
            get {
                return ResourceManager.GetString("cbRcodesInAnalysisAu", resourceCulture);
            }
        }
        public static string cbReadAccess {
            get {
                return ResourceManager.GetString("cbReadAccess", resourceCulture);
            }
        }
        public static string cbRecalcGr {
            get {
                return ResourceManager.GetString("cbRecalcGr", resourceCulture);
            }
        }
        public static string cbRecalcScripts {
            get {
                return ResourceManager.GetString("cbRecalcScripts", resourceCulture);
            }
        }
        public static string cbReindex {
            get {
                return ResourceManager.GetString("cbReindex", resourceCulture);
            }
        }
        public static string cbRemote {
            get {
                return ResourceManager.GetString("cbRemote", resourceCulture);
            }
        }
        public static string cbReserve {
            get {
                return ResourceManager.GetString("cbReserve", resourceCulture);
            }
        }
        public static string cbRevertDir {
            get {
                return ResourceManager.GetString("cbRevertDir", resourceCulture);
            }
        }
        public static string cbScriptEv {
            get {
                return ResourceManager.GetString("cbScriptEv", resourceCulture);
            }
        }
        public static string cbSelectPoint {
            get {
                return ResourceManager.GetString("cbSelectPoint", resourceCulture);
            }
        }
        public static string cbSend {
            get {
                return ResourceManager.GetString("cbSend", resourceCulture);
            }
        }
        public static string cbSeparateThousands {
            get {
                return ResourceManager.GetString("cbSeparateThousands", resourceCulture);
            }
        }
        public static string cbShift {
            get {
                return ResourceManager.GetString("cbShift", resourceCulture);
            }
        }
        public static string cbShiftTime {
            get {
                return ResourceManager.GetString("cbShiftTime", resourceCulture);
            }
        }
        public static string cbShowAllDev {
            get {
                return ResourceManager.GetString("cbShowAllDev", resourceCulture);
            }
        }
        public static string cbShowAllMeters {
            get {
                return ResourceManager.GetString("cbShowAllMeters", resourceCulture);
            }
        }
        public static string cbShowBillingNum {
            get {
                return ResourceManager.GetString("cbShowBillingNum", resourceCulture);
            }
        }
        public static string cbShowBillSer {
            get {
                return ResourceManager.GetString("cbShowBillSer", resourceCulture);
            }
        }
        public static string cbShowColSN {
            get {
                return ResourceManager.GetString("cbShowColSN", resourceCulture);
            }
        }
        public static string cbShowDupl {
            get {
                return ResourceManager.GetString("cbShowDupl", resourceCulture);
            }
        }
        public static string cbShowEvents {
            get {
                return ResourceManager.GetString("cbShowEvents", resourceCulture);
            }
        }
        public static string cbShowFAll {
            get {
                return ResourceManager.GetString("cbShowFAll", resourceCulture);
            }
        }
        public static string cbShowFiderPath {
            get {
                return ResourceManager.GetString("cbShowFiderPath", resourceCulture);
            }
        }
        public static string cbShowMaket {
            get {
                return ResourceManager.GetString("cbShowMaket", resourceCulture);
            }
        }
        public static string cbShowOnlyCritical {
            get {
                return ResourceManager.GetString("cbShowOnlyCritical", resourceCulture);
            }
        }
        public static string cbShowOnlyScript {
            get {
                return ResourceManager.GetString("cbShowOnlyScript", resourceCulture);
            }
        }
        public static string cbShowOSR {
            get {
                return ResourceManager.GetString("cbShowOSR", resourceCulture);
            }
        }
        public static string cbShowOSRF {
            get {
                return ResourceManager.GetString("cbShowOSRF", resourceCulture);
            }
        }
        public static string cbShowQuadrant {
            get {
                return ResourceManager.GetString("cbShowQuadrant", resourceCulture);
            }
        }
        public static string cbShowSerial {
            get {
                return ResourceManager.GetString("cbShowSerial", resourceCulture);
            }
        }
        public static string cbShowZAll {
            get {
                return ResourceManager.GetString("cbShowZAll", resourceCulture);
            }
        }
        public static string cbSutShift {
            get {
                return ResourceManager.GetString("cbSutShift", resourceCulture);
            }
        }
        public static string cbTakeKoef {
            get {
                return ResourceManager.GetString("cbTakeKoef", resourceCulture);
            }
        }
        public static string cbTakeKoefMeter {
            get {
                return ResourceManager.GetString("cbTakeKoefMeter", resourceCulture);
            }
        }
        public static string cbTime {
            get {
                return ResourceManager.GetString("cbTime", resourceCulture);
            }
        }
        public static string cbToFirstSucc {
            get {
                return ResourceManager.GetString("cbToFirstSucc", resourceCulture);
            }
        }
    }
}
