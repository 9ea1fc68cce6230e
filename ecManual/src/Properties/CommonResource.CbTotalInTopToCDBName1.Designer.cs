namespace ARM.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически с помощью StronglyTypedResourceBuilder
    // с помощью таких средств, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    public partial class CommonResource {
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Показывать итоговые значения вверху документа&quot;.
        /// </summary>
        public static string cbTotalInTop {
            get { return ResourceManager.GetString("cbTotalInTop", resourceCulture); }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Закрывать в трей&quot;.
        /// </summary>
        public static string cbToTray {
            get { return ResourceManager.GetString("cbToTray", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Трассировка.
        /// </summary>
        public static string cbTrace {
            get { return ResourceManager.GetString("cbTrace", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Трансферная ресурсопоставка.
        /// </summary>
        public static string cbTransferRP {
            get { return ResourceManager.GetString("cbTransferRP", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Только активную.
        /// </summary>
        public static string cbTrunc {
            get { return ResourceManager.GetString("cbTrunc", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Только с признаком Цепочка вновь образуемой точки&quot;.
        /// </summary>
        public static string cbTUOnly {
            get { return ResourceManager.GetString("cbTUOnly", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Основной действующий тарифный график.
        /// </summary>
        public static string cbTypeGrCalc1 {
            get { return ResourceManager.GetString("cbTypeGrCalc1", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Действующая ТС из ПКП.
        /// </summary>
        public static string cbTypeGrCalc2 {
            get { return ResourceManager.GetString("cbTypeGrCalc2", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Используемый тарифный график.
        /// </summary>
        public static string cbTypeTarFact {
            get { return ResourceManager.GetString("cbTypeTarFact", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Прогнозирование 'Прогнозный'&quot;.
        /// </summary>
        public static string cbTypeTarPrognoz {
            get { return ResourceManager.GetString("cbTypeTarPrognoz", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выводить в таблице столбец U.
        /// </summary>
        public static string cbU {
            get { return ResourceManager.GetString("cbU", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Буфер заполнен.
        /// </summary>
        public static string cBufer {
            get { return ResourceManager.GetString("cBufer", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата сборки ПО.
        /// </summary>
        public static string cBuildDate {
            get { return ResourceManager.GetString("cBuildDate", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Колонка Ошибки ПУ (абс|отн).
        /// </summary>
        public static string cbUnbal {
            get { return ResourceManager.GetString("cbUnbal", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Только для УППД.
        /// </summary>
        public static string cbUPPD {
            get { return ResourceManager.GetString("cbUPPD", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на ('Заполнять патт дату окончания срока действия').
        /// </summary>
        public static string cbUseEndDate {
            get { return ResourceManager.GetString("cbUseEndDate", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Использовать цифровую подпись.
        /// </summary>
        public static string cbUseESign {
            get { return ResourceManager.GetString("cbUseESign", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Использовать журнал действий оператора.
        /// </summary>
        public static string cbUseLog {
            get { return ResourceManager.GetString("cbUseLog", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Использовать версию pg_dump.exe, поставляемую с Энергокомом&quot;.
        /// </summary>
        public static string cbUsePgDumpFromEC {
            get { return ResourceManager.GetString("cbUsePgDumpFromEC", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Использовать прокси-сервер&quot;.
        /// </summary>
        public static string cbUseProxy {
            get { return ResourceManager.GetString("cbUseProxy", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Использовать доступ пользователей&quot;.
        /// </summary>
        public static string cbUsersAccess {
            get { return ResourceManager.GetString("cbUsersAccess", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Переименовывать из-за прокси-сервера&quot;.
        /// </summary>
        public static string cbUseSufix {
            get { return ResourceManager.GetString("cbUseSufix", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Сводный журнал по шине&quot;.
        /// </summary>
        public static string cBusJournal {
            get { return ResourceManager.GetString("cBusJournal", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Журналы по шинам.
        /// </summary>
        public static string cBusJournal2 {
            get { return ResourceManager.GetString("cBusJournal2", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Очищать таблицы при открытии (не рекомендуется).
        /// </summary>
        public static string cbVacuum {
            get { return ResourceManager.GetString("cbVacuum", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Полная очистка таблиц БД.
        /// </summary>
        public static string cbVacuumFull {
            get { return ResourceManager.GetString("cbVacuumFull", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Показывать курсор мыши в дереве объектов&quot;.
        /// </summary>
        public static string cbVisibleDr {
            get { return ResourceManager.GetString("cbVisibleDr", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Установленный в Windows&quot;.
        /// </summary>
        public static string cbWindowsAuto {
            get { return ResourceManager.GetString("cbWindowsAuto", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Без 49-50.
        /// </summary>
        public static string cbWithout4950 {
            get { return ResourceManager.GetString("cbWithout4950", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Без данных.
        /// </summary>
        public static string cbWithoutData {
            get { return ResourceManager.GetString("cbWithoutData", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные.
        /// </summary>
        public static string cByDataDate {
            get { return ResourceManager.GetString("cByDataDate", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Макет.
        /// </summary>
        public static string cByMaketDate {
            get { return ResourceManager.GetString("cByMaketDate", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Календарный месяц.
        /// </summary>
        public static string cByMonth {
            get { return ResourceManager.GetString("cByMonth", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обходы по Связям фидерам.
        /// </summary>
        public static string cBypassF {
            get { return ResourceManager.GetString("cBypassF", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Обходы в Статистике связи Объектов.
        /// </summary>
        public static string cBypassFiders {
            get { return ResourceManager.GetString("cBypassFiders", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип счетчиков.
        /// </summary>
        public static string cBypassMeterType {
            get { return ResourceManager.GetString("cBypassMeterType", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Показания счетчиков.
        /// </summary>
        public static string cBypassMeterVal {
            get { return ResourceManager.GetString("cBypassMeterVal", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Серийные номера Счетчиков.
        /// </summary>
        public static string cBypassMSerial {
            get { return ResourceManager.GetString("cBypassMSerial", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Байт.
        /// </summary>
        public static string cByte {
            get { return ResourceManager.GetString("cByte", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ключ байтов.
        /// </summary>
        public static string cBytKey {
            get { return ResourceManager.GetString("cBytKey", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Кэш удален.
        /// </summary>
        public static string cCacheDel {
            get { return ResourceManager.GetString("cCacheDel", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Кэш пуст.
        /// </summary>
        public static string cCacheEmpty {
            get { return ResourceManager.GetString("cCacheEmpty", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Очистка кэша успешно завершена.
        /// </summary>
        public static string cCacheEmptySuc {
            get { return ResourceManager.GetString("cCacheEmptySuc", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Кэш изображений.
        /// </summary>
        public static string cCacheImg {
            get { return ResourceManager.GetString("cCacheImg", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Новый расчет.
        /// </summary>
        public static string cCalc {
            get { return ResourceManager.GetString("cCalc", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расчет завершён.
        /// </summary>
        public static string cCalcAuto {
            get { return ResourceManager.GetString("cCalcAuto", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Произошла ошибка при автосборе.
        /// </summary>
        public static string cCalcAutoreadError {
            get { return ResourceManager.GetString("cCalcAutoreadError", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расчет удален.
        /// </summary>
        public static string cCalcDel {
            get { return ResourceManager.GetString("cCalcDel", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Новый подрасчет.
        /// </summary>
        public static string cCalcDop {
            get { return ResourceManager.GetString("cCalcDop", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Группа форм успешно удалена.
        /// </summary>
        public static string cCalcFormGrDel {
            get { return ResourceManager.GetString("cCalcFormGrDel", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Группа параметров успешно удалена.
        /// </summary>
        public static string cCalcFormParDel {
            get { return ResourceManager.GetString("cCalcFormParDel", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расчет с заданным параметром окончен.
        /// </summary>
        public static string cCalcGraph {
            get { return ResourceManager.GetString("cCalcGraph", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расчёт объектов.
        /// </summary>
        public static string cCalcObjects {
            get { return ResourceManager.GetString("cCalcObjects", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расчет завершён без ошибок.
        /// </summary>
        public static string cCalcOk {
            get { return ResourceManager.GetString("cCalcOk", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Расчет завершён с ошибкой.
        /// </summary>
        public static string cCalcStop {
            get { return ResourceManager.GetString("cCalcStop", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Привязка номеров лицевых счетов.
        /// </summary>
        public static string cCalcUnit {
            get { return ResourceManager.GetString("cCalcUnit", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Календари.
        /// </summary>
        public static string cCalendars {
            get { return ResourceManager.GetString("cCalendars", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Календарь праздничных дней.
        /// </summary>
        public static string cCalendarType {
            get { return ResourceManager.GetString("cCalendarType", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер вызова не задан.
        /// </summary>
        public static string cCallNumEmpty {
            get { return ResourceManager.GetString("cCallNumEmpty", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подключение не было произведено.
        /// </summary>
        public static string cCancelConnect {
            get { return ResourceManager.GetString("cCancelConnect", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Действие отменено пользователем.
        /// </summary>
        public static string cCancelFilter {
            get { return ResourceManager.GetString("cCancelFilter", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создать параметры НЕВОЗМОЖНО.
        /// </summary>
        public static string cCannotMesure {
            get { return ResourceManager.GetString("cCannotMesure", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно удалить график.
        /// </summary>
        public static string cCantDelSch {
            get { return ResourceManager.GetString("cCantDelSch", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось прочитать ID ключа.
        /// </summary>
        public static string cCantReadKeyID {
            get { return ResourceManager.GetString("cCantReadKeyID", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не удалось прочитать информацию о ключе. При избыточности дней ключ не будет работать.
        /// </summary>
        public static string cCantReadKeyInfo {
            get { return ResourceManager.GetString("cCantReadKeyInfo", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Произошла ошибка при запросе истории сессий счетчика.
        /// </summary>
        public static string cCDMAError {
            get { return ResourceManager.GetString("cCDMAError", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на В центре.
        /// </summary>
        public static string cCenter {
            get { return ResourceManager.GetString("cCenter", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменить.
        /// </summary>
        public static string cChange {
            get { return ResourceManager.GetString("cChange", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменить группу.
        /// </summary>
        public static string cChangeGroup {
            get { return ResourceManager.GetString("cChangeGroup", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Изменить контролируемый параметр.
        /// </summary>
        public static string cChangeParam {
            get { return ResourceManager.GetString("cChangeParam", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Номер канала.
        /// </summary>
        public static string cChannel {
            get { return ResourceManager.GetString("cChannel", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Каналы с такими номерами в объекте присутствуют.
        /// </summary>
        public static string cChannelExists {
            get { return ResourceManager.GetString("cChannelExists", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Каналы.
        /// </summary>
        public static string cChannels {
            get { return ResourceManager.GetString("cChannels", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Конфигурация каналов.
        /// </summary>
        public static string cChannelsConfig {
            get { return ResourceManager.GetString("cChannelsConfig", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вы выбрали каналы: &quot;{0}&quot;!\r\nУдалить их?.
        /// </summary>
        public static string cChannelsDeleteAsk {
            get { return ResourceManager.GetString("cChannelsDeleteAsk", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос проверки на связь.
        /// </summary>
        public static string cCheckConnect {
            get { return ResourceManager.GetString("cCheckConnect", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбрать.
        /// </summary>
        public static string cChoose {
            get { return ResourceManager.GetString("cChoose", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите файл для расчета.
        /// </summary>
        public static string cChooseCalcGR {
            get { return ResourceManager.GetString("cChooseCalcGR", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите группу параметров для расчета.
        /// </summary>
        public static string cChooseCalcParam {
            get { return ResourceManager.GetString("cChooseCalcParam", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для создания документа выберите тип.
        /// </summary>
        public static string cChooseCreateDoc {
            get { return ResourceManager.GetString("cChooseCreateDoc", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите файл данных.
        /// </summary>
        public static string cChooseDataFile {
            get { return ResourceManager.GetString("cChooseDataFile", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите группу параметров для удаления.
        /// </summary>
        public static string cChooseDelParam {
            get { return ResourceManager.GetString("cChooseDelParam", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите группу шаблонов для удаления.
        /// </summary>
        public static string cChooseDelTempl {
            get { return ResourceManager.GetString("cChooseDelTempl", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите группу параметров для редактирования.
        /// </summary>
        public static string cChooseEditParam {
            get { return ResourceManager.GetString("cChooseEditParam", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите шаблоны для редактирования.
        /// </summary>
        public static string cChooseEditTempl {
            get { return ResourceManager.GetString("cChooseEditTempl", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите файл для импорта.
        /// </summary>
        public static string cChooseFileImp {
            get { return ResourceManager.GetString("cChooseFileImp", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Для Перебора СЧ выберите ГР!.
        /// </summary>
        public static string cChooseGr {
            get { return ResourceManager.GetString("cChooseGr", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите ТГ для импорта.
        /// </summary>
        public static string cChooseGrImport {
            get { return ResourceManager.GetString("cChooseGrImport", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите группу для формирования шаблонов.
        /// </summary>
        public static string cChooseGroup {
            get { return ResourceManager.GetString("cChooseGroup", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите типы потерь.\r\nЕсли этого не сделать потери не будут учтены при расчете баланса.\r\nИх можно указать потом во вкладке &quot;График пределов по объему&quot;.
        /// </summary>
        public static string cChooseLoss {
            get { return ResourceManager.GetString("cChooseLoss", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите объект.
        /// </summary>
        public static string cChooseNode {
            get { return ResourceManager.GetString("cChooseNode", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите объект для удаления данных.
        /// </summary>
        public static string cChooseNodeDel {
            get { return ResourceManager.GetString("cChooseNodeDel", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите объект для редактирования данных.
        /// </summary>
        public static string cChooseNodeEdit {
            get { return ResourceManager.GetString("cChooseNodeEdit", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите параметры по АП.
        /// </summary>
        public static string cChooseParamAP {
            get { return ResourceManager.GetString("cChooseParamAP", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите интересующие точки учета.
        /// </summary>
        public static string cChooseStations {
            get { return ResourceManager.GetString("cChooseStations", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите шаблон.
        /// </summary>
        public static string cChooseTempl {
            get { return ResourceManager.GetString("cChooseTempl", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выберите файл шаблона.
        /// </summary>
        public static string cChooseTemplFile {
            get { return ResourceManager.GetString("cChooseTemplFile", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка классов 12 прибора.
        /// </summary>
        public static string cClass12Error {
            get { return ResourceManager.GetString("cClass12Error", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подключение.
        /// </summary>
        public static string cClConnect {
            get { return ResourceManager.GetString("cClConnect", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отключение.
        /// </summary>
        public static string cClDisconnect {
            get { return ResourceManager.GetString("cClDisconnect", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Очистка буфера.
        /// </summary>
        public static string cCleanBuffer {
            get { return ResourceManager.GetString("cCleanBuffer", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Очистить данные из буфера \r\nс количеством объектов более чем 
        ///\r\n(ответ Да позволит очистить кэш, удаление кэша произойдет принудительно при перезагрузки или отключении ключа).
        /// </summary>
        public static string cCleanBufferGarbage {
            get { return ResourceManager.GetString("cCleanBufferGarbage", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Очистка кэша.
        /// </summary>
        public static string cCleanCache {
            get { return ResourceManager.GetString("cCleanCache", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Очистить.
        /// </summary>
        public static string cCleanLogsBtn {
            get { return ResourceManager.GetString("cCleanLogsBtn", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполняется отключение клиента &quot;{0}&quot;.
        /// </summary>
        public static string cClientDisconnect {
            get { return ResourceManager.GetString("cClientDisconnect", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при отключении клиента &quot;{0}&quot;.\r\n{1}.
        /// </summary>
        public static string cClientDisconnectErr {
            get { return ResourceManager.GetString("cClientDisconnectErr", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрытие соединения с ключом.
        /// </summary>
        public static string cCloseConnectHasp {
            get { return ResourceManager.GetString("cCloseConnectHasp", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отключить.
        /// </summary>
        public static string cCloseConnection {
            get { return ResourceManager.GetString("cCloseConnection", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на дзакрыть день.
        /// </summary>
        public static string cCloseDay {
            get { return ResourceManager.GetString("cCloseDay", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбрать точки учета нельзя, т.к. НЕ выбраны присоединения.
        /// </summary>
        public static string cCloseDay_SelectFiders {
            get { return ResourceManager.GetString("cCloseDay_SelectFiders", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрытие точек.
        /// </summary>
        public static string cCloseDt {
            get { return ResourceManager.GetString("cCloseDt", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка при закрытии таблицы.
        /// </summary>
        public static string cCloseError {
            get { return ResourceManager.GetString("cCloseError", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрыть ключ.
        /// </summary>
        public static string cCloseHasp {
            get { return ResourceManager.GetString("cCloseHasp", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Закрытие программы.
        /// </summary>
        public static string cCloseProgram {
            get { return ResourceManager.GetString("cCloseProgram", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Завершить.
        /// </summary>
        public static string cClosing {
            get { return ResourceManager.GetString("cClosing", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проблема: {0}
        ///
        ///Решение: лицензия Базового или Расширенного модуля ПК ЭнергоКом истекла. Закройте программу и установите новую версию дистанционно или вручную (через поставку нового файла ключа Hasp). Файл ключа Hasp можно запросить у службы ПТК.
        ///.
        /// </summary>
        public static string cCntDayOldKey {
            get { return ResourceManager.GetString("cCntDayOldKey", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Проблема: {0}
        ///
        ///Решение: изменился диапазон, в котором действует лицензия Базового или Расширенного модуля ПК ЭнергоКом. Закройте программу и установите новую версию дистанционно или вручную (через поставку нового файла ключа Hasp). Файл ключа Hasp можно запросить у службы ПТК.
        ///.
        /// </summary>
        public static string cCntMetersKey {
            get { return ResourceManager.GetString("cCntMetersKey", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выставление точек учета.
        /// </summary>
        public static string cCollectDevice {
            get { return ResourceManager.GetString("cCollectDevice", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Цвет.
        /// </summary>
        public static string cColor {
            get { return ResourceManager.GetString("cColor", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Цветовое обозначение.
        /// </summary>
        public static string cColorElem {
            get { return ResourceManager.GetString("cColorElem", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Первый предел по объему.
        /// </summary>
        public static string cColorFirstLimit {
            get { return ResourceManager.GetString("cColorFirstLimit", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Второй предел по объему.
        /// </summary>
        public static string cColorMax {
            get { return ResourceManager.GetString("cColorMax", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Объект отключен.
        /// </summary>
        public static string cColorOff {
            get { return ResourceManager.GetString("cColorOff", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Состояние.
        /// </summary>
        public static string cColorState {
            get { return ResourceManager.GetString("cColorState", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Цвет фона.
        /// </summary>
        public static string cColorTransp {
            get { return ResourceManager.GetString("cColorTransp", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Команда.
        /// </summary>
        public static string cCommand {
            get { return ResourceManager.GetString("cCommand", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Отказ в доступе при исполнении этой команды.
        /// </summary>
        public static string cCommandAccesError {
            get { return ResourceManager.GetString("cCommandAccesError", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполнение команды не поддерживается оборудованием.
        /// </summary>
        public static string cCommandNotSupported {
            get { return ResourceManager.GetString("cCommandNotSupported", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверное количество параметров в команде.
        /// </summary>
        public static string cCommandParamCountError {
            get { return ResourceManager.GetString("cCommandParamCountError", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неверные значения параметров в команде.
        /// </summary>
        public static string cCommandParamError {
            get { return ResourceManager.GetString("cCommandParamError", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполняется передача команды.
        /// </summary>
        public static string cCommandSend {
            get { return ResourceManager.GetString("cCommandSend", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Общие.
        /// </summary>
        public static string cCommon {
            get { return ResourceManager.GetString("cCommon", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка коммутации или прибор запрещает подключение к контрольным выводам клемной колодки.
        /// </summary>
        public static string cCommutationError {
            get { return ResourceManager.GetString("cCommutationError", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка коммутации.
        /// </summary>
        public static string cCommutationErrorM2 {
            get { return ResourceManager.GetString("cCommutationErrorM2", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Компания.
        /// </summary>
        public static string cCompany {
            get { return ResourceManager.GetString("cCompany", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Компенсация потерь, %.
        /// </summary>
        public static string cCompensationPercent {
            get { return ResourceManager.GetString("cCompensationPercent", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Порт: {0}.
        /// </summary>
        public static string cComPort {
            get { return ResourceManager.GetString("cComPort", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип компенсации.
        /// </summary>
        public static string cCompType {
            get { return ResourceManager.GetString("cCompType", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на и.
        /// </summary>
        public static string cCondAnd {
            get { return ResourceManager.GetString("cCondAnd", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на пусто.
        /// </summary>
        public static string cCondEmpty {
            get { return ResourceManager.GetString("cCondEmpty", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на похоже.
        /// </summary>
        public static string cCondLike {
            get { return ResourceManager.GetString("cCondLike", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на или.
        /// </summary>
        public static string cCondOr {
            get { return ResourceManager.GetString("cCondOr", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Явно задать период.
        /// </summary>
        public static string cConfForm {
            get { return ResourceManager.GetString("cConfForm", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Конфигурация.
        /// </summary>
        public static string cConfig {
            get { return ResourceManager.GetString("cConfig", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Конфигуратор.
        /// </summary>
        public static string cConfig_s {
            get { return ResourceManager.GetString("cConfig_s", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Конфигуратор.
        /// </summary>
        public static string cConfigs {
            get { return ResourceManager.GetString("cConfigs", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Передать подтверждение чтения из файла на устройство.
        /// </summary>
        public static string cConfirmFileSend {
            get { return ResourceManager.GetString("cConfirmFileSend", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Конфигурация удалена.
        /// </summary>
        public static string cConfRemove {
            get { return ResourceManager.GetString("cConfRemove", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подключение.
        /// </summary>
        public static string cConnect {
            get { return ResourceManager.GetString("cConnect", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подключение к базе {0}....
        /// </summary>
        public static string cConnectDB {
            get { return ResourceManager.GetString("cConnectDB", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на РЕЗУЛЬТАТ: успешно подключились.
        /// </summary>
        public static string cConnectDbSuccess {
            get { return ResourceManager.GetString("cConnectDbSuccess", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подключение невозможно.
        /// </summary>
        public static string cConnectError {
            get { return ResourceManager.GetString("cConnectError", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Произошла ошибка подключения\n {0}.
        /// </summary>
        public static string cConnectError2 {
            get { return ResourceManager.GetString("cConnectError2", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Соединение.
        /// </summary>
        public static string cConnection {
            get { return ResourceManager.GetString("cConnection", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Включить подключение {0} - {1}.
        /// </summary>
        public static string cConnectionError {
            get { return ResourceManager.GetString("cConnectionError", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Произошла ошибка подключения:\r\n {0}.
        /// </summary>
        public static string cConnectionError2 {
            get { return ResourceManager.GetString("cConnectionError2", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не найден ключ Hasp, для удаленного подключения в настройках config.xml установите LocalHasp = &quot;false&quot;.
        /// </summary>
        public static string cConnectLocalHasp {
            get { return ResourceManager.GetString("cConnectLocalHasp", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подключение потеряно.
        /// </summary>
        public static string cConnectLost {
            get { return ResourceManager.GetString("cConnectLost", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на база отсутствует попробуйте создать по следующему пути {0}.
        /// </summary>
        public static string cConnectNewDB {
            get { return ResourceManager.GetString("cConnectNewDB", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Текущий порт не установлен, выставите его на вкладке &quot;Связь&quot;.
        /// </summary>
        public static string cConnectPortNotSet {
            get { return ResourceManager.GetString("cConnectPortNotSet", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполняется установка связи.
        /// </summary>
        public static string cConnectTry {
            get { return ResourceManager.GetString("cConnectTry", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип соединения.
        /// </summary>
        public static string cConnectType {
            get { return ResourceManager.GetString("cConnectType", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбранный тип подключения с тарификаторами не поддерживатся, установите локальный или Ethernet.
        /// </summary>
        public static string cConnectTypeNotSupported {
            get { return ResourceManager.GetString("cConnectTypeNotSupported", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Потребление фактическое.
        /// </summary>
        public static string cConsumCurr {
            get { return ResourceManager.GetString("cConsumCurr", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Потребитель.
        /// </summary>
        public static string cConsumer {
            get { return ResourceManager.GetString("cConsumer", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на new Потребление.
        /// </summary>
        public static string cConsumNew {
            get { return ResourceManager.GetString("cConsumNew", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Потребление.
        /// </summary>
        public static string cConsump {
            get { return ResourceManager.GetString("cConsump", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Суммарное потребление.
        /// </summary>
        public static string cConsumpALL {
            get { return ResourceManager.GetString("cConsumpALL", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Потребление.
        /// </summary>
        public static string cConsumption {
            get { return ResourceManager.GetString("cConsumption", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Анализ потребления электроэнергии (баланс объема).
        /// </summary>
        public static string cConsumptionAnalysis {
            get { return ResourceManager.GetString("cConsumptionAnalysis", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Потребление(Оценка).
        /// </summary>
        public static string cConsumptionE {
            get { return ResourceManager.GetString("cConsumptionE", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Продолжить.
        /// </summary>
        public static string cCont {
            get { return ResourceManager.GetString("cCont", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контрольная дата.
        /// </summary>
        public static string cControlDate {
            get { return ResourceManager.GetString("cControlDate", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Контрольный объем.
        /// </summary>
        public static string cControlVol {
            get { return ResourceManager.GetString("cControlVol", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Указывать контроль параметров.
        /// </summary>
        public static string cContrParam {
            get { return ResourceManager.GetString("cContrParam", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Удалить содержимое.
        /// </summary>
        public static string cContTempl {
            get { return ResourceManager.GetString("cContTempl", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Координаты найдены.
        /// </summary>
        public static string cCoordFound {
            get { return ResourceManager.GetString("cCoordFound", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Координаты не найдены.
        /// </summary>
        public static string cCoordNotFound {
            get { return ResourceManager.GetString("cCoordNotFound", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Копировать.
        /// </summary>
        public static string cCopy {
            get { return ResourceManager.GetString("cCopy", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполняется Копирование.
        /// </summary>
        public static string cCopying {
            get { return ResourceManager.GetString("cCopying", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Авторское право.
        /// </summary>
        public static string cCopyright {
            get { return ResourceManager.GetString("cCopyright", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Корректировка записей.
        /// </summary>
        public static string cCorrect {
            get { return ResourceManager.GetString("cCorrect", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Корректор.
        /// </summary>
        public static string cCorrector {
            get { return ResourceManager.GetString("cCorrector", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Счетчик.
        /// </summary>
        public static string cCounter {
            get { return ResourceManager.GetString("cCounter", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Журнал счетчика.
        /// </summary>
        public static string cCounterJournal {
            get { return ResourceManager.GetString("cCounterJournal", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Журнал по типам счетчиков.
        /// </summary>
        public static string cCounterTypeJournal {
            get { return ResourceManager.GetString("cCounterTypeJournal", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Кол-во.
        /// </summary>
        public static string cCountTypeJournal {
            get { return ResourceManager.GetString("cCountTypeJournal", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка циклической проверки (CRC).
        /// </summary>
        public static string cCrcError {
            get { return ResourceManager.GetString("cCrcError", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно создать ADB-трансфомер.
        /// </summary>
        public static string cCreateAbbError {
            get { return ResourceManager.GetString("cCreateAbbError", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно создать класс.
        /// </summary>
        public static string cCreateClassError {
            get { return ResourceManager.GetString("cCreateClassError", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание новой базой в postgresql.
        /// </summary>
        public static string cCreateDB {
            get { return ResourceManager.GetString("cCreateDB", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Произошла ошибка при создании элемента: {0}.
        /// </summary>
        public static string cCreateFailFor {
            get { return ResourceManager.GetString("cCreateFailFor", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Невозможно создать параметры.
        /// </summary>
        public static string cCreatePointErr {
            get { return ResourceManager.GetString("cCreatePointErr", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание шаблона....
        /// </summary>
        public static string cCreateTempl {
            get { return ResourceManager.GetString("cCreateTempl", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Создание УП.
        /// </summary>
        public static string cCreateUP {
            get { return ResourceManager.GetString("cCreateUP", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Текущие.
        /// </summary>
        public static string cCurrent {
            get { return ResourceManager.GetString("cCurrent", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Текущие (обновить).
        /// </summary>
        public static string cCurrent2 {
            get { return ResourceManager.GetString("cCurrent2", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Передача текущих показаний.
        /// </summary>
        public static string cCurrentReadingsSend {
            get { return ResourceManager.GetString("cCurrentReadingsSend", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Текущие значения.
        /// </summary>
        public static string cCurrentValues {
            get { return ResourceManager.GetString("cCurrentValues", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Текущая версия.
        /// </summary>
        public static string cCurVers {
            get { return ResourceManager.GetString("cCurVers", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Описание бэкапа.
        /// </summary>
        public static string cCustomBackup {
            get { return ResourceManager.GetString("cCustomBackup", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Только критические события не были доступны.
        /// </summary>
        public static string cDAcritEvents {
            get { return ResourceManager.GetString("cDAcritEvents", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Полный набор данных недоступен.
        /// </summary>
        public static string cDAfull {
            get { return ResourceManager.GetString("cDAfull", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Суточные.
        /// </summary>
        public static string cDaily {
            get { return ResourceManager.GetString("cDaily", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Суточный срез не требуется.
        /// </summary>
        public static string cDailyReadNotNeed {
            get { return ResourceManager.GetString("cDailyReadNotNeed", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ни критические  и не критические события не получились.
        /// </summary>
        public static string cDAnoData {
            get { return ResourceManager.GetString("cDAnoData", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Не критические эвенты не были доступны.
        /// </summary>
        public static string cDAnoEvents {
            get { return ResourceManager.GetString("cDAnoEvents", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Считано {0} записей, но только критические события доступны.
        /// </summary>
        public static string cDAnotCritEvents {
            get { return ResourceManager.GetString("cDAnotCritEvents", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Полный набор данных доступен.
        /// </summary>
        public static string cDAnotFull {
            get { return ResourceManager.GetString("cDAnotFull", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пол часовые.
        /// </summary>
        public static string cData30 {
            get { return ResourceManager.GetString("cData30", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Часовые.
        /// </summary>
        public static string cData60 {
            get { return ResourceManager.GetString("cData60", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Полнота данных.
        /// </summary>
        public static string cDataFull {
            get { return ResourceManager.GetString("cDataFull", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Полные данные.
        /// </summary>
        public static string cDataFullFullData {
            get { return ResourceManager.GetString("cDataFullFullData", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные.
        /// </summary>
        public static string cDataFullness {
            get { return ResourceManager.GetString("cDataFullness", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет данных.
        /// </summary>
        public static string cDataFullNoData {
            get { return ResourceManager.GetString("cDataFullNoData", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Эвенты доступны, но полного набора данных нет.
        /// </summary>
        public static string cDataFullNotFullData {
            get { return ResourceManager.GetString("cDataFullNotFullData", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Неожиданная длина данных, ошибка.
        /// </summary>
        public static string cDataLengthError {
            get { return ResourceManager.GetString("cDataLengthError", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Данные не записаны.
        /// </summary>
        public static string cDataNotSave {
            get { return ResourceManager.GetString("cDataNotSave", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполняется Чтение.
        /// </summary>
        public static string cDataRead {
            get { return ResourceManager.GetString("cDataRead", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выполняется Запись.
        /// </summary>
        public static string cDataSend {
            get { return ResourceManager.GetString("cDataSend", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Подлежит хранению (дней).
        /// </summary>
        public static string cDataStorageDays {
            get { return ResourceManager.GetString("cDataStorageDays", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Прибор добавил событие, неопознанное приложением, как ошибка/сбой конвертации данных.
        /// </summary>
        public static string cDataTranslateFail {
            get { return ResourceManager.GetString("cDataTranslateFail", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип фидера.
        /// </summary>
        public static string cDataTypeFider {
            get { return ResourceManager.GetString("cDataTypeFider", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Выбранные данные.
        /// </summary>
        public static string cDate {
            get { return ResourceManager.GetString("cDate", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата.
        /// </summary>
        public static string cDateAR1 {
            get { return ResourceManager.GetString("cDateAR1", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на День.
        /// </summary>
        public static string cDateDay {
            get { return ResourceManager.GetString("cDateDay", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата изм..
        /// </summary>
        public static string cDateEdit {
            get { return ResourceManager.GetString("cDateEdit", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата Формирования.
        /// </summary>
        public static string cDateForm {
            get { return ResourceManager.GetString("cDateForm", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата в базе данных.
        /// </summary>
        public static string cDateInDB {
            get { return ResourceManager.GetString("cDateInDB", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Текущая дата автоматически изменится в новый день.
        /// </summary>
        public static string cDateSchemeRefresh {
            get { return ResourceManager.GetString("cDateSchemeRefresh", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата и время.
        /// </summary>
        public static string cDateTime {
            get { return ResourceManager.GetString("cDateTime", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дата и Время.
        /// </summary>
        public static string cDateTime2 {
            get { return ResourceManager.GetString("cDateTime2", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Журнал событий счетчика.
        /// </summary>
        public static string cDateTypeJournal {
            get { return ResourceManager.GetString("cDateTypeJournal", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на дата.
        /// </summary>
        public static string cDateVoc {
            get { return ResourceManager.GetString("cDateVoc", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на День.
        /// </summary>
        public static string cDay {
            get { return ResourceManager.GetString("cDay", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дни.
        /// </summary>
        public static string cDay2 {
            get { return ResourceManager.GetString("cDay2", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Кол-во дней.
        /// </summary>
        public static string cDayCnt {
            get { return ResourceManager.GetString("cDayCnt", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Дни.
        /// </summary>
        public static string cDays {
            get { return ResourceManager.GetString("cDays", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Тип дня.
        /// </summary>
        public static string cDayType {
            get { return ResourceManager.GetString("cDayType", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нг.
        /// </summary>
        public static string cDayW1 {
            get { return ResourceManager.GetString("cDayW1", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вт.
        /// </summary>
        public static string cDayW2 {
            get { return ResourceManager.GetString("cDayW2", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Ср.
        /// </summary>
        public static string cDayW3 {
            get { return ResourceManager.GetString("cDayW3", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Чт.
        /// </summary>
        public static string cDayW4 {
            get { return ResourceManager.GetString("cDayW4", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Пт.
        /// </summary>
        public static string cDayW5 {
            get { return ResourceManager.GetString("cDayW5", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сб.
        /// </summary>
        public static string cDayW6 {
            get { return ResourceManager.GetString("cDayW6", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Вс.
        /// </summary>
        public static string cDayW7 {
            get { return ResourceManager.GetString("cDayW7", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Сутки непрерывно.
        /// </summary>
        public static string cDayWithoutBreak {
            get { return ResourceManager.GetString("cDayWithoutBreak", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на База.
        /// </summary>
        public static string cDB {
            get { return ResourceManager.GetString("cDB", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на База данных.
        /// </summary>
        public static string cDB2 {
            get { return ResourceManager.GetString("cDB2", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на &quot;Подключившись к постгри директория для создания дампа была не найдена, проверьте, что у программы Энергоком есть право на доступ к директории, куда должен создаться дамп, так же возможно проблема, из-за не актуальной версии поставляемого pg_Dump/pg_restore в Энергоко.&quot;.
        /// </summary>
        public static string cDbConnectErrLook {
            get { return ResourceManager.GetString("cDbConnectErrLook", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет связи с базой, установить ?.
        /// </summary>
        public static string cDbConnectError {
            get { return ResourceManager.GetString("cDbConnectError", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Нет подключения к базе данных, возможно проблемы с интернетом или связью с сервером СУБД.
        /// </summary>
        public static string cDbConnectionError {
            get { return ResourceManager.GetString("cDbConnectionError", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на База данных создана.
        /// </summary>
        public static string cDBCreateOK {
            get { return ResourceManager.GetString("cDBCreateOK", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на База.
        /// </summary>
        public static string cDBName {
            get { return ResourceManager.GetString("cDBName", resourceCulture); }
        }
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на База:.
        /// </summary>
        public static string cDBName1 {
            get { return ResourceManager.GetString("cDBName1", resourceCulture); }
        }
    }
}
