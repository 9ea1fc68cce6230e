namespace ARM.Properties {
    public partial class CommonResource {

        public static string lblLogsCfgUseUspd {
            get {
                return ResourceManager.GetString("lblLogsCfgUseUspd", resourceCulture);
            }
        }

        public static string lblLogsExtInfo {
            get {
                return ResourceManager.GetString("lblLogsExtInfo", resourceCulture);
            }
        }

        public static string lblLossDivide {
            get {
                return ResourceManager.GetString("lblLossDivide", resourceCulture);
            }
        }

        public static string lblLossTypeName {
            get {
                return ResourceManager.GetString("lblLossTypeName", resourceCulture);
            }
        }

        public static string lblMailerSectorsCount {
            get {
                return ResourceManager.GetString("lblMailerSectorsCount", resourceCulture);
            }
        }

        public static string lblMaketObj {
            get {
                return ResourceManager.GetString("lblMaketObj", resourceCulture);
            }
        }

        public static string lblMaketSend {
            get {
                return ResourceManager.GetString("lblMaketSend", resourceCulture);
            }
        }

        public static string lblMaketTemplate {
            get {
                return ResourceManager.GetString("lblMaketTemplate", resourceCulture);
            }
        }

        public static string lblMaketTypeName {
            get {
                return ResourceManager.GetString("lblMaketTypeName", resourceCulture);
            }
        }

        public static string lblMaketVisDateBegin {
            get {
                return ResourceManager.GetString("lblMaketVisDateBegin", resourceCulture);
            }
        }

        public static string lblMaketVisDateEnd {
            get {
                return ResourceManager.GetString("lblMaketVisDateEnd", resourceCulture);
            }
        }

        public static string lblMaketVisDr {
            get {
                return ResourceManager.GetString("lblMaketVisDr", resourceCulture);
            }
        }

        public static string lblMaketVisTime {
            get {
                return ResourceManager.GetString("lblMaketVisTime", resourceCulture);
            }
        }

        public static string lblManualEnter {
            get {
                return ResourceManager.GetString("lblManualEnter", resourceCulture);
            }
        }

        public static string lblManualRequest {
            get {
                return ResourceManager.GetString("lblManualRequest", resourceCulture);
            }
        }

        public static string lblManufact {
            get {
                return ResourceManager.GetString("lblManufact", resourceCulture);
            }
        }

        public static string lblMask {
            get {
                return ResourceManager.GetString("lblMask", resourceCulture);
            }
        }

        public static string lblMaskDate {
            get {
                return ResourceManager.GetString("lblMaskDate", resourceCulture);
            }
        }

        public static string lblMaskFile {
            get {
                return ResourceManager.GetString("lblMaskFile", resourceCulture);
            }
        }

        public static string lblMaskNum {
            get {
                return ResourceManager.GetString("lblMaskNum", resourceCulture);
            }
        }

        public static string lblMaximum {
            get {
                return ResourceManager.GetString("lblMaximum", resourceCulture);
            }
        }

        public static string lblMaxPower {
            get {
                return ResourceManager.GetString("lblMaxPower", resourceCulture);
            }
        }

        public static string lblMaxThreads {
            get {
                return ResourceManager.GetString("lblMaxThreads", resourceCulture);
            }
        }

        public static string lblMeter1 {
            get {
                return ResourceManager.GetString("lblMeter1", resourceCulture);
            }
        }

        public static string lblMeter2 {
            get {
                return ResourceManager.GetString("lblMeter2", resourceCulture);
            }
        }

        public static string lblMeterageW {
            get {
                return ResourceManager.GetString("lblMeterageW", resourceCulture);
            }
        }

        public static string lblMeterInfo {
            get {
                return ResourceManager.GetString("lblMeterInfo", resourceCulture);
            }
        }

        public static string lblMeterType {
            get {
                return ResourceManager.GetString("lblMeterType", resourceCulture);
            }
        }

        public static string lblMethod {
            get {
                return ResourceManager.GetString("lblMethod", resourceCulture);
            }
        }

        public static string lblMetrages {
            get {
                return ResourceManager.GetString("lblMetrages", resourceCulture);
            }
        }

        public static string lblMinInterval {
            get {
                return ResourceManager.GetString("lblMinInterval", resourceCulture);
            }
        }

        public static string lblMinutes {
            get {
                return ResourceManager.GetString("lblMinutes", resourceCulture);
            }
        }

        public static string lblMonth {
            get {
                return ResourceManager.GetString("lblMonth", resourceCulture);
            }
        }

        public static string lblMonthAll {
            get {
                return ResourceManager.GetString("lblMonthAll", resourceCulture);
            }
        }

        public static string lblMonthEnd {
            get {
                return ResourceManager.GetString("lblMonthEnd", resourceCulture);
            }
        }

        public static string lblMonthStart {
            get {
                return ResourceManager.GetString("lblMonthStart", resourceCulture);
            }
        }

        public static string lblMultimMonitoring {
            get {
                return ResourceManager.GetString("lblMultimMonitoring", resourceCulture);
            }
        }

        public static string lblMultiplyHour {
            get {
                return ResourceManager.GetString("lblMultiplyHour", resourceCulture);
            }
        }

        public static string lblName {
            get {
                return ResourceManager.GetString("lblName", resourceCulture);
            }
        }

        public static string lblNameDoc {
            get {
                return ResourceManager.GetString("lblNameDoc", resourceCulture);
            }
        }

        public static string lblNameGrParam {
            get {
                return ResourceManager.GetString("lblNameGrParam", resourceCulture);
            }
        }

        public static string lblNameGrRep {
            get {
                return ResourceManager.GetString("lblNameGrRep", resourceCulture);
            }
        }

        public static string lblNameObj {
            get {
                return ResourceManager.GetString("lblNameObj", resourceCulture);
            }
        }

        public static string lblNameRep {
            get {
                return ResourceManager.GetString("lblNameRep", resourceCulture);
            }
        }

        public static string lblNameTransport {
            get {
                return ResourceManager.GetString("lblNameTransport", resourceCulture);
            }
        }

        public static string lblNewLoss {
            get {
                return ResourceManager.GetString("lblNewLoss", resourceCulture);
            }
        }

        public static string lblNewSchem {
            get {
                return ResourceManager.GetString("lblNewSchem", resourceCulture);
            }
        }

        public static string lblNoDataMeter {
            get {
                return ResourceManager.GetString("lblNoDataMeter", resourceCulture);
            }
        }

        public static string lblNodeName {
            get {
                return ResourceManager.GetString("lblNodeName", resourceCulture);
            }
        }

        public static string lblNodeType {
            get {
                return ResourceManager.GetString("lblNodeType", resourceCulture);
            }
        }

        public static string lblNoInf {
            get {
                return ResourceManager.GetString("lblNoInf", resourceCulture);
            }
        }

        public static string lblNotFull {
            get {
                return ResourceManager.GetString("lblNotFull", resourceCulture);
            }
        }

        public static string lblNotSaveData {
            get {
                return ResourceManager.GetString("lblNotSaveData", resourceCulture);
            }
        }

        public static string lblNovaSysQueryMetersCount {
            get {
                return ResourceManager.GetString("lblNovaSysQueryMetersCount", resourceCulture);
            }
        }

        public static string lblNPPMaket {
            get {
                return ResourceManager.GetString("lblNPPMaket", resourceCulture);
            }
        }

        public static string lblNppUSPD {
            get {
                return ResourceManager.GetString("lblNppUSPD", resourceCulture);
            }
        }

        public static string lblNullValue {
            get {
                return ResourceManager.GetString("lblNullValue", resourceCulture);
            }
        }

        public static string lblNulValue {
            get {
                return ResourceManager.GetString("lblNulValue", resourceCulture);
            }
        }

        public static string lblNum {
            get {
                return ResourceManager.GetString("lblNum", resourceCulture);
            }
        }

        public static string lblNumList {
            get {
                return ResourceManager.GetString("lblNumList", resourceCulture);
            }
        }

        public static string lblNumMeter {
            get {
                return ResourceManager.GetString("lblNumMeter", resourceCulture);
            }
        }

        public static string lblNumRepeat {
            get {
                return ResourceManager.GetString("lblNumRepeat", resourceCulture);
            }
        }

        public static string lblObj {
            get {
                return ResourceManager.GetString("lblObj", resourceCulture);
            }
        }

        public static string lblObjForm {
            get {
                return ResourceManager.GetString("lblObjForm", resourceCulture);
            }
        }

        public static string lblOboz {
            get {
                return ResourceManager.GetString("lblOboz", resourceCulture);
            }
        }

        public static string lblOf {
            get {
                return ResourceManager.GetString("lblOf", resourceCulture);
            }
        }

        public static string lblOnlyGroupPosValues {
            get {
                return ResourceManager.GetString("lblOnlyGroupPosValues", resourceCulture);
            }
        }

        public static string lblOriginalMethod {
            get {
                return ResourceManager.GetString("lblOriginalMethod", resourceCulture);
            }
        }

        public static string lblOriginalName {
            get {
                return ResourceManager.GetString("lblOriginalName", resourceCulture);
            }
        }

        public static string lblOriginalNum {
            get {
                return ResourceManager.GetString("lblOriginalNum", resourceCulture);
            }
        }

        public static string lblParam {
            get {
                return ResourceManager.GetString("lblParam", resourceCulture);
            }
        }

        public static string lblParamName {
            get {
                return ResourceManager.GetString("lblParamName", resourceCulture);
            }
        }

        public static string lblParamTempl {
            get {
                return ResourceManager.GetString("lblParamTempl", resourceCulture);
            }
        }

        public static string lblParamType {
            get {
                return ResourceManager.GetString("lblParamType", resourceCulture);
            }
        }

        public static string lblParents {
            get {
                return ResourceManager.GetString("lblParents", resourceCulture);
            }
        }

        public static string lblPasswordConfig {
            get {
                return ResourceManager.GetString("lblPasswordConfig", resourceCulture);
            }
        }

        public static string lblPeriodEnd {
            get {
                return ResourceManager.GetString("lblPeriodEnd", resourceCulture);
            }
        }

        public static string lblPeriodEnd2 {
            get {
                return ResourceManager.GetString("lblPeriodEnd2", resourceCulture);
            }
        }

        public static string lblPeriodEndRN {
            get {
                return ResourceManager.GetString("lblPeriodEndRN", resourceCulture);
            }
        }

        public static string lblPeriodFrom {
            get {
                return ResourceManager.GetString("lblPeriodFrom", resourceCulture);
            }
        }

        public static string lblPeriodIntegr {
            get {
                return ResourceManager.GetString("lblPeriodIntegr", resourceCulture);
            }
        }

        public static string lblPeriodOfRefresh {
            get {
                return ResourceManager.GetString("lblPeriodOfRefresh", resourceCulture);
            }
        }

        public static string lblPeriodRun {
            get {
                return ResourceManager.GetString("lblPeriodRun", resourceCulture);
            }
        }

        public static string lblPeriodStart {
            get {
                return ResourceManager.GetString("lblPeriodStart", resourceCulture);
            }
        }

        public static string lblPeriodStart2 {
            get {
                return ResourceManager.GetString("lblPeriodStart2", resourceCulture);
            }
        }

        public static string lblPeriodStartRN {
            get {
                return ResourceManager.GetString("lblPeriodStartRN", resourceCulture);
            }
        }

        public static string lblPIB {
            get {
                return ResourceManager.GetString("lblPIB", resourceCulture);
            }
        }

        public static string lblPointName {
            get {
                return ResourceManager.GetString("lblPointName", resourceCulture);
            }
        }

        public static string lblPointsInSch {
            get {
                return ResourceManager.GetString("lblPointsInSch", resourceCulture);
            }
        }

        public static string lblPointsOutSch {
            get {
                return ResourceManager.GetString("lblPointsOutSch", resourceCulture);
            }
        }

        public static string lblPointsState {
            get {
                return ResourceManager.GetString("lblPointsState", resourceCulture);
            }
        }

        public static string lblPortTypeName {
            get {
                return ResourceManager.GetString("lblPortTypeName", resourceCulture);
            }
        }

        public static string lblPositivGr {
            get {
                return ResourceManager.GetString("lblPositivGr", resourceCulture);
            }
        }

        public static string lblPovDate {
            get {
                return ResourceManager.GetString("lblPovDate", resourceCulture);
            }
        }

        public static string lblPowerGraphDay {
            get {
                return ResourceManager.GetString("lblPowerGraphDay", resourceCulture);
            }
        }

        public static string lblPowerLimit {
            get {
                return ResourceManager.GetString("lblPowerLimit", resourceCulture);
            }
        }

        public static string lblPowerVt {
            get {
                return ResourceManager.GetString("lblPowerVt", resourceCulture);
            }
        }

        public static string lblPreinstalled {
            get {
                return ResourceManager.GetString("lblPreinstalled", resourceCulture);
            }
        }

        public static string lblPressure {
            get {
                return ResourceManager.GetString("lblPressure", resourceCulture);
            }
        }

        public static string lblPrintRows {
            get {
                return ResourceManager.GetString("lblPrintRows", resourceCulture);
            }
        }

        public static string lblProducing {
            get {
                return ResourceManager.GetString("lblProducing", resourceCulture);
            }
        }

        public static string lblProxy {
            get {
                return ResourceManager.GetString("lblProxy", resourceCulture);
            }
        }

        public static string lblQueryParams {
            get {
                return ResourceManager.GetString("lblQueryParams", resourceCulture);
            }
        }

        public static string lblReadCounter {
            get {
                return ResourceManager.GetString("lblReadCounter", resourceCulture);
            }
        }

        public static string lblReadCurrent {
            get {
                return ResourceManager.GetString("lblReadCurrent", resourceCulture);
            }
        }

        public static string lblReadDopParam {
            get {
                return ResourceManager.GetString("lblReadDopParam", resourceCulture);
            }
        }

        public static string lblReadGraph {
            get {
                return ResourceManager.GetString("lblReadGraph", resourceCulture);
            }
        }

        public static string lblReadJournal {
            get {
                return ResourceManager.GetString("lblReadJournal", resourceCulture);
            }
        }

        public static string lblReadOnce {
            get {
                return ResourceManager.GetString("lblReadOnce", resourceCulture);
            }
        }

        public static string lblReadParams {
            get {
                return ResourceManager.GetString("lblReadParams", resourceCulture);
            }
        }

        public static string lblReadProfile {
            get {
                return ResourceManager.GetString("lblReadProfile", resourceCulture);
            }
        }

        public static string lblReadQParams {
            get {
                return ResourceManager.GetString("lblReadQParams", resourceCulture);
            }
        }

        public static string lblRefreshDevices {
            get {
                return ResourceManager.GetString("lblRefreshDevices", resourceCulture);
            }
        }

        public static string lblRemove {
            get {
                return ResourceManager.GetString("lblRemove", resourceCulture);
            }
        }

        public static string lblRemoveMetrages {
            get {
                return ResourceManager.GetString("lblRemoveMetrages", resourceCulture);
            }
        }

        public static string lblRemoveTime {
            get {
                return ResourceManager.GetString("lblRemoveTime", resourceCulture);
            }
        }

        public static string lblReplace {
            get {
                return ResourceManager.GetString("lblReplace", resourceCulture);
            }
        }

        public static string lblReportCreation {
            get {
                return ResourceManager.GetString("lblReportCreation", resourceCulture);
            }
        }

        public static string lblReportEnergoresCons {
            get {
                return ResourceManager.GetString("lblReportEnergoresCons", resourceCulture);
            }
        }

        public static string lblReportEnergyCons {
            get {
                return ResourceManager.GetString("lblReportEnergyCons", resourceCulture);
            }
        }

        public static string lblReportHeader {
            get {
                return ResourceManager.GetString("lblReportHeader", resourceCulture);
            }
        }

        public static string lblRepType {
            get {
                return ResourceManager.GetString("lblRepType", resourceCulture);
            }
        }

        public static string lblRequestAutostart {
            get {
                return ResourceManager.GetString("lblRequestAutostart", resourceCulture);
            }
        }

        public static string lblRequesterAutologin {
            get {
                return ResourceManager.GetString("lblRequesterAutologin", resourceCulture);
            }
        }

        public static string lblRequesterAutostart {
            get {
                return ResourceManager.GetString("lblRequesterAutostart", resourceCulture);
            }
        }

        public static string lblRequesterFider {
            get {
                return ResourceManager.GetString("lblRequesterFider", resourceCulture);
            }
        }

        public static string lblRequesterRestartTime {
            get {
                return ResourceManager.GetString("lblRequesterRestartTime", resourceCulture);
            }
        }

        public static string lblRequesterServerMode {
            get {
                return ResourceManager.GetString("lblRequesterServerMode", resourceCulture);
            }
        }

        public static string lblRequesterShowPointPath {
            get {
                return ResourceManager.GetString("lblRequesterShowPointPath", resourceCulture);
            }
        }

        public static string lblRequesterStartParams {
            get {
                return ResourceManager.GetString("lblRequesterStartParams", resourceCulture);
            }
        }

        public static string lblRequesterUpdateData {
            get {
                return ResourceManager.GetString("lblRequesterUpdateData", resourceCulture);
            }
        }

        public static string lblRequestExtParams {
            get {
                return ResourceManager.GetString("lblRequestExtParams", resourceCulture);
            }
        }

        public static string lblRequestSector {
            get {
                return ResourceManager.GetString("lblRequestSector", resourceCulture);
            }
        }

        public static string lblRequestTimeout {
            get {
                return ResourceManager.GetString("lblRequestTimeout", resourceCulture);
            }
        }

        public static string lblRes {
            get {
                return ResourceManager.GetString("lblRes", resourceCulture);
            }
        }

        public static string lblResource {
            get {
                return ResourceManager.GetString("lblResource", resourceCulture);
            }
        }

        public static string lblResponseFail {
            get {
                return ResourceManager.GetString("lblResponseFail", resourceCulture);
            }
        }

        public static string lblResponseInterpretation {
            get {
                return ResourceManager.GetString("lblResponseInterpretation", resourceCulture);
            }
        }

        public static string lblResponseOk {
            get {
                return ResourceManager.GetString("lblResponseOk", resourceCulture);
            }
        }

        public static string lblRestored {
            get {
                return ResourceManager.GetString("lblRestored", resourceCulture);
            }
        }

        public static string lblResTypes {
            get {
                return ResourceManager.GetString("lblResTypes", resourceCulture);
            }
        }

        public static string lblRight {
            get {
                return ResourceManager.GetString("lblRight", resourceCulture);
            }
        }

        public static string lblRound {
            get {
                return ResourceManager.GetString("lblRound", resourceCulture);
            }
        }

        public static string lblRoundDigit {
            get {
                return ResourceManager.GetString("lblRoundDigit", resourceCulture);
            }
        }

        public static string lblRoundKoeff {
            get {
                return ResourceManager.GetString("lblRoundKoeff", resourceCulture);
            }
        }

        public static string lblRoundType {
            get {
                return ResourceManager.GetString("lblRoundType", resourceCulture);
            }
        }

        public static string lblRunEvents {
            get {
                return ResourceManager.GetString("lblRunEvents", resourceCulture);
            }
        }

        public static string lblScheme {
            get {
                return ResourceManager.GetString("lblScheme", resourceCulture);
            }
        }

        public static string lblScriptDenom {
            get {
                return ResourceManager.GetString("lblScriptDenom", resourceCulture);
            }
        }

        public static string lblScriptErrorCode {
            get {
                return ResourceManager.GetString("lblScriptErrorCode", resourceCulture);
            }
        }

        public static string lblScriptErrorDescr {
            get {
                return ResourceManager.GetString("lblScriptErrorDescr", resourceCulture);
            }
        }

        public static string lblScriptErrorPriority {
            get {
                return ResourceManager.GetString("lblScriptErrorPriority", resourceCulture);
            }
        }

        public static string lblScriptFunc {
            get {
                return ResourceManager.GetString("lblScriptFunc", resourceCulture);
            }
        }

        public static string lblScriptName {
            get {
                return ResourceManager.GetString("lblScriptName", resourceCulture);
            }
        }

        public static string lblScriptNodes {
            get {
                return ResourceManager.GetString("lblScriptNodes", resourceCulture);
            }
        }

        public static string lblScriptType {
            get {
                return ResourceManager.GetString("lblScriptType", resourceCulture);
            }
        }

        public static string lblSeconds {
            get {
                return ResourceManager.GetString("lblSeconds", resourceCulture);
            }
        }

        public static string lblSelectDateMaket {
            get {
                return ResourceManager.GetString("lblSelectDateMaket", resourceCulture);
            }
        }

        public static string lblSelectNodeDenom {
            get {
                return ResourceManager.GetString("lblSelectNodeDenom", resourceCulture);
            }
        }

        public static string lblSendDate {
            get {
                return ResourceManager.GetString("lblSendDate", resourceCulture);
            }
        }

        public static string lblSendingNodeDenom {
            get {
                return ResourceManager.GetString("lblSendingNodeDenom", resourceCulture);
            }
        }

        public static string lblSendMaket {
            get {
                return ResourceManager.GetString("lblSendMaket", resourceCulture);
            }
        }

        public static string lblSendMakets {
            get {
                return ResourceManager.GetString("lblSendMakets", resourceCulture);
            }
        }

        public static string lblSerial {
            get {
                return ResourceManager.GetString("lblSerial", resourceCulture);
            }
        }

        public static string lblServerName {
            get {
                return ResourceManager.GetString("lblServerName", resourceCulture);
            }
        }

        public static string lblServPeriod {
            get {
                return ResourceManager.GetString("lblServPeriod", resourceCulture);
            }
        }

        public static string lblServTime {
            get {
                return ResourceManager.GetString("lblServTime", resourceCulture);
            }
        }

        public static string lblSetFilter {
            get {
                return ResourceManager.GetString("lblSetFilter", resourceCulture);
            }
        }

        public static string lblSetting {
            get {
                return ResourceManager.GetString("lblSetting", resourceCulture);
            }
        }

        public static string lblSetupTime {
            get {
                return ResourceManager.GetString("lblSetupTime", resourceCulture);
            }
        }

        public static string lblShift {
            get {
                return ResourceManager.GetString("lblShift", resourceCulture);
            }
        }

        public static string lblShina {
            get {
                return ResourceManager.GetString("lblShina", resourceCulture);
            }
        }

        public static string lblShowMailerSectors {
            get {
                return ResourceManager.GetString("lblShowMailerSectors", resourceCulture);
            }
        }

        public static string lblShowReqSectors {
            get {
                return ResourceManager.GetString("lblShowReqSectors", resourceCulture);
            }
        }

        public static string lblSignalingActivate {
            get {
                return ResourceManager.GetString("lblSignalingActivate", resourceCulture);
            }
        }

        public static string lblSpecParam {
            get {
                return ResourceManager.GetString("lblSpecParam", resourceCulture);
            }
        }

        public static string lblStartAutoRequest {
            get {
                return ResourceManager.GetString("lblStartAutoRequest", resourceCulture);
            }
        }

        public static string lblStartErr {
            get {
                return ResourceManager.GetString("lblStartErr", resourceCulture);
            }
        }

        public static string lblState {
            get {
                return ResourceManager.GetString("lblState", resourceCulture);
            }
        }

        public static string lblStateChangeDate {
            get {
                return ResourceManager.GetString("lblStateChangeDate", resourceCulture);
            }
        }

        public static string lblStationDescr {
            get {
                return ResourceManager.GetString("lblStationDescr", resourceCulture);
            }
        }

        public static string lblStationId {
            get {
                return ResourceManager.GetString("lblStationId", resourceCulture);
            }
        }

        public static string lblStationName {
            get {
                return ResourceManager.GetString("lblStationName", resourceCulture);
            }
        }

        public static string lblStatusStr {
            get {
                return ResourceManager.GetString("lblStatusStr", resourceCulture);
            }
        }

        public static string lblStopped {
            get {
                return ResourceManager.GetString("lblStopped", resourceCulture);
            }
        }

        public static string lblSum {
            get {
                return ResourceManager.GetString("lblSum", resourceCulture);
            }
        }

        public static string lblSutGraphPath {
            get {
                return ResourceManager.GetString("lblSutGraphPath", resourceCulture);
            }
        }

        public static string lblSutStart {
            get {
                return ResourceManager.GetString("lblSutStart", resourceCulture);
            }
        }

        public static string lblSwitchJournal {
            get {
                return ResourceManager.GetString("lblSwitchJournal", resourceCulture);
            }
        }

        public static string lblSwitchName {
            get {
                return ResourceManager.GetString("lblSwitchName", resourceCulture);
            }
        }

        public static string lblSwitchState {
            get {
                return ResourceManager.GetString("lblSwitchState", resourceCulture);
            }
        }

        public static string lblSyncOff {
            get {
                return ResourceManager.GetString("lblSyncOff", resourceCulture);
            }
        }

        public static string lblSyncOn {
            get {
                return ResourceManager.GetString("lblSyncOn", resourceCulture);
            }
        }

        public static string lblTasksList {
            get {
                return ResourceManager.GetString("lblTasksList", resourceCulture);
            }
        }

        public static string lblTechnicalReport {
            get {
                return ResourceManager.GetString("lblTechnicalReport", resourceCulture);
            }
        }

        public static string lblTele {
            get {
                return ResourceManager.GetString("lblTele", resourceCulture);
            }
        }

        public static string lblTime {
            get {
                return ResourceManager.GetString("lblTime", resourceCulture);
            }
        }

        public static string lblTimeDay {
            get {
                return ResourceManager.GetString("lblTimeDay", resourceCulture);
            }
        }

        public static string lblTimeHours {
            get {
                return ResourceManager.GetString("lblTimeHours", resourceCulture);
            }
        }

        public static string lblTimeInterval {
            get {
                return ResourceManager.GetString("lblTimeInterval", resourceCulture);
            }
        }

        public static string lblTimeSlashData {
            get {
                return ResourceManager.GetString("lblTimeSlashData", resourceCulture);
            }
        }

        public static string lblTimeSut {
            get {
                return ResourceManager.GetString("lblTimeSut", resourceCulture);
            }
        }

        public static string lblTimeZone {
            get {
                return ResourceManager.GetString("lblTimeZone", resourceCulture);
            }
        }

        public static string lblTo {
            get {
                return ResourceManager.GetString("lblTo", resourceCulture);
            }
        }

        public static string lblTo2 {
            get {
                return ResourceManager.GetString("lblTo2", resourceCulture);
            }
        }

        public static string lblTo3 {
            get {
                return ResourceManager.GetString("lblTo3", resourceCulture);
            }
        }

        public static string lblTo4 {
            get {
                return ResourceManager.GetString("lblTo4", resourceCulture);
            }
        }

        public static string lblToDate {
            get {
                return ResourceManager.GetString("lblToDate", resourceCulture);
            }
        }

        public static string lblToler {
            get {
                return ResourceManager.GetString("lblToler", resourceCulture);
            }
        }

        public static string lblTotalRecords {
            get {
                return ResourceManager.GetString("lblTotalRecords", resourceCulture);
            }
        }

        public static string lblTotalTimePeriod {
            get {
                return ResourceManager.GetString("lblTotalTimePeriod", resourceCulture);
            }
        }

        public static string lblTradeZone {
            get {
                return ResourceManager.GetString("lblTradeZone", resourceCulture);
            }
        }

        public static string lblTransport {
            get {
                return ResourceManager.GetString("lblTransport", resourceCulture);
            }
        }

        public static string lblTransports {
            get {
                return ResourceManager.GetString("lblTransports", resourceCulture);
            }
        }

        public static string lblType {
            get {
                return ResourceManager.GetString("lblType", resourceCulture);
            }
        }

        public static string lblTypeCalc {
            get {
                return ResourceManager.GetString("lblTypeCalc", resourceCulture);
            }
        }

        public static string lblTypeClass {
            get {
                return ResourceManager.GetString("lblTypeClass", resourceCulture);
            }
        }

        public static string lblTypeDev {
            get {
                return ResourceManager.GetString("lblTypeDev", resourceCulture);
            }
        }

        public static string lblTypeMaket {
            get {
                return ResourceManager.GetString("lblTypeMaket", resourceCulture);
            }
        }

        public static string lblTypeMsg {
            get {
                return ResourceManager.GetString("lblTypeMsg", resourceCulture);
            }
        }

        public static string lblTypeShort {
            get {
                return ResourceManager.GetString("lblTypeShort", resourceCulture);
            }
        }

        public static string lblTypeSut {
            get {
                return ResourceManager.GetString("lblTypeSut", resourceCulture);
            }
        }

        public static string lblTypeTransport {
            get {
                return ResourceManager.GetString("lblTypeTransport", resourceCulture);
            }
        }

        public static string lblTypeZone {
            get {
                return ResourceManager.GetString("lblTypeZone", resourceCulture);
            }
        }

        public static string lblUnbalanceDetails {
            get {
                return ResourceManager.GetString("lblUnbalanceDetails", resourceCulture);
            }
        }

        public static string lblUnbalcanceScale {
            get {
                return ResourceManager.GetString("lblUnbalcanceScale", resourceCulture);
            }
        }

        public static string lblUnbindTemplate {
            get {
                return ResourceManager.GetString("lblUnbindTemplate", resourceCulture);
            }
        }

        public static string lblUnchooseAll {
            get {
                return ResourceManager.GetString("lblUnchooseAll", resourceCulture);
            }
        }

        public static string lblUndercountKoef {
            get {
                return ResourceManager.GetString("lblUndercountKoef", resourceCulture);
            }
        }

        public static string lblUndercountKoef2 {
            get {
                return ResourceManager.GetString("lblUndercountKoef2", resourceCulture);
            }
        }

        public static string lblUnit {
            get {
                return ResourceManager.GetString("lblUnit", resourceCulture);
            }
        }

        public static string lblUnitSiKoef {
            get {
                return ResourceManager.GetString("lblUnitSiKoef", resourceCulture);
            }
        }

        public static string lblUnlunched {
            get {
                return ResourceManager.GetString("lblUnlunched", resourceCulture);
            }
        }

        public static string lblUnStable {
            get {
                return ResourceManager.GetString("lblUnStable", resourceCulture);
            }
        }

        public static string lblUseAutoread {
            get {
                return ResourceManager.GetString("lblUseAutoread", resourceCulture);
            }
        }

        public static string lblUsedESign {
            get {
                return ResourceManager.GetString("lblUsedESign", resourceCulture);
            }
        }

        public static string lblUseEvents {
            get {
                return ResourceManager.GetString("lblUseEvents", resourceCulture);
            }
        }

        public static string lblUseHttps {
            get {
                return ResourceManager.GetString("lblUseHttps", resourceCulture);
            }
        }

        public static string lblUspdHours {
            get {
                return ResourceManager.GetString("lblUspdHours", resourceCulture);
            }
        }

        public static string lblUspdMinutes {
            get {
                return ResourceManager.GetString("lblUspdMinutes", resourceCulture);
            }
        }

        public static string lblUspdRequestInterval {
            get {
                return ResourceManager.GetString("lblUspdRequestInterval", resourceCulture);
            }
        }

        public static string lblUspdSeconds {
            get {
                return ResourceManager.GetString("lblUspdSeconds", resourceCulture);
            }
        }

        public static string lblValSql {
            get {
                return ResourceManager.GetString("lblValSql", resourceCulture);
            }
        }

        public static string lblValStart {
            get {
                return ResourceManager.GetString("lblValStart", resourceCulture);
            }
        }

        public static string lblVert {
            get {
                return ResourceManager.GetString("lblVert", resourceCulture);
            }
        }

        public static string lblVMCub {
            get {
                return ResourceManager.GetString("lblVMCub", resourceCulture);
            }
        }

        public static string lblVocSql {
            get {
                return ResourceManager.GetString("lblVocSql", resourceCulture);
            }
        }

        public static string lblWarmConsumption {
            get {
                return ResourceManager.GetString("lblWarmConsumption", resourceCulture);
            }
        }

        public static string lblWithLoss {
            get {
                return ResourceManager.GetString("lblWithLoss", resourceCulture);
            }
        }
    }
}
