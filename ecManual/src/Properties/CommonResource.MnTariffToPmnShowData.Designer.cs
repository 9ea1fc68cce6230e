namespace ARM.Properties
{
	/// <summary>
	///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
	/// </summary>
	// Этот класс создан автоматически классом StronglyTypedResourceBuilder
	// с помощью такого средства, как ResGen или Visual Studio.
	// Для добавления или удаления члена измените файл .ResX и снова запустите ResGen
	// с параметром /str или перестройте свой проект VS.
	public partial class CommonResource
	{
		/// <summary>
		///   Ищет локализованную строку, похожую на Тарифное расписание.
		/// </summary>
		public static string mnTariff
		{
			get
			{
				return ResourceManager.GetString("mnTariff", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Тарифы.
		/// </summary>
		public static string mnTariffs
		{
			get
			{
				return ResourceManager.GetString("mnTariffs", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Таблица.
		/// </summary>
		public static string mnTblExp
		{
			get
			{
				return ResourceManager.GetString("mnTblExp", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Шаблоны.
		/// </summary>
		public static string mnTemplateOpening
		{
			get
			{
				return ResourceManager.GetString("mnTemplateOpening", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Горизонтально.
		/// </summary>
		public static string mnTileHorizontal
		{
			get
			{
				return ResourceManager.GetString("mnTileHorizontal", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Вертикально.
		/// </summary>
		public static string mnTileVertical
		{
			get
			{
				return ResourceManager.GetString("mnTileVertical", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Отчет по отклонениям от эталонного времени.
		/// </summary>
		public static string mnTimeAnalysis
		{
			get
			{
				return ResourceManager.GetString("mnTimeAnalysis", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на END.
		/// </summary>
		public static string mnTimeRefresh
		{
			get
			{
				return ResourceManager.GetString("mnTimeRefresh", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Некорректность в задании времени.
		/// </summary>
		public static string mnTimesIncorrect
		{
			get
			{
				return ResourceManager.GetString("mnTimesIncorrect", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Некорректность в задании времени для следующих суток.
		/// </summary>
		public static string mnTimesIncorrectNext
		{
			get
			{
				return ResourceManager.GetString("mnTimesIncorrectNext", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Пересечение интервалов.
		/// </summary>
		public static string mnTimesIntersect
		{
			get
			{
				return ResourceManager.GetString("mnTimesIntersect", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Выгрузить в Excel.
		/// </summary>
		public static string mnToExcel
		{
			get
			{
				return ResourceManager.GetString("mnToExcel", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Инструменты.
		/// </summary>
		public static string mnTools
		{
			get
			{
				return ResourceManager.GetString("mnTools", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Дерево.
		/// </summary>
		public static string mnTree
		{
			get
			{
				return ResourceManager.GetString("mnTree", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Тип узла конфигурации.
		/// </summary>
		public static string mnTypeConfNode
		{
			get
			{
				return ResourceManager.GetString("mnTypeConfNode", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Типы тр-ров тока.
		/// </summary>
		public static string mnTypeTI
		{
			get
			{
				return ResourceManager.GetString("mnTypeTI", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Украинский интерфейс.
		/// </summary>
		public static string mnUkLang
		{
			get
			{
				return ResourceManager.GetString("mnUkLang", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Разбалансировка схем.
		/// </summary>
		public static string mnUnbalanceAnalysis
		{
			get
			{
				return ResourceManager.GetString("mnUnbalanceAnalysis", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Недоучет.
		/// </summary>
		public static string mnUndercount
		{
			get
			{
				return ResourceManager.GetString("mnUndercount", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Юридические лица.
		/// </summary>
		public static string mnUrLic
		{
			get
			{
				return ResourceManager.GetString("mnUrLic", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Пользовательские библиотеки.
		/// </summary>
		public static string mnUserDll
		{
			get
			{
				return ResourceManager.GetString("mnUserDll", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Управление ролями.
		/// </summary>
		public static string mnUsers
		{
			get
			{
				return ResourceManager.GetString("mnUsers", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Выполнение скриптов.
		/// </summary>
		public static string mnUsersScript
		{
			get
			{
				return ResourceManager.GetString("mnUsersScript", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Просмотр.
		/// </summary>
		public static string mnView
		{
			get
			{
				return ResourceManager.GetString("mnView", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Тарифосоставление по РП.
		/// </summary>
		public static string mnViewTarifRP
		{
			get
			{
				return ResourceManager.GetString("mnViewTarifRP", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Календарь.
		/// </summary>
		public static string mnVocDate
		{
			get
			{
				return ResourceManager.GetString("mnVocDate", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Скрипты.
		/// </summary>
		public static string mnVocScript
		{
			get
			{
				return ResourceManager.GetString("mnVocScript", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Расчетные сектора.
		/// </summary>
		public static string mnVocSectors
		{
			get
			{
				return ResourceManager.GetString("mnVocSectors", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Объемы.
		/// </summary>
		public static string mnVocVolume
		{
			get
			{
				return ResourceManager.GetString("mnVocVolume", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Окна.
		/// </summary>
		public static string mnWindows
		{
			get
			{
				return ResourceManager.GetString("mnWindows", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Зоны суток.
		/// </summary>
		public static string mnZoneSut
		{
			get
			{
				return ResourceManager.GetString("mnZoneSut", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Январь.
		/// </summary>
		public static string mon1
		{
			get
			{
				return ResourceManager.GetString("mon1", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Октябрь.
		/// </summary>
		public static string mon10
		{
			get
			{
				return ResourceManager.GetString("mon10", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Ноябрь.
		/// </summary>
		public static string mon11
		{
			get
			{
				return ResourceManager.GetString("mon11", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Декабрь.
		/// </summary>
		public static string mon12
		{
			get
			{
				return ResourceManager.GetString("mon12", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Февраль.
		/// </summary>
		public static string mon2
		{
			get
			{
				return ResourceManager.GetString("mon2", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Март.
		/// </summary>
		public static string mon3
		{
			get
			{
				return ResourceManager.GetString("mon3", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Апрель.
		/// </summary>
		public static string mon4
		{
			get
			{
				return ResourceManager.GetString("mon4", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Май.
		/// </summary>
		public static string mon5
		{
			get
			{
				return ResourceManager.GetString("mon5", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Июнь.
		/// </summary>
		public static string mon6
		{
			get
			{
				return ResourceManager.GetString("mon6", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Июль.
		/// </summary>
		public static string mon7
		{
			get
			{
				return ResourceManager.GetString("mon7", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Август.
		/// </summary>
		public static string mon8
		{
			get
			{
				return ResourceManager.GetString("mon8", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Сентябрь.
		/// </summary>
		public static string mon9
		{
			get
			{
				return ResourceManager.GetString("mon9", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Открыть в отдельном окне.
		/// </summary>
		public static string mOpenTableDocument
		{
			get
			{
				return ResourceManager.GetString("mOpenTableDocument", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Более 30 дней назад.
		/// </summary>
		public static string more30daysAgo
		{
			get
			{
				return ResourceManager.GetString("more30daysAgo", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на {0}:{1}.
		/// </summary>
		public static string MoxaName
		{
			get
			{
				return ResourceManager.GetString("MoxaName", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Неверный пароль!.
		/// </summary>
		public static string mPasswordIncorrect
		{
			get
			{
				return ResourceManager.GetString("mPasswordIncorrect", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Не удается вставить данные.
		/// </summary>
		public static string mPasterToGridFails
		{
			get
			{
				return ResourceManager.GetString("mPasterToGridFails", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Данные для вставки не помещаются в таблицу.
		/// </summary>
		public static string mPasteToGridOutOfBounds
		{
			get
			{
				return ResourceManager.GetString("mPasteToGridOutOfBounds", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Данные для вставки не помещаются в таблицу, т.к. в ячейках уже есть данные.
		/// </summary>
		public static string mPasteToGridWithData
		{
			get
			{
				return ResourceManager.GetString("mPasteToGridWithData", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Нет прав на выполнение этой операции.
		/// </summary>
		public static string mPermissionDenied
		{
			get
			{
				return ResourceManager.GetString("mPermissionDenied", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Выполняется удаленное чтение.
		/// </summary>
		public static string mPointRemoteRequesting
		{
			get
			{
				return ResourceManager.GetString("mPointRemoteRequesting", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Ошибка запуска опроса.
		/// </summary>
		public static string mPollerLaunchErr
		{
			get
			{
				return ResourceManager.GetString("mPollerLaunchErr", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Максимальная мощность & должна быть не меньше минимальной!.
		/// </summary>
		public static string mPowerExceed
		{
			get
			{
				return ResourceManager.GetString("mPowerExceed", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Power_L.
		/// </summary>
		public static string mPowerL
		{
			get
			{
				return ResourceManager.GetString("mPowerL", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Ошибка при печати!.
		/// </summary>
		public static string mPrintError
		{
			get
			{
				return ResourceManager.GetString("mPrintError", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Программа будет закрыта!.
		/// </summary>
		public static string mProgramWillBeClose
		{
			get
			{
				return ResourceManager.GetString("mProgramWillBeClose", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Качество электроэнергии.
		/// </summary>
		public static string mQualityAnalyze
		{
			get
			{
				return ResourceManager.GetString("mQualityAnalyze", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Информация о ключе будет сохранена в.
		/// </summary>
		public static string mR4KeyInfoSaveTo
		{
			get
			{
				return ResourceManager.GetString("mR4KeyInfoSaveTo", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Выбор пути для сохраняемых данных.
		/// </summary>
		public static string mR4SelPathKeyInfo
		{
			get
			{
				return ResourceManager.GetString("mR4SelPathKeyInfo", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Завершено.
		/// </summary>
		public static string mRecalcComplete
		{
			get
			{
				return ResourceManager.GetString("mRecalcComplete", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Пересоздать счет?.
		/// </summary>
		public static string mRecreateBill
		{
			get
			{
				return ResourceManager.GetString("mRecreateBill", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Пересоздать все счета?.
		/// </summary>
		public static string mRecreateBillAll
		{
			get
			{
				return ResourceManager.GetString("mRecreateBillAll", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Удалить данные учета.
		/// </summary>
		public static string mRemoveDateData
		{
			get
			{
				return ResourceManager.GetString("mRemoveDateData", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Отчет не найден!.
		/// </summary>
		public static string mReportNotFound
		{
			get
			{
				return ResourceManager.GetString("mReportNotFound", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Запросчик не запущен!.
		/// </summary>
		public static string mReqNotStarted
		{
			get
			{
				return ResourceManager.GetString("mReqNotStarted", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Запросы.
		/// </summary>
		public static string mRequest
		{
			get
			{
				return ResourceManager.GetString("mRequest", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Запросчик.
		/// </summary>
		public static string mRequester
		{
			get
			{
				return ResourceManager.GetString("mRequester", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Контроль парам-ра.
		/// </summary>
		public static string mRW0
		{
			get
			{
				return ResourceManager.GetString("mRW0", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Запись конф-ции счетчиков.
		/// </summary>
		public static string mRW1
		{
			get
			{
				return ResourceManager.GetString("mRW1", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Запись конф-ции счетчиков &.
		/// </summary>
		public static string mRW12
		{
			get
			{
				return ResourceManager.GetString("mRW12", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Запись конфигурации счетчиков &.
		/// </summary>
		public static string mRW13
		{
			get
			{
				return ResourceManager.GetString("mRW13", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Запись личных настр-к счетч-в.
		/// </summary>
		public static string mRW2
		{
			get
			{
				return ResourceManager.GetString("mRW2", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Запись личных настроек счетчиков &.
		/// </summary>
		public static string mRW22
		{
			get
			{
				return ResourceManager.GetString("mRW22", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Запись личных настроек счетчиков &.
		/// </summary>
		public static string mRW23
		{
			get
			{
				return ResourceManager.GetString("mRW23", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Запись конф-ции & счетчиков &.
		/// </summary>
		public static string mRW3
		{
			get
			{
				return ResourceManager.GetString("mRW3", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на При сохранении возникла ошибка.
		/// </summary>
		public static string mSaveControlParErr
		{
			get
			{
				return ResourceManager.GetString("mSaveControlParErr", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Сохранение документа.
		/// </summary>
		public static string mSaveDocument
		{
			get
			{
				return ResourceManager.GetString("mSaveDocument", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Во время сохранения возникла ошибка.
		/// </summary>
		public static string mSaveScriptError
		{
			get
			{
				return ResourceManager.GetString("mSaveScriptError", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Ошибка при сохранении файла.
		/// </summary>
		public static string mSavingError
		{
			get
			{
				return ResourceManager.GetString("mSavingError", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Расчет тарификации включен.
		/// </summary>
		public static string msCalcTar
		{
			get
			{
				return ResourceManager.GetString("msCalcTar", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Расчет тарификации выключен.
		/// </summary>
		public static string msCalcTarB
		{
			get
			{
				return ResourceManager.GetString("msCalcTarB", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Расчет получасовок в запросчике.
		/// </summary>
		public static string mScriptsCalcDataInRequester
		{
			get
			{
				return ResourceManager.GetString("mScriptsCalcDataInRequester", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Расчет получасовок в запросчике не запущен до перезапуска..
		/// </summary>
		public static string mScriptsCalcDataNotStartedBeforeRestart
		{
			get
			{
				return ResourceManager.GetString("mScriptsCalcDataNotStartedBeforeRestart", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Запустить выполнение скриптов для следующих словарей.
		/// </summary>
		public static string mScriptVocab
		{
			get
			{
				return ResourceManager.GetString("mScriptVocab", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Скрипт был изменен! Хотите сохранить изменения?.
		/// </summary>
		public static string mScriptWasChanged
		{
			get
			{
				return ResourceManager.GetString("mScriptWasChanged", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Укажите устройство для работы с журналом событий.
		/// </summary>
		public static string mSelectDeviceForEvents
		{
			get
			{
				return ResourceManager.GetString("mSelectDeviceForEvents", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Укажите устройство для проведения опроса.
		/// </summary>
		public static string mSelectDeviceToRequest
		{
			get
			{
				return ResourceManager.GetString("mSelectDeviceToRequest", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Выбор пути для сохраняемых данных ключа.
		/// </summary>
		public static string mSelPathHaspinfo
		{
			get
			{
				return ResourceManager.GetString("mSelPathHaspinfo", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Выбор пути для сохраняемых данных.
		/// </summary>
		public static string mSelPathKeyInfo
		{
			get
			{
				return ResourceManager.GetString("mSelPathKeyInfo", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Выберите приватный ключ....
		/// </summary>
		public static string mSelPrivKey
		{
			get
			{
				return ResourceManager.GetString("mSelPrivKey", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Запуск операции для задания/чтения данных учета.
		/// </summary>
		public static string mSetDateData
		{
			get
			{
				return ResourceManager.GetString("mSetDateData", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на События по последнему архивному параметру найдены,  и включены в Pdf поля.
		/// </summary>
		public static string msgArcRecordFound
		{
			get
			{
				return ResourceManager.GetString("msgArcRecordFound", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Фоновая задача планирования запросов была отключена.
		/// </summary>
		public static string msgAttTaskStop
		{
			get
			{
				return ResourceManager.GetString("msgAttTaskStop", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Невозможно передать данные.
		/// </summary>
		public static string msgCannotTransferData
		{
			get
			{
				return ResourceManager.GetString("msgCannotTransferData", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Невозможно удалить предыдущий интервал.
		/// </summary>
		public static string msgCanntDelPreInterval
		{
			get
			{
				return ResourceManager.GetString("msgCanntDelPreInterval", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Невозможно изменить тип.
		/// </summary>
		public static string msgCantChangeType
		{
			get
			{
				return ResourceManager.GetString("msgCantChangeType", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Невозможно удалить предыдущий тип.
		/// </summary>
		public static string msgCantDelPreType
		{
			get
			{
				return ResourceManager.GetString("msgCantDelPreType", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Проверьте наличие ключа и установите драйвер для работы с ним.
		/// </summary>
		public static string msgCheckCard
		{
			get
			{
				return ResourceManager.GetString("msgCheckCard", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Проверьте наличие ключа.
		/// </summary>
		public static string msgCheckCardA
		{
			get
			{
				return ResourceManager.GetString("msgCheckCardA", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Проверьте наличие drvdog5dmou.dll.
		/// </summary>
		public static string msgCheckCardDDog
		{
			get
			{
				return ResourceManager.GetString("msgCheckCardDDog", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Отсутствует драйвер ключа или сбой работы аппаратного ключа защиты ПО.
		/// </summary>
		public static string msgCheckCardOSR
		{
			get
			{
				return ResourceManager.GetString("msgCheckCardOSR", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Проверьте наличие ключа и установите драйвер для работы с ним.
		/// </summary>
		public static string msgCheckCardR
		{
			get
			{
				return ResourceManager.GetString("msgCheckCardR", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Укажите файл с расширением аrm.
		/// </summary>
		public static string msgChooseFilePatch
		{
			get
			{
				return ResourceManager.GetString("msgChooseFilePatch", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на A или B.
		/// </summary>
		public static string msgClassAB
		{
			get
			{
				return ResourceManager.GetString("msgClassAB", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Удалить данные расчета на выбранную дату?.
		/// </summary>
		public static string msgConfDelDataCalc
		{
			get
			{
				return ResourceManager.GetString("msgConfDelDataCalc", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Удалить данные расчета за текущие сутки?.
		/// </summary>
		public static string msgConfDelDataCalc2
		{
			get
			{
				return ResourceManager.GetString("msgConfDelDataCalc2", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Удалить данные учета на выбранную дату?.
		/// </summary>
		public static string msgConfDelDataMeter
		{
			get
			{
				return ResourceManager.GetString("msgConfDelDataMeter", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Удалить данные учета за текущие сутки?.
		/// </summary>
		public static string msgConfDelDataMeter2
		{
			get
			{
				return ResourceManager.GetString("msgConfDelDataMeter2", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Будут удалены все единовременные задания выполненные больше 30 дней назад!
		///Выполнить?.
		/// </summary>
		public static string msgConfirmTaskClear
		{
			get
			{
				return ResourceManager.GetString("msgConfirmTaskClear", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Удалить все отходящие линии в файле?.
		/// </summary>
		public static string msgDelAllFider
		{
			get
			{
				return ResourceManager.GetString("msgDelAllFider", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на На точке нет лимитов!.
		/// </summary>
		public static string msgDelLimits
		{
			get
			{
				return ResourceManager.GetString("msgDelLimits", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Выполнить копирование?.
		/// </summary>
		public static string msgDoCopy
		{
			get
			{
				return ResourceManager.GetString("msgDoCopy", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Выполнение операции очистки старых заданий не требуется.
		/// </summary>
		public static string msgDoneTaskClear
		{
			get
			{
				return ResourceManager.GetString("msgDoneTaskClear", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Не возможно добавить зону суток, так как введенный интервал (& - &) пересекается с & - &.
		/// </summary>
		public static string msgErrAddZoneS
		{
			get
			{
				return ResourceManager.GetString("msgErrAddZoneS", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Проверьте корректность введённого значения.
		/// </summary>
		public static string msgErrCheckZone
		{
			get
			{
				return ResourceManager.GetString("msgErrCheckZone", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Выберите в дереве устройство.
		/// </summary>
		public static string msgErrChooseNode
		{
			get
			{
				return ResourceManager.GetString("msgErrChooseNode", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Не возможно изменить зону суток, так как введенный измененный интервал пересекается со следующим.
		/// </summary>
		public static string msgErrEditZoneS
		{
			get
			{
				return ResourceManager.GetString("msgErrEditZoneS", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Зачтение файла-обновления временно отключено.
		/// </summary>
		public static string msgErrorDownloadPatch
		{
			get
			{
				return ResourceManager.GetString("msgErrorDownloadPatch", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Невозможно обновить версию этой программы. Обратитесь к системному администратору..
		/// </summary>
		public static string msgErrorUpdateService
		{
			get
			{
				return ResourceManager.GetString("msgErrorUpdateService", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Некорректное значение (& - &) в зоне суток «&».
		/// </summary>
		public static string msgErrTimeZone
		{
			get
			{
				return ResourceManager.GetString("msgErrTimeZone", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Некорректное значение (& - &) в зоне суток «&», только в последней зоне суток допустимо указывать 24:00:00.
		/// </summary>
		public static string msgErrTimeZone2
		{
			get
			{
				return ResourceManager.GetString("msgErrTimeZone2", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Экспорт завершен.
		/// </summary>
		public static string msgExportTableOk
		{
			get
			{
				return ResourceManager.GetString("msgExportTableOk", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Путь к файлу с обновлением программы.
		/// </summary>
		public static string msgFilePatch
		{
			get
			{
				return ResourceManager.GetString("msgFilePatch", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на В базе данных сервера есть незавершенные задачи..
		/// </summary>
		public static string msgFindActiveTask
		{
			get
			{
				return ResourceManager.GetString("msgFindActiveTask", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Глобальный счетчик ошибок не будет прочитан!.
		/// </summary>
		public static string msgGlobalCount
		{
			get
			{
				return ResourceManager.GetString("msgGlobalCount", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Аппаратный ключ защиты программы не обнаружен.
		/// </summary>
		public static string msgHASPNotFound
		{
			get
			{
				return ResourceManager.GetString("msgHASPNotFound", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Ошибка при импорте данных в базу!.
		/// </summary>
		public static string msgImportPdfError
		{
			get
			{
				return ResourceManager.GetString("msgImportPdfError", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Ошибка при чтении файла!.
		/// </summary>
		public static string msgImportPdfError1
		{
			get
			{
				return ResourceManager.GetString("msgImportPdfError1", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Завершено импортирование данных.
		/// </summary>
		public static string msgImportPdfOk
		{
			get
			{
				return ResourceManager.GetString("msgImportPdfOk", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Данные ключа не обнаружены.
		/// </summary>
		public static string msgKeyNotFound
		{
			get
			{
				return ResourceManager.GetString("msgKeyNotFound", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Лимиты на точке прочитаны!.
		/// </summary>
		public static string msgLimitConf
		{
			get
			{
				return ResourceManager.GetString("msgLimitConf", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Обработка: &.
		/// </summary>
		public static string msgMaketProcessing
		{
			get
			{
				return ResourceManager.GetString("msgMaketProcessing", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Обработка&. Макет: &.
		/// </summary>
		public static string msgMaketProcessingConsole
		{
			get
			{
				return ResourceManager.GetString("msgMaketProcessingConsole", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Не запущено выполнение операции!.
		/// </summary>
		public static string msgMaketRunStop
		{
			get
			{
				return ResourceManager.GetString("msgMaketRunStop", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Больше.
		/// </summary>
		public static string msgMoreThan
		{
			get
			{
				return ResourceManager.GetString("msgMoreThan", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Поле "Логин":обязательно должно содержать данные.
		/// </summary>
		public static string msgNeedNik
		{
			get
			{
				return ResourceManager.GetString("msgNeedNik", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Поле "Пароль":обязательно должно содержать данные.
		/// </summary>
		public static string msgNeedPwd
		{
			get
			{
				return ResourceManager.GetString("msgNeedPwd", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Не выбран сезон.
		/// </summary>
		public static string msgNeedSeason
		{
			get
			{
				return ResourceManager.GetString("msgNeedSeason", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Не выбран тип дня.
		/// </summary>
		public static string msgNeedTypeDay
		{
			get
			{
				return ResourceManager.GetString("msgNeedTypeDay", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Не выбран тип суток.
		/// </summary>
		public static string msgNeedTypeSut
		{
			get
			{
				return ResourceManager.GetString("msgNeedTypeSut", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Нет активных заданий на сервере..
		/// </summary>
		public static string msgNoActiveTask
		{
			get
			{
				return ResourceManager.GetString("msgNoActiveTask", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Лог-файл не найден в папке logs!.
		/// </summary>
		public static string msgNoLogFile
		{
			get
			{
				return ResourceManager.GetString("msgNoLogFile", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Не найден лаунчер для открытия файла.
		/// </summary>
		public static string msgNotFoundEditor
		{
			get
			{
				return ResourceManager.GetString("msgNotFoundEditor", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Не найден файл для чтения.
		/// </summary>
		public static string msgNotFoundFile
		{
			get
			{
				return ResourceManager.GetString("msgNotFoundFile", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Неправильный формат.
		/// </summary>
		public static string msgNumberMask
		{
			get
			{
				return ResourceManager.GetString("msgNumberMask", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Установлена версия программы &.
		/// </summary>
		public static string msgPatchVersion
		{
			get
			{
				return ResourceManager.GetString("msgPatchVersion", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на включено на &.
		/// </summary>
		public static string msgPowerToOff
		{
			get
			{
				return ResourceManager.GetString("msgPowerToOff", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на выключено на &.
		/// </summary>
		public static string msgPowerToOn
		{
			get
			{
				return ResourceManager.GetString("msgPowerToOn", resourceCulture);
			}
		}

		/// <summary>
		///    зафиксировано в ТУ.
		/// </summary>
		public static string msgPowerToX
		{
			get
			{
				return ResourceManager.GetString("msgPowerToX", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Ок.
		/// </summary>
		public static string msgProcessMaketOut
		{
			get
			{
				return ResourceManager.GetString("msgProcessMaketOut", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Неправильный формат коэффициента для округления.
		/// </summary>
		public static string msgRoundKoef
		{
			get
			{
				return ResourceManager.GetString("msgRoundKoef", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Внимание! Выбранный вид сортировки не совпадает с типом&.
		/// </summary>
		public static string msgSortId
		{
			get
			{
				return ResourceManager.GetString("msgSortId", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Передача запущена.
		/// </summary>
		public static string msgStartTransfer
		{
			get
			{
				return ResourceManager.GetString("msgStartTransfer", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Состояние: ВЫКЛ.
		/// </summary>
		public static string msgStateOff
		{
			get
			{
				return ResourceManager.GetString("msgStateOff", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Состояние: ВКЛ.
		/// </summary>
		public static string msgStateOn
		{
			get
			{
				return ResourceManager.GetString("msgStateOn", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Остановить копирование?.
		/// </summary>
		public static string msgStopCopy
		{
			get
			{
				return ResourceManager.GetString("msgStopCopy", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на The AdminHelp 5 - служба обслуживания данных АСКУЭ. Остановить ее работу?.
		/// </summary>
		public static string msgStopSystem
		{
			get
			{
				return ResourceManager.GetString("msgStopSystem", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Операция будет остановлена и может привести к ошибкам расчетов!.
		/// </summary>
		public static string msgStopSystemConsol
		{
			get
			{
				return ResourceManager.GetString("msgStopSystemConsol", resourceCulture);
			}
		}

		/// <summary>
		///    Остановить передачу?.
		/// </summary>
		public static string msgStopTransfer
		{
			get
			{
				return ResourceManager.GetString("msgStopTransfer", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Операция завершена.
		/// </summary>
		public static string msgSuccess
		{
			get
			{
				return ResourceManager.GetString("msgSuccess", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Переключить на & не возможно при связи через УСПД.
		/// </summary>
		public static string msgSwitchKtp
		{
			get
			{
				return ResourceManager.GetString("msgSwitchKtp", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Операция очистки старых заданий выполнена.
		/// </summary>
		public static string msgTaskClear
		{
			get
			{
				return ResourceManager.GetString("msgTaskClear", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Не получен ответ на запрос скачивания обновлений от сервера.
		/// </summary>
		public static string msgTimeOutWaitDownload
		{
			get
			{
				return ResourceManager.GetString("msgTimeOutWaitDownload", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Передача данных на сервер.
		/// </summary>
		public static string msgTransferData
		{
			get
			{
				return ResourceManager.GetString("msgTransferData", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Ошибка передачи данных.
		/// </summary>
		public static string msgTransferDataErr
		{
			get
			{
				return ResourceManager.GetString("msgTransferDataErr", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Данные успешно переданы.
		/// </summary>
		public static string msgTransferDataOK
		{
			get
			{
				return ResourceManager.GetString("msgTransferDataOK", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Неизвестная ошибка.
		/// </summary>
		public static string msgUnknown
		{
			get
			{
				return ResourceManager.GetString("msgUnknown", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Выполнение операции невозможно. Обратитесь к системному администратору!.
		/// </summary>
		public static string msgUnposs
		{
			get
			{
				return ResourceManager.GetString("msgUnposs", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Исправьте формат ввода даты.
		/// </summary>
		public static string msgUnpossF
		{
			get
			{
				return ResourceManager.GetString("msgUnpossF", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Сервис обслуживания данных &не отвечает или не запущен.
		/// </summary>
		public static string msgUnpossSer
		{
			get
			{
				return ResourceManager.GetString("msgUnpossSer", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Для выполнения операции необходимо сначала удалить лимиты и коэффициенты трансформации!.
		/// </summary>
		public static string msgUnPossZone
		{
			get
			{
				return ResourceManager.GetString("msgUnPossZone", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Ошибка при обработке ключа подчиненной станции на стороне сервиса.
		/// </summary>
		public static string mSlaveKeyErrInService
		{
			get
			{
				return ResourceManager.GetString("mSlaveKeyErrInService", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Ошибка при обработке ключа подчиненной станции.
		/// </summary>
		public static string mSlaveKeyError
		{
			get
			{
				return ResourceManager.GetString("mSlaveKeyError", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Предупреждение: попытка выполнения нестандартной операции с точкой учета.
		/// </summary>
		public static string mSoftwareManipulation
		{
			get
			{
				return ResourceManager.GetString("mSoftwareManipulation", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Остановите работу сервиса опроса перед запуском программного сеанса.
		/// </summary>
		public static string mStopSystemToRequest
		{
			get
			{
				return ResourceManager.GetString("mStopSystemToRequest", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Переключатели должны быть &.
		/// </summary>
		public static string mSwitchChange
		{
			get
			{
				return ResourceManager.GetString("mSwitchChange", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Приложение для редактирования таблиц не обнаружено.
		/// </summary>
		public static string mTableEditorErr
		{
			get
			{
				return ResourceManager.GetString("mTableEditorErr", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Задание добавлено успешно..
		/// </summary>
		public static string mTaskAdded
		{
			get
			{
				return ResourceManager.GetString("mTaskAdded", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Задание с таким временем уже существует..
		/// </summary>
		public static string mTaskAlreadyExists
		{
			get
			{
				return ResourceManager.GetString("mTaskAlreadyExists", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Время выполнения закончено!!!.
		/// </summary>
		public static string mTaskEnded
		{
			get
			{
				return ResourceManager.GetString("mTaskEnded", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Время выполнения задания не выбрано.
		/// </summary>
		public static string mTimeTaskErr
		{
			get
			{
				return ResourceManager.GetString("mTimeTaskErr", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Период времени для чтения данных получасовок ограничен значением в 1 месяц!.
		/// </summary>
		public static string mToLongPeriod
		{
			get
			{
				return ResourceManager.GetString("mToLongPeriod", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Объект не выбран.
		/// </summary>
		public static string mTreeNotChosen
		{
			get
			{
				return ResourceManager.GetString("mTreeNotChosen", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Операция не выполнена.
		///Возможно отсутствует сеть или неправильно введены логин и пароль. Обратитесь в службу поддержки..
		/// </summary>
		public static string mTryOnesMore
		{
			get
			{
				return ResourceManager.GetString("mTryOnesMore", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Нельзя выполнить анализ разбалансировки между счетчиками разных узлов учета и учетных подсистем.
		/// </summary>
		public static string mUnbalanceAnalysisDiffNodes
		{
			get
			{
				return ResourceManager.GetString("mUnbalanceAnalysisDiffNodes", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Фиксированная дельта.
		/// </summary>
		public static string mUnbalanceReason
		{
			get
			{
				return ResourceManager.GetString("mUnbalanceReason", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Неопознанный параметр.
		/// </summary>
		public static string mUnParam
		{
			get
			{
				return ResourceManager.GetString("mUnParam", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на На сервере появилась новая версия для скачивания.
		/// </summary>
		public static string mUpdateAvailable
		{
			get
			{
				return ResourceManager.GetString("mUpdateAvailable", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Файл для обновления является устаревшим.
		/// </summary>
		public static string mUpdateFileIsold
		{
			get
			{
				return ResourceManager.GetString("mUpdateFileIsold", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Файл для обновления не подходит для этой версии Windows.
		/// </summary>
		public static string mUpdateFileNotforthis
		{
			get
			{
				return ResourceManager.GetString("mUpdateFileNotforthis", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Не удается прочитать информацию обновления..
		/// </summary>
		public static string mUpdateInfoReadError
		{
			get
			{
				return ResourceManager.GetString("mUpdateInfoReadError", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Не удается подключиться к серверу обновлений.
		/// </summary>
		public static string mUpdateServConnError
		{
			get
			{
				return ResourceManager.GetString("mUpdateServConnError", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на В последнее время пользователи не входили в систему.
		/// </summary>
		public static string mUserAppDisabled
		{
			get
			{
				return ResourceManager.GetString("mUserAppDisabled", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на В последнее время не входили в систему пользователи, которые имеют доступ к конфигурированию.
		/// </summary>
		public static string mUserConfDisabled
		{
			get
			{
				return ResourceManager.GetString("mUserConfDisabled", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Пользователь не найден.
		/// </summary>
		public static string mUserNotFound
		{
			get
			{
				return ResourceManager.GetString("mUserNotFound", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Пользователь &был заблокирован администратором системы.
		/// </summary>
		public static string mUserWasBlocked
		{
			get
			{
				return ResourceManager.GetString("mUserWasBlocked", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Пользователь &закрыл своё рабочее место.
		/// </summary>
		public static string mUserWasClosed
		{
			get
			{
				return ResourceManager.GetString("mUserWasClosed", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на В ячейке национальный скрипт содержит ошибку!.
		/// </summary>
		public static string mVocScriptError
		{
			get
			{
				return ResourceManager.GetString("mVocScriptError", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Расчетные сектора.
		/// </summary>
		public static string mVocSectors
		{
			get
			{
				return ResourceManager.GetString("mVocSectors", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Единицы измерения.
		/// </summary>
		public static string mVocUnits
		{
			get
			{
				return ResourceManager.GetString("mVocUnits", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на мВт.
		/// </summary>
		public static string MVt
		{
			get
			{
				return ResourceManager.GetString("MVt", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на без транспорта.
		/// </summary>
		public static string mWithoutTransport
		{
			get
			{
				return ResourceManager.GetString("mWithoutTransport", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Неправильный формат ввода вещественного числа.
		/// </summary>
		public static string mWrongFormatDouble
		{
			get
			{
				return ResourceManager.GetString("mWrongFormatDouble", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Неправильный формат ввода числа.
		/// </summary>
		public static string mWrongNumberFormat
		{
			get
			{
				return ResourceManager.GetString("mWrongNumberFormat", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Неверный пароль.
		/// </summary>
		public static string mWrongPassword
		{
			get
			{
				return ResourceManager.GetString("mWrongPassword", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Исправьте формат ввода значений времени!.
		/// </summary>
		public static string mWrongTimeInput
		{
			get
			{
				return ResourceManager.GetString("mWrongTimeInput", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Неверный тип ключа.
		/// </summary>
		public static string mWrongType
		{
			get
			{
				return ResourceManager.GetString("mWrongType", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Ключ защиты сетевой лицензии не обнаружен.
		/// </summary>
		public static string networkHasp
		{
			get
			{
				return ResourceManager.GetString("networkHasp", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Попытка #{0}.
		///.
		/// </summary>
		public static string networkReopenCount
		{
			get
			{
				return ResourceManager.GetString("networkReopenCount", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на У выбранных счетчиков не прочитано время!.
		/// </summary>
		public static string NoGetTimeMeters
		{
			get
			{
				return ResourceManager.GetString("NoGetTimeMeters", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Отображаемая в списке статистика будет представлять собой значения за текущие и прошедшие сутки без учёта периода создания среза.
		/// </summary>
		public static string NotAllowedStartFillTime
		{
			get
			{
				return ResourceManager.GetString("NotAllowedStartFillTime", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Па.
		/// </summary>
		public static string Pa
		{
			get
			{
				return ResourceManager.GetString("Pa", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Удалить параметр?.
		/// </summary>
		public static string paramRemove
		{
			get
			{
				return ResourceManager.GetString("paramRemove", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на   Будет создан файл &  .
		/// </summary>
		public static string ParserdFilename
		{
			get
			{
				return ResourceManager.GetString("ParserdFilename", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на  сформирован в &.
		/// </summary>
		public static string pathPDF
		{
			get
			{
				return ResourceManager.GetString("pathPDF", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Файл содержит &строк. Файл &будет сохранен в &.
		/// </summary>
		public static string pathXLS_FIRMA
		{
			get
			{
				return ResourceManager.GetString("pathXLS_FIRMA", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Файл  &  будет сохранен в &.
		/// </summary>
		public static string pathXLS_ITOG
		{
			get
			{
				return ResourceManager.GetString("pathXLS_ITOG", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Пауза прозвона.
		/// </summary>
		public static string PauseRing
		{
			get
			{
				return ResourceManager.GetString("PauseRing", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Автоопрос.
		/// </summary>
		public static string pAutoread
		{
			get
			{
				return ResourceManager.GetString("pAutoread", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Потребление.
		/// </summary>
		public static string pConsumption
		{
			get
			{
				return ResourceManager.GetString("pConsumption", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Потребление за 30 суток по тех-ту.
		/// </summary>
		public static string pConsumption30ByTech
		{
			get
			{
				return ResourceManager.GetString("pConsumption30ByTech", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Потребление за 60 суток.
		/// </summary>
		public static string pConsumption60
		{
			get
			{
				return ResourceManager.GetString("pConsumption60", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Потребление за сутки по тех-ту.
		/// </summary>
		public static string pConsumptionTech
		{
			get
			{
				return ResourceManager.GetString("pConsumptionTech", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Кол-во элементов.
		/// </summary>
		public static string pElemCount
		{
			get
			{
				return ResourceManager.GetString("pElemCount", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Помесячная запись.
		/// </summary>
		public static string periodFiderActivity
		{
			get
			{
				return ResourceManager.GetString("periodFiderActivity", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Код события.
		/// </summary>
		public static string pEventCode
		{
			get
			{
				return ResourceManager.GetString("pEventCode", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Код события по ГОСТ 34.20...
		/// </summary>
		public static string pEventGostCode
		{
			get
			{
				return ResourceManager.GetString("pEventGostCode", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Событие в перечне событий.
		/// </summary>
		public static string pEventInList
		{
			get
			{
				return ResourceManager.GetString("pEventInList", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Кол-во событий сохраненных.
		/// </summary>
		public static string pEventsCount
		{
			get
			{
				return ResourceManager.GetString("pEventsCount", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на fpi фазы А.
		/// </summary>
		public static string pfiA
		{
			get
			{
				return ResourceManager.GetString("pfiA", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на fpi фазы В.
		/// </summary>
		public static string pfiB
		{
			get
			{
				return ResourceManager.GetString("pfiB", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на fpi фазы С.
		/// </summary>
		public static string pfiC
		{
			get
			{
				return ResourceManager.GetString("pfiC", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Дата чтения.
		/// </summary>
		public static string pGetDate
		{
			get
			{
				return ResourceManager.GetString("pGetDate", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Дата чтения последняя.
		/// </summary>
		public static string pGetDr
		{
			get
			{
				return ResourceManager.GetString("pGetDr", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на I фазы А.
		/// </summary>
		public static string pIa
		{
			get
			{
				return ResourceManager.GetString("pIa", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на I фазы В.
		/// </summary>
		public static string pIb
		{
			get
			{
				return ResourceManager.GetString("pIb", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на I фазы С.
		/// </summary>
		public static string pIc
		{
			get
			{
				return ResourceManager.GetString("pIc", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Kтока.
		/// </summary>
		public static string pKT
		{
			get
			{
				return ResourceManager.GetString("pKT", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Kнапр.
		/// </summary>
		public static string pKU
		{
			get
			{
				return ResourceManager.GetString("pKU", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Дата след. поверки.
		/// </summary>
		public static string pMeterNextCheckDate
		{
			get
			{
				return ResourceManager.GetString("pMeterNextCheckDate", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Параметр счетчика.
		/// </summary>
		public static string pMeterParam
		{
			get
			{
				return ResourceManager.GetString("pMeterParam", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Редактирование счетчика &.
		/// </summary>
		public static string pmnEditMeter
		{
			get
			{
				return ResourceManager.GetString("pmnEditMeter", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Изменение точки учета &.
		/// </summary>
		public static string pmnEditRequestPoint
		{
			get
			{
				return ResourceManager.GetString("pmnEditRequestPoint", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Показать поставщиков.
		/// </summary>
		public static string pmnShowAllSostav
		{
			get
			{
				return ResourceManager.GetString("pmnShowAllSostav", resourceCulture);
			}
		}

		/// <summary>
		///   Ищет локализованную строку, похожую на Отобразить данные в таблице.
		/// </summary>
		public static string pmnShowData
		{
			get
			{
				return ResourceManager.GetString("pmnShowData", resourceCulture);
			}
		}
	}
}
