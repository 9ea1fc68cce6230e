using System;
namespace Common
{
	public struct FiderQualityParam
	{
		/// <summary>
		/// Дата часа
		/// </summary>
		public DateTime Dt;
		/// <summary>
		/// Id параметра
		/// </summary>
		public short ParamId;
		/// <summary>
		/// Наименование параметра
		/// </summary>
		public string Name;
		/// <summary>
		/// Значение
		/// </summary>
		public double Val;

		/// <summary>
		/// Stores the arguments unchanged; Name is not checked for null.
		/// </summary>
		public FiderQualityParam(DateTime dt, short paramId, string name, double val)
		{
			this.Dt = dt;
			this.ParamId = paramId;
			this.Name = name;
			this.Val = val;
		}
	}
}
