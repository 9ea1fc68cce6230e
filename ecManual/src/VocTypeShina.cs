/*
 * Sets up one journal over sp_Shina for one kind chosen by eType: 1 for buses, 2 for nodes. The
 * kind picks the title and the caption, filters the query, and is written into each inserted row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ARM.Properties;

namespace ARM
{
	/// <summary>
	/// Класс отображения справочника типовых сечений
	/// </summary>
	public class VocTypeShina : Vocab
	{
	    /// <summary>
	    /// Тип справочника: 1 - шинопроводов, 2 - присоединений
	    /// </summary>
		private readonly int EType;

        /// <summary>
        /// Создание экземпляра журнала
        /// </summary>
        public VocTypeShina(bool ReadOnly, bool Choose, int eType) : base(ReadOnly, Choose)
        {
            EType = eType;
            // An eType other than 1 or 2 skips both switches. Text is then not set here, and
            // Fields[0] stays null.
            switch (EType)
            {
                case 1:
                    Text = CommonResource.cBusJournal;
                    break;
                case 2:
                    Text = CommonResource.cNodeJournal;
                    break;
            }

        	// The G format writes the int as plain digits, so eType 2 gives "where EType=2".
        	SelectStr = String.Format("select * from sp_Shina where EType={0:G}", EType);
            TblName = "sp_Shina";
            KeyField = "idShina";
            Fields = new string[1];
            switch (EType)
            {
                case 1:
                    Fields[0] = CommonResource.lblBusName;
                    break;
                case 2:
                    Fields[0] = CommonResource.lblNodeName;
                    break;
            }
            InsNum = 101;
            UpdNum = 102;
            DelNum = 103;
        }

		/// <summary>
		/// Вставляет запись в таблицу
		/// </summary>
		/// <param name="Row">Данные строки</param>
		/// <returns>Признак успешного выполнения операции</returns>
		public override bool InsertRecord(DataRow Row)
		{
			// A new row gets this journal's EType, so after the insert it still matches the filter
			// above.
			Row["EType"] = EType;
			((DataGridView)VocGrd).Columns["etype"].Visible = true;

			// The etype column is visible only while the base insert runs, and it is hidden again
			// right after it returns.
			bool ret = base.InsertRecord(Row);

			((DataGridView)VocGrd).Columns["etype"].Visible = false;

			// Returns the base result unchanged.
			return ret;
		}
	}
}
