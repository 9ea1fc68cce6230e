/*
 * Shows and edits the coefficient periods stored in t_FidersKoef for one idFider on top of the
 * Vocab grid form. Each successful add, edit or delete sets isChange and reloads through
 * RefreshQry. Every reload applies a start-date sort when no column is sorted, then runs
 * CalcChPeriodArr. That method keeps the periods from the first reload and, on later reloads,
 * collects into ChPeriodArr the spans whose coefficient differs from that first snapshot.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ARM.ConfTree;

namespace ARM
{
    public partial class FidersKoefList : Vocab
    {
        private readonly int idFider;
        /// <summary>
        /// Set to true after any successful add, edit or delete and never reset here, so a caller
        /// can read it after the form closes.
        /// </summary>
        public bool isChange;
        /// <summary>
        /// Periods read on the first CalcChPeriodArr call; later calls compare against this
        /// snapshot and never replace it.
        /// </summary>
        private ArrayList OldPeriodArr;
        /// <summary>
        /// Null until the second reload; after that it is rebuilt on every reload.
        /// </summary>
        public ArrayList ChPeriodArr;

        public FidersKoefList(bool ReadOnly, int idfider)
            : base(ReadOnly, false)
        {
            SetLang();
            this.idFider = idfider;
            this.Text = ARM.Properties.CommonResource.cKoef;
            this.Icon = ARM.Properties.Resources.ConfIcon;
            this.SelectStr = "select * from t_FidersKoef where idFiders=" + idFider.ToString();
            this.TblName = "t_FidersKoef";
            this.KeyField = "idFiders";
            this.Fields = new string[7];
            Fields[0] = ARM.Properties.CommonResource.mnStartDate;
            Fields[1] = ARM.Properties.CommonResource.mnEndDate;
            Fields[2] = ARM.Properties.CommonResource.LKtIH;
            Fields[3] = ARM.Properties.CommonResource.LKtIL;
            Fields[4] = ARM.Properties.CommonResource.LKtUH;
            Fields[5] = ARM.Properties.CommonResource.LKtUL;
            Fields[6] = ARM.Properties.CommonResource.LKT;
            VocGrd.ReadOnly = true;
        }

        /// <summary>
        /// Appends one PeriodKT per grid row, with the start from cell 1, the end from cell 2 and
        /// the coefficient from cell 7. An empty end cell becomes DateTime.MaxValue, so an open
        /// period overlaps every later date. Cell 7 must already hold a double because it is cast,
        /// not parsed.
        /// </summary>
        private void LoadPeriodArr(ArrayList PeriodArr)
        {
            foreach (DataGridViewRow r in VocGrd.Rows)
            {
                PeriodArr.Add(new PeriodKT()
                {
                    start = DateTime.Parse(r.Cells[1].Value.ToString()),
                    end = r.Cells[2].Value.ToString() == "" ? DateTime.MaxValue : DateTime.Parse(r.Cells[2].Value.ToString()),
                    val = (double) r.Cells[7].Value
                });
            }
        }

        public override void LoadFormParam()
        {
            base.LoadFormParam();
            // A saved size of 0×0 means nothing was stored yet, so the designer size and default
            // position are kept. A saved minimized state is not restored, so the form never opens
            // minimized.
            if (Config.Instance.FidersKoefListSize.Height != 0 || Config.Instance.FidersKoefListSize.Width != 0)
            {
                Size = Config.Instance.FidersKoefListSize;
                Location = Config.Instance.FidersKoefListPoint;
                if (Config.Instance.FidersKoefListFormState != FormWindowState.Minimized)
                    WindowState = Config.Instance.FidersKoefListFormState;
            }
        }

        public override void RefreshQry()
        {
            base.RefreshQry();
            this.VocGrd.Columns["dtStart"].DefaultCellStyle.Format = "dd.MM.yyyy HH:mm";
            this.VocGrd.Columns["dtEnd"].DefaultCellStyle.Format = "dd.MM.yyyy HH:mm";
            // Sorts only when the user has not picked a sort column, so a user's sort survives the
            // reload.
            if (VocGrd.SortedColumn == null) VocGrd.Sort(VocGrd.Columns["dtStart"], System.ComponentModel.ListSortDirection.Ascending);

            CalcChPeriodArr();
        }

        /// <summary>
        /// For each pair of a new and an old period whose values differ and whose ranges overlap,
        /// adds their intersection carrying the new value; ranges that only touch at their ends do
        /// not count. Example: old 01.01–01.03 with 10 and new 01.02–open with 12 give 01.02–01.03
        /// with 12, while equal values give nothing. A new period overlapping several old ones
        /// yields several entries.
        /// </summary>
        private void CalcChPeriodArr()
        {
            if (OldPeriodArr == null)
            {
                OldPeriodArr = new ArrayList();
                LoadPeriodArr(OldPeriodArr);
            }
            else
            {
                ArrayList v = new ArrayList();
                LoadPeriodArr(v);
                ChPeriodArr = new ArrayList();
                foreach (PeriodKT np in v)
                {
                    foreach (PeriodKT op in OldPeriodArr)
                    {
                        // вычислили для новых периодов изменяющиеся части старых
                        if (np.val != op.val &&
                            (op.end > np.start && op.start < np.end))
                            ChPeriodArr.Add(new PeriodKT()
                            {
                                start = op.start > np.start ? op.start : np.start,
                                end = op.end < np.end ? op.end : np.end,
                                val = np.val
                            });
                    }
                }
            }
        }

        public override void SaveFormParam()
        {
            Config.Instance.FidersKoefListSize = Size;
            Config.Instance.FidersKoefListPoint = Location;
            Config.Instance.FidersKoefListFormState = WindowState;
            base.SaveFormParam();
        }

        public override void NewRow()
        {
            FiderKoefEdit ke = new FiderKoefEdit(VocDM, idFider, DateTime.MinValue);
            if (ke.ShowDialog(this) == DialogResult.OK)
            {
                isChange = true;
                RefreshQry();
            }
        }

        public override void EditRow()
        {
            if (VocGrd.CurrentRow == null) return;

            DateTime DtS = DateTime.Parse(((DataRowView)VocGrd.CurrentRow.DataBoundItem).Row["dtStart"].ToString());
            FiderKoefEdit ke = new FiderKoefEdit(VocDM, idFider, DtS);

            // Remembers the focused cell by index so that the same grid position is selected again
            // after the reload rebuilds the rows.
            int r = -1, c = -1;
            if (VocGrd.CurrentCell != null)
            {
                r = VocGrd.CurrentCell.RowIndex;
                c = VocGrd.CurrentCell.ColumnIndex;
            }

            if (ke.ShowDialog(this) == DialogResult.OK)
            {
                isChange = true;
                RefreshQry();
                if (r >= 0) VocGrd.CurrentCell = VocGrd[c, r];
            }
        }

        public override void DeletelRow()
        {
            if (VocGrd.CurrentRow == null) return;

            if (MessageBox.Show(this, ARM.Properties.CommonResource.mnDeleteElem, ARM.Properties.CommonResource.cDelete,
                MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != System.Windows.Forms.DialogResult.OK)
                return;

            // A row is identified by idFiders plus start date, so the start is read from the bound
            // row and formatted by MainVar for the SQL text.
            DateTime DtS = DateTime.Parse(((DataRowView)VocGrd.CurrentRow.DataBoundItem).Row["dtStart"].ToString());
            try
            {
                VocDM.ExecCommand("delete from t_FidersKoef where idFiders={0} and dtStart={1}", 
                    idFider, MainVar.DateToDateTimeFormat(DtS));
                isChange = true;
            }
            catch
            {
                MessageBox.Show(this, ARM.Properties.CommonResource.mnElemDelErr, ARM.Properties.CommonResource.cError + "!", 
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            RefreshQry();
        }
    }

    /// <summary>
    /// Holds one coefficient period: start, end (DateTime.MaxValue when open) and the value val.
    /// </summary>
    public class PeriodKT
    {
        public DateTime start = new DateTime();
        public DateTime end = new DateTime();
        public double val = new double();
    }
}
