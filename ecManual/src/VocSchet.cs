/*
 * Sets up a journal of counters joined with their type and feeder. It sets no insert, update or
 * delete numbers, and SetFields then reorders the grid columns so the feeder comes before the
 * counter.
 */
using ARM.Properties;

namespace ARM
{
	/// <summary>
	/// Класс отображения справочника счетчиков
	/// </summary>
	public class VocSchet : Vocab
	{    
        /// <summary>
        /// Создание экземпляра журнала
        /// </summary>
        public VocSchet(bool Choose) : base(true, Choose)
        {
            Text = CommonResource.cCounterJournal;

            // The inner join conditions drop any counter whose type or feeder has no match. The
            // selected columns become grid columns 0 to 4: idschet, serial, nametypeschet,
            // idfiders, namefider.
            SelectStr = string.Format("select idschet, serial, nametypeschet, t_fiders.idfiders, namefider from t_schet, sp_typeschet, t_fiders where t_schet.idtypeschet=sp_typeschet.idtypeschet and t_schet.idfiders=t_fiders.idfiders" );
            TblName = "t_schet";
            KeyField = "idschet";
            Fields = new string[4];
            Fields[0] = CommonResource.lblCounterSerial;
            Fields[1] = CommonResource.lblMeterType;
            Fields[2] = CommonResource.lblFiderId;
            Fields[3] = CommonResource.lblFiderName;
        }

		/// <summary>
		/// Установка заголовков
		/// </summary>
		public override void SetFields()
		{
			// The base sets the captions first. The lines below change only display positions, so
			// feeder id and name show first, then serial and type.
			base.SetFields();

			((System.Windows.Forms.DataGridView) VocGrd).Columns[3].DisplayIndex = 1;
			((System.Windows.Forms.DataGridView) VocGrd).Columns[4].DisplayIndex = 2;
			((System.Windows.Forms.DataGridView) VocGrd).Columns[1].DisplayIndex = 3;
			((System.Windows.Forms.DataGridView) VocGrd).Columns[2].DisplayIndex = 4;
		}
	}
}
