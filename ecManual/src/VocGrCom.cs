/*
 * Sets up the base Vocab journal for the sp_GRCom table with title, query, table name and key
 * idGRCom, two column captions, and three operation numbers.
 */
using ARM.Properties;

namespace ARM
{
	/// <summary>
	/// Класс отображения справочника типовых графиков коммуникации
	/// </summary>
	public class VocGrCom : Vocab
	{    
        /// <summary>
        /// Создание экземпляра журнала
        /// </summary>
        public VocGrCom(bool ReadOnly, bool Choose) : base(ReadOnly, Choose)
        {
            Text = CommonResource.cGraphTypeJournal;

            SelectStr = "select * from sp_GRCom";
            TblName = "sp_GRCom";
            KeyField = "idGRCom";
            // Two captions here: the graph name first and the value second.
            Fields = new string[2];
            Fields[0] = CommonResource.lblGraphName;
            Fields[1] = CommonResource.cValue;

            InsNum = 110;
            UpdNum = 111;
            DelNum = 112;
        }
	}
}
