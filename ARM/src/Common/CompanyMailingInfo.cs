/*
 * Plain data holder with settable properties for an id, three dates, a bill id, month and type,
 * and an email address.
 */
using System;

namespace Common
{
	public class CompanyMailingInfo
	{
		#region Свойства

		public int Id { get; set; }
		public DateTime DBeg { get; set; }
		public DateTime DEnd { get; set; }
		public DateTime PayTo { get; set; }
		public int BillId { get; set; }
		public DateTime BillMonth { get; set; }
		public string BillType { get; set; }
		public string Email { get; set; }

		#endregion
	}
}
