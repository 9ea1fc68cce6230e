/*
 * User control for selecting measurement channels by integer id, in one of two modes. Panel mode
 * uses four fixed check boxes for ids 1 to 4. Combo mode uses a check box combo filled by a query,
 * where each row's "dr" column is the channel id. LoadChannels picks the mode, fills the list and
 * restores the previous selection. The Get properties read the current mode's selection and report
 * 0 when nothing is selected. The Set properties check items by id. Any change in a check box
 * raises ChannelsSelect.
 */
using ARM.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using PresentationControls;

namespace ARM
{
    public partial class ChannelListControl : UserControl
    {
        /// <summary>
        /// Starts at -1, so the first LoadChannels call always loads. A later call with the same
        /// eType returns at once, even if onlyCombo differs.
        /// </summary>
        private int EType = -1;

        [Description("Подія, що викликається при зміні вибраних каналів")]
        public event EventHandler ChannelsSelect;

        public ChannelListControl()
        {
            InitializeComponent();
        }

        [Browsable(false)]
        public string GetChannelsStr => string.Join(",", GetChannelsArr.Select(i => i.ToString()).ToArray());

        [Browsable(false)]
        public string GetAllChannelsStr => string.Join(",", GetAllChannelsArr.Select(i => i.ToString()).ToArray());

        [Browsable(false)]
        public int[] GetChannelsArr => GetChannelsList.ToArray();

        [Browsable(false)]
        public int[] GetAllChannelsArr => GetAllChannelsList.ToArray();

        [Browsable(false)]
        public List<int> GetChannelsList
        {
            get
            {
                List<int> channels;
                // In combo mode, each checked item's "dr" column is parsed as the channel id. In
                // panel mode the four boxes map to ids 1 to 4 in order.
                if (isComboBox)
                {
                    channels = cbChannels.CheckBoxItems.ToList().Where(i => i.Checked).Select(i => int.Parse(((ObjectSelectionWrapper<DataRow>)i.ComboBoxItem).Item["dr"].ToString())).ToList();
                }
                else
                {
                    channels = new List<int>();

                    if (cbAP.Checked)
                        channels.Add(1);
                    if (cbAM.Checked)
                        channels.Add(2);

                    if (cbRP.Checked)
                        channels.Add(3);
                    if (cbRM.Checked)
                        channels.Add(4);
                }

                // An empty selection is reported as the single id 0, so callers never get an empty
                // list.
                if (channels.Count == 0)
                    channels.Add(0);

                return channels;
            }
        }

        [Browsable(false)]
        public List<int> GetAllChannelsList
        {
            get
            {
                List<int> channels;
                if (isComboBox)
                {
                    // Unlike GetChannelsList, this takes every item, checked or not.
                    channels = cbChannels.CheckBoxItems.ToList().Select(i => int.Parse(((ObjectSelectionWrapper<DataRow>)i.ComboBoxItem).Item["dr"].ToString())).ToList();
                }
                else
                {
                    channels = new List<int> { 1, 2, 3, 4 };
                }

                if (channels.Count == 0)
                    channels.Add(0);

                return channels;
            }
        }

        [Browsable(false)]
        public string SetChannelsStr
        {
            set
            {
                // Empty parts are dropped, so "1,,3" checks 1 and 3. A non-numeric part makes
                // int.Parse throw.
                SetChannelsArr = value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList().Select(i => int.Parse(i)).ToArray();
            }
        }

        [Browsable(false)]
        public int[] SetChannelsArr
        {
            set
            {
                // Every item or box is set, so ids missing from value become unchecked. Ids with
                // no matching item are ignored.
                if (isComboBox)
                {
                    cbChannels.CheckBoxItems.ToList().ForEach(i =>
                    {
                        i.Checked = value.Contains(int.Parse(((ObjectSelectionWrapper<DataRow>)i.ComboBoxItem).Item["dr"].ToString()));
                    });
                }
                else
                {
                    cbAP.Checked = value.Contains(1);
                    cbAM.Checked = value.Contains(2);

                    cbRP.Checked = value.Contains(3);
                    cbRM.Checked = value.Contains(4);
                }
            }
        }

        [Browsable(false)]
        public List<int> SetChannelsList
        {
            set
            {
                SetChannelsArr = value.ToArray();
            }
        }

        /// <summary>
        /// Chooses whether the getters and setters read the combo or the four boxes. LoadChannels
        /// sets it when it shows the combo.
        /// </summary>
        private bool isComboBox = false;

        /// <summary>
        /// Завантажує перелік каналів в залежності від значення eType
        /// </summary>
        public void LoadChannels(DM dm, int eType, bool onlyCombo)
        {
            // With ShowQuadrant, the query's lower bound of -5 also admits dr values -4 to -1.
            // Otherwise only positive ids are admitted.
            int idlq = Config.Instance.ShowQuadrant ? -5 : 0;

            if (EType == eType)
                return;
            EType = eType;

            // The selection is read before the controls are reloaded, so it can be restored at the
            // end.
            int[] channels = GetChannelsArr;

            // Panel mode is used only when neither onlyCombo nor MainVar.UseNewChannels is set.
            if (!onlyCombo && !MainVar.UseNewChannels)
            {
                this.Padding = new Padding(0, 0, 0, 0);

                cbChannels.Visible = false;
                pnlChannels.Visible = true;

                this.Height = pnlChannels.Height;

                cbChannels.dropDown.Width = this.Width;

                // Type 1 shows the energy labels A+ to R-, and every other type shows plain
                // numbers.
                if (eType != 1)
                {
                    cbAP.Text = "1";
                    cbAM.Text = "2";
                    cbRP.Text = "3";
                    cbRM.Text = "4";
                }
                else
                {
                    cbAP.Text = "A+";
                    cbAM.Text = "A-";
                    cbRP.Text = "R+";
                    cbRM.Text = "R-";
                }
            }
            else
            {
                isComboBox = true;
                cbChannels.Visible = true;
                pnlChannels.Visible = false;

                this.Padding = new Padding(2, 4, 0, 0);

                this.Height = cbChannels.Height + this.Padding.Top;

                cbChannels.dropDown.Width = 300;

                cbChannels.Text = "";

                string qry;
                DataTable dt;

                if (MainVar.UseNewChannels)
                {
                    String sfilter;

                    // eType 0 applies no filter. eType 1 takes etype 0 and 1 and drops noderef -21
                    // unless Hiconics channels are enabled. Any other value must match etype
                    // exactly.
                    if (eType == 0)
                        sfilter = "";
                    else if (eType == 1)
                    {
                        sfilter = $" and etype in (0,1)";

                        if (!MainVar.UseHiconicsChannels)
                            sfilter += " and c1.noderef<>-21";
                    }
                    else
                        sfilter = string.Format(" and etype in ({0}) ", eType);

                    // The subquery keeps, for each paramref, only the row with the smallest
                    // noderef. The ordering puts negative dr after the positive ones: -1 sorts as
                    // 5 and -4 as 8.
                    qry = string.Format(@"
select dr, cname
 from t_channels c1 left join sp_quality q1 on paramref=idparam
  where dr > {0} {1} 
   and noderef in (select min(noderef) from t_channels c2 where c2.paramref=c1.paramref)
    order by case when dr < 0 then abs(dr) + 4 else dr end", idlq, sfilter);
                }
                else
                {
                    // Without the channel table, four constant rows are built: named A+ to R- for
                    // type 1 and 1 to 4 otherwise, with MainVar.OraDual appended to each select.
                    qry =
                        string.Format(
                            @"
select * from (
  select 1 as dr, 'A+' as cname {0}
  union
  select 2 as dr, 'A-' as cname {0}
  union
  select 3 as dr, 'R+' as cname {0}
  union
  select 4 as dr, 'R-' as cname {0}) tb
 order by dr", MainVar.OraDual);

                    if (eType != 1)
                        qry =
                            string.Format(
                                @"
select 1 as dr, '1' as cname {0}
union
select 2 as dr, '2' as cname {0}
union
select 3 as dr, '3' as cname {0}
union
select 4 as dr, '4' as cname {0}", MainVar.OraDual);
                }

                dt = dm.ExecQry(qry);

                // Rows are wrapped for the check box combo with "cname" as the display text; the
                // getters read "dr" back from each wrapped DataRow.
                cbChannels.DataSource = new ListSelectionWrapper<DataRow>(dt.Rows, "cname");
                cbChannels.DisplayMemberSingleItem = "Name";
                cbChannels.DisplayMember = "NameConcatenated";
                cbChannels.ValueMember = "Selected";
            }

            // A previous empty selection, reported as 0, becomes channel 1. Otherwise the earlier
            // ids are reapplied, and any id absent from the new list stays unchecked.
            if (channels.Length == 1 && channels.Contains(0))
                SetChannelsStr = "1";
            else
                SetChannelsArr = channels;
        }

        private void cbCH_CheckedChanged(object sender, EventArgs e)
        {
            // Each check change, from the panel boxes or the combo, is forwarded with this control
            // as the sender.
            if (ChannelsSelect != null)
                ChannelsSelect(this, e);
        }
    }
}
