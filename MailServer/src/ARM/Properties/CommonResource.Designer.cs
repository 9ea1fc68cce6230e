namespace ARM.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    public partial class CommonResource {
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Округл. В,кВт3.
        /// </summary>
        public static string txtRoundB {
            get {
                return ResourceManager.GetString("txtRoundB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Округл. М,кВт2.
        /// </summary>
        public static string txtRoundM {
            get {
                return ResourceManager.GetString("txtRoundM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Округл. Мат,кВт.
        /// </summary>
        public static string txtRoundMat {
            get {
                return ResourceManager.GetString("txtRoundMat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Эл.энергия(к оплате]),кВтч.
        /// </summary>
        public static string txtRowPay {
            get {
                return ResourceManager.GetString("txtRowPay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранить.
        /// </summary>
        public static string txtSave {
            get {
                return ResourceManager.GetString("txtSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранить карточку.
        /// </summary>
        public static string txtSaveCard {
            get {
                return ResourceManager.GetString("txtSaveCard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Есть несохраненные данные! Записать?.
        /// </summary>
        public static string txtSaveChange {
            get {
                return ResourceManager.GetString("txtSaveChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на -схема.
        /// </summary>
        public static string txtScheme {
            get {
                return ResourceManager.GetString("txtScheme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите данные на отправку.
        /// </summary>
        public static string txtSelDataSend {
            get {
                return ResourceManager.GetString("txtSelDataSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ВЫБО_Р.
        /// </summary>
        public static string txtSelect {
            get {
                return ResourceManager.GetString("txtSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите дату.
        /// </summary>
        public static string txtSelectDate {
            get {
                return ResourceManager.GetString("txtSelectDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  Выберите интервал.
        /// </summary>
        public static string txtSelectInterval {
            get {
                return ResourceManager.GetString("txtSelectInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите получателя.
        /// </summary>
        public static string txtSelectMaketRecieve {
            get {
                return ResourceManager.GetString("txtSelectMaketRecieve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите группу на которую хотите внести изменения.
        /// </summary>
        public static string txtSelectNode {
            get {
                return ResourceManager.GetString("txtSelectNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите элемент, который хотите сохранить.
        /// </summary>
        public static string txtSelElement {
            get {
                return ResourceManager.GetString("txtSelElement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите транспорт для проверки работоспособности.
        /// </summary>
        public static string txtSelTransport {
            get {
                return ResourceManager.GetString("txtSelTransport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Безвозвратные потери при расчете дисбаланса.
        /// </summary>
        public static string txtSendDisc {
            get {
                return ResourceManager.GetString("txtSendDisc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отправлено.
        /// </summary>
        public static string txtSended {
            get {
                return ResourceManager.GetString("txtSended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отправляется.
        /// </summary>
        public static string txtSending {
            get {
                return ResourceManager.GetString("txtSending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отправка XML данных.
        /// </summary>
        public static string txtSendingData {
            get {
                return ResourceManager.GetString("txtSendingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Транспортная задача УПД отправлена успешно.
        /// </summary>
        public static string txtSendOk {
            get {
                return ResourceManager.GetString("txtSendOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сервер форм не отвечает.
        /// </summary>
        public static string txtServForm {
            get {
                return ResourceManager.GetString("txtServForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалость отправить состояние формы на Сервер форм.
        /// </summary>
        public static string txtServFormErr {
            get {
                return ResourceManager.GetString("txtServFormErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Состояние формы успешно отправлено на Сервер форм.
        /// </summary>
        public static string txtServFormOk {
            get {
                return ResourceManager.GetString("txtServFormOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Серверы маькетов не отвечают.
        /// </summary>
        public static string txtServMaketNotAnsw {
            get {
                return ResourceManager.GetString("txtServMaketNotAnsw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройка базы данных....
        /// </summary>
        public static string txtSetBD {
            get {
                return ResourceManager.GetString("txtSetBD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Смена языка интерфейса.
        /// </summary>
        public static string txtSetDbLang {
            get {
                return ResourceManager.GetString("txtSetDbLang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Введите новое значение параметра.
        /// </summary>
        public static string txtSetNewParamVal {
            get {
                return ResourceManager.GetString("txtSetNewParamVal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнена установка нового значения для всех выбранных фидеров.
        /// </summary>
        public static string txtSetNewParamValOk {
            get {
                return ResourceManager.GetString("txtSetNewParamValOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вам нужно выбрать необходимые параметры перед выполением установки.
        /// </summary>
        public static string txtSetNewParamValSelect {
            get {
                return ResourceManager.GetString("txtSetNewParamValSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на У выбранных фидеров установить-.
        /// </summary>
        public static string txtSetParamFider {
            get {
                return ResourceManager.GetString("txtSetParamFider", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать-.
        /// </summary>
        public static string txtShowET {
            get {
                return ResourceManager.GetString("txtShowET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показать панель выбора форм отчетов.
        /// </summary>
        public static string txtShowPanForms {
            get {
                return ResourceManager.GetString("txtShowPanForms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Уважаемые партнеры!
        ///
        ///Мы рады сообщить, что площадка приступила к обработке заявок на подключение к торговой системе по электроэнергии на сутки вперед. Это позитивный шаг на пути дальнейшего развития площадки и расширения бизнеса наших текущих и потенциальных партнеров.
        ///
        ///Процесс проверки заявок проводится в соответствии с принципами открытости, прозрачности и недискриминации и включает следующие основные этапы:
        ///
        ///1. Подписание договора на техническое обслуживание (ссылка)..
        /// </summary>
        public static string txtSigLetterBodyRenewed {
            get {
                return ResourceManager.GetString("txtSigLetterBodyRenewed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Уважаемые партнеры!
        ///
        ///Ждем вашу заявку на возобновление участия в торгах на Рынке на сутки вперед площадки!.
        /// </summary>
        public static string txtSigLetterBodyStopped {
            get {
                return ResourceManager.GetString("txtSigLetterBodyStopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Уважаемые партнеры!
        ///
        ///Приглашаем вас к участию в торгах на Рынке на сутки вперед площадки.
        ///
        ///Для подключения необходимо предоставить следующие документы:
        ///1. Всю техническую документацию (ссылка): пакет документов по измерительным трансформаторам
        ///и счетчикам электрической энергии Инструкция по действиям участников ФОРУЭ, 
        ///необходимо обратиться к отделению сбыта розничным потребителям для создания электронного договора на техническое обслуживание и заполнения электронных форм 
        ///в разделе «таблицы».
        ///  
        ///2. Решение об использовании квалифицированной э [остальной текст был обрезан]&quot;;.
        /// </summary>
        public static string txtSigLetterBodyUnlunched {
            get {
                return ResourceManager.GetString("txtSigLetterBodyUnlunched", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Команда площадки.
        /// </summary>
        public static string txtSigLetterSector {
            get {
                return ResourceManager.GetString("txtSigLetterSector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Возобновление участия Розничного рынка электроэнергии.
        /// </summary>
        public static string txtSigLetterSubjRenewed {
            get {
                return ResourceManager.GetString("txtSigLetterSubjRenewed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Возобновление участия Розничного рынка электроэнергии.
        /// </summary>
        public static string txtSigLetterSubjStopped {
            get {
                return ResourceManager.GetString("txtSigLetterSubjStopped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тендеры по электроэнергии на розничном рынке.
        /// </summary>
        public static string txtSigLetterSubjUnlunched {
            get {
                return ResourceManager.GetString("txtSigLetterSubjUnlunched", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  Подписать как.
        /// </summary>
        public static string txtSignAs {
            get {
                return ResourceManager.GetString("txtSignAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Действителен до.
        /// </summary>
        public static string txtSignD {
            get {
                return ResourceManager.GetString("txtSignD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подписать.
        /// </summary>
        public static string txtSignP {
            get {
                return ResourceManager.GetString("txtSignP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на СМС.
        /// </summary>
        public static string txtSMS {
            get {
                return ResourceManager.GetString("txtSMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Email для передачи данных (SMTP).
        /// </summary>
        public static string txtSMTP {
            get {
                return ResourceManager.GetString("txtSMTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Cерийный номер на ID счетчика.
        /// </summary>
        public static string txtSNtoID {
            get {
                return ResourceManager.GetString("txtSNtoID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Особая отправка.
        /// </summary>
        public static string txtSpecSend {
            get {
                return ResourceManager.GetString("txtSpecSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Округл. квадр.,кВт.
        /// </summary>
        public static string txtSQRT {
            get {
                return ResourceManager.GetString("txtSQRT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Автоматическая отправки маркетов включена.
        /// </summary>
        public static string txtStartAutoSendMaket {
            get {
                return ResourceManager.GetString("txtStartAutoSendMaket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Системная автоматическая отправка маркетов.
        /// </summary>
        public static string txtStartAutoSystemSendMaket {
            get {
                return ResourceManager.GetString("txtStartAutoSystemSendMaket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата начала.
        /// </summary>
        public static string txtStartDate {
            get {
                return ResourceManager.GetString("txtStartDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ..
        /// </summary>
        public static string txtStat {
            get {
                return ResourceManager.GetString("txtStat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные для фидера.
        /// </summary>
        public static string txtStatistic {
            get {
                return ResourceManager.GetString("txtStatistic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Автоматическая отправка маркетов остановлена.
        /// </summary>
        public static string txtStopAutoSendMaket {
            get {
                return ResourceManager.GetString("txtStopAutoSendMaket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Установлена остановка автоматической отправки маркетов.
        /// </summary>
        public static string txtStopAutoSendMaketConsole {
            get {
                return ResourceManager.GetString("txtStopAutoSendMaketConsole", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Смена языка произведена успешно. Измения вступят в силу после отключения-включения программы.
        /// </summary>
        public static string txtSuccessSetDbLang {
            get {
                return ResourceManager.GetString("txtSuccessSetDbLang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Электроэнергия из ЕСКУЭ.
        /// </summary>
        public static string txtTable {
            get {
                return ResourceManager.GetString("txtTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение дельты метрологического счетчика.
        /// </summary>
        public static string txtTar1 {
            get {
                return ResourceManager.GetString("txtTar1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Значение дельты расчетного счетчика.
        /// </summary>
        public static string txtTar2 {
            get {
                return ResourceManager.GetString("txtTar2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Диапазон дельты.
        /// </summary>
        public static string txtTar3 {
            get {
                return ResourceManager.GetString("txtTar3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тарифный план.
        /// </summary>
        public static string txtTarifPlan {
            get {
                return ResourceManager.GetString("txtTarifPlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Транспортная задача УПД обработана.
        /// </summary>
        public static string txtTaskFinish {
            get {
                return ResourceManager.GetString("txtTaskFinish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Это единственная транспортная задача для группы УПД и будет обработана. Удалить невозможно.
        /// </summary>
        public static string txtTaskNotDel {
            get {
                return ResourceManager.GetString("txtTaskNotDel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тех. учет.
        /// </summary>
        public static string txtTechAcc {
            get {
                return ResourceManager.GetString("txtTechAcc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Телефон для передачи данных (SMS).
        /// </summary>
        public static string txtTelefon {
            get {
                return ResourceManager.GetString("txtTelefon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер телефона (FTP).
        /// </summary>
        public static string txtTelefonE {
            get {
                return ResourceManager.GetString("txtTelefonE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сохранить.
        /// </summary>
        public static string txtTextSave {
            get {
                return ResourceManager.GetString("txtTextSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Время.
        /// </summary>
        public static string txtTime {
            get {
                return ResourceManager.GetString("txtTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Транспорт работоспособен.
        /// </summary>
        public static string txtTransDS {
            get {
                return ResourceManager.GetString("txtTransDS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Транзит.
        /// </summary>
        public static string txtTransit {
            get {
                return ResourceManager.GetString("txtTransit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вид расчета групповых формул.
        /// </summary>
        public static string txtTypeCalcGr {
            get {
                return ResourceManager.GetString("txtTypeCalcGr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вид расчета параметров.
        /// </summary>
        public static string txtTypeCalcPar {
            get {
                return ResourceManager.GetString("txtTypeCalcPar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Включая дисбаланс.
        /// </summary>
        public static string txtTypeDisbal {
            get {
                return ResourceManager.GetString("txtTypeDisbal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные об счете не будут переданы в розничную компанию.
        /// </summary>
        public static string txtUncheckBillSend {
            get {
                return ResourceManager.GetString("txtUncheckBillSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Использовать ,"~,#,&amp; и *..
        /// </summary>
        public static string txtUseMetaSymbol {
            get {
                return ResourceManager.GetString("txtUseMetaSymbol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на НачПК,кВт.
        /// </summary>
        public static string txtVal {
            get {
                return ResourceManager.GetString("txtVal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прибор учета.
        /// </summary>
        public static string txtVocabTypeDev {
            get {
                return ResourceManager.GetString("txtVocabTypeDev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Справочник типов счетов.
        /// </summary>
        public static string txtVocBillType {
            get {
                return ResourceManager.GetString("txtVocBillType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Менеджеры.
        /// </summary>
        public static string txtVocManager {
            get {
                return ResourceManager.GetString("txtVocManager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Справочник тарифных планов.
        /// </summary>
        public static string txtVocTar {
            get {
                return ResourceManager.GetString("txtVocTar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пока/час,кВтч.
        /// </summary>
        public static string txtVol1 {
            get {
                return ResourceManager.GetString("txtVol1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные для биллинга,кВтч.
        /// </summary>
        public static string txtVol2 {
            get {
                return ResourceManager.GetString("txtVol2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Предыдущее_текущее.
        /// </summary>
        public static string txtVolCons {
            get {
                return ResourceManager.GetString("txtVolCons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сумма докомпенсаций за потребление.
        /// </summary>
        public static string txtVolCorrCur {
            get {
                return ResourceManager.GetString("txtVolCorrCur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сумма докомпенсаций за потребление).
        /// </summary>
        public static string txtVolCorrPrev {
            get {
                return ResourceManager.GetString("txtVolCorrPrev", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Заявлено),кВт.
        /// </summary>
        public static string txtVolDeclared {
            get {
                return ResourceManager.GetString("txtVolDeclared", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на КонПК,кВт.
        /// </summary>
        public static string txtVolFakt {
            get {
                return ResourceManager.GetString("txtVolFakt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Превышено).
        /// </summary>
        public static string txtVolPay {
            get {
                return ResourceManager.GetString("txtVolPay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пока/ночь,кВтч.
        /// </summary>
        public static string txtVolumeCur {
            get {
                return ResourceManager.GetString("txtVolumeCur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные для биллинга,кВтч.
        /// </summary>
        public static string txtVolumeCur2 {
            get {
                return ResourceManager.GetString("txtVolumeCur2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Web сервер.
        /// </summary>
        public static string txtWeb {
            get {
                return ResourceManager.GetString("txtWeb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Метка для значения потерь.
        /// </summary>
        public static string txtWithLoss {
            get {
                return ResourceManager.GetString("txtWithLoss", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Работа с данными.
        /// </summary>
        public static string txtWorkWithData {
            get {
                return ResourceManager.GetString("txtWorkWithData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный формат 309.00 объекта.
        /// </summary>
        public static string txtWrong30900Tag {
            get {
                return ResourceManager.GetString("txtWrong30900Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для тега Дата не верно указанно, тег двнных не будет добавлен, проверьте настройки..
        /// </summary>
        public static string txtWrong30900TagAttributVal {
            get {
                return ResourceManager.GetString("txtWrong30900TagAttributVal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при работе с корректировкой!.
        /// </summary>
        public static string txtWrongCorrect {
            get {
                return ResourceManager.GetString("txtWrongCorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на.
        /// </summary>
        public static string ulMaketManualDataEdit {
            get {
                return ResourceManager.GetString("ulMaketManualDataEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на TreeView будет отображаться только со строкой поиска введенной в Фильтр.
        /// </summary>
        public static string UseFilterTree {
            get {
                return ResourceManager.GetString("UseFilterTree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Использовать импорт по оригинальному номеру.
        /// </summary>
        public static string UseImportByOriginalNum {
            get {
                return ResourceManager.GetString("UseImportByOriginalNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отображать форму ЖУРНАЛ Событий и показывать все сообщения.
        /// </summary>
        public static string UseLogForm {
            get {
                return ResourceManager.GetString("UseLogForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Использовать классический метод поиска по дереву.
        /// </summary>
        public static string UseOldTreeFinder {
            get {
                return ResourceManager.GetString("UseOldTreeFinder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Использовать удаленный запрос:.
        /// </summary>
        public static string useRemoteRequest {
            get {
                return ResourceManager.GetString("useRemoteRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Использовать современный метод поиска по дереву.
        /// </summary>
        public static string UseSpeedTree {
            get {
                return ResourceManager.GetString("UseSpeedTree", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Мигать иконкой в трее при загрузке данных.
        /// </summary>
        public static string useTrayAnimation {
            get {
                return ResourceManager.GetString("useTrayAnimation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Справочник ОСР.
        /// </summary>
        public static string vocOSR {
            get {
                return ResourceManager.GetString("vocOSR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Срок опроса, мин.
        /// </summary>
        public static string vocPollTimeLimit {
            get {
                return ResourceManager.GetString("vocPollTimeLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Справочник ППКО.
        /// </summary>
        public static string vocPPKO {
            get {
                return ResourceManager.GetString("vocPPKO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Справочник мощностей трансформаторов.
        /// </summary>
        public static string vocTransPower {
            get {
                return ResourceManager.GetString("vocTransPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Справочник напряжений трансформаторов.
        /// </summary>
        public static string vocTransVolt {
            get {
                return ResourceManager.GetString("vocTransVolt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Информация о ключе.
        /// </summary>
        public static string wEcKeyInfo {
            get {
                return ResourceManager.GetString("wEcKeyInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Редактировать электронный ключ.
        /// </summary>
        public static string wEditEcp {
            get {
                return ResourceManager.GetString("wEditEcp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Редактировать тип прибора учета.
        /// </summary>
        public static string wEditMeterType {
            get {
                return ResourceManager.GetString("wEditMeterType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Введите новый электронный ключ.
        /// </summary>
        public static string wEnterEcp {
            get {
                return ResourceManager.GetString("wEnterEcp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Введите путь к временному ключу.
        /// </summary>
        public static string wEnterKeyPath {
            get {
                return ResourceManager.GetString("wEnterKeyPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Редактирование фильтра выборок.
        /// </summary>
        public static string wFilterEditF {
            get {
                return ResourceManager.GetString("wFilterEditF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для выбранной группы зайти в..
        /// </summary>
        public static string wGroupAndAccess {
            get {
                return ResourceManager.GetString("wGroupAndAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Входим в Пользователи из Группы.
        /// </summary>
        public static string wGroupAndUser {
            get {
                return ResourceManager.GetString("wGroupAndUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Электронный ключ.
        /// </summary>
        public static string wKey {
            get {
                return ResourceManager.GetString("wKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание временный ключ защиты будет работать 30 дней. Функционал ограничен!.
        /// </summary>
        public static string wKeyIsTemp30 {
            get {
                return ResourceManager.GetString("wKeyIsTemp30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание есть ограничения для этого ключа.
        /// </summary>
        public static string wKeyModeOnly {
            get {
                return ResourceManager.GetString("wKeyModeOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Электронный ключ успешно создан.
        /// </summary>
        public static string wNewEcp {
            get {
                return ResourceManager.GetString("wNewEcp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на  Создать новый тип прибора учета.
        /// </summary>
        public static string wNewMeterType {
            get {
                return ResourceManager.GetString("wNewMeterType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Путь не найден.
        /// </summary>
        public static string wPathNotFound {
            get {
                return ResourceManager.GetString("wPathNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Смена пароля.
        /// </summary>
        public static string wPwdCh {
            get {
                return ResourceManager.GetString("wPwdCh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пароль успешно изменен!.
        /// </summary>
        public static string wPwdWasCh {
            get {
                return ResourceManager.GetString("wPwdWasCh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Параметры для языка.
        /// </summary>
        public static string wQLang {
            get {
                return ResourceManager.GetString("wQLang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Параметры для всех языков.
        /// </summary>
        public static string wQLangAll {
            get {
                return ResourceManager.GetString("wQLangAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Доступ к этому объекту разрешен только для чтения.
        /// </summary>
        public static string wReadonlyObject {
            get {
                return ResourceManager.GetString("wReadonlyObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Интервал переключения.
        /// </summary>
        public static string writeStateInterval {
            get {
                return ResourceManager.GetString("writeStateInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбрать полный путь к сертификату.
        /// </summary>
        public static string wSelSertPath {
            get {
                return ResourceManager.GetString("wSelSertPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Установка языковых настроек.
        /// </summary>
        public static string wSetLang {
            get {
                return ResourceManager.GetString("wSetLang", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Установка языковых настроек для всех языков.
        /// </summary>
        public static string wSetLangAll {
            get {
                return ResourceManager.GetString("wSetLangAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Настройка параметров ЭЦП.
        /// </summary>
        public static string wSignSettings {
            get {
                return ResourceManager.GetString("wSignSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Временный ключ истек!.
        /// </summary>
        public static string wTempKeyIsLeft {
            get {
                return ResourceManager.GetString("wTempKeyIsLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Применить контроль зон.
        /// </summary>
        public static string ZoneCheck {
            get {
                return ResourceManager.GetString("ZoneCheck", resourceCulture);
            }
        }
    }
}
