namespace ARM.Properties{
    public partial class CommonResource {

        public static string txtRound4 {
            get {
                return ResourceManager.GetString("txtRound4", resourceCulture);
            }
        }
        
        public static string txtRound5 {
            get {
                return ResourceManager.GetString("txtRound5", resourceCulture);
            }
        }
        
        public static string txtRound6 {
            get {
                return ResourceManager.GetString("txtRound6", resourceCulture);
            }
        }
        
        public static string txtRoundB {
            get {
                return ResourceManager.GetString("txtRoundB", resourceCulture);
            }
        }
        
        public static string txtRoundM {
            get {
                return ResourceManager.GetString("txtRoundM", resourceCulture);
            }
        }
        
        public static string txtRoundMat {
            get {
                return ResourceManager.GetString("txtRoundMat", resourceCulture);
            }
        }
        
        public static string txtRowPay {
            get {
                return ResourceManager.GetString("txtRowPay", resourceCulture);
            }
        }

        public static string txtSave {
            get {
                return ResourceManager.GetString("txtSave", resourceCulture);
            }
        }
        
        public static string txtSaveCard {
            get {
                return ResourceManager.GetString("txtSaveCard", resourceCulture);
            }
        }
        
        public static string txtSaveChange {
            get {
                return ResourceManager.GetString("txtSaveChange", resourceCulture);
            }
        }
        
        public static string txtScheme {
            get {
                return ResourceManager.GetString("txtScheme", resourceCulture);
            }
        }
        
        public static string txtSelDataSend {
            get {
                return ResourceManager.GetString("txtSelDataSend", resourceCulture);
            }
        }
        
        public static string txtSelect {
            get {
                return ResourceManager.GetString("txtSelect", resourceCulture);
            }
        }
        
        public static string txtSelectDate {
            get {
                return ResourceManager.GetString("txtSelectDate", resourceCulture);
            }
        }
        
        public static string txtSelectInterval {
            get {
                return ResourceManager.GetString("txtSelectInterval", resourceCulture);
            }
        }
        
        public static string txtSelectMaketRecieve {
            get {
                return ResourceManager.GetString("txtSelectMaketRecieve", resourceCulture);
            }
        }
        
        public static string txtSelectNode {
            get {
                return ResourceManager.GetString("txtSelectNode", resourceCulture);
            }
        }
        
        public static string txtSelElement {
            get {
                return ResourceManager.GetString("txtSelElement", resourceCulture);
            }
        }
        
        public static string txtSelTransport {
            get {
                return ResourceManager.GetString("txtSelTransport", resourceCulture);
            }
        }
        
        public static string txtSendDisc {
            get {
                return ResourceManager.GetString("txtSendDisc", resourceCulture);
            }
        }
        
        public static string txtSended {
            get {
                return ResourceManager.GetString("txtSended", resourceCulture);
            }
        }
        
        public static string txtSending {
            get {
                return ResourceManager.GetString("txtSending", resourceCulture);
            }
        }
        
        public static string txtSendingData {
            get {
                return ResourceManager.GetString("txtSendingData", resourceCulture);
            }
        }
        
        public static string txtSendOk {
            get {
                return ResourceManager.GetString("txtSendOk", resourceCulture);
            }
        }
        
        public static string txtServForm {
            get {
                return ResourceManager.GetString("txtServForm", resourceCulture);
            }
        }
        
        public static string txtServFormErr {
            get {
                return ResourceManager.GetString("txtServFormErr", resourceCulture);
            }
        }
        
        public static string txtServFormOk {
            get {
                return ResourceManager.GetString("txtServFormOk", resourceCulture);
            }
        }
        
        public static string txtServMaketNotAnsw {
            get {
                return ResourceManager.GetString("txtServMaketNotAnsw", resourceCulture);
            }
        }
        
        public static string txtSetBD {
            get {
                return ResourceManager.GetString("txtSetBD", resourceCulture);
            }
        }
        
        public static string txtSetDbLang {
            get {
                return ResourceManager.GetString("txtSetDbLang", resourceCulture);
            }
        }
        
        public static string txtSetNewParamVal {
            get {
                return ResourceManager.GetString("txtSetNewParamVal", resourceCulture);
            }
        }
        
        public static string txtSetNewParamValOk {
            get {
                return ResourceManager.GetString("txtSetNewParamValOk", resourceCulture);
            }
        }
        
        public static string txtSetNewParamValSelect {
            get {
                return ResourceManager.GetString("txtSetNewParamValSelect", resourceCulture);
            }
        }
        
        public static string txtSetParamFider {
            get {
                return ResourceManager.GetString("txtSetParamFider", resourceCulture);
            }
        }
        
        public static string txtShowET {
            get {
                return ResourceManager.GetString("txtShowET", resourceCulture);
            }
        }
        
        public static string txtShowPanForms {
            get {
                return ResourceManager.GetString("txtShowPanForms", resourceCulture);
            }
        }
        
        public static string txtSigLetterBodyRenewed {
            get {
                return ResourceManager.GetString("txtSigLetterBodyRenewed", resourceCulture);
            }
        }
        
        public static string txtSigLetterBodyStopped {
            get {
                return ResourceManager.GetString("txtSigLetterBodyStopped", resourceCulture);
            }
        }
        
        public static string txtSigLetterBodyUnlunched {
            get {
                return ResourceManager.GetString("txtSigLetterBodyUnlunched", resourceCulture);
            }
        }
        
        public static string txtSigLetterSector {
            get {
                return ResourceManager.GetString("txtSigLetterSector", resourceCulture);
            }
        }
        
        public static string txtSigLetterSubjRenewed {
            get {
                return ResourceManager.GetString("txtSigLetterSubjRenewed", resourceCulture);
            }
        }
        
        public static string txtSigLetterSubjStopped {
            get {
                return ResourceManager.GetString("txtSigLetterSubjStopped", resourceCulture);
            }
        }
        
        public static string txtSigLetterSubjUnlunched {
            get {
                return ResourceManager.GetString("txtSigLetterSubjUnlunched", resourceCulture);
            }
        }
        
        public static string txtSignAs {
            get {
                return ResourceManager.GetString("txtSignAs", resourceCulture);
            }
        }
        
        public static string txtSignD {
            get {
                return ResourceManager.GetString("txtSignD", resourceCulture);
            }
        }
        
        public static string txtSignP {
            get {
                return ResourceManager.GetString("txtSignP", resourceCulture);
            }
        }
        
        public static string txtSMS {
            get {
                return ResourceManager.GetString("txtSMS", resourceCulture);
            }
        }
        
        public static string txtSMTP {
            get {
                return ResourceManager.GetString("txtSMTP", resourceCulture);
            }
        }
        
        public static string txtSNtoID {
            get {
                return ResourceManager.GetString("txtSNtoID", resourceCulture);
            }
        }
        
        public static string txtSpecSend {
            get {
                return ResourceManager.GetString("txtSpecSend", resourceCulture);
            }
        }
        
        public static string txtSQRT {
            get {
                return ResourceManager.GetString("txtSQRT", resourceCulture);
            }
        }
        
        public static string txtStartAutoSendMaket {
            get {
                return ResourceManager.GetString("txtStartAutoSendMaket", resourceCulture);
            }
        }
        
        public static string txtStartAutoSystemSendMaket {
            get {
                return ResourceManager.GetString("txtStartAutoSystemSendMaket", resourceCulture);
            }
        }
        
        public static string txtStartDate {
            get {
                return ResourceManager.GetString("txtStartDate", resourceCulture);
            }
        }
        
        public static string txtStat {
            get {
                return ResourceManager.GetString("txtStat", resourceCulture);
            }
        }
        
        public static string txtStatistic {
            get {
                return ResourceManager.GetString("txtStatistic", resourceCulture);
            }
        }
        
        public static string txtStopAutoSendMaket {
            get {
                return ResourceManager.GetString("txtStopAutoSendMaket", resourceCulture);
            }
        }
        
        public static string txtStopAutoSendMaketConsole {
            get {
                return ResourceManager.GetString("txtStopAutoSendMaketConsole", resourceCulture);
            }
        }
        
        public static string txtSuccessSetDbLang {
            get {
                return ResourceManager.GetString("txtSuccessSetDbLang", resourceCulture);
            }
        }
        
        public static string txtTable {
            get {
                return ResourceManager.GetString("txtTable", resourceCulture);
            }
        }
        
        public static string txtTar1 {
            get {
                return ResourceManager.GetString("txtTar1", resourceCulture);
            }
        }
        
        public static string txtTar2 {
            get {
                return ResourceManager.GetString("txtTar2", resourceCulture);
            }
        }
        
        public static string txtTar3 {
            get {
                return ResourceManager.GetString("txtTar3", resourceCulture);
            }
        }
        
        public static string txtTarifPlan {
            get {
                return ResourceManager.GetString("txtTarifPlan", resourceCulture);
            }
        }
        
        public static string txtTaskFinish {
            get {
                return ResourceManager.GetString("txtTaskFinish", resourceCulture);
            }
        }
        
        public static string txtTaskNotDel {
            get {
                return ResourceManager.GetString("txtTaskNotDel", resourceCulture);
            }
        }
        
        public static string txtTechAcc {
            get {
                return ResourceManager.GetString("txtTechAcc", resourceCulture);
            }
        }
        
        public static string txtTelefon {
            get {
                return ResourceManager.GetString("txtTelefon", resourceCulture);
            }
        }
        
        public static string txtTelefonE {
            get {
                return ResourceManager.GetString("txtTelefonE", resourceCulture);
            }
        }
        
        public static string txtTextSave {
            get {
                return ResourceManager.GetString("txtTextSave", resourceCulture);
            }
        }
        
        public static string txtTime {
            get {
                return ResourceManager.GetString("txtTime", resourceCulture);
            }
        }

        public static string txtTransDS {
            get {
                return ResourceManager.GetString("txtTransDS", resourceCulture);
            }
        }
        
        public static string txtTransit {
            get {
                return ResourceManager.GetString("txtTransit", resourceCulture);
            }
        }
        
        public static string txtTypeCalcGr {
            get {
                return ResourceManager.GetString("txtTypeCalcGr", resourceCulture);
            }
        }
        
        public static string txtTypeCalcPar {
            get {
                return ResourceManager.GetString("txtTypeCalcPar", resourceCulture);
            }
        }
        
        public static string txtTypeDisbal {
            get {
                return ResourceManager.GetString("txtTypeDisbal", resourceCulture);
            }
        }
        
        public static string txtUncheckBillSend {
            get {
                return ResourceManager.GetString("txtUncheckBillSend", resourceCulture);
            }
        }
        
        public static string txtUseMetaSymbol {
            get {
                return ResourceManager.GetString("txtUseMetaSymbol", resourceCulture);
            }
        }
        
        public static string txtVal {
            get {
                return ResourceManager.GetString("txtVal", resourceCulture);
            }
        }
        
        public static string txtVocabTypeDev {
            get {
                return ResourceManager.GetString("txtVocabTypeDev", resourceCulture);
            }
        }
        
        public static string txtVocBillType {
            get {
                return ResourceManager.GetString("txtVocBillType", resourceCulture);
            }
        }
        
        public static string txtVocManager {
            get {
                return ResourceManager.GetString("txtVocManager", resourceCulture);
            }
        }
        
        public static string txtVocTar {
            get {
                return ResourceManager.GetString("txtVocTar", resourceCulture);
            }
        }
        
        public static string txtVol1 {
            get {
                return ResourceManager.GetString("txtVol1", resourceCulture);
            }
        }
        
        public static string txtVol2 {
            get {
                return ResourceManager.GetString("txtVol2", resourceCulture);
            }
        }
        
        public static string txtVolCons {
            get {
                return ResourceManager.GetString("txtVolCons", resourceCulture);
            }
        }
        
        public static string txtVolCorrCur {
            get {
                return ResourceManager.GetString("txtVolCorrCur", resourceCulture);
            }
        }
        
        public static string txtVolCorrPrev {
            get {
                return ResourceManager.GetString("txtVolCorrPrev", resourceCulture);
            }
        }
        
        public static string txtVolDeclared {
            get {
                return ResourceManager.GetString("txtVolDeclared", resourceCulture);
            }
        }
        
        public static string txtVolFakt {
            get {
                return ResourceManager.GetString("txtVolFakt", resourceCulture);
            }
        }
        
        public static string txtVolPay {
            get {
                return ResourceManager.GetString("txtVolPay", resourceCulture);
            }
        }
        
        public static string txtVolumeCur {
            get {
                return ResourceManager.GetString("txtVolumeCur", resourceCulture);
            }
        }
        
        public static string txtVolumeCur2 {
            get {
                return ResourceManager.GetString("txtVolumeCur2", resourceCulture);
            }
        }
        
        public static string txtWeb {
            get {
                return ResourceManager.GetString("txtWeb", resourceCulture);
            }
        }
        
        public static string txtWithLoss {
            get {
                return ResourceManager.GetString("txtWithLoss", resourceCulture);
            }
        }
        
        public static string txtWorkWithData {
            get {
                return ResourceManager.GetString("txtWorkWithData", resourceCulture);
            }
        }
        
        public static string txtWrong30900Tag {
            get {
                return ResourceManager.GetString("txtWrong30900Tag", resourceCulture);
            }
        }
        
        public static string txtWrong30900TagAttributVal {
            get {
                return ResourceManager.GetString("txtWrong30900TagAttributVal", resourceCulture);
            }
        }
        
        public static string txtWrongCorrect {
            get {
                return ResourceManager.GetString("txtWrongCorrect", resourceCulture);
            }
        }
        
        public static string ulMaketManualDataEdit {
            get {
                return ResourceManager.GetString("ulMaketManualDataEdit", resourceCulture);
            }
        }
        
        public static string UseFilterTree {
            get {
                return ResourceManager.GetString("UseFilterTree", resourceCulture);
            }
        }
        
        public static string UseImportByOriginalNum {
            get {
                return ResourceManager.GetString("UseImportByOriginalNum", resourceCulture);
            }
        }
        
        public static string UseLogForm {
            get {
                return ResourceManager.GetString("UseLogForm", resourceCulture);
            }
        }
        
        public static string UseOldTreeFinder {
            get {
                return ResourceManager.GetString("UseOldTreeFinder", resourceCulture);
            }
        }
        
        public static string useRemoteRequest {
            get {
                return ResourceManager.GetString("useRemoteRequest", resourceCulture);
            }
        }
        
        public static string UseSpeedTree {
            get {
                return ResourceManager.GetString("UseSpeedTree", resourceCulture);
            }
        }
        
        public static string useTrayAnimation {
            get {
                return ResourceManager.GetString("useTrayAnimation", resourceCulture);
            }
        }
        
        public static string vocOSR {
            get {
                return ResourceManager.GetString("vocOSR", resourceCulture);
            }
        }
        
        public static string vocPollTimeLimit {
            get {
                return ResourceManager.GetString("vocPollTimeLimit", resourceCulture);
            }
        }
        
        public static string vocPPKO {
            get {
                return ResourceManager.GetString("vocPPKO", resourceCulture);
            }
        }
        
        public static string vocTransPower {
            get {
                return ResourceManager.GetString("vocTransPower", resourceCulture);
            }
        }
        
        public static string vocTransVolt {
            get {
                return ResourceManager.GetString("vocTransVolt", resourceCulture);
            }
        }
        
        public static string wEcKeyInfo {
            get {
                return ResourceManager.GetString("wEcKeyInfo", resourceCulture);
            }
        }
        
        public static string wEditEcp {
            get {
                return ResourceManager.GetString("wEditEcp", resourceCulture);
            }
        }
        
        public static string wEditMeterType {
            get {
                return ResourceManager.GetString("wEditMeterType", resourceCulture);
            }
        }
        
        public static string wEnterEcp {
            get {
                return ResourceManager.GetString("wEnterEcp", resourceCulture);
            }
        }
        
        public static string wEnterKeyPath {
            get {
                return ResourceManager.GetString("wEnterKeyPath", resourceCulture);
            }
        }
        
        public static string wFilterEditF {
            get {
                return ResourceManager.GetString("wFilterEditF", resourceCulture);
            }
        }
        
        public static string wGroupAndAccess {
            get {
                return ResourceManager.GetString("wGroupAndAccess", resourceCulture);
            }
        }
        
        public static string wGroupAndUser {
            get {
                return ResourceManager.GetString("wGroupAndUser", resourceCulture);
            }
        }
        
        public static string wKey {
            get {
                return ResourceManager.GetString("wKey", resourceCulture);
            }
        }
        
        public static string wKeyIsTemp30 {
            get {
                return ResourceManager.GetString("wKeyIsTemp30", resourceCulture);
            }
        }
        
        public static string wKeyModeOnly {
            get {
                return ResourceManager.GetString("wKeyModeOnly", resourceCulture);
            }
        }
        
        public static string wNewEcp {
            get {
                return ResourceManager.GetString("wNewEcp", resourceCulture);
            }
        }
        
        public static string wNewMeterType {
            get {
                return ResourceManager.GetString("wNewMeterType", resourceCulture);
            }
        }
        
        public static string wPathNotFound {
            get {
                return ResourceManager.GetString("wPathNotFound", resourceCulture);
            }
        }
        
        public static string wPwdCh {
            get {
                return ResourceManager.GetString("wPwdCh", resourceCulture);
            }
        }
        
        public static string wPwdWasCh {
            get {
                return ResourceManager.GetString("wPwdWasCh", resourceCulture);
            }
        }
        
        public static string wQLang {
            get {
                return ResourceManager.GetString("wQLang", resourceCulture);
            }
        }
        
        public static string wQLangAll {
            get {
                return ResourceManager.GetString("wQLangAll", resourceCulture);
            }
        }
        
        public static string wReadonlyObject {
            get {
                return ResourceManager.GetString("wReadonlyObject", resourceCulture);
            }
        }
        
        public static string writeStateInterval {
            get {
                return ResourceManager.GetString("writeStateInterval", resourceCulture);
            }
        }
        
        public static string wSelSertPath {
            get {
                return ResourceManager.GetString("wSelSertPath", resourceCulture);
            }
        }
        
        public static string wSetLang {
            get {
                return ResourceManager.GetString("wSetLang", resourceCulture);
            }
        }
        
        public static string wSetLangAll {
            get {
                return ResourceManager.GetString("wSetLangAll", resourceCulture);
            }
        }
        
        public static string wSignSettings {
            get {
                return ResourceManager.GetString("wSignSettings", resourceCulture);
            }
        }
        
        public static string wTempKeyIsLeft {
            get {
                return ResourceManager.GetString("wTempKeyIsLeft", resourceCulture);
            }
        }
        
        public static string ZoneCheck {
            get {
                return ResourceManager.GetString("ZoneCheck", resourceCulture);
            }
        }
    }
}
