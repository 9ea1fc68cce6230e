/*
 * Sets up the base Vocab journal for the sp_TypeFiders table, keyed by idTypeFider, with one
 * caption for the type.
 */
using ARM.Properties;

namespace ARM
{
	/// <summary>
	/// Класс отображения справочника типовых фидеров
	/// </summary>
	public class VocTypeFider : Vocab
	{    
        /// <summary>
        /// Создание экземпляра журнала
        /// </summary>
        public VocTypeFider(bool ReadOnly, bool Choose) : base(ReadOnly, Choose)
        {
            Text = CommonResource.cCountTypeJournal;

            // The idTypeFider > 0 condition keeps rows whose key is zero or negative out of the
            // journal.
            SelectStr = "select * from sp_TypeFiders where idTypeFider > 0";
            TblName = "sp_TypeFiders";
            KeyField = "idTypeFider";
            Fields = new string[1];
            Fields[0] = CommonResource.lblType;

            InsNum = 104;
            UpdNum = 105;
            DelNum = 106;
        }
	}
}
