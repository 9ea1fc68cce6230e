namespace Common
{
	/// <summary>
	/// Структурка выделения Кода в макетке и направления фидера, для определения порядка UPPD в списке
	/// </summary>
	public struct SWaitingFider
	{
		public string FiderCodeInMaket;
		public int Direction;
		public int FiderTypeId;
		public long SerialNum;
		/// <summary>
		/// Plain field copy; no value is checked.
		/// </summary>
		public SWaitingFider( string codeInMaket, int direction, int fiderTypeId, long serialNum )
		{
			FiderCodeInMaket = codeInMaket;
			Direction = direction;
			FiderTypeId = fiderTypeId;
			SerialNum = serialNum;
		}
	} //end SWaitingFider
}
