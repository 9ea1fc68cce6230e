/*
 * Sets up the base Vocab journal for the t_switch table, keyed by sw_id, with two captions for
 * switch name and state.
 */
using ARM.Properties;

namespace ARM
{
	public class VocSwitch : Vocab
	{    
        /// <summary>
        /// Создание экземпляра журнала
        /// </summary>
        public VocSwitch(bool ReadOnly, bool Choose) : base(ReadOnly, Choose)
        {
            Text = CommonResource.cSwitchJournal;

            // Rows come sorted by sw_name.
            SelectStr = "select * from t_switch order by sw_name";
            TblName = "t_switch";
            KeyField = "sw_id";
            Fields = new string[2];
            Fields[0] = CommonResource.lblSwitchName;
            Fields[1] = CommonResource.lblSwitchState;

            InsNum = 233;
            UpdNum = 234;
            DelNum = 235;
        }
	}
}
