using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using ZedGraph;

namespace ARM
{
    public partial class PortForm
    {
        /// <summary>
        /// Plain layout of the poll-point editor: general, connection, schedule, reserve points,
        /// events and node parameters pages; OK/Cancel at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            kryptonPanel1 = new KryptonPanel();
            BtCancel = new KryptonButton();
            BtOK = new KryptonButton();
            kryptonPanel2 = new KryptonPanel();
            tabControl1 = new KryptonNavigator();
            tabPage1 = new KryptonPage();
            pnl = new KryptonPanel();
            CbActive = new KryptonCheckBox();
            kryptonLabel6 = new KryptonLabel();
            kryptonLabel14 = new KryptonLabel();
            CbRSSpeed = new KryptonComboBox();
            kryptonLabel8 = new KryptonLabel();
            EdIPPort = new KryptonTextBox();
            kryptonLabel9 = new KryptonLabel();
            kryptonLabel11 = new KryptonLabel();
            kryptonLabel12 = new KryptonLabel();
            EdIPAddr = new KryptonTextBox();
            EdModemStr = new KryptonTextBox();
            kryptonLabel4 = new KryptonLabel();
            kryptonLabel2 = new KryptonLabel();
            kryptonLabel1 = new KryptonLabel();
            EdSortNum = new KryptonTextBox();
            EdName = new KryptonTextBox();
            tabPage2 = new KryptonPage();
            kryptonPanel3 = new KryptonPanel();
            kryptonLabel7 = new KryptonLabel();
            EdRepeatCnt = new KryptonTextBox();
            kryptonLabel15 = new KryptonLabel();
            EdWriteDelay = new KryptonTextBox();
            kryptonLabel19 = new KryptonLabel();
            EdHandHTm = new KryptonTextBox();
            kryptonLabel25 = new KryptonLabel();
            kryptonLabel28 = new KryptonLabel();
            EdReadTm = new KryptonTextBox();
            EdWriteTm = new KryptonTextBox();
            tabPage3 = new KryptonPage();
            PnlTime = new KryptonPanel();
            EdTimeBH = new KryptonComboBox();
            kryptonLabel18 = new KryptonLabel();
            CBAllTime = new KryptonCheckBox();
            kryptonLabel17 = new KryptonLabel();
            kryptonLabel21 = new KryptonLabel();
            EdTimeEM = new KryptonComboBox();
            kryptonLabel22 = new KryptonLabel();
            EdTimeEH = new KryptonComboBox();
            kryptonLabel24 = new KryptonLabel();
            kryptonLabel23 = new KryptonLabel();
            EdTimeBM = new KryptonComboBox();
            kryptonLabel20 = new KryptonLabel();
            PnlWeek = new KryptonPanel();
            CBAllWeek = new KryptonCheckBox();
            kryptonLabel33 = new KryptonLabel();
            CBW7 = new KryptonCheckBox();
            CBW6 = new KryptonCheckBox();
            CBW5 = new KryptonCheckBox();
            CBW4 = new KryptonCheckBox();
            CBW3 = new KryptonCheckBox();
            CBW2 = new KryptonCheckBox();
            CBW1 = new KryptonCheckBox();
            PnlMonth = new KryptonPanel();
            CBAllMonth = new KryptonCheckBox();
            kryptonLabel26 = new KryptonLabel();
            CBM5 = new KryptonCheckBox();
            CBM4 = new KryptonCheckBox();
            CBM3 = new KryptonCheckBox();
            CBM2 = new KryptonCheckBox();
            CBM1 = new KryptonCheckBox();
            kryptonLabel27 = new KryptonLabel();
            CBM15 = new KryptonCheckBox();
            CBM14 = new KryptonCheckBox();
            CBM13 = new KryptonCheckBox();
            CBM12 = new KryptonCheckBox();
            CBM11 = new KryptonCheckBox();
            CBM10 = new KryptonCheckBox();
            CBM9 = new KryptonCheckBox();
            CBM8 = new KryptonCheckBox();
            CBM7 = new KryptonCheckBox();
            CBM6 = new KryptonCheckBox();
            CBM30 = new KryptonCheckBox();
            CBM29 = new KryptonCheckBox();
            CBM28 = new KryptonCheckBox();
            CBM27 = new KryptonCheckBox();
            CBM26 = new KryptonCheckBox();
            CBM25 = new KryptonCheckBox();
            CBM24 = new KryptonCheckBox();
            CBM23 = new KryptonCheckBox();
            CBM22 = new KryptonCheckBox();
            CBM21 = new KryptonCheckBox();
            CBM20 = new KryptonCheckBox();
            CBM19 = new KryptonCheckBox();
            CBM18 = new KryptonCheckBox();
            CBM17 = new KryptonCheckBox();
            CBM16 = new KryptonCheckBox();
            kryptonLabel54 = new KryptonLabel();
            CBM31 = new KryptonCheckBox();
            TCTemp = new KryptonNavigator();
            cbTypePort = new KryptonComboBox();
            cbPortMode = new KryptonComboBox();
            kryptonLabel10 = new KryptonLabel();
            PnlDifTime = new KryptonPanel();
            PnlDifMonth = new KryptonPanel();
            PnlDifWeek = new KryptonPanel();
            tabPage4 = new KryptonPage();
            kryptonPanel4 = new KryptonPanel();
            kryptonLabel3 = new KryptonLabel();
            kryptonLabel5 = new KryptonLabel();
            CbPeriod_ = new KryptonComboBox();
            kryptonLabel13 = new KryptonLabel();
            zedZone = new ZedGraphControl();
            EdTimeOffset_ = new KryptonNumericUpDown();
            rbGraphTypeCyrcle = new KryptonRadioButton();
            rbGraphTypeLine = new KryptonRadioButton();
            gbGrpaphType = new KryptonPanel();
            klGrpaphType = new KryptonLabel();
            EdLastConn_ = new KryptonDateTimePicker();
            EdLastConn = new KryptonDateTimePicker();
            kryptonLabel16 = new KryptonLabel();
            CbPeriod = new KryptonComboBox();
            kryptonLabel29 = new KryptonLabel();
            EdTimeOffset = new KryptonNumericUpDown();
            kryptonLabel31 = new KryptonLabel();
            EdRSPort = new KryptonNumericUpDown();
            tpReserv = new KryptonPage();
            panelReserv = new KryptonPanel();
            kryptonLabel30 = new KryptonLabel();
            cbUseReserv = new KryptonCheckBox();
            clbReservPoints = new KryptonCheckedListBox();
            btnSelectNoneReserv = new KryptonButton();
            btnSelectAllReserv = new KryptonButton();
            panelReservList = new KryptonPanel();
            kryptonPanel6 = new KryptonPanel();
            tbEvents = new KryptonPage();
            kryptonPanel5 = new KryptonPanel();
            panelList = new KryptonPanel();
            kryptonPanel8 = new KryptonPanel();
            btnAddEvent = new KryptonButton();
            btnRemoveEvent = new KryptonButton();
            kryptonLabel32 = new KryptonLabel();
            cbUseEvents = new KryptonCheckBox();
            gridEvents = new KryptonDataGridView();
            btnEdit = new KryptonButton();
            cbSector = new KryptonComboBox();
            lSector = new KryptonLabel();
            pbOperator = new PictureBox();
            imListOperators = new ImageList(components);
            tbParams = new KryptonPage();
            addNodeParams = new AddNodeParams();
            SuspendLayout();
            int y = 8;
            Action<Control, Control, Control> row = (parent, label, field) =>
            {
                if (label != null) { label.Location = new Point(8, y + 3); label.AutoSize = true; parent.Controls.Add(label); }
                if (field != null) { field.Location = new Point(230, y); if (field.Width < 200) field.Width = 200; parent.Controls.Add(field); }
                y += 30;
            };
            kryptonPanel1.Dock = DockStyle.Bottom;
            kryptonPanel1.Height = 40;
            BtOK.Location = new Point(8, 6);
            BtCancel.Location = new Point(130, 6);
            BtCancel.DialogResult = DialogResult.Cancel;
            BtOK.Click += BtOK_Click;
            kryptonPanel1.Controls.Add(BtOK);
            kryptonPanel1.Controls.Add(BtCancel);
            kryptonPanel2.Dock = DockStyle.Fill;
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.SelectedPageChanged += tabControl1_SelectedIndexChanged;
            tabControl1.Pages.AddRange(new KryptonPage[] { tabPage1, tabPage2, tabPage3, tabPage4, tpReserv, tbEvents, tbParams });
            kryptonPanel2.Controls.Add(tabControl1);
            // general
            pnl.Dock = DockStyle.Fill;
            pnl.AutoScroll = true;
            tabPage1.Controls.Add(pnl);
            y = 8;
            row(pnl, kryptonLabel1, EdSortNum);
            row(pnl, kryptonLabel4, EdName);
            EdName.Width = 360;
            row(pnl, kryptonLabel14, CbActive);
            row(pnl, kryptonLabel2, cbTypePort);
            row(pnl, kryptonLabel10, cbPortMode);
            row(pnl, lSector, cbSector);
            row(pnl, kryptonLabel9, EdRSPort);
            row(pnl, kryptonLabel6, CbRSSpeed);
            row(pnl, kryptonLabel12, EdIPAddr);
            row(pnl, kryptonLabel8, EdIPPort);
            row(pnl, kryptonLabel11, EdModemStr);
            EdModemStr.Width = 360;
            pbOperator.Location = new Point(600, y - 30);
            pbOperator.Size = new Size(24, 24);
            pbOperator.Visible = false;
            pnl.Controls.Add(pbOperator);
            row(pnl, kryptonLabel29, CbPeriod);
            row(pnl, kryptonLabel31, EdTimeOffset);
            row(pnl, kryptonLabel16, EdLastConn);
            EdRSPort.Maximum = 255;
            EdTimeOffset.Minimum = -86400;
            EdTimeOffset.Maximum = 86400;
            EdLastConn.Format = DateTimePickerFormat.Custom;
            EdLastConn.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            CbPeriod.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTypePort.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPortMode.DropDownStyle = ComboBoxStyle.DropDownList;
            cbSector.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTypePort.SelectedIndexChanged += cbTypePort_SelectedIndexChanged;
            CbPeriod.SelectedIndexChanged += CbPeriod_SelectedIndexChanged;
            EdModemStr.Enter += EdModemStr_Enter;
            EdModemStr.Leave += EdModemStr_Leave;
            EdModemStr.TextChanged += EdModemStr_TextChanged;
            EdRSPort.Enter += EdRSPort_Enter;
            EdRSPort.Leave += EdRSPort_Leave;
            EdLastConn.Enter += EdLastConn_Enter;
            EdLastConn.ValueChanged += EdLastConn_ValueChanged;
            EdTimeOffset.ValueChanged += EdTimeOffset__ValueChanged;
            // connection
            kryptonPanel3.Dock = DockStyle.Fill;
            tabPage2.Controls.Add(kryptonPanel3);
            y = 8;
            row(kryptonPanel3, kryptonLabel7, EdRepeatCnt);
            row(kryptonPanel3, kryptonLabel28, EdReadTm);
            row(kryptonPanel3, kryptonLabel25, EdWriteTm);
            row(kryptonPanel3, kryptonLabel19, EdWriteDelay);
            row(kryptonPanel3, kryptonLabel15, EdHandHTm);
            // schedule: time of day, days of week, days of month and the day's graph
            PnlTime.Dock = DockStyle.Top;
            PnlTime.Height = 70;
            kryptonLabel18.Location = new Point(8, 8);
            CBAllTime.Location = new Point(230, 6);
            CBAllTime.CheckedChanged += CBAllTime_CheckedChanged;
            PnlDifTime.Location = new Point(0, 34);
            PnlDifTime.Size = new Size(760, 32);
            PnlTime.Controls.AddRange(new Control[] { kryptonLabel18, CBAllTime, PnlDifTime });
            Control[] timeRow = { kryptonLabel17, EdTimeBH, kryptonLabel20, EdTimeBM, kryptonLabel23, kryptonLabel24, EdTimeEH, kryptonLabel22, EdTimeEM, kryptonLabel21 };
            int x = 8;
            foreach (Control c in timeRow)
            {
                c.Location = new Point(x, 4);
                if (c is KryptonComboBox) c.Width = 50; else c.AutoSize = true;
                x += c is KryptonComboBox ? 56 : 70;
                PnlDifTime.Controls.Add(c);
            }
            for (int h = 0; h < 24; h++)
            {
                EdTimeBH.Items.Add(h.ToString("00"));
                EdTimeEH.Items.Add(h.ToString("00"));
            }
            for (int m = 0; m < 60; m += 5)
            {
                EdTimeBM.Items.Add(m.ToString("00"));
                EdTimeEM.Items.Add(m.ToString("00"));
            }
            EdTimeBH.SelectedIndexChanged += EdTimeB_SelectedIndexChanged;
            EdTimeBM.SelectedIndexChanged += EdTimeB_SelectedIndexChanged;
            EdTimeEH.SelectedIndexChanged += EdTimeE_SelectedIndexChanged;
            EdTimeEM.SelectedIndexChanged += EdTimeE_SelectedIndexChanged;
            EdTimeBM.TextChanged += EdTimeB_TextChanged;
            EdTimeEM.TextChanged += EdTimeE_TextChanged;
            PnlWeek.Dock = DockStyle.Top;
            PnlWeek.Height = 64;
            CBAllWeek.Location = new Point(8, 6);
            CBAllWeek.CheckedChanged += CBAllWeek_CheckedChanged;
            PnlDifWeek.Location = new Point(0, 30);
            PnlDifWeek.Size = new Size(760, 30);
            kryptonLabel33.Location = new Point(8, 4);
            PnlDifWeek.Controls.Add(kryptonLabel33);
            KryptonCheckBox[] week = { CBW1, CBW2, CBW3, CBW4, CBW5, CBW6, CBW7 };
            for (int i = 0; i < week.Length; i++)
            {
                week[i].Tag = i + 1;
                week[i].Location = new Point(150 + i * 80, 4);
                week[i].CheckedChanged += CBW_CheckedChanged;
                PnlDifWeek.Controls.Add(week[i]);
            }
            PnlWeek.Controls.AddRange(new Control[] { CBAllWeek, PnlDifWeek });
            PnlMonth.Dock = DockStyle.Top;
            PnlMonth.Height = 110;
            CBAllMonth.Location = new Point(8, 6);
            CBAllMonth.CheckedChanged += CBAllMonth_CheckedChanged;
            PnlDifMonth.Location = new Point(0, 30);
            PnlDifMonth.Size = new Size(760, 80);
            kryptonLabel26.Location = new Point(8, 4);
            PnlDifMonth.Controls.Add(kryptonLabel26);
            KryptonCheckBox[] month = { CBM1, CBM2, CBM3, CBM4, CBM5, CBM6, CBM7, CBM8, CBM9, CBM10, CBM11, CBM12, CBM13, CBM14, CBM15, CBM16,
                CBM17, CBM18, CBM19, CBM20, CBM21, CBM22, CBM23, CBM24, CBM25, CBM26, CBM27, CBM28, CBM29, CBM30, CBM31 };
            for (int i = 0; i < month.Length; i++)
            {
                month[i].Tag = i + 1;
                month[i].Text = (i + 1).ToString();
                month[i].Location = new Point(150 + (i % 11) * 55, 4 + (i / 11) * 24);
                month[i].CheckedChanged += CBM_CheckedChanged;
                PnlDifMonth.Controls.Add(month[i]);
            }
            PnlMonth.Controls.AddRange(new Control[] { CBAllMonth, PnlDifMonth });
            gbGrpaphType.Dock = DockStyle.Top;
            gbGrpaphType.Height = 30;
            klGrpaphType.Location = new Point(8, 6);
            rbGraphTypeLine.Location = new Point(230, 4);
            rbGraphTypeCyrcle.Location = new Point(380, 4);
            rbGraphTypeLine.Checked = true;
            rbGraphTypeLine.CheckedChanged += rbGraphTypeLine_CheckedChanged;
            gbGrpaphType.Controls.AddRange(new Control[] { klGrpaphType, rbGraphTypeLine, rbGraphTypeCyrcle });
            zedZone.Dock = DockStyle.Fill;
            tabPage3.Controls.AddRange(new Control[] { zedZone, gbGrpaphType, PnlMonth, PnlWeek, PnlTime });
            // period (the constructor takes this page out)
            kryptonPanel4.Dock = DockStyle.Fill;
            tabPage4.Controls.Add(kryptonPanel4);
            y = 8;
            row(kryptonPanel4, kryptonLabel13, CbPeriod_);
            row(kryptonPanel4, kryptonLabel3, EdTimeOffset_);
            row(kryptonPanel4, kryptonLabel5, EdLastConn_);
            EdLastConn_.Enter += EdLastConn__Enter;
            // reserve points
            panelReserv.Dock = DockStyle.Top;
            panelReserv.Height = 32;
            cbUseReserv.Location = new Point(8, 6);
            cbUseReserv.CheckedChanged += cbUseReserv_CheckedChanged;
            panelReserv.Controls.Add(cbUseReserv);
            panelReservList.Dock = DockStyle.Fill;
            kryptonLabel30.Dock = DockStyle.Top;
            clbReservPoints.Dock = DockStyle.Fill;
            clbReservPoints.Enabled = false;
            kryptonPanel6.Dock = DockStyle.Bottom;
            kryptonPanel6.Height = 36;
            btnSelectAllReserv.Location = new Point(8, 4);
            btnSelectNoneReserv.Location = new Point(130, 4);
            btnSelectAllReserv.Click += btnSelectAllReserv_Click;
            btnSelectNoneReserv.Click += btnSelectNoneReserv_Click;
            kryptonPanel6.Controls.AddRange(new Control[] { btnSelectAllReserv, btnSelectNoneReserv });
            panelReservList.Controls.AddRange(new Control[] { clbReservPoints, kryptonPanel6, kryptonLabel30 });
            tpReserv.Controls.AddRange(new Control[] { panelReservList, panelReserv });
            // events
            kryptonPanel5.Dock = DockStyle.Top;
            kryptonPanel5.Height = 32;
            cbUseEvents.Location = new Point(8, 6);
            cbUseEvents.CheckedChanged += cbUseEvents_CheckedChanged;
            kryptonPanel5.Controls.Add(cbUseEvents);
            panelList.Dock = DockStyle.Fill;
            panelList.Enabled = false;
            kryptonLabel32.Dock = DockStyle.Top;
            gridEvents.Dock = DockStyle.Fill;
            gridEvents.AllowUserToAddRows = false;
            gridEvents.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            kryptonPanel8.Dock = DockStyle.Bottom;
            kryptonPanel8.Height = 36;
            btnAddEvent.Location = new Point(8, 4);
            btnEdit.Location = new Point(130, 4);
            btnRemoveEvent.Location = new Point(252, 4);
            btnAddEvent.Click += btnAddEvent_Click;
            btnEdit.Click += btnEdit_Click;
            btnRemoveEvent.Click += btnRemoveEvent_Click;
            kryptonPanel8.Controls.AddRange(new Control[] { btnAddEvent, btnEdit, btnRemoveEvent });
            panelList.Controls.AddRange(new Control[] { gridEvents, kryptonPanel8, kryptonLabel32 });
            tbEvents.Controls.AddRange(new Control[] { panelList, kryptonPanel5 });
            // node parameters
            addNodeParams.Dock = DockStyle.Fill;
            tbParams.Controls.Add(addNodeParams);

            AcceptButton = BtOK;
            CancelButton = BtCancel;
            ClientSize = new Size(800, 600);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(kryptonPanel2);
            Controls.Add(kryptonPanel1);
            Name = "PortForm";
            Load += PortForm_Load;
            Shown += PortForm_Shown;
            ResumeLayout(false);
        }
    }
}
