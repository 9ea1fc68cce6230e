using ARM;
using System;
using System.Collections.Generic;

namespace Common
{
	/// <summary>
	/// Строка задания расписания
	/// </summary>
	public struct MailTaskRecord
	{
		public DateTime			ReportTime;
		public UPPDManualStep	UPPDManualStep;
		public List<int>		FidersList;
		public bool				IsFiderListFromRP;
		public string			MaketName;
		public string			Template;
		/// <summary>
		/// Only null counts as no template; an empty string still counts as one.
		/// </summary>
		public bool				HasTemplate { get { return Template != null; } }
		public bool				IsSql;
		public int				IdSession;
		
		public int				TaskId;
		public int				DeepDaysForHistory;
		public string			TaskName;
		public int				MaketId;
		public int				TransportId;
		public bool				IsActive;
		public TransferDirections Direct;				// TransferDirection
		public string			FileMask;				// FileMask
		public string			ObjectId;				// ObjectId
		public int				SortNum;				// SortNum
		public bool				UseKoef;				// UseKoef
		public bool				SendFullDataOnly;		// SendFullDataOnly
		/// <summary>
		/// The field and column names differ; the column name is what storage uses.
		/// </summary>
		public bool				Without4950HH;				// nocutting
		public bool				H25AtNaturalPosition;		// h25_condition
		public bool				FinalColon;				// needComa
		public bool				FinalCR;				// CRLF
		public EnergyUnits			EnergyUnit;	// unitvalue 
		
		
		public bool				UseLoss;				// isLoss
		/// <summary>
		/// Note the inverted pairing: LossOnly maps to useLoss, UseLoss to isLoss.
		/// </summary>
		public bool				LossOnly;				// useLoss
		public string			DateMask;				// dateMask
		public  char	DecimalSeparator;		// decimal_separator
		public string			ZeroValue;				// zero_str
		public string			NullValue;				// unreadValue
		public bool				IsForecast;				// isForecast
		public bool				DisablePokazRecalc;		// DisablePokazRecalc
		public int				TextEncoding;			// TextEncoding
		public ERoundType		RoundingType;			// roundingType
		public int				RoundingPlace;			// roundingPlace
		
		public string			NumberMask;				// mask
		public DirectionMask DrMask;				// dr_mask
		public QuadrantMask		QuadrantMask;			// quadrantmask
		public int				SourceType;				// source_type
		public bool				RawIdAsGroupId;			//rawIdAsGroupId

		//Параметры отправки отчетов по EMAIL
		public string			EmailAddressList;
		public string			EmailSubject;
		public string			EmailBodyText;

		public UseESingType		UseESign;
		public int				ESignId;
		
		public bool IsComplicated;    // Сложный макет, макет со свойствами, которые зависят от заданных условий. 
		public string SlavesListValue;        // Список задачь которые нужно запустить

		public bool ConvertToPDF;         // Конвертировать ms_task_data.excel в ms_task_data.pdf        
		public bool UseTemplateParser;    // Использовать парсер excel файлов шаблонов

		public string SelectNodeDenom;    // Параметр имени узла в макете, по которому будем отбирать данные
		public string SendingNodeDenom;   // Параметр имени узла в макете, по которому будем отбирать данные, значение которого присылать			
		public string EmailParamDenom;    // Параметр имени переменной email-а.

		public bool CreateAddFileFidersFromRP;
		public bool AddFileUseESign;
		public int AddFileESignId;

		public int TypeChooseMaketList;
		public int ChooseRuleMaketList;
		public string ChooseUzelMakeList;
		public string ChooseUzelSprav;
		public string ChooseSpravValue;
		
		public string DataSourcesMaketList;

		public bool TryToAccelerate;
		public bool RevertDr;
		public bool AutoCompensation;
		public bool IsManual;
	} //End MailTaskRecord
}
