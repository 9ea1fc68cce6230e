namespace ARM.Properties {
    public partial class CommonResource {
        public static string txtDataSource2 {
            get {
                return ResourceManager.GetString("txtDataSource2", resourceCulture);
            }
        }
        public static string txtDataSourceAll {
            get {
                return ResourceManager.GetString("txtDataSourceAll", resourceCulture);
            }
        }
        public static string txtDataSourceAll2 {
            get {
                return ResourceManager.GetString("txtDataSourceAll2", resourceCulture);
            }
        }
        public static string txtDataUpdateOK {
            get {
                return ResourceManager.GetString("txtDataUpdateOK", resourceCulture);
            }
        }
        public static string txtDataWork {
            get {
                return ResourceManager.GetString("txtDataWork", resourceCulture);
            }
        }
        public static string txtDateAct {
            get {
                return ResourceManager.GetString("txtDateAct", resourceCulture);
            }
        }
        public static string txtDatesCompare {
            get {
                return ResourceManager.GetString("txtDatesCompare", resourceCulture);
            }
        }
        public static string txtDay {
            get {
                return ResourceManager.GetString("txtDay", resourceCulture);
            }
        }
        public static string txtDefault {
            get {
                return ResourceManager.GetString("txtDefault", resourceCulture);
            }
        }
        public static string txtDelDataCalc {
            get {
                return ResourceManager.GetString("txtDelDataCalc", resourceCulture);
            }
        }
        public static string txtDelDataMet {
            get {
                return ResourceManager.GetString("txtDelDataMet", resourceCulture);
            }
        }
        public static string txtDelDataShow {
            get {
                return ResourceManager.GetString("txtDelDataShow", resourceCulture);
            }
        }
        public static string txtDelDescrErr {
            get {
                return ResourceManager.GetString("txtDelDescrErr", resourceCulture);
            }
        }
        public static string txtDelDescrErr1 {
            get {
                return ResourceManager.GetString("txtDelDescrErr1", resourceCulture);
            }
        }
        public static string txtDelList {
            get {
                return ResourceManager.GetString("txtDelList", resourceCulture);
            }
        }
        public static string txtDelNode {
            get {
                return ResourceManager.GetString("txtDelNode", resourceCulture);
            }
        }
        public static string txtDelParam {
            get {
                return ResourceManager.GetString("txtDelParam", resourceCulture);
            }
        }
        public static string txtDelTarif {
            get {
                return ResourceManager.GetString("txtDelTarif", resourceCulture);
            }
        }
        public static string txtDelTempl {
            get {
                return ResourceManager.GetString("txtDelTempl", resourceCulture);
            }
        }
        public static string txtDemo {
            get {
                return ResourceManager.GetString("txtDemo", resourceCulture);
            }
        }
        public static string txtDetails {
            get {
                return ResourceManager.GetString("txtDetails", resourceCulture);
            }
        }
        public static string txtDetPay {
            get {
                return ResourceManager.GetString("txtDetPay", resourceCulture);
            }
        }
        public static string txtDiff {
            get {
                return ResourceManager.GetString("txtDiff", resourceCulture);
            }
        }
        public static string txtDispl {
            get {
                return ResourceManager.GetString("txtDispl", resourceCulture);
            }
        }
        public static string txtDispl0 {
            get {
                return ResourceManager.GetString("txtDispl0", resourceCulture);
            }
        }
        public static string txtDispl1 {
            get {
                return ResourceManager.GetString("txtDispl1", resourceCulture);
            }
        }
        public static string txtDispl2 {
            get {
                return ResourceManager.GetString("txtDispl2", resourceCulture);
            }
        }
        public static string txtDispl3 {
            get {
                return ResourceManager.GetString("txtDispl3", resourceCulture);
            }
        }
        public static string txtDispl4 {
            get {
                return ResourceManager.GetString("txtDispl4", resourceCulture);
            }
        }
        public static string txtDispl5 {
            get {
                return ResourceManager.GetString("txtDispl5", resourceCulture);
            }
        }
        public static string txtDistrib {
            get {
                return ResourceManager.GetString("txtDistrib", resourceCulture);
            }
        }
        public static string txtDiv {
            get {
                return ResourceManager.GetString("txtDiv", resourceCulture);
            }
        }
        public static string txtDoc {
            get {
                return ResourceManager.GetString("txtDoc", resourceCulture);
            }
        }
        public static string txtDoCorrectForecast {
            get {
                return ResourceManager.GetString("txtDoCorrectForecast", resourceCulture);
            }
        }
        public static string txtDocument {
            get {
                return ResourceManager.GetString("txtDocument", resourceCulture);
            }
        }
        public static string txtDogD1 {
            get {
                return ResourceManager.GetString("txtDogD1", resourceCulture);
            }
        }
        public static string txtDogD2 {
            get {
                return ResourceManager.GetString("txtDogD2", resourceCulture);
            }
        }
        public static string txtDogD3 {
            get {
                return ResourceManager.GetString("txtDogD3", resourceCulture);
            }
        }
        public static string txtDogNum {
            get {
                return ResourceManager.GetString("txtDogNum", resourceCulture);
            }
        }
        public static string txtDomenAD {
            get {
                return ResourceManager.GetString("txtDomenAD", resourceCulture);
            }
        }
        public static string txtDoParamSet {
            get {
                return ResourceManager.GetString("txtDoParamSet", resourceCulture);
            }
        }
        public static string txtDPay {
            get {
                return ResourceManager.GetString("txtDPay", resourceCulture);
            }
        }
        public static string txtDPayPlan {
            get {
                return ResourceManager.GetString("txtDPayPlan", resourceCulture);
            }
        }
        public static string txtEditAct {
            get {
                return ResourceManager.GetString("txtEditAct", resourceCulture);
            }
        }
        public static string txtEditBill {
            get {
                return ResourceManager.GetString("txtEditBill", resourceCulture);
            }
        }
        public static string txtEditCalcGr {
            get {
                return ResourceManager.GetString("txtEditCalcGr", resourceCulture);
            }
        }
        public static string txtEditCalcPar {
            get {
                return ResourceManager.GetString("txtEditCalcPar", resourceCulture);
            }
        }
        public static string txtEditLoss {
            get {
                return ResourceManager.GetString("txtEditLoss", resourceCulture);
            }
        }
        public static string txtEditManualUnbalance {
            get {
                return ResourceManager.GetString("txtEditManualUnbalance", resourceCulture);
            }
        }
        public static string txtEditObjGr {
            get {
                return ResourceManager.GetString("txtEditObjGr", resourceCulture);
            }
        }
        public static string txtEditTarPar {
            get {
                return ResourceManager.GetString("txtEditTarPar", resourceCulture);
            }
        }
        public static string txtEditZone {
            get {
                return ResourceManager.GetString("txtEditZone", resourceCulture);
            }
        }
        public static string txtEDRPOU {
            get {
                return ResourceManager.GetString("txtEDRPOU", resourceCulture);
            }
        }
        public static string txtElse {
            get {
                return ResourceManager.GetString("txtElse", resourceCulture);
            }
        }
        public static string txtEmail {
            get {
                return ResourceManager.GetString("txtEmail", resourceCulture);
            }
        }
        public static string txtEqually {
            get {
                return ResourceManager.GetString("txtEqually", resourceCulture);
            }
        }
        public static string txtErrAddDev {
            get {
                return ResourceManager.GetString("txtErrAddDev", resourceCulture);
            }
        }
        public static string txtErrAddFider {
            get {
                return ResourceManager.GetString("txtErrAddFider", resourceCulture);
            }
        }
        public static string txtErrAddGroup {
            get {
                return ResourceManager.GetString("txtErrAddGroup", resourceCulture);
            }
        }
        public static string txtErrAddMet {
            get {
                return ResourceManager.GetString("txtErrAddMet", resourceCulture);
            }
        }
        public static string txtErrAddPostgres {
            get {
                return ResourceManager.GetString("txtErrAddPostgres", resourceCulture);
            }
        }
        public static string txtErrAddSutType {
            get {
                return ResourceManager.GetString("txtErrAddSutType", resourceCulture);
            }
        }
        public static string txtErrAddSZ {
            get {
                return ResourceManager.GetString("txtErrAddSZ", resourceCulture);
            }
        }
        public static string txtErrAddUser {
            get {
                return ResourceManager.GetString("txtErrAddUser", resourceCulture);
            }
        }
        public static string txtErrAddZone {
            get {
                return ResourceManager.GetString("txtErrAddZone", resourceCulture);
            }
        }
        public static string txtErrChangeGroup {
            get {
                return ResourceManager.GetString("txtErrChangeGroup", resourceCulture);
            }
        }
        public static string txtErrChangeList {
            get {
                return ResourceManager.GetString("txtErrChangeList", resourceCulture);
            }
        }
        public static string txtErrChangeSZ {
            get {
                return ResourceManager.GetString("txtErrChangeSZ", resourceCulture);
            }
        }
        public static string txtErrChGr {
            get {
                return ResourceManager.GetString("txtErrChGr", resourceCulture);
            }
        }
        public static string txtErrConnUSPD {
            get {
                return ResourceManager.GetString("txtErrConnUSPD", resourceCulture);
            }
        }
        public static string txtErrCreateGroups {
            get {
                return ResourceManager.GetString("txtErrCreateGroups", resourceCulture);
            }
        }
        public static string txtErrDataMeter {
            get {
                return ResourceManager.GetString("txtErrDataMeter", resourceCulture);
            }
        }
        public static string txtErrDelMeter {
            get {
                return ResourceManager.GetString("txtErrDelMeter", resourceCulture);
            }
        }
        public static string txtErrDelPoint {
            get {
                return ResourceManager.GetString("txtErrDelPoint", resourceCulture);
            }
        }
        public static string txtErrDelRecord {
            get {
                return ResourceManager.GetString("txtErrDelRecord", resourceCulture);
            }
        }
        public static string txtErrDelSeason {
            get {
                return ResourceManager.GetString("txtErrDelSeason", resourceCulture);
            }
        }
        public static string txtErrDelSetSut {
            get {
                return ResourceManager.GetString("txtErrDelSetSut", resourceCulture);
            }
        }
        public static string txtErrDelSetZone {
            get {
                return ResourceManager.GetString("txtErrDelSetZone", resourceCulture);
            }
        }
        public static string txtErrDelUseSeason {
            get {
                return ResourceManager.GetString("txtErrDelUseSeason", resourceCulture);
            }
        }
        public static string txtErrDelUseZone {
            get {
                return ResourceManager.GetString("txtErrDelUseZone", resourceCulture);
            }
        }
        public static string txtErrDelZone {
            get {
                return ResourceManager.GetString("txtErrDelZone", resourceCulture);
            }
        }
        public static string txtErrDirContent {
            get {
                return ResourceManager.GetString("txtErrDirContent", resourceCulture);
            }
        }
        public static string txtErrDiscript {
            get {
                return ResourceManager.GetString("txtErrDiscript", resourceCulture);
            }
        }
        public static string txtErrEdit {
            get {
                return ResourceManager.GetString("txtErrEdit", resourceCulture);
            }
        }
        public static string txtErrEdit2 {
            get {
                return ResourceManager.GetString("txtErrEdit2", resourceCulture);
            }
        }
        public static string txtErrEditSutType {
            get {
                return ResourceManager.GetString("txtErrEditSutType", resourceCulture);
            }
        }
        public static string txtErrEditUser {
            get {
                return ResourceManager.GetString("txtErrEditUser", resourceCulture);
            }
        }
        public static string txtErrFider {
            get {
                return ResourceManager.GetString("txtErrFider", resourceCulture);
            }
        }
        public static string txtErrInform {
            get {
                return ResourceManager.GetString("txtErrInform", resourceCulture);
            }
        }
        public static string txtErrInformDel {
            get {
                return ResourceManager.GetString("txtErrInformDel", resourceCulture);
            }
        }
        public static string txtErrorEdit {
            get {
                return ResourceManager.GetString("txtErrorEdit", resourceCulture);
            }
        }
        public static string txtErrorInsert {
            get {
                return ResourceManager.GetString("txtErrorInsert", resourceCulture);
            }
        }
        public static string txtErrorInsertGr {
            get {
                return ResourceManager.GetString("txtErrorInsertGr", resourceCulture);
            }
        }
        public static string txtErrorReplaceSH {
            get {
                return ResourceManager.GetString("txtErrorReplaceSH", resourceCulture);
            }
        }
        public static string txtErrorSave {
            get {
                return ResourceManager.GetString("txtErrorSave", resourceCulture);
            }
        }
        public static string txtErrorUpdate {
            get {
                return ResourceManager.GetString("txtErrorUpdate", resourceCulture);
            }
        }
        public static string txtErrReadBD {
            get {
                return ResourceManager.GetString("txtErrReadBD", resourceCulture);
            }
        }
        public static string txtErrRemoteTask {
            get {
                return ResourceManager.GetString("txtErrRemoteTask", resourceCulture);
            }
        }
        public static string txtErrSerNum {
            get {
                return ResourceManager.GetString("txtErrSerNum", resourceCulture);
            }
        }
        public static string txtErrSetObj {
            get {
                return ResourceManager.GetString("txtErrSetObj", resourceCulture);
            }
        }
        public static string txtErrUpParMet {
            get {
                return ResourceManager.GetString("txtErrUpParMet", resourceCulture);
            }
        }
        public static string txtErrUpParUSPD {
            get {
                return ResourceManager.GetString("txtErrUpParUSPD", resourceCulture);
            }
        }
        public static string txtEsitSeason {
            get {
                return ResourceManager.GetString("txtEsitSeason", resourceCulture);
            }
        }
        public static string txtFeeder {
            get {
                return ResourceManager.GetString("txtFeeder", resourceCulture);
            }
        }
        public static string txtFieldEmpty1 {
            get {
                return ResourceManager.GetString("txtFieldEmpty1", resourceCulture);
            }
        }
        public static string txtFieldEmpty2 {
            get {
                return ResourceManager.GetString("txtFieldEmpty2", resourceCulture);
            }
        }
        public static string txtFieldEmpty3 {
            get {
                return ResourceManager.GetString("txtFieldEmpty3", resourceCulture);
            }
        }
        public static string txtFieldEmpty4 {
            get {
                return ResourceManager.GetString("txtFieldEmpty4", resourceCulture);
            }
        }
        public static string txtFindReqUpdate {
            get {
                return ResourceManager.GetString("txtFindReqUpdate", resourceCulture);
            }
        }
        public static string txtFineDop {
            get {
                return ResourceManager.GetString("txtFineDop", resourceCulture);
            }
        }
        public static string txtFineMain {
            get {
                return ResourceManager.GetString("txtFineMain", resourceCulture);
            }
        }
        public static string txtFinishAutoSendMaket {
            get {
                return ResourceManager.GetString("txtFinishAutoSendMaket", resourceCulture);
            }
        }
        public static string txtFinishCorrect {
            get {
                return ResourceManager.GetString("txtFinishCorrect", resourceCulture);
            }
        }
        public static string txtFinishPay {
            get {
                return ResourceManager.GetString("txtFinishPay", resourceCulture);
            }
        }
        public static string txtFioD1 {
            get {
                return ResourceManager.GetString("txtFioD1", resourceCulture);
            }
        }
        public static string txtFioD2 {
            get {
                return ResourceManager.GetString("txtFioD2", resourceCulture);
            }
        }
        public static string txtFioE1 {
            get {
                return ResourceManager.GetString("txtFioE1", resourceCulture);
            }
        }
        public static string txtFirmType {
            get {
                return ResourceManager.GetString("txtFirmType", resourceCulture);
            }
        }
        public static string txtFirstReq {
            get {
                return ResourceManager.GetString("txtFirstReq", resourceCulture);
            }
        }
        public static string txtFormatD {
            get {
                return ResourceManager.GetString("txtFormatD", resourceCulture);
            }
        }
        public static string txtFormEditor {
            get {
                return ResourceManager.GetString("txtFormEditor", resourceCulture);
            }
        }
        public static string txtFormInter {
            get {
                return ResourceManager.GetString("txtFormInter", resourceCulture);
            }
        }
        public static string txtFormSave {
            get {
                return ResourceManager.GetString("txtFormSave", resourceCulture);
            }
        }
        public static string txtFormula {
            get {
                return ResourceManager.GetString("txtFormula", resourceCulture);
            }
        }
        public static string txtFullAddr {
            get {
                return ResourceManager.GetString("txtFullAddr", resourceCulture);
            }
        }
        public static string txtFullDay {
            get {
                return ResourceManager.GetString("txtFullDay", resourceCulture);
            }
        }
        public static string txtFullInform {
            get {
                return ResourceManager.GetString("txtFullInform", resourceCulture);
            }
        }
        public static string txtFullName {
            get {
                return ResourceManager.GetString("txtFullName", resourceCulture);
            }
        }
        public static string txtFullUrAddr {
            get {
                return ResourceManager.GetString("txtFullUrAddr", resourceCulture);
            }
        }
        public static string txtGetAutent {
            get {
                return ResourceManager.GetString("txtGetAutent", resourceCulture);
            }
        }
        public static string txtGetPointSMS {
            get {
                return ResourceManager.GetString("txtGetPointSMS", resourceCulture);
            }
        }
        public static string txtGetReqUpdate {
            get {
                return ResourceManager.GetString("txtGetReqUpdate", resourceCulture);
            }
        }
        public static string txtGetReqUpdate1 {
            get {
                return ResourceManager.GetString("txtGetReqUpdate1", resourceCulture);
            }
        }
        public static string txtGetReqUpdate2 {
            get {
                return ResourceManager.GetString("txtGetReqUpdate2", resourceCulture);
            }
        }
        public static string txtGraphForm {
            get {
                return ResourceManager.GetString("txtGraphForm", resourceCulture);
            }
        }
        public static string txtGrdItog {
            get {
                return ResourceManager.GetString("txtGrdItog", resourceCulture);
            }
        }
        public static string txtGRN {
            get {
                return ResourceManager.GetString("txtGRN", resourceCulture);
            }
        }
        public static string txtGrTitle {
            get {
                return ResourceManager.GetString("txtGrTitle", resourceCulture);
            }
        }
        public static string txtHaspServ {
            get {
                return ResourceManager.GetString("txtHaspServ", resourceCulture);
            }
        }
        public static string txtIF {
            get {
                return ResourceManager.GetString("txtIF", resourceCulture);
            }
        }
        public static string txtIMAP {
            get {
                return ResourceManager.GetString("txtIMAP", resourceCulture);
            }
        }
        public static string txtIMAP0 {
            get {
                return ResourceManager.GetString("txtIMAP0", resourceCulture);
            }
        }
        public static string txtIndefin {
            get {
                return ResourceManager.GetString("txtIndefin", resourceCulture);
            }
        }
        public static string txtInfoDetail {
            get {
                return ResourceManager.GetString("txtInfoDetail", resourceCulture);
            }
        }
        public static string txtINN {
            get {
                return ResourceManager.GetString("txtINN", resourceCulture);
            }
        }
        public static string txtInputPay {
            get {
                return ResourceManager.GetString("txtInputPay", resourceCulture);
            }
        }
        public static string txtInputSZ {
            get {
                return ResourceManager.GetString("txtInputSZ", resourceCulture);
            }
        }
        public static string txtInputZone {
            get {
                return ResourceManager.GetString("txtInputZone", resourceCulture);
            }
        }
        public static string txtInspector {
            get {
                return ResourceManager.GetString("txtInspector", resourceCulture);
            }
        }
        public static string txtIsFullDay {
            get {
                return ResourceManager.GetString("txtIsFullDay", resourceCulture);
            }
        }
        public static string txtIsLastValDay {
            get {
                return ResourceManager.GetString("txtIsLastValDay", resourceCulture);
            }
        }
        public static string txtKodCom {
            get {
                return ResourceManager.GetString("txtKodCom", resourceCulture);
            }
        }
        public static string txtKol {
            get {
                return ResourceManager.GetString("txtKol", resourceCulture);
            }
        }
        public static string txtLastPokaz {
            get {
                return ResourceManager.GetString("txtLastPokaz", resourceCulture);
            }
        }
        public static string txtLastUp {
            get {
                return ResourceManager.GetString("txtLastUp", resourceCulture);
            }
        }
        public static string txtLastVol {
            get {
                return ResourceManager.GetString("txtLastVol", resourceCulture);
            }
        }
        public static string txtLastVol2 {
            get {
                return ResourceManager.GetString("txtLastVol2", resourceCulture);
            }
        }
        public static string txtLevel {
            get {
                return ResourceManager.GetString("txtLevel", resourceCulture);
            }
        }
        public static string txtLimit1 {
            get {
                return ResourceManager.GetString("txtLimit1", resourceCulture);
            }
        }
        public static string txtLimit2 {
            get {
                return ResourceManager.GetString("txtLimit2", resourceCulture);
            }
        }
        public static string txtLinksMeter {
            get {
                return ResourceManager.GetString("txtLinksMeter", resourceCulture);
            }
        }
        public static string txtListTab {
            get {
                return ResourceManager.GetString("txtListTab", resourceCulture);
            }
        }
        public static string txtLogForm {
            get {
                return ResourceManager.GetString("txtLogForm", resourceCulture);
            }
        }
        public static string txtLoss {
            get {
                return ResourceManager.GetString("txtLoss", resourceCulture);
            }
        }
        public static string txtLossDel {
            get {
                return ResourceManager.GetString("txtLossDel", resourceCulture);
            }
        }
        public static string txtMaketDel {
            get {
                return ResourceManager.GetString("txtMaketDel", resourceCulture);
            }
        }
        public static string txtMaketKodExist {
            get {
                return ResourceManager.GetString("txtMaketKodExist", resourceCulture);
            }
        }
        public static string txtMaketSend {
            get {
                return ResourceManager.GetString("txtMaketSend", resourceCulture);
            }
        }
        public static string txtMaketView {
            get {
                return ResourceManager.GetString("txtMaketView", resourceCulture);
            }
        }
        public static string txtManualMailerRequest {
            get {
                return ResourceManager.GetString("txtManualMailerRequest", resourceCulture);
            }
        }
        public static string txtManualMailerRequestError {
            get {
                return ResourceManager.GetString("txtManualMailerRequestError", resourceCulture);
            }
        }
        public static string txtMargin {
            get {
                return ResourceManager.GetString("txtMargin", resourceCulture);
            }
        }
        public static string txtMaxLength {
            get {
                return ResourceManager.GetString("txtMaxLength", resourceCulture);
            }
        }
        public static string txtMemberMarket {
            get {
                return ResourceManager.GetString("txtMemberMarket", resourceCulture);
            }
        }
        public static string txtMFO {
            get {
                return ResourceManager.GetString("txtMFO", resourceCulture);
            }
        }
        public static string txtModifMaket {
            get {
                return ResourceManager.GetString("txtModifMaket", resourceCulture);
            }
        }
        public static string txtModifyMaket {
            get {
                return ResourceManager.GetString("txtModifyMaket", resourceCulture);
            }
        }
        public static string txtMohaUSPD {
            get {
                return ResourceManager.GetString("txtMohaUSPD", resourceCulture);
            }
        }
        public static string txtMult {
            get {
                return ResourceManager.GetString("txtMult", resourceCulture);
            }
        }
        public static string txtName {
            get {
                return ResourceManager.GetString("txtName", resourceCulture);
            }
        }
        public static string txtNameCalcGr {
            get {
                return ResourceManager.GetString("txtNameCalcGr", resourceCulture);
            }
        }
        public static string txtNameCalcPar {
            get {
                return ResourceManager.GetString("txtNameCalcPar", resourceCulture);
            }
        }
        public static string txtNameDisbal {
            get {
                return ResourceManager.GetString("txtNameDisbal", resourceCulture);
            }
        }
        public static string txtNameGR {
            get {
                return ResourceManager.GetString("txtNameGR", resourceCulture);
            }
        }
        public static string txtNameTarPar {
            get {
                return ResourceManager.GetString("txtNameTarPar", resourceCulture);
            }
        }
        public static string txtNbuRate {
            get {
                return ResourceManager.GetString("txtNbuRate", resourceCulture);
            }
        }
        public static string txtNewCalcGr {
            get {
                return ResourceManager.GetString("txtNewCalcGr", resourceCulture);
            }
        }
        public static string txtNewCalcPar {
            get {
                return ResourceManager.GetString("txtNewCalcPar", resourceCulture);
            }
        }
        public static string txtNewData {
            get {
                return ResourceManager.GetString("txtNewData", resourceCulture);
            }
        }
        public static string txtNewManualUnbalance {
            get {
                return ResourceManager.GetString("txtNewManualUnbalance", resourceCulture);
            }
        }
        public static string txtNewTarPar {
            get {
                return ResourceManager.GetString("txtNewTarPar", resourceCulture);
            }
        }
        public static string txtNoAddParam {
            get {
                return ResourceManager.GetString("txtNoAddParam", resourceCulture);
            }
        }
        public static string txtNoData {
            get {
                return ResourceManager.GetString("txtNoData", resourceCulture);
            }
        }
        public static string txtNoParamMP {
            get {
                return ResourceManager.GetString("txtNoParamMP", resourceCulture);
            }
        }
        public static string txtNoSelSeason {
            get {
                return ResourceManager.GetString("txtNoSelSeason", resourceCulture);
            }
        }
        public static string txtNoSendingData {
            get {
                return ResourceManager.GetString("txtNoSendingData", resourceCulture);
            }
        }
        public static string txtNoStamp {
            get {
                return ResourceManager.GetString("txtNoStamp", resourceCulture);
            }
        }
        public static string txtNotPars {
            get {
                return ResourceManager.GetString("txtNotPars", resourceCulture);
            }
        }
        public static string txtNotSend {
            get {
                return ResourceManager.GetString("txtNotSend", resourceCulture);
            }
        }
        public static string txtNumAct {
            get {
                return ResourceManager.GetString("txtNumAct", resourceCulture);
            }
        }
        public static string txtNumberPort {
            get {
                return ResourceManager.GetString("txtNumberPort", resourceCulture);
            }
        }
        public static string txtNumStr {
            get {
                return ResourceManager.GetString("txtNumStr", resourceCulture);
            }
        }
        public static string txtObj {
            get {
                return ResourceManager.GetString("txtObj", resourceCulture);
            }
        }
        public static string txtObjTypeCom {
            get {
                return ResourceManager.GetString("txtObjTypeCom", resourceCulture);
            }
        }
        public static string txtObjTypeComp {
            get {
                return ResourceManager.GetString("txtObjTypeComp", resourceCulture);
            }
        }
        public static string txtObjTypeConst {
            get {
                return ResourceManager.GetString("txtObjTypeConst", resourceCulture);
            }
        }
        public static string txtObjTypeFunc {
            get {
                return ResourceManager.GetString("txtObjTypeFunc", resourceCulture);
            }
        }
        public static string txtObjTypeKoef {
            get {
                return ResourceManager.GetString("txtObjTypeKoef", resourceCulture);
            }
        }
        public static string txtObjTypeOper {
            get {
                return ResourceManager.GetString("txtObjTypeOper", resourceCulture);
            }
        }
        public static string txtObjTypeSc {
            get {
                return ResourceManager.GetString("txtObjTypeSc", resourceCulture);
            }
        }
        public static string txtOldLogs {
            get {
                return ResourceManager.GetString("txtOldLogs", resourceCulture);
            }
        }
        public static string txtOldRecArc {
            get {
                return ResourceManager.GetString("txtOldRecArc", resourceCulture);
            }
        }
        public static string txtOldRecArcFiles {
            get {
                return ResourceManager.GetString("txtOldRecArcFiles", resourceCulture);
            }
        }
        public static string txtOpen {
            get {
                return ResourceManager.GetString("txtOpen", resourceCulture);
            }
        }
        public static string txtOpenCom {
            get {
                return ResourceManager.GetString("txtOpenCom", resourceCulture);
            }
        }
        public static string txtOper {
            get {
                return ResourceManager.GetString("txtOper", resourceCulture);
            }
        }
        public static string txtOperator {
            get {
                return ResourceManager.GetString("txtOperator", resourceCulture);
            }
        }
        public static string txtOperator2 {
            get {
                return ResourceManager.GetString("txtOperator2", resourceCulture);
            }
        }
        public static string txtOperatorE {
            get {
                return ResourceManager.GetString("txtOperatorE", resourceCulture);
            }
        }
        public static string txtOptions {
            get {
                return ResourceManager.GetString("txtOptions", resourceCulture);
            }
        }
        public static string txtOptionsSys {
            get {
                return ResourceManager.GetString("txtOptionsSys", resourceCulture);
            }
        }
        public static string txtOR {
            get {
                return ResourceManager.GetString("txtOR", resourceCulture);
            }
        }
        public static string txtOrder {
            get {
                return ResourceManager.GetString("txtOrder", resourceCulture);
            }
        }
        public static string txtOwner {
            get {
                return ResourceManager.GetString("txtOwner", resourceCulture);
            }
        }
        public static string txtPay {
            get {
                return ResourceManager.GetString("txtPay", resourceCulture);
            }
        }
        public static string txtPayFine {
            get {
                return ResourceManager.GetString("txtPayFine", resourceCulture);
            }
        }
        public static string txtPeriodCorr {
            get {
                return ResourceManager.GetString("txtPeriodCorr", resourceCulture);
            }
        }
        public static string txtPerson {
            get {
                return ResourceManager.GetString("txtPerson", resourceCulture);
            }
        }
        public static string txtPOP3 {
            get {
                return ResourceManager.GetString("txtPOP3", resourceCulture);
            }
        }
        public static string txtPOP30 {
            get {
                return ResourceManager.GetString("txtPOP30", resourceCulture);
            }
        }
        public static string txtPosada {
            get {
                return ResourceManager.GetString("txtPosada", resourceCulture);
            }
        }
        public static string txtPostach {
            get {
                return ResourceManager.GetString("txtPostach", resourceCulture);
            }
        }
        public static string txtPostach1 {
            get {
                return ResourceManager.GetString("txtPostach1", resourceCulture);
            }
        }
        public static string txtPOW {
            get {
                return ResourceManager.GetString("txtPOW", resourceCulture);
            }
        }
        public static string txtPPKOcod {
            get {
                return ResourceManager.GetString("txtPPKOcod", resourceCulture);
            }
        }
        public static string txtPrecision {
            get {
                return ResourceManager.GetString("txtPrecision", resourceCulture);
            }
        }
        public static string txtPrimData {
            get {
                return ResourceManager.GetString("txtPrimData", resourceCulture);
            }
        }
        public static string txtProcCorr {
            get {
                return ResourceManager.GetString("txtProcCorr", resourceCulture);
            }
        }
        public static string txtReadRelayState {
            get {
                return ResourceManager.GetString("txtReadRelayState", resourceCulture);
            }
        }
        public static string txtReceiveOk {
            get {
                return ResourceManager.GetString("txtReceiveOk", resourceCulture);
            }
        }
        public static string txtRelayState {
            get {
                return ResourceManager.GetString("txtRelayState", resourceCulture);
            }
        }
        public static string txtRepCalcP {
            get {
                return ResourceManager.GetString("txtRepCalcP", resourceCulture);
            }
        }
        public static string txtRepForm {
            get {
                return ResourceManager.GetString("txtRepForm", resourceCulture);
            }
        }
        public static string txtReqDataTask {
            get {
                return ResourceManager.GetString("txtReqDataTask", resourceCulture);
            }
        }
        public static string txtRestoreSh {
            get {
                return ResourceManager.GetString("txtRestoreSh", resourceCulture);
            }
        }
        public static string txtRoleMarket {
            get {
                return ResourceManager.GetString("txtRoleMarket", resourceCulture);
            }
        }
        public static string txtRoot {
            get {
                return ResourceManager.GetString("txtRoot", resourceCulture);
            }
        }
        public static string txtRound1 {
            get {
                return ResourceManager.GetString("txtRound1", resourceCulture);
            }
        }
        public static string txtRound2 {
            get {
                return ResourceManager.GetString("txtRound2", resourceCulture);
            }
        }
        public static string txtRound3 {
            get {
                return ResourceManager.GetString("txtRound3", resourceCulture);
            }
        }
    }
}
