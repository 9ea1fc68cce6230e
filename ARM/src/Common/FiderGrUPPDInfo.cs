using System.Linq;

namespace Common
{
	/// <summary>
	/// Суммирование происходит при определении значения, SumVal = Val.Sum | SumRCode = RCode.Max
	/// </summary>
	public struct FiderGrUPPDInfo
	{
		#region Переменные
		/// <summary>
		/// Size of Val and RCode; nothing here keeps it in step if the arrays are replaced.
		/// </summary>
		private int ArrSize;
		/// <summary>
		/// Канал поставщика информации
		/// </summary>
		public int Channel;
		/// <summary>
		/// Канал поставщика информации строкой
		/// </summary>
		public string ChannelStr;
		public int FidersId;
		/// <summary>
		/// Направление фидера, если фидер отсутствует, то -1
		/// </summary>
		public int Dr;
		/// <summary>
		/// Суммарное значение поля Val
		/// </summary>
		public double SumVal;
		/// <summary>
		/// Максимальное значение поля RCode
		/// </summary>
		public byte SumRCode;
		public double[] Val;
		public byte[] RCode;
		public SMaketProcessingResult DataIntegrity;
		#endregion

		#region Конструкторы
		/// <summary>
		/// Конструктор структуры для записи результата получения УПП ПАК, для фидеров 
		/// </summary>
		/// <param name="arrSize">Количество элементов 13 | 25</param>
		/// <param name="rCode">Код возврата фидера</param>
		public FiderGrUPPDInfo( int arrSize, RCodes rCode )
		{
			// Arrays are built after every other field is assigned, as a struct constructor
			// requires all fields set before use.
			ArrSize = arrSize;
			Channel = 0;
			ChannelStr = string.Empty;
			FidersId = 0;
			//По умолчанию Dr=-1 что является признаком полюсного фидера
			Dr = -1;
			SumVal = 0;
			//Суммарный код возврата, максимальное значение
			SumRCode = (byte)rCode;
			DataIntegrity = new SMaketProcessingResult( 0 );
			
			//Инициализация массивов
			Val = Enumerable.Repeat( 0d, ArrSize ).ToArray();
			// For example arrSize 25 gives 25 zero values and 25 copies of the constructor's
			// return code.
			RCode = Enumerable.Repeat( SumRCode, ArrSize ).ToArray();
		}
		/// <summary>
		/// Конструктор структуры для записи результата получения УПП ПАК, для фидеров, для потребителей <TRUE> - фидер | <FALSE> - потребитель
		/// </summary>
		/// <param name="arrSize">Количество элементов 13 | 25</param>
		/// <param name="isFider">Фидер или потребитель</param>
		public FiderGrUPPDInfo( int arrSize, bool isFider ) : this( arrSize, isFider ? RCodes.WrongEmptyDataFider : RCodes.WrongEmptyDataGroup )
		{
		}
		/// <summary>
		/// Конструктор структуры для записи результата получения УПП ПАК, для потребителей
		/// </summary>
		/// <param name="arrSize">Количество элементов 13 | 25</param>
		public FiderGrUPPDInfo( int arrSize ) : this( arrSize, false )
		{
		}
		#endregion

		/// <summary>
		/// Вычисление SumVal | SumRCode
		/// </summary>
		public void SummCalculation()
		{
			// Sum and Max are recomputed only here; SumVal and SumRCode go stale after Val or
			// RCode change. Max throws on an empty array, so arrSize 0 fails here.
			SumVal = Val.Sum();
			SumRCode = RCode.Max();
		}
	} //End FiderGrUPPDInfo
}
