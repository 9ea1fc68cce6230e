using ARM.Properties;

namespace ARM
{
	/// <summary>
	/// Класс отображения справочника типовых портов для счетчиков
	/// </summary>
	public class VocTypePort : Vocab
	{    
        /// <summary>
        /// Создание экземпляра журнала
        /// </summary>
        public VocTypePort(bool ReadOnly, bool Choose) : base(ReadOnly, Choose)
        {
            Text = CommonResource.cPortTypeJournal;

            // One label, the port type name. Procedures 113, 114 and 115 insert, update and
            // delete.
            SelectStr = "select * from sp_TypePort";
            TblName = "sp_TypePort";
            KeyField = "idTypePort";
            Fields = new string[1];
            Fields[0] = CommonResource.lblPortTypeName;

            InsNum = 113;
            UpdNum = 114;
            DelNum = 115;
        }
	}
}
