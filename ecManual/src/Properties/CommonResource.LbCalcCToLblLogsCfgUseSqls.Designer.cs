namespace ARM.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    public partial class CommonResource {

        public static string lbCalcC {
            get {
                return ResourceManager.GetString("lbCalcC", resourceCulture);
            }
        }

        public static string lbCalcD {
            get {
                return ResourceManager.GetString("lbCalcD", resourceCulture);
            }
        }

        public static string lbCalcMode {
            get {
                return ResourceManager.GetString("lbCalcMode", resourceCulture);
            }
        }

        public static string lbContactFIO {
            get {
                return ResourceManager.GetString("lbContactFIO", resourceCulture);
            }
        }

        public static string lbCurReadings {
            get {
                return ResourceManager.GetString("lbCurReadings", resourceCulture);
            }
        }

        public static string lbDifferent {
            get {
                return ResourceManager.GetString("lbDifferent", resourceCulture);
            }
        }

        public static string lbDocMode0 {
            get {
                return ResourceManager.GetString("lbDocMode0", resourceCulture);
            }
        }

        public static string lbDocMode1 {
            get {
                return ResourceManager.GetString("lbDocMode1", resourceCulture);
            }
        }

        public static string lbEtalonDir {
            get {
                return ResourceManager.GetString("lbEtalonDir", resourceCulture);
            }
        }

        public static string lbFastTreeLevel {
            get {
                return ResourceManager.GetString("lbFastTreeLevel", resourceCulture);
            }
        }

        public static string lbFullAll {
            get {
                return ResourceManager.GetString("lbFullAll", resourceCulture);
            }
        }

        public static string lbl30Min {
            get {
                return ResourceManager.GetString("lbl30Min", resourceCulture);
            }
        }

        public static string lbl30MinReport {
            get {
                return ResourceManager.GetString("lbl30MinReport", resourceCulture);
            }
        }

        public static string lblAboveDividev {
            get {
                return ResourceManager.GetString("lblAboveDividev", resourceCulture);
            }
        }

        public static string lblAccuracyClassTI {
            get {
                return ResourceManager.GetString("lblAccuracyClassTI", resourceCulture);
            }
        }

        public static string lblAccuracyClassTU {
            get {
                return ResourceManager.GetString("lblAccuracyClassTU", resourceCulture);
            }
        }

        public static string lblAccurClass {
            get {
                return ResourceManager.GetString("lblAccurClass", resourceCulture);
            }
        }

        public static string lblAckPriorities {
            get {
                return ResourceManager.GetString("lblAckPriorities", resourceCulture);
            }
        }

        public static string lblAdd {
            get {
                return ResourceManager.GetString("lblAdd", resourceCulture);
            }
        }

        public static string lblAddData {
            get {
                return ResourceManager.GetString("lblAddData", resourceCulture);
            }
        }

        public static string lblAddLimit {
            get {
                return ResourceManager.GetString("lblAddLimit", resourceCulture);
            }
        }

        public static string lblAdresat {
            get {
                return ResourceManager.GetString("lblAdresat", resourceCulture);
            }
        }

        public static string lblAkc {
            get {
                return ResourceManager.GetString("lblAkc", resourceCulture);
            }
        }

        public static string lblAllChannels {
            get {
                return ResourceManager.GetString("lblAllChannels", resourceCulture);
            }
        }

        public static string lblAllowed {
            get {
                return ResourceManager.GetString("lblAllowed", resourceCulture);
            }
        }

        public static string lblAnalizFor {
            get {
                return ResourceManager.GetString("lblAnalizFor", resourceCulture);
            }
        }

        public static string lblAnalyze {
            get {
                return ResourceManager.GetString("lblAnalyze", resourceCulture);
            }
        }

        public static string lblAuthType {
            get {
                return ResourceManager.GetString("lblAuthType", resourceCulture);
            }
        }

        public static string lblAutoEnter {
            get {
                return ResourceManager.GetString("lblAutoEnter", resourceCulture);
            }
        }

        public static string lblAutorization {
            get {
                return ResourceManager.GetString("lblAutorization", resourceCulture);
            }
        }

        public static string lblAvans {
            get {
                return ResourceManager.GetString("lblAvans", resourceCulture);
            }
        }

        public static string lblAvans1 {
            get {
                return ResourceManager.GetString("lblAvans1", resourceCulture);
            }
        }

        public static string lblBackupAltBackupsCount {
            get {
                return ResourceManager.GetString("lblBackupAltBackupsCount", resourceCulture);
            }
        }

        public static string lblBackupAltPath {
            get {
                return ResourceManager.GetString("lblBackupAltPath", resourceCulture);
            }
        }

        public static string lblBackupBackupsCount {
            get {
                return ResourceManager.GetString("lblBackupBackupsCount", resourceCulture);
            }
        }

        public static string lblBackupDays {
            get {
                return ResourceManager.GetString("lblBackupDays", resourceCulture);
            }
        }

        public static string lblBackupDir {
            get {
                return ResourceManager.GetString("lblBackupDir", resourceCulture);
            }
        }

        public static string lblBackupLastBackup {
            get {
                return ResourceManager.GetString("lblBackupLastBackup", resourceCulture);
            }
        }

        public static string lblBackupPeriod {
            get {
                return ResourceManager.GetString("lblBackupPeriod", resourceCulture);
            }
        }

        public static string lblBackupTime {
            get {
                return ResourceManager.GetString("lblBackupTime", resourceCulture);
            }
        }

        public static string lblBelowDivide {
            get {
                return ResourceManager.GetString("lblBelowDivide", resourceCulture);
            }
        }

        public static string lblBigInterval {
            get {
                return ResourceManager.GetString("lblBigInterval", resourceCulture);
            }
        }

        public static string lblBindTemplate {
            get {
                return ResourceManager.GetString("lblBindTemplate", resourceCulture);
            }
        }

        public static string lblBusName {
            get {
                return ResourceManager.GetString("lblBusName", resourceCulture);
            }
        }

        public static string lblByZoneSut {
            get {
                return ResourceManager.GetString("lblByZoneSut", resourceCulture);
            }
        }

        public static string lblCalc {
            get {
                return ResourceManager.GetString("lblCalc", resourceCulture);
            }
        }

        public static string lblCalcDay {
            get {
                return ResourceManager.GetString("lblCalcDay", resourceCulture);
            }
        }

        public static string lblCalcMode {
            get {
                return ResourceManager.GetString("lblCalcMode", resourceCulture);
            }
        }

        public static string lblCalcSuc {
            get {
                return ResourceManager.GetString("lblCalcSuc", resourceCulture);
            }
        }

        public static string lblCanal {
            get {
                return ResourceManager.GetString("lblCanal", resourceCulture);
            }
        }

        public static string lblCanals {
            get {
                return ResourceManager.GetString("lblCanals", resourceCulture);
            }
        }

        public static string lblCatSaveTempl {
            get {
                return ResourceManager.GetString("lblCatSaveTempl", resourceCulture);
            }
        }

        public static string lblChannelConfigs {
            get {
                return ResourceManager.GetString("lblChannelConfigs", resourceCulture);
            }
        }

        public static string lblChannelDev {
            get {
                return ResourceManager.GetString("lblChannelDev", resourceCulture);
            }
        }

        public static string lblChannelMeter {
            get {
                return ResourceManager.GetString("lblChannelMeter", resourceCulture);
            }
        }

        public static string lblChannels {
            get {
                return ResourceManager.GetString("lblChannels", resourceCulture);
            }
        }

        public static string lblCheck {
            get {
                return ResourceManager.GetString("lblCheck", resourceCulture);
            }
        }

        public static string lblChooseAll {
            get {
                return ResourceManager.GetString("lblChooseAll", resourceCulture);
            }
        }

        public static string lblChoosePoints {
            get {
                return ResourceManager.GetString("lblChoosePoints", resourceCulture);
            }
        }

        public static string lblChosenDates {
            get {
                return ResourceManager.GetString("lblChosenDates", resourceCulture);
            }
        }

        public static string lblCode {
            get {
                return ResourceManager.GetString("lblCode", resourceCulture);
            }
        }

        public static string lblCodepage {
            get {
                return ResourceManager.GetString("lblCodepage", resourceCulture);
            }
        }

        public static string lblCodObj {
            get {
                return ResourceManager.GetString("lblCodObj", resourceCulture);
            }
        }

        public static string lblCollectDevice {
            get {
                return ResourceManager.GetString("lblCollectDevice", resourceCulture);
            }
        }

        public static string lblColon {
            get {
                return ResourceManager.GetString("lblColon", resourceCulture);
            }
        }

        public static string lblColorFider {
            get {
                return ResourceManager.GetString("lblColorFider", resourceCulture);
            }
        }

        public static string lblColorMeter {
            get {
                return ResourceManager.GetString("lblColorMeter", resourceCulture);
            }
        }

        public static string lblColorSwich {
            get {
                return ResourceManager.GetString("lblColorSwich", resourceCulture);
            }
        }

        public static string lblColumnsToPrint {
            get {
                return ResourceManager.GetString("lblColumnsToPrint", resourceCulture);
            }
        }

        public static string lblConnectedPower {
            get {
                return ResourceManager.GetString("lblConnectedPower", resourceCulture);
            }
        }

        public static string lblConsumprionPeriodFrom {
            get {
                return ResourceManager.GetString("lblConsumprionPeriodFrom", resourceCulture);
            }
        }

        public static string lblConsumptionAutoread {
            get {
                return ResourceManager.GetString("lblConsumptionAutoread", resourceCulture);
            }
        }

        public static string lblConsumptionDif {
            get {
                return ResourceManager.GetString("lblConsumptionDif", resourceCulture);
            }
        }

        public static string lblConsumptionDifkvt {
            get {
                return ResourceManager.GetString("lblConsumptionDifkvt", resourceCulture);
            }
        }

        public static string lblConsumptionGraphDay {
            get {
                return ResourceManager.GetString("lblConsumptionGraphDay", resourceCulture);
            }
        }

        public static string lblConsumptionVt {
            get {
                return ResourceManager.GetString("lblConsumptionVt", resourceCulture);
            }
        }

        public static string lblContentType {
            get {
                return ResourceManager.GetString("lblContentType", resourceCulture);
            }
        }

        public static string lblControlTar {
            get {
                return ResourceManager.GetString("lblControlTar", resourceCulture);
            }
        }

        public static string lblCostBal {
            get {
                return ResourceManager.GetString("lblCostBal", resourceCulture);
            }
        }

        public static string lblCounterName {
            get {
                return ResourceManager.GetString("lblCounterName", resourceCulture);
            }
        }

        public static string lblCounterSerial {
            get {
                return ResourceManager.GetString("lblCounterSerial", resourceCulture);
            }
        }

        public static string lblCountersOnDevice {
            get {
                return ResourceManager.GetString("lblCountersOnDevice", resourceCulture);
            }
        }

        public static string lblCountScheme {
            get {
                return ResourceManager.GetString("lblCountScheme", resourceCulture);
            }
        }

        public static string lblCubicMeter {
            get {
                return ResourceManager.GetString("lblCubicMeter", resourceCulture);
            }
        }

        public static string lblDataBeginInterval {
            get {
                return ResourceManager.GetString("lblDataBeginInterval", resourceCulture);
            }
        }

        public static string lblDate {
            get {
                return ResourceManager.GetString("lblDate", resourceCulture);
            }
        }

        public static string lblDateChoice {
            get {
                return ResourceManager.GetString("lblDateChoice", resourceCulture);
            }
        }

        public static string lblDateDay {
            get {
                return ResourceManager.GetString("lblDateDay", resourceCulture);
            }
        }

        public static string lblDateFrom {
            get {
                return ResourceManager.GetString("lblDateFrom", resourceCulture);
            }
        }

        public static string lblDateSendData {
            get {
                return ResourceManager.GetString("lblDateSendData", resourceCulture);
            }
        }

        public static string lblDateTaken {
            get {
                return ResourceManager.GetString("lblDateTaken", resourceCulture);
            }
        }

        public static string lblDateTimeLast {
            get {
                return ResourceManager.GetString("lblDateTimeLast", resourceCulture);
            }
        }

        public static string lblDateTimeStart {
            get {
                return ResourceManager.GetString("lblDateTimeStart", resourceCulture);
            }
        }

        public static string lblDateTo {
            get {
                return ResourceManager.GetString("lblDateTo", resourceCulture);
            }
        }

        public static string lblDateType {
            get {
                return ResourceManager.GetString("lblDateType", resourceCulture);
            }
        }

        public static string lblDayGraph {
            get {
                return ResourceManager.GetString("lblDayGraph", resourceCulture);
            }
        }

        public static string lblDecimal {
            get {
                return ResourceManager.GetString("lblDecimal", resourceCulture);
            }
        }

        public static string lblDefault {
            get {
                return ResourceManager.GetString("lblDefault", resourceCulture);
            }
        }

        public static string lblDelFilter {
            get {
                return ResourceManager.GetString("lblDelFilter", resourceCulture);
            }
        }

        public static string lblDelFrom {
            get {
                return ResourceManager.GetString("lblDelFrom", resourceCulture);
            }
        }

        public static string lblDelSelected {
            get {
                return ResourceManager.GetString("lblDelSelected", resourceCulture);
            }
        }

        public static string lblDepthDay {
            get {
                return ResourceManager.GetString("lblDepthDay", resourceCulture);
            }
        }

        public static string lblDescr {
            get {
                return ResourceManager.GetString("lblDescr", resourceCulture);
            }
        }

        public static string lblDescrEv {
            get {
                return ResourceManager.GetString("lblDescrEv", resourceCulture);
            }
        }

        public static string lblDescTempl {
            get {
                return ResourceManager.GetString("lblDescTempl", resourceCulture);
            }
        }

        public static string lblDetails {
            get {
                return ResourceManager.GetString("lblDetails", resourceCulture);
            }
        }

        public static string lblDev {
            get {
                return ResourceManager.GetString("lblDev", resourceCulture);
            }
        }

        public static string lblDevChan {
            get {
                return ResourceManager.GetString("lblDevChan", resourceCulture);
            }
        }

        public static string lblDeviation {
            get {
                return ResourceManager.GetString("lblDeviation", resourceCulture);
            }
        }

        public static string lblDevice {
            get {
                return ResourceManager.GetString("lblDevice", resourceCulture);
            }
        }

        public static string lblDeviceCounters {
            get {
                return ResourceManager.GetString("lblDeviceCounters", resourceCulture);
            }
        }

        public static string lblDeviceName {
            get {
                return ResourceManager.GetString("lblDeviceName", resourceCulture);
            }
        }

        public static string lblDevices {
            get {
                return ResourceManager.GetString("lblDevices", resourceCulture);
            }
        }

        public static string lblDevices1 {
            get {
                return ResourceManager.GetString("lblDevices1", resourceCulture);
            }
        }

        public static string lblDevices2 {
            get {
                return ResourceManager.GetString("lblDevices2", resourceCulture);
            }
        }

        public static string lblDeviceType {
            get {
                return ResourceManager.GetString("lblDeviceType", resourceCulture);
            }
        }

        public static string lblDevName {
            get {
                return ResourceManager.GetString("lblDevName", resourceCulture);
            }
        }

        public static string lblDevType {
            get {
                return ResourceManager.GetString("lblDevType", resourceCulture);
            }
        }

        public static string lblDifSumZone {
            get {
                return ResourceManager.GetString("lblDifSumZone", resourceCulture);
            }
        }

        public static string lblDigitQty {
            get {
                return ResourceManager.GetString("lblDigitQty", resourceCulture);
            }
        }

        public static string lblDigitQty2 {
            get {
                return ResourceManager.GetString("lblDigitQty2", resourceCulture);
            }
        }

        public static string lblDir {
            get {
                return ResourceManager.GetString("lblDir", resourceCulture);
            }
        }

        public static string lblDirect {
            get {
                return ResourceManager.GetString("lblDirect", resourceCulture);
            }
        }

        public static string lblDirSaveRep {
            get {
                return ResourceManager.GetString("lblDirSaveRep", resourceCulture);
            }
        }

        public static string lblDirTransport {
            get {
                return ResourceManager.GetString("lblDirTransport", resourceCulture);
            }
        }

        public static string lblDodInfo {
            get {
                return ResourceManager.GetString("lblDodInfo", resourceCulture);
            }
        }

        public static string lblDogovor {
            get {
                return ResourceManager.GetString("lblDogovor", resourceCulture);
            }
        }

        public static string lblDogovorTempl {
            get {
                return ResourceManager.GetString("lblDogovorTempl", resourceCulture);
            }
        }

        public static string lblDontDistrib {
            get {
                return ResourceManager.GetString("lblDontDistrib", resourceCulture);
            }
        }

        public static string lblDopParamMonitoring {
            get {
                return ResourceManager.GetString("lblDopParamMonitoring", resourceCulture);
            }
        }

        public static string lblDowntime {
            get {
                return ResourceManager.GetString("lblDowntime", resourceCulture);
            }
        }

        public static string lblDr {
            get {
                return ResourceManager.GetString("lblDr", resourceCulture);
            }
        }

        public static string lblDTimeEnd {
            get {
                return ResourceManager.GetString("lblDTimeEnd", resourceCulture);
            }
        }

        public static string lblEditFilter {
            get {
                return ResourceManager.GetString("lblEditFilter", resourceCulture);
            }
        }

        public static string lblEditMeter {
            get {
                return ResourceManager.GetString("lblEditMeter", resourceCulture);
            }
        }

        public static string lblEditTemplate {
            get {
                return ResourceManager.GetString("lblEditTemplate", resourceCulture);
            }
        }

        public static string lblElem {
            get {
                return ResourceManager.GetString("lblElem", resourceCulture);
            }
        }

        public static string lblElemDescr {
            get {
                return ResourceManager.GetString("lblElemDescr", resourceCulture);
            }
        }

        public static string lblElemForm {
            get {
                return ResourceManager.GetString("lblElemForm", resourceCulture);
            }
        }

        public static string lblEMail {
            get {
                return ResourceManager.GetString("lblEMail", resourceCulture);
            }
        }

        public static string lblEmailFrom {
            get {
                return ResourceManager.GetString("lblEmailFrom", resourceCulture);
            }
        }

        public static string lblEmailLogin {
            get {
                return ResourceManager.GetString("lblEmailLogin", resourceCulture);
            }
        }

        public static string lblEmailParamDenom {
            get {
                return ResourceManager.GetString("lblEmailParamDenom", resourceCulture);
            }
        }

        public static string lblEmailSecureOptions {
            get {
                return ResourceManager.GetString("lblEmailSecureOptions", resourceCulture);
            }
        }

        public static string lblEmailSPA {
            get {
                return ResourceManager.GetString("lblEmailSPA", resourceCulture);
            }
        }

        public static string lblEmailSubj {
            get {
                return ResourceManager.GetString("lblEmailSubj", resourceCulture);
            }
        }

        public static string lblEndPeriod {
            get {
                return ResourceManager.GetString("lblEndPeriod", resourceCulture);
            }
        }

        public static string lblEnergetik {
            get {
                return ResourceManager.GetString("lblEnergetik", resourceCulture);
            }
        }

        public static string lblErrorTag {
            get {
                return ResourceManager.GetString("lblErrorTag", resourceCulture);
            }
        }

        public static string lblEventCode {
            get {
                return ResourceManager.GetString("lblEventCode", resourceCulture);
            }
        }

        public static string lblEventDescr {
            get {
                return ResourceManager.GetString("lblEventDescr", resourceCulture);
            }
        }

        public static string lblEventLimit {
            get {
                return ResourceManager.GetString("lblEventLimit", resourceCulture);
            }
        }

        public static string lblEventNodes {
            get {
                return ResourceManager.GetString("lblEventNodes", resourceCulture);
            }
        }

        public static string lblEventsDeep {
            get {
                return ResourceManager.GetString("lblEventsDeep", resourceCulture);
            }
        }

        public static string lblEventsPeriod {
            get {
                return ResourceManager.GetString("lblEventsPeriod", resourceCulture);
            }
        }

        public static string lblEventType {
            get {
                return ResourceManager.GetString("lblEventType", resourceCulture);
            }
        }

        public static string lblExistTempl {
            get {
                return ResourceManager.GetString("lblExistTempl", resourceCulture);
            }
        }

        public static string lblExpParam {
            get {
                return ResourceManager.GetString("lblExpParam", resourceCulture);
            }
        }

        public static string lblFax {
            get {
                return ResourceManager.GetString("lblFax", resourceCulture);
            }
        }

        public static string lblFider {
            get {
                return ResourceManager.GetString("lblFider", resourceCulture);
            }
        }

        public static string lblFiderId {
            get {
                return ResourceManager.GetString("lblFiderId", resourceCulture);
            }
        }

        public static string lblFiderName {
            get {
                return ResourceManager.GetString("lblFiderName", resourceCulture);
            }
        }

        public static string lblFiderNotUsed {
            get {
                return ResourceManager.GetString("lblFiderNotUsed", resourceCulture);
            }
        }

        public static string lblFileConfig {
            get {
                return ResourceManager.GetString("lblFileConfig", resourceCulture);
            }
        }

        public static string lblFill {
            get {
                return ResourceManager.GetString("lblFill", resourceCulture);
            }
        }

        public static string lblFillAll {
            get {
                return ResourceManager.GetString("lblFillAll", resourceCulture);
            }
        }

        public static string lblFillMethod {
            get {
                return ResourceManager.GetString("lblFillMethod", resourceCulture);
            }
        }

        public static string lblFillName {
            get {
                return ResourceManager.GetString("lblFillName", resourceCulture);
            }
        }

        public static string lblFillSelect {
            get {
                return ResourceManager.GetString("lblFillSelect", resourceCulture);
            }
        }

        public static string lblFilterConditions {
            get {
                return ResourceManager.GetString("lblFilterConditions", resourceCulture);
            }
        }

        public static string lblFilterDesc {
            get {
                return ResourceManager.GetString("lblFilterDesc", resourceCulture);
            }
        }

        public static string lblFilterType {
            get {
                return ResourceManager.GetString("lblFilterType", resourceCulture);
            }
        }

        public static string lblFind {
            get {
                return ResourceManager.GetString("lblFind", resourceCulture);
            }
        }

        public static string lblFitWidth {
            get {
                return ResourceManager.GetString("lblFitWidth", resourceCulture);
            }
        }

        public static string lblFixedDay {
            get {
                return ResourceManager.GetString("lblFixedDay", resourceCulture);
            }
        }

        public static string lblFont {
            get {
                return ResourceManager.GetString("lblFont", resourceCulture);
            }
        }

        public static string lblFont1 {
            get {
                return ResourceManager.GetString("lblFont1", resourceCulture);
            }
        }

        public static string lblFontTest {
            get {
                return ResourceManager.GetString("lblFontTest", resourceCulture);
            }
        }

        public static string lblForm1 {
            get {
                return ResourceManager.GetString("lblForm1", resourceCulture);
            }
        }

        public static string lblForm2 {
            get {
                return ResourceManager.GetString("lblForm2", resourceCulture);
            }
        }

        public static string lblForSend {
            get {
                return ResourceManager.GetString("lblForSend", resourceCulture);
            }
        }

        public static string lblForSetDates {
            get {
                return ResourceManager.GetString("lblForSetDates", resourceCulture);
            }
        }

        public static string lblFrom {
            get {
                return ResourceManager.GetString("lblFrom", resourceCulture);
            }
        }

        public static string lblFrom2 {
            get {
                return ResourceManager.GetString("lblFrom2", resourceCulture);
            }
        }

        public static string lblFuncAccess {
            get {
                return ResourceManager.GetString("lblFuncAccess", resourceCulture);
            }
        }

        public static string lblGasVMCub {
            get {
                return ResourceManager.GetString("lblGasVMCub", resourceCulture);
            }
        }

        public static string lblGKal {
            get {
                return ResourceManager.GetString("lblGKal", resourceCulture);
            }
        }

        public static string lblGor {
            get {
                return ResourceManager.GetString("lblGor", resourceCulture);
            }
        }

        public static string lblGraph {
            get {
                return ResourceManager.GetString("lblGraph", resourceCulture);
            }
        }

        public static string lblGraphDay {
            get {
                return ResourceManager.GetString("lblGraphDay", resourceCulture);
            }
        }

        public static string lblGraphForm {
            get {
                return ResourceManager.GetString("lblGraphForm", resourceCulture);
            }
        }

        public static string lblGraphName {
            get {
                return ResourceManager.GetString("lblGraphName", resourceCulture);
            }
        }

        public static string lblGroupElements {
            get {
                return ResourceManager.GetString("lblGroupElements", resourceCulture);
            }
        }

        public static string lblGroupId {
            get {
                return ResourceManager.GetString("lblGroupId", resourceCulture);
            }
        }

        public static string lblGroupName {
            get {
                return ResourceManager.GetString("lblGroupName", resourceCulture);
            }
        }

        public static string lblGroupType {
            get {
                return ResourceManager.GetString("lblGroupType", resourceCulture);
            }
        }

        public static string lblGroupValOnlyPlus {
            get {
                return ResourceManager.GetString("lblGroupValOnlyPlus", resourceCulture);
            }
        }

        public static string lblGZA1 {
            get {
                return ResourceManager.GetString("lblGZA1", resourceCulture);
            }
        }

        public static string lblGZA2 {
            get {
                return ResourceManager.GetString("lblGZA2", resourceCulture);
            }
        }

        public static string lblGZB1 {
            get {
                return ResourceManager.GetString("lblGZB1", resourceCulture);
            }
        }

        public static string lblGZB2 {
            get {
                return ResourceManager.GetString("lblGZB2", resourceCulture);
            }
        }

        public static string lblHideRequesterToTray {
            get {
                return ResourceManager.GetString("lblHideRequesterToTray", resourceCulture);
            }
        }

        public static string lblHour {
            get {
                return ResourceManager.GetString("lblHour", resourceCulture);
            }
        }

        public static string lblHourReport {
            get {
                return ResourceManager.GetString("lblHourReport", resourceCulture);
            }
        }

        public static string lblIdentificator {
            get {
                return ResourceManager.GetString("lblIdentificator", resourceCulture);
            }
        }

        public static string lblImport {
            get {
                return ResourceManager.GetString("lblImport", resourceCulture);
            }
        }

        public static string lblImpParam {
            get {
                return ResourceManager.GetString("lblImpParam", resourceCulture);
            }
        }

        public static string lblInAttach {
            get {
                return ResourceManager.GetString("lblInAttach", resourceCulture);
            }
        }

        public static string lblInBody {
            get {
                return ResourceManager.GetString("lblInBody", resourceCulture);
            }
        }

        public static string lblInbodyEmailText {
            get {
                return ResourceManager.GetString("lblInbodyEmailText", resourceCulture);
            }
        }

        public static string lblIncl {
            get {
                return ResourceManager.GetString("lblIncl", resourceCulture);
            }
        }

        public static string lbLineSize {
            get {
                return ResourceManager.GetString("lbLineSize", resourceCulture);
            }
        }

        public static string lblInfo {
            get {
                return ResourceManager.GetString("lblInfo", resourceCulture);
            }
        }

        public static string lblInfoCopy {
            get {
                return ResourceManager.GetString("lblInfoCopy", resourceCulture);
            }
        }

        public static string lblInfoNo {
            get {
                return ResourceManager.GetString("lblInfoNo", resourceCulture);
            }
        }

        public static string lblInMakets {
            get {
                return ResourceManager.GetString("lblInMakets", resourceCulture);
            }
        }

        public static string lblInOut {
            get {
                return ResourceManager.GetString("lblInOut", resourceCulture);
            }
        }

        public static string lblInOutErr {
            get {
                return ResourceManager.GetString("lblInOutErr", resourceCulture);
            }
        }

        public static string lblInptRestDir {
            get {
                return ResourceManager.GetString("lblInptRestDir", resourceCulture);
            }
        }

        public static string lblInputNewSut {
            get {
                return ResourceManager.GetString("lblInputNewSut", resourceCulture);
            }
        }

        public static string lblInputRest {
            get {
                return ResourceManager.GetString("lblInputRest", resourceCulture);
            }
        }

        public static string lblIntegration {
            get {
                return ResourceManager.GetString("lblIntegration", resourceCulture);
            }
        }

        public static string lblInterval {
            get {
                return ResourceManager.GetString("lblInterval", resourceCulture);
            }
        }

        public static string lblKoeff {
            get {
                return ResourceManager.GetString("lblKoeff", resourceCulture);
            }
        }

        public static string lblKoefReCalc {
            get {
                return ResourceManager.GetString("lblKoefReCalc", resourceCulture);
            }
        }

        public static string lblKoefType {
            get {
                return ResourceManager.GetString("lblKoefType", resourceCulture);
            }
        }

        public static string lblKontract {
            get {
                return ResourceManager.GetString("lblKontract", resourceCulture);
            }
        }

        public static string lblKvartal {
            get {
                return ResourceManager.GetString("lblKvartal", resourceCulture);
            }
        }

        public static string lblKvartal2 {
            get {
                return ResourceManager.GetString("lblKvartal2", resourceCulture);
            }
        }

        public static string lblLastMetrages {
            get {
                return ResourceManager.GetString("lblLastMetrages", resourceCulture);
            }
        }

        public static string lblLastServ {
            get {
                return ResourceManager.GetString("lblLastServ", resourceCulture);
            }
        }

        public static string lblLastUpdate {
            get {
                return ResourceManager.GetString("lblLastUpdate", resourceCulture);
            }
        }

        public static string lblLastVal {
            get {
                return ResourceManager.GetString("lblLastVal", resourceCulture);
            }
        }

        public static string lblLeft {
            get {
                return ResourceManager.GetString("lblLeft", resourceCulture);
            }
        }

        public static string lblLiability {
            get {
                return ResourceManager.GetString("lblLiability", resourceCulture);
            }
        }

        public static string lblLIC {
            get {
                return ResourceManager.GetString("lblLIC", resourceCulture);
            }
        }

        public static string lblLimit {
            get {
                return ResourceManager.GetString("lblLimit", resourceCulture);
            }
        }

        public static string lblLineTrans {
            get {
                return ResourceManager.GetString("lblLineTrans", resourceCulture);
            }
        }

        public static string lblListEvents {
            get {
                return ResourceManager.GetString("lblListEvents", resourceCulture);
            }
        }

        public static string lblListFider {
            get {
                return ResourceManager.GetString("lblListFider", resourceCulture);
            }
        }

        public static string lblLoadReport {
            get {
                return ResourceManager.GetString("lblLoadReport", resourceCulture);
            }
        }

        public static string lblLog {
            get {
                return ResourceManager.GetString("lblLog", resourceCulture);
            }
        }

        public static string lblLogicalNumber {
            get {
                return ResourceManager.GetString("lblLogicalNumber", resourceCulture);
            }
        }

        public static string lblLogicalNumber1 {
            get {
                return ResourceManager.GetString("lblLogicalNumber1", resourceCulture);
            }
        }

        public static string lblLogicalNumber2 {
            get {
                return ResourceManager.GetString("lblLogicalNumber2", resourceCulture);
            }
        }

        public static string lblLoginPassAll {
            get {
                return ResourceManager.GetString("lblLoginPassAll", resourceCulture);
            }
        }

        public static string lblLogList {
            get {
                return ResourceManager.GetString("lblLogList", resourceCulture);
            }
        }

        public static string lblLogsCfg {
            get {
                return ResourceManager.GetString("lblLogsCfg", resourceCulture);
            }
        }

        public static string lblLogsCfgUseCalcSqls {
            get {
                return ResourceManager.GetString("lblLogsCfgUseCalcSqls", resourceCulture);
            }
        }

        public static string lblLogsCfgUseCounter {
            get {
                return ResourceManager.GetString("lblLogsCfgUseCounter", resourceCulture);
            }
        }

        public static string lblLogsCfgUseExceptions {
            get {
                return ResourceManager.GetString("lblLogsCfgUseExceptions", resourceCulture);
            }
        }

        public static string lblLogsCfgUseSqls {
            get {
                return ResourceManager.GetString("lblLogsCfgUseSqls", resourceCulture);
            }
        }
    }
}
