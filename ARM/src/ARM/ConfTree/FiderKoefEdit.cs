/*
 * Adds or edits one row of t_FidersKoef for the feeder idFider, together with the meter readings
 * stored at its start and end dates. The constructor stores the key, the Load event fills the
 * controls, and each edit of the four ratio boxes recomputes the overall ratio and enables or
 * disables OK. On OK, the code checks the period against the feeder's other rows, then inserts or
 * updates the row and saves both sets of readings. oldDtStart and oldDtEnd are captured during
 * loading and are later used to find the records that are being replaced.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ARM.ConfTree
{
    public partial class FiderKoefEdit : Form
    {
        #region ВНУТРЕННИЕ ПЕРЕМЕННЫЕ
        /// <summary>
        /// соединение с БД
        /// </summary>
        readonly DM dm;
        /// <summary>
        /// код счетчика
        /// </summary>
        readonly int idFider;
        /// <summary>
        /// дата/время начала расчетного периода (DateTime.MinValue для новой записи)
        /// </summary>
        DateTime dtStart;
        /// <summary>
        /// исходная дата/время начала расчетного периода
        /// </summary>
        DateTime oldDtStart;
        /// <summary>
        /// исходная дата/время окончания расчетного периода
        /// </summary>
        DateTime oldDtEnd;
        #endregion

        #region ВНУТРЕННИЕ ФУНКЦИИ
        /// <summary>
        /// конструктор
        /// </summary>
        /// <param name="dm_">соединение с БД</param>
        /// <param name="idFider_">код счетчика</param>
        /// <param name="dtStart_">дата/время начала расчетного периода (DateTime.MinValue для добавления записи)</param>
        public FiderKoefEdit(DM dm_, int idFider_, DateTime dtStart_)
        {
            // The controls are created here, so this call must come before SetLang writes their
            // texts.
            InitializeComponent();
            SetLang();
            dm = dm_;
            idFider = idFider_;
            dtStart = dtStart_;
        }

        /// <summary>
        /// обработчик события - загружается форма
        /// </summary>
        private void FiderKoefEdit_Load(object sender, EventArgs e)
        {
            // Loading waits for the Load event so that it runs after the constructor has stored
            // dm, idFider and dtStart.
            LoadKoef();
        }

        /// <summary>
        /// установка языка отображения
        /// </summary>
        private void SetLang()
        {
            // Resource strings replace the texts set in the designer, so the displayed language
            // comes only from these resources.
            Text = Properties.CommonResource.cKT;
            LDTStart.Text = Properties.CommonResource.LDTStart;
            LDTEnd.Text = Properties.CommonResource.lblDateTaken;
            LKtIH.Text = Properties.CommonResource.LKtIH;
            LKtIL.Text = Properties.CommonResource.LKtIL;
            LKtUH.Text = Properties.CommonResource.LKtUH;
            LKtUL.Text = Properties.CommonResource.LKtUL;
            LKT.Text = Properties.CommonResource.LKT;
            btnOK.Text = Properties.CommonResource.btOk;
            btnCancel.Text = Properties.CommonResource.btCancel;
        }

        /// <summary>
        /// Загрузка коэффициентов трансформации
        /// </summary>
        private void LoadKoef()
        {
            // A start of DateTime.MinValue means add mode: the dialog starts today with no end
            // date and with the end readings disabled, and oldDtStart stays MinValue.
            if (dtStart == DateTime.MinValue)
            {
                edDTStart.Value = DateTime.Today;
                edDTEnd.ValueNullable = null;
                pValEnd.Enabled = false;
                oldDtStart = dtStart;
                oldDtEnd = DateTime.MinValue;
                return;
            }
            DataSet ds = new DataSet();
            // Only the first returned row is used, matched by feeder and exact start date.
            dm.ExecQry(ds, "koef", "select * from t_FidersKoef where idFiders={0} and dtStart={1}", new object[] { idFider, MainVar.DateToDateTimeFormat(dtStart) });
            edKtIH.Text = ds.Tables["koef"].Rows[0]["KI_h"].ToString();
            edKtIL.Text = ds.Tables["koef"].Rows[0]["KI_l"].ToString();
            edKtUH.Text = ds.Tables["koef"].Rows[0]["KU_h"].ToString();
            edKtUL.Text = ds.Tables["koef"].Rows[0]["KU_l"].ToString();
            edDTStart.Value = dtStart;
            oldDtStart = dtStart;

            DBMeter meter = new DBMeter(dm, 0, idFider);
            List<Autoread> autoRead = meter.GetAutoreadVal(dtStart);
            // Registers dr 1 to 4 fill the boxes labelled A+, A-, R+ and R-, in that order, from
            // readings with the start code.
            edValStart1.Text = autoRead.Find(au => au.rcode == (int)MainVar.Rcode.StartMeterData && au.dr == 1).val;
            edValStart2.Text = autoRead.Find(au => au.rcode == (int)MainVar.Rcode.StartMeterData && au.dr == 2).val;
            edValStart3.Text = autoRead.Find(au => au.rcode == (int)MainVar.Rcode.StartMeterData && au.dr == 3).val;
            edValStart4.Text = autoRead.Find(au => au.rcode == (int)MainVar.Rcode.StartMeterData && au.dr == 4).val;

            // A database null becomes an empty string, which marks a period with no end.
            if (ds.Tables["koef"].Rows[0]["dtEnd"].ToString() != "")
            {
                // Assigning Value raises ValueChanged, and that handler enables the end-readings
                // panel.
                edDTEnd.Value = DateTime.Parse(ds.Tables["koef"].Rows[0]["dtEnd"].ToString());
                oldDtEnd = edDTEnd.Value;
                autoRead = meter.GetAutoreadVal(edDTEnd.Value);
                edValEnd1.Text = autoRead.Find(au => au.rcode == (int)MainVar.Rcode.StopMeterData && au.dr == 1).val;
                edValEnd2.Text = autoRead.Find(au => au.rcode == (int)MainVar.Rcode.StopMeterData && au.dr == 2).val;
                edValEnd3.Text = autoRead.Find(au => au.rcode == (int)MainVar.Rcode.StopMeterData && au.dr == 3).val;
                edValEnd4.Text = autoRead.Find(au => au.rcode == (int)MainVar.Rcode.StopMeterData && au.dr == 4).val;
            }
            else
            {
                // The panel is disabled after the date is cleared, so an open period shows no end
                // readings.
                edDTEnd.ValueNullable = null;
                oldDtEnd = DateTime.MinValue;
                pValEnd.Enabled = false;
            }
        }

        /// <summary>
        /// Choosing any end date makes the end readings editable.
        /// </summary>
        private void edDTEnd_ValueChanged(object sender, EventArgs e)
        {
            pValEnd.Enabled = true;
        }

        /// <summary>
        /// Clearing the end date also locks the end readings.
        /// </summary>
        private void btCleanDtEnd_Click(object sender, EventArgs e)
        {
            edDTEnd.ValueNullable = null;
            pValEnd.Enabled = false;
        }

        /// <summary>
        /// обработчик события - изменились коэффициенты
        /// </summary>
        private void KTChange(object sender, EventArgs e)
        {
            RefreshKT();
        }

        /// <summary>
        /// вычисление коэффициента трансформации
        /// </summary>
        private void RefreshKT()
        {
            try
            {
                // Any parse failure, such as an empty or non-numeric box, falls to the catch
                // block.
                double ih = double.Parse(edKtIH.Text);
                double il = double.Parse(edKtIL.Text);
                double uh = double.Parse(edKtUH.Text);
                double ul = double.Parse(edKtUL.Text);
                // Example: current 600/5 and voltage 10000/100 give 120 × 100 = 12000. A divisor
                // of 0 gives Infinity, which is rejected.
                double _temp = ih / il * (uh / ul);
                if (_temp < 1 || double.IsInfinity(_temp))
                    throw new Exception();
                // A fractional result is shown with three decimals, for example 7.5 becomes
                // "7.500". Whole numbers are grouped with spaces, for example "12 000".
                if (_temp % 1 > 0)
                    edKT.Text = _temp.ToString("### ### ### ###.000").Trim();
                else
                    edKT.Text = _temp.ToString("### ### ### ###").Trim();
                btnOK.Enabled = true;
            }
            catch (Exception)
            {
                // CheckFields recognises this exact text and refuses to save.
                edKT.Text = Properties.CommonResource.cError + "!";
                btnOK.Enabled = false;
            }
        }

        /// <summary>
        /// обработчик события - кнопка "ОК" нажата, сохраняем данные
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        /// <summary>
        /// сохранение данных (добавление новых коэффициентов, или обновление параметров коэффициентов)
        /// </summary>
        private void SaveData()
        {
            // CheckFields runs before dtStart is reassigned below, so its query still excludes the
            // row by its original start.
            if (!CheckFields())
                return;
            string dtEnd = MainVar.DateToDateTimeFormat(edDTEnd.Value);
            // An empty end date prints as "", and the SQL literal null then replaces the formatted
            // date.
            if (edDTEnd.ValueNullable.ToString() == "")
                dtEnd = "null";
            // In update mode the row is found through oldDtStart, so the start date itself can be
            // changed.
            if (dtStart == DateTime.MinValue)
            {
                dtStart = edDTStart.Value;
                // The stored ratio has its grouping spaces removed, for example "12 000" becomes
                // 12000.
                dm.ExecCommand("insert into t_FidersKoef (idFiders, dtStart, dtEnd, ki_h, ki_l, ku_h, ku_l, koef) values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7})",
                                            new object[] {idFider, MainVar.DateToDateTimeFormat(dtStart), dtEnd,
                                                        edKtIH.Text, edKtIL.Text, edKtUH.Text, edKtUL.Text, edKT.Text.Replace(" ", "")});
            }
            else
            {
                dtStart = edDTStart.Value;
                dm.ExecCommand("update t_FidersKoef set dtStart={0}, dtEnd ={1}, ki_h={2}, ki_l={3}, ku_h={4}, ku_l={5}, koef={6} where idFiders={7} and dtStart={8}",
                     new object[] { MainVar.DateToDateTimeFormat(dtStart), dtEnd,
                                edKtIH.Text, edKtIL.Text, edKtUH.Text, edKtUL.Text, edKT.Text.Replace(" ", ""), idFider, MainVar.DateToDateTimeFormat(oldDtStart)});
            }
            DBMeter meter = new DBMeter(dm, 0, idFider);
            List<Autoread> autoReadList = new List<Autoread>() { 
            new Autoread(){dr = 1, zn = 0, val = edValStart1.Text},
                new Autoread(){dr = 2, zn = 0, val = edValStart2.Text},
                new Autoread(){dr = 3, zn = 0, val = edValStart3.Text},
                new Autoread(){dr = 4, zn = 0, val = edValStart4.Text},
            };
            // Both the new and the old start dates are passed, so readings saved under the old
            // date can be found when the date changes.
            meter.SetAutoreadVal(dtStart, oldDtStart, autoReadList, MainVar.Rcode.StartMeterData);
            autoReadList = new List<Autoread>() { 
            new Autoread(){dr = 1, zn = 0, val = edValEnd1.Text},
                new Autoread(){dr = 2, zn = 0, val = edValEnd2.Text},
                new Autoread(){dr = 3, zn = 0, val = edValEnd3.Text},
                new Autoread(){dr = 4, zn = 0, val = edValEnd4.Text},
            };
            // MinValue stands for "no end date", both as the new date when the end is cleared and
            // as oldDtEnd when there was none before.
            meter.SetAutoreadVal(dtEnd == "null" ? DateTime.MinValue : edDTEnd.Value, oldDtEnd, autoReadList, MainVar.Rcode.StopMeterData);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// проверка корректности данных
        /// </summary>
        private bool CheckFields()
        {
            // The ratio box holds this text whenever RefreshKT failed to parse or accept the
            // coefficients.
            if (edKT.Text == (Properties.CommonResource.cError + "!"))
            {
                Err.ShowError(Properties.CommonResource.cError + "!", Properties.CommonResource.mnEnterCorrectKoef);
                return false;
            }
            DateTime _dtStart = edDTStart.Value;
            // An open period is treated as lasting until DateTime.MaxValue, so it overlaps every
            // later period.
            DateTime _dtEnd = DateTime.MaxValue;
            if (edDTEnd.ValueNullable.ToString() != "")
                _dtEnd = edDTEnd.Value;
            DataSet ds = new DataSet();
            // In add mode dtStart is MinValue, so every existing row of the feeder is compared.
            dm.ExecQry(ds, "koef", "select * from t_FidersKoef where idFiders={0} and dtStart<>{1}", new object[] { idFider, MainVar.DateToDateTimeFormat(dtStart) });
            foreach (DataRow r in ds.Tables["koef"].Rows)
            {
                DateTime dtEnd;
                DateTime dtStart_ = DateTime.Parse(r["dtStart"].ToString());
                if (!DateTime.TryParse(r["dtEnd"].ToString(), out dtEnd))
                    dtEnd = DateTime.MaxValue;
                // The two periods overlap only when each starts before the other ends. For
                // example, an existing period ending on 01.02 and a new one starting on 01.02 do
                // not conflict.
                if (dtStart_ < _dtEnd && dtEnd > _dtStart)
                {
                    Err.ShowError(Properties.CommonResource.cError + "!", Properties.CommonResource.mnPeriodExists);
                    return false;
                }
            }
            return true;
        }

        #endregion

        /// <summary>
        /// The calendar's "today" mark is refreshed when the picker gets focus, replacing the fixed
        /// date set at design time.
        /// </summary>
        private void edDTStart_Enter(object sender, EventArgs e)
        {
            ((ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker)sender).CalendarTodayDate = DateTime.Now;
        }

        /// <summary>
        /// The same refresh is done for the end-date picker.
        /// </summary>
        private void edDTEnd_Enter(object sender, EventArgs e)
        {
            ((ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker)sender).CalendarTodayDate = DateTime.Now;
        }
    }
}
