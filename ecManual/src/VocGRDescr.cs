/*
 * Sets up the base Vocab journal for the gr_Descr table: window title, select query, table name,
 * key column idGR, a single column caption for the group name, and three operation numbers.
 */
using ARM.Properties;

namespace ARM
{
	/// <summary>
	/// Класс отображения справочника групп
	/// </summary>
	public class VocGRDescr : Vocab
	{    
        /// <summary>
        /// Создание экземпляра журнала
        /// </summary>
        public VocGRDescr(bool ReadOnly, bool Choose) : base(ReadOnly, Choose)
        {
            Text = CommonResource.cGroupsJournal;

            SelectStr = "select * from gr_Descr";
            TblName = "gr_Descr";
            KeyField = "idGR";
            Fields = new string[1];
            Fields[0] = CommonResource.lblGroupName;

			InsNum = 116; 
			UpdNum = 117;
			DelNum = 118; 
        }
	}
}
