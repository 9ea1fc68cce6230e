namespace ARM.Properties {
    
    
    public partial class CommonResource {
        
        public static string errParserCommit {
            get {
                return ResourceManager.GetString("errParserCommit", resourceCulture);
            }
        }
        
        public static string errParserCreateFile {
            get {
                return ResourceManager.GetString("errParserCreateFile", resourceCulture);
            }
        }
        
        public static string errParserDirNotFound {
            get {
                return ResourceManager.GetString("errParserDirNotFound", resourceCulture);
            }
        }
        
        public static string errParserMaket {
            get {
                return ResourceManager.GetString("errParserMaket", resourceCulture);
            }
        }
        
        public static string errParserNumObj {
            get {
                return ResourceManager.GetString("errParserNumObj", resourceCulture);
            }
        }
        
        public static string errParserTask {
            get {
                return ResourceManager.GetString("errParserTask", resourceCulture);
            }
        }
        
        public static string errParserWriteFile {
            get {
                return ResourceManager.GetString("errParserWriteFile", resourceCulture);
            }
        }
        
        public static string errParsingTask4 {
            get {
                return ResourceManager.GetString("errParsingTask4", resourceCulture);
            }
        }
        
        public static string errPreperData {
            get {
                return ResourceManager.GetString("errPreperData", resourceCulture);
            }
        }
        
        public static string errPrim {
            get {
                return ResourceManager.GetString("errPrim", resourceCulture);
            }
        }
        
        public static string errPrintShablon {
            get {
                return ResourceManager.GetString("errPrintShablon", resourceCulture);
            }
        }
        
        public static string errProcessArc {
            get {
                return ResourceManager.GetString("errProcessArc", resourceCulture);
            }
        }
        
        public static string errProcessBadData {
            get {
                return ResourceManager.GetString("errProcessBadData", resourceCulture);
            }
        }
        
        public static string errProcessBody {
            get {
                return ResourceManager.GetString("errProcessBody", resourceCulture);
            }
        }
        
        public static string errProcessCodObj {
            get {
                return ResourceManager.GetString("errProcessCodObj", resourceCulture);
            }
        }
        
        public static string errProcessControlSum {
            get {
                return ResourceManager.GetString("errProcessControlSum", resourceCulture);
            }
        }
        
        public static string errProcessControlSum1 {
            get {
                return ResourceManager.GetString("errProcessControlSum1", resourceCulture);
            }
        }
        
        public static string errProcessCreateMaket {
            get {
                return ResourceManager.GetString("errProcessCreateMaket", resourceCulture);
            }
        }
        
        public static string errProcessCreateMaket2 {
            get {
                return ResourceManager.GetString("errProcessCreateMaket2", resourceCulture);
            }
        }
        
        public static string errProcessDate {
            get {
                return ResourceManager.GetString("errProcessDate", resourceCulture);
            }
        }
        
        public static string errProcessDate1 {
            get {
                return ResourceManager.GetString("errProcessDate1", resourceCulture);
            }
        }
        
        public static string errProcessDate2 {
            get {
                return ResourceManager.GetString("errProcessDate2", resourceCulture);
            }
        }
        
        public static string errProcessDate3 {
            get {
                return ResourceManager.GetString("errProcessDate3", resourceCulture);
            }
        }
        
        public static string errProcessDifElement {
            get {
                return ResourceManager.GetString("errProcessDifElement", resourceCulture);
            }
        }
        
        public static string errProcessDifElement1 {
            get {
                return ResourceManager.GetString("errProcessDifElement1", resourceCulture);
            }
        }
        
        public static string errProcessEDRPOU {
            get {
                return ResourceManager.GetString("errProcessEDRPOU", resourceCulture);
            }
        }
        
        public static string errProcessEDRPOU1 {
            get {
                return ResourceManager.GetString("errProcessEDRPOU1", resourceCulture);
            }
        }
        
        public static string errProcessElemNotFound {
            get {
                return ResourceManager.GetString("errProcessElemNotFound", resourceCulture);
            }
        }
        
        public static string errProcessErrData {
            get {
                return ResourceManager.GetString("errProcessErrData", resourceCulture);
            }
        }
        
        public static string errProcessFile {
            get {
                return ResourceManager.GetString("errProcessFile", resourceCulture);
            }
        }
        
        public static string errProcessGetData {
            get {
                return ResourceManager.GetString("errProcessGetData", resourceCulture);
            }
        }
        
        public static string errProcessID {
            get {
                return ResourceManager.GetString("errProcessID", resourceCulture);
            }
        }
        
        public static string errProcessIdObj {
            get {
                return ResourceManager.GetString("errProcessIdObj", resourceCulture);
            }
        }
        
        public static string errProcessLengthStr {
            get {
                return ResourceManager.GetString("errProcessLengthStr", resourceCulture);
            }
        }
        
        public static string errProcessMaket {
            get {
                return ResourceManager.GetString("errProcessMaket", resourceCulture);
            }
        }
        
        public static string errProcessMaketName {
            get {
                return ResourceManager.GetString("errProcessMaketName", resourceCulture);
            }
        }
        
        public static string errProcessNotFullData {
            get {
                return ResourceManager.GetString("errProcessNotFullData", resourceCulture);
            }
        }
        
        public static string errProcessNotImplem {
            get {
                return ResourceManager.GetString("errProcessNotImplem", resourceCulture);
            }
        }
        
        public static string errProcessNullVal {
            get {
                return ResourceManager.GetString("errProcessNullVal", resourceCulture);
            }
        }
        
        public static string errProcessSerNum {
            get {
                return ResourceManager.GetString("errProcessSerNum", resourceCulture);
            }
        }
        
        public static string errProcessShablon {
            get {
                return ResourceManager.GetString("errProcessShablon", resourceCulture);
            }
        }
        
        public static string errProcessTag {
            get {
                return ResourceManager.GetString("errProcessTag", resourceCulture);
            }
        }
        
        public static string errProcessTransportDir {
            get {
                return ResourceManager.GetString("errProcessTransportDir", resourceCulture);
            }
        }
        
        public static string errProcessUnknownStr {
            get {
                return ResourceManager.GetString("errProcessUnknownStr", resourceCulture);
            }
        }
        
        public static string errReadFile {
            get {
                return ResourceManager.GetString("errReadFile", resourceCulture);
            }
        }
        
        public static string errReadPort {
            get {
                return ResourceManager.GetString("errReadPort", resourceCulture);
            }
        }
        
        public static string errReadPort1 {
            get {
                return ResourceManager.GetString("errReadPort1", resourceCulture);
            }
        }
        
        public static string errRenameCurrentDBToArchive {
            get {
                return ResourceManager.GetString("errRenameCurrentDBToArchive", resourceCulture);
            }
        }
        
        public static string errRenameNewDBToCurrent {
            get {
                return ResourceManager.GetString("errRenameNewDBToCurrent", resourceCulture);
            }
        }
        
        public static string errSaveData {
            get {
                return ResourceManager.GetString("errSaveData", resourceCulture);
            }
        }
        
        public static string errSaveFiderParam {
            get {
                return ResourceManager.GetString("errSaveFiderParam", resourceCulture);
            }
        }
        
        public static string errSaveFiderParamAll {
            get {
                return ResourceManager.GetString("errSaveFiderParamAll", resourceCulture);
            }
        }
        
        public static string errSelectStopMonitor {
            get {
                return ResourceManager.GetString("errSelectStopMonitor", resourceCulture);
            }
        }
        
        public static string errSelElement {
            get {
                return ResourceManager.GetString("errSelElement", resourceCulture);
            }
        }
        
        public static string errSendLetter {
            get {
                return ResourceManager.GetString("errSendLetter", resourceCulture);
            }
        }
        
        public static string errSendLetter2 {
            get {
                return ResourceManager.GetString("errSendLetter2", resourceCulture);
            }
        }
        
        public static string errSendLetter3 {
            get {
                return ResourceManager.GetString("errSendLetter3", resourceCulture);
            }
        }
        
        public static string errSendLetter4 {
            get {
                return ResourceManager.GetString("errSendLetter4", resourceCulture);
            }
        }
        
        public static string errSendLetter6 {
            get {
                return ResourceManager.GetString("errSendLetter6", resourceCulture);
            }
        }
        
        public static string errSetMask {
            get {
                return ResourceManager.GetString("errSetMask", resourceCulture);
            }
        }
        
        public static string errSmtpAutent {
            get {
                return ResourceManager.GetString("errSmtpAutent", resourceCulture);
            }
        }
        
        public static string errSomeoneAlive {
            get {
                return ResourceManager.GetString("errSomeoneAlive", resourceCulture);
            }
        }
        
        public static string errStep {
            get {
                return ResourceManager.GetString("errStep", resourceCulture);
            }
        }
        
        public static string errStr4 {
            get {
                return ResourceManager.GetString("errStr4", resourceCulture);
            }
        }
        
        public static string errTransportValue {
            get {
                return ResourceManager.GetString("errTransportValue", resourceCulture);
            }
        }
        
        public static string errTwoDataSet {
            get {
                return ResourceManager.GetString("errTwoDataSet", resourceCulture);
            }
        }
        
        public static string errTypeTask {
            get {
                return ResourceManager.GetString("errTypeTask", resourceCulture);
            }
        }
        
        public static string errUserGroupNotFound {
            get {
                return ResourceManager.GetString("errUserGroupNotFound", resourceCulture);
            }
        }
        
        public static string errVersionsAreNotEqualsToCompanyCode {
            get {
                return ResourceManager.GetString("errVersionsAreNotEqualsToCompanyCode", resourceCulture);
            }
        }
        
        public static string errWorkConnectModule {
            get {
                return ResourceManager.GetString("errWorkConnectModule", resourceCulture);
            }
        }
        
        public static string errWritePort {
            get {
                return ResourceManager.GetString("errWritePort", resourceCulture);
            }
        }
        
        public static string errWritePort1 {
            get {
                return ResourceManager.GetString("errWritePort1", resourceCulture);
            }
        }
        
        public static string errWriteRegistry {
            get {
                return ResourceManager.GetString("errWriteRegistry", resourceCulture);
            }
        }
        
        public static string errWriteToLog {
            get {
                return ResourceManager.GetString("errWriteToLog", resourceCulture);
            }
        }
        
        public static string errWrongColumnsNumber {
            get {
                return ResourceManager.GetString("errWrongColumnsNumber", resourceCulture);
            }
        }
        
        public static string errWrongColumnsNumberInPayments {
            get {
                return ResourceManager.GetString("errWrongColumnsNumberInPayments", resourceCulture);
            }
        }
        
        public static string errWrongDateTimeFormat {
            get {
                return ResourceManager.GetString("errWrongDateTimeFormat", resourceCulture);
            }
        }
        
        public static string errWrongDrSign {
            get {
                return ResourceManager.GetString("errWrongDrSign", resourceCulture);
            }
        }
        
        public static string errWrongSumFormat {
            get {
                return ResourceManager.GetString("errWrongSumFormat", resourceCulture);
            }
        }
        
        public static string errWrongTagAtribute {
            get {
                return ResourceManager.GetString("errWrongTagAtribute", resourceCulture);
            }
        }
        
        public static string eSetRelay {
            get {
                return ResourceManager.GetString("eSetRelay", resourceCulture);
            }
        }
        
        public static string eSetThreshold {
            get {
                return ResourceManager.GetString("eSetThreshold", resourceCulture);
            }
        }
        
        public static string eTaskState1 {
            get {
                return ResourceManager.GetString("eTaskState1", resourceCulture);
            }
        }
        
        public static string eTaskState2 {
            get {
                return ResourceManager.GetString("eTaskState2", resourceCulture);
            }
        }
        
        public static string eTaskState3 {
            get {
                return ResourceManager.GetString("eTaskState3", resourceCulture);
            }
        }
        
        public static string eTaskState4 {
            get {
                return ResourceManager.GetString("eTaskState4", resourceCulture);
            }
        }
        
        public static string eTaskState5 {
            get {
                return ResourceManager.GetString("eTaskState5", resourceCulture);
            }
        }
        
        public static string eUnknownRepType {
            get {
                return ResourceManager.GetString("eUnknownRepType", resourceCulture);
            }
        }
        
        public static string exDMisnull {
            get {
                return ResourceManager.GetString("exDMisnull", resourceCulture);
            }
        }
        
        public static string fActive {
            get {
                return ResourceManager.GetString("fActive", resourceCulture);
            }
        }
        
        public static string fActiveAbb {
            get {
                return ResourceManager.GetString("fActiveAbb", resourceCulture);
            }
        }
        
        public static string fDenom {
            get {
                return ResourceManager.GetString("fDenom", resourceCulture);
            }
        }
        
        public static string fDescr {
            get {
                return ResourceManager.GetString("fDescr", resourceCulture);
            }
        }
        
        public static string fixForm_btFix {
            get {
                return ResourceManager.GetString("fixForm_btFix", resourceCulture);
            }
        }
        
        public static string fixForm_btUnFix {
            get {
                return ResourceManager.GetString("fixForm_btUnFix", resourceCulture);
            }
        }
        
        public static string fixForm_cChannel {
            get {
                return ResourceManager.GetString("fixForm_cChannel", resourceCulture);
            }
        }
        
        public static string fixForm_cConsumption {
            get {
                return ResourceManager.GetString("fixForm_cConsumption", resourceCulture);
            }
        }
        
        public static string fixForm_cPoint {
            get {
                return ResourceManager.GetString("fixForm_cPoint", resourceCulture);
            }
        }
        
        public static string fixForm_error {
            get {
                return ResourceManager.GetString("fixForm_error", resourceCulture);
            }
        }
        
        public static string fixForm_fixConfirm {
            get {
                return ResourceManager.GetString("fixForm_fixConfirm", resourceCulture);
            }
        }
        
        public static string fixForm_fixDbLog {
            get {
                return ResourceManager.GetString("fixForm_fixDbLog", resourceCulture);
            }
        }
        
        public static string fixForm_fixDbLog2 {
            get {
                return ResourceManager.GetString("fixForm_fixDbLog2", resourceCulture);
            }
        }
        
        public static string fixForm_lDate {
            get {
                return ResourceManager.GetString("fixForm_lDate", resourceCulture);
            }
        }
        
        public static string fixForm_unFixConfirm {
            get {
                return ResourceManager.GetString("fixForm_unFixConfirm", resourceCulture);
            }
        }
        
        public static string fixForm_unFixDbLog {
            get {
                return ResourceManager.GetString("fixForm_unFixDbLog", resourceCulture);
            }
        }
        
        public static string fixForm_unFixDbLog1 {
            get {
                return ResourceManager.GetString("fixForm_unFixDbLog1", resourceCulture);
            }
        }
        
        public static string fixForm_unFixDbLog2 {
            get {
                return ResourceManager.GetString("fixForm_unFixDbLog2", resourceCulture);
            }
        }
        
        public static string fName {
            get {
                return ResourceManager.GetString("fName", resourceCulture);
            }
        }
        
        public static string FormulaConstError {
            get {
                return ResourceManager.GetString("FormulaConstError", resourceCulture);
            }
        }
        
        public static string FormulaTemplate {
            get {
                return ResourceManager.GetString("FormulaTemplate", resourceCulture);
            }
        }
        
        public static string FormulaTemplateName {
            get {
                return ResourceManager.GetString("FormulaTemplateName", resourceCulture);
            }
        }
        
        public static string FormulaTemplateNameShort {
            get {
                return ResourceManager.GetString("FormulaTemplateNameShort", resourceCulture);
            }
        }
        
        public static string FormulaTemplateNoDel {
            get {
                return ResourceManager.GetString("FormulaTemplateNoDel", resourceCulture);
            }
        }
        
        public static string FormulaTemplateObjectDenom {
            get {
                return ResourceManager.GetString("FormulaTemplateObjectDenom", resourceCulture);
            }
        }
        
        public static string FormulaTemplateObjectDescr {
            get {
                return ResourceManager.GetString("FormulaTemplateObjectDescr", resourceCulture);
            }
        }
        
        public static string FormulaTemplateObjectIsLossAdd {
            get {
                return ResourceManager.GetString("FormulaTemplateObjectIsLossAdd", resourceCulture);
            }
        }
        
        public static string FormulaTemplateObjects {
            get {
                return ResourceManager.GetString("FormulaTemplateObjects", resourceCulture);
            }
        }
        
        public static string FormulaTemplates {
            get {
                return ResourceManager.GetString("FormulaTemplates", resourceCulture);
            }
        }
        
        public static string FormulaTemplateSaveError {
            get {
                return ResourceManager.GetString("FormulaTemplateSaveError", resourceCulture);
            }
        }
        
        public static string foxForm_errorFix {
            get {
                return ResourceManager.GetString("foxForm_errorFix", resourceCulture);
            }
        }
        
        public static string foxForm_errorUnFix {
            get {
                return ResourceManager.GetString("foxForm_errorUnFix", resourceCulture);
            }
        }
        
        public static string frmBalansMeter {
            get {
                return ResourceManager.GetString("frmBalansMeter", resourceCulture);
            }
        }
        
        public static string frmParamHistoryTitle {
            get {
                return ResourceManager.GetString("frmParamHistoryTitle", resourceCulture);
            }
        }
        
        public static string from5to30daysAgo {
            get {
                return ResourceManager.GetString("from5to30daysAgo", resourceCulture);
            }
        }
        
        public static string fScript {
            get {
                return ResourceManager.GetString("fScript", resourceCulture);
            }
        }
        
        public static string fScriptName {
            get {
                return ResourceManager.GetString("fScriptName", resourceCulture);
            }
        }
        
        public static string ftpErrConstructor {
            get {
                return ResourceManager.GetString("ftpErrConstructor", resourceCulture);
            }
        }
        
        public static string ftpErrGetResponse {
            get {
                return ResourceManager.GetString("ftpErrGetResponse", resourceCulture);
            }
        }
        
        public static string ftpOperFinish {
            get {
                return ResourceManager.GetString("ftpOperFinish", resourceCulture);
            }
        }
        
        public static string ftpOperNotFinish {
            get {
                return ResourceManager.GetString("ftpOperNotFinish", resourceCulture);
            }
        }
        
        public static string ftpUnGetReq {
            get {
                return ResourceManager.GetString("ftpUnGetReq", resourceCulture);
            }
        }
        
        public static string ftpWrite0 {
            get {
                return ResourceManager.GetString("ftpWrite0", resourceCulture);
            }
        }
        
        public static string fType {
            get {
                return ResourceManager.GetString("fType", resourceCulture);
            }
        }
        
        public static string fUserMeterType {
            get {
                return ResourceManager.GetString("fUserMeterType", resourceCulture);
            }
        }
        
        public static string gbAllProgn {
            get {
                return ResourceManager.GetString("gbAllProgn", resourceCulture);
            }
        }
        
        public static string gbVacuum {
            get {
                return ResourceManager.GetString("gbVacuum", resourceCulture);
            }
        }
        
        public static string genAkt1 {
            get {
                return ResourceManager.GetString("genAkt1", resourceCulture);
            }
        }
        
        public static string genAkt2 {
            get {
                return ResourceManager.GetString("genAkt2", resourceCulture);
            }
        }
        
        public static string getData {
            get {
                return ResourceManager.GetString("getData", resourceCulture);
            }
        }
        
        public static string grbAddFileParams {
            get {
                return ResourceManager.GetString("grbAddFileParams", resourceCulture);
            }
        }
        
        public static string grbAppSettings {
            get {
                return ResourceManager.GetString("grbAppSettings", resourceCulture);
            }
        }
        
        public static string grbCheckVisibleTree {
            get {
                return ResourceManager.GetString("grbCheckVisibleTree", resourceCulture);
            }
        }
        
        public static string grbChoose {
            get {
                return ResourceManager.GetString("grbChoose", resourceCulture);
            }
        }
        
        public static string grbDisplayInGrid {
            get {
                return ResourceManager.GetString("grbDisplayInGrid", resourceCulture);
            }
        }
        
        public static string grbFilterRCode {
            get {
                return ResourceManager.GetString("grbFilterRCode", resourceCulture);
            }
        }
        
        public static string grbMaketMaking {
            get {
                return ResourceManager.GetString("grbMaketMaking", resourceCulture);
            }
        }
        
        public static string grbNodes {
            get {
                return ResourceManager.GetString("grbNodes", resourceCulture);
            }
        }
        
        public static string grbPeriodRefresh {
            get {
                return ResourceManager.GetString("grbPeriodRefresh", resourceCulture);
            }
        }
        
        public static string grbSelectWorkType {
            get {
                return ResourceManager.GetString("grbSelectWorkType", resourceCulture);
            }
        }
        
        public static string grbServerSettings {
            get {
                return ResourceManager.GetString("grbServerSettings", resourceCulture);
            }
        }
        
        public static string grbTypeFill {
            get {
                return ResourceManager.GetString("grbTypeFill", resourceCulture);
            }
        }
        
        public static string grIn {
            get {
                return ResourceManager.GetString("grIn", resourceCulture);
            }
        }
        
        public static string groupDevs {
            get {
                return ResourceManager.GetString("groupDevs", resourceCulture);
            }
        }
        
        public static string GroupParams {
            get {
                return ResourceManager.GetString("GroupParams", resourceCulture);
            }
        }
        
        public static string groupTree {
            get {
                return ResourceManager.GetString("groupTree", resourceCulture);
            }
        }
        
        public static string grOut {
            get {
                return ResourceManager.GetString("grOut", resourceCulture);
            }
        }
        
        public static string grpActiv1 {
            get {
                return ResourceManager.GetString("grpActiv1", resourceCulture);
            }
        }
        
        public static string grpActiv2 {
            get {
                return ResourceManager.GetString("grpActiv2", resourceCulture);
            }
        }
        
        public static string grpAdminTools {
            get {
                return ResourceManager.GetString("grpAdminTools", resourceCulture);
            }
        }
        
        public static string grpDrs {
            get {
                return ResourceManager.GetString("grpDrs", resourceCulture);
            }
        }
        
        public static string grpRecip {
            get {
                return ResourceManager.GetString("grpRecip", resourceCulture);
            }
        }
        
        public static string grpStrEnd {
            get {
                return ResourceManager.GetString("grpStrEnd", resourceCulture);
            }
        }
        
        public static string grpUnits {
            get {
                return ResourceManager.GetString("grpUnits", resourceCulture);
            }
        }
        
        public static string grpZoneInterval {
            get {
                return ResourceManager.GetString("grpZoneInterval", resourceCulture);
            }
        }
        
        public static string grpZoneType {
            get {
                return ResourceManager.GetString("grpZoneType", resourceCulture);
            }
        }
        
        public static string hAddNewMeterType {
            get {
                return ResourceManager.GetString("hAddNewMeterType", resourceCulture);
            }
        }
        
        public static string hChangeUserPassw {
            get {
                return ResourceManager.GetString("hChangeUserPassw", resourceCulture);
            }
        }
        
        public static string hChPwd {
            get {
                return ResourceManager.GetString("hChPwd", resourceCulture);
            }
        }
        
        public static string hDelMeterType {
            get {
                return ResourceManager.GetString("hDelMeterType", resourceCulture);
            }
        }
        
        public static string hgPlatforms {
            get {
                return ResourceManager.GetString("hgPlatforms", resourceCulture);
            }
        }
        
        public static string hNewPwd {
            get {
                return ResourceManager.GetString("hNewPwd", resourceCulture);
            }
        }
        
        public static string hNewPwd2 {
            get {
                return ResourceManager.GetString("hNewPwd2", resourceCulture);
            }
        }
        
        public static string HoldGprs {
            get {
                return ResourceManager.GetString("HoldGprs", resourceCulture);
            }
        }
        
        public static string hOldPwd {
            get {
                return ResourceManager.GetString("hOldPwd", resourceCulture);
            }
        }
        
        public static string hPwdNotIdentical {
            get {
                return ResourceManager.GetString("hPwdNotIdentical", resourceCulture);
            }
        }
        
        public static string hPwdSystemUser {
            get {
                return ResourceManager.GetString("hPwdSystemUser", resourceCulture);
            }
        }
        
        public static string hRenameMeterType {
            get {
                return ResourceManager.GetString("hRenameMeterType", resourceCulture);
            }
        }
        
        public static string hShiftDown {
            get {
                return ResourceManager.GetString("hShiftDown", resourceCulture);
            }
        }
        
        public static string hShiftUp {
            get {
                return ResourceManager.GetString("hShiftUp", resourceCulture);
            }
        }
        
        public static string ignoreATE0V1 {
            get {
                return ResourceManager.GetString("ignoreATE0V1", resourceCulture);
            }
        }
        
        public static string ImportParam {
            get {
                return ResourceManager.GetString("ImportParam", resourceCulture);
            }
        }
        
        public static string ImportParamNoMeter {
            get {
                return ResourceManager.GetString("ImportParamNoMeter", resourceCulture);
            }
        }
        
        public static string ImportParamNoNode {
            get {
                return ResourceManager.GetString("ImportParamNoNode", resourceCulture);
            }
        }
        
        public static string ImportParamNoParam {
            get {
                return ResourceManager.GetString("ImportParamNoParam", resourceCulture);
            }
        }
        
        public static string ImportThreadCount {
            get {
                return ResourceManager.GetString("ImportThreadCount", resourceCulture);
            }
        }
        
        public static string ImpotParamNoSerial {
            get {
                return ResourceManager.GetString("ImpotParamNoSerial", resourceCulture);
            }
        }
        
        public static string infoDataMet {
            get {
                return ResourceManager.GetString("infoDataMet", resourceCulture);
            }
        }
        
        public static string infoNoDataCalc {
            get {
                return ResourceManager.GetString("infoNoDataCalc", resourceCulture);
            }
        }
        
        public static string infoNoDataMet {
            get {
                return ResourceManager.GetString("infoNoDataMet", resourceCulture);
            }
        }
        
        public static string isAllHeader {
            get {
                return ResourceManager.GetString("isAllHeader", resourceCulture);
            }
        }
        
        public static string isAllPacket {
            get {
                return ResourceManager.GetString("isAllPacket", resourceCulture);
            }
        }
        
        public static string isChangeMP {
            get {
                return ResourceManager.GetString("isChangeMP", resourceCulture);
            }
        }
        
        public static string isDelAllDataMet {
            get {
                return ResourceManager.GetString("isDelAllDataMet", resourceCulture);
            }
        }
        
        public static string isDelCalcGr {
            get {
                return ResourceManager.GetString("isDelCalcGr", resourceCulture);
            }
        }
        
        public static string isDelCalcPar {
            get {
                return ResourceManager.GetString("isDelCalcPar", resourceCulture);
            }
        }
        
        public static string isDelConnectDev {
            get {
                return ResourceManager.GetString("isDelConnectDev", resourceCulture);
            }
        }
        
        public static string isDelConnectMet {
            get {
                return ResourceManager.GetString("isDelConnectMet", resourceCulture);
            }
        }
        
        public static string isDelConnectUSPD {
            get {
                return ResourceManager.GetString("isDelConnectUSPD", resourceCulture);
            }
        }
        
        public static string isDelDev {
            get {
                return ResourceManager.GetString("isDelDev", resourceCulture);
            }
        }
        
        public static string isDelElements {
            get {
                return ResourceManager.GetString("isDelElements", resourceCulture);
            }
        }
        
        public static string isDelGroup {
            get {
                return ResourceManager.GetString("isDelGroup", resourceCulture);
            }
        }
        
        public static string isDelInterval {
            get {
                return ResourceManager.GetString("isDelInterval", resourceCulture);
            }
        }
        
        public static string isDelLevel {
            get {
                return ResourceManager.GetString("isDelLevel", resourceCulture);
            }
        }
        
        public static string isDelPoint {
            get {
                return ResourceManager.GetString("isDelPoint", resourceCulture);
            }
        }
        
        public static string isDelSeason {
            get {
                return ResourceManager.GetString("isDelSeason", resourceCulture);
            }
        }
        
        public static string isDelTariff {
            get {
                return ResourceManager.GetString("isDelTariff", resourceCulture);
            }
        }
        
        public static string isDelTransport {
            get {
                return ResourceManager.GetString("isDelTransport", resourceCulture);
            }
        }
        
        public static string isDelTypeZone {
            get {
                return ResourceManager.GetString("isDelTypeZone", resourceCulture);
            }
        }
        
        public static string isDelUSPD {
            get {
                return ResourceManager.GetString("isDelUSPD", resourceCulture);
            }
        }
        
        public static string isDisconDevUSPD {
            get {
                return ResourceManager.GetString("isDisconDevUSPD", resourceCulture);
            }
        }
        
        public static string isRemoveMeter {
            get {
                return ResourceManager.GetString("isRemoveMeter", resourceCulture);
            }
        }
        
        public static string isRunMaket {
            get {
                return ResourceManager.GetString("isRunMaket", resourceCulture);
            }
        }
        
        public static string isSaveAnyway {
            get {
                return ResourceManager.GetString("isSaveAnyway", resourceCulture);
            }
        }
        
        public static string isSaveChanges {
            get {
                return ResourceManager.GetString("isSaveChanges", resourceCulture);
            }
        }
        
        public static string itAsk {
            get {
                return ResourceManager.GetString("itAsk", resourceCulture);
            }
        }
        
        public static string itDay {
            get {
                return ResourceManager.GetString("itDay", resourceCulture);
            }
        }
        
        public static string itDayOfMonth {
            get {
                return ResourceManager.GetString("itDayOfMonth", resourceCulture);
            }
        }
        
        public static string itOnlyLoss {
            get {
                return ResourceManager.GetString("itOnlyLoss", resourceCulture);
            }
        }
        
        public static string itRound1 {
            get {
                return ResourceManager.GetString("itRound1", resourceCulture);
            }
        }
        
        public static string itRound2 {
            get {
                return ResourceManager.GetString("itRound2", resourceCulture);
            }
        }
        
        public static string itRound3 {
            get {
                return ResourceManager.GetString("itRound3", resourceCulture);
            }
        }
        
        public static string itRound4 {
            get {
                return ResourceManager.GetString("itRound4", resourceCulture);
            }
        }
        
        public static string itRound5 {
            get {
                return ResourceManager.GetString("itRound5", resourceCulture);
            }
        }
        
        public static string itRound6 {
            get {
                return ResourceManager.GetString("itRound6", resourceCulture);
            }
        }
        
        public static string itRound7 {
            get {
                return ResourceManager.GetString("itRound7", resourceCulture);
            }
        }
        
        public static string itRoundDay {
            get {
                return ResourceManager.GetString("itRoundDay", resourceCulture);
            }
        }
        
        public static string itRoundInt {
            get {
                return ResourceManager.GetString("itRoundInt", resourceCulture);
            }
        }
        
        public static string itRoundInvert {
            get {
                return ResourceManager.GetString("itRoundInvert", resourceCulture);
            }
        }
        
        public static string itRoundLess {
            get {
                return ResourceManager.GetString("itRoundLess", resourceCulture);
            }
        }
        
        public static string itRoundLess2 {
            get {
                return ResourceManager.GetString("itRoundLess2", resourceCulture);
            }
        }
        
        public static string itRoundTransf {
            get {
                return ResourceManager.GetString("itRoundTransf", resourceCulture);
            }
        }
        
        public static string itRoundTransf2 {
            get {
                return ResourceManager.GetString("itRoundTransf2", resourceCulture);
            }
        }
        
        public static string itWeek {
            get {
                return ResourceManager.GetString("itWeek", resourceCulture);
            }
        }
        
        public static string itWithLoss {
            get {
                return ResourceManager.GetString("itWithLoss", resourceCulture);
            }
        }
        
        public static string itWithoutLoss {
            get {
                return ResourceManager.GetString("itWithoutLoss", resourceCulture);
            }
        }
        
        public static string itWorkDay {
            get {
                return ResourceManager.GetString("itWorkDay", resourceCulture);
            }
        }
        
        public static string KeyType {
            get {
                return ResourceManager.GetString("KeyType", resourceCulture);
            }
        }
        
        public static string kg {
            get {
                return ResourceManager.GetString("kg", resourceCulture);
            }
        }
        
        public static string kVarH {
            get {
                return ResourceManager.GetString("kVarH", resourceCulture);
            }
        }
        
        public static string kVt {
            get {
                return ResourceManager.GetString("kVt", resourceCulture);
            }
        }
        
        public static string kVtH {
            get {
                return ResourceManager.GetString("kVtH", resourceCulture);
            }
        }
        
        public static string kVtHG {
            get {
                return ResourceManager.GetString("kVtHG", resourceCulture);
            }
        }
        
        public static string lbAllAttempt {
            get {
                return ResourceManager.GetString("lbAllAttempt", resourceCulture);
            }
        }
        
        public static string lbAllElem {
            get {
                return ResourceManager.GetString("lbAllElem", resourceCulture);
            }
        }
        
        public static string lbAllNo {
            get {
                return ResourceManager.GetString("lbAllNo", resourceCulture);
            }
        }
        
        public static string lbAllOk {
            get {
                return ResourceManager.GetString("lbAllOk", resourceCulture);
            }
        }
        
        public static string lbAnalysisRcodesAttention {
            get {
                return ResourceManager.GetString("lbAnalysisRcodesAttention", resourceCulture);
            }
        }
        
        public static string lbBal {
            get {
                return ResourceManager.GetString("lbBal", resourceCulture);
            }
        }
    }
}
