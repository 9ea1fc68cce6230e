namespace ARM.Properties {
    
    
    public partial class CommonResource {
        
        /// <summary>
        ///   Looks up a localized string similar to Ф1 (активная А).
        /// </summary>
        public static string cPhaseA {
            get {
                return ResourceManager.GetString("cPhaseA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ф2 (активная B).
        /// </summary>
        public static string cPhaseB {
            get {
                return ResourceManager.GetString("cPhaseB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ф3 (активная С).
        /// </summary>
        public static string cPhaseC {
            get {
                return ResourceManager.GetString("cPhaseC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Фазы коэф. мощности.
        /// </summary>
        public static string cPhaseSectionCos {
            get {
                return ResourceManager.GetString("cPhaseSectionCos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Фазы тока.
        /// </summary>
        public static string cPhaseSectionI {
            get {
                return ResourceManager.GetString("cPhaseSectionI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Фазы мощности.
        /// </summary>
        public static string cPhaseSectionPower {
            get {
                return ResourceManager.GetString("cPhaseSectionPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Фазы активная мощность.
        /// </summary>
        public static string cPhaseSectionPowerActive {
            get {
                return ResourceManager.GetString("cPhaseSectionPowerActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Фазы полная мощность.
        /// </summary>
        public static string cPhaseSectionPowerFull {
            get {
                return ResourceManager.GetString("cPhaseSectionPowerFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Фазы напряжения.
        /// </summary>
        public static string cPhaseSectionU {
            get {
                return ResourceManager.GetString("cPhaseSectionU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ф SUMM.
        /// </summary>
        public static string cPhaseSum {
            get {
                return ResourceManager.GetString("cPhaseSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Запрос ключа не проходит по времени (загляните в конфиг.файл).
        /// </summary>
        public static string cPingErr {
            get {
                return ResourceManager.GetString("cPingErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Размещение.
        /// </summary>
        public static string cPlacement {
            get {
                return ResourceManager.GetString("cPlacement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Счетчик.
        /// </summary>
        public static string cPoint {
            get {
                return ResourceManager.GetString("cPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Точка учёта.
        /// </summary>
        public static string cPoint1 {
            get {
                return ResourceManager.GetString("cPoint1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Выбор точек учета.
        /// </summary>
        public static string cPointChoice {
            get {
                return ResourceManager.GetString("cPointChoice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Необходимо выбрать {0}.
        /// </summary>
        public static string cPointChoose {
            get {
                return ResourceManager.GetString("cPointChoose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обработка точки учёта {0} завершена.
        /// </summary>
        public static string cPointFinished {
            get {
                return ResourceManager.GetString("cPointFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Не найдена точка учета для события.
        /// </summary>
        public static string cPointForEventNotFound {
            get {
                return ResourceManager.GetString("cPointForEventNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Присоединенные ТУ.
        /// </summary>
        public static string cPointJournal {
            get {
                return ResourceManager.GetString("cPointJournal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Счётчик с точкой учета {0} не найден.
        /// </summary>
        public static string cPointNotFound {
            get {
                return ResourceManager.GetString("cPointNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to В выбранном файле отчета нет пользовательских полей.
        /// </summary>
        public static string cPointRpSelect {
            get {
                return ResourceManager.GetString("cPointRpSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Выбрано {0} точек учета..
        /// </summary>
        public static string cPointSelectedCount {
            get {
                return ResourceManager.GetString("cPointSelectedCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обновление списка точек учёта ...
        /// </summary>
        public static string cPointsListAutoRefesh {
            get {
                return ResourceManager.GetString("cPointsListAutoRefesh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Тип точки учета.
        /// </summary>
        public static string cPointType {
            get {
                return ResourceManager.GetString("cPointType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сбор данных с точки {0} ({1});
        ///ожидает очереди на перечитывание...
        ///.
        /// </summary>
        public static string cPointWaiting {
            get {
                return ResourceManager.GetString("cPointWaiting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сбор данных с точки {0} ({1})...
        ///.
        /// </summary>
        public static string cPointWorking {
            get {
                return ResourceManager.GetString("cPointWorking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Боды.
        /// </summary>
        public static string cPort {
            get {
                return ResourceManager.GetString("cPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Порт модема/концентратора.
        /// </summary>
        public static string cPortProw {
            get {
                return ResourceManager.GetString("cPortProw", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Параметры порта.
        /// </summary>
        public static string cPortRS {
            get {
                return ResourceManager.GetString("cPortRS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} (порт {1}).
        /// </summary>
        public static string cPortType {
            get {
                return ResourceManager.GetString("cPortType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Порт {0}.
        /// </summary>
        public static string cPortTypeJournal {
            get {
                return ResourceManager.GetString("cPortTypeJournal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Запуск порта  {0} ....
        /// </summary>
        public static string cPostStartPort {
            get {
                return ResourceManager.GetString("cPostStartPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Потр (окончание)?.
        /// </summary>
        public static string cPotr0 {
            get {
                return ResourceManager.GetString("cPotr0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Отчетный период .
        /// </summary>
        public static string cPotrPeriod {
            get {
                return ResourceManager.GetString("cPotrPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Мощность.
        /// </summary>
        public static string cPower {
            get {
                return ResourceManager.GetString("cPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ППКО.
        /// </summary>
        public static string cPPKO {
            get {
                return ResourceManager.GetString("cPPKO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Мощность.
        /// </summary>
        public static string cpPower {
            get {
                return ResourceManager.GetString("cpPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Опрос не удался после смены прочитанного времени на точке {0}.
        /// </summary>
        public static string cPPPError {
            get {
                return ResourceManager.GetString("cPPPError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обработка давления.
        /// </summary>
        public static string cPressure {
            get {
                return ResourceManager.GetString("cPressure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to На прошедший день.
        /// </summary>
        public static string cPrevDay {
            get {
                return ResourceManager.GetString("cPrevDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Предыдущий месяц день.
        /// </summary>
        public static string cPrevMonthDay {
            get {
                return ResourceManager.GetString("cPrevMonthDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to На прошедшую неделю.
        /// </summary>
        public static string cPrevWeekDay {
            get {
                return ResourceManager.GetString("cPrevWeekDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Печать.
        /// </summary>
        public static string cPrintOpt {
            get {
                return ResourceManager.GetString("cPrintOpt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обработка данных о счетчиках...
        ///.
        /// </summary>
        public static string cProcessingMeterData {
            get {
                return ResourceManager.GetString("cProcessingMeterData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Следующий макет будет отправлен локально{0}.
        /// </summary>
        public static string cProcessLocalSendMaket {
            get {
                return ResourceManager.GetString("cProcessLocalSendMaket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Прогноз на сутки.
        /// </summary>
        public static string cPrognosis1d {
            get {
                return ResourceManager.GetString("cPrognosis1d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Прогноз на час.
        /// </summary>
        public static string cPrognosis1h {
            get {
                return ResourceManager.GetString("cPrognosis1h", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Прогноз до конца месяца.
        /// </summary>
        public static string cPrognosis1m {
            get {
                return ResourceManager.GetString("cPrognosis1m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Прогноз на 2 сут.
        /// </summary>
        public static string cPrognosis2d {
            get {
                return ResourceManager.GetString("cPrognosis2d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Прогноз на 30 мин.
        /// </summary>
        public static string cPrognosis30m {
            get {
                return ResourceManager.GetString("cPrognosis30m", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Прогноз на 7 сутки.
        /// </summary>
        public static string cPrognosis7d {
            get {
                return ResourceManager.GetString("cPrognosis7d", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Анализ.
        /// </summary>
        public static string cPrognosisAnalysis {
            get {
                return ResourceManager.GetString("cPrognosisAnalysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Прогноз + анализ.
        /// </summary>
        public static string cPrognosisAndFill {
            get {
                return ResourceManager.GetString("cPrognosisAndFill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Кол-во прогнозов.
        /// </summary>
        public static string cPrognosisCnt {
            get {
                return ResourceManager.GetString("cPrognosisCnt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Прогноз.
        /// </summary>
        public static string cPrognosisFill {
            get {
                return ResourceManager.GetString("cPrognosisFill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Дней.
        /// </summary>
        public static string cPrognosisNday {
            get {
                return ResourceManager.GetString("cPrognosisNday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Запрашивать прогноз.
        /// </summary>
        public static string cPrognReq {
            get {
                return ResourceManager.GetString("cPrognReq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Параметры программирования.
        /// </summary>
        public static string cProgParam {
            get {
                return ResourceManager.GetString("cProgParam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Программа.
        /// </summary>
        public static string cProgram {
            get {
                return ResourceManager.GetString("cProgram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Протокол.
        /// </summary>
        public static string cProtocol {
            get {
                return ResourceManager.GetString("cProtocol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Q.
        /// </summary>
        public static string cQ {
            get {
                return ResourceManager.GetString("cQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QА (+).
        /// </summary>
        public static string cQa {
            get {
                return ResourceManager.GetString("cQa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  QB (-).
        /// </summary>
        public static string cQb {
            get {
                return ResourceManager.GetString("cQb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QС (+).
        /// </summary>
        public static string cQc {
            get {
                return ResourceManager.GetString("cQc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Q 1.
        /// </summary>
        public static string cQDate {
            get {
                return ResourceManager.GetString("cQDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Q 2.
        /// </summary>
        public static string cQDel {
            get {
                return ResourceManager.GetString("cQDel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения текущих учетных данных по признаку QPresence .
        /// </summary>
        public static string cQPReadError {
            get {
                return ResourceManager.GetString("cQPReadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Отсутствует драйвер для работы с {0} (непозволяет продолжить работу с точкой {1}).
        /// </summary>
        public static string cQTransportAddrErr {
            get {
                return ResourceManager.GetString("cQTransportAddrErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Можно удалить только опрошенные работы.
        /// </summary>
        public static string cQTransportErrDel {
            get {
                return ResourceManager.GetString("cQTransportErrDel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Часовой срез для анализа качества данных.
        /// </summary>
        public static string cQualityHour {
            get {
                return ResourceManager.GetString("cQualityHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Параметры анализа.
        /// </summary>
        public static string cQualityParams {
            get {
                return ResourceManager.GetString("cQualityParams", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Качество.
        /// </summary>
        public static string cQualityRequest {
            get {
                return ResourceManager.GetString("cQualityRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Получение файлов.
        /// </summary>
        public static string cQueryFiles {
            get {
                return ResourceManager.GetString("cQueryFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Вопрос.
        /// </summary>
        public static string cQuestion {
            get {
                return ResourceManager.GetString("cQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неверный номер {0} в аргументах.
        /// </summary>
        public static string cR4Incorrect {
            get {
                return ResourceManager.GetString("cR4Incorrect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неверный адрес {0} в аргументах.
        /// </summary>
        public static string cR4NotFound {
            get {
                return ResourceManager.GetString("cR4NotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Для счетчика установлен класс R4.
        /// </summary>
        public static string cR4Smart {
            get {
                return ResourceManager.GetString("cR4Smart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения RAM To UIR.
        /// </summary>
        public static string cRAMError {
            get {
                return ResourceManager.GetString("cRAMError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Класс точности .
        /// </summary>
        public static string cRcClass {
            get {
                return ResourceManager.GetString("cRcClass", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Реактивная мощность.
        /// </summary>
        public static string cReactivePower {
            get {
                return ResourceManager.GetString("cReactivePower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения архивных данных .
        /// </summary>
        public static string cReadArchiveError {
            get {
                return ResourceManager.GetString("cReadArchiveError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Чтение байта.
        /// </summary>
        public static string cReadByte {
            get {
                return ResourceManager.GetString("cReadByte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения времени и дат каналов
        ///.
        /// </summary>
        public static string cReadChannelError {
            get {
                return ResourceManager.GetString("cReadChannelError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения класса точности.
        /// </summary>
        public static string cReadClassError {
            get {
                return ResourceManager.GetString("cReadClassError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Чтение {0}.
        /// </summary>
        public static string cReadCom {
            get {
                return ResourceManager.GetString("cReadCom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения коммерческих данных по признаку calc .
        /// </summary>
        public static string cReadComercialError {
            get {
                return ResourceManager.GetString("cReadComercialError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения конфигурации .
        /// </summary>
        public static string cReadConfigError {
            get {
                return ResourceManager.GetString("cReadConfigError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Прочитаны суточные профили за {0} .
        /// </summary>
        public static string cReadDailyProfileFor {
            get {
                return ResourceManager.GetString("cReadDailyProfileFor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Прочитаны суточные профили за {0} .
        /// </summary>
        public static string cReadDailyProfiles {
            get {
                return ResourceManager.GetString("cReadDailyProfiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения данных  .
        /// </summary>
        public static string cReadDataError {
            get {
                return ResourceManager.GetString("cReadDataError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения{0} даты.
        ///.
        /// </summary>
        public static string cReadDateError {
            get {
                return ResourceManager.GetString("cReadDateError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения даты и времени .
        /// </summary>
        public static string cReadDateTimeError {
            get {
                return ResourceManager.GetString("cReadDateTimeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения «даты/времени» параметра {0} (например, для профиля мощности: 0025 или для кода T_...0921) .
        /// </summary>
        public static string cReadDateTimeError2 {
            get {
                return ResourceManager.GetString("cReadDateTimeError2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения.
        /// </summary>
        public static string cReadError {
            get {
                return ResourceManager.GetString("cReadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения {0}.
        /// </summary>
        public static string cReadError2 {
            get {
                return ResourceManager.GetString("cReadError2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения события за указанный интервал времени .
        /// </summary>
        public static string cReadEventError {
            get {
                return ResourceManager.GetString("cReadEventError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения «Журнала событий» .
        /// </summary>
        public static string cReadEventsError {
            get {
                return ResourceManager.GetString("cReadEventsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Журнал событий не найден .
        /// </summary>
        public static string cReadEventsError00D0 {
            get {
                return ResourceManager.GetString("cReadEventsError00D0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения границ .
        /// </summary>
        public static string cReadGrError {
            get {
                return ResourceManager.GetString("cReadGrError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения идентификатора ..
        /// </summary>
        public static string cReadIdentError {
            get {
                return ResourceManager.GetString("cReadIdentError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ночь.
        /// </summary>
        public static string cReadNight {
            get {
                return ResourceManager.GetString("cReadNight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Чтение {0} не требуется.
        /// </summary>
        public static string cReadNotNeeded {
            get {
                return ResourceManager.GetString("cReadNotNeeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения параметров первого отсутствующего профиля .
        /// </summary>
        public static string cReadP2Error {
            get {
                return ResourceManager.GetString("cReadP2Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения параметров второго отсутствующего профиля .
        /// </summary>
        public static string cReadP4Error {
            get {
                return ResourceManager.GetString("cReadP4Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Чтение параметров .
        /// </summary>
        public static string cReadParam {
            get {
                return ResourceManager.GetString("cReadParam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Чтение пик.
        /// </summary>
        public static string cReadPik {
            get {
                return ResourceManager.GetString("cReadPik", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения конфигурации реактивного профиля 
        ///и дневных срезов .
        /// </summary>
        public static string cReadPlcConfigError {
            get {
                return ResourceManager.GetString("cReadPlcConfigError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения реактивного профиля или профилей .
        /// </summary>
        public static string cReadPlcError {
            get {
                return ResourceManager.GetString("cReadPlcError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Чтение получасовых пик.
        /// </summary>
        public static string cReadPolPik {
            get {
                return ResourceManager.GetString("cReadPolPik", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения конфигурации профилей .
        /// </summary>
        public static string cReadProfileConfigError {
            get {
                return ResourceManager.GetString("cReadProfileConfigError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения профиля .
        /// </summary>
        public static string cReadProfileError {
            get {
                return ResourceManager.GetString("cReadProfileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения номера счетчика .
        /// </summary>
        public static string cReadSerialError {
            get {
                return ResourceManager.GetString("cReadSerialError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения таблицы {0} .
        /// </summary>
        public static string cReadTableError {
            get {
                return ResourceManager.GetString("cReadTableError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения «времени» параметра({0}).
        /// </summary>
        public static string cReadTimeError {
            get {
                return ResourceManager.GetString("cReadTimeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка по соднкам.
        /// </summary>
        public static string cReadTimeoutError {
            get {
                return ResourceManager.GetString("cReadTimeoutError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Реал.
        /// </summary>
        public static string cReal {
            get {
                return ResourceManager.GetString("cReal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Реал аналитик.
        /// </summary>
        public static string cRealAU {
            get {
                return ResourceManager.GetString("cRealAU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Реал отправлен{0}.
        /// </summary>
        public static string cRealySend {
            get {
                return ResourceManager.GetString("cRealySend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Компенсация реальных данных о счетчиках...
        ///.
        /// </summary>
        public static string cRealСompensationMeterData {
            get {
                return ResourceManager.GetString("cRealСompensationMeterData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Прием срезов.
        /// </summary>
        public static string cReception {
            get {
                return ResourceManager.GetString("cReception", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Авто расчёт отсутствующих срезов.
        /// </summary>
        public static string cReculcAuto {
            get {
                return ResourceManager.GetString("cReculcAuto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Реестр точек учета.
        /// </summary>
        public static string cReestr {
            get {
                return ResourceManager.GetString("cReestr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Номер регистра .
        /// </summary>
        public static string cRegAddr {
            get {
                return ResourceManager.GetString("cRegAddr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Последующие макеты будут отправлены локально.
        /// </summary>
        public static string cReinsAutoSendMaket {
            get {
                return ResourceManager.GetString("cReinsAutoSendMaket", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Напоминание.
        /// </summary>
        public static string cReminder {
            get {
                return ResourceManager.GetString("cReminder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Добавлено.
        /// </summary>
        public static string cRemoteAdded {
            get {
                return ResourceManager.GetString("cRemoteAdded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Выполнено.
        /// </summary>
        public static string cRemoteDone {
            get {
                return ResourceManager.GetString("cRemoteDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Давно.
        /// </summary>
        public static string cRemoteOld {
            get {
                return ResourceManager.GetString("cRemoteOld", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Запросчик.
        /// </summary>
        public static string cRemoteRequester {
            get {
                return ResourceManager.GetString("cRemoteRequester", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неизвестно.
        /// </summary>
        public static string cRemoteUnknown {
            get {
                return ResourceManager.GetString("cRemoteUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обработка.
        /// </summary>
        public static string cRemoteWorking {
            get {
                return ResourceManager.GetString("cRemoteWorking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Выполняется задание {0}.
        /// </summary>
        public static string cRemoutTaskBegin {
            get {
                return ResourceManager.GetString("cRemoutTaskBegin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Идет прием данных с {0}.
        /// </summary>
        public static string cRemoutTransportBegin {
            get {
                return ResourceManager.GetString("cRemoutTransportBegin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Удалить.
        /// </summary>
        public static string cRemove {
            get {
                return ResourceManager.GetString("cRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Удалить историю замен счётчика?.
        /// </summary>
        public static string cRemoveChangeMet {
            get {
                return ResourceManager.GetString("cRemoveChangeMet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Удалить счетчик (положить в гараж)?.
        /// </summary>
        public static string cRemoveMeter {
            get {
                return ResourceManager.GetString("cRemoveMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Удалить узел {}.
        /// </summary>
        public static string cRemovNode {
            get {
                return ResourceManager.GetString("cRemovNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Удалить параметр?.
        /// </summary>
        public static string cRemovParam {
            get {
                return ResourceManager.GetString("cRemovParam", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Удалить шаблон?.
        /// </summary>
        public static string cRemovTempl {
            get {
                return ResourceManager.GetString("cRemovTempl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Генератор отчетов.
        /// </summary>
        public static string cRepGen {
            get {
                return ResourceManager.GetString("cRepGen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Замена.
        /// </summary>
        public static string cReplace {
            get {
                return ResourceManager.GetString("cReplace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to История замен.
        /// </summary>
        public static string cReplaceHistory {
            get {
                return ResourceManager.GetString("cReplaceHistory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Репликация.
        /// </summary>
        public static string cReplicator {
            get {
                return ResourceManager.GetString("cReplicator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Репликатор юр. лиц
        ///.
        /// </summary>
        public static string cReplicatorJur {
            get {
                return ResourceManager.GetString("cReplicatorJur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка формирования отчета.
        /// </summary>
        public static string cReportErr {
            get {
                return ResourceManager.GetString("cReportErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Шаблоны отчетов.
        /// </summary>
        public static string cReportRootNode {
            get {
                return ResourceManager.GetString("cReportRootNode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Одиночный шаблон.
        /// </summary>
        public static string cReportSingle {
            get {
                return ResourceManager.GetString("cReportSingle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Шаблоны или данные.
        /// </summary>
        public static string cReportTabsJournal {
            get {
                return ResourceManager.GetString("cReportTabsJournal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Мастер создания шаблона отчета.
        /// </summary>
        public static string cReportWizard {
            get {
                return ResourceManager.GetString("cReportWizard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Запрос.
        /// </summary>
        public static string cReqAuto {
            get {
                return ResourceManager.GetString("cReqAuto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Остановка работы сервиса для профилактики.
        /// </summary>
        public static string cReqStop {
            get {
                return ResourceManager.GetString("cReqStop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Запрос.
        /// </summary>
        public static string cRequest {
            get {
                return ResourceManager.GetString("cRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Запрашиваемый тип {0} не поддерживается..
        /// </summary>
        public static string cRequestedTypeNotSupported {
            get {
                return ResourceManager.GetString("cRequestedTypeNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to end request {0}.
        /// </summary>
        public static string cRequestEnd {
            get {
                return ResourceManager.GetString("cRequestEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Старт сервиса запросов ....
        /// </summary>
        public static string cRequesterServiceStart {
            get {
                return ResourceManager.GetString("cRequesterServiceStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Попытка аварийной остановки сервиса запросов!.
        /// </summary>
        public static string cRequesterServiceStopError {
            get {
                return ResourceManager.GetString("cRequesterServiceStopError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Необходимо выбрать хотя бы одну задачу.
        /// </summary>
        public static string cRequestListIsEmpty {
            get {
                return ResourceManager.GetString("cRequestListIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Выполнение отложено из-за необходимости перечитать точку {0}.
        ///Точка уже перечитывается с {1}
        ///.
        /// </summary>
        public static string cRequestPointError {
            get {
                return ResourceManager.GetString("cRequestPointError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Запросы.
        /// </summary>
        public static string cRequests {
            get {
                return ResourceManager.GetString("cRequests", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Запросы на прием.
        /// </summary>
        public static string cRequestZone {
            get {
                return ResourceManager.GetString("cRequestZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to РЭС.
        /// </summary>
        public static string cRES {
            get {
                return ResourceManager.GetString("cRES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Попытка пересылки.
        /// </summary>
        public static string cResending {
            get {
                return ResourceManager.GetString("cResending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Попытка пересылки. Если минуло 5 мин с момента поднятия флага, пересылка будет посторена с нулевого байта и задача будет забрана другим сервисом.
        ///&lt;b&gt;ВНИМАНИЕ&lt;/b&gt; Пересылка будет выполнена несмотря на имеющиеся ограничения на пересылку сегментов (деактивированные дни, часы, выгрузка в смс, максимальный объем).
        ///&lt;b&gt;Продолжить?&lt;/b&gt;.
        /// </summary>
        public static string cResendingQuestion {
            get {
                return ResourceManager.GetString("cResendingQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Зарезервировать выборку.
        /// </summary>
        public static string cReserveKey {
            get {
                return ResourceManager.GetString("cReserveKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Зарезервированно {0} точек учета.
        /// </summary>
        public static string cReservPoints {
            get {
                return ResourceManager.GetString("cReservPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ресурсы АРМ.
        /// </summary>
        public static string cResourceJournal {
            get {
                return ResourceManager.GetString("cResourceJournal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Тип ресурса.
        /// </summary>
        public static string cResourceType {
            get {
                return ResourceManager.GetString("cResourceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Перезагрузить очередь.
        /// </summary>
        public static string cRestart {
            get {
                return ResourceManager.GetString("cRestart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Восстановить .
        /// </summary>
        public static string cRestore {
            get {
                return ResourceManager.GetString("cRestore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Архив был восстановлен.
        /// </summary>
        public static string cRestore1 {
            get {
                return ResourceManager.GetString("cRestore1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Восстановить пользовательские настройки?.
        /// </summary>
        public static string cRestoreUser {
            get {
                return ResourceManager.GetString("cRestoreUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Архив был восстановлен c ошибками!.
        /// </summary>
        public static string cRestoreWithErrors {
            get {
                return ResourceManager.GetString("cRestoreWithErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Результат.
        /// </summary>
        public static string cResult {
            get {
                return ResourceManager.GetString("cResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Результат получения файлов {0} .
        /// </summary>
        public static string cResultF {
            get {
                return ResourceManager.GetString("cResultF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Результат отправки.
        /// </summary>
        public static string cResultSend {
            get {
                return ResourceManager.GetString("cResultSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Счётчик вышел на связь.
        /// </summary>
        public static string cReturn {
            get {
                return ResourceManager.GetString("cReturn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Направление.
        /// </summary>
        public static string cRight {
            get {
                return ResourceManager.GetString("cRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неправильный формат команды.
        /// </summary>
        public static string cRightFormatSMS {
            get {
                return ResourceManager.GetString("cRightFormatSMS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Незначительная ошибка чтения прав на установку критических параметров.
        /// </summary>
        public static string cRightsError {
            get {
                return ResourceManager.GetString("cRightsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка чтения ROM Driver UIR.
        /// </summary>
        public static string cROMError {
            get {
                return ResourceManager.GetString("cROMError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Номер строки.
        /// </summary>
        public static string cRowNumber {
            get {
                return ResourceManager.GetString("cRowNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reactive pover.
        /// </summary>
        public static string cRP {
            get {
                return ResourceManager.GetString("cRP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Правило.
        /// </summary>
        public static string cRule {
            get {
                return ResourceManager.GetString("cRule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Параметры.
        /// </summary>
        public static string cRuleForm {
            get {
                return ResourceManager.GetString("cRuleForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Запустить.
        /// </summary>
        public static string cRun {
            get {
                return ResourceManager.GetString("cRun", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Не ответил.
        /// </summary>
        public static string cRunning {
            get {
                return ResourceManager.GetString("cRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Запустить.
        /// </summary>
        public static string cRunSystem {
            get {
                return ResourceManager.GetString("cRunSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S.
        /// </summary>
        public static string cS {
            get {
                return ResourceManager.GetString("cS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сохранить.
        /// </summary>
        public static string cSave {
            get {
                return ResourceManager.GetString("cSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сохранить выбранные?.
        /// </summary>
        public static string cSaveSelect1 {
            get {
                return ResourceManager.GetString("cSaveSelect1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сохранить шаблон..
        /// </summary>
        public static string cSaveTempl {
            get {
                return ResourceManager.GetString("cSaveTempl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка сохранения точки поверки.
        /// </summary>
        public static string cSavingError {
            get {
                return ResourceManager.GetString("cSavingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Период опроса.
        /// </summary>
        public static string cScanTime {
            get {
                return ResourceManager.GetString("cScanTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Период опроса не может быть пустым.
        /// </summary>
        public static string cScanTime1 {
            get {
                return ResourceManager.GetString("cScanTime1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to График суточный ({0} точек).
        /// </summary>
        public static string cScheduleGraphDay {
            get {
                return ResourceManager.GetString("cScheduleGraphDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Имя схемы.
        /// </summary>
        public static string cSchemaName {
            get {
                return ResourceManager.GetString("cSchemaName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Схема.
        /// </summary>
        public static string cScheme {
            get {
                return ResourceManager.GetString("cScheme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Элемент схемы.
        /// </summary>
        public static string cSchemeElement {
            get {
                return ResourceManager.GetString("cSchemeElement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Схема.
        /// </summary>
        public static string cSchemeFill {
            get {
                return ResourceManager.GetString("cSchemeFill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Опрос по графику.
        /// </summary>
        public static string cSchemeGrJournal {
            get {
                return ResourceManager.GetString("cSchemeGrJournal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Порты в работе.
        /// </summary>
        public static string cSchemeJournal {
            get {
                return ResourceManager.GetString("cSchemeJournal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Схема 1.
        /// </summary>
        public static string cSchemeRepl1 {
            get {
                return ResourceManager.GetString("cSchemeRepl1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Схемы.
        /// </summary>
        public static string cSchemes {
            get {
                return ResourceManager.GetString("cSchemes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Схемы замен.
        /// </summary>
        public static string cSchemesReplacement {
            get {
                return ResourceManager.GetString("cSchemesReplacement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Действия пользователей.
        /// </summary>
        public static string cSchowUserActions {
            get {
                return ResourceManager.GetString("cSchowUserActions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка добавления скрипта.
        /// </summary>
        public static string cScriptErrorAdd {
            get {
                return ResourceManager.GetString("cScriptErrorAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ошибка редактирования скрипта.
        /// </summary>
        public static string cScriptErrorEdit {
            get {
                return ResourceManager.GetString("cScriptErrorEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Не указаны файлы для отправки.
        /// </summary>
        public static string cScriptErrorMailChb {
            get {
                return ResourceManager.GetString("cScriptErrorMailChb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Не указаны реквизиты для отправки.
        /// </summary>
        public static string cScriptErrorMailSettings {
            get {
                return ResourceManager.GetString("cScriptErrorMailSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сортировка по приоритету работает, только с уже созданным скриптом.
        /// </summary>
        public static string cScriptErrorPriorityHigh {
            get {
                return ResourceManager.GetString("cScriptErrorPriorityHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Вы удалили колонку с приоритетом.
        ///Для использования приоритета добавьте его в конфигурации.
        ///.
        /// </summary>
        public static string cScriptErrorPriorityLow {
            get {
                return ResourceManager.GetString("cScriptErrorPriorityLow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Обратите внимание, что при добавлении элемента ко всем точкам учета возможно увеличение нагрузки на аппаратную и программную часть комплекса!.
        /// </summary>
        public static string cScriptErrorPriorityMiddle {
            get {
                return ResourceManager.GetString("cScriptErrorPriorityMiddle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Не указаны файлы для отправки.
        /// </summary>
        public static string cScriptErrorSMSChb {
            get {
                return ResourceManager.GetString("cScriptErrorSMSChb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Не указаны реквизиты для отправки.
        /// </summary>
        public static string cScriptErrorSMSSettings {
            get {
                return ResourceManager.GetString("cScriptErrorSMSSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Скрипт типа «Событие». Сортировка по дате не выполняется.
        /// </summary>
        public static string cScriptErrorSortByDateFirst {
            get {
                return ResourceManager.GetString("cScriptErrorSortByDateFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ограничение.
        /// </summary>
        public static string cScriptResultPowerLimit {
            get {
                return ResourceManager.GetString("cScriptResultPowerLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Скрипты.
        /// </summary>
        public static string cScripts {
            get {
                return ResourceManager.GetString("cScripts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Скрипты для анализа.
        /// </summary>
        public static string cScriptsAnalysisConf {
            get {
                return ResourceManager.GetString("cScriptsAnalysisConf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Данные.
        /// </summary>
        public static string cScriptTypeDataFull {
            get {
                return ResourceManager.GetString("cScriptTypeDataFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Неотправленные события.
        /// </summary>
        public static string cScriptTypeNoEvent {
            get {
                return ResourceManager.GetString("cScriptTypeNoEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Опрос системы.
        /// </summary>
        public static string cScriptTypePollSystem {
            get {
                return ResourceManager.GetString("cScriptTypePollSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ограничение мощности.
        /// </summary>
        public static string cScriptTypePowerLimit {
            get {
                return ResourceManager.GetString("cScriptTypePowerLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Снятие напряжения.
        /// </summary>
        public static string cScriptTypeVoltageExtinction {
            get {
                return ResourceManager.GetString("cScriptTypeVoltageExtinction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Мастер..
        /// </summary>
        public static string cScriptWizard {
            get {
                return ResourceManager.GetString("cScriptWizard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Поиск.
        /// </summary>
        public static string cSearch {
            get {
                return ResourceManager.GetString("cSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Время поиска.
        /// </summary>
        public static string cSearchDate {
            get {
                return ResourceManager.GetString("cSearchDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Начало периода.
        /// </summary>
        public static string cSeasonFrom {
            get {
                return ResourceManager.GetString("cSeasonFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Летнее время.
        /// </summary>
        public static string cSeasonM {
            get {
                return ResourceManager.GetString("cSeasonM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Период.
        /// </summary>
        public static string cSeasonPeriod {
            get {
                return ResourceManager.GetString("cSeasonPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сезоны.
        /// </summary>
        public static string cSeasons {
            get {
                return ResourceManager.GetString("cSeasons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Конец периода.
        /// </summary>
        public static string cSeasonTo {
            get {
                return ResourceManager.GetString("cSeasonTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S t c..
        /// </summary>
        public static string cSec {
            get {
                return ResourceManager.GetString("cSec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Второй.
        /// </summary>
        public static string cSecond {
            get {
                return ResourceManager.GetString("cSecond", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сектор.
        /// </summary>
        public static string cSector {
            get {
                return ResourceManager.GetString("cSector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Принудительная пересылка, пересылка будет продолжена с конца последнего пакета не зависимо от активных ограничений (время/объем), позже будет пересчитан объем сегмента принимающей системы.
        ///&lt;b&gt;ВНИМАНИЕ&lt;/b&gt; Не верное использование может привести к неправильному учету объемов и остановке работы сервиса пересылки.
        ///&lt;b&gt;Продолжить?&lt;/b&gt;.
        /// </summary>
        public static string cSegmentFileSend {
            get {
                return ResourceManager.GetString("cSegmentFileSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Выбранная дата.
        /// </summary>
        public static string cSelectedDate {
            get {
                return ResourceManager.GetString("cSelectedDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Выбрать путь логов.
        /// </summary>
        public static string cSelectLogPathBtn {
            get {
                return ResourceManager.GetString("cSelectLogPathBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Выбрать иконку.
        /// </summary>
        public static string cSelIcon {
            get {
                return ResourceManager.GetString("cSelIcon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Выбрать отчет для экспорта.
        /// </summary>
        public static string cSelRepExport {
            get {
                return ResourceManager.GetString("cSelRepExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Шаблон скрипта.
        /// </summary>
        public static string cSelTempl {
            get {
                return ResourceManager.GetString("cSelTempl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Отправить.
        /// </summary>
        public static string cSend {
            get {
                return ResourceManager.GetString("cSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Задержка рассылок.
        /// </summary>
        public static string cSendingDelay {
            get {
                return ResourceManager.GetString("cSendingDelay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Отправка текстового извещения (группа «{0}»).
        /// </summary>
        public static string cSendingTextAlarm {
            get {
                return ResourceManager.GetString("cSendingTextAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Отправка текстового извещения {0} (0 - ошибка) .
        /// </summary>
        public static string cSendTextAlarm {
            get {
                return ResourceManager.GetString("cSendTextAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Отправлять при отжатом режиме «Без звука».
        /// </summary>
        public static string cSendWhenSilent {
            get {
                return ResourceManager.GetString("cSendWhenSilent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Нет серийного номера .
        /// </summary>
        public static string cSerialAbsent {
            get {
                return ResourceManager.GetString("cSerialAbsent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Нет совпадения в серийных номерах.
        /// </summary>
        public static string cSerialMismatch {
            get {
                return ResourceManager.GetString("cSerialMismatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Нет серийного номера или модели.
        /// </summary>
        public static string cSerialNotPresent {
            get {
                return ResourceManager.GetString("cSerialNotPresent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Подключение к последовательному порту.
        /// </summary>
        public static string cSerialPortConnection {
            get {
                return ResourceManager.GetString("cSerialPortConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Путь сертификата:.
        /// </summary>
        public static string cSertPath {
            get {
                return ResourceManager.GetString("cSertPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Адрес Сервера БД.
        /// </summary>
        public static string cServDB {
            get {
                return ResourceManager.GetString("cServDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Сервер.
        /// </summary>
        public static string cServer {
            get {
                return ResourceManager.GetString("cServer", resourceCulture);
            }
        }
    }
}
