using System;
using System.Collections;
using System.Linq;

namespace Common
{
	/// <summary>
	/// Заярка в УПП .DataEnergy.UPPD.Reginfo.Channels.Sources.Fiders.Fider.DataEnergy.UPPD
	/// </summary>
	public struct FiderDataEnergy_UPPD
	{
		/// <summary>
		/// Данные
		/// </summary>
		public ArrayList Data;
		/// <summary>
		/// Количество зон
		/// </summary>
		public int Count;
		/// <summary>
		/// Массив зон
		/// </summary>
		public byte[ ] Zones;

		/// <summary>
		/// Zones is created as a copy of the input of the same length; Data starts empty.
		/// A null argument throws.
		/// </summary>
		public FiderDataEnergy_UPPD( byte[ ] zones )
		{
			Count = zones.Length;
			Zones = zones.ToArray( );
			Data = new ArrayList( Count );
		}

		public void AddData( FiderDataEnergy_UPPDRecord data )
		{
			// A record whose arrays differ in length from Count is dropped silently.
			if ( Count != data.RCode.Length || Count != data.Val.Length )
				return;

			// The arrays are copied, so later changes to the caller's record do not reach the
			// stored entry.
			var unitData = new FiderDataEnergy_UPPDRecord( Count )
				{
					Channel = data.Channel, 
					RCode = data.RCode.ToArray(), 
					Val = data.Val.ToArray()
				};
			Data.Add( unitData );
		}

		/// <summary>
		/// Очистка структуры, а таки же вызов GC
		/// </summary>
		public void Clear()
		{
			// After Clear, Count is 0, so AddData accepts only records with empty arrays. As a
			// struct, this changes only the copy it is called on.
			Data?.Clear();
			Count = 0;
			Zones = null;
			GC.Collect();
		}
	} //End FiderDataEnergy_UPPD

	/// <summary>
	/// Запись энергии по каналам поставщика, не структура поставщика
	/// </summary>
	public struct FiderDataEnergy_UPPDRecord
	{
		/// <summary>
		/// Номер канала
		/// </summary>
		public int Channel;

		/// <summary>
		/// Данные
		/// </summary>
		public double[ ] Val;

		/// <summary>
		/// Код возврата по зонам данных
		/// </summary>
		public byte[ ] RCode;

		/// <summary>
		/// Both arrays have count elements, all zero.
		/// </summary>
		public FiderDataEnergy_UPPDRecord( int count )
		{
			Channel = 0;
			Val = Enumerable.Repeat( 0d, count ).ToArray( );
			RCode = Enumerable.Repeat( (byte)0, count ).ToArray( );
		}
	} //End FiderDataEnergy_UPPDRecord
}
