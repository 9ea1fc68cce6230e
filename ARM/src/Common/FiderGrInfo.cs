/*
 * Mutable value type that carries one fider's values, identity text, accounting type, four zone
 * values, grouping, extra and quality parameters, and filter and sort settings. Its constructor
 * sets defaults so that the collections and the Val array are ready to use right after
 * construction.
 */
using System.Linq;
using System.Collections.Generic;
using ARM;
using System;
namespace Common
{
	public struct FiderGrInfo
	{
		public string CodeInMaket;
		public int FiderId;
		public int Dr;
		public double SumVal;
		public SVal[] Val;
		public string Object;
		public string FiderName;
		public string SerialNumber;
		public string SerialBilNumber;
		public string FirmaName;
		public string EICCode;
		public string MeterTypeName;
		public MainVar.FiderAccTypes FiderType;
		public MainVar.FiderAccCalcTypes FiderTypeCalc;
		public int ValLength;
		public SMaketProcessingResult DataIntegrity;
		public double Zn1;
		public double Zn2;
		public double Zn3;
		public double Zn4;
		public bool DonDr;
		public Dictionary< string, int > Grouping;
		public List<AddParam> AddParams;
		
		public List<FiderQualityParam> QualityParamsList;

		public int SortNum;
		public bool FilterGroup, FilterGroup2, FilterGroup3, FilterFider;
		public int GroupNum, GroupNum2, GroupNum3, GroupNum4;
		public bool UseSufix;
		public double Koef;
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="i">Тип объекта учета</param>
		/// <param name="arrLength">
		/// Количество элементов Val
		/// </param>
		public FiderGrInfo( int i, int arrLength = 50 )
		{
			ValLength = arrLength;
			// Val gets arrLength default SVal entries, so new FiderGrInfo(i) with the default
			// argument yields Val.Length 50 and ValLength 50; a negative arrLength makes
			// Enumerable.Repeat throw.
			Val = Enumerable.Repeat( default( SVal ), ValLength ).ToArray();
			CodeInMaket = "0";
			FiderId = 0;
			Dr = 0;
			SumVal = 0;
			Zn1 = 0;
			Zn2 = 0;
			Zn3 = 0;
			Zn4 = 0;
			DonDr = true;
			Object = string.Empty;
			FiderName = string.Empty;
			FirmaName = string.Empty;
			EICCode = string.Empty;
			MeterTypeName = string.Empty;
			SerialNumber = string.Empty;
			SerialBilNumber = string.Empty;
			SortNum = 1;
			UseSufix = true;
			Koef = 1;
			// DataIntegrity starts as DataAbsent with 0 percent filled.
			DataIntegrity = new SMaketProcessingResult( 0 );
			FiderType = MainVar.ToFiderAccTypes( i );
			FiderTypeCalc = MainVar.FiderAccCalcTypes.NotDefined;
			// Copying this struct copies only the references, so copies share this dictionary,
			// both lists and the Val array.
			Grouping = new Dictionary< string, int >();
			AddParams = new List<AddParam>();
			QualityParamsList = new List<FiderQualityParam>();
		}
	}	//End FiderGrInfo
}
