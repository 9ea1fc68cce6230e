namespace ARM.Properties {


    public partial class CommonResource {

        public static string mErrorKeyWrite {
            get {
                return ResourceManager.GetString("mErrorKeyWrite", resourceCulture);
            }
        }
        
        public static string mErrorWithKey {
            get {
                return ResourceManager.GetString("mErrorWithKey", resourceCulture);
            }
        }
        
        public static string mErrRemoteReqInit {
            get {
                return ResourceManager.GetString("mErrRemoteReqInit", resourceCulture);
            }
        }
        
        public static string mErrTaskData {
            get {
                return ResourceManager.GetString("mErrTaskData", resourceCulture);
            }
        }
        
        public static string mErrUpdateInfoDate {
            get {
                return ResourceManager.GetString("mErrUpdateInfoDate", resourceCulture);
            }
        }
        
        public static string mesDelGrMes {
            get {
                return ResourceManager.GetString("mesDelGrMes", resourceCulture);
            }
        }
        
        public static string mesErrAddUGr {
            get {
                return ResourceManager.GetString("mesErrAddUGr", resourceCulture);
            }
        }
        
        public static string mesErrEdituGr {
            get {
                return ResourceManager.GetString("mesErrEdituGr", resourceCulture);
            }
        }
        
        public static string mesImportCompaniesEmptyTags {
            get {
                return ResourceManager.GetString("mesImportCompaniesEmptyTags", resourceCulture);
            }
        }
        
        public static string mesImportCompaniesInfoSuccess {
            get {
                return ResourceManager.GetString("mesImportCompaniesInfoSuccess", resourceCulture);
            }
        }
        
        public static string mesInputDVPokaz {
            get {
                return ResourceManager.GetString("mesInputDVPokaz", resourceCulture);
            }
        }
        
        public static string mesInputRVPokaz {
            get {
                return ResourceManager.GetString("mesInputRVPokaz", resourceCulture);
            }
        }
        
        public static string mesOneParamAllowed {
            get {
                return ResourceManager.GetString("mesOneParamAllowed", resourceCulture);
            }
        }
        
        public static string meterSerial {
            get {
                return ResourceManager.GetString("meterSerial", resourceCulture);
            }
        }
        
        public static string meterSerialDt {
            get {
                return ResourceManager.GetString("meterSerialDt", resourceCulture);
            }
        }
        
        public static string meterType {
            get {
                return ResourceManager.GetString("meterType", resourceCulture);
            }
        }
        
        public static string meterTypeDt {
            get {
                return ResourceManager.GetString("meterTypeDt", resourceCulture);
            }
        }
        
        public static string meterTypeName {
            get {
                return ResourceManager.GetString("meterTypeName", resourceCulture);
            }
        }
        
        public static string meterTypeNameDt {
            get {
                return ResourceManager.GetString("meterTypeNameDt", resourceCulture);
            }
        }
        
        public static string mExecMacro {
            get {
                return ResourceManager.GetString("mExecMacro", resourceCulture);
            }
        }
        
        public static string mExtinctionVoltageA {
            get {
                return ResourceManager.GetString("mExtinctionVoltageA", resourceCulture);
            }
        }
        
        public static string mExtinctionVoltageAB {
            get {
                return ResourceManager.GetString("mExtinctionVoltageAB", resourceCulture);
            }
        }
        
        public static string mExtinctionVoltageABC {
            get {
                return ResourceManager.GetString("mExtinctionVoltageABC", resourceCulture);
            }
        }
        
        public static string mExtinctionVoltageAC {
            get {
                return ResourceManager.GetString("mExtinctionVoltageAC", resourceCulture);
            }
        }
        
        public static string mExtinctionVoltageB {
            get {
                return ResourceManager.GetString("mExtinctionVoltageB", resourceCulture);
            }
        }
        
        public static string mExtinctionVoltageBC {
            get {
                return ResourceManager.GetString("mExtinctionVoltageBC", resourceCulture);
            }
        }
        
        public static string mExtinctionVoltageC {
            get {
                return ResourceManager.GetString("mExtinctionVoltageC", resourceCulture);
            }
        }
        
        public static string mFiderErr {
            get {
                return ResourceManager.GetString("mFiderErr", resourceCulture);
            }
        }
        
        public static string mFiderParamsChanged {
            get {
                return ResourceManager.GetString("mFiderParamsChanged", resourceCulture);
            }
        }
        
        public static string mFidersWithData {
            get {
                return ResourceManager.GetString("mFidersWithData", resourceCulture);
            }
        }
        
        public static string mFidPastErr {
            get {
                return ResourceManager.GetString("mFidPastErr", resourceCulture);
            }
        }
        
        public static string mFidRefreshErr {
            get {
                return ResourceManager.GetString("mFidRefreshErr", resourceCulture);
            }
        }
        
        public static string mFilenotForthis {
            get {
                return ResourceManager.GetString("mFilenotForthis", resourceCulture);
            }
        }
        
        public static string mFillAllParams {
            get {
                return ResourceManager.GetString("mFillAllParams", resourceCulture);
            }
        }
        
        public static string mFillData {
            get {
                return ResourceManager.GetString("mFillData", resourceCulture);
            }
        }
        
        public static string mForgetStored {
            get {
                return ResourceManager.GetString("mForgetStored", resourceCulture);
            }
        }
        
        public static string mFormInitError {
            get {
                return ResourceManager.GetString("mFormInitError", resourceCulture);
            }
        }
        
        public static string mFormulaFidersNotExists {
            get {
                return ResourceManager.GetString("mFormulaFidersNotExists", resourceCulture);
            }
        }
        
        public static string mFormulaWasChanged {
            get {
                return ResourceManager.GetString("mFormulaWasChanged", resourceCulture);
            }
        }
        
        public static string mGridAvg {
            get {
                return ResourceManager.GetString("mGridAvg", resourceCulture);
            }
        }
        
        public static string mGridMax {
            get {
                return ResourceManager.GetString("mGridMax", resourceCulture);
            }
        }
        
        public static string mGridMin {
            get {
                return ResourceManager.GetString("mGridMin", resourceCulture);
            }
        }
        
        public static string mGroupAcc {
            get {
                return ResourceManager.GetString("mGroupAcc", resourceCulture);
            }
        }
        
        public static string mHaspConnectionLostAndClose {
            get {
                return ResourceManager.GetString("mHaspConnectionLostAndClose", resourceCulture);
            }
        }
        
        public static string mHaspConnectionLostAndCloseDetails {
            get {
                return ResourceManager.GetString("mHaspConnectionLostAndCloseDetails", resourceCulture);
            }
        }
        
        public static string mHaspInfoSaveTo {
            get {
                return ResourceManager.GetString("mHaspInfoSaveTo", resourceCulture);
            }
        }
        
        public static string mIdentErr {
            get {
                return ResourceManager.GetString("mIdentErr", resourceCulture);
            }
        }
        
        public static string mIncorrectIKoef {
            get {
                return ResourceManager.GetString("mIncorrectIKoef", resourceCulture);
            }
        }
        
        public static string mIncorrectPhase {
            get {
                return ResourceManager.GetString("mIncorrectPhase", resourceCulture);
            }
        }
        
        public static string mIncorrectUKoef {
            get {
                return ResourceManager.GetString("mIncorrectUKoef", resourceCulture);
            }
        }
        
        public static string mInitReport {
            get {
                return ResourceManager.GetString("mInitReport", resourceCulture);
            }
        }
        
        public static string mInputError {
            get {
                return ResourceManager.GetString("mInputError", resourceCulture);
            }
        }
        
        public static string mInputTimeError {
            get {
                return ResourceManager.GetString("mInputTimeError", resourceCulture);
            }
        }
        
        public static string Minstring {
            get {
                return ResourceManager.GetString("Minstring", resourceCulture);
            }
        }
        
        public static string mIntervalNotSet {
            get {
                return ResourceManager.GetString("mIntervalNotSet", resourceCulture);
            }
        }
        
        public static string mKeyInfoSaveTo {
            get {
                return ResourceManager.GetString("mKeyInfoSaveTo", resourceCulture);
            }
        }
        
        public static string mKeyUpdate {
            get {
                return ResourceManager.GetString("mKeyUpdate", resourceCulture);
            }
        }
        
        public static string mKeyUsed {
            get {
                return ResourceManager.GetString("mKeyUsed", resourceCulture);
            }
        }
        
        public static string mKeyWriteError {
            get {
                return ResourceManager.GetString("mKeyWriteError", resourceCulture);
            }
        }
        
        public static string mKTchanged {
            get {
                return ResourceManager.GetString("mKTchanged", resourceCulture);
            }
        }
        
        public static string mLicenseError {
            get {
                return ResourceManager.GetString("mLicenseError", resourceCulture);
            }
        }
        
        public static string mLicenseErrorLimitDemo {
            get {
                return ResourceManager.GetString("mLicenseErrorLimitDemo", resourceCulture);
            }
        }
        
        public static string mLicenseHaspTimeOver {
            get {
                return ResourceManager.GetString("mLicenseHaspTimeOver", resourceCulture);
            }
        }
        
        public static string mLimitsAlreadySet {
            get {
                return ResourceManager.GetString("mLimitsAlreadySet", resourceCulture);
            }
        }
        
        public static string mLoadL {
            get {
                return ResourceManager.GetString("mLoadL", resourceCulture);
            }
        }
        
        public static string mLoadParameters {
            get {
                return ResourceManager.GetString("mLoadParameters", resourceCulture);
            }
        }
        
        public static string mMessageFromHaspManager {
            get {
                return ResourceManager.GetString("mMessageFromHaspManager", resourceCulture);
            }
        }
        
        public static string mMeterAbsent {
            get {
                return ResourceManager.GetString("mMeterAbsent", resourceCulture);
            }
        }
        
        public static string mMeterChoice {
            get {
                return ResourceManager.GetString("mMeterChoice", resourceCulture);
            }
        }
        
        public static string mMeterNotBound {
            get {
                return ResourceManager.GetString("mMeterNotBound", resourceCulture);
            }
        }
        
        public static string mMimeBadContentType {
            get {
                return ResourceManager.GetString("mMimeBadContentType", resourceCulture);
            }
        }
        
        public static string mMovePoint {
            get {
                return ResourceManager.GetString("mMovePoint", resourceCulture);
            }
        }
        
        public static string mnAbout {
            get {
                return ResourceManager.GetString("mnAbout", resourceCulture);
            }
        }
        
        public static string mnAddCalcParam {
            get {
                return ResourceManager.GetString("mnAddCalcParam", resourceCulture);
            }
        }
        
        public static string mnAddGroup {
            get {
                return ResourceManager.GetString("mnAddGroup", resourceCulture);
            }
        }
        
        public static string mnAddLevel {
            get {
                return ResourceManager.GetString("mnAddLevel", resourceCulture);
            }
        }
        
        public static string mnAddMeter {
            get {
                return ResourceManager.GetString("mnAddMeter", resourceCulture);
            }
        }
        
        public static string mnAddMeterErr {
            get {
                return ResourceManager.GetString("mnAddMeterErr", resourceCulture);
            }
        }
        
        public static string mnAllModulesLang {
            get {
                return ResourceManager.GetString("mnAllModulesLang", resourceCulture);
            }
        }
        
        public static string mnAlreadyExist {
            get {
                return ResourceManager.GetString("mnAlreadyExist", resourceCulture);
            }
        }
        
        public static string mNameErr {
            get {
                return ResourceManager.GetString("mNameErr", resourceCulture);
            }
        }
        
        public static string mNaN {
            get {
                return ResourceManager.GetString("mNaN", resourceCulture);
            }
        }
        
        public static string mnAnalysisGetData {
            get {
                return ResourceManager.GetString("mnAnalysisGetData", resourceCulture);
            }
        }
        
        public static string mnAppLang {
            get {
                return ResourceManager.GetString("mnAppLang", resourceCulture);
            }
        }
        
        public static string mnApplyPatch {
            get {
                return ResourceManager.GetString("mnApplyPatch", resourceCulture);
            }
        }
        
        public static string mnAppSetup {
            get {
                return ResourceManager.GetString("mnAppSetup", resourceCulture);
            }
        }
        
        public static string mnArrangeIcons {
            get {
                return ResourceManager.GetString("mnArrangeIcons", resourceCulture);
            }
        }
        
        public static string mnBreakGraph {
            get {
                return ResourceManager.GetString("mnBreakGraph", resourceCulture);
            }
        }
        
        public static string mnCalcGroups {
            get {
                return ResourceManager.GetString("mnCalcGroups", resourceCulture);
            }
        }
        
        public static string mnCascade {
            get {
                return ResourceManager.GetString("mnCascade", resourceCulture);
            }
        }
        
        public static string mnChangeTimeDataErr {
            get {
                return ResourceManager.GetString("mnChangeTimeDataErr", resourceCulture);
            }
        }
        
        public static string mnChooseReg {
            get {
                return ResourceManager.GetString("mnChooseReg", resourceCulture);
            }
        }
        
        public static string mnChooseReport {
            get {
                return ResourceManager.GetString("mnChooseReport", resourceCulture);
            }
        }
        
        public static string mnCloseAll {
            get {
                return ResourceManager.GetString("mnCloseAll", resourceCulture);
            }
        }
        
        public static string mnCollapseAll {
            get {
                return ResourceManager.GetString("mnCollapseAll", resourceCulture);
            }
        }
        
        public static string mnCompanyP {
            get {
                return ResourceManager.GetString("mnCompanyP", resourceCulture);
            }
        }
        
        public static string mnCompanyS {
            get {
                return ResourceManager.GetString("mnCompanyS", resourceCulture);
            }
        }
        
        public static string mnCompanyT {
            get {
                return ResourceManager.GetString("mnCompanyT", resourceCulture);
            }
        }
        
        public static string mnConf {
            get {
                return ResourceManager.GetString("mnConf", resourceCulture);
            }
        }
        
        public static string mnConfExp {
            get {
                return ResourceManager.GetString("mnConfExp", resourceCulture);
            }
        }
        
        public static string mnConfig {
            get {
                return ResourceManager.GetString("mnConfig", resourceCulture);
            }
        }
        
        public static string mnConfigData {
            get {
                return ResourceManager.GetString("mnConfigData", resourceCulture);
            }
        }
        
        public static string mnConfImp {
            get {
                return ResourceManager.GetString("mnConfImp", resourceCulture);
            }
        }
        
        public static string mnConfNodeParam {
            get {
                return ResourceManager.GetString("mnConfNodeParam", resourceCulture);
            }
        }
        
        public static string mnConfTree {
            get {
                return ResourceManager.GetString("mnConfTree", resourceCulture);
            }
        }
        
        public static string mnCopyEmpty {
            get {
                return ResourceManager.GetString("mnCopyEmpty", resourceCulture);
            }
        }
        
        public static string mnCopyFull {
            get {
                return ResourceManager.GetString("mnCopyFull", resourceCulture);
            }
        }
        
        public static string mnCopyMeter {
            get {
                return ResourceManager.GetString("mnCopyMeter", resourceCulture);
            }
        }
        
        public static string mnCountDir {
            get {
                return ResourceManager.GetString("mnCountDir", resourceCulture);
            }
        }
        
        public static string mnCountDirs {
            get {
                return ResourceManager.GetString("mnCountDirs", resourceCulture);
            }
        }
        
        public static string mnCreate {
            get {
                return ResourceManager.GetString("mnCreate", resourceCulture);
            }
        }
        
        public static string mnCreateCalcGR {
            get {
                return ResourceManager.GetString("mnCreateCalcGR", resourceCulture);
            }
        }
        
        public static string mnCreateCalcPar {
            get {
                return ResourceManager.GetString("mnCreateCalcPar", resourceCulture);
            }
        }
        
        public static string mnCreateDir {
            get {
                return ResourceManager.GetString("mnCreateDir", resourceCulture);
            }
        }
        
        public static string mnCreateGroup {
            get {
                return ResourceManager.GetString("mnCreateGroup", resourceCulture);
            }
        }
        
        public static string mnCreateGroups {
            get {
                return ResourceManager.GetString("mnCreateGroups", resourceCulture);
            }
        }
        
        public static string mnCreateLoss {
            get {
                return ResourceManager.GetString("mnCreateLoss", resourceCulture);
            }
        }
        
        public static string mnCreateLossDir {
            get {
                return ResourceManager.GetString("mnCreateLossDir", resourceCulture);
            }
        }
        
        public static string mnCreateReport {
            get {
                return ResourceManager.GetString("mnCreateReport", resourceCulture);
            }
        }
        
        public static string mnCut {
            get {
                return ResourceManager.GetString("mnCut", resourceCulture);
            }
        }
        
        public static string mnData {
            get {
                return ResourceManager.GetString("mnData", resourceCulture);
            }
        }
        
        public static string mnDataAnalysis {
            get {
                return ResourceManager.GetString("mnDataAnalysis", resourceCulture);
            }
        }
        
        public static string mnDataHalfpeak {
            get {
                return ResourceManager.GetString("mnDataHalfpeak", resourceCulture);
            }
        }
        
        public static string mnDataHalfpeak2 {
            get {
                return ResourceManager.GetString("mnDataHalfpeak2", resourceCulture);
            }
        }
        
        public static string mnDataNight {
            get {
                return ResourceManager.GetString("mnDataNight", resourceCulture);
            }
        }
        
        public static string mnDataNight2 {
            get {
                return ResourceManager.GetString("mnDataNight2", resourceCulture);
            }
        }
        
        public static string mnDataPeak {
            get {
                return ResourceManager.GetString("mnDataPeak", resourceCulture);
            }
        }
        
        public static string mnDataPeak2 {
            get {
                return ResourceManager.GetString("mnDataPeak2", resourceCulture);
            }
        }
        
        public static string mnDBLang {
            get {
                return ResourceManager.GetString("mnDBLang", resourceCulture);
            }
        }
        
        public static string mnDeleteElem {
            get {
                return ResourceManager.GetString("mnDeleteElem", resourceCulture);
            }
        }
        
        public static string mnDelGroup {
            get {
                return ResourceManager.GetString("mnDelGroup", resourceCulture);
            }
        }
        
        public static string mnDelPoint {
            get {
                return ResourceManager.GetString("mnDelPoint", resourceCulture);
            }
        }
        
        public static string mnDelUzelData {
            get {
                return ResourceManager.GetString("mnDelUzelData", resourceCulture);
            }
        }
        
        public static string mnDeviceAdd {
            get {
                return ResourceManager.GetString("mnDeviceAdd", resourceCulture);
            }
        }
        
        public static string mnDeviceChange {
            get {
                return ResourceManager.GetString("mnDeviceChange", resourceCulture);
            }
        }
        
        public static string mnDisconnUSPD {
            get {
                return ResourceManager.GetString("mnDisconnUSPD", resourceCulture);
            }
        }
        
        public static string mnDubl {
            get {
                return ResourceManager.GetString("mnDubl", resourceCulture);
            }
        }
        
        public static string mnEcScript {
            get {
                return ResourceManager.GetString("mnEcScript", resourceCulture);
            }
        }
        
        public static string mnEditDev {
            get {
                return ResourceManager.GetString("mnEditDev", resourceCulture);
            }
        }
        
        public static string mnEditGroup {
            get {
                return ResourceManager.GetString("mnEditGroup", resourceCulture);
            }
        }
        
        public static string mnEditPoint {
            get {
                return ResourceManager.GetString("mnEditPoint", resourceCulture);
            }
        }
        
        public static string mnEditUSPD {
            get {
                return ResourceManager.GetString("mnEditUSPD", resourceCulture);
            }
        }
        
        public static string mNeedNameAndDenom {
            get {
                return ResourceManager.GetString("mNeedNameAndDenom", resourceCulture);
            }
        }
        
        public static string mnElemDelErr {
            get {
                return ResourceManager.GetString("mnElemDelErr", resourceCulture);
            }
        }
        
        public static string mnElemNode {
            get {
                return ResourceManager.GetString("mnElemNode", resourceCulture);
            }
        }
        
        public static string mnEndDate {
            get {
                return ResourceManager.GetString("mnEndDate", resourceCulture);
            }
        }
        
        public static string mnEnLang {
            get {
                return ResourceManager.GetString("mnEnLang", resourceCulture);
            }
        }
        
        public static string mnEnterCorrectKoef {
            get {
                return ResourceManager.GetString("mnEnterCorrectKoef", resourceCulture);
            }
        }
        
        public static string mNewEntryErr {
            get {
                return ResourceManager.GetString("mNewEntryErr", resourceCulture);
            }
        }
        
        public static string mNewSeason {
            get {
                return ResourceManager.GetString("mNewSeason", resourceCulture);
            }
        }
        
        public static string mNewSut {
            get {
                return ResourceManager.GetString("mNewSut", resourceCulture);
            }
        }
        
        public static string mnExcelExport {
            get {
                return ResourceManager.GetString("mnExcelExport", resourceCulture);
            }
        }
        
        public static string mnExecReport {
            get {
                return ResourceManager.GetString("mnExecReport", resourceCulture);
            }
        }
        
        public static string mnExecReportErr {
            get {
                return ResourceManager.GetString("mnExecReportErr", resourceCulture);
            }
        }
        
        public static string mnExit {
            get {
                return ResourceManager.GetString("mnExit", resourceCulture);
            }
        }
        
        public static string mnExit1 {
            get {
                return ResourceManager.GetString("mnExit1", resourceCulture);
            }
        }
        
        public static string mnExport {
            get {
                return ResourceManager.GetString("mnExport", resourceCulture);
            }
        }
        
        public static string mnFile {
            get {
                return ResourceManager.GetString("mnFile", resourceCulture);
            }
        }
        
        public static string mnFile1 {
            get {
                return ResourceManager.GetString("mnFile1", resourceCulture);
            }
        }
        
        public static string mnFill {
            get {
                return ResourceManager.GetString("mnFill", resourceCulture);
            }
        }
        
        public static string mnFirma {
            get {
                return ResourceManager.GetString("mnFirma", resourceCulture);
            }
        }
        
        public static string mnFirmaEmail {
            get {
                return ResourceManager.GetString("mnFirmaEmail", resourceCulture);
            }
        }
        
        public static string mnFormulaTemplatesVoc {
            get {
                return ResourceManager.GetString("mnFormulaTemplatesVoc", resourceCulture);
            }
        }
        
        public static string mnGeneral {
            get {
                return ResourceManager.GetString("mnGeneral", resourceCulture);
            }
        }
        
        public static string mnGistogram {
            get {
                return ResourceManager.GetString("mnGistogram", resourceCulture);
            }
        }
        
        public static string mnGKF {
            get {
                return ResourceManager.GetString("mnGKF", resourceCulture);
            }
        }
        
        public static string mnHelp {
            get {
                return ResourceManager.GetString("mnHelp", resourceCulture);
            }
        }
        
        public static string mnInvers {
            get {
                return ResourceManager.GetString("mnInvers", resourceCulture);
            }
        }
        
        public static string mnJournals {
            get {
                return ResourceManager.GetString("mnJournals", resourceCulture);
            }
        }
        
        public static string mnLang {
            get {
                return ResourceManager.GetString("mnLang", resourceCulture);
            }
        }
        
        public static string mnLimits {
            get {
                return ResourceManager.GetString("mnLimits", resourceCulture);
            }
        }
        
        public static string mnLimitsN {
            get {
                return ResourceManager.GetString("mnLimitsN", resourceCulture);
            }
        }
        
        public static string mnLoadCard {
            get {
                return ResourceManager.GetString("mnLoadCard", resourceCulture);
            }
        }
        
        public static string mnlocalParams {
            get {
                return ResourceManager.GetString("mnlocalParams", resourceCulture);
            }
        }
        
        public static string mnLog {
            get {
                return ResourceManager.GetString("mnLog", resourceCulture);
            }
        }
        
        public static string mnLosses {
            get {
                return ResourceManager.GetString("mnLosses", resourceCulture);
            }
        }
        
        public static string mnLossFormulaTemplatesVoc {
            get {
                return ResourceManager.GetString("mnLossFormulaTemplatesVoc", resourceCulture);
            }
        }
        
        public static string mnLossType {
            get {
                return ResourceManager.GetString("mnLossType", resourceCulture);
            }
        }
        
        public static string mnMailerLog {
            get {
                return ResourceManager.GetString("mnMailerLog", resourceCulture);
            }
        }
        
        public static string mnMaketType {
            get {
                return ResourceManager.GetString("mnMaketType", resourceCulture);
            }
        }
        
        public static string mnManage {
            get {
                return ResourceManager.GetString("mnManage", resourceCulture);
            }
        }
        
        public static string mnMeterChange {
            get {
                return ResourceManager.GetString("mnMeterChange", resourceCulture);
            }
        }
        
        public static string mnMeterView {
            get {
                return ResourceManager.GetString("mnMeterView", resourceCulture);
            }
        }
        
        public static string mnMetrologyAnalysis {
            get {
                return ResourceManager.GetString("mnMetrologyAnalysis", resourceCulture);
            }
        }
        
        public static string mnNaNErr {
            get {
                return ResourceManager.GetString("mnNaNErr", resourceCulture);
            }
        }
        
        public static string mnNew {
            get {
                return ResourceManager.GetString("mnNew", resourceCulture);
            }
        }
        
        public static string mnNewCalcParam {
            get {
                return ResourceManager.GetString("mnNewCalcParam", resourceCulture);
            }
        }
        
        public static string mnNewCalcParamFromFormula {
            get {
                return ResourceManager.GetString("mnNewCalcParamFromFormula", resourceCulture);
            }
        }
        
        public static string mnNewCalcParamFromTamplate {
            get {
                return ResourceManager.GetString("mnNewCalcParamFromTamplate", resourceCulture);
            }
        }
        
        public static string mnNewLossFromFormula {
            get {
                return ResourceManager.GetString("mnNewLossFromFormula", resourceCulture);
            }
        }
        
        public static string mnNewLossFromTemplate {
            get {
                return ResourceManager.GetString("mnNewLossFromTemplate", resourceCulture);
            }
        }
        
        public static string mnNewPoint {
            get {
                return ResourceManager.GetString("mnNewPoint", resourceCulture);
            }
        }
        
        public static string mnNewReqGroup {
            get {
                return ResourceManager.GetString("mnNewReqGroup", resourceCulture);
            }
        }
        
        public static string mnNewWind {
            get {
                return ResourceManager.GetString("mnNewWind", resourceCulture);
            }
        }
        
        public static string mnNoSerial {
            get {
                return ResourceManager.GetString("mnNoSerial", resourceCulture);
            }
        }
        
        public static string mnNotFoundErr {
            get {
                return ResourceManager.GetString("mnNotFoundErr", resourceCulture);
            }
        }
        
        public static string mnNoZeroKoef {
            get {
                return ResourceManager.GetString("mnNoZeroKoef", resourceCulture);
            }
        }
        
        public static string mNoExecute {
            get {
                return ResourceManager.GetString("mNoExecute", resourceCulture);
            }
        }
        
        public static string mnOnly {
            get {
                return ResourceManager.GetString("mnOnly", resourceCulture);
            }
        }
        
        public static string mnOptions {
            get {
                return ResourceManager.GetString("mnOptions", resourceCulture);
            }
        }
        
        public static string mNoResults {
            get {
                return ResourceManager.GetString("mNoResults", resourceCulture);
            }
        }
        
        public static string mNotAllUnbalanceRocord {
            get {
                return ResourceManager.GetString("mNotAllUnbalanceRocord", resourceCulture);
            }
        }
        
        public static string mNotEnoughRight {
            get {
                return ResourceManager.GetString("mNotEnoughRight", resourceCulture);
            }
        }
        
        public static string mnParamAddr {
            get {
                return ResourceManager.GetString("mnParamAddr", resourceCulture);
            }
        }
        
        public static string mnPast {
            get {
                return ResourceManager.GetString("mnPast", resourceCulture);
            }
        }
        
        public static string mnPeakLoadAnalysis {
            get {
                return ResourceManager.GetString("mnPeakLoadAnalysis", resourceCulture);
            }
        }
        
        public static string mnPeriodExists {
            get {
                return ResourceManager.GetString("mnPeriodExists", resourceCulture);
            }
        }
        
        public static string mnPlain {
            get {
                return ResourceManager.GetString("mnPlain", resourceCulture);
            }
        }
        
        public static string mnPlain1 {
            get {
                return ResourceManager.GetString("mnPlain1", resourceCulture);
            }
        }
        
        public static string mnPNTKoef {
            get {
                return ResourceManager.GetString("mnPNTKoef", resourceCulture);
            }
        }
        
        public static string mnPortScheduleAnalyse {
            get {
                return ResourceManager.GetString("mnPortScheduleAnalyse", resourceCulture);
            }
        }
        
        public static string mnPrint {
            get {
                return ResourceManager.GetString("mnPrint", resourceCulture);
            }
        }
        
        public static string mnPrintPreview {
            get {
                return ResourceManager.GetString("mnPrintPreview", resourceCulture);
            }
        }
        
        public static string mnPrintSetup {
            get {
                return ResourceManager.GetString("mnPrintSetup", resourceCulture);
            }
        }
        
        public static string mnProp {
            get {
                return ResourceManager.GetString("mnProp", resourceCulture);
            }
        }
        
        public static string mnRefresh {
            get {
                return ResourceManager.GetString("mnRefresh", resourceCulture);
            }
        }
        
        public static string mnRefreshMeterErr {
            get {
                return ResourceManager.GetString("mnRefreshMeterErr", resourceCulture);
            }
        }
        
        public static string mnRemoteReq {
            get {
                return ResourceManager.GetString("mnRemoteReq", resourceCulture);
            }
        }
        
        public static string mnRename {
            get {
                return ResourceManager.GetString("mnRename", resourceCulture);
            }
        }
        
        public static string mnReplaceHistory {
            get {
                return ResourceManager.GetString("mnReplaceHistory", resourceCulture);
            }
        }
        
        public static string mnReportCreating {
            get {
                return ResourceManager.GetString("mnReportCreating", resourceCulture);
            }
        }
        
        public static string mnReportErr1 {
            get {
                return ResourceManager.GetString("mnReportErr1", resourceCulture);
            }
        }
        
        public static string mnReportErr2 {
            get {
                return ResourceManager.GetString("mnReportErr2", resourceCulture);
            }
        }
        
        public static string mnRequestAnalysis {
            get {
                return ResourceManager.GetString("mnRequestAnalysis", resourceCulture);
            }
        }
        
        public static string mnRoleMarket {
            get {
                return ResourceManager.GetString("mnRoleMarket", resourceCulture);
            }
        }
        
        public static string mnRuLang {
            get {
                return ResourceManager.GetString("mnRuLang", resourceCulture);
            }
        }
        
        public static string mnSchemes {
            get {
                return ResourceManager.GetString("mnSchemes", resourceCulture);
            }
        }
        
        public static string mnSchetLink {
            get {
                return ResourceManager.GetString("mnSchetLink", resourceCulture);
            }
        }
        
        public static string mnScriptError {
            get {
                return ResourceManager.GetString("mnScriptError", resourceCulture);
            }
        }
        
        public static string mnScriptsAnalysis {
            get {
                return ResourceManager.GetString("mnScriptsAnalysis", resourceCulture);
            }
        }
        
        public static string mnSearchCompleteMessage {
            get {
                return ResourceManager.GetString("mnSearchCompleteMessage", resourceCulture);
            }
        }
        
        public static string mnSendedAnalysis {
            get {
                return ResourceManager.GetString("mnSendedAnalysis", resourceCulture);
            }
        }
        
        public static string mnSettings {
            get {
                return ResourceManager.GetString("mnSettings", resourceCulture);
            }
        }
        
        public static string mnSetupSysParam {
            get {
                return ResourceManager.GetString("mnSetupSysParam", resourceCulture);
            }
        }
        
        public static string mnSmoothing {
            get {
                return ResourceManager.GetString("mnSmoothing", resourceCulture);
            }
        }
        
        public static string mnSortIco {
            get {
                return ResourceManager.GetString("mnSortIco", resourceCulture);
            }
        }
        
        public static string mnSP {
            get {
                return ResourceManager.GetString("mnSP", resourceCulture);
            }
        }
        
        public static string mnSPFider {
            get {
                return ResourceManager.GetString("mnSPFider", resourceCulture);
            }
        }
        
        public static string mnSPGraph {
            get {
                return ResourceManager.GetString("mnSPGraph", resourceCulture);
            }
        }
        
        public static string mnSPPort {
            get {
                return ResourceManager.GetString("mnSPPort", resourceCulture);
            }
        }
        
        public static string mnSPSchet {
            get {
                return ResourceManager.GetString("mnSPSchet", resourceCulture);
            }
        }
        
        public static string mnSPShina {
            get {
                return ResourceManager.GetString("mnSPShina", resourceCulture);
            }
        }
        
        public static string mnStartDate {
            get {
                return ResourceManager.GetString("mnStartDate", resourceCulture);
            }
        }
        
        public static string mnTableEditor1 {
            get {
                return ResourceManager.GetString("mnTableEditor1", resourceCulture);
            }
        }
        
        public static string mnTableEditor2 {
            get {
                return ResourceManager.GetString("mnTableEditor2", resourceCulture);
            }
        }
        
        public static string mnTarif {
            get {
                return ResourceManager.GetString("mnTarif", resourceCulture);
            }
        }
    }
}
