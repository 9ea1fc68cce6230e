using System;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System.Collections.Generic;

using Newtonsoft.Json;

using ICSharpCode.SharpZipLib.Zip;

using System.Data.SqlClient;

namespace ARM
{
    public partial class MainW : Form
    {
        void InitializeComponentPart4()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainW));
            button10.TabIndex = 42;
            button10.Values.Text = "+1";
            button11.DateControl = this.dtGr30;
            button11.DateOperation = PelleLia.DateOper.DelDay;
            button11.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            button11.Location = new System.Drawing.Point(171, 32);
            button11.Margin = new System.Windows.Forms.Padding(0);
            button11.Name = "button11";
            button11.Size = new System.Drawing.Size(24, 15);
            button11.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            button11.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            button11.TabIndex = 41;
            button11.Values.Text = "-1";
            button12.DateControl = this.dtGr30;
            button12.DateOperation = PelleLia.DateOper.DelMonths;
            button12.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            button12.Location = new System.Drawing.Point(145, 32);
            button12.Margin = new System.Windows.Forms.Padding(0);
            button12.Name = "button12";
            button12.Size = new System.Drawing.Size(24, 15);
            button12.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            button12.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            button12.TabIndex = 40;
            button12.Values.Text = "-M";
            this.kryptonLabel5.Location = new System.Drawing.Point(93, 11);
            this.kryptonLabel5.Name = "kryptonLabel5";
            this.kryptonLabel5.Size = new System.Drawing.Size(53, 20);
            this.kryptonLabel5.TabIndex = 38;
            this.kryptonLabel5.Values.Text = "На дату";
            //
            // tcPotr
            //
            this.tcPotr.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tcPotr.Controls.Add(this.gridPotr);
            this.tcPotr.Controls.Add(this.kryptonPanel10);
            this.tcPotr.Flags = 65534;
            this.tcPotr.LastVisibleSet = true;
            this.tcPotr.Margin = new System.Windows.Forms.Padding(0);
            this.tcPotr.Name = "tcPotr";
            this.tcPotr.Size = new System.Drawing.Size(1134, 380);
            this.tcPotr.Text = "Потребление";
            this.tcPotr.ToolTipTitle = "Page ToolTip";
            this.tcPotr.UniqueName = "335387FB0B4B46670B9260C5DC71FA06";
            this.tcPotr.MinimumSize = new System.Drawing.Size(50, 50);
            this.gridPotr.AllowUserToAddRows = false;
            this.gridPotr.AllowUserToDeleteRows = false;
            this.gridPotr.AllowUserToOrderColumns = true;
            this.gridPotr.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridPotr.ColumnHeadersHeight = 24;
            this.gridPotr.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.edFiderPotr, this.colPotrCur, this.colPotrNew, this.edIdFid, this.edGRControlDate });
            this.gridPotr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPotr.Location = new System.Drawing.Point(0, 60);
            this.gridPotr.Name = "gridPotr";
            this.gridPotr.RowHeadersWidth = 20;
            this.gridPotr.Size = new System.Drawing.Size(1134, 320);
            this.gridPotr.TabIndex = 7;
            this.gridPotr.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridPotr_CellBeginEdit);
            this.gridPotr.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridAuto_CellFormatting);
            //
            // edFiderPotr
            //
            this.edFiderPotr.DataPropertyName = "namefider";
            this.edFiderPotr.FillWeight = 300F;
            this.edFiderPotr.HeaderText = "Точка учета";
            this.edFiderPotr.MinimumWidth = 6;
            this.edFiderPotr.Name = "edFiderPotr";
            this.edFiderPotr.ReadOnly = true;
            //
            // colPotrCur
            //
            this.colPotrCur.DataPropertyName = "val";
            this.colPotrCur.FillWeight = 200F;
            this.colPotrCur.HeaderText = "Потребление текущее (кВат(кВар)*час)";
            this.colPotrCur.MinimumWidth = 6;
            this.colPotrCur.Name = "colPotrCur";
            this.colPotrCur.ReadOnly = true;
            //
            // colPotrNew
            //
            this.colPotrNew.DataPropertyName = "new_val";
            this.colPotrNew.FillWeight = 200F;
            this.colPotrNew.HeaderText = "Потребление новое (кВат(кВар)*час)";
            this.colPotrNew.MinimumWidth = 6;
            this.colPotrNew.Name = "colPotrNew";
            //
            // edIdFid
            //
            this.edIdFid.DataPropertyName = "idFiders";
            this.edIdFid.HeaderText = "idFider";
            this.edIdFid.MinimumWidth = 6;
            this.edIdFid.Name = "edIdFid";
            this.edIdFid.ReadOnly = true;
            this.edIdFid.Visible = false;
            //
            // edGRControlDate
            //
            this.edGRControlDate.DataPropertyName = "edGRControlDate";
            this.edGRControlDate.HeaderText = "Контрольная дата";
            this.edGRControlDate.MinimumWidth = 6;
            this.edGRControlDate.Name = "edGRControlDate";
            this.edGRControlDate.Visible = false;
            //
            // kryptonPanel10
            //
            this.kryptonPanel10.Controls.Add(this.grbDigits);
            this.kryptonPanel10.Controls.Add(this.pnTimeNOblik);
            this.kryptonPanel10.Controls.Add(this.chkNedoOblik);
            this.kryptonPanel10.Controls.Add(this.grbSourceTypeCons);
            this.kryptonPanel10.Controls.Add(this.panConsumption);
            this.kryptonPanel10.Controls.Add(this.PDRPotr);
            this.kryptonPanel10.Controls.Add(this.cbbPotrFillParam);
            this.kryptonPanel10.Controls.Add(this.cbPotrFillType);
            this.kryptonPanel10.Controls.Add(this.cbPotrKoef);
            this.kryptonPanel10.Controls.Add(this.kryptonLabel8);
            this.kryptonPanel10.Controls.Add(this.dateChangeButton5);
            this.kryptonPanel10.Controls.Add(this.dateChangeButton6);
            this.kryptonPanel10.Controls.Add(this.dateChangeButton7);
            this.kryptonPanel10.Controls.Add(this.dtPotrE);
            this.kryptonPanel10.Controls.Add(this.dateChangeButton8);
            this.kryptonPanel10.Controls.Add(this.btPostPotr);
            this.kryptonPanel10.Controls.Add(this.dateChangeButton9);
            this.kryptonPanel10.Controls.Add(this.dateChangeButton10);
            this.kryptonPanel10.Controls.Add(this.dateChangeButton11);
            this.kryptonPanel10.Controls.Add(this.dtPotrB);
            this.kryptonPanel10.Controls.Add(this.dateChangeButton12);
            this.kryptonPanel10.Controls.Add(this.kryptonLabel9);
            this.kryptonPanel10.Controls.Add(this.chbFixDataPotr);
            this.kryptonPanel10.Controls.Add(this.cbPotrPrognosis);
            this.kryptonPanel10.Controls.Add(this.cbPrognosisFillType);
            this.kryptonPanel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel10.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel10.Name = "kryptonPanel10";
            this.kryptonPanel10.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelStandalone;
            this.kryptonPanel10.Size = new System.Drawing.Size(1134, 60);
            this.kryptonPanel10.TabIndex = 6;
            //
            // grbDigits
            //
            this.grbDigits.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelStandalone;
            this.grbDigits.Location = new System.Drawing.Point(871, 1);
            this.grbDigits.Margin = new System.Windows.Forms.Padding(0);
            this.grbDigits.Name = "grbDigits";
            //
            // grbDigits.Panel
            //
            this.grbDigits.Panel.Controls.Add(this.kryptonLabel12);
            this.grbDigits.Panel.Controls.Add(this.uDigits);
            this.grbDigits.Size = new System.Drawing.Size(73, 53);
            this.grbDigits.TabIndex = 96;
            this.grbDigits.Values.Heading = "Точність";
            //
            // kryptonLabel12
            //
            this.kryptonLabel12.Location = new System.Drawing.Point(44, 7);
            this.kryptonLabel12.Name = "kryptonLabel12";
            this.kryptonLabel12.Size = new System.Drawing.Size(26, 20);
            this.kryptonLabel12.TabIndex = 2;
            this.kryptonLabel12.Values.Text = "зн.";
            //
            // uDigits
            //
            this.uDigits.Location = new System.Drawing.Point(3, 4);
            this.uDigits.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            this.uDigits.Name = "uDigits";
            this.uDigits.Size = new System.Drawing.Size(37, 22);
            this.uDigits.TabIndex = 1;
            this.uDigits.Value = new decimal(new int[] { 6, 0, 0, 0 });
            //
            // pnTimeNOblik
            //
            this.pnTimeNOblik.Controls.Add(this.uEM);
            this.pnTimeNOblik.Controls.Add(this.kryptonLabel11);
            this.pnTimeNOblik.Controls.Add(this.uEH);
            this.pnTimeNOblik.Controls.Add(this.kryptonLabel10);
            this.pnTimeNOblik.Controls.Add(this.uBM);
            this.pnTimeNOblik.Controls.Add(this.kryptonLabel4);
            this.pnTimeNOblik.Controls.Add(this.uBH);
            this.pnTimeNOblik.Location = new System.Drawing.Point(681, 34);
            this.pnTimeNOblik.Name = "pnTimeNOblik";
            this.pnTimeNOblik.Size = new System.Drawing.Size(199, 22);
            this.pnTimeNOblik.TabIndex = 95;
            this.pnTimeNOblik.Visible = false;
            //
            // uEM
            //
            this.uEM.Dock = System.Windows.Forms.DockStyle.Left;
            this.uEM.Location = new System.Drawing.Point(152, 0);
            this.uEM.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.uEM.Name = "uEM";
            this.uEM.Size = new System.Drawing.Size(37, 22);
            this.uEM.TabIndex = 6;
            //
            // kryptonLabel11
            //
            this.kryptonLabel11.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonLabel11.Location = new System.Drawing.Point(139, 0);
            this.kryptonLabel11.Name = "kryptonLabel11";
            this.kryptonLabel11.Size = new System.Drawing.Size(13, 22);
            this.kryptonLabel11.TabIndex = 5;
            this.kryptonLabel11.Values.Text = ":";
            //
            // uEH
            //
            this.uEH.Dock = System.Windows.Forms.DockStyle.Left;
            this.uEH.Location = new System.Drawing.Point(102, 0);
            this.uEH.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.uEH.Name = "uEH";
            this.uEH.Size = new System.Drawing.Size(37, 22);
            this.uEH.TabIndex = 4;
            //
            // kryptonLabel10
            //
            this.kryptonLabel10.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonLabel10.Location = new System.Drawing.Point(87, 0);
            this.kryptonLabel10.Name = "kryptonLabel10";
            this.kryptonLabel10.Size = new System.Drawing.Size(15, 22);
            this.kryptonLabel10.TabIndex = 3;
            this.kryptonLabel10.Values.Text = "-";
            //
            // uBM
            //
            this.uBM.Dock = System.Windows.Forms.DockStyle.Left;
            this.uBM.Location = new System.Drawing.Point(50, 0);
            this.uBM.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.uBM.Name = "uBM";
            this.uBM.Size = new System.Drawing.Size(37, 22);
            this.uBM.TabIndex = 2;
            //
            // kryptonLabel4
            //
            this.kryptonLabel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.kryptonLabel4.Location = new System.Drawing.Point(37, 0);
            this.kryptonLabel4.Name = "kryptonLabel4";
            this.kryptonLabel4.Size = new System.Drawing.Size(13, 22);
            this.kryptonLabel4.TabIndex = 1;
            this.kryptonLabel4.Values.Text = ":";
            //
            // uBH
            //
            this.uBH.Dock = System.Windows.Forms.DockStyle.Left;
            this.uBH.Location = new System.Drawing.Point(0, 0);
            this.uBH.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.uBH.Name = "uBH";
            this.uBH.Size = new System.Drawing.Size(37, 22);
            this.uBH.TabIndex = 0;
            //
            // chkNedoOblik
            //
            this.chkNedoOblik.Location = new System.Drawing.Point(948, 37);
            this.chkNedoOblik.Name = "chkNedoOblik";
            this.chkNedoOblik.Size = new System.Drawing.Size(83, 20);
            this.chkNedoOblik.TabIndex = 94;
            this.chkNedoOblik.Values.Text = "Недооблік";
            this.chkNedoOblik.CheckedChanged += new System.EventHandler(this.chkNedoOblik_CheckedChanged);
            //
            // grbSourceTypeCons
            //
            this.grbSourceTypeCons.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelStandalone;
            this.grbSourceTypeCons.Location = new System.Drawing.Point(545, 1);
            this.grbSourceTypeCons.Margin = new System.Windows.Forms.Padding(0);
            this.grbSourceTypeCons.Name = "grbSourceTypeCons";
            //
            // grbSourceTypeCons.Panel
            //
            this.grbSourceTypeCons.Panel.Controls.Add(this.cbbSourceTypeCons);
            this.grbSourceTypeCons.Size = new System.Drawing.Size(131, 54);
            this.grbSourceTypeCons.TabIndex = 93;
            this.grbSourceTypeCons.Values.Heading = "Источник данных";
            //
            // cbbSourceTypeCons
            //
            this.cbbSourceTypeCons.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbSourceTypeCons.DropDownWidth = 157;
            this.cbbSourceTypeCons.Items.AddRange(new object[] { "Без округления", "К ближайшему целому", "К меньшему", "К меньшему с переносом", "Перенос остатка (мат округ.)", "Перенос ост.(транзит.мат.округ.)", "Инвертные группы (перенос+мо )", "Перенос ост.(т.м.о. в рамках дня)" });
            this.cbbSourceTypeCons.Location = new System.Drawing.Point(2, 4);
            this.cbbSourceTypeCons.Name = "cbbSourceTypeCons";
            this.cbbSourceTypeCons.Size = new System.Drawing.Size(124, 21);
            this.cbbSourceTypeCons.TabIndex = 10;
            this.cbbSourceTypeCons.SelectedIndexChanged += new System.EventHandler(this.dt_ValueChanged);
            //
            // panConsumption
            //
            this.panConsumption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panConsumption.Controls.Add(this.btnDownloadTemplateConsumption);
            this.panConsumption.Controls.Add(this.btnImportConsumption);
            this.panConsumption.Location = new System.Drawing.Point(1049, 6);
            this.panConsumption.Name = "panConsumption";
            this.panConsumption.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlAlternate;
            this.panConsumption.Size = new System.Drawing.Size(82, 49);
            this.panConsumption.TabIndex = 64;
            this.panConsumption.Tag = "3";
            //
            // btnDownloadTemplateConsumption
            //
            this.btnDownloadTemplateConsumption.Location = new System.Drawing.Point(44, 5);
            this.btnDownloadTemplateConsumption.Name = "btnDownloadTemplateConsumption";
            this.btnDownloadTemplateConsumption.Size = new System.Drawing.Size(36, 39);
            this.btnDownloadTemplateConsumption.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("btnDownloadTemplateConsumption.StateCommon.Back.Image")));
            this.btnDownloadTemplateConsumption.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.btnDownloadTemplateConsumption.TabIndex = 61;
            this.btnDownloadTemplateConsumption.Values.Text = "";
            this.btnDownloadTemplateConsumption.Click += new System.EventHandler(this.btnDownloadTemplateConsumption_Click);
            //
            // btnImportConsumption
            //
            this.btnImportConsumption.Location = new System.Drawing.Point(2, 5);
            this.btnImportConsumption.Name = "btnImportConsumption";
            this.btnImportConsumption.Size = new System.Drawing.Size(36, 39);
            this.btnImportConsumption.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("btnImportConsumption.StateCommon.Back.Image")));
            this.btnImportConsumption.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.btnImportConsumption.TabIndex = 60;
            this.btnImportConsumption.Values.Text = "";
            this.btnImportConsumption.Click += new System.EventHandler(this.btnImportConsumption_Click);
            //
            // PDRPotr
            //
            this.PDRPotr.Controls.Add(this.clcDrPotr);
            this.PDRPotr.Controls.Add(this.lblDRPotr);
            this.PDRPotr.Location = new System.Drawing.Point(1, 6);
            this.PDRPotr.Name = "PDRPotr";
            this.PDRPotr.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlAlternate;
            this.PDRPotr.Size = new System.Drawing.Size(88, 49);
            this.PDRPotr.TabIndex = 61;
            this.PDRPotr.Tag = "3";
            //
            // clcDrPotr
            //
            this.clcDrPotr.BackColor = System.Drawing.Color.Transparent;
            this.clcDrPotr.Location = new System.Drawing.Point(6, 13);
            this.clcDrPotr.Margin = new System.Windows.Forms.Padding(4);
            this.clcDrPotr.Name = "clcDrPotr";
            this.clcDrPotr.Size = new System.Drawing.Size(79, 37);
            this.clcDrPotr.TabIndex = 54;
            //
            // lblDRPotr
            //
            this.lblDRPotr.Location = new System.Drawing.Point(0, -3);
            this.lblDRPotr.Name = "lblDRPotr";
            this.lblDRPotr.Size = new System.Drawing.Size(53, 20);
            this.lblDRPotr.TabIndex = 53;
            this.lblDRPotr.Values.Text = "Каналы";
            //
            // cbbPotrFillParam
            //
            this.cbbPotrFillParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbPotrFillParam.DropDownWidth = 154;
            this.cbbPotrFillParam.Location = new System.Drawing.Point(680, 33);
            this.cbbPotrFillParam.Name = "cbbPotrFillParam";
            this.cbbPotrFillParam.Size = new System.Drawing.Size(175, 21);
            this.cbbPotrFillParam.TabIndex = 60;
            this.cbbPotrFillParam.Visible = false;
            //
            // cbPotrFillType
            //
            this.cbPotrFillType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPotrFillType.DropDownWidth = 250;
            this.cbPotrFillType.Items.AddRange(new object[] { "Равномерно", "Коэффициенты ПНТ", "Контрольная дата" });
            this.cbPotrFillType.Location = new System.Drawing.Point(680, 9);
            this.cbPotrFillType.Name = "cbPotrFillType";
            this.cbPotrFillType.Size = new System.Drawing.Size(175, 21);
            this.cbPotrFillType.TabIndex = 58;
            this.cbPotrFillType.Text = "Равномерно";
            this.cbPotrFillType.Visible = false;
            this.cbPotrFillType.SelectedIndexChanged += new System.EventHandler(this.CbbFillType_SelectedIndexChanged);
            //
            // cbPotrKoef
            //
            this.cbPotrKoef.Location = new System.Drawing.Point(378, 3);
            this.cbPotrKoef.Name = "cbPotrKoef";
            this.cbPotrKoef.Size = new System.Drawing.Size(163, 20);
            this.cbPotrKoef.TabIndex = 56;
            this.cbPotrKoef.Values.Text = "Учитывать коэффициент";
            this.cbPotrKoef.CheckedChanged += new System.EventHandler(this.dt_ValueChanged);
            //
            // kryptonLabel8
            //
            this.kryptonLabel8.Location = new System.Drawing.Point(214, 12);
            this.kryptonLabel8.Name = "kryptonLabel8";
            this.kryptonLabel8.Size = new System.Drawing.Size(57, 36);
            this.kryptonLabel8.TabIndex = 47;
            this.kryptonLabel8.Values.Text = "по\r\n(включ.)";
            //
            // dateChangeButton5
            //
            this.dateChangeButton5.DateControl = this.dtPotrE;
            this.dateChangeButton5.DateOperation = PelleLia.DateOper.AddMonth;
            this.dateChangeButton5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton5.Location = new System.Drawing.Point(348, 34);
            this.dateChangeButton5.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton5.Name = "dateChangeButton5";
            this.dateChangeButton5.Size = new System.Drawing.Size(25, 15);
            this.dateChangeButton5.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton5.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton5.TabIndex = 51;
            this.dateChangeButton5.Values.Text = "+M";
            //
            // dtPotrE
            //
            this.dtPotrE.CalendarTodayDate = new System.DateTime(2012, 8, 23, 0, 0, 0, 0);
            this.dtPotrE.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPotrE.Location = new System.Drawing.Point(273, 11);
            this.dtPotrE.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dtPotrE.Name = "dtPotrE";
            this.dtPotrE.Size = new System.Drawing.Size(99, 21);
            this.dtPotrE.TabIndex = 46;
            this.dtPotrE.ValueChanged += new System.EventHandler(this.dt_ValueChanged);
            //
            // dateChangeButton6
            //
            this.dateChangeButton6.DateControl = this.dtPotrE;
            this.dateChangeButton6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton6.Location = new System.Drawing.Point(322, 34);
            this.dateChangeButton6.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton6.Name = "dateChangeButton6";
            this.dateChangeButton6.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton6.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton6.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton6.TabIndex = 50;
            this.dateChangeButton6.Values.Text = "+1";
            //
            // dateChangeButton7
            //
            this.dateChangeButton7.DateControl = this.dtPotrE;
            this.dateChangeButton7.DateOperation = PelleLia.DateOper.DelDay;
            this.dateChangeButton7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton7.Location = new System.Drawing.Point(296, 34);
            this.dateChangeButton7.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton7.Name = "dateChangeButton7";
            this.dateChangeButton7.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton7.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton7.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton7.TabIndex = 49;
            this.dateChangeButton7.Values.Text = "-1";
            //
            // dateChangeButton8
            //
            this.dateChangeButton8.DateControl = this.dtPotrE;
            this.dateChangeButton8.DateOperation = PelleLia.DateOper.DelMonths;
            this.dateChangeButton8.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton8.Location = new System.Drawing.Point(270, 34);
            this.dateChangeButton8.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton8.Name = "dateChangeButton8";
            this.dateChangeButton8.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton8.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton8.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton8.TabIndex = 48;
            this.dateChangeButton8.Values.Text = "-M";
            //
            // btPostPotr
            //
            this.btPostPotr.Enabled = false;
            this.btPostPotr.Location = new System.Drawing.Point(948, 7);
            this.btPostPotr.Name = "btPostPotr";
            this.btPostPotr.Size = new System.Drawing.Size(96, 28);
            this.btPostPotr.TabIndex = 45;
            this.btPostPotr.Values.Text = "Сохранить";
            this.btPostPotr.Click += new System.EventHandler(this.btPostPotr_Click);
            //
            // dateChangeButton9
            //
            this.dateChangeButton9.DateControl = this.dtPotrB;
            this.dateChangeButton9.DateOperation = PelleLia.DateOper.AddMonth;
            this.dateChangeButton9.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton9.Location = new System.Drawing.Point(184, 33);
            this.dateChangeButton9.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton9.Name = "dateChangeButton9";
            this.dateChangeButton9.Size = new System.Drawing.Size(25, 15);
            this.dateChangeButton9.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton9.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton9.TabIndex = 43;
            this.dateChangeButton9.Values.Text = "+M";
            //
            // dtPotrB
            //
            this.dtPotrB.CalendarTodayDate = new System.DateTime(2012, 8, 23, 0, 0, 0, 0);
            this.dtPotrB.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtPotrB.Location = new System.Drawing.Point(109, 11);
            this.dtPotrB.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dtPotrB.Name = "dtPotrB";
            this.dtPotrB.Size = new System.Drawing.Size(99, 21);
            this.dtPotrB.TabIndex = 34;
            this.dtPotrB.ValueChanged += new System.EventHandler(this.dt_ValueChanged);
            //
            // dateChangeButton10
            //
            this.dateChangeButton10.DateControl = this.dtPotrB;
            this.dateChangeButton10.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton10.Location = new System.Drawing.Point(158, 33);
            this.dateChangeButton10.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton10.Name = "dateChangeButton10";
            this.dateChangeButton10.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton10.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton10.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton10.TabIndex = 42;
            this.dateChangeButton10.Values.Text = "+1";
            //
            // dateChangeButton11
            //
            this.dateChangeButton11.DateControl = this.dtPotrB;
            this.dateChangeButton11.DateOperation = PelleLia.DateOper.DelDay;
            this.dateChangeButton11.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton11.Location = new System.Drawing.Point(132, 33);
            this.dateChangeButton11.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton11.Name = "dateChangeButton11";
            this.dateChangeButton11.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton11.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton11.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton11.TabIndex = 41;
            this.dateChangeButton11.Values.Text = "-1";
            //
            // dateChangeButton12
            //
            this.dateChangeButton12.DateControl = this.dtPotrB;
            this.dateChangeButton12.DateOperation = PelleLia.DateOper.DelMonths;
            this.dateChangeButton12.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.dateChangeButton12.Location = new System.Drawing.Point(106, 33);
            this.dateChangeButton12.Margin = new System.Windows.Forms.Padding(0);
            this.dateChangeButton12.Name = "dateChangeButton12";
            this.dateChangeButton12.Size = new System.Drawing.Size(24, 15);
            this.dateChangeButton12.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.dateChangeButton12.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.dateChangeButton12.TabIndex = 40;
            this.dateChangeButton12.Values.Text = "-M";
            //
            // kryptonLabel9
            //
            this.kryptonLabel9.Location = new System.Drawing.Point(86, 12);
            this.kryptonLabel9.Name = "kryptonLabel9";
            this.kryptonLabel9.Size = new System.Drawing.Size(18, 20);
            this.kryptonLabel9.TabIndex = 38;
            this.kryptonLabel9.Values.Text = "C";
            //
            // chbFixDataPotr
            //
            this.chbFixDataPotr.Location = new System.Drawing.Point(378, 20);
            this.chbFixDataPotr.Name = "chbFixDataPotr";
            this.chbFixDataPotr.Size = new System.Drawing.Size(143, 20);
            this.chbFixDataPotr.TabIndex = 59;
            this.chbFixDataPotr.Values.Text = "Фиксировать данные";
            //
            // cbPotrPrognosis
            //
            this.cbPotrPrognosis.Location = new System.Drawing.Point(378, 37);
            this.cbPotrPrognosis.Name = "cbPotrPrognosis";
            this.cbPotrPrognosis.Size = new System.Drawing.Size(71, 20);
            this.cbPotrPrognosis.TabIndex = 62;
            this.cbPotrPrognosis.Values.Text = "Прогноз";
            this.cbPotrPrognosis.CheckedChanged += new System.EventHandler(this.cbPotrPrognosis_CheckedChanged);
            //
            // cbPrognosisFillType
            //
            this.cbPrognosisFillType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrognosisFillType.DropDownWidth = 250;
            this.cbPrognosisFillType.Items.AddRange(new object[] { "Равномерно", "Коэффициенты ПНТ", "Контрольная дата" });
            this.cbPrognosisFillType.Location = new System.Drawing.Point(682, 19);
            this.cbPrognosisFillType.Name = "cbPrognosisFillType";
            this.cbPrognosisFillType.Size = new System.Drawing.Size(175, 21);
            this.cbPrognosisFillType.TabIndex = 63;
            this.cbPrognosisFillType.Text = "Равномерно";
            this.cbPrognosisFillType.Visible = false;
            //
            // tabNoBalance
            //
            this.tabNoBalance.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabNoBalance.Controls.Add(this.grTn);
            this.tabNoBalance.Controls.Add(this.kryptonPanel7);
            this.tabNoBalance.Flags = 65534;
            this.tabNoBalance.LastVisibleSet = true;
            this.tabNoBalance.Margin = new System.Windows.Forms.Padding(0);
            this.tabNoBalance.Name = "tabNoBalance";
            this.tabNoBalance.Size = new System.Drawing.Size(1134, 380);
            this.tabNoBalance.Text = "Технический небаланс";
            this.tabNoBalance.ToolTipTitle = "Page ToolTip";
            this.tabNoBalance.UniqueName = "4F3445EFD58C41EFDB83327D6041A2BA";
            this.tabNoBalance.MinimumSize = new System.Drawing.Size(50, 50);
            //
            // grTn
            //
            this.grTn.AllowUserToAddRows = false;
            this.grTn.AllowUserToDeleteRows = false;
            this.grTn.AllowUserToOrderColumns = true;
            this.grTn.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grTn.ColumnHeadersHeight = 24;
            this.grTn.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.fidName, this.tms, this.tm, this.potr, this.Port2, this.idFider, this.dr, this.dt1, this.dt2, this.itv });
            this.grTn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grTn.Location = new System.Drawing.Point(0, 60);
            this.grTn.Name = "grTn";
            this.grTn.RowHeadersWidth = 20;
            this.grTn.Size = new System.Drawing.Size(1134, 320);
            this.grTn.TabIndex = 5;
            this.grTn.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grTn_CellBeginEdit);
            this.grTn.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grTn_CellFormatting);
            //
            // fidName
            //
            this.fidName.FillWeight = 40F;
            this.fidName.HeaderText = "Название";
            this.fidName.MinimumWidth = 6;
            this.fidName.Name = "fidName";
            this.fidName.ReadOnly = true;
            //
            // tms
            //
            this.tms.FillWeight = 25F;
            this.tms.HeaderText = "Период отключения";
            this.tms.MinimumWidth = 6;
            this.tms.Name = "tms";
            this.tms.ReadOnly = true;
            //
            // tm
            //
            this.tm.FillWeight = 15F;
            this.tm.HeaderText = "Время отключения (мин.)";
            this.tm.MinimumWidth = 6;
            this.tm.Name = "tm";
            this.tm.ReadOnly = true;
            //
            // potr
            //
            this.potr.FillWeight = 20F;
            this.potr.HeaderText = "Потребление (небаланс)";
            this.potr.MinimumWidth = 6;
            this.potr.Name = "potr";
            //
            // Port2
            //
            this.Port2.FillWeight = 15F;
            this.Port2.HeaderText = "Общее потребление";
            this.Port2.MinimumWidth = 6;
            this.Port2.Name = "Port2";
            this.Port2.Visible = false;
            //
            // idFider
            //
            this.idFider.HeaderText = "idFider";
            this.idFider.MinimumWidth = 6;
            this.idFider.Name = "idFider";
            this.idFider.ReadOnly = true;
            this.idFider.Visible = false;
            //
            // dr
            //
            this.dr.HeaderText = "dr";
            this.dr.MinimumWidth = 6;
            this.dr.Name = "dr";
            this.dr.ReadOnly = true;
            this.dr.Visible = false;
            //
            // dt1
            //
            this.dt1.HeaderText = "dt1";
            this.dt1.MinimumWidth = 6;
            this.dt1.Name = "dt1";
            this.dt1.ReadOnly = true;
            this.dt1.Visible = false;
            //
            // dt2
            //
            this.dt2.HeaderText = "dt2";
            this.dt2.MinimumWidth = 6;
            this.dt2.Name = "dt2";
            this.dt2.ReadOnly = true;
            this.dt2.Visible = false;
            //
            // itv
            //
            this.itv.HeaderText = "itv";
            this.itv.MinimumWidth = 6;
            this.itv.Name = "itv";
            this.itv.ReadOnly = true;
            this.itv.Visible = false;
            //
            // kryptonPanel7
            //
            this.kryptonPanel7.Controls.Add(this.PDRTn);
            this.kryptonPanel7.Controls.Add(this.btFind);
            this.kryptonPanel7.Controls.Add(this.button5);
            this.kryptonPanel7.Controls.Add(this.button6);
            this.kryptonPanel7.Controls.Add(this.button7);
            this.kryptonPanel7.Controls.Add(this.dtE);
            this.kryptonPanel7.Controls.Add(this.button8);
            this.kryptonPanel7.Controls.Add(this.kryptonLabel3);
            this.kryptonPanel7.Controls.Add(this.btTnPost);
            this.kryptonPanel7.Controls.Add(this.button1);
            this.kryptonPanel7.Controls.Add(this.button2);
            this.kryptonPanel7.Controls.Add(this.button3);
            this.kryptonPanel7.Controls.Add(this.dtB);
            this.kryptonPanel7.Controls.Add(this.button4);
            this.kryptonPanel7.Controls.Add(this.kryptonLabel2);
            this.kryptonPanel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.kryptonPanel7.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel7.Name = "kryptonPanel7";
            this.kryptonPanel7.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelStandalone;
            this.kryptonPanel7.Size = new System.Drawing.Size(1134, 60);
            this.kryptonPanel7.TabIndex = 4;
            //
            // PDRTn
            //
            this.PDRTn.Controls.Add(this.clcDrTn);
            this.PDRTn.Controls.Add(this.lblDRTN);
            this.PDRTn.Location = new System.Drawing.Point(0, 6);
            this.PDRTn.Name = "PDRTn";
            this.PDRTn.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlAlternate;
            this.PDRTn.Size = new System.Drawing.Size(88, 49);
            this.PDRTn.TabIndex = 62;
            this.PDRTn.Tag = "3";
            //
            // clcDrTn
            //
            this.clcDrTn.BackColor = System.Drawing.Color.Transparent;
            this.clcDrTn.Location = new System.Drawing.Point(6, 13);
            this.clcDrTn.Margin = new System.Windows.Forms.Padding(4);
            this.clcDrTn.Name = "clcDrTn";
            this.clcDrTn.Size = new System.Drawing.Size(79, 37);
            this.clcDrTn.TabIndex = 54;
            //
            // lblDRTN
            //
            this.lblDRTN.Location = new System.Drawing.Point(0, -3);
            this.lblDRTN.Name = "lblDRTN";
            this.lblDRTN.Size = new System.Drawing.Size(53, 20);
            this.lblDRTN.TabIndex = 53;
            this.lblDRTN.Values.Text = "Каналы";
            //
            // btFind
            //
            this.btFind.Location = new System.Drawing.Point(354, 16);
            this.btFind.Name = "btFind";
            this.btFind.Size = new System.Drawing.Size(85, 28);
            this.btFind.TabIndex = 56;
            this.btFind.Values.Text = "Искать";
            this.btFind.Click += new System.EventHandler(this.btFind_Click);
            //
            // button5
            //
            this.button5.DateControl = this.dtE;
            this.button5.DateOperation = PelleLia.DateOper.AddMonth;
            this.button5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button5.Location = new System.Drawing.Point(319, 34);
            this.button5.Margin = new System.Windows.Forms.Padding(0);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(25, 15);
            this.button5.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.button5.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.button5.TabIndex = 51;
            this.button5.Values.Text = "+M";
            //
            // dtE
            //
            this.dtE.CalendarTodayDate = new System.DateTime(2012, 8, 23, 0, 0, 0, 0);
            this.dtE.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtE.Location = new System.Drawing.Point(244, 12);
            this.dtE.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dtE.Name = "dtE";
            this.dtE.Size = new System.Drawing.Size(99, 21);
            this.dtE.TabIndex = 46;
            this.dtE.ValueChanged += new System.EventHandler(this.dtB_ValueChanged);
            //
            // button6
            //
            this.button6.DateControl = this.dtE;
            this.button6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button6.Location = new System.Drawing.Point(293, 34);
            this.button6.Margin = new System.Windows.Forms.Padding(0);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(24, 15);
            this.button6.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.button6.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.button6.TabIndex = 50;
            this.button6.Values.Text = "+1";
            //
            // button7
            //
            this.button7.DateControl = this.dtE;
            this.button7.DateOperation = PelleLia.DateOper.DelDay;
            this.button7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button7.Location = new System.Drawing.Point(267, 34);
            this.button7.Margin = new System.Windows.Forms.Padding(0);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(24, 15);
            this.button7.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.button7.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.button7.TabIndex = 49;
            this.button7.Values.Text = "-1";
            //
            // button8
            //
            this.button8.DateControl = this.dtE;
            this.button8.DateOperation = PelleLia.DateOper.DelMonths;
            this.button8.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button8.Location = new System.Drawing.Point(241, 34);
            this.button8.Margin = new System.Windows.Forms.Padding(0);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(24, 15);
            this.button8.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.button8.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.button8.TabIndex = 48;
            this.button8.Values.Text = "-M";
            //
            // kryptonLabel3
            //
            this.kryptonLabel3.Location = new System.Drawing.Point(215, 13);
            this.kryptonLabel3.Name = "kryptonLabel3";
            this.kryptonLabel3.Size = new System.Drawing.Size(25, 20);
            this.kryptonLabel3.TabIndex = 47;
            this.kryptonLabel3.Values.Text = "по";
            //
            // btTnPost
            //
            this.btTnPost.Enabled = false;
            this.btTnPost.Location = new System.Drawing.Point(440, 16);
            this.btTnPost.Name = "btTnPost";
            this.btTnPost.Size = new System.Drawing.Size(104, 28);
            this.btTnPost.TabIndex = 45;
            this.btTnPost.Values.Text = "Сохранить";
            this.btTnPost.Click += new System.EventHandler(this.btTnPost_Click);
            //
            // button1
            //
            this.button1.DateControl = this.dtB;
            this.button1.DateOperation = PelleLia.DateOper.AddMonth;
            this.button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button1.Location = new System.Drawing.Point(184, 33);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(25, 15);
            this.button1.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.button1.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.button1.TabIndex = 43;
            this.button1.Values.Text = "+M";
            //
            // dtB
            //
            this.dtB.CalendarTodayDate = new System.DateTime(2012, 8, 23, 0, 0, 0, 0);
            this.dtB.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtB.Location = new System.Drawing.Point(109, 11);
            this.dtB.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
            this.dtB.Name = "dtB";
            this.dtB.Size = new System.Drawing.Size(99, 21);
            this.dtB.TabIndex = 34;
            this.dtB.ValueChanged += new System.EventHandler(this.dtB_ValueChanged);
            //
            // button2
            //
            this.button2.DateControl = this.dtB;
            this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button2.Location = new System.Drawing.Point(158, 33);
            this.button2.Margin = new System.Windows.Forms.Padding(0);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(24, 15);
            this.button2.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.button2.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.button2.TabIndex = 42;
            this.button2.Values.Text = "+1";
            //
            // button3
            //
            this.button3.DateControl = this.dtB;
            this.button3.DateOperation = PelleLia.DateOper.DelDay;
            this.button3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button3.Location = new System.Drawing.Point(132, 33);
            this.button3.Margin = new System.Windows.Forms.Padding(0);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(24, 15);
            this.button3.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.button3.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.button3.TabIndex = 41;
            this.button3.Values.Text = "-1";
            //
            // button4
            //
            this.button4.DateControl = this.dtB;
            this.button4.DateOperation = PelleLia.DateOper.DelMonths;
            this.button4.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button4.Location = new System.Drawing.Point(106, 33);
            this.button4.Margin = new System.Windows.Forms.Padding(0);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(24, 15);
            this.button4.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, -1, -1, -3);
            this.button4.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
            this.button4.TabIndex = 40;
            this.button4.Values.Text = "-M";
            //
            // kryptonLabel2
            //
            this.kryptonLabel2.Location = new System.Drawing.Point(86, 12);
            this.kryptonLabel2.Name = "kryptonLabel2";
            this.kryptonLabel2.Size = new System.Drawing.Size(18, 20);
            this.kryptonLabel2.TabIndex = 38;
            this.kryptonLabel2.Values.Text = "С";
            //
            // tabFix
            //
            this.tabFix.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.tabFix.Flags = 65534;
            this.tabFix.LastVisibleSet = true;
            this.tabFix.MinimumSize = new System.Drawing.Size(50, 50);
            this.tabFix.Name = "tabFix";
            this.tabFix.Padding = new System.Windows.Forms.Padding(3);
            this.tabFix.Size = new System.Drawing.Size(1134, 380);
            this.tabFix.Text = "Фиксация данных";
            this.tabFix.ToolTipTitle = "Page ToolTip";
            this.tabFix.UniqueName = "262E4767D3294CA0E78015D36B93D0F2";
            this.tabFix.SizeChanged += new System.EventHandler(this.tabFix_SizeChanged);
            //
            // pLegend
            //
            this.pLegend.Controls.Add(this.kryptonLabel6);
            this.pLegend.Controls.Add(this.panel6);
            this.pLegend.Controls.Add(this.label5);
            this.pLegend.Controls.Add(this.panel5);
            this.pLegend.Controls.Add(this.label4);
            this.pLegend.Controls.Add(this.panel4);
            this.pLegend.Controls.Add(this.label3);
            this.pLegend.Controls.Add(this.panel3);
            this.pLegend.Controls.Add(this.label2);
            this.pLegend.Controls.Add(this.panel2);
            this.pLegend.Controls.Add(this.label1);
            this.pLegend.Controls.Add(this.panel1);
            this.pLegend.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pLegend.Location = new System.Drawing.Point(0, 407);
            this.pLegend.Name = "pLegend";
            this.pLegend.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelStandalone;
            this.pLegend.Size = new System.Drawing.Size(1136, 22);
            this.pLegend.TabIndex = 5;
            //
            // kryptonLabel6
            //
            this.kryptonLabel6.Location = new System.Drawing.Point(694, 2);
            this.kryptonLabel6.Name = "kryptonLabel6";
            this.kryptonLabel6.Size = new System.Drawing.Size(190, 20);
            this.kryptonLabel6.TabIndex = 11;
            this.kryptonLabel6.Values.Text = "Несовпадение суммы по зонам";
            //
            // panel6
            //
            this.panel6.BackColor = System.Drawing.Color.Orange;
            this.panel6.Location = new System.Drawing.Point(675, 6);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(13, 11);
            this.panel6.TabIndex = 10;
            //
            // label5
            //
            this.label5.Location = new System.Drawing.Point(491, 2);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(147, 20);
            this.label5.TabIndex = 9;
            this.label5.Values.Text = "Несохраненные данные";
            //
            // panel5
            //
            this.panel5.BackColor = System.Drawing.Color.Magenta;
            this.panel5.Location = new System.Drawing.Point(472, 6);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(13, 11);
            this.panel5.TabIndex = 8;
            //
            // label4
            //
            this.label4.Location = new System.Drawing.Point(383, 2);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 20);
            this.label4.TabIndex = 7;
            this.label4.Values.Text = "Ошибка";
            //
            // panel4
            //
            this.panel4.BackColor = System.Drawing.Color.Red;
            this.panel4.Location = new System.Drawing.Point(365, 6);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(12, 11);
            this.panel4.TabIndex = 6;
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(31, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 20);
            this.label3.TabIndex = 5;
            this.label3.Values.Text = "Нет инф.";
            //
            // panel3
            //
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Location = new System.Drawing.Point(13, 6);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(12, 11);
        }
    }
}
