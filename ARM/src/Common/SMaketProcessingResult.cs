namespace Common
{
	/// <summary>
	/// Результат обработки данных счетов/фидеров/точек учета
	/// </summary>
	public struct SMaketProcessingResult
	{
		public eMaketReturnCode ReturnCode;
		public double DataPercentage;
		public string DataArchiveRequest;

		#region Конструктор(ы)
		/// <summary>
		/// The argument is ignored; a new result starts as DataAbsent with zero percent, so a
		/// result never computed reads as "no data".
		/// </summary>
		public SMaketProcessingResult( int formalParameter )
		{
			ReturnCode = eMaketReturnCode.DataAbsent;
			DataPercentage = 0;
			DataArchiveRequest = string.Empty;
		}
		#endregion

		/// <summary>
		/// Сериализация SMaketProcessingResult для записи в БД, запись вида
		/// "Заполнено:% заполнения" 
		/// </summary>
		/// <param name="result"></param>
		/// <returns></returns>
		public static string Serialize( SMaketProcessingResult result )
		{
			// Two decimal places in the current culture, e.g. 87.5 becomes "87.50%" after the
			// resource label and a colon.
			return string.Concat( ( ARM.Properties.CommonResource.colComplet), ":", (result.DataPercentage).ToString("N02"), "%" );
		}

		/// <summary>
		/// Always returns the default result whatever string is given; the text written by
		/// Serialize is not read back.
		/// </summary>
		public SMaketProcessingResult Unserialize( string result )
		{
			return new SMaketProcessingResult( 0 );
		}

		/// <summary>
		/// Мутный парсинг ReturnCode по DataPercentage
		/// 0 = DataOk |
		/// 1 = DataNotFull |
		/// 2 = DataAbsent
		/// </summary>
		public void ReturnCodeParse()
		{
			// Values above 100 are clamped first and then fall through, so 120 becomes 100 and
			// DataOk. Negative values are not clamped and end up as DataNotFull.
			if ( DataPercentage > 100 )
			{
				DataPercentage = 100;
			}
			else if ( DataPercentage == 0 )
			{
				// Only an exact zero counts as absent; 0.001 gives DataNotFull.
				ReturnCode = eMaketReturnCode.DataAbsent;
				return;
			}

			ReturnCode = ( DataPercentage == 100 ? eMaketReturnCode.DataOk : eMaketReturnCode.DataNotFull );
		}
		/// <summary>
		/// Доступный перевод ReturnCode в текст
		/// </summary>
		/// <returns> Возвращает переведеный на язык приложения код возврата </returns>
		public string ReturnCodeTranslate()
		{
			// DataError and DontSend are never set by ReturnCodeParse, so they only appear when
			// assigned from outside.
			switch ( ReturnCode )
			{
				case eMaketReturnCode.DataAbsent:
					return ARM.Properties.CommonResource.rctDataAbsent;
				case eMaketReturnCode.DataError:
					return ARM.Properties.CommonResource.rctDataError;
				case eMaketReturnCode.DataNotFull:
					return ARM.Properties.CommonResource.rctDataNotFull;
				case eMaketReturnCode.DataOk:
					return ARM.Properties.CommonResource.rctDataOk;
				case eMaketReturnCode.DontSend:
					return ARM.Properties.CommonResource.rctDontSend;
				default:
					return ARM.Properties.CommonResource.txtIndefin;
			}
		}
	} //End SMaketProcessingResult
} //End Common
