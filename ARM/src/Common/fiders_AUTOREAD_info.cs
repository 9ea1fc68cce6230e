/*
 * Value type for one fider's read result: ids, direction, timestamp, four zone values, serial
 * numbers, names, a coefficient, a return code, grouping, extra parameters and an integrity
 * result.
 */
using System.Collections.Generic;
using System;
using System.ServiceProcess;

namespace Common
{
	public struct fiders_AUTOREAD_info
	{
		public string FiderId;
		public int FidId;
		public int Dr;
		public DateTime Dt;
		public double Zn1;
		public double Zn2;
		public double Zn3;
		public double Zn4;
		public string SerialNumber;
		public string SerialBilNumber;
		public int sortNum;
		public int RCode;
		public bool UseSufix;
		public string FiderName;
		public string FirmaName;
		public string EICcode;
		public string MeterTypeName;
		public double Koef;
		public Dictionary< string, int > Grouping;
		public List<AddParam> AddParams;
		public SMaketProcessingResult DataIntegrity;

		/// <summary>
		/// Конструктор
		/// DataIntegrity задается из вне
		/// </summary>
		/// <param name="i">Начальное значение Zn1..Zn4</param>
		public fiders_AUTOREAD_info( int i )
		{
			// DataIntegrity starts as DataAbsent with 0 percent until a caller replaces it.
			DataIntegrity = new SMaketProcessingResult( 0 );
			FiderId = string.Empty;
			FidId = 0;
			Dr = 0;
			Dt = DateTime.MinValue;
			// The argument seeds all four zone values, so new fiders_AUTOREAD_info(0) gives 0.0 in
			// each and (5) gives 5.0.
			Zn1 = i;
			Zn2 = i;
			Zn3 = i;
			Zn4 = i;
			SerialNumber = string.Empty;
			SerialBilNumber = string.Empty;
			sortNum = 1;
			RCode = 0;
			UseSufix = true;
			FiderName = string.Empty;
			FirmaName = string.Empty;
			EICcode = string.Empty;
			MeterTypeName = string.Empty;
			Koef = 1;
			// Fresh empty collections; default(fiders_AUTOREAD_info) leaves them null, and struct
			// copies share these instances.
			Grouping = new Dictionary< string, int >();
			AddParams = new List<AddParam>();
		}
	}	//end fiders_AUTOREAD_info
}
