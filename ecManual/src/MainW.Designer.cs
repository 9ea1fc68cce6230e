using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using System.Collections.Generic;
using PelleLia;
using System;
using ARM.Properties;


namespace ARM
{
    public partial class MainW : Form
    {
        #region Windows Form Designer generated code

        private void InitializeComponentPart2()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainW));
            this.tabManual.Padding = new Padding(3);
            this.tabManual.Size = new System.Drawing.Size(259, 264);
            this.tabManual.Text = "Только ручной ввод";
            this.tabManual.ToolTipTitle = "Page ToolTip";
            this.tabManual.UniqueName = "0F58CEDCB046497CFFAD3CAFF9E3FB83";
            //  
            // Tree
            //  
            this.Tree.AllowNodeDragDrop = false;
            this.Tree.BackColor = System.Drawing.Color.Transparent;
            this.Tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tree.FilterNodes = null;
            this.Tree.Location = new System.Drawing.Point(3, 3);
            this.Tree.Name = "Tree";
            this.Tree.NodeHintText = "";
            this.Tree.OnFilterMode = false;
            this.Tree.SelectedNode = null;
            this.Tree.SelectType = TreeControl.eSelectType.None;
            this.Tree.ShowFilter = false;
            this.Tree.Size = new System.Drawing.Size(253, 258);
            this.Tree.sortBtn = null;
            this.Tree.TabIndex = 37;
            this.Tree.TreeDM = null;
            this.Tree.Type = TreeControl.eTreeType.ARMTree;
            this.Tree.UseMultiSelect = false;
            this.Tree.AfterSelect += new System.EventHandler(this.SchemeTree_AfterSelect);
            // 
            // hgrFinder
            // 
            this.hgrFinder.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnShowFinder});
            this.hgrFinder.Dock = System.Windows.Forms.DockStyle.Top;
            this.hgrFinder.HeaderVisibleSecondary = false;
            this.hgrFinder.Location = new System.Drawing.Point(0, 83);
            this.hgrFinder.Name = "hgrFinder";
            // 
            // hgrFinder.Panel
            // 
            this.hgrFinder.Panel.Controls.Add(this.kryptonPanel17);
            this.hgrFinder.Size = new System.Drawing.Size(261, 55);
            this.hgrFinder.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.hgrFinder.TabIndex = 14;
            this.hgrFinder.ValuesPrimary.Heading = "Поиск";
            this.hgrFinder.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("hgrFinder.ValuesPrimary.Image")));
            this.hgrFinder.Visible = false;
            // 
            // btnShowFinder
            // 
            this.btnShowFinder.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.btnShowFinder.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            this.btnShowFinder.Click += new System.EventHandler(this.btnShowFinder_Click);
            // 
            // kryptonPanel17
            // 
            this.kryptonPanel17.Controls.Add(this.kryptonPanel18);
            this.kryptonPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel17.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel17.Name = "kryptonPanel17";
            this.kryptonPanel17.Size = new System.Drawing.Size(259, 31);
            this.kryptonPanel17.TabIndex = 0;
            // 
            // kryptonPanel18
            // 
            this.kryptonPanel18.Controls.Add(this.btnFind);
            this.kryptonPanel18.Controls.Add(this.kryptonPanel19);
            this.kryptonPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel18.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel18.Name = "kryptonPanel18";
            this.kryptonPanel18.Padding = new System.Windows.Forms.Padding(5);
            this.kryptonPanel18.Size = new System.Drawing.Size(259, 31);
            this.kryptonPanel18.TabIndex = 32;
            // 
            // btnFind
            // 
            this.btnFind.Location = new System.Drawing.Point(4, 3);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(57, 25);
            this.btnFind.TabIndex = 33;
            this.btnFind.Values.Text = "Искать";
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // kryptonPanel19
            // 
            this.kryptonPanel19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonPanel19.Controls.Add(this.txtFinder);
            this.kryptonPanel19.Location = new System.Drawing.Point(63, 4);
            this.kryptonPanel19.Name = "kryptonPanel19";
            this.kryptonPanel19.Padding = new System.Windows.Forms.Padding(1);
            this.kryptonPanel19.Size = new System.Drawing.Size(191, 24);
            this.kryptonPanel19.TabIndex = 33;
            // 
            // txtFinder
            // 
            this.txtFinder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtFinder.Location = new System.Drawing.Point(1, 1);
            this.txtFinder.Name = "txtFinder";
            this.txtFinder.Size = new System.Drawing.Size(189, 23);
            this.txtFinder.TabIndex = 0;
            // 
            // hgrResource
            // 
            this.hgrResource.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnShowResource});
            this.hgrResource.Dock = System.Windows.Forms.DockStyle.Top;
            this.hgrResource.HeaderVisibleSecondary = false;
            this.hgrResource.Location = new System.Drawing.Point(0, 31);
            this.hgrResource.Name = "hgrResource";
            // 
            // hgrResource.Panel
            // 
            this.hgrResource.Panel.Controls.Add(this.kryptonPanel21);
            this.hgrResource.Size = new System.Drawing.Size(261, 52);
            this.hgrResource.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.hgrResource.TabIndex = 13;
            this.hgrResource.ValuesPrimary.Heading = "Вид ресурса";
            this.hgrResource.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("hgrResource.ValuesPrimary.Image")));
            this.hgrResource.Visible = false;
            // 
            // btnShowResource
            // 
            this.btnShowResource.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.btnShowResource.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            this.btnShowResource.Click += new System.EventHandler(this.btnShowResource_Click);
            // 
            // kryptonPanel21
            // 
            this.kryptonPanel21.Controls.Add(this.cbbResource);
            this.kryptonPanel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel21.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel21.Name = "kryptonPanel21";
            this.kryptonPanel21.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.kryptonPanel21.Size = new System.Drawing.Size(259, 28);
            this.kryptonPanel21.TabIndex = 0;
            // 
            // cbbResource
            // 
            this.cbbResource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbbResource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbResource.DropDownWidth = 73;
            this.cbbResource.Location = new System.Drawing.Point(5, 3);
            this.cbbResource.Name = "cbbResource";
            this.cbbResource.Size = new System.Drawing.Size(249, 21);
            this.cbbResource.TabIndex = 37;
            this.cbbResource.SelectedIndexChanged += new System.EventHandler(this.chbResource_SelectedIndexChanged);
            // 
            // HGToolFider
            // 
            this.HGToolFider.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.buttonSpecHeaderGroup3});
            this.HGToolFider.Dock = System.Windows.Forms.DockStyle.Top;
            this.HGToolFider.HeaderVisiblePrimary = false;
            this.HGToolFider.HeaderVisibleSecondary = false;
            this.HGToolFider.Location = new System.Drawing.Point(0, 0);
            this.HGToolFider.Name = "HGToolFider";
            // 
            // HGToolFider.Panel
            // 
            this.HGToolFider.Panel.Controls.Add(this.kryptonPanel11);
            this.HGToolFider.Size = new System.Drawing.Size(261, 31);
            this.HGToolFider.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.HGToolFider.TabIndex = 11;
            this.HGToolFider.ValuesPrimary.Description = "Нет инф.";
            this.HGToolFider.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("HGToolFider.ValuesPrimary.Image")));
            this.HGToolFider.ValuesSecondary.Description = "Нет инф.";
            // 
            // buttonSpecHeaderGroup3
            // 
            this.buttonSpecHeaderGroup3.ExtraText = "Нет инф.";
            this.buttonSpecHeaderGroup3.Text = "Нет инф.";
            this.buttonSpecHeaderGroup3.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.buttonSpecHeaderGroup3.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            // 
            // kryptonPanel11
            // 
            this.kryptonPanel11.Controls.Add(this.sortBtn);
            this.kryptonPanel11.Controls.Add(this.btnFinder);
            this.kryptonPanel11.Controls.Add(this.btnResource);
            this.kryptonPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel11.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel11.Name = "kryptonPanel11";
            this.kryptonPanel11.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.kryptonPanel11.Size = new System.Drawing.Size(259, 29);
            this.kryptonPanel11.TabIndex = 0;
            // 
            // sortBtn
            // 
            this.sortBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.sortBtn.Location = new System.Drawing.Point(226, 3);
            this.sortBtn.Name = "sortBtn";
            this.sortBtn.Size = new System.Drawing.Size(28, 23);
            this.sortBtn.SortOrder = Common.TreeSortOrder.Number;
            this.sortBtn.TabIndex = 5;
            this.sortBtn.BtnSortClickEvent += new System.EventHandler(this.sortBtn_BtnSortClickEvent);
            // 
            // btnFinder
            // 
            this.btnFinder.Location = new System.Drawing.Point(41, 2);
            this.btnFinder.Name = "btnFinder";
            this.btnFinder.Size = new System.Drawing.Size(28, 25);
            this.btnFinder.TabIndex = 1;
            this.btnFinder.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnFinder.Values.Image")));
            this.btnFinder.Values.Text = " ";
            this.btnFinder.CheckedChanged += new System.EventHandler(this.BtnFinder_CheckedChanged);
            // 
            // btnResource
            // 
            this.btnResource.Location = new System.Drawing.Point(7, 2);
            this.btnResource.Name = "btnResource";
            this.btnResource.Size = new System.Drawing.Size(28, 25);
            this.btnResource.TabIndex = 0;
            this.btnResource.Values.Image = ((System.Drawing.Image)(resources.GetObject("btnResource.Values.Image")));
            this.btnResource.Values.Text = " ";
            this.btnResource.CheckedChanged += new System.EventHandler(this.btnResouce_CheckedChanged);
            // 
            // TCData
            // 
            this.TCData.AllowPageReorder = false;
            this.TCData.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.TCData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TCData.Location = new System.Drawing.Point(0, 0);
            this.TCData.Margin = new Padding(0);
            this.TCData.Name = "TCData";
            this.TCData.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.tabAuto,
            this.tabGr,
            this.tabGr30,
            this.tcPotr,
            this.tabNoBalance,
            this.tabFix});
            this.TCData.SelectedIndex = 2;
            this.TCData.Size = new System.Drawing.Size(1136, 407);
            this.TCData.TabIndex = 2;
            this.TCData.SelectedPageChanged += new System.EventHandler(this.TCData_SelectedIndexChanged);
            // 
            // tabAuto
            // 
            this.tabAuto.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabAuto.Controls.Add(this.gridAuto);
            this.tabAuto.Controls.Add(this.panFCopy);
            this.tabAuto.Controls.Add(this.panSelDateAuto);
            this.tabAuto.Flags = 65534;
            this.tabAuto.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tabAuto.LastVisibleSet = true;
            this.tabAuto.Margin = new System.Windows.Forms.Padding(0);
            this.tabAuto.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabAuto.Name = "tabAuto";
            this.tabAuto.Size = new System.Drawing.Size(1134, 380);
            this.tabAuto.Text = "Показания на начало";
            this.tabAuto.ToolTipTitle = "Page ToolTip";
            this.tabAuto.UniqueName = "AA7AEA02515C4ED0A1868871B1DA8708";
            // 
            // gridAuto
            // 
            this.gridAuto.AllowUserToAddRows = false;
            this.gridAuto.AllowUserToDeleteRows = false;
            this.gridAuto.AllowUserToOrderColumns = true;
            this.gridAuto.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridAuto.ColumnHeadersHeight = 24;
            this.gridAuto.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.edName,
            this.edType,
            this.edSum,
            this.edPik,
            this.edPoluPik,
            this.edNight,
            this.edIdFider,
            this.edDr1,
            this.rcode});
            this.gridAuto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAuto.Location = new System.Drawing.Point(0, 145);
            this.gridAuto.Name = "gridAuto";
            this.gridAuto.RowHeadersWidth = 20;
            this.gridAuto.Size = new System.Drawing.Size(1134, 235);
            this.gridAuto.TabIndex = 2;
            this.gridAuto.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridAuto_CellBeginEdit);
            this.gridAuto.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridAuto_CellEndEdit);
            this.gridAuto.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridAuto_CellFormatting);
            this.gridAuto.SelectionChanged += new System.EventHandler(this.gridAuto_SelectionChanged);
            this.gridAuto.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridAuto_KeyUp);
            this.gridAuto.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grid_MouseDown);
            // 
            // edName
            // 
            this.edName.HeaderText = "Точка учета";
            this.edName.MinimumWidth = 6;
            this.edName.Name = "edName";
            this.edName.ReadOnly = true;
            // 
            // edType
            // 
            this.edType.FillWeight = 40F;
            this.edType.HeaderText = "Тип";
            this.edType.MinimumWidth = 6;
            this.edType.Name = "edType";
            this.edType.ReadOnly = true;
            // 
            // edSum
            // 
            this.edSum.FillWeight = 80F;
            this.edSum.HeaderText = "Пок. общее";
            this.edSum.MinimumWidth = 6;
            this.edSum.Name = "edSum";
            // 
            // edPik
            // 
            this.edPik.FillWeight = 80F;
            this.edPik.HeaderText = "Пок. пик";
            this.edPik.MinimumWidth = 6;
            this.edPik.Name = "edPik";
            // 
            // edPoluPik
            // 
            this.edPoluPik.FillWeight = 80F;
            this.edPoluPik.HeaderText = "Пок. полупик";
            this.edPoluPik.MinimumWidth = 6;
            this.edPoluPik.Name = "edPoluPik";
            // 
            // edNight
            // 
            this.edNight.FillWeight = 80F;
            this.edNight.HeaderText = "Пок. ночь";
            this.edNight.MinimumWidth = 6;
            this.edNight.Name = "edNight";
            // 
            // edIdFider
            // 
            this.edIdFider.HeaderText = "idFider";
            this.edIdFider.MinimumWidth = 6;
            this.edIdFider.Name = "edIdFider";
            this.edIdFider.ReadOnly = true;
            this.edIdFider.Visible = false;
            // 
            // edDr1
            // 
            this.edDr1.HeaderText = "dr1";
            this.edDr1.MinimumWidth = 6;
            this.edDr1.Name = "edDr1";
            this.edDr1.ReadOnly = true;
            this.edDr1.Visible = false;
            // 
            // rcode
            // 
            this.rcode.HeaderText = "rcode";
            this.rcode.MinimumWidth = 6;
            this.rcode.Name = "rcode";
            this.rcode.ReadOnly = true;
            this.rcode.Visible = false;
            // 
            // panFCopy
            // 
            this.panFCopy.Controls.Add(this.gbCopy);
            this.panFCopy.Dock = System.Windows.Forms.DockStyle.Top;
            this.panFCopy.Location = new System.Drawing.Point(0, 60);
            this.panFCopy.Name = "panFCopy";
            this.panFCopy.Size = new System.Drawing.Size(1134, 85);
            this.panFCopy.TabIndex = 8;
            this.panFCopy.Visible = false;
            // 
            // gbCopy
            // 
            this.gbCopy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbCopy.Location = new System.Drawing.Point(0, 0);
            this.gbCopy.Name = "gbCopy";
            // 
            // gbCopy.Panel
            // 
            this.gbCopy.Panel.Controls.Add(this.cbRP);
            this.gbCopy.Panel.Controls.Add(this.chkOnlyActive);
            this.gbCopy.Panel.Controls.Add(this.kryptonPanel22);
            this.gbCopy.Panel.Controls.Add(this.btTransfer);
            this.gbCopy.Panel.Controls.Add(this.panSType);
            this.gbCopy.Size = new System.Drawing.Size(1134, 85);
            this.gbCopy.TabIndex = 1;
            this.gbCopy.Values.Heading = "Перенос данных в другой источник данных";
            // 
            // cbRP
            // 
            this.cbRP.Location = new System.Drawing.Point(729, 7);
            this.cbRP.Name = "cbRP";
            this.cbRP.Size = new System.Drawing.Size(198, 20);
            this.cbRP.TabIndex = 70;
            this.cbRP.Values.Text = "Переносить по составляющим";
            // 
            // chkOnlyActive
            // 
            this.chkOnlyActive.Location = new System.Drawing.Point(729, 34);
            this.chkOnlyActive.Name = "chkOnlyActive";
            this.chkOnlyActive.Size = new System.Drawing.Size(152, 20);
            this.chkOnlyActive.TabIndex = 69;
            this.chkOnlyActive.Values.Text = "Тільки активна енергія";
            // 
            // kryptonPanel22
            // 
            this.kryptonPanel22.Controls.Add(this.lbTo);
            this.kryptonPanel22.Controls.Add(this.dateChangeButton17);
            this.kryptonPanel22.Controls.Add(this.dateChangeButton18);
            this.kryptonPanel22.Controls.Add(this.dateChangeButton19);
            this.kryptonPanel22.Controls.Add(this.dtp2);
            this.kryptonPanel22.Controls.Add(this.dateChangeButton20);
            this.kryptonPanel22.Controls.Add(this.dateChangeButton21);
            this.kryptonPanel22.Controls.Add(this.dateChangeButton22);
            this.kryptonPanel22.Controls.Add(this.dateChangeButton23);
            this.kryptonPanel22.Controls.Add(this.dtp1);
            this.kryptonPanel22.Controls.Add(this.dateChangeButton24);
            this.kryptonPanel22.Controls.Add(this.lbFrom);
            this.kryptonPanel22.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonPanel22.Location = new System.Drawing.Point(253, 0);
            this.kryptonPanel22.Name = "kryptonPanel22";
            this.kryptonPanel22.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlAlternate;
            this.kryptonPanel22.Size = new System.Drawing.Size(300, 61);
            this.kryptonPanel22.TabIndex = 68;
            this.kryptonPanel22.Tag = "3";
            // 
            // lbTo
            // 
            this.lbTo.Location = new System.Drawing.Point(128, 12);
            this.lbTo.Name = "lbTo";
            this.lbTo.Size = new System.Drawing.Size(57, 36);
            this.lbTo.TabIndex = 59;
            this.lbTo.Values.Text = "по\r\n(включ.)";
            // 
            // dateChangeButton17
            // 
            this.dateChangeButton17.DateControl = this.dtp2;
            this.dateChangeButton17.DateOperation = PelleLia.DateOper.AddMonth;
            this.dateChangeButton17.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton17.Location = new System.Drawing.Point(270, 34);
            this.dateChangeButton17.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton17.Name = "dateChangeButton17";
            this.dateChangeButton17.Size = new System.Drawing.Size(25, 15);
            this.dateChangeButton17.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton17.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton17.TabIndex = 63;
            this.dateChangeButton17.Values.Text = "+M";
            // 
            // dtp2
            // 
            this.dtp2.CalendarTodayDate = new System.DateTime(2012, 8, 23, 0, 0, 0, 0);
            this.dtp2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp2.Location = new System.Drawing.Point(191, 11);
            this.dtp2.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dtp2.Name = "dtp2";
            this.dtp2.Size = new System.Drawing.Size(103, 21);
            this.dtp2.TabIndex = 58;
            // 
            // dateChangeButton18
            // 
            this.dateChangeButton18.DateControl = this.dtp2;
            this.dateChangeButton18.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton18.Location = new System.Drawing.Point(244, 34);
            this.dateChangeButton18.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton18.Name = "dateChangeButton18";
            this.dateChangeButton18.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton18.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton18.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton18.TabIndex = 62;
            this.dateChangeButton18.Values.Text = "+1";
            // 
            // dateChangeButton19
            // 
            this.dateChangeButton19.DateControl = this.dtp2;
            this.dateChangeButton19.DateOperation = PelleLia.DateOper.DelDay;
            this.dateChangeButton19.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton19.Location = new System.Drawing.Point(218, 34);
            this.dateChangeButton19.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton19.Name = "dateChangeButton19";
            this.dateChangeButton19.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton19.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton19.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton19.TabIndex = 61;
            this.dateChangeButton19.Values.Text = "-1";
            // 
            // dateChangeButton20
            // 
            this.dateChangeButton20.DateControl = this.dtp2;
            this.dateChangeButton20.DateOperation = PelleLia.DateOper.DelMonths;
            this.dateChangeButton20.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton20.Location = new System.Drawing.Point(192, 34);
            this.dateChangeButton20.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton20.Name = "dateChangeButton20";
            this.dateChangeButton20.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton20.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton20.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton20.TabIndex = 60;
            this.dateChangeButton20.Values.Text = "-M";
            // 
            // dateChangeButton21
            // 
            this.dateChangeButton21.DateControl = this.dtp1;
            this.dateChangeButton21.DateOperation = PelleLia.DateOper.AddMonth;
            this.dateChangeButton21.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton21.Location = new System.Drawing.Point(99, 33);
            this.dateChangeButton21.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton21.Name = "dateChangeButton21";
            this.dateChangeButton21.Size = new System.Drawing.Size(25, 15);
            this.dateChangeButton21.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton21.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton21.TabIndex = 57;
            this.dateChangeButton21.Values.Text = "+M";
            // 
            // dtp1
            // 
            this.dtp1.CalendarTodayDate = new System.DateTime(2012, 8, 23, 0, 0, 0, 0);
            this.dtp1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtp1.Location = new System.Drawing.Point(20, 11);
            this.dtp1.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dtp1.Name = "dtp1";
            this.dtp1.Size = new System.Drawing.Size(103, 21);
            this.dtp1.TabIndex = 52;
            // 
            // dateChangeButton22
            // 
            this.dateChangeButton22.DateControl = this.dtp1;
            this.dateChangeButton22.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton22.Location = new System.Drawing.Point(73, 33);
            this.dateChangeButton22.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton22.Name = "dateChangeButton22";
            this.dateChangeButton22.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton22.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton22.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton22.TabIndex = 56;
            this.dateChangeButton22.Values.Text = "+1";
            // 
            // dateChangeButton23
            // 
            this.dateChangeButton23.DateControl = this.dtp1;
            this.dateChangeButton23.DateOperation = PelleLia.DateOper.DelDay;
            this.dateChangeButton23.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton23.Location = new System.Drawing.Point(47, 33);
            this.dateChangeButton23.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton23.Name = "dateChangeButton23";
            this.dateChangeButton23.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton23.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton23.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton23.TabIndex = 55;
            this.dateChangeButton23.Values.Text = "-1";
            // 
            // dateChangeButton24
            // 
            this.dateChangeButton24.DateControl = this.dtp1;
            this.dateChangeButton24.DateOperation = PelleLia.DateOper.DelMonths;
            this.dateChangeButton24.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton24.Location = new System.Drawing.Point(21, 33);
            this.dateChangeButton24.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton24.Name = "dateChangeButton24";
            this.dateChangeButton24.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton24.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton24.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton24.TabIndex = 54;
            this.dateChangeButton24.Values.Text = "-M";
            // 
            // lbFrom
            // 
            this.lbFrom.Location = new System.Drawing.Point(1, 12);
            this.lbFrom.Name = "lbFrom";
            this.lbFrom.Size = new System.Drawing.Size(18, 20);
            this.lbFrom.TabIndex = 53;
            this.lbFrom.Values.Text = "C";
            // 
            // btTransfer
            // 
            this.btTransfer.Enabled = false;
            this.btTransfer.Location = new System.Drawing.Point(576, 16);
            this.btTransfer.Name = "btTransfer";
            this.btTransfer.Size = new System.Drawing.Size(137, 28);
            this.btTransfer.TabIndex = 66;
            this.btTransfer.Values.Text = "Перенести";
            this.btTransfer.Click += new System.EventHandler(this.btTransfer_Click);
            // 
            // panSType
            // 
            this.panSType.Controls.Add(this.cbSTypeFrom);
            this.panSType.Controls.Add(this.cbSTypeTo);
            this.panSType.Controls.Add(this.lbFrom1);
            this.panSType.Controls.Add(this.lbTo1);
            this.panSType.Dock = System.Windows.Forms.DockStyle.Left;
            this.panSType.Location = new System.Drawing.Point(0, 0);
            this.panSType.Name = "panSType";
            this.panSType.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlAlternate;
            this.panSType.Size = new System.Drawing.Size(253, 61);
            this.panSType.TabIndex = 63;
            this.panSType.Tag = "3";
            // 
            // cbSTypeFrom
            // 
            this.cbSTypeFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSTypeFrom.DropDownWidth = 157;
            this.cbSTypeFrom.Items.AddRange(new object[] {
            "Без округления",
            "К ближайшему целому",
            "К меньшему",
            "К меньшему с переносом",
            "Перенос остатка (мат округ.)",
            "Перенос ост.(транзит.мат.округ.)",
            "Инвертные группы (перенос+мо )",
            "Перенос ост.(т.м.о. в рамках дня)"});
            this.cbSTypeFrom.Location = new System.Drawing.Point(55, 10);
            this.cbSTypeFrom.Name = "cbSTypeFrom";
            this.cbSTypeFrom.Size = new System.Drawing.Size(181, 21);
            this.cbSTypeFrom.TabIndex = 12;
            this.cbSTypeFrom.SelectedIndexChanged += new System.EventHandler(this.cbSTypeFrom_SelectedIndexChanged);
            // 
            // cbSTypeTo
            // 
            this.cbSTypeTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSTypeTo.DropDownWidth = 157;
            this.cbSTypeTo.Items.AddRange(new object[] {
            "Без округления",
            "К ближайшему целому",
            "К меньшему",
            "К меньшему с переносом",
            "Перенос остатка (мат округ.)",
            "Перенос ост.(транзит.мат.округ.)",
            "Инвертные группы (перенос+мо )",
            "Перенос ост.(т.м.о. в рамках дня)"});
            this.cbSTypeTo.Location = new System.Drawing.Point(55, 35);
            this.cbSTypeTo.Name = "cbSTypeTo";
            this.cbSTypeTo.Size = new System.Drawing.Size(181, 21);
            this.cbSTypeTo.TabIndex = 11;
            this.cbSTypeTo.SelectedIndexChanged += new System.EventHandler(this.cbSTypeFrom_SelectedIndexChanged);
            // 
            // lbFrom1
            // 
            this.lbFrom1.AutoSize = false;
            this.lbFrom1.Location = new System.Drawing.Point(7, 10);
            this.lbFrom1.Name = "lbFrom1";
            this.lbFrom1.Size = new System.Drawing.Size(40, 20);
            this.lbFrom1.TabIndex = 0;
            this.lbFrom1.Values.Text = "из";
            // 
            // lbTo1
            // 
            this.lbTo1.AutoSize = false;
            this.lbTo1.Location = new System.Drawing.Point(7, 36);
            this.lbTo1.Name = "lbTo1";
            this.lbTo1.Size = new System.Drawing.Size(40, 20);
            this.lbTo1.TabIndex = 1;
            this.lbTo1.Values.Text = "в";
            // 
            // panSelDateAuto
            // 
            this.panSelDateAuto.Controls.Add(this.btFCopy);
            this.panSelDateAuto.Controls.Add(this.grbSourceTypePokaz);
            this.panSelDateAuto.Controls.Add(this.grbDigitsPokaz);
            this.panSelDateAuto.Controls.Add(this.dateChangeButton13);
            this.panSelDateAuto.Controls.Add(this.dateChangeButton14);
            this.panSelDateAuto.Controls.Add(this.dateChangeButton15);
            this.panSelDateAuto.Controls.Add(this.dtAuto);
            this.panSelDateAuto.Controls.Add(this.dateChangeButton16);
            this.panSelDateAuto.Controls.Add(this.panAuto);
            this.panSelDateAuto.Controls.Add(this.btPostAutoread);
            this.panSelDateAuto.Controls.Add(this.cbbFillParam);
            this.panSelDateAuto.Controls.Add(this.cbbFillType);
            this.panSelDateAuto.Controls.Add(this.chbFixData);
            this.panSelDateAuto.Controls.Add(this.cbUseZone);
            this.panSelDateAuto.Controls.Add(this.cbAutoFill);
            this.panSelDateAuto.Controls.Add(this.labdtSut1);
            this.panSelDateAuto.Dock = System.Windows.Forms.DockStyle.Top;
            this.panSelDateAuto.Location = new System.Drawing.Point(0, 0);
            this.panSelDateAuto.Name = "panSelDateAuto";
            this.panSelDateAuto.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlGroupBox;
            this.panSelDateAuto.Size = new System.Drawing.Size(1134, 60);
            this.panSelDateAuto.TabIndex = 3;
            // 
            // btFCopy
            // 
            this.btFCopy.Dock = System.Windows.Forms.DockStyle.Right;
            this.btFCopy.Location = new System.Drawing.Point(1109, 0);
            this.btFCopy.Name = "btFCopy";
            this.btFCopy.Orientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
            this.btFCopy.Size = new System.Drawing.Size(25, 60);
            this.btFCopy.TabIndex = 99;
            this.btFCopy.Values.Text = ">>";
            this.btFCopy.Click += new System.EventHandler(this.btFCopy_Click);
            // 
            // grbSourceTypePokaz
            // 
            this.grbSourceTypePokaz.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlGroupBox;
            this.grbSourceTypePokaz.Location = new System.Drawing.Point(681, 1);
            this.grbSourceTypePokaz.Margin = new Padding(0);
            this.grbSourceTypePokaz.Name = "grbSourceTypePokaz";
            // 
            // grbSourceTypePokaz.Panel
            // 
            this.grbSourceTypePokaz.Panel.Controls.Add(this.cbbSourceTypePokaz);
            this.grbSourceTypePokaz.Size = new System.Drawing.Size(131, 54);
            this.grbSourceTypePokaz.TabIndex = 98;
            this.grbSourceTypePokaz.Values.Heading = "Источник данных";
            // 
            // cbbSourceTypePokaz
            // 
            this.cbbSourceTypePokaz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbSourceTypePokaz.DropDownWidth = 157;
            this.cbbSourceTypePokaz.Items.AddRange(new object[] {
            "Без округления",
            "К ближайшему целому",
            "К меньшему",
            "К меньшему с переносом",
            "Перенос остатка (мат округ.)",
            "Перенос ост.(транзит.мат.округ.)",
            "Инвертные группы (перенос+мо )",
            "Перенос ост.(т.м.о. в рамках дня)"});
            this.cbbSourceTypePokaz.Location = new System.Drawing.Point(2, 4);
            this.cbbSourceTypePokaz.Name = "cbbSourceTypePokaz";
            this.cbbSourceTypePokaz.Size = new System.Drawing.Size(124, 21);
            this.cbbSourceTypePokaz.TabIndex = 10;
            this.cbbSourceTypePokaz.SelectedIndexChanged += new System.EventHandler(this.cbbSourceTypePokaz_SelectedIndexChanged);
            // 
            // grbDigitsPokaz
            // 
            this.grbDigitsPokaz.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlGroupBox;
            this.grbDigitsPokaz.Location = new System.Drawing.Point(314, 1);
            this.grbDigitsPokaz.Name = "grbDigitsPokaz";
            // 
            // grbDigitsPokaz.Panel
            // 
            this.grbDigitsPokaz.Panel.Controls.Add(this.kryptonLabel13);
            this.grbDigitsPokaz.Panel.Controls.Add(this.uDigitsPokaz);
            this.grbDigitsPokaz.Size = new System.Drawing.Size(73, 54);
            this.grbDigitsPokaz.TabIndex = 97;
            this.grbDigitsPokaz.Values.Heading = "Точність";
            // 
            // kryptonLabel13
            // 
            this.kryptonLabel13.Location = new System.Drawing.Point(42, 4);
            this.kryptonLabel13.Name = "kryptonLabel13";
            this.kryptonLabel13.Size = new System.Drawing.Size(26, 20);
            this.kryptonLabel13.TabIndex = 2;
            this.kryptonLabel13.Values.Text = "зн.";
            // 
            // uDigitsPokaz
            // 
            this.uDigitsPokaz.Location = new System.Drawing.Point(3, 4);
            this.uDigitsPokaz.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.uDigitsPokaz.Name = "uDigitsPokaz";
            this.uDigitsPokaz.Size = new System.Drawing.Size(37, 22);
            this.uDigitsPokaz.TabIndex = 1;
            this.uDigitsPokaz.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            // 
            // dateChangeButton13
            // 
            this.dateChangeButton13.DateControl = this.dtAuto;
            this.dateChangeButton13.DateOperation = PelleLia.DateOper.AddMonth;
            this.dateChangeButton13.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton13.Location = new System.Drawing.Point(141, 32);
            this.dateChangeButton13.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton13.Name = "dateChangeButton13";
            this.dateChangeButton13.Size = new System.Drawing.Size(25, 15);
            this.dateChangeButton13.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton13.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton13.TabIndex = 68;
            this.dateChangeButton13.Values.Text = "+M";
            // 
            // dtAuto
            // 
            this.dtAuto.CalendarTodayDate = new System.DateTime(2012, 8, 23, 0, 0, 0, 0);
            this.dtAuto.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtAuto.Location = new System.Drawing.Point(66, 10);
            this.dtAuto.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dtAuto.Name = "dtAuto";
            this.dtAuto.Size = new System.Drawing.Size(99, 21);
            this.dtAuto.TabIndex = 64;
            this.dtAuto.ValueChanged += new System.EventHandler(this.dt_ValueChanged);
            // 
            // dateChangeButton14
            // 
            this.dateChangeButton14.DateControl = this.dtAuto;
            this.dateChangeButton14.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton14.Location = new System.Drawing.Point(115, 32);
            this.dateChangeButton14.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton14.Name = "dateChangeButton14";
            this.dateChangeButton14.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton14.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton14.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton14.TabIndex = 67;
            this.dateChangeButton14.Values.Text = "+1";
            // 
            // dateChangeButton15
            // 
            this.dateChangeButton15.DateControl = this.dtAuto;
            this.dateChangeButton15.DateOperation = PelleLia.DateOper.DelDay;
            this.dateChangeButton15.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton15.Location = new System.Drawing.Point(89, 32);
            this.dateChangeButton15.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton15.Name = "dateChangeButton15";
            this.dateChangeButton15.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton15.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton15.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton15.TabIndex = 66;
            this.dateChangeButton15.Values.Text = "-1";
            // 
            // dateChangeButton16
            // 
            this.dateChangeButton16.DateControl = this.dtAuto;
            this.dateChangeButton16.DateOperation = PelleLia.DateOper.DelMonths;
            this.dateChangeButton16.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton16.Location = new System.Drawing.Point(63, 32);
            this.dateChangeButton16.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton16.Name = "dateChangeButton16";
            this.dateChangeButton16.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton16.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton16.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton16.TabIndex = 65;
            this.dateChangeButton16.Values.Text = "-M";
            // 
            // panAuto
            // 
            this.panAuto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panAuto.Controls.Add(this.btnDownloadTemplateAuto);
            this.panAuto.Controls.Add(this.btnImportAutoread);
            this.panAuto.Location = new System.Drawing.Point(1012, 6);
            this.panAuto.Name = "panAuto";
            this.panAuto.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlAlternate;
            this.panAuto.Size = new System.Drawing.Size(82, 49);
            this.panAuto.TabIndex = 63;
            this.panAuto.Tag = "3";
            // 
            // btnDownloadTemplateAuto
            // 
            this.btnDownloadTemplateAuto.Location = new System.Drawing.Point(44, 5);
            this.btnDownloadTemplateAuto.Name = "btnDownloadTemplateAuto";
            this.btnDownloadTemplateAuto.Size = new System.Drawing.Size(36, 39);
            this.btnDownloadTemplateAuto.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("btnDownloadTemplateAuto.StateCommon.Back.Image")));
            this.btnDownloadTemplateAuto.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.btnDownloadTemplateAuto.TabIndex = 61;
            this.btnDownloadTemplateAuto.Values.Text = "";
            this.btnDownloadTemplateAuto.Click += new System.EventHandler(this.btnDownloadTemplateAuto_Click);
            // 
            // btnImportAutoread
            // 
            this.btnImportAutoread.Location = new System.Drawing.Point(2, 5);
            this.btnImportAutoread.Name = "btnImportAutoread";
            this.btnImportAutoread.Size = new System.Drawing.Size(36, 39);
            this.btnImportAutoread.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("btnImportAutoread.StateCommon.Back.Image")));
            this.btnImportAutoread.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.btnImportAutoread.TabIndex = 60;
            this.btnImportAutoread.Values.Text = "";
            this.btnImportAutoread.Click += new System.EventHandler(this.btnImportAutoread_Click);
            // 
            // btPostAutoread
            // 
            this.btPostAutoread.Enabled = false;
            this.btPostAutoread.Location = new System.Drawing.Point(393, 10);
            this.btPostAutoread.Name = "btPostAutoread";
            this.btPostAutoread.Size = new System.Drawing.Size(102, 35);
            this.btPostAutoread.TabIndex = 45;
            this.btPostAutoread.Values.Image = global::ARM.Properties.Resources.Save24;
            this.btPostAutoread.Values.Text = "Сохранить";
            this.btPostAutoread.Click += new System.EventHandler(this.btPostAutoread_Click);
            // 
            // cbbFillParam
            // 
            this.cbbFillParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFillParam.DropDownWidth = 154;
            this.cbbFillParam.Location = new System.Drawing.Point(501, 31);
            this.cbbFillParam.Name = "cbbFillParam";
            this.cbbFillParam.Size = new System.Drawing.Size(175, 21);
            this.cbbFillParam.TabIndex = 62;
            this.cbbFillParam.Visible = false;
            // 
            // cbbFillType
            // 
            this.cbbFillType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbFillType.DropDownWidth = 250;
            this.cbbFillType.Items.AddRange(new object[] {
            "Равномерно",
            "Коэффициенты ПНТ",
            "Контрольная дата"});
            this.cbbFillType.Location = new System.Drawing.Point(501, 6);
            this.cbbFillType.Name = "cbbFillType";
            this.cbbFillType.Size = new System.Drawing.Size(175, 21);
            this.cbbFillType.TabIndex = 61;
            this.cbbFillType.Text = "Равномерно";
            this.cbbFillType.SelectedIndexChanged += new System.EventHandler(this.CbbFillType_SelectedIndexChanged);
            // 
            // chbFixData
            // 
            this.chbFixData.Location = new System.Drawing.Point(169, 37);
            this.chbFixData.Name = "chbFixData";
            this.chbFixData.Size = new System.Drawing.Size(143, 20);
            this.chbFixData.TabIndex = 48;
            this.chbFixData.Values.Text = "Фиксировать данные";
            // 
            // cbUseZone
            // 
            this.cbUseZone.Location = new System.Drawing.Point(169, 21);
            this.cbUseZone.Name = "cbUseZone";
            this.cbUseZone.Size = new System.Drawing.Size(96, 20);
            this.cbUseZone.TabIndex = 47;
            this.cbUseZone.Values.Text = "Зонный учет";
            this.cbUseZone.CheckedChanged += new System.EventHandler(this.cbUseZone_CheckedChanged);
            // 
            // cbAutoFill
            // 
            this.cbAutoFill.Location = new System.Drawing.Point(169, 5);
            this.cbAutoFill.Name = "cbAutoFill";
            this.cbAutoFill.Size = new System.Drawing.Size(139, 20);
            this.cbAutoFill.TabIndex = 46;
            this.cbAutoFill.Values.Text = "Пересчитать график";
            this.cbAutoFill.CheckedChanged += new System.EventHandler(this.cbAutoFill_CheckedChanged);
            // 
            // labdtSut1
            // 
            this.labdtSut1.Location = new System.Drawing.Point(9, 11);
            this.labdtSut1.Name = "labdtSut1";
            this.labdtSut1.Size = new System.Drawing.Size(53, 20);
            this.labdtSut1.TabIndex = 38;
            this.labdtSut1.Values.Text = "На дату";
            // 
            // tabGr
            // 
            this.tabGr.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabGr.Controls.Add(this.gridGr);
            this.tabGr.Controls.Add(this.panFCorrect);
            this.tabGr.Controls.Add(this.panSelDateGr);
            this.tabGr.Flags = 65534;
            this.tabGr.LastVisibleSet = true;
            this.tabGr.Margin = new System.Windows.Forms.Padding(0);
            this.tabGr.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabGr.Name = "tabGr";
            this.tabGr.Size = new System.Drawing.Size(1134, 380);
            this.tabGr.Text = "Часовой график";
            this.tabGr.ToolTipTitle = "Page ToolTip";
            this.tabGr.UniqueName = "246EB467ED29498A85AEEB1C39DEC099";
            // 
            // gridGr
            // 
            this.gridGr.AllowUserToAddRows = false;
            this.gridGr.AllowUserToDeleteRows = false;
            this.gridGr.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.gridGr.ColumnHeadersHeight = 24;
            this.gridGr.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.edFider,
            this.edPotr,
            this.ed1,
            this.ed2,
            this.ed3,
            this.ed4,
            this.ed5,
            this.ed6,
            this.ed7,
            this.ed8,
            this.ed9,
            this.ed10,
            this.ed11,
            this.ed12,
            this.ed13,
            this.ed14,
            this.ed15,
            this.ed16,
            this.ed17,
            this.ed18,
            this.ed19,
            this.ed20,
            this.ed21,
            this.ed22,
            this.ed23,
            this.ed24,
            this.ed25,
            this.edFid_gr,
            this.rcode_gr,
            this.koef60});
            this.gridGr.ContextMenuStrip = this.cmsGrid;
            this.gridGr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGr.Location = new System.Drawing.Point(0, 145);
            this.gridGr.Name = "gridGr";
            this.gridGr.RowHeadersWidth = 10;
            this.gridGr.Size = new System.Drawing.Size(1134, 235);
            this.gridGr.TabIndex = 5;
            this.gridGr.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridGr_CellBeginEdit);
            this.gridGr.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridGr_CellEndEdit);
            this.gridGr.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridAuto_CellFormatting);
            this.gridGr.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridGr_KeyUp);
            this.gridGr.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grid_MouseDown);
            // 
            // edFider
            // 
            this.edFider.Frozen = true;
            this.edFider.HeaderText = "Точка учета";
            this.edFider.MaxInputLength = 255;
            this.edFider.MinimumWidth = 6;
            this.edFider.Name = "edFider";
            this.edFider.ReadOnly = true;
            this.edFider.Width = 101;
            // 
            // edPotr
            // 
            this.edPotr.Frozen = true;
            this.edPotr.HeaderText = "Потребление";
            this.edPotr.MinimumWidth = 6;
            this.edPotr.Name = "edPotr";
            this.edPotr.ReadOnly = true;
            this.edPotr.Width = 110;
            // 
            // ed1
            // 
            this.ed1.HeaderText = "00:00-01:00";
            this.ed1.MaxInputLength = 20;
            this.ed1.MinimumWidth = 6;
            this.ed1.Name = "ed1";
            this.ed1.Width = 95;
            // 
            // ed2
            // 
            this.ed2.HeaderText = "01:00-02:00";
            this.ed2.MaxInputLength = 20;
            this.ed2.MinimumWidth = 6;
            this.ed2.Name = "ed2";
            this.ed2.Width = 95;
            // 
            // ed3
            // 
            this.ed3.HeaderText = "02:00-03:00";
            this.ed3.MaxInputLength = 20;
            this.ed3.MinimumWidth = 6;
            this.ed3.Name = "ed3";
            this.ed3.Width = 95;
            // 
            // ed4
            // 
            this.ed4.HeaderText = "03:00-04:00";
            this.ed4.MaxInputLength = 20;
            this.ed4.MinimumWidth = 6;
            this.ed4.Name = "ed4";
            this.ed4.Width = 95;
            // 
            // ed5
            // 
            this.ed5.HeaderText = "04:00-05:00";
            this.ed5.MaxInputLength = 20;
        }

        #endregion
    }
}
