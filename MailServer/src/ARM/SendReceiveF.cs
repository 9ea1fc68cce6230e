/*
 * Shows a dialog where the user picks one second-level node from a copy of a caller's tree and
 * starts a background task for it, in send mode (1) or receive mode (2). The constructor copies
 * the tree, prunes child nodes by image index for the mode, and sets captions; the date picker is
 * shown only in send mode. The OK button is enabled only while a level-1 node is selected. On
 * click, the global GlobalRequestID is claimed before the task runs and always released
 * afterwards.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    public partial class SendReceiveF : Form
    {
        #region Переменные
        /// <summary>
        /// The constructor overwrites this. Any value other than 1 takes the receive captions, but
        /// only 1 or 2 prunes nodes.
        /// </summary>
        int mode = 1;//1-отправка, 2-прием
        #endregion
                
        public SendReceiveF(int _mode, TreeView tv)
        {
            InitializeComponent();
            // The default is yesterday, and the latest selectable date becomes today, replacing
            // the designer's later upper bound.
            dt.Value = DateTime.Today.AddDays(-1);
            dt.MaxDate = DateTime.Today;
            
            mode = _mode;

            foreach (TreeNode tri in tv.Nodes)
            {
                // Cloning copies the whole subtree, so pruning below leaves the caller's tree
                // unchanged.
                TreeNode tri_clone = (TreeNode)tri.Clone();
                // Only top-level nodes with image index 0 are pruned; all other nodes are copied
                // whole.
                if (tri_clone.ImageIndex == 0)
                {
                    // ToList takes a snapshot so that removing nodes does not change the
                    // collection being enumerated.
                    foreach (TreeNode treeNode in tri_clone.Nodes.Cast<TreeNode>().ToList())
                    {
                        // Example: in send mode, a group with children of image indices 1 and 2
                        // keeps only the index-1 child.
                        if (mode == 1 && treeNode.ImageIndex == 2)
                        {
                            treeNode.Remove();
                        }
                        else if (mode == 2 && treeNode.ImageIndex == 1)
                        {
                            treeNode.Remove();
                        }
                    }
                }
                tvMaketsTree.Nodes.Add(tri_clone);
            }

            if (mode == 1)
            {
                this.Text = ARM.Properties.CommonResource.lblMaketSend;
                l1.Visible = true;
                dt.Visible = true;

                l1.Text = ARM.Properties.CommonResource.lblSendDate;
                hGr.ValuesPrimary.Heading = ARM.Properties.CommonResource.lblSelectDateMaket;
                BtOK.Text = ARM.Properties.CommonResource.doSend;
                BtCancel.Text = ARM.Properties.CommonResource.btCancel;

                tvMaketsTree.Dock = DockStyle.Fill;
            }
            else
            {
                this.Text = ARM.Properties.CommonResource.logReceiveMakets;
                l1.Visible = false;
                dt.Visible = false;

                hGr.ValuesPrimary.Heading = ARM.Properties.CommonResource.txtSelectMaketRecieve;
                BtOK.Text = ARM.Properties.CommonResource.doRecieve;
                BtCancel.Text = ARM.Properties.CommonResource.btCancel;

                tvMaketsTree.Dock = DockStyle.Fill;
            }
        }

        #region Нажатие кнопок
        /// <summary>
        /// обработка нажатия кнопки ОК
        /// </summary>
        void BtOK_Click(object sender, EventArgs e)
        {
            if (Program.IsPressedBt_StartAuto)
            {
                // In service mode no message is shown, but the click is still ignored.
                if (!MainVar.isService)
                    MessageBox.Show(this, ARM.Properties.CommonResource.msgStopSystem, ARM.Properties.CommonResource.mAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            } 

            // -1 means no request is active. Setting it to 0 claims it, and the finally block
            // restores -1 even if parsing or the task throws.
            if (Program.form.GlobalRequestID != -1)
            {
                if (!MainVar.isService)
                    MessageBox.Show(this, ARM.Properties.CommonResource.msgMaketProcessing, ARM.Properties.CommonResource.mAttention, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Program.form.GlobalRequestID = 0;
            try
            {
                if (mode == 1)
                {
                    if (tvMaketsTree.SelectedNode != null && tvMaketsTree.SelectedNode.Level == 1)
                    {
                        // The Tag must be an integer string. Otherwise int.Parse throws,
                        // DialogResult stays unset and the dialog remains open.
                        int scem_id = int.Parse(tvMaketsTree.SelectedNode.Tag.ToString());
                        GUI.BackgroundTask backgroundTask = new GUI.BackgroundTask(GUI.BgTaskType.ByTaskId, scem_id, dt.Value);
                        backgroundTask.TasksProcessing(true);
                    }
                }
                else
                {
                    if (tvMaketsTree.SelectedNode != null && tvMaketsTree.SelectedNode.Level == 1)
                    {
                        int scem_id = int.Parse(tvMaketsTree.SelectedNode.Tag.ToString());
                        GUI.BackgroundTask backgroundTask = new GUI.BackgroundTask(GUI.BgTaskType.ByTaskId, scem_id, dt.Value);
                        backgroundTask.TasksProcessing(true);
                    }
                }
                DialogResult = DialogResult.OK;
            }
            finally
            {
                Program.form.GlobalRequestID = -1;
            }
        }

        /// <summary>
        /// обработка нажатия кнопки Отмена
        /// </summary>
        void BtCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        private void tvMaketsTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // This matches the level-1 check in BtOK_Click, so OK can only be pressed for a
            // selection the click will act on.
            BtOK.Enabled = (tvMaketsTree.SelectedNode != null && tvMaketsTree.SelectedNode.Level == 1);
        }
    }
}
