namespace ARM.Properties {
    using System;


    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    public partial class CommonResource {

        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос версии.
        /// </summary>
        public static string cVersionRequest {
            get {
                return ResourceManager.GetString("cVersionRequest", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Версия сервиса устарела! Необходимо обновиться.
        /// </summary>
        public static string cVersServ {
            get {
                return ResourceManager.GetString("cVersServ", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Версия сервиса.
        /// </summary>
        public static string cVersService {
            get {
                return ResourceManager.GetString("cVersService", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Тариф.
        /// </summary>
        public static string cViewTarif {
            get {
                return ResourceManager.GetString("cViewTarif", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку с названием компании.
        /// </summary>
        public static string cZalteRia {
            get {
                return ResourceManager.GetString("cZalteRia", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на (Виртуальный).
        /// </summary>
        public static string cVirtual {
            get {
                return ResourceManager.GetString("cVirtual", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Определитель документов.
        /// </summary>
        public static string cVocDoc {
            get {
                return ResourceManager.GetString("cVocDoc", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Хранилище ЭЦП.
        /// </summary>
        public static string cVocECP {
            get {
                return ResourceManager.GetString("cVocECP", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Определитель параметров.
        /// </summary>
        public static string cVocGrParam {
            get {
                return ResourceManager.GetString("cVocGrParam", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Определитель отчетов.
        /// </summary>
        public static string cVocGrRep {
            get {
                return ResourceManager.GetString("cVocGrRep", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Определитель параметра.
        /// </summary>
        public static string cVocParam {
            get {
                return ResourceManager.GetString("cVocParam", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Группы пользователя.
        /// </summary>
        public static string cVocUserGr {
            get {
                return ResourceManager.GetString("cVocUserGr", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Объем.
        /// </summary>
        public static string cVolume {
            get {
                return ResourceManager.GetString("cVolume", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Объем (Ав).
        /// </summary>
        public static string cVolumeAv {
            get {
                return ResourceManager.GetString("cVolumeAv", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Объем (Общий).
        /// </summary>
        public static string cVolumeCommon {
            get {
                return ResourceManager.GetString("cVolumeCommon", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Объем (Корр).
        /// </summary>
        public static string cVolumeKorr {
            get {
                return ResourceManager.GetString("cVolumeKorr", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Объем (Опл).
        /// </summary>
        public static string cVolumePay {
            get {
                return ResourceManager.GetString("cVolumePay", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Объем (Всего).
        /// </summary>
        public static string cVolumeTotal {
            get {
                return ResourceManager.GetString("cVolumeTotal", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Объем всего.
        /// </summary>
        public static string cVolumeTotal1 {
            get {
                return ResourceManager.GetString("cVolumeTotal1", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Вт.
        /// </summary>
        public static string cW {
            get {
                return ResourceManager.GetString("cW", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Вт/Гц.
        /// </summary>
        public static string cW_H {
            get {
                return ResourceManager.GetString("cW_H", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Вт/Гц^2.
        /// </summary>
        public static string cWa {
            get {
                return ResourceManager.GetString("cWa", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Pause before reconnecting....
        /// </summary>
        public static string cWaitBeforeReconect {
            get {
                return ResourceManager.GetString("cWaitBeforeReconect", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос данных....
        /// </summary>
        public static string cWaitData {
            get {
                return ResourceManager.GetString("cWaitData", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ожидание выполнения команды....
        /// </summary>
        public static string cWaitDecision {
            get {
                return ResourceManager.GetString("cWaitDecision", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Таска еще выполняется.
        /// </summary>
        public static string cWaitTask {
            get {
                return ResourceManager.GetString("cWaitTask", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание! Выбран повторно тот же каталог!.
        /// </summary>
        public static string cWarnDoubleDir {
            get {
                return ResourceManager.GetString("cWarnDoubleDir", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание!.
        /// </summary>
        public static string cWarning {
            get {
                return ResourceManager.GetString("cWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание! Вы действительно хотите удалить счет?.
        /// </summary>
        public static string cWarningDelBill {
            get {
                return ResourceManager.GetString("cWarningDelBill", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Данная маска является маской по умолчанию!.
        /// </summary>
        public static string cWarnMaketDefaultMask {
            get {
                return ResourceManager.GetString("cWarnMaketDefaultMask", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменения не сохранены, счетчик не был перенесен.
        /// </summary>
        public static string cWarnMet {
            get {
                return ResourceManager.GetString("cWarnMet", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Метасимвол!.
        /// </summary>
        public static string cWarnMetaSimb {
            get {
                return ResourceManager.GetString("cWarnMetaSimb", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на ^ - метасимвол для start-match. Неправильное использование метасимвола!.
        /// </summary>
        public static string cWarnMetaSimb2 {
            get {
                return ResourceManager.GetString("cWarnMetaSimb2", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание! Задание маски для номера свидетельства является обязательным!.
        /// </summary>
        public static string cWarnNumberMask {
            get {
                return ResourceManager.GetString("cWarnNumberMask", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание! Ошибка в маске счетчика!.
        /// </summary>
        public static string cWarnNumberMask2 {
            get {
                return ResourceManager.GetString("cWarnNumberMask2", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Дирректория не найдена!.
        /// </summary>
        public static string cWarnPath {
            get {
                return ResourceManager.GetString("cWarnPath", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на ЕЯЯШN - не достаточно прав для отправки в УППД.
        /// </summary>
        public static string cWatnUPPDOff {
            get {
                return ResourceManager.GetString("cWatnUPPDOff", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбираемая вами функция выполняет обмен между УППД и вашей локальной базой данных!
        ///Перед выполнением данной функции убедитесь, что ваш Username и Password (указаны слева от кнопки УППД) значатся в списке пользователей УППД..
        /// </summary>
        public static string cWatnUPPDOff2 {
            get {
                return ResourceManager.GetString("cWatnUPPDOff2", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Все файлы (*.*)|*.*.
        /// </summary>
        public static string cWawFile {
            get {
                return ResourceManager.GetString("cWawFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Сделайте выбор.
        /// </summary>
        public static string cWawSelect {
            get {
                return ResourceManager.GetString("cWawSelect", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Вт/Гц^n.
        /// </summary>
        public static string cWb {
            get {
                return ResourceManager.GetString("cWb", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на cos.
        /// </summary>
        public static string cWc {
            get {
                return ResourceManager.GetString("cWc", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на день.
        /// </summary>
        public static string cWDay1 {
            get {
                return ResourceManager.GetString("cWDay1", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на дня.
        /// </summary>
        public static string cWDay2 {
            get {
                return ResourceManager.GetString("cWDay2", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на дней.
        /// </summary>
        public static string cWDay3 {
            get {
                return ResourceManager.GetString("cWDay3", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на дн.
        /// </summary>
        public static string cWDay4 {
            get {
                return ResourceManager.GetString("cWDay4", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на ДН.
        /// </summary>
        public static string cWDay5 {
            get {
                return ResourceManager.GetString("cWDay5", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на дне,дня,дней.
        /// </summary>
        public static string cWDay6 {
            get {
                return ResourceManager.GetString("cWDay6", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на d.
        /// </summary>
        public static string cWDay7 {
            get {
                return ResourceManager.GetString("cWDay7", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Метеопункт.
        /// </summary>
        public static string cWeatherPoint {
            get {
                return ResourceManager.GetString("cWeatherPoint", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос погоды....
        /// </summary>
        public static string cWeatherReq {
            get {
                return ResourceManager.GetString("cWeatherReq", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на День недели.
        /// </summary>
        public static string cWeekDay {
            get {
                return ResourceManager.GetString("cWeekDay", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ширина выделения.
        /// </summary>
        public static string cWidthSelection {
            get {
                return ResourceManager.GetString("cWidthSelection", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Без схемы.
        /// </summary>
        public static string cWithoutScheme {
            get {
                return ResourceManager.GetString("cWithoutScheme", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Без участка.
        /// </summary>
        public static string cWithoutSector {
            get {
                return ResourceManager.GetString("cWithoutSector", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Без НДС.
        /// </summary>
        public static string cWithVAT {
            get {
                return ResourceManager.GetString("cWithVAT", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Работа.
        /// </summary>
        public static string cWork {
            get {
                return ResourceManager.GetString("cWork", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Файл программ.
        /// </summary>
        public static string cWorkFile {
            get {
                return ResourceManager.GetString("cWorkFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Работа запроса ключа....
        /// </summary>
        public static string cWorkKey {
            get {
                return ResourceManager.GetString("cWorkKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Журнал действий.
        /// </summary>
        public static string cWorkLog {
            get {
                return ResourceManager.GetString("cWorkLog", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Работа запроса старого ключа....
        /// </summary>
        public static string cWorkOldKey {
            get {
                return ResourceManager.GetString("cWorkOldKey", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка записи в базу данных....
        /// </summary>
        public static string cWriteDbError {
            get {
                return ResourceManager.GetString("cWriteDbError", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка записи.
        /// </summary>
        public static string cWriteError {
            get {
                return ResourceManager.GetString("cWriteError", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Запись данных счетчика....
        /// </summary>
        public static string cWriteMeterData {
            get {
                return ResourceManager.GetString("cWriteMeterData", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка записи параметров....
        /// </summary>
        public static string cWriteParamError {
            get {
                return ResourceManager.GetString("cWriteParamError", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный ответ.
        /// </summary>
        public static string cWrongAnswer {
            get {
                return ResourceManager.GetString("cWrongAnswer", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не верно указан идентификатор порта!.
        /// </summary>
        public static string cWrongAttributeIdPorts {
            get {
                return ResourceManager.GetString("cWrongAttributeIdPorts", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неправильная конфигурация String.Format входного параметра.
        /// </summary>
        public static string cWrongConfiguration {
            get {
                return ResourceManager.GetString("cWrongConfiguration", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка CRC....
        /// </summary>
        public static string cWrongCrc {
            get {
                return ResourceManager.GetString("cWrongCrc", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка CRC линии!.
        /// </summary>
        public static string cWrongCrcLink {
            get {
                return ResourceManager.GetString("cWrongCrcLink", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверная CRC - повторный запрос.
        /// </summary>
        public static string cWrongCrcRepeat {
            get {
                return ResourceManager.GetString("cWrongCrcRepeat", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный формат запроса!.
        /// </summary>
        public static string cWrongFormatSMS {
            get {
                return ResourceManager.GetString("cWrongFormatSMS", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный интервал!.
        /// </summary>
        public static string cWrongInterval {
            get {
                return ResourceManager.GetString("cWrongInterval", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный интервал.
        /// </summary>
        public static string cWrongInterval2 {
            get {
                return ResourceManager.GetString("cWrongInterval2", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Wrong interval in request!.
        /// </summary>
        public static string cWrongIntervalInRequest {
            get {
                return ResourceManager.GetString("cWrongIntervalInRequest", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный интервал!.
        /// </summary>
        public static string cWrongIterval {
            get {
                return ResourceManager.GetString("cWrongIterval", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный уровень интервала счетчика....
        /// </summary>
        public static string cWrongMeterInterval {
            get {
                return ResourceManager.GetString("cWrongMeterInterval", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный пароль!.
        /// </summary>
        public static string cWrongPassword {
            get {
                return ResourceManager.GetString("cWrongPassword", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный порядковый номер!.
        /// </summary>
        public static string cWrongSerial {
            get {
                return ResourceManager.GetString("cWrongSerial", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный код пользователя.
        /// </summary>
        public static string cWrongUserCode {
            get {
                return ResourceManager.GetString("cWrongUserCode", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на WWW.
        /// </summary>
        public static string cWWW {
            get {
                return ResourceManager.GetString("cWWW", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Год.
        /// </summary>
        public static string cYear {
            get {
                return ResourceManager.GetString("cYear", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Год0.
        /// </summary>
        public static string cYear0 {
            get {
                return ResourceManager.GetString("cYear0", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Год2.
        /// </summary>
        public static string cYear2 {
            get {
                return ResourceManager.GetString("cYear2", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Лет.
        /// </summary>
        public static string cYears {
            get {
                return ResourceManager.GetString("cYears", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Да.
        /// </summary>
        public static string cYes {
            get {
                return ResourceManager.GetString("cYes", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Yesterday.
        /// </summary>
        public static string cYesterday {
            get {
                return ResourceManager.GetString("cYesterday", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Вчера.
        /// </summary>
        public static string cYesterday2 {
            get {
                return ResourceManager.GetString("cYesterday2", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на В ответ от счетчика пришло 0 байт!.
        /// </summary>
        public static string cZeroBytesError {
            get {
                return ResourceManager.GetString("cZeroBytesError", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Зона.
        /// </summary>
        public static string cZone {
            get {
                return ResourceManager.GetString("cZone", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Зоновое деление.
        /// </summary>
        public static string cZoneDivide {
            get {
                return ResourceManager.GetString("cZoneDivide", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Зона &lt;{0}&gt; уже существует!.
        /// </summary>
        public static string CZoneExist {
            get {
                return ResourceManager.GetString("CZoneExist", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Зона суток с интервалом = {0} минут.
        /// </summary>
        public static string cZoneSutMetrages {
            get {
                return ResourceManager.GetString("cZoneSutMetrages", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Есть пропущенные счетчики, компенсация невозможна.
        /// </summary>
        public static string cСompensationDataNotFull {
            get {
                return ResourceManager.GetString("cСompensationDataNotFull", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные компенсации.
        /// </summary>
        public static string cСompensationMeterData {
            get {
                return ResourceManager.GetString("cСompensationMeterData", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Тариф 100 - ошибка в схеме активного.
        /// </summary>
        public static string deep100 {
            get {
                return ResourceManager.GetString("deep100", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Тариф 101 - ошибка в схеме пассивного.
        /// </summary>
        public static string deep101 {
            get {
                return ResourceManager.GetString("deep101", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Тариф 207 - значение тарифа не более 100.00.
        /// </summary>
        public static string deep207 {
            get {
                return ResourceManager.GetString("deep207", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Тариф 208 - значение тарифа не равно 100.00.
        /// </summary>
        public static string deep208 {
            get {
                return ResourceManager.GetString("deep208", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Тариф 378 - слишком длинная строка гибкого тарифа.
        /// </summary>
        public static string deep378 {
            get {
                return ResourceManager.GetString("deep378", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Тариф 98 - ошибка в схеме пассивного.
        /// </summary>
        public static string deep98 {
            get {
                return ResourceManager.GetString("deep98", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Тариф 99 - ошибка в схеме активного.
        /// </summary>
        public static string deep99 {
            get {
                return ResourceManager.GetString("deep99", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить автомат. параметр?.
        /// </summary>
        public static string delMeterAutoParam {
            get {
                return ResourceManager.GetString("delMeterAutoParam", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка удаления автомат. параметра.
        /// </summary>
        public static string delMeterAutoParamErr {
            get {
                return ResourceManager.GetString("delMeterAutoParamErr", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Автомат. параметр для прибора удален.
        /// </summary>
        public static string delMeterAutoParamOK {
            get {
                return ResourceManager.GetString("delMeterAutoParamOK", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Обнаружена ссылка в журнале ТЗ IP.
        /// </summary>
        public static string DetectUrlInLog {
            get {
                return ResourceManager.GetString("DetectUrlInLog", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Проверьте подключение к серверу.
        ///
        ///Закрыть программу?.
        /// </summary>
        public static string dmCantConnect {
            get {
                return ResourceManager.GetString("dmCantConnect", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Потеряно соединение, работа программы невозможна.
        ///
        ///Закрыть программу?.
        /// </summary>
        public static string dmConnectLost {
            get {
                return ResourceManager.GetString("dmConnectLost", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка создания запроса. Данные не загружены.
        /// </summary>
        public static string dmDGr30Error {
            get {
                return ResourceManager.GetString("dmDGr30Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно создать подключение к базе данных, возможно не верно заданы параметры подключения к серверу. Дальнейшая работа невозможна!.
        /// </summary>
        public static string dmNoDBConnecting {
            get {
                return ResourceManager.GetString("dmNoDBConnecting", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при исполнении SQL запроса!.
        /// </summary>
        public static string dmNoExecSQL {
            get {
                return ResourceManager.GetString("dmNoExecSQL", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при заполнении запроса. Не найден SQL!.
        /// </summary>
        public static string dmSQLNotFound {
            get {
                return ResourceManager.GetString("dmSQLNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Потери рассчитаны успешно.
        /// </summary>
        public static string doCalcLoss {
            get {
                return ResourceManager.GetString("doCalcLoss", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрыть форму.
        /// </summary>
        public static string doCloseForm {
            get {
                return ResourceManager.GetString("doCloseForm", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Доп. коеффициенты.
        /// </summary>
        public static string dopKorr {
            get {
                return ResourceManager.GetString("dopKorr", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Д.к1.
        /// </summary>
        public static string dopTarKoef1 {
            get {
                return ResourceManager.GetString("dopTarKoef1", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Д.к2.
        /// </summary>
        public static string dopTarKoef2 {
            get {
                return ResourceManager.GetString("dopTarKoef2", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Д.к3.
        /// </summary>
        public static string dopTarKoef3 {
            get {
                return ResourceManager.GetString("dopTarKoef3", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос параметров.
        /// </summary>
        public static string doRecieve {
            get {
                return ResourceManager.GetString("doRecieve", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Запись.
        /// </summary>
        public static string doSend {
            get {
                return ResourceManager.GetString("doSend", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Счетчик находится в черном списке!.
        /// </summary>
        public static string DstBlackZone {
            get {
                return ResourceManager.GetString("DstBlackZone", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Послед. автоопрос.
        /// </summary>
        public static string dtAutoreadLast {
            get {
                return ResourceManager.GetString("dtAutoreadLast", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Начало.
        /// </summary>
        public static string dtBeg {
            get {
                return ResourceManager.GetString("dtBeg", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Конец.
        /// </summary>
        public static string dtEnd {
            get {
                return ResourceManager.GetString("dtEnd", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Характеристики.
        /// </summary>
        public static string eCharacteristics {
            get {
                return ResourceManager.GetString("eCharacteristics", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Схема.
        /// </summary>
        public static string ecScheme {
            get {
                return ResourceManager.GetString("ecScheme", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Текущие значения.
        /// </summary>
        public static string eCurrentValues {
            get {
                return ResourceManager.GetString("eCurrentValues", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Редактировать конЯЯШнфиг. яейЯШку.
        /// </summary>
        public static string EditConfTreeNode {
            get {
                return ResourceManager.GetString("EditConfTreeNode", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Редактировать КТП.
        /// </summary>
        public static string EditKTPTreeNode {
            get {
                return ResourceManager.GetString("EditKTPTreeNode", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Редактировать сообщение.
        /// </summary>
        public static string EditMessage {
            get {
                return ResourceManager.GetString("EditMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Журналы событий.
        /// </summary>
        public static string eEventsJournals {
            get {
                return ResourceManager.GetString("eEventsJournals", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос значения состояния реле....
        /// </summary>
        public static string eGetRelay {
            get {
                return ResourceManager.GetString("eGetRelay", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос значения порогов напряжения и тока....
        /// </summary>
        public static string eGetThreshold {
            get {
                return ResourceManager.GetString("eGetThreshold", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Групповой просмотр значений.
        /// </summary>
        public static string eGrValues {
            get {
                return ResourceManager.GetString("eGrValues", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка обновления!.
        /// </summary>
        public static string eMeterUpdateEx {
            get {
                return ResourceManager.GetString("eMeterUpdateEx", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Месячные отчеты.
        /// </summary>
        public static string eMohthReports {
            get {
                return ResourceManager.GetString("eMohthReports", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не создан номер акта!.
        /// </summary>
        public static string errActCreate {
            get {
                return ResourceManager.GetString("errActCreate", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при подготовке журнала. Данные не будут доступны!.
        /// </summary>
        public static string errAddDataShow {
            get {
                return ResourceManager.GetString("errAddDataShow", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный адрес отправителя .
        /// </summary>
        public static string errAdressSender {
            get {
                return ResourceManager.GetString("errAdressSender", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный адрес получателя .
        /// </summary>
        public static string errAdtessRecip {
            get {
                return ResourceManager.GetString("errAdtessRecip", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Между коэффициентами разница по датам меньше 7 дней. Для этой территории будет занесен только первый из столкнувшихся коэффициентов!.
        /// </summary>
        public static string errAllDataExists {
            get {
                return ResourceManager.GetString("errAllDataExists", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Архив счетчика удален не полностью!.
        /// </summary>
        public static string errArc {
            get {
                return ResourceManager.GetString("errArc", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка добавления срезов в архив....
        /// </summary>
        public static string errArcRecAdd {
            get {
                return ResourceManager.GetString("errArcRecAdd", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка сохранения срезов в архив....
        /// </summary>
        public static string errArcRecSave {
            get {
                return ResourceManager.GetString("errArcRecSave", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверная аутентификация.
        /// </summary>
        public static string errAutent {
            get {
                return ResourceManager.GetString("errAutent", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Какое-то не большое сообщение.
        /// </summary>
        public static string errBigMessage {
            get {
                return ResourceManager.GetString("errBigMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка смены рабочего каталога.
        /// </summary>
        public static string errChangeDir {
            get {
                return ResourceManager.GetString("errChangeDir", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка изменения режима....
        /// </summary>
        public static string ErrChangeMode {
            get {
                return ResourceManager.GetString("ErrChangeMode", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на При полевой проверке Ацетата нельзя использовать режим программирования.
        /// </summary>
        public static string ErrChangeModeTxt {
            get {
                return ResourceManager.GetString("ErrChangeModeTxt", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Канал <{0}> не найден!.
        /// </summary>
        public static string errChannelNotFound {
            get {
                return ResourceManager.GetString("errChannelNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Транспорт TPP не инициализирован. Выбор доступных устройств невозможен!.
        /// </summary>
        public static string errCheckTransport {
            get {
                return ResourceManager.GetString("errCheckTransport", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Произошла ошибка очистки кэша: "{0}".
        /// </summary>
        public static string errCleanCache {
            get {
                return ResourceManager.GetString("errCleanCache", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Код не может содержать буквы или другие нечисловые символы!.
        /// </summary>
        public static string errCompanyCodeMustBeNumber {
            get {
                return ResourceManager.GetString("errCompanyCodeMustBeNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка подключения к УППД, вероятно указанный логин или/и пароль неверны!.
        /// </summary>
        public static string errConnectUPPD {
            get {
                return ResourceManager.GetString("errConnectUPPD", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Каталог не найден!.
        /// </summary>
        public static string errConsoleCatalog {
            get {
                return ResourceManager.GetString("errConsoleCatalog", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Контрольная дата не найдена!.
        /// </summary>
        public static string errControlDateNotFound {
            get {
                return ResourceManager.GetString("errControlDateNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка преобразования строки в число!.
        /// </summary>
        public static string errConvertToNumber {
            get {
                return ResourceManager.GetString("errConvertToNumber", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно добавить платеж в систему иследующий из файла счет не найден.
        ///Внесение платежа отменено.
        ///Вы можете внести платеж вручную или загрузить счет и выполнить заново загрузку платежей из этого файла..
        /// </summary>
        public static string errCSVBillNotFound {
            get {
                return ResourceManager.GetString("errCSVBillNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно найти компанию-получателя платежа по номеру счета (платежу ставится свободным).
        ///Установите необходимые поля((компания получатель, лицевой счет, счет в системе(при необходимости создания счета укажите также услугу, по которой выставлять счет), установите дату оплаты и удалите комментарий к платежу) и создайте нужный счет, а затем загружаете платежи заново после формирования счета..
        /// </summary>
        public static string errCSVCantFindCompanyWithAcc {
            get {
                return ResourceManager.GetString("errCSVCantFindCompanyWithAcc", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно преобразовать дату оплаты из файла банка..
        /// </summary>
        public static string errCSVCantParseDate {
            get {
                return ResourceManager.GetString("errCSVCantParseDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно определить сумму платежа из файла банка. Возможно неверно указана колонка или неверно указан разделитель разрядов в колонке в настройках форматов файлов банка..
        /// </summary>
        public static string errCSVCantParseSum {
            get {
                return ResourceManager.GetString("errCSVCantParseSum", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно преобразовать время оплаты из файла банка..
        /// </summary>
        public static string errCSVCantParseTime {
            get {
                return ResourceManager.GetString("errCSVCantParseTime", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string errCSVCompanyNotFound {
            get {
                return ResourceManager.GetString("errCSVCompanyNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку.
        /// </summary>
        public static string errCSVDuplicatePayment {
            get {
                return ResourceManager.GetString("errCSVDuplicatePayment", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Формат файла (группа полей и структура) не указаны.
        /// </summary>
        public static string errCSVFormatNotSet {
            get {
                return ResourceManager.GetString("errCSVFormatNotSet", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не заполнены все колонки: (компания-получатель, лицевой счет, сумма платежа, дата оплаты, счет в системе)
        ///Укажите соответствующие колонки в настройках форматов файлов банка..
        /// </summary>
        public static string errCSVNotAllColumnsSet {
            get {
                return ResourceManager.GetString("errCSVNotAllColumnsSet", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Платеж не будет сохранен, но вы можете загрузить этот платеж вручную..
        /// </summary>
        public static string errCSVPaymentWillNotBeSaved {
            get {
                return ResourceManager.GetString("errCSVPaymentWillNotBeSaved", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный формат месяца или года! Счет не создан!.
        ///
        ///Формат: ММ.ГГГГ.
        /// </summary>
        public static string errCSVWrongMonthIndexFormat {
            get {
                return ResourceManager.GetString("errCSVWrongMonthIndexFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Для выбранной территории, счетчика...
        /// </summary>
        public static string errDataMaket {
            get {
                return ResourceManager.GetString("errDataMaket", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на ...уже есть добавленные данные, нажмите "Да", если они Вам не нужны и их можно удалить или "Нет", если эти данные нужны.
        /// </summary>
        public static string errDataMaket2 {
            get {
                return ResourceManager.GetString("errDataMaket2", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не найдены подходящие для заполнения данные. Заполнять будем нулями!.
        /// </summary>
        public static string errDataNullFider {
            get {
                return ResourceManager.GetString("errDataNullFider", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не заполнен источник данных!.
        /// </summary>
        public static string errDataSource {
            get {
                return ResourceManager.GetString("errDataSource", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при удалении данных вызываемых процедурой.
        /// </summary>
        public static string errDelDataShow {
            get {
                return ResourceManager.GetString("errDelDataShow", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Длина строки не равна 32. Недопустимый параметр!.
        /// </summary>
        public static string errDifStr {
            get {
                return ResourceManager.GetString("errDifStr", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка получения имени домена!.
        /// </summary>
        public static string errDomenName {
            get {
                return ResourceManager.GetString("errDomenName", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на DS не найден... can not be cast to ARM.BaseDataSet!...
        /// </summary>
        public static string errDSNotFound {
            get {
                return ResourceManager.GetString("errDSNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка принятия решения о передачи почтовых сообщений. Письмо осталось в папке входящих.
        /// </summary>
        public static string errEmail {
            get {
                return ResourceManager.GetString("errEmail", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при смене состояния письма.
        ///Письмо не удалено из папки входящих!.
        /// </summary>
        public static string errEmail1 {
            get {
                return ResourceManager.GetString("errEmail1", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Тема:.
        /// </summary>
        public static string errEmailTema {
            get {
                return ResourceManager.GetString("errEmailTema", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Текст:.
        /// </summary>
        public static string errEmailText {
            get {
                return ResourceManager.GetString("errEmailText", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка выполнения запроса!.
        /// </summary>
        public static string errErrQuery {
            get {
                return ResourceManager.GetString("errErrQuery", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на У типа территории к которой привязан прибор нет привязки к маске опроса.
        ///Траффик данного прибора не может быть доступен!.
        /// </summary>
        public static string errFiderMaketLink {
            get {
                return ResourceManager.GetString("errFiderMaketLink", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на К фидеру не привязано ни одного счетчика!.
        /// </summary>
        public static string errFiderNoMetter {
            get {
                return ResourceManager.GetString("errFiderNoMetter", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Фидер не обнаружен в базе данных!.
        /// </summary>
        public static string errFiderNotExist {
            get {
                return ResourceManager.GetString("errFiderNotExist", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не верное имя файла! .
        ///
        ///Правильная раскладка : 
        ///ddmmyyyy.ads | ddmmyyyy.rus.
        /// </summary>
        public static string errFileNameAd {
            get {
                return ResourceManager.GetString("errFileNameAd", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Интервал данных источника и заполняемого интервала не совпадают... Импортнуть данные не можем!.
        /// </summary>
        public static string errFillIntervalMismatch {
            get {
                return ResourceManager.GetString("errFillIntervalMismatch", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Для прибора нет данных сечений в базе данных. Нечего заполнять....
        /// </summary>
        public static string errFillNotFound {
            get {
                return ResourceManager.GetString("errFillNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Для прибора Х нет прогнозных (заранее выставленных) данных в базе. Нечегов переносить и заполнение все равно будет происходить по процедурным данным сечений!.
        /// </summary>
        public static string errFillPrognosisNotFound {
            get {
                return ResourceManager.GetString("errFillPrognosisNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при разборе адреса для страницы finger.plx.
        /// </summary>
        public static string errFormAdress {
            get {
                return ResourceManager.GetString("errFormAdress", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный формат.
        /// </summary>
        public static string errFormat {
            get {
                return ResourceManager.GetString("errFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверный формат файла ceauto.lst!.
        /// </summary>
        public static string errFormatFile {
            get {
                return ResourceManager.GetString("errFormatFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка получения адреса ftp из url.
        /// </summary>
        public static string errFTPadress {
            get {
                return ResourceManager.GetString("errFTPadress", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка входного потока, &lt;Type-Length&gt; не имеет ожидаемого формата!.
        /// </summary>
        public static string errGarPokInError {
            get {
                return ResourceManager.GetString("errGarPokInError", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка во входном потоке, нарушен формат &lt;Type-Length&gt;.
        /// </summary>
        public static string errGarPokInWrongFormat {
            get {
                return ResourceManager.GetString("errGarPokInWrongFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не прочитаны заголовки посылки!.
        /// </summary>
        public static string errGetHeader {
            get {
                return ResourceManager.GetString("errGetHeader", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Лист не является дочерним для корневого листа, это ошибка данных!.
        /// </summary>
        public static string errGetMinTreeLevel {
            get {
                return ResourceManager.GetString("errGetMinTreeLevel", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка получения имени хоста!.
        /// </summary>
        public static string errHostName {
            get {
                return ResourceManager.GetString("errHostName", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при обработке файла компаний &lt;{0}&gt;, осталось позиций &lt;{1}&gt;. Компания &lt;{2}&gt;, ошибка &lt;{3}&gt;!.
        /// </summary>
        public static string errImportCompaniesInfo {
            get {
                return ResourceManager.GetString("errImportCompaniesInfo", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание! Компания &lt;{0}&gt; уже имеется в базе и будет пропущена. Файл &lt;{1}&gt;!.
        /// </summary>
        public static string errImportCompaniesInfoExists {
            get {
                return ResourceManager.GetString("errImportCompaniesInfoExists", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание! Компания &lt;{0}&gt; имеет неверный формат и будет пропущена. Файл &lt;{1}&gt;!.
        /// </summary>
        public static string errImportCompaniesInfoFormat {
            get {
                return ResourceManager.GetString("errImportCompaniesInfoFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание! В данных о компании не указаны имя компании, компания будет пропущена! &lt;{0}&gt;!.
        /// </summary>
        public static string errImportCompaniesInfoNameAttr {
            get {
                return ResourceManager.GetString("errImportCompaniesInfoNameAttr", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание! В данных о компании &lt;{0}&gt; не указаны данные, компания будет пропущена! Файл &lt;{1}&gt;!.
        /// </summary>
        public static string errImportCompaniesInfoNode {
            get {
                return ResourceManager.GetString("errImportCompaniesInfoNode", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка библиотеки стыковки.
        /// </summary>
        public static string errIncomingMaketDataIntegration {
            get {
                return ResourceManager.GetString("errIncomingMaketDataIntegration", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка, в IPM нет данных для расчета.
        /// </summary>
        public static string errIPMCantReceiveToCalcData {
            get {
                return ResourceManager.GetString("errIPMCantReceiveToCalcData", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на IPM не может конвертировать файл в Client Query!.
        /// </summary>
        public static string errIPMConvert {
            get {
                return ResourceManager.GetString("errIPMConvert", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Рабочая директория не указанна в файле конфигурации!.
        /// </summary>
        public static string errIPMDir {
            get {
                return ResourceManager.GetString("errIPMDir", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Дублирующиеся записи! Фидер &lt;{0}&gt; с типом прибора  &lt;{1}&gt;.
        /// </summary>
        public static string errIPMDubleFider {
            get {
                return ResourceManager.GetString("errIPMDubleFider", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Пустая строка! Фидер &lt;{0}&gt;.
        /// </summary>
        public static string errIPMEmptyString {
            get {
                return ResourceManager.GetString("errIPMEmptyString", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание!!! Фидер не может быть пустым! Строка радактирования: &lt;{0}&gt;.
        /// </summary>
        public static string errIPMFider {
            get {
                return ResourceManager.GetString("errIPMFider", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Фидер &lt;{0}&gt; найден!.
        /// </summary>
        public static string errIPMFiderFoundByName {
            get {
                return ResourceManager.GetString("errIPMFiderFoundByName", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка в файле редактирования низ IPM, неверный фидер на строке: &lt;{0}&gt;.
        /// </summary>
        public static string errIPMFiderWrong {
            get {
                return ResourceManager.GetString("errIPMFiderWrong", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Никогда не должно быть пустым! Строка редактирования: &lt;{0}&gt;.
        /// </summary>
        public static string errIPMFillField {
            get {
                return ResourceManager.GetString("errIPMFillField", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Фидеру &lt;{0}&gt; присутствуют приборы: &lt;{1}&gt;.
        /// </summary>
        public static string errIPMHaveMetter {
            get {
                return ResourceManager.GetString("errIPMHaveMetter", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка.
        /// </summary>
        public static string errIPMIndex {
            get {
                return ResourceManager.GetString("errIPMIndex", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не учтен индекс. Файл: &lt;{0}&gt;. Прибор &lt;{1}&gt;..
        /// </summary>
        public static string errIPMIndex2 {
            get {
                return ResourceManager.GetString("errIPMIndex2", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не учтен индекс. Файл: &lt;{0}&gt;. Прибор &lt;{1}&gt;.
        /// </summary>
        public static string errIPMIndex3 {
            get {
                return ResourceManager.GetString("errIPMIndex3", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на IPM не удалось загрузить файл: &lt;{0}&gt;.
        /// </summary>
        public static string errIPMLoadData {
            get {
                return ResourceManager.GetString("errIPMLoadData", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание!!! Прибор не может быть пустым! Строка радактирования: &lt;{0}&gt;.
        /// </summary>
        public static string errIPMMetter {
            get {
                return ResourceManager.GetString("errIPMMetter", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на IPM: не найдены фидера для данных должностей!.
        /// </summary>
        public static string errIPMNoFiders {
            get {
                return ResourceManager.GetString("errIPMNoFiders", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Внимание!!! Ошибка в файле редактирования или программирования, неверный тип прибора: &lt;{0}&gt; в строке: &lt;{1}&gt;.
        /// </summary>
        public static string errIPMTypeWrong {
            get {
                return ResourceManager.GetString("errIPMTypeWrong", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Для заполнения пропущенных данных строки территории...... счетчик - &lt;{0}&gt;, с типом прибора &lt;{1}&gt;, МакроАдрес &lt;{2}&gt;, компонент id &lt;{3}&gt;, интервал считывания &lt;{4}&gt;,начальная цифра коэффициента не определена.
        /// </summary>
        public static string errKoefNotFound {
            get {
                return ResourceManager.GetString("errKoefNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Строка подключения &lt;InConnectString&gt; не заполнена, так же не заполнен файл конфигурации &lt;Contest.ini&gt;, невозможно соединиться и проверить пароль!.
        /// </summary>
        public static string errLDAPAuthent {
            get {
                return ResourceManager.GetString("errLDAPAuthent", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на &lt;{0}&gt; - такая запись либо отсутствует на сервере Active Directory, либо отсутствуют права для работы с этим объектом, либо строка подключения &lt;InConnectString&gt; не заполнена, так же не заполнен файл конфигурации &lt;Contest.ini&gt;, невозможно соединиться и проверить права доступа..
        /// </summary>
        public static string errLDAPAuthor {
            get {
                return ResourceManager.GetString("errLDAPAuthor", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Работа с Active Directory. Не возможно установить соединение с сервером! Ошибка &lt;{0}&gt;.
        /// </summary>
        public static string errLDAPConnect {
            get {
                return ResourceManager.GetString("errLDAPConnect", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка в письме. Ошибка в получении кода сообщения. Субъект &lt;{0}&gt;, отправитель &lt;{1}&gt;, получатель &lt;{2}&gt;. сообщение банка не попало в базу данных банка!.
        /// </summary>
        public static string errLetterCod {
            get {
                return ResourceManager.GetString("errLetterCod", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не могу загрузить файл дерева!.
        /// </summary>
        public static string errLoadFile {
            get {
                return ResourceManager.GetString("errLoadFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Вы выбрали внесение новой карточки - установите требуемые данные карточки и выполните повторный вход.
        ///Если вы желаете сохранить свои сегодняшние данные, то проделайте предварительный экспорт выборки карточек..
        /// </summary>
        public static string errLoadNewLetter {
            get {
                return ResourceManager.GetString("errLoadNewLetter", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка загрузки.
        /// </summary>
        public static string errLoadPict {
            get {
                return ResourceManager.GetString("errLoadPict", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка загрузки рисунка.
        /// </summary>
        public static string errLoadPictTxt {
            get {
                return ResourceManager.GetString("errLoadPictTxt", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка: Если умное дерево не включено, то пользователь должен выбрать только 1 запись!.
        /// </summary>
        public static string errManyRecords {
            get {
                return ResourceManager.GetString("errManyRecords", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Счетчик не найден!.
        /// </summary>
        public static string errMeterNotFaund {
            get {
                return ResourceManager.GetString("errMeterNotFaund", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удается переместить файл!.
        /// </summary>
        public static string errMoveFile {
            get {
                return ResourceManager.GetString("errMoveFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удается переместить файл в котором &lt;{0}&gt; секунд &lt;{1}&gt;.
        /// </summary>
        public static string errMoveFile2 {
            get {
                return ResourceManager.GetString("errMoveFile2", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Many DS not found ... can not be cast to ARM.BaseDataSet!...
        /// </summary>
        public static string errMuchDS {
            get {
                return ResourceManager.GetString("errMuchDS", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не найден источник данных для заполнения на эту дату. Заполнение производить нет возможности!.
        /// </summary>
        public static string errNoBaseDataForFill {
            get {
                return ResourceManager.GetString("errNoBaseDataForFill", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при заполнении данных территории. Ошибка при поиске сечений!.
        /// </summary>
        public static string errNoDataForFill {
            get {
                return ResourceManager.GetString("errNoDataForFill", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при получении данных для прогнозирования!.
        /// </summary>
        public static string errNoDataForPrognosis {
            get {
                return ResourceManager.GetString("errNoDataForPrognosis", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не известен период заполнения данных, заполнение не возможно.
        /// </summary>
        public static string errNoDateStartFill {
            get {
                return ResourceManager.GetString("errNoDateStartFill", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Элемент не найден!.
        /// </summary>
        public static string errNoElement {
            get {
                return ResourceManager.GetString("errNoElement", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Informations not found!.
        /// </summary>
        public static string errNoInform {
            get {
                return ResourceManager.GetString("errNoInform", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные по приборам территорий уже введены!.
        /// </summary>
        public static string errNoNeedFill1 {
            get {
                return ResourceManager.GetString("errNoNeedFill1", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Пропущены сечения часового уровня для объекта.
        /// </summary>
        public static string errNoNeedFill2 {
            get {
                return ResourceManager.GetString("errNoNeedFill2", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Данный тип события не получается считать из указанной точки!.
        /// </summary>
        public static string errNoSpecifiedPoint {
            get {
                return ResourceManager.GetString("errNoSpecifiedPoint", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Таска еще не выполнена, повторный запуск невозможен!.
        /// </summary>
        public static string errNotDoneTask {
            get {
                return ResourceManager.GetString("errNotDoneTask", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ничего не выделено!.
        /// </summary>
        public static string errNothingSelect {
            get {
                return ResourceManager.GetString("errNothingSelect", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Не указан тип элемента!.
        /// </summary>
        public static string errNoTypeElement {
            get {
                return ResourceManager.GetString("errNoTypeElement", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка преобразования!.
        /// </summary>
        public static string errNumberParse {
            get {
                return ResourceManager.GetString("errNumberParse", resourceCulture);
            }
        }
    }
}
