/*
 * Sets up a journal of counter types for one EType. It shows one built text column per type, with
 * a single caption for it.
 */
using ARM.Properties;

namespace ARM
{
	/// <summary>
	/// Класс отображения справочника типовых счетчиков
	/// </summary>
	public class VocTypeSchet : Vocab
	{    
        /// <summary>
        /// Создание экземпляра журнала
        /// </summary>
        public VocTypeSchet(bool ReadOnly, bool Choose, int eType) : base(ReadOnly, Choose)
        {
            Text = CommonResource.cCounterTypeJournal;

            // MainVar.DbPlus is put between the pieces to join NameType, ' (', vendor and ')' into
            // Txt. For NameType X and vendor Y, Txt is "X (Y)". eType goes in without quotes, and
            // rows are ordered by vendor, sort_id, then idtypeschet.
            SelectStr = string.Format("select idTypeSchet, NameType {0:G}' ('{0:G}vendor{0:G}')' as Txt from sp_TypeSchet where EType={1} order by vendor, sort_id, idtypeschet", MainVar.DbPlus, eType);
            TblName = "sp_TypeSchet";
            KeyField = "idTypeSchet";
            Fields = new string[1];
            Fields[0] = CommonResource.lblCounterName;

            InsNum = 107;
            UpdNum = 108;
            DelNum = 109;
        }
	}
}
