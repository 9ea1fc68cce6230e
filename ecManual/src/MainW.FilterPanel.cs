/*
 * Sets up the filter and accounting-scheme header groups, the control date with its day and month
 * step buttons, the status strip and the node context menu, then ends initialization and resumes
 * layout.
 */
using ComponentFactory.Krypton.Toolkit;
using ElgamaDC;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Npgsql;
using NpgsqlTypes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace ARM
{
    #region MainW

    public partial class MainW : Form
    {

        #region InitializeComponent

        /// <summary>
        /// The EndInit and ResumeLayout calls stay last, after every property is set, so the
        /// controls finish initializing and lay out with their final values.
        /// </summary>
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainW));
            this.panel3.TabIndex = 4;
            this.label2.Location = new System.Drawing.Point(258, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 20);
            this.label2.TabIndex = 3;
            this.label2.Values.Text = "Авт. ввод";
            this.panel2.BackColor = System.Drawing.Color.YellowGreen;
            this.panel2.Location = new System.Drawing.Point(239, 6);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(13, 11);
            this.panel2.TabIndex = 2;
            this.label1.Location = new System.Drawing.Point(130, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 20);
            this.label1.TabIndex = 1;
            this.label1.Values.Text = "Ручной ввод";
            this.panel1.BackColor = System.Drawing.Color.Yellow;
            this.panel1.Location = new System.Drawing.Point(112, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(12, 11);
            this.panel1.TabIndex = 0;
            this.HGFilter.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.BTShowFilter});
            this.HGFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.HGFilter.HeaderVisibleSecondary = false;
            this.HGFilter.Location = new System.Drawing.Point(3, 55);
            this.HGFilter.Name = "HGFilter";
            //
            // HGFilter.Panel
            //
            this.HGFilter.Panel.Controls.Add(this.kryptonPanel12);
            this.HGFilter.Size = new System.Drawing.Size(175, 86);
            this.HGFilter.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.HGFilter.TabIndex = 7;
            this.HGFilter.ValuesPrimary.Description = "Нет инф.";
            this.HGFilter.ValuesPrimary.Heading = "Фильтрация";
            this.HGFilter.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("HGFilter.ValuesPrimary.Image")));
            this.HGFilter.ValuesSecondary.Description = "Нет инф.";
            this.BTShowFilter.ExtraText = "Нет инф.";
            this.BTShowFilter.Text = "Нет инф.";
            this.BTShowFilter.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.BTShowFilter.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            //
            // kryptonPanel12
            //
            this.kryptonPanel12.Controls.Add(this.kryptonPanel14);
            this.kryptonPanel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel12.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel12.Name = "kryptonPanel12";
            this.kryptonPanel12.Size = new System.Drawing.Size(173, 57);
            this.kryptonPanel12.TabIndex = 0;
            //
            // kryptonPanel14
            //
            this.kryptonPanel14.Controls.Add(this.btnApplyFilter);
            this.kryptonPanel14.Controls.Add(this.kryptonPanel16);
            this.kryptonPanel14.Controls.Add(this.btnCleanFilter);
            this.kryptonPanel14.Controls.Add(this.kryptonPanel15);
            this.kryptonPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel14.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel14.Name = "kryptonPanel14";
            this.kryptonPanel14.Padding = new System.Windows.Forms.Padding(5);
            this.kryptonPanel14.Size = new System.Drawing.Size(173, 57);
            this.kryptonPanel14.TabIndex = 32;
            this.btnApplyFilter.Location = new System.Drawing.Point(5, 33);
            this.btnApplyFilter.Name = "btnApplyFilter";
            this.btnApplyFilter.Size = new System.Drawing.Size(72, 25);
            this.btnApplyFilter.TabIndex = 33;
            this.btnApplyFilter.Values.ExtraText = "Нет инф.";
            this.btnApplyFilter.Values.Text = "Применить";
            this.kryptonPanel16.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonPanel16.Controls.Add(this.CBFields);
            this.kryptonPanel16.Location = new System.Drawing.Point(81, 4);
            this.kryptonPanel16.Name = "kryptonPanel16";
            this.kryptonPanel16.Padding = new System.Windows.Forms.Padding(1);
            this.kryptonPanel16.Size = new System.Drawing.Size(87, 24);
            this.kryptonPanel16.TabIndex = 31;
            //
            // CBFields
            //
            this.CBFields.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CBFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBFields.DropDownWidth = 73;
            this.CBFields.Location = new System.Drawing.Point(1, 1);
            this.CBFields.Name = "CBFields";
            this.CBFields.Size = new System.Drawing.Size(85, 21);
            this.CBFields.TabIndex = 35;
            this.btnCleanFilter.Location = new System.Drawing.Point(5, 4);
            this.btnCleanFilter.Name = "btnCleanFilter";
            this.btnCleanFilter.Size = new System.Drawing.Size(72, 25);
            this.btnCleanFilter.TabIndex = 32;
            this.btnCleanFilter.Values.ExtraText = "Нет инф.";
            this.btnCleanFilter.Values.Text = "Очистить";
            this.kryptonPanel15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonPanel15.Controls.Add(this.EDVal);
            this.kryptonPanel15.Controls.Add(this.CBCond);
            this.kryptonPanel15.Location = new System.Drawing.Point(81, 34);
            this.kryptonPanel15.Name = "kryptonPanel15";
            this.kryptonPanel15.Padding = new System.Windows.Forms.Padding(1);
            this.kryptonPanel15.Size = new System.Drawing.Size(87, 24);
            this.kryptonPanel15.TabIndex = 33;
            //
            // EDVal
            //
            this.EDVal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EDVal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EDVal.DropDownWidth = 5;
            this.EDVal.Location = new System.Drawing.Point(69, 1);
            this.EDVal.Name = "EDVal";
            this.EDVal.Size = new System.Drawing.Size(17, 21);
            this.EDVal.TabIndex = 35;
            //
            // CBCond
            //
            this.CBCond.Dock = System.Windows.Forms.DockStyle.Left;
            this.CBCond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBCond.DropDownWidth = 68;
            this.CBCond.Items.AddRange(new object[] {
            "=",
            "<",
            ">",
            "<=",
            ">=",
            "<>",
            "КАК",
            "ПУСТО"});
            this.CBCond.Location = new System.Drawing.Point(1, 1);
            this.CBCond.MaxDropDownItems = 10;
            this.CBCond.Name = "CBCond";
            this.CBCond.Size = new System.Drawing.Size(68, 21);
            this.CBCond.TabIndex = 34;
            this.HGTRee.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btShowTree});
            this.HGTRee.Dock = System.Windows.Forms.DockStyle.Top;
            this.HGTRee.HeaderVisibleSecondary = false;
            this.HGTRee.Location = new System.Drawing.Point(3, 3);
            this.HGTRee.Name = "HGTRee";
            //
            // HGTRee.Panel
            //
            this.HGTRee.Panel.Controls.Add(this.kryptonPanel13);
            this.HGTRee.Size = new System.Drawing.Size(175, 52);
            this.HGTRee.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.HGTRee.TabIndex = 6;
            this.HGTRee.ValuesPrimary.Description = "Нет инф.";
            this.HGTRee.ValuesPrimary.Heading = "Схема учета";
            this.HGTRee.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("HGTRee.ValuesPrimary.Image")));
            this.HGTRee.ValuesSecondary.Description = "Нет инф.";
            this.btShowTree.ExtraText = "Нет инф.";
            this.btShowTree.Text = "Нет инф.";
            this.btShowTree.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.btShowTree.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            //
            // kryptonPanel13
            //
            this.kryptonPanel13.Controls.Add(this.CBTree);
            this.kryptonPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel13.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel13.Name = "kryptonPanel13";
            this.kryptonPanel13.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.kryptonPanel13.Size = new System.Drawing.Size(173, 23);
            this.kryptonPanel13.TabIndex = 0;
            //
            // CBTree
            //
            this.CBTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CBTree.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBTree.DropDownWidth = 73;
            this.CBTree.Location = new System.Drawing.Point(5, 3);
            this.CBTree.Name = "CBTree";
            this.CBTree.Size = new System.Drawing.Size(163, 21);
            this.CBTree.TabIndex = 37;
            this.kryptonHeaderGroup1.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.buttonSpecHeaderGroup1});
            this.kryptonHeaderGroup1.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonHeaderGroup1.HeaderVisibleSecondary = false;
            this.kryptonHeaderGroup1.Location = new System.Drawing.Point(3, 55);
            this.kryptonHeaderGroup1.Name = "kryptonHeaderGroup1";
            //
            // kryptonHeaderGroup1.Panel
            //
            this.kryptonHeaderGroup1.Panel.Controls.Add(this.kryptonPanel1);
            this.kryptonHeaderGroup1.Size = new System.Drawing.Size(175, 86);
            this.kryptonHeaderGroup1.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kryptonHeaderGroup1.TabIndex = 7;
            this.kryptonHeaderGroup1.ValuesPrimary.Description = "Нет инф.";
            this.kryptonHeaderGroup1.ValuesPrimary.Heading = "Фильтрация";
            this.kryptonHeaderGroup1.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeaderGroup1.ValuesPrimary.Image")));
            this.kryptonHeaderGroup1.ValuesSecondary.Description = "Нет инф.";
            this.buttonSpecHeaderGroup1.ExtraText = "Нет инф.";
            this.buttonSpecHeaderGroup1.Text = "Нет инф.";
            this.buttonSpecHeaderGroup1.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.buttonSpecHeaderGroup1.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            //
            // kryptonPanel1
            //
            this.kryptonPanel1.Controls.Add(this.kryptonPanel2);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.Size = new System.Drawing.Size(173, 57);
            this.kryptonPanel1.TabIndex = 0;
            //
            // kryptonPanel2
            //
            this.kryptonPanel2.Controls.Add(this.kryptonButton1);
            this.kryptonPanel2.Controls.Add(this.kryptonPanel3);
            this.kryptonPanel2.Controls.Add(this.kryptonButton2);
            this.kryptonPanel2.Controls.Add(this.kryptonPanel4);
            this.kryptonPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel2.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel2.Name = "kryptonPanel2";
            this.kryptonPanel2.Padding = new System.Windows.Forms.Padding(5);
            this.kryptonPanel2.Size = new System.Drawing.Size(173, 57);
            this.kryptonPanel2.TabIndex = 32;
            this.kryptonButton1.Location = new System.Drawing.Point(5, 33);
            this.kryptonButton1.Name = "kryptonButton1";
            this.kryptonButton1.Size = new System.Drawing.Size(72, 25);
            this.kryptonButton1.TabIndex = 33;
            this.kryptonButton1.Values.ExtraText = "Нет инф.";
            this.kryptonButton1.Values.Text = "Применить";
            this.kryptonPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonPanel3.Controls.Add(this.kryptonComboBox1);
            this.kryptonPanel3.Location = new System.Drawing.Point(81, 4);
            this.kryptonPanel3.Name = "kryptonPanel3";
            this.kryptonPanel3.Padding = new System.Windows.Forms.Padding(1);
            this.kryptonPanel3.Size = new System.Drawing.Size(87, 24);
            this.kryptonPanel3.TabIndex = 31;
            //
            // kryptonComboBox1
            //
            this.kryptonComboBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kryptonComboBox1.DropDownWidth = 73;
            this.kryptonComboBox1.Location = new System.Drawing.Point(1, 1);
            this.kryptonComboBox1.Name = "kryptonComboBox1";
            this.kryptonComboBox1.Size = new System.Drawing.Size(85, 21);
            this.kryptonComboBox1.TabIndex = 35;
            this.kryptonButton2.Location = new System.Drawing.Point(5, 4);
            this.kryptonButton2.Name = "kryptonButton2";
            this.kryptonButton2.Size = new System.Drawing.Size(72, 25);
            this.kryptonButton2.TabIndex = 32;
            this.kryptonButton2.Values.ExtraText = "Нет инф.";
            this.kryptonButton2.Values.Text = "Очистить";
            this.kryptonPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.kryptonPanel4.Controls.Add(this.kryptonComboBox2);
            this.kryptonPanel4.Controls.Add(this.kryptonComboBox3);
            this.kryptonPanel4.Location = new System.Drawing.Point(81, 34);
            this.kryptonPanel4.Name = "kryptonPanel4";
            this.kryptonPanel4.Padding = new System.Windows.Forms.Padding(1);
            this.kryptonPanel4.Size = new System.Drawing.Size(87, 24);
            this.kryptonPanel4.TabIndex = 33;
            //
            // kryptonComboBox2
            //
            this.kryptonComboBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kryptonComboBox2.DropDownWidth = 5;
            this.kryptonComboBox2.Location = new System.Drawing.Point(69, 1);
            this.kryptonComboBox2.Name = "kryptonComboBox2";
            this.kryptonComboBox2.Size = new System.Drawing.Size(17, 21);
            this.kryptonComboBox2.TabIndex = 35;
            //
            // kryptonComboBox3
            //
            this.kryptonComboBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonComboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kryptonComboBox3.DropDownWidth = 68;
            this.kryptonComboBox3.Items.AddRange(new object[] {
            "=",
            "<",
            ">",
            "<=",
            ">=",
            "<>",
            "КАК",
            "ПУСТО"});
            this.kryptonComboBox3.Location = new System.Drawing.Point(1, 1);
            this.kryptonComboBox3.MaxDropDownItems = 10;
            this.kryptonComboBox3.Name = "kryptonComboBox3";
            this.kryptonComboBox3.Size = new System.Drawing.Size(68, 21);
            this.kryptonComboBox3.TabIndex = 34;
            this.kryptonHeaderGroup2.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.buttonSpecHeaderGroup2});
            this.kryptonHeaderGroup2.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonHeaderGroup2.HeaderVisibleSecondary = false;
            this.kryptonHeaderGroup2.Location = new System.Drawing.Point(3, 3);
            this.kryptonHeaderGroup2.Name = "kryptonHeaderGroup2";
            //
            // kryptonHeaderGroup2.Panel
            //
            this.kryptonHeaderGroup2.Panel.Controls.Add(this.kryptonPanel5);
            this.kryptonHeaderGroup2.Size = new System.Drawing.Size(175, 52);
            this.kryptonHeaderGroup2.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.kryptonHeaderGroup2.TabIndex = 6;
            this.kryptonHeaderGroup2.ValuesPrimary.Description = "Нет инф.";
            this.kryptonHeaderGroup2.ValuesPrimary.Heading = "Схема учета";
            this.kryptonHeaderGroup2.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeaderGroup2.ValuesPrimary.Image")));
            this.kryptonHeaderGroup2.ValuesSecondary.Description = "Нет инф.";
            this.buttonSpecHeaderGroup2.ExtraText = "Нет инф.";
            this.buttonSpecHeaderGroup2.Text = "Нет инф.";
            this.buttonSpecHeaderGroup2.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.buttonSpecHeaderGroup2.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            //
            // kryptonPanel5
            //
            this.kryptonPanel5.Controls.Add(this.kryptonComboBox4);
            this.kryptonPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel5.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel5.Name = "kryptonPanel5";
            this.kryptonPanel5.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.kryptonPanel5.Size = new System.Drawing.Size(173, 23);
            this.kryptonPanel5.TabIndex = 0;
            //
            // kryptonComboBox4
            //
            this.kryptonComboBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonComboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.kryptonComboBox4.DropDownWidth = 73;
            this.kryptonComboBox4.Location = new System.Drawing.Point(5, 3);
            this.kryptonComboBox4.Name = "kryptonComboBox4";
            this.kryptonComboBox4.Size = new System.Drawing.Size(163, 21);
            this.kryptonComboBox4.TabIndex = 37;
            this.kryptonLabel7.Location = new System.Drawing.Point(9, 7);
            this.kryptonLabel7.Name = "kryptonLabel7";
            this.kryptonLabel7.Size = new System.Drawing.Size(84, 36);
            this.kryptonLabel7.TabIndex = 50;
            this.kryptonLabel7.Values.ExtraText = "Контрольная\r\nдата";
            this.kryptonLabel7.Values.Text = "Нет инф.";
            this.dtControl.CalendarTodayDate = new System.DateTime(2012, 8, 23, 0, 0, 0, 0);
            this.dtControl.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtControl.Location = new System.Drawing.Point(93, 5);
            this.dtControl.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dtControl.Name = "dtControl";
            this.dtControl.Size = new System.Drawing.Size(99, 21);
            this.dtControl.TabIndex = 53;
            this.dataGridViewTextBoxColumn103.DataPropertyName = "idFiders";
            this.dataGridViewTextBoxColumn103.HeaderText = FID_IDX30;
            this.dataGridViewTextBoxColumn103.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn103.Name = "dataGridViewTextBoxColumn103";
            this.dataGridViewTextBoxColumn103.ReadOnly = true;
            this.dataGridViewTextBoxColumn103.Visible = false;
            this.dataGridViewTextBoxColumn103.Width = 62;
            this.dataGridViewTextBoxColumn54.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn54.DataPropertyName = "dt";
            this.dataGridViewTextBoxColumn54.HeaderText = "Дата";
            this.dataGridViewTextBoxColumn54.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn54.Name = "dataGridViewTextBoxColumn54";
            this.dataGridViewTextBoxColumn54.ReadOnly = true;
            this.dataGridViewTextBoxColumn54.Width = 125;
            this.dataGridViewTextBoxColumn53.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn53.DataPropertyName = "NameFider";
            this.dataGridViewTextBoxColumn53.HeaderText = "Точка учета";
            this.dataGridViewTextBoxColumn53.MaxInputLength = 255;
            this.dataGridViewTextBoxColumn53.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn53.Name = "dataGridViewTextBoxColumn53";
            this.dataGridViewTextBoxColumn53.ReadOnly = true;
            this.dataGridViewTextBoxColumn53.Width = 250;
            this.kryptonPanel9.Controls.Add(this.split1);
            this.kryptonPanel9.Controls.Add(this.statusStrip);
            this.kryptonPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel9.Location = new System.Drawing.Point(0, 24);
            this.kryptonPanel9.Name = "kryptonPanel9";
            this.kryptonPanel9.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.kryptonPanel9.Size = new System.Drawing.Size(1412, 457);
            this.kryptonPanel9.TabIndex = 7;
            this.statusStrip.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLab});
            this.statusStrip.Location = new System.Drawing.Point(5, 432);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
            this.statusStrip.Size = new System.Drawing.Size(1402, 22);
            this.statusStrip.TabIndex = 3;
            this.statusStrip.Text = "StatusStrip";
            this.statusLab.Name = "statusLab";
            this.statusLab.Size = new System.Drawing.Size(12, 17);
            this.statusLab.Text = "-";
            this.ofdData.RestoreDirectory = true;
            this.ofdData.Title = "Выбрать файл с данными";
            this.sfdTemplate.RestoreDirectory = true;
            this.sfdTemplate.Title = "Сохранить шаблон для загрузки данных";
            this.mnNode.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.mnNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmnRefresh});
            this.mnNode.Name = "shinaMenu";
            this.mnNode.Size = new System.Drawing.Size(129, 26);
            this.mnNode.Opening += new System.ComponentModel.CancelEventHandler(this.mnNode_Opening);
            this.pmnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("pmnRefresh.Image")));
            this.pmnRefresh.Name = "pmnRefresh";
            this.pmnRefresh.Size = new System.Drawing.Size(128, 22);
            this.pmnRefresh.Text = "Обновить";
            this.pmnRefresh.Click += new System.EventHandler(this.pmnRefresh_Click);
            this.dateChangeButton4.DateControl = this.dtControl;
            this.dateChangeButton4.DateOperation = PelleLia.DateOper.DelMonths;
            this.dateChangeButton4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton4.Location = new System.Drawing.Point(90, 27);
            this.dateChangeButton4.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton4.Name = "dateChangeButton4";
            this.dateChangeButton4.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton4.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton4.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton4.TabIndex = 54;
            this.dateChangeButton4.Values.Text = "-M";
            this.dateChangeButton3.DateControl = this.dtControl;
            this.dateChangeButton3.DateOperation = PelleLia.DateOper.DelDay;
            this.dateChangeButton3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton3.Location = new System.Drawing.Point(116, 27);
            this.dateChangeButton3.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton3.Name = "dateChangeButton3";
            this.dateChangeButton3.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton3.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton3.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton3.TabIndex = 55;
            this.dateChangeButton3.Values.Text = "-1";
            this.dateChangeButton2.DateControl = this.dtControl;
            this.dateChangeButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton2.Location = new System.Drawing.Point(142, 27);
            this.dateChangeButton2.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton2.Name = "dateChangeButton2";
            this.dateChangeButton2.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton2.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton2.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton2.TabIndex = 56;
            this.dateChangeButton2.Values.Text = "+1";
            this.dateChangeButton1.DateControl = this.dtControl;
            this.dateChangeButton1.DateOperation = PelleLia.DateOper.AddMonth;
            this.dateChangeButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton1.Location = new System.Drawing.Point(168, 27);
            this.dateChangeButton1.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton1.Name = "dateChangeButton1";
            this.dateChangeButton1.Size = new System.Drawing.Size(25, 15);
            this.dateChangeButton1.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton1.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton1.TabIndex = 57;
            this.dateChangeButton1.Values.Text = "+M";

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1412, 481);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.kryptonPanel9);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainW";
            this.Text = "ЭнергоЦентр - Система ручного ввода данных";
            this.Activated += new System.EventHandler(this.MainW_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainW_FormClosing);
            this.Load += new System.EventHandler(this.MainW_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split1.Panel1)).EndInit();
            this.split1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split1.Panel2)).EndInit();
            this.split1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split1)).EndInit();
            this.split1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TCTree)).EndInit();
            this.TCTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabManual)).EndInit();
            this.tabManual.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hgrFinder.Panel)).EndInit();
            this.hgrFinder.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hgrFinder)).EndInit();
            this.hgrFinder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel17)).EndInit();
            this.kryptonPanel17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel18)).EndInit();
            this.kryptonPanel18.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel19)).EndInit();
            this.kryptonPanel19.ResumeLayout(false);
            this.kryptonPanel19.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hgrResource.Panel)).EndInit();
            this.hgrResource.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hgrResource)).EndInit();
            this.hgrResource.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel21)).EndInit();
            this.kryptonPanel21.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbResource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGToolFider.Panel)).EndInit();
            this.HGToolFider.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HGToolFider)).EndInit();
            this.HGToolFider.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel11)).EndInit();
            this.kryptonPanel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TCData)).EndInit();
            this.TCData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabAuto)).EndInit();
            this.tabAuto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAuto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panFCopy)).EndInit();
            this.panFCopy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbCopy.Panel)).EndInit();
            this.gbCopy.Panel.ResumeLayout(false);
            this.gbCopy.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbCopy)).EndInit();
            this.gbCopy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel22)).EndInit();
            this.kryptonPanel22.ResumeLayout(false);
            this.kryptonPanel22.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panSType)).EndInit();
            this.panSType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbSTypeFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSTypeTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panSelDateAuto)).EndInit();
            this.panSelDateAuto.ResumeLayout(false);
            this.panSelDateAuto.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceTypePokaz.Panel)).EndInit();
            this.grbSourceTypePokaz.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceTypePokaz)).EndInit();
            this.grbSourceTypePokaz.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbSourceTypePokaz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grbDigitsPokaz.Panel)).EndInit();
            this.grbDigitsPokaz.Panel.ResumeLayout(false);
            this.grbDigitsPokaz.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbDigitsPokaz)).EndInit();
            this.grbDigitsPokaz.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panAuto)).EndInit();
            this.panAuto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbFillParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbFillType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabGr)).EndInit();
            this.tabGr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGr)).EndInit();
            this.cmsGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panFCorrect)).EndInit();
            this.panFCorrect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbFCorr.Panel)).EndInit();
            this.gbFCorr.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbFCorr)).EndInit();
            this.gbFCorr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel20)).EndInit();
            this.kryptonPanel20.ResumeLayout(false);
            this.kryptonPanel20.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel6)).EndInit();
            this.kryptonPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panSelDateGr)).EndInit();
            this.panSelDateGr.ResumeLayout(false);
            this.panSelDateGr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceTypeGr.Panel)).EndInit();
            this.grbSourceTypeGr.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceTypeGr)).EndInit();
            this.grbSourceTypeGr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbSourceType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panMonthGr)).EndInit();
            this.panMonthGr.ResumeLayout(false);
            this.panMonthGr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PDR)).EndInit();
            this.PDR.ResumeLayout(false);
            this.PDR.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabGr30)).EndInit();
            this.tabGr30.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGr30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel8)).EndInit();
            this.kryptonPanel8.ResumeLayout(false);
            this.kryptonPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panMonthGr30)).EndInit();
            this.panMonthGr30.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceTypeGr30.Panel)).EndInit();
            this.grbSourceTypeGr30.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceTypeGr30)).EndInit();
            this.grbSourceTypeGr30.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbSourceType30)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PDR30)).EndInit();
            this.PDR30.ResumeLayout(false);
            this.PDR30.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tcPotr)).EndInit();
            this.tcPotr.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPotr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel10)).EndInit();
            this.kryptonPanel10.ResumeLayout(false);
            this.kryptonPanel10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbDigits.Panel)).EndInit();
            this.grbDigits.Panel.ResumeLayout(false);
            this.grbDigits.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbDigits)).EndInit();
            this.grbDigits.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnTimeNOblik)).EndInit();
            this.pnTimeNOblik.ResumeLayout(false);
            this.pnTimeNOblik.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceTypeCons.Panel)).EndInit();
            this.grbSourceTypeCons.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grbSourceTypeCons)).EndInit();
            this.grbSourceTypeCons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbSourceTypeCons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panConsumption)).EndInit();
            this.panConsumption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PDRPotr)).EndInit();
            this.PDRPotr.ResumeLayout(false);
            this.PDRPotr.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbPotrFillParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPotrFillType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPrognosisFillType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabNoBalance)).EndInit();
            this.tabNoBalance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grTn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel7)).EndInit();
            this.kryptonPanel7.ResumeLayout(false);
            this.kryptonPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PDRTn)).EndInit();
            this.PDRTn.ResumeLayout(false);
            this.PDRTn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabFix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pLegend)).EndInit();
            this.pLegend.ResumeLayout(false);
            this.pLegend.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HGFilter.Panel)).EndInit();
            this.HGFilter.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HGFilter)).EndInit();
            this.HGFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel12)).EndInit();
            this.kryptonPanel12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel14)).EndInit();
            this.kryptonPanel14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel16)).EndInit();
            this.kryptonPanel16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CBFields)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel15)).EndInit();
            this.kryptonPanel15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EDVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CBCond)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HGTRee.Panel)).EndInit();
            this.HGTRee.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.HGTRee)).EndInit();
            this.HGTRee.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel13)).EndInit();
            this.kryptonPanel13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CBTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1.Panel)).EndInit();
            this.kryptonHeaderGroup1.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup1)).EndInit();
            this.kryptonHeaderGroup1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel2)).EndInit();
            this.kryptonPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel3)).EndInit();
            this.kryptonPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel4)).EndInit();
            this.kryptonPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup2.Panel)).EndInit();
            this.kryptonHeaderGroup2.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonHeaderGroup2)).EndInit();
            this.kryptonHeaderGroup2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel5)).EndInit();
            this.kryptonPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonComboBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel9)).EndInit();
            this.kryptonPanel9.ResumeLayout(false);
            this.kryptonPanel9.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.mnNode.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();


        }
        #endregion
    }
    #endregion
}
