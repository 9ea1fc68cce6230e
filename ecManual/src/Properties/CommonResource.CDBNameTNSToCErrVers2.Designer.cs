namespace ARM.Properties {
    public partial class CommonResource {

        public static string cDBNameTNS {
            get {
                return ResourceManager.GetString("cDBNameTNS", resourceCulture);
            }
        }
        
        public static string cDBNotExist {
            get {
                return ResourceManager.GetString("cDBNotExist", resourceCulture);
            }
        }

        public static string cDbTypeNotSupported {
            get {
                return ResourceManager.GetString("cDbTypeNotSupported", resourceCulture);
            }
        }
        
        public static string cDBvers {
            get {
                return ResourceManager.GetString("cDBvers", resourceCulture);
            }
        }
        
        public static string cDBVersionError {
            get {
                return ResourceManager.GetString("cDBVersionError", resourceCulture);
            }
        }

        public static string cDCUFWUpdate {
            get {
                return ResourceManager.GetString("cDCUFWUpdate", resourceCulture);
            }
        }

        public static string cDCUFWUpdateError {
            get {
                return ResourceManager.GetString("cDCUFWUpdateError", resourceCulture);
            }
        }

        public static string cDCUFWUpdateSuccess {
            get {
                return ResourceManager.GetString("cDCUFWUpdateSuccess", resourceCulture);
            }
        }
        
        public static string cDebt {
            get {
                return ResourceManager.GetString("cDebt", resourceCulture);
            }
        }
        
        public static string cDebug {
            get {
                return ResourceManager.GetString("cDebug", resourceCulture);
            }
        }
        
        public static string cDefaultChannel {
            get {
                return ResourceManager.GetString("cDefaultChannel", resourceCulture);
            }
        }
        
        public static string cDelAccept {
            get {
                return ResourceManager.GetString("cDelAccept", resourceCulture);
            }
        }
        
        public static string cDelAcceptData {
            get {
                return ResourceManager.GetString("cDelAcceptData", resourceCulture);
            }
        }
        
        public static string cDelay {
            get {
                return ResourceManager.GetString("cDelay", resourceCulture);
            }
        }
        
        public static string cDelayBD {
            get {
                return ResourceManager.GetString("cDelayBD", resourceCulture);
            }
        }
        
        public static string cDelCondition {
            get {
                return ResourceManager.GetString("cDelCondition", resourceCulture);
            }
        }
        
        public static string cDelElem {
            get {
                return ResourceManager.GetString("cDelElem", resourceCulture);
            }
        }
        
        public static string cDelete {
            get {
                return ResourceManager.GetString("cDelete", resourceCulture);
            }
        }
        
        public static string cDeleteGroup {
            get {
                return ResourceManager.GetString("cDeleteGroup", resourceCulture);
            }
        }
        
        public static string cDeleteGroupError {
            get {
                return ResourceManager.GetString("cDeleteGroupError", resourceCulture);
            }
        }
        
        public static string cDelFider {
            get {
                return ResourceManager.GetString("cDelFider", resourceCulture);
            }
        }
        
        public static string cDelGr {
            get {
                return ResourceManager.GetString("cDelGr", resourceCulture);
            }
        }
        
        public static string cDelNode {
            get {
                return ResourceManager.GetString("cDelNode", resourceCulture);
            }
        }
        
        public static string cDelOldRemoteRequests {
            get {
                return ResourceManager.GetString("cDelOldRemoteRequests", resourceCulture);
            }
        }
        
        public static string cDelParam {
            get {
                return ResourceManager.GetString("cDelParam", resourceCulture);
            }
        }
        
        public static string cDelRecord {
            get {
                return ResourceManager.GetString("cDelRecord", resourceCulture);
            }
        }
        
        public static string cDelRep {
            get {
                return ResourceManager.GetString("cDelRep", resourceCulture);
            }
        }
        
        public static string cDelSchemes {
            get {
                return ResourceManager.GetString("cDelSchemes", resourceCulture);
            }
        }
        
        public static string cDelShema {
            get {
                return ResourceManager.GetString("cDelShema", resourceCulture);
            }
        }
        
        public static string cDelTempl {
            get {
                return ResourceManager.GetString("cDelTempl", resourceCulture);
            }
        }
        
        public static string cDelUser {
            get {
                return ResourceManager.GetString("cDelUser", resourceCulture);
            }
        }
        
        public static string cDelUSPD {
            get {
                return ResourceManager.GetString("cDelUSPD", resourceCulture);
            }
        }
        
        public static string cDemo {
            get {
                return ResourceManager.GetString("cDemo", resourceCulture);
            }
        }
        
        public static string cDemo2 {
            get {
                return ResourceManager.GetString("cDemo2", resourceCulture);
            }
        }
        
        public static string cDetails {
            get {
                return ResourceManager.GetString("cDetails", resourceCulture);
            }
        }
        
        public static string cDeviceNoAnswer {
            get {
                return ResourceManager.GetString("cDeviceNoAnswer", resourceCulture);
            }
        }
        
        public static string cDialogFilekey {
            get {
                return ResourceManager.GetString("cDialogFilekey", resourceCulture);
            }
        }
        
        public static string cDiff {
            get {
                return ResourceManager.GetString("cDiff", resourceCulture);
            }
        }
        
        public static string cDigits {
            get {
                return ResourceManager.GetString("cDigits", resourceCulture);
            }
        }
        
        public static string cDirDel {
            get {
                return ResourceManager.GetString("cDirDel", resourceCulture);
            }
        }

        public static string cDirectionAll {
            get {
                return ResourceManager.GetString("cDirectionAll", resourceCulture);
            }
        }
        
        public static string cDirInput {
            get {
                return ResourceManager.GetString("cDirInput", resourceCulture);
            }
        }
        
        public static string cDirOutput {
            get {
                return ResourceManager.GetString("cDirOutput", resourceCulture);
            }
        }
        
        public static string cDirShow {
            get {
                return ResourceManager.GetString("cDirShow", resourceCulture);
            }
        }
        
        public static string cDirWork {
            get {
                return ResourceManager.GetString("cDirWork", resourceCulture);
            }
        }
        
        public static string cDisabledPoint {
            get {
                return ResourceManager.GetString("cDisabledPoint", resourceCulture);
            }
        }
        
        public static string cDisableNodeIcons {
            get {
                return ResourceManager.GetString("cDisableNodeIcons", resourceCulture);
            }
        }
        
        public static string cDispatch {
            get {
                return ResourceManager.GetString("cDispatch", resourceCulture);
            }
        }
        
        public static string cDlgExport {
            get {
                return ResourceManager.GetString("cDlgExport", resourceCulture);
            }
        }
        
        public static string cDoCopy {
            get {
                return ResourceManager.GetString("cDoCopy", resourceCulture);
            }
        }
        
        public static string cDoExport {
            get {
                return ResourceManager.GetString("cDoExport", resourceCulture);
            }
        }
        
        public static string cDogAnaliz {
            get {
                return ResourceManager.GetString("cDogAnaliz", resourceCulture);
            }
        }
        
        public static string cDontNeedUp {
            get {
                return ResourceManager.GetString("cDontNeedUp", resourceCulture);
            }
        }
        
        public static string cDopInfo {
            get {
                return ResourceManager.GetString("cDopInfo", resourceCulture);
            }
        }
        
        public static string cDOWAverage {
            get {
                return ResourceManager.GetString("cDOWAverage", resourceCulture);
            }
        }
        
        public static string cDownloadImportDataTemplate {
            get {
                return ResourceManager.GetString("cDownloadImportDataTemplate", resourceCulture);
            }
        }
        
        public static string cDr {
            get {
                return ResourceManager.GetString("cDr", resourceCulture);
            }
        }
        
        public static string cDrAll {
            get {
                return ResourceManager.GetString("cDrAll", resourceCulture);
            }
        }
        
        public static string cDrs {
            get {
                return ResourceManager.GetString("cDrs", resourceCulture);
            }
        }
        
        public static string cDtNotDefine {
            get {
                return ResourceManager.GetString("cDtNotDefine", resourceCulture);
            }
        }
        
        public static string cDuration {
            get {
                return ResourceManager.GetString("cDuration", resourceCulture);
            }
        }
        
        public static string cEbigk {
            get {
                return ResourceManager.GetString("cEbigk", resourceCulture);
            }
        }
        
        public static string cEcKeyCode {
            get {
                return ResourceManager.GetString("cEcKeyCode", resourceCulture);
            }
        }
        
        public static string cEcReport {
            get {
                return ResourceManager.GetString("cEcReport", resourceCulture);
            }
        }
        
        public static string cECRequester {
            get {
                return ResourceManager.GetString("cECRequester", resourceCulture);
            }
        }
        
        public static string cEdit {
            get {
                return ResourceManager.GetString("cEdit", resourceCulture);
            }
        }
        
        public static string cEditDir {
            get {
                return ResourceManager.GetString("cEditDir", resourceCulture);
            }
        }
        
        public static string cEditElem {
            get {
                return ResourceManager.GetString("cEditElem", resourceCulture);
            }
        }
        
        public static string cEditError {
            get {
                return ResourceManager.GetString("cEditError", resourceCulture);
            }
        }
        
        public static string cEditEvent {
            get {
                return ResourceManager.GetString("cEditEvent", resourceCulture);
            }
        }
        
        public static string cEditNode {
            get {
                return ResourceManager.GetString("cEditNode", resourceCulture);
            }
        }
        
        public static string cEditNodeText {
            get {
                return ResourceManager.GetString("cEditNodeText", resourceCulture);
            }
        }
        
        public static string cEditParam {
            get {
                return ResourceManager.GetString("cEditParam", resourceCulture);
            }
        }
        
        public static string cEditQuery {
            get {
                return ResourceManager.GetString("cEditQuery", resourceCulture);
            }
        }
        
        public static string cEditScheme {
            get {
                return ResourceManager.GetString("cEditScheme", resourceCulture);
            }
        }
        
        public static string cEditSutType {
            get {
                return ResourceManager.GetString("cEditSutType", resourceCulture);
            }
        }
        
        public static string cEditTempl {
            get {
                return ResourceManager.GetString("cEditTempl", resourceCulture);
            }
        }
        
        public static string cEditUser {
            get {
                return ResourceManager.GetString("cEditUser", resourceCulture);
            }
        }
        
        public static string cEditUserGroup {
            get {
                return ResourceManager.GetString("cEditUserGroup", resourceCulture);
            }
        }
        
        public static string cEditZone {
            get {
                return ResourceManager.GetString("cEditZone", resourceCulture);
            }
        }
        
        public static string cEE {
            get {
                return ResourceManager.GetString("cEE", resourceCulture);
            }
        }
        
        public static string cElectro {
            get {
                return ResourceManager.GetString("cElectro", resourceCulture);
            }
        }
        
        public static string cElectroEnergy {
            get {
                return ResourceManager.GetString("cElectroEnergy", resourceCulture);
            }
        }
        
        public static string cElemChange {
            get {
                return ResourceManager.GetString("cElemChange", resourceCulture);
            }
        }
        
        public static string cElement {
            get {
                return ResourceManager.GetString("cElement", resourceCulture);
            }
        }
        
        public static string cElParam {
            get {
                return ResourceManager.GetString("cElParam", resourceCulture);
            }
        }
        
        public static string cEmailToFrom {
            get {
                return ResourceManager.GetString("cEmailToFrom", resourceCulture);
            }
        }
        
        public static string cEmptyPassword {
            get {
                return ResourceManager.GetString("cEmptyPassword", resourceCulture);
            }
        }
        
        public static string cEncryptError {
            get {
                return ResourceManager.GetString("cEncryptError", resourceCulture);
            }
        }

        public static string cEndFileSend {
            get {
                return ResourceManager.GetString("cEndFileSend", resourceCulture);
            }
        }

        public static string cEndScript {
            get {
                return ResourceManager.GetString("cEndScript", resourceCulture);
            }
        }
        
        public static string cEnergoCenter {
            get {
                return ResourceManager.GetString("cEnergoCenter", resourceCulture);
            }
        }
        
        public static string cEnergyReport {
            get {
                return ResourceManager.GetString("cEnergyReport", resourceCulture);
            }
        }
        
        public static string cEnergyReport2 {
            get {
                return ResourceManager.GetString("cEnergyReport2", resourceCulture);
            }
        }

        public static string cEnterPWSysUser {
            get {
                return ResourceManager.GetString("cEnterPWSysUser", resourceCulture);
            }
        }
        
        public static string cErrAccount {
            get {
                return ResourceManager.GetString("cErrAccount", resourceCulture);
            }
        }
        
        public static string cErrAddFider {
            get {
                return ResourceManager.GetString("cErrAddFider", resourceCulture);
            }
        }
        
        public static string cErrAddFiderMet {
            get {
                return ResourceManager.GetString("cErrAddFiderMet", resourceCulture);
            }
        }
        
        public static string cErrAddFiderMet2 {
            get {
                return ResourceManager.GetString("cErrAddFiderMet2", resourceCulture);
            }
        }
        
        public static string cErrAddFiderToLost {
            get {
                return ResourceManager.GetString("cErrAddFiderToLost", resourceCulture);
            }
        }
        
        public static string cErrAddLink {
            get {
                return ResourceManager.GetString("cErrAddLink", resourceCulture);
            }
        }
        
        public static string cErrAddRepDB {
            get {
                return ResourceManager.GetString("cErrAddRepDB", resourceCulture);
            }
        }
        
        public static string cErrAddRepPar {
            get {
                return ResourceManager.GetString("cErrAddRepPar", resourceCulture);
            }
        }
        
        public static string cErrAddReservPort {
            get {
                return ResourceManager.GetString("cErrAddReservPort", resourceCulture);
            }
        }
        
        public static string cErrAddScheme {
            get {
                return ResourceManager.GetString("cErrAddScheme", resourceCulture);
            }
        }
        
        public static string cErrAddSeason {
            get {
                return ResourceManager.GetString("cErrAddSeason", resourceCulture);
            }
        }
        
        public static string cErrAutoLoad {
            get {
                return ResourceManager.GetString("cErrAutoLoad", resourceCulture);
            }
        }
        
        public static string cErrBeginTime {
            get {
                return ResourceManager.GetString("cErrBeginTime", resourceCulture);
            }
        }
        
        public static string cErrBigLog {
            get {
                return ResourceManager.GetString("cErrBigLog", resourceCulture);
            }
        }
        
        public static string cErrCalcAdd {
            get {
                return ResourceManager.GetString("cErrCalcAdd", resourceCulture);
            }
        }
        
        public static string cErrCalcEditForm {
            get {
                return ResourceManager.GetString("cErrCalcEditForm", resourceCulture);
            }
        }
        
        public static string cErrCalcForm {
            get {
                return ResourceManager.GetString("cErrCalcForm", resourceCulture);
            }
        }
        
        public static string cErrCalcGraph {
            get {
                return ResourceManager.GetString("cErrCalcGraph", resourceCulture);
            }
        }
        
        public static string cErrCalcPoint {
            get {
                return ResourceManager.GetString("cErrCalcPoint", resourceCulture);
            }
        }
        
        public static string cErrCalcVal {
            get {
                return ResourceManager.GetString("cErrCalcVal", resourceCulture);
            }
        }
        
        public static string cErrCalcValDetail {
            get {
                return ResourceManager.GetString("cErrCalcValDetail", resourceCulture);
            }
        }
        
        public static string cErrChangeField {
            get {
                return ResourceManager.GetString("cErrChangeField", resourceCulture);
            }
        }
        
        public static string cErrChangeKey {
            get {
                return ResourceManager.GetString("cErrChangeKey", resourceCulture);
            }
        }
        
        public static string cErrChangeSeason {
            get {
                return ResourceManager.GetString("cErrChangeSeason", resourceCulture);
            }
        }

        public static string cErrChConfig {
            get {
                return ResourceManager.GetString("cErrChConfig", resourceCulture);
            }
        }
        
        public static string cErrCheckSeason {
            get {
                return ResourceManager.GetString("cErrCheckSeason", resourceCulture);
            }
        }
        
        public static string cErrConfFileAccess {
            get {
                return ResourceManager.GetString("cErrConfFileAccess", resourceCulture);
            }
        }
        
        public static string cErrConfFileStruct {
            get {
                return ResourceManager.GetString("cErrConfFileStruct", resourceCulture);
            }
        }
        
        public static string cErrConfFileWrite {
            get {
                return ResourceManager.GetString("cErrConfFileWrite", resourceCulture);
            }
        }
        
        public static string cErrConnect {
            get {
                return ResourceManager.GetString("cErrConnect", resourceCulture);
            }
        }
        
        public static string cErrConnectMeter {
            get {
                return ResourceManager.GetString("cErrConnectMeter", resourceCulture);
            }
        }
        
        public static string cErrConnectMeter2 {
            get {
                return ResourceManager.GetString("cErrConnectMeter2", resourceCulture);
            }
        }
        
        public static string cErrConnectObj {
            get {
                return ResourceManager.GetString("cErrConnectObj", resourceCulture);
            }
        }
        
        public static string cErrCoordIncorrect {
            get {
                return ResourceManager.GetString("cErrCoordIncorrect", resourceCulture);
            }
        }
        
        public static string cErrCoordSet {
            get {
                return ResourceManager.GetString("cErrCoordSet", resourceCulture);
            }
        }
        
        public static string cErrCopyGroup {
            get {
                return ResourceManager.GetString("cErrCopyGroup", resourceCulture);
            }
        }
        
        public static string cErrCopyMP {
            get {
                return ResourceManager.GetString("cErrCopyMP", resourceCulture);
            }
        }
        
        public static string cErrCreateCalcGroup {
            get {
                return ResourceManager.GetString("cErrCreateCalcGroup", resourceCulture);
            }
        }
        
        public static string cErrCreateDB {
            get {
                return ResourceManager.GetString("cErrCreateDB", resourceCulture);
            }
        }
        
        public static string cErrCreateNod {
            get {
                return ResourceManager.GetString("cErrCreateNod", resourceCulture);
            }
        }
        
        public static string cErrCreateTempl {
            get {
                return ResourceManager.GetString("cErrCreateTempl", resourceCulture);
            }
        }
        
        public static string cErrCreateUSPD {
            get {
                return ResourceManager.GetString("cErrCreateUSPD", resourceCulture);
            }
        }
        
        public static string cErrDataPoint {
            get {
                return ResourceManager.GetString("cErrDataPoint", resourceCulture);
            }
        }
        
        public static string cErrDateMeter {
            get {
                return ResourceManager.GetString("cErrDateMeter", resourceCulture);
            }
        }
        
        public static string cErrDel {
            get {
                return ResourceManager.GetString("cErrDel", resourceCulture);
            }
        }
        
        public static string cErrDelCalcPar {
            get {
                return ResourceManager.GetString("cErrDelCalcPar", resourceCulture);
            }
        }
        
        public static string cErrDelDev {
            get {
                return ResourceManager.GetString("cErrDelDev", resourceCulture);
            }
        }
        
        public static string cErrDelDev1 {
            get {
                return ResourceManager.GetString("cErrDelDev1", resourceCulture);
            }
        }
        
        public static string cErrDelDev2 {
            get {
                return ResourceManager.GetString("cErrDelDev2", resourceCulture);
            }
        }
        
        public static string cErrDelFider {
            get {
                return ResourceManager.GetString("cErrDelFider", resourceCulture);
            }
        }
        
        public static string cErrDelFidersWithFixData {
            get {
                return ResourceManager.GetString("cErrDelFidersWithFixData", resourceCulture);
            }
        }
        
        public static string cErrDelGroup {
            get {
                return ResourceManager.GetString("cErrDelGroup", resourceCulture);
            }
        }
        
        public static string cErrDelNode {
            get {
                return ResourceManager.GetString("cErrDelNode", resourceCulture);
            }
        }
        
        public static string cErrDelNodeHasSubnode {
            get {
                return ResourceManager.GetString("cErrDelNodeHasSubnode", resourceCulture);
            }
        }
        
        public static string cErrDelNodeWithFiders {
            get {
                return ResourceManager.GetString("cErrDelNodeWithFiders", resourceCulture);
            }
        }
        
        public static string cErrDelOldData {
            get {
                return ResourceManager.GetString("cErrDelOldData", resourceCulture);
            }
        }
        
        public static string cErrDelParam {
            get {
                return ResourceManager.GetString("cErrDelParam", resourceCulture);
            }
        }
        
        public static string cErrDelPoint {
            get {
                return ResourceManager.GetString("cErrDelPoint", resourceCulture);
            }
        }
        
        public static string cErrDelPoint2 {
            get {
                return ResourceManager.GetString("cErrDelPoint2", resourceCulture);
            }
        }
        
        public static string cErrDelPoint3 {
            get {
                return ResourceManager.GetString("cErrDelPoint3", resourceCulture);
            }
        }
        
        public static string cErrDelTempl {
            get {
                return ResourceManager.GetString("cErrDelTempl", resourceCulture);
            }
        }
        
        public static string cErrDiff {
            get {
                return ResourceManager.GetString("cErrDiff", resourceCulture);
            }
        }
        
        public static string cErrDisconMeter {
            get {
                return ResourceManager.GetString("cErrDisconMeter", resourceCulture);
            }
        }
        
        public static string cErrEditNode {
            get {
                return ResourceManager.GetString("cErrEditNode", resourceCulture);
            }
        }
        
        public static string cErrEditTempl {
            get {
                return ResourceManager.GetString("cErrEditTempl", resourceCulture);
            }
        }
        
        public static string cErrEditUser {
            get {
                return ResourceManager.GetString("cErrEditUser", resourceCulture);
            }
        }
        
        public static string cErrEnd {
            get {
                return ResourceManager.GetString("cErrEnd", resourceCulture);
            }
        }
        
        public static string cErrExecSQL {
            get {
                return ResourceManager.GetString("cErrExecSQL", resourceCulture);
            }
        }
        
        public static string cErrExport {
            get {
                return ResourceManager.GetString("cErrExport", resourceCulture);
            }
        }
        
        public static string cErrExportRep {
            get {
                return ResourceManager.GetString("cErrExportRep", resourceCulture);
            }
        }
        
        public static string cErrFider1 {
            get {
                return ResourceManager.GetString("cErrFider1", resourceCulture);
            }
        }
        
        public static string cErrFider2 {
            get {
                return ResourceManager.GetString("cErrFider2", resourceCulture);
            }
        }
        
        public static string cErrFider3 {
            get {
                return ResourceManager.GetString("cErrFider3", resourceCulture);
            }
        }
        
        public static string cErrFider4 {
            get {
                return ResourceManager.GetString("cErrFider4", resourceCulture);
            }
        }
        
        public static string cErrFider5 {
            get {
                return ResourceManager.GetString("cErrFider5", resourceCulture);
            }
        }
        
        public static string cErrFider6 {
            get {
                return ResourceManager.GetString("cErrFider6", resourceCulture);
            }
        }
        
        public static string cErrFider7 {
            get {
                return ResourceManager.GetString("cErrFider7", resourceCulture);
            }
        }
        
        public static string cErrFiderDuplicate {
            get {
                return ResourceManager.GetString("cErrFiderDuplicate", resourceCulture);
            }
        }
        
        public static string cErrFiderNotFound {
            get {
                return ResourceManager.GetString("cErrFiderNotFound", resourceCulture);
            }
        }
        
        public static string cErrFileMaketNotFind {
            get {
                return ResourceManager.GetString("cErrFileMaketNotFind", resourceCulture);
            }
        }
        
        public static string cErrGetKey {
            get {
                return ResourceManager.GetString("cErrGetKey", resourceCulture);
            }
        }
        
        public static string cErrHaspVers1 {
            get {
                return ResourceManager.GetString("cErrHaspVers1", resourceCulture);
            }
        }
        
        public static string cErrHaspVers2 {
            get {
                return ResourceManager.GetString("cErrHaspVers2", resourceCulture);
            }
        }
        
        public static string cErrImportRep {
            get {
                return ResourceManager.GetString("cErrImportRep", resourceCulture);
            }
        }
        
        public static string cErrImportRepCritic {
            get {
                return ResourceManager.GetString("cErrImportRepCritic", resourceCulture);
            }
        }
        
        public static string cErrIn {
            get {
                return ResourceManager.GetString("cErrIn", resourceCulture);
            }
        }
        
        public static string cErrLIC {
            get {
                return ResourceManager.GetString("cErrLIC", resourceCulture);
            }
        }
        
        public static string cErrLoadConsum {
            get {
                return ResourceManager.GetString("cErrLoadConsum", resourceCulture);
            }
        }
        
        public static string cErrLoadDataFromFile {
            get {
                return ResourceManager.GetString("cErrLoadDataFromFile", resourceCulture);
            }
        }
        
        public static string cErrLoadRep {
            get {
                return ResourceManager.GetString("cErrLoadRep", resourceCulture);
            }
        }
        
        public static string cErrLoadRepDB {
            get {
                return ResourceManager.GetString("cErrLoadRepDB", resourceCulture);
            }
        }
        
        public static string cErrLoadString {
            get {
                return ResourceManager.GetString("cErrLoadString", resourceCulture);
            }
        }
        
        public static string cErrLog {
            get {
                return ResourceManager.GetString("cErrLog", resourceCulture);
            }
        }
        
        public static string cErrLoss {
            get {
                return ResourceManager.GetString("cErrLoss", resourceCulture);
            }
        }
        
        public static string cErrMeterUpdate {
            get {
                return ResourceManager.GetString("cErrMeterUpdate", resourceCulture);
            }
        }
        
        public static string cErrMetodName {
            get {
                return ResourceManager.GetString("cErrMetodName", resourceCulture);
            }
        }
        
        public static string cErrMonth {
            get {
                return ResourceManager.GetString("cErrMonth", resourceCulture);
            }
        }
        
        public static string cErrNeedChange {
            get {
                return ResourceManager.GetString("cErrNeedChange", resourceCulture);
            }
        }
        
        public static string cErrNewRecord {
            get {
                return ResourceManager.GetString("cErrNewRecord", resourceCulture);
            }
        }
        
        public static string cErrNewUser {
            get {
                return ResourceManager.GetString("cErrNewUser", resourceCulture);
            }
        }
        
        public static string cErrNoDataRecalc {
            get {
                return ResourceManager.GetString("cErrNoDataRecalc", resourceCulture);
            }
        }
        
        public static string cErrNoFiderForLink {
            get {
                return ResourceManager.GetString("cErrNoFiderForLink", resourceCulture);
            }
        }
        
        public static string cErrNoMeterDel {
            get {
                return ResourceManager.GetString("cErrNoMeterDel", resourceCulture);
            }
        }
        
        public static string cErrNoMeterEdit {
            get {
                return ResourceManager.GetString("cErrNoMeterEdit", resourceCulture);
            }
        }
        
        public static string cErrNotEditParamZone {
            get {
                return ResourceManager.GetString("cErrNotEditParamZone", resourceCulture);
            }
        }
        
        public static string cErrOpenFile {
            get {
                return ResourceManager.GetString("cErrOpenFile", resourceCulture);
            }
        }
        
        public static string cError {
            get {
                return ResourceManager.GetString("cError", resourceCulture);
            }
        }
        
        public static string cError1 {
            get {
                return ResourceManager.GetString("cError1", resourceCulture);
            }
        }
        
        public static string cErrorAnalysisСompensationMeterData {
            get {
                return ResourceManager.GetString("cErrorAnalysisСompensationMeterData", resourceCulture);
            }
        }
        
        public static string cErrorCode {
            get {
                return ResourceManager.GetString("cErrorCode", resourceCulture);
            }
        }
        
        public static string cErrorCommand {
            get {
                return ResourceManager.GetString("cErrorCommand", resourceCulture);
            }
        }
        
        public static string cErrorFromMeter {
            get {
                return ResourceManager.GetString("cErrorFromMeter", resourceCulture);
            }
        }
        
        public static string cErrorGetSerial {
            get {
                return ResourceManager.GetString("cErrorGetSerial", resourceCulture);
            }
        }
        
        public static string cErrorLine {
            get {
                return ResourceManager.GetString("cErrorLine", resourceCulture);
            }
        }
        
        public static string cErrorNum {
            get {
                return ResourceManager.GetString("cErrorNum", resourceCulture);
            }
        }
        
        public static string cErrParamUp {
            get {
                return ResourceManager.GetString("cErrParamUp", resourceCulture);
            }
        }
        
        public static string cErrPict {
            get {
                return ResourceManager.GetString("cErrPict", resourceCulture);
            }
        }
        
        public static string cErrQRemote {
            get {
                return ResourceManager.GetString("cErrQRemote", resourceCulture);
            }
        }
        
        public static string cErrReadArc {
            get {
                return ResourceManager.GetString("cErrReadArc", resourceCulture);
            }
        }
        
        public static string cErrReadField {
            get {
                return ResourceManager.GetString("cErrReadField", resourceCulture);
            }
        }
        
        public static string cErrReading {
            get {
                return ResourceManager.GetString("cErrReading", resourceCulture);
            }
        }
        
        public static string cErrReading1 {
            get {
                return ResourceManager.GetString("cErrReading1", resourceCulture);
            }
        }
        
        public static string cErrReadingAutoCalc {
            get {
                return ResourceManager.GetString("cErrReadingAutoCalc", resourceCulture);
            }
        }
        
        public static string cErrReadKey {
            get {
                return ResourceManager.GetString("cErrReadKey", resourceCulture);
            }
        }
        
        public static string cErrReadVersDB {
            get {
                return ResourceManager.GetString("cErrReadVersDB", resourceCulture);
            }
        }
        
        public static string cErrRecalcData {
            get {
                return ResourceManager.GetString("cErrRecalcData", resourceCulture);
            }
        }
        
        public static string cErrRecCalc {
            get {
                return ResourceManager.GetString("cErrRecCalc", resourceCulture);
            }
        }
        
        public static string cErrRecCalcBegin {
            get {
                return ResourceManager.GetString("cErrRecCalcBegin", resourceCulture);
            }
        }
        
        public static string cErrRecCalcValue {
            get {
                return ResourceManager.GetString("cErrRecCalcValue", resourceCulture);
            }
        }
        
        public static string cErrRemoveMeter {
            get {
                return ResourceManager.GetString("cErrRemoveMeter", resourceCulture);
            }
        }
        
        public static string cErrSaveData {
            get {
                return ResourceManager.GetString("cErrSaveData", resourceCulture);
            }
        }
        
        public static string cErrSaveNedo {
            get {
                return ResourceManager.GetString("cErrSaveNedo", resourceCulture);
            }
        }
        
        public static string cErrSaveTempl {
            get {
                return ResourceManager.GetString("cErrSaveTempl", resourceCulture);
            }
        }
        
        public static string cErrSelect {
            get {
                return ResourceManager.GetString("cErrSelect", resourceCulture);
            }
        }
        
        public static string cErrSelectTask {
            get {
                return ResourceManager.GetString("cErrSelectTask", resourceCulture);
            }
        }
        
        public static string cErrSetupDB {
            get {
                return ResourceManager.GetString("cErrSetupDB", resourceCulture);
            }
        }
        
        public static string cErrStartPort {
            get {
                return ResourceManager.GetString("cErrStartPort", resourceCulture);
            }
        }
        
        public static string cErrStartReadingNotFound {
            get {
                return ResourceManager.GetString("cErrStartReadingNotFound", resourceCulture);
            }
        }
        
        public static string cErrStructFile {
            get {
                return ResourceManager.GetString("cErrStructFile", resourceCulture);
            }
        }
        
        public static string cErrTaskIdent {
            get {
                return ResourceManager.GetString("cErrTaskIdent", resourceCulture);
            }
        }
        
        public static string cErrTypeConn {
            get {
                return ResourceManager.GetString("cErrTypeConn", resourceCulture);
            }
        }
        
        public static string cErrTypeDev {
            get {
                return ResourceManager.GetString("cErrTypeDev", resourceCulture);
            }
        }
        
        public static string cErrTypeMet {
            get {
                return ResourceManager.GetString("cErrTypeMet", resourceCulture);
            }
        }
        
        public static string cErrTypePoint {
            get {
                return ResourceManager.GetString("cErrTypePoint", resourceCulture);
            }
        }
        
        public static string cErrTypeRes {
            get {
                return ResourceManager.GetString("cErrTypeRes", resourceCulture);
            }
        }
        
        public static string cErrUnpossConnDev {
            get {
                return ResourceManager.GetString("cErrUnpossConnDev", resourceCulture);
            }
        }
        
        public static string cErrUpData {
            get {
                return ResourceManager.GetString("cErrUpData", resourceCulture);
            }
        }
        
        public static string cErrUpDB {
            get {
                return ResourceManager.GetString("cErrUpDB", resourceCulture);
            }
        }
        
        public static string cErrUpGraph {
            get {
                return ResourceManager.GetString("cErrUpGraph", resourceCulture);
            }
        }
        
        public static string cErrUpRecord {
            get {
                return ResourceManager.GetString("cErrUpRecord", resourceCulture);
            }
        }
        
        public static string cErrUser {
            get {
                return ResourceManager.GetString("cErrUser", resourceCulture);
            }
        }
        
        public static string cErrVers {
            get {
                return ResourceManager.GetString("cErrVers", resourceCulture);
            }
        }
        
        public static string cErrVers2 {
            get {
                return ResourceManager.GetString("cErrVers2", resourceCulture);
            }
        }
    }
}
