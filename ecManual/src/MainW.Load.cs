/*
 * Sets up the hourly and half-hour schedule grids, their column headers, their toolbars, the
 * correction panel and the grid context menu.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using PelleLia;

namespace ARM
{
	public partial class MainW
	{
		/// <summary>
		/// Every control it touches must already be constructed, because it only sets properties
		/// and hooks up event handlers.
		/// </summary>
		private void InitializeComponentPart3()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainW));
			this.ed5.MinimumWidth = 6;
			this.ed5.Name = "ed5";
			this.ed5.Width = 95;
			this.ed6.HeaderText = "05:00-06:00";
			this.ed6.MaxInputLength = 20;
			this.ed6.MinimumWidth = 6;
			this.ed6.Name = "ed6";
			this.ed6.Width = 95;
			this.ed7.HeaderText = "06:00-07:00";
			this.ed7.MaxInputLength = 20;
			this.ed7.MinimumWidth = 6;
			this.ed7.Name = "ed7";
			this.ed7.Width = 95;
			this.ed8.HeaderText = "07:00-08:00";
			this.ed8.MaxInputLength = 20;
			this.ed8.MinimumWidth = 6;
			this.ed8.Name = "ed8";
			this.ed8.Width = 95;
			this.ed9.HeaderText = "08:00-09:00";
			this.ed9.MaxInputLength = 20;
			this.ed9.MinimumWidth = 6;
			this.ed9.Name = "ed9";
			this.ed9.Width = 95;
			this.ed10.HeaderText = "09:00-10:00";
			this.ed10.MaxInputLength = 20;
			this.ed10.MinimumWidth = 6;
			this.ed10.Name = "ed10";
			this.ed10.Width = 95;
			this.ed11.HeaderText = "10:00-11:00";
			this.ed11.MaxInputLength = 20;
			this.ed11.MinimumWidth = 6;
			this.ed11.Name = "ed11";
			this.ed11.Width = 95;
			this.ed12.HeaderText = "11:00-12:00";
			this.ed12.MaxInputLength = 20;
			this.ed12.MinimumWidth = 6;
			this.ed12.Name = "ed12";
			this.ed12.Width = 95;
			this.ed13.HeaderText = "12:00-13:00";
			this.ed13.MaxInputLength = 20;
			this.ed13.MinimumWidth = 6;
			this.ed13.Name = "ed13";
			this.ed13.Width = 95;
			this.ed14.HeaderText = "13:00-14:00";
			this.ed14.MaxInputLength = 20;
			this.ed14.MinimumWidth = 6;
			this.ed14.Name = "ed14";
			this.ed14.Width = 95;
			this.ed15.HeaderText = "14:00-15:00";
			this.ed15.MaxInputLength = 20;
			this.ed15.MinimumWidth = 6;
			this.ed15.Name = "ed15";
			this.ed15.Width = 95;
			this.ed16.HeaderText = "15:00-16:00";
			this.ed16.MaxInputLength = 20;
			this.ed16.MinimumWidth = 6;
			this.ed16.Name = "ed16";
			this.ed16.Width = 95;
			this.ed17.HeaderText = "16:00-17:00";
			this.ed17.MaxInputLength = 20;
			this.ed17.MinimumWidth = 6;
			this.ed17.Name = "ed17";
			this.ed17.Width = 95;
			this.ed18.HeaderText = "17:00-18:00";
			this.ed18.MaxInputLength = 20;
			this.ed18.MinimumWidth = 6;
			this.ed18.Name = "ed18";
			this.ed18.Width = 95;
			this.ed19.HeaderText = "18:00-19:00";
			this.ed19.MaxInputLength = 20;
			this.ed19.MinimumWidth = 6;
			this.ed19.Name = "ed19";
			this.ed19.Width = 95;
			this.ed20.HeaderText = "19:00-20:00";
			this.ed20.MaxInputLength = 20;
			this.ed20.MinimumWidth = 6;
			this.ed20.Name = "ed20";
			this.ed20.Width = 95;
			this.ed21.HeaderText = "20:00-21:00";
			this.ed21.MaxInputLength = 20;
			this.ed21.MinimumWidth = 6;
			this.ed21.Name = "ed21";
			this.ed21.Width = 95;
			this.ed22.HeaderText = "21:00-22:00";
			this.ed22.MaxInputLength = 20;
			this.ed22.MinimumWidth = 6;
			this.ed22.Name = "ed22";
			this.ed22.Width = 95;
			this.ed23.HeaderText = "22:00-23:00";
			this.ed23.MaxInputLength = 20;
			this.ed23.MinimumWidth = 6;
			this.ed23.Name = "ed23";
			this.ed23.Width = 95;
			this.ed24.HeaderText = "23:00-24:00";
			this.ed24.MaxInputLength = 20;
			this.ed24.MinimumWidth = 6;
			this.ed24.Name = "ed24";
			this.ed24.Width = 95;
			this.ed25.HeaderText = "03:00-04:00 (25 час)";
			this.ed25.MinimumWidth = 6;
			this.ed25.Name = "ed25";
			this.ed25.Visible = false;
			this.ed25.Width = 140;
			//
			// edFid_gr
			//
			this.edFid_gr.HeaderText = FID_IDX30;
			this.edFid_gr.MinimumWidth = 6;
			this.edFid_gr.Name = FID_IDX;
			this.edFid_gr.ReadOnly = true;
			this.edFid_gr.Visible = false;
			this.edFid_gr.Width = 62;
			//
			// rcode_gr
			//
			this.rcode_gr.HeaderText = "rcode";
			this.rcode_gr.MinimumWidth = 6;
			this.rcode_gr.Name = "rcode_gr";
			this.rcode_gr.ReadOnly = true;
			this.rcode_gr.Visible = false;
			this.rcode_gr.Width = 66;
			//
			// koef60
			//
			this.koef60.HeaderText = "koef60";
			this.koef60.MinimumWidth = 6;
			this.koef60.Name = "koef60";
			this.koef60.ReadOnly = true;
			this.koef60.Visible = false;
			this.koef60.Width = 71;
			//
			// cmsGrid
			//
			this.cmsGrid.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.cmsGrid.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.cmsGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnExport,
			this.mnImport,
			this.mnCopy,
			this.mnPaste});
			this.cmsGrid.Name = "cmsGrid";
			this.cmsGrid.Size = new System.Drawing.Size(144, 108);
			this.cmsGrid.Opening += new System.ComponentModel.CancelEventHandler(this.cmsGrid_Opening);
			//
			// mnExport
			//
			this.mnExport.Image = ((System.Drawing.Image)(resources.GetObject("mnExport.Image")));
			this.mnExport.Name = "mnExport";
			this.mnExport.Size = new System.Drawing.Size(143, 26);
			this.mnExport.Text = "Экспорт";
			this.mnExport.Click += new System.EventHandler(this.mnExport_Click);
			//
			// mnImport
			//
			this.mnImport.Image = ((System.Drawing.Image)(resources.GetObject("mnImport.Image")));
			this.mnImport.Name = "mnImport";
			this.mnImport.Size = new System.Drawing.Size(143, 26);
			this.mnImport.Text = "Импорт";
			this.mnImport.Visible = false;
			this.mnImport.Click += new System.EventHandler(this.mnImport_Click);
			//
			// mnCopy
			//
			this.mnCopy.Image = ((System.Drawing.Image)(resources.GetObject("mnCopy.Image")));
			this.mnCopy.Name = "mnCopy";
			this.mnCopy.Size = new System.Drawing.Size(143, 26);
			this.mnCopy.Text = "Копировать";
			this.mnCopy.Click += new System.EventHandler(this.mnCopy_Click);
			//
			// mnPaste
			//
			this.mnPaste.Image = ((System.Drawing.Image)(resources.GetObject("mnPaste.Image")));
			this.mnPaste.Name = "mnPaste";
			this.mnPaste.Size = new System.Drawing.Size(143, 26);
			this.mnPaste.Text = "Вставить";
			this.mnPaste.Click += new System.EventHandler(this.mnPaste_Click);
			//
			// panFCorrect
			//
			this.panFCorrect.Controls.Add(this.gbFCorr);
			this.panFCorrect.Dock = DockStyle.Top;
			this.panFCorrect.Location = new System.Drawing.Point(0, 60);
			this.panFCorrect.Name = "panFCorrect";
			this.panFCorrect.Size = new System.Drawing.Size(1134, 85);
			this.panFCorrect.TabIndex = 6;
			//
			// gbFCorr
			//
			this.gbFCorr.Dock = DockStyle.Fill;
			this.gbFCorr.Location = new System.Drawing.Point(0, 0);
			this.gbFCorr.Name = "gbFCorr";
			//
			// gbFCorr.Panel
			//
			this.gbFCorr.Panel.Controls.Add(this.btCancel);
			this.gbFCorr.Panel.Controls.Add(this.kryptonPanel20);
			this.gbFCorr.Panel.Controls.Add(this.kryptonPanel6);
			this.gbFCorr.Panel.Controls.Add(this.btSave);
			this.gbFCorr.Size = new System.Drawing.Size(1134, 85);
			this.gbFCorr.TabIndex = 1;
			this.gbFCorr.Values.Heading = "Корректировка прогноза";
			//
			// btCancel
			//
			this.btCancel.Enabled = false;
			this.btCancel.Location = new System.Drawing.Point(441, 10);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(39, 39);
			this.btCancel.TabIndex = 65;
			this.btCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("btCancel.Values.Image")));
			this.btCancel.Values.Text = "";
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			//
			// kryptonPanel20
			//
			this.kryptonPanel20.Controls.Add(this.lbProc);
			this.kryptonPanel20.Controls.Add(this.NumProc);
			this.kryptonPanel20.Controls.Add(this.rb1);
			this.kryptonPanel20.Controls.Add(this.rb2);
			this.kryptonPanel20.Dock = DockStyle.Left;
			this.kryptonPanel20.Location = new System.Drawing.Point(190, 0);
			this.kryptonPanel20.Name = "kryptonPanel20";
			this.kryptonPanel20.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.SeparatorHighInternalProfile;
			this.kryptonPanel20.Size = new System.Drawing.Size(198, 61);
			this.kryptonPanel20.TabIndex = 64;
			this.kryptonPanel20.Tag = "3";
			//
			// lbProc
			//
			this.lbProc.Location = new System.Drawing.Point(6, 10);
			this.lbProc.Name = "lbProc";
			this.lbProc.Size = new System.Drawing.Size(111, 20);
			this.lbProc.TabIndex = 6;
			this.lbProc.Values.Text = "% корректировки";
			//
			// NumProc
			//
			this.NumProc.Location = new System.Drawing.Point(123, 8);
			this.NumProc.Name = "NumProc";
			this.NumProc.Size = new System.Drawing.Size(65, 22);
			this.NumProc.TabIndex = 7;
			this.NumProc.ValueChanged += new System.EventHandler(this.NumProc_ValueChanged);
			this.NumProc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumProc_KeyPress);
			//
			// rb1
			//
			this.rb1.Checked = true;
			this.rb1.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.rb1.Location = new System.Drawing.Point(123, 34);
			this.rb1.Name = "rb1";
			this.rb1.Size = new System.Drawing.Size(31, 20);
			this.rb1.TabIndex = 8;
			this.rb1.Values.Text = "+";
			//
			// rb2
			//
			this.rb2.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
			this.rb2.Location = new System.Drawing.Point(160, 34);
			this.rb2.Name = "rb2";
			this.rb2.Size = new System.Drawing.Size(27, 20);
			this.rb2.TabIndex = 9;
			this.rb2.Values.Text = "-";
			//
			// kryptonPanel6
			//
			this.kryptonPanel6.Controls.Add(this.lbT1);
			this.kryptonPanel6.Controls.Add(this.numUD1);
			this.kryptonPanel6.Controls.Add(this.lbT2);
			this.kryptonPanel6.Controls.Add(this.numUD2);
			this.kryptonPanel6.Dock = DockStyle.Left;
			this.kryptonPanel6.Location = new System.Drawing.Point(0, 0);
			this.kryptonPanel6.Name = "kryptonPanel6";
			this.kryptonPanel6.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.SeparatorHighInternalProfile;
			this.kryptonPanel6.Size = new System.Drawing.Size(190, 61);
			this.kryptonPanel6.TabIndex = 63;
			this.kryptonPanel6.Tag = "3";
			//
			// lbT1
			//
			this.lbT1.AutoSize = false;
			this.lbT1.Location = new System.Drawing.Point(7, 10);
			this.lbT1.Name = "lbT1";
			this.lbT1.Size = new System.Drawing.Size(102, 20);
			this.lbT1.TabIndex = 0;
			this.lbT1.Values.Text = "Время (ч) с";
			//
			// numUD1
			//
			this.numUD1.Location = new System.Drawing.Point(115, 8);
			this.numUD1.Maximum = new decimal(new int[] {
			23,
			0,
			0,
			0});
			this.numUD1.Name = "numUD1";
			this.numUD1.Size = new System.Drawing.Size(65, 22);
			this.numUD1.TabIndex = 4;
			this.numUD1.ValueChanged += new System.EventHandler(this.numUD1_ValueChanged);
			//
			// lbT2
			//
			this.lbT2.AutoSize = false;
			this.lbT2.Location = new System.Drawing.Point(7, 36);
			this.lbT2.Name = "lbT2";
			this.lbT2.Size = new System.Drawing.Size(102, 20);
			this.lbT2.TabIndex = 1;
			this.lbT2.Values.Text = "по";
			//
			// numUD2
			//
			this.numUD2.Location = new System.Drawing.Point(115, 34);
			this.numUD2.Maximum = new decimal(new int[] {
			24,
			0,
			0,
			0});
			this.numUD2.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numUD2.Name = "numUD2";
			this.numUD2.Size = new System.Drawing.Size(65, 22);
			this.numUD2.TabIndex = 5;
			this.numUD2.Value = new decimal(new int[] {
			24,
			0,
			0,
			0});
			//
			// btSave
			//
			this.btSave.AllowDrop = true;
			this.btSave.Enabled = false;
			this.btSave.Location = new System.Drawing.Point(397, 10);
			this.btSave.Name = "btSave";
			this.btSave.Size = new System.Drawing.Size(39, 39);
			this.btSave.TabIndex = 62;
			this.btSave.Values.Image = ((System.Drawing.Image)(resources.GetObject("btSave.Values.Image")));
			this.btSave.Values.Text = "";
			this.btSave.Click += new System.EventHandler(this.btSave_Click);
			//
			// panSelDateGr
			//
			this.panSelDateGr.Controls.Add(this.cbCopyMain);
			this.panSelDateGr.Controls.Add(this.grbSourceTypeGr);
			this.panSelDateGr.Controls.Add(this.btFCorrect);
			this.panSelDateGr.Controls.Add(this.panMonthGr);
			this.panSelDateGr.Controls.Add(this.PDR);
			this.panSelDateGr.Controls.Add(this.btPostGr);
			this.panSelDateGr.Controls.Add(this.chbFixDataGr);
			this.panSelDateGr.Controls.Add(this.cb25h);
			this.panSelDateGr.Controls.Add(this.cb60Koef);
			this.panSelDateGr.Controls.Add(this.cbUseEmpty60);
			this.panSelDateGr.Controls.Add(this.lblUnits);
			this.panSelDateGr.Controls.Add(this.btMAdd);
			this.panSelDateGr.Controls.Add(this.btDAdd);
			this.panSelDateGr.Controls.Add(this.btDDel);
			this.panSelDateGr.Controls.Add(this.dtGr);
			this.panSelDateGr.Controls.Add(this.btMDel);
			this.panSelDateGr.Controls.Add(this.kryptonLabel1);
			this.panSelDateGr.Dock = DockStyle.Top;
			this.panSelDateGr.Location = new System.Drawing.Point(0, 0);
			this.panSelDateGr.Name = "panSelDateGr";
			this.panSelDateGr.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.SeparatorHighProfile;
			this.panSelDateGr.Size = new System.Drawing.Size(1134, 60);
			this.panSelDateGr.TabIndex = 4;
			//
			// cbCopyMain
			//
			this.cbCopyMain.Location = new System.Drawing.Point(667, 35);
			this.cbCopyMain.Name = "cbCopyMain";
			this.cbCopyMain.Size = new System.Drawing.Size(90, 20);
			this.cbCopyMain.TabIndex = 93;
			this.cbCopyMain.Values.Text = "Копія в осн.";
			//
			// grbSourceTypeGr
			//
			this.grbSourceTypeGr.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.SeparatorHighProfile;
			this.grbSourceTypeGr.Location = new System.Drawing.Point(533, 0);
			this.grbSourceTypeGr.Margin = new System.Windows.Forms.Padding(0);
			this.grbSourceTypeGr.Name = "grbSourceTypeGr";
			//
			// grbSourceTypeGr.Panel
			//
			this.grbSourceTypeGr.Panel.Controls.Add(this.cbbSourceType);
			this.grbSourceTypeGr.Size = new System.Drawing.Size(131, 54);
			this.grbSourceTypeGr.TabIndex = 92;
			this.grbSourceTypeGr.Values.Heading = "Источник данных";
			//
			// cbbSourceType
			//
			this.cbbSourceType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbbSourceType.DropDownWidth = 157;
			this.cbbSourceType.Items.AddRange(new object[] {
			"Без округления",
			"К ближайшему целому",
			"К меньшему",
			"К меньшему с переносом",
			"Перенос остатка (мат округ.)",
			"Перенос ост.(транзит.мат.округ.)",
            "Инвертные группы (перенос+мо )",
            "Перенос ост.(т.м.о. в рамках дня)"});
			this.cbbSourceType.Location = new System.Drawing.Point(2, 4);
			this.cbbSourceType.Name = "cbbSourceType";
			this.cbbSourceType.Size = new System.Drawing.Size(124, 21);
			this.cbbSourceType.TabIndex = 10;
			this.cbbSourceType.SelectedIndexChanged += new System.EventHandler(this.dt_ValueChanged);
			//
			// btFCorrect
			//
			this.btFCorrect.Dock = DockStyle.Right;
			this.btFCorrect.Location = new System.Drawing.Point(1109, 0);
			this.btFCorrect.Name = "btFCorrect";
			this.btFCorrect.Orientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Right;
			this.btFCorrect.Size = new System.Drawing.Size(25, 60);
			this.btFCorrect.TabIndex = 91;
			this.btFCorrect.Values.Text = ">>";
			this.btFCorrect.Click += new System.EventHandler(this.btFCorrect_Click);
			//
			// panMonthGr
			//
			this.panMonthGr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panMonthGr.Controls.Add(this.btnDownloadTemplateMonthGr);
			this.panMonthGr.Controls.Add(this.btnSaveMonthGr);
			this.panMonthGr.Controls.Add(this.chbMonthGrForecast);
			this.panMonthGr.Location = new System.Drawing.Point(944, 4);
			this.panMonthGr.Name = "panMonthGr";
			this.panMonthGr.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.SeparatorHighInternalProfile;
			this.panMonthGr.Size = new System.Drawing.Size(150, 49);
			this.panMonthGr.TabIndex = 61;
			this.panMonthGr.Tag = "3";
			this.panMonthGr.Visible = false;
			//
			// btnDownloadTemplateMonthGr
			//
			this.btnDownloadTemplateMonthGr.Location = new System.Drawing.Point(42, 5);
			this.btnDownloadTemplateMonthGr.Name = "btnDownloadTemplateMonthGr";
			this.btnDownloadTemplateMonthGr.Size = new System.Drawing.Size(36, 39);
			this.btnDownloadTemplateMonthGr.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("btnDownloadTemplateMonthGr.StateCommon.Back.Image")));
			this.btnDownloadTemplateMonthGr.StateCommon.Back.ImageStyle = PaletteImageStyle.CenterMiddle;
			this.btnDownloadTemplateMonthGr.TabIndex = 61;
			this.btnDownloadTemplateMonthGr.Values.Text = "";
			this.btnDownloadTemplateMonthGr.Click += new System.EventHandler(this.btnDownloadTemplateMonthGr_Click);
			//
			// btnSaveMonthGr
			//
			this.btnSaveMonthGr.Location = new System.Drawing.Point(2, 5);
			this.btnSaveMonthGr.Name = "btnSaveMonthGr";
			this.btnSaveMonthGr.Size = new System.Drawing.Size(36, 39);
			this.btnSaveMonthGr.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveMonthGr.StateCommon.Back.Image")));
			this.btnSaveMonthGr.StateCommon.Back.ImageStyle = PaletteImageStyle.CenterMiddle;
			this.btnSaveMonthGr.TabIndex = 60;
			this.btnSaveMonthGr.Values.Text = "";
			this.btnSaveMonthGr.Click += new System.EventHandler(this.btnSaveMonthGr_Click);
			//
			// chbMonthGrForecast
			//
			this.chbMonthGrForecast.Location = new System.Drawing.Point(80, 14);
			this.chbMonthGrForecast.Name = "chbMonthGrForecast";
			this.chbMonthGrForecast.Size = new System.Drawing.Size(71, 20);
			this.chbMonthGrForecast.TabIndex = 63;
			this.chbMonthGrForecast.Values.Text = "Прогноз";
			this.chbMonthGrForecast.CheckedChanged += new System.EventHandler(this.chbMonthGrForecast_CheckedChanged);
			//
			// PDR
			//
			this.PDR.Controls.Add(this.clcDr);
			this.PDR.Controls.Add(this.lblDR);
			this.PDR.Location = new System.Drawing.Point(3, 5);
			this.PDR.Name = "PDR";
			this.PDR.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.SeparatorHighInternalProfile;
			this.PDR.Size = new System.Drawing.Size(91, 49);
			this.PDR.TabIndex = 59;
			this.PDR.Tag = "3";
			//
			// clcDr
			//
			this.clcDr.BackColor = System.Drawing.Color.Transparent;
			this.clcDr.Location = new System.Drawing.Point(5, 13);
			this.clcDr.Margin = new System.Windows.Forms.Padding(4);
			this.clcDr.Name = "clcDr";
			this.clcDr.Size = new System.Drawing.Size(79, 37);
			this.clcDr.TabIndex = 54;
			//
			// lblDR
			//
			this.lblDR.Location = new System.Drawing.Point(0, -3);
			this.lblDR.Name = "lblDR";
			this.lblDR.Size = new System.Drawing.Size(53, 20);
			this.lblDR.TabIndex = 53;
			this.lblDR.Values.Text = "Каналы";
			//
			// btPostGr
			//
			this.btPostGr.Enabled = false;
			this.btPostGr.Location = new System.Drawing.Point(667, 7);
			this.btPostGr.Name = "btPostGr";
			this.btPostGr.Size = new System.Drawing.Size(89, 28);
			this.btPostGr.TabIndex = 46;
			this.btPostGr.Values.Text = "Сохранить";
			this.btPostGr.Click += new System.EventHandler(this.btPostGr_Click);
			//
			// chbFixDataGr
			//
			this.chbFixDataGr.Location = new System.Drawing.Point(375, 35);
			this.chbFixDataGr.Name = "chbFixDataGr";
			this.chbFixDataGr.Size = new System.Drawing.Size(143, 20);
			this.chbFixDataGr.TabIndex = 58;
			this.chbFixDataGr.Values.Text = "Фиксировать данные";
			//
			// cb25h
			//
			this.cb25h.Location = new System.Drawing.Point(375, 19);
			this.cb25h.Name = "cb25h";
			this.cb25h.Size = new System.Drawing.Size(75, 20);
			this.cb25h.TabIndex = 53;
			this.cb25h.Values.Text = "25ый час";
			this.cb25h.CheckedChanged += new System.EventHandler(this.cb25h_CheckedChanged);
			//
			// cb60Koef
			//
			this.cb60Koef.Location = new System.Drawing.Point(375, 3);
			this.cb60Koef.Name = "cb60Koef";
			this.cb60Koef.Size = new System.Drawing.Size(162, 20);
			this.cb60Koef.TabIndex = 57;
			this.cb60Koef.Values.Text = "учитывать коэффициент";
			this.cb60Koef.CheckedChanged += new System.EventHandler(this.dt_ValueChanged);
			//
			// cbUseEmpty60
			//
			this.cbUseEmpty60.Location = new System.Drawing.Point(250, 9);
			this.cbUseEmpty60.Margin = new System.Windows.Forms.Padding(0);
			this.cbUseEmpty60.Name = "cbUseEmpty60";
			this.cbUseEmpty60.Size = new System.Drawing.Size(127, 44);
			this.cbUseEmpty60.StateNormal.Padding = new Padding(-1, -3, -1, -3);
			this.cbUseEmpty60.TabIndex = 52;
			this.cbUseEmpty60.Values.Text = "Заполнять нулями\r\nотстутствующие\r\nзаписи";

			this.cbUseEmpty60.CheckedChanged += new System.EventHandler(this.cbUseEmpty60_CheckedChanged);
			//
			// lblUnits
			//
			this.lblUnits.Location = new System.Drawing.Point(762, 4);
			this.lblUnits.Name = "lblUnits";
			this.lblUnits.Size = new System.Drawing.Size(140, 52);
			this.lblUnits.TabIndex = 51;
			this.lblUnits.Values.Text = "Данные вводятся\r\nв кВт*час \r\n(потребление за 1 час)";
			//
			// btMAdd
			//
			this.btMAdd.DateControl = this.dtGr;
			this.btMAdd.DateOperation = PelleLia.DateOper.AddMonth;
			this.btMAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btMAdd.Location = new System.Drawing.Point(223, 32);
			this.btMAdd.Margin = new System.Windows.Forms.Padding(0);
			this.btMAdd.Name = "btMAdd";
			this.btMAdd.Size = new System.Drawing.Size(25, 15);
			this.btMAdd.StateCommon.Content.Padding = new Padding(-1, -1, -1, -3);
			this.btMAdd.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.btMAdd.TabIndex = 43;
			this.btMAdd.Values.Text = "+M";
			//
			// dtGr
			//
			this.dtGr.CalendarTodayDate = new System.DateTime(2012, 8, 23, 0, 0, 0, 0);
			this.dtGr.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtGr.Location = new System.Drawing.Point(148, 10);
			this.dtGr.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
			this.dtGr.Name = "dtGr";
			this.dtGr.Size = new System.Drawing.Size(99, 21);
			this.dtGr.TabIndex = 34;
			this.dtGr.ValueChanged += new System.EventHandler(this.dt_ValueChanged);
			//
			// btDAdd
			//
			this.btDAdd.DateControl = this.dtGr;
			this.btDAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btDAdd.Location = new System.Drawing.Point(197, 32);
			this.btDAdd.Margin = new System.Windows.Forms.Padding(0);
			this.btDAdd.Name = "btDAdd";
			this.btDAdd.Size = new System.Drawing.Size(24, 15);
			this.btDAdd.StateCommon.Content.Padding = new Padding(-1, -1, -1, -3);
			this.btDAdd.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.btDAdd.TabIndex = 42;
			this.btDAdd.Values.Text = "+1";
			//
			// btDDel
			//
			this.btDDel.DateControl = this.dtGr;
			this.btDDel.DateOperation = PelleLia.DateOper.DelDay;
			this.btDDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btDDel.Location = new System.Drawing.Point(171, 32);
			this.btDDel.Margin = new System.Windows.Forms.Padding(0);
			this.btDDel.Name = "btDDel";
			this.btDDel.Size = new System.Drawing.Size(24, 15);
			this.btDDel.StateCommon.Content.Padding = new Padding(-1, -1, -1, -3);
			this.btDDel.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.btDDel.TabIndex = 41;
			this.btDDel.Values.Text = "-1";
			//
			// btMDel
			//
			this.btMDel.DateControl = this.dtGr;
			this.btMDel.DateOperation = PelleLia.DateOper.DelMonths;
			this.btMDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btMDel.Location = new System.Drawing.Point(145, 32);
			this.btMDel.Margin = new System.Windows.Forms.Padding(0);
			this.btMDel.Name = "btMDel";
			this.btMDel.Size = new System.Drawing.Size(24, 15);
			this.btMDel.StateCommon.Content.Padding = new Padding(-1, -1, -1, -3);
			this.btMDel.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.btMDel.TabIndex = 40;
			this.btMDel.Values.Text = "-M";
			//
			// kryptonLabel1
			//
			this.kryptonLabel1.Location = new System.Drawing.Point(93, 11);
			this.kryptonLabel1.Name = "kryptonLabel1";
			this.kryptonLabel1.Size = new System.Drawing.Size(53, 20);
			this.kryptonLabel1.TabIndex = 38;
			this.kryptonLabel1.Values.Text = "На дату";
			//
			// tabGr30
			//
			this.tabGr30.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
			this.tabGr30.Controls.Add(this.gridGr30);
			this.tabGr30.Controls.Add(this.kryptonPanel8);
			this.tabGr30.Flags = 65534;
			this.tabGr30.LastVisibleSet = true;
			this.tabGr30.Margin = new System.Windows.Forms.Padding(0);
			this.tabGr30.MinimumSize = new System.Drawing.Size(50, 50);
			this.tabGr30.Name = "tabGr30";
			this.tabGr30.Size = new System.Drawing.Size(1134, 380);
			this.tabGr30.Text = "Получасовой график";
			this.tabGr30.ToolTipTitle = "Page ToolTip";
			this.tabGr30.UniqueName = "124A1863173E45F6BF81C0797287FB96";
			//
			// gridGr30
			//
			this.gridGr30.AllowUserToAddRows = false;
			this.gridGr30.AllowUserToDeleteRows = false;
			this.gridGr30.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.gridGr30.ColumnHeadersHeight = 24;
			this.gridGr30.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.edFider30,
			this.edPotr30,
			this.ed1_30,
			this.ed2_30,
			this.ed3_30,
			this.ed4_30,
			this.ed5_30,
			this.ed6_30,
			this.ed7_30,
			this.ed8_30,
			this.ed9_30,
			this.ed10_30,
			this.ed11_30,
			this.ed12_30,
			this.ed13_30,
			this.ed14_30,
			this.ed15_30,
			this.ed16_30,
			this.ed17_30,
			this.ed18_30,
			this.ed19_30,
			this.ed20_30,
			this.ed21_30,
			this.ed22_30,
			this.ed23_30,
			this.ed24_30,
			this.ed25_30,
			this.ed26_30,
			this.ed27_30,
			this.ed28_30,
			this.ed29_30,
			this.ed30_30,
			this.ed31_30,
			this.ed32_30,
			this.ed33_30,
			this.ed34_30,
			this.ed35_30,
			this.ed36_30,
			this.ed37_30,
			this.ed38_30,
			this.ed39_30,
			this.ed40_30,
			this.ed41_30,
			this.ed42_30,
			this.ed43_30,
			this.ed44_30,
			this.ed45_30,
			this.ed46_30,
			this.ed47_30,
			this.ed48_30,
			this.ed49_30,
			this.ed50_30,
			this.idFid,
			this.edRCode,
			this.koef30});
			this.gridGr30.ContextMenuStrip = this.cmsGrid;
			this.gridGr30.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridGr30.Location = new System.Drawing.Point(0, 60);
			this.gridGr30.Name = "gridGr30";
			this.gridGr30.RowHeadersWidth = 10;
			this.gridGr30.Size = new System.Drawing.Size(1134, 320);
			this.gridGr30.TabIndex = 5;
			this.gridGr30.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridGr30_CellBeginEdit);
			this.gridGr30.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridGr30_CellEndEdit);
			this.gridGr30.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridAuto_CellFormatting);
			this.gridGr30.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridGr30_KeyUp);
			this.gridGr30.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grid_MouseDown);
			//
			// edFider30
			//
			this.edFider30.HeaderText = "Точка учета";
			this.edFider30.MaxInputLength = 255;
			this.edFider30.MinimumWidth = 6;
			this.edFider30.Name = "edFider30";
			this.edFider30.ReadOnly = true;
			this.edFider30.Width = 101;
			//
			// edPotr30
			//
			this.edPotr30.HeaderText = "Потребление";
			this.edPotr30.MinimumWidth = 6;
			this.edPotr30.Name = "edPotr30";
			this.edPotr30.ReadOnly = true;
			this.edPotr30.Width = 110;
			//
			// ed1_30
			//
			this.ed1_30.HeaderText = "00:00-00:30";
			this.ed1_30.MaxInputLength = 20;
			this.ed1_30.MinimumWidth = 6;
			this.ed1_30.Name = "ed1_30";
			this.ed1_30.Width = 95;
			//
			// ed2_30
			//
			this.ed2_30.HeaderText = "00:30-01:00";
			this.ed2_30.MaxInputLength = 20;
			this.ed2_30.MinimumWidth = 6;
			this.ed2_30.Name = "ed2_30";
			this.ed2_30.Width = 95;
			//
			// ed3_30
			//
			this.ed3_30.HeaderText = "01:00-01:30";
			this.ed3_30.MaxInputLength = 20;
			this.ed3_30.MinimumWidth = 6;
			this.ed3_30.Name = "ed3_30";
			this.ed3_30.Width = 95;
			//
			// ed4_30
			//
			this.ed4_30.HeaderText = "01:30-02:00";
			this.ed4_30.MaxInputLength = 20;
			this.ed4_30.MinimumWidth = 6;
			this.ed4_30.Name = "ed4_30";
			this.ed4_30.Width = 95;
			//
			// ed5_30
			//
			this.ed5_30.HeaderText = "02:00-02:30";
			this.ed5_30.MaxInputLength = 20;
			this.ed5_30.MinimumWidth = 6;
			this.ed5_30.Name = "ed5_30";
			this.ed5_30.Width = 95;
			//
			// ed6_30
			//
			this.ed6_30.HeaderText = "02:30-03:00";
			this.ed6_30.MaxInputLength = 20;
			this.ed6_30.MinimumWidth = 6;
			this.ed6_30.Name = "ed6_30";
			this.ed6_30.Width = 95;
			//
			// ed7_30
			//
			this.ed7_30.HeaderText = "03:00-03:30";
			this.ed7_30.MaxInputLength = 20;
			this.ed7_30.MinimumWidth = 6;
			this.ed7_30.Name = "ed7_30";
			this.ed7_30.Width = 95;
			//
			// ed8_30
			//
			this.ed8_30.HeaderText = "03:30-04:00";
			this.ed8_30.MaxInputLength = 20;
			this.ed8_30.MinimumWidth = 6;
			this.ed8_30.Name = "ed8_30";
			this.ed8_30.Width = 95;
			//
			// ed9_30
			//
			this.ed9_30.HeaderText = "04:00-04:30";
			this.ed9_30.MaxInputLength = 20;
			this.ed9_30.MinimumWidth = 6;
			this.ed9_30.Name = "ed9_30";
			this.ed9_30.Width = 95;
			//
			// ed10_30
			//
			this.ed10_30.HeaderText = "04:30-05:00";
			this.ed10_30.MaxInputLength = 20;
			this.ed10_30.MinimumWidth = 6;
			this.ed10_30.Name = "ed10_30";
			this.ed10_30.Width = 95;
			//
			// ed11_30
			//
			this.ed11_30.HeaderText = "05:00-05:30";
			this.ed11_30.MaxInputLength = 20;
			this.ed11_30.MinimumWidth = 6;
			this.ed11_30.Name = "ed11_30";
			this.ed11_30.Width = 95;
			//
			// ed12_30
			//
			this.ed12_30.HeaderText = "05:30-06:00";
			this.ed12_30.MaxInputLength = 20;
			this.ed12_30.MinimumWidth = 6;
			this.ed12_30.Name = "ed12_30";
			this.ed12_30.Width = 95;
			//
			// ed13_30
			//
			this.ed13_30.HeaderText = "06:00-06:30";
			this.ed13_30.MaxInputLength = 20;
			this.ed13_30.MinimumWidth = 6;
			this.ed13_30.Name = "ed13_30";
			this.ed13_30.Width = 95;
			//
			// ed14_30
			//
			this.ed14_30.HeaderText = "06:30-07:00";
			this.ed14_30.MaxInputLength = 20;
			this.ed14_30.MinimumWidth = 6;
			this.ed14_30.Name = "ed14_30";
			this.ed14_30.Width = 95;
			//
			// ed15_30
			//
			this.ed15_30.HeaderText = "07:00-07:30";
			this.ed15_30.MaxInputLength = 20;
			this.ed15_30.MinimumWidth = 6;
			this.ed15_30.Name = "ed15_30";
			this.ed15_30.Width = 95;
			//
			// ed16_30
			//
			this.ed16_30.HeaderText = "07:30-08:00";
			this.ed16_30.MaxInputLength = 20;
			this.ed16_30.MinimumWidth = 6;
			this.ed16_30.Name = "ed16_30";
			this.ed16_30.Width = 95;
			//
			// ed17_30
			//
			this.ed17_30.HeaderText = "08:00-08:30";
			this.ed17_30.MaxInputLength = 20;
			this.ed17_30.MinimumWidth = 6;
			this.ed17_30.Name = "ed17_30";
			this.ed17_30.Width = 95;
			//
			// ed18_30
			//
			this.ed18_30.HeaderText = "08:30-09:00";
			this.ed18_30.MaxInputLength = 20;
			this.ed18_30.MinimumWidth = 6;
			this.ed18_30.Name = "ed18_30";
			this.ed18_30.Width = 95;
			//
			// ed19_30
			//
			this.ed19_30.HeaderText = "09:00-09:30";
			this.ed19_30.MaxInputLength = 20;
			this.ed19_30.MinimumWidth = 6;
			this.ed19_30.Name = "ed19_30";
			this.ed19_30.Width = 95;
			//
			// ed20_30
			//
			this.ed20_30.HeaderText = "09:30-10:00";
			this.ed20_30.MaxInputLength = 20;
			this.ed20_30.MinimumWidth = 6;
			this.ed20_30.Name = "ed20_30";
			this.ed20_30.Width = 95;
			//
			// ed21_30
			//
			this.ed21_30.HeaderText = "10:00-10:30";
			this.ed21_30.MaxInputLength = 20;
			this.ed21_30.MinimumWidth = 6;
			this.ed21_30.Name = "ed21_30";
			this.ed21_30.Width = 95;
			//
			// ed22_30
			//
			this.ed22_30.HeaderText = "10:30-11:00";
			this.ed22_30.MaxInputLength = 20;
			this.ed22_30.MinimumWidth = 6;
			this.ed22_30.Name = "ed22_30";
			this.ed22_30.Width = 95;
			//
			// ed23_30
			//
			this.ed23_30.HeaderText = "11:00-11:30";
			this.ed23_30.MaxInputLength = 20;
			this.ed23_30.MinimumWidth = 6;
			this.ed23_30.Name = "ed23_30";
			this.ed23_30.Width = 95;
			//
			// ed24_30
			//
			this.ed24_30.HeaderText = "11:30-12:00";
			this.ed24_30.MaxInputLength = 20;
			this.ed24_30.MinimumWidth = 6;
			this.ed24_30.Name = "ed24_30";
			this.ed24_30.Width = 95;
			//
			// ed25_30
			//
			this.ed25_30.HeaderText = "12:00-12:30";
			this.ed25_30.MaxInputLength = 20;
			this.ed25_30.MinimumWidth = 6;
			this.ed25_30.Name = "ed25_30";
			this.ed25_30.Width = 95;
			//
			// ed26_30
			//
			this.ed26_30.HeaderText = "12:30-13:00";
			this.ed26_30.MaxInputLength = 20;
			this.ed26_30.MinimumWidth = 6;
			this.ed26_30.Name = "ed26_30";
			this.ed26_30.Width = 95;
			//
			// ed27_30
			//
			this.ed27_30.HeaderText = "13:00-13:30";
			this.ed27_30.MaxInputLength = 20;
			this.ed27_30.MinimumWidth = 6;
			this.ed27_30.Name = "ed27_30";
			this.ed27_30.Width = 95;
			//
			// ed28_30
			//
			this.ed28_30.HeaderText = "13:30-14:00";
			this.ed28_30.MaxInputLength = 20;
			this.ed28_30.MinimumWidth = 6;
			this.ed28_30.Name = "ed28_30";
			this.ed28_30.Width = 95;
			//
			// ed29_30
			//
			this.ed29_30.HeaderText = "14:00-14:30";
			this.ed29_30.MaxInputLength = 20;
			this.ed29_30.MinimumWidth = 6;
			this.ed29_30.Name = "ed29_30";
			this.ed29_30.Width = 95;
			//
			// ed30_30
			//
			this.ed30_30.HeaderText = "14:30-15:00";
			this.ed30_30.MaxInputLength = 20;
			this.ed30_30.MinimumWidth = 6;
			this.ed30_30.Name = "ed30_30";
			this.ed30_30.Width = 95;
			//
			// ed31_30
			//
			this.ed31_30.HeaderText = "15:00-15:30";
			this.ed31_30.MaxInputLength = 20;
			this.ed31_30.MinimumWidth = 6;
			this.ed31_30.Name = "ed31_30";
			this.ed31_30.Width = 95;
			//
			// ed32_30
			//
			this.ed32_30.HeaderText = "15:30-16:00";
			this.ed32_30.MaxInputLength = 20;
			this.ed32_30.MinimumWidth = 6;
			this.ed32_30.Name = "ed32_30";
			this.ed32_30.Width = 95;
			//
			// ed33_30
			//
			this.ed33_30.HeaderText = "16:00-16:30";
			this.ed33_30.MaxInputLength = 20;
			this.ed33_30.MinimumWidth = 6;
			this.ed33_30.Name = "ed33_30";
			this.ed33_30.Width = 95;
			//
			// ed34_30
			//
			this.ed34_30.HeaderText = "16:30-17:00";
			this.ed34_30.MaxInputLength = 20;
			this.ed34_30.MinimumWidth = 6;
			this.ed34_30.Name = "ed34_30";
			this.ed34_30.Width = 95;
			//
			// ed35_30
			//
			this.ed35_30.HeaderText = "17:00-17:30";
			this.ed35_30.MaxInputLength = 20;
			this.ed35_30.MinimumWidth = 6;
			this.ed35_30.Name = "ed35_30";
			this.ed35_30.Width = 95;
			//
			// ed36_30
			//
			this.ed36_30.HeaderText = "17:30-18:00";
			this.ed36_30.MaxInputLength = 20;
			this.ed36_30.MinimumWidth = 6;
			this.ed36_30.Name = "ed36_30";
			this.ed36_30.Width = 95;
			//
			// ed37_30
			//
			this.ed37_30.HeaderText = "18:00-18:30";
			this.ed37_30.MaxInputLength = 20;
			this.ed37_30.MinimumWidth = 6;
			this.ed37_30.Name = "ed37_30";
			this.ed37_30.Width = 95;
			//
			// ed38_30
			//
			this.ed38_30.HeaderText = "18:30-19:00";
			this.ed38_30.MaxInputLength = 20;
			this.ed38_30.MinimumWidth = 6;
			this.ed38_30.Name = "ed38_30";
			this.ed38_30.Width = 95;
			//
			// ed39_30
			//
			this.ed39_30.HeaderText = "19:00-19:30";
			this.ed39_30.MaxInputLength = 20;
			this.ed39_30.MinimumWidth = 6;
			this.ed39_30.Name = "ed39_30";
			this.ed39_30.Width = 95;
			//
			// ed40_30
			//
			this.ed40_30.HeaderText = "19:30-20:00";
			this.ed40_30.MaxInputLength = 20;
			this.ed40_30.MinimumWidth = 6;
			this.ed40_30.Name = "ed40_30";
			this.ed40_30.Width = 95;
			//
			// ed41_30
			//
			this.ed41_30.HeaderText = "20:00-20:30";
			this.ed41_30.MaxInputLength = 20;
			this.ed41_30.MinimumWidth = 6;
			this.ed41_30.Name = "ed41_30";
			this.ed41_30.Width = 95;
			//
			// ed42_30
			//
			this.ed42_30.HeaderText = "20:30-21:00";
			this.ed42_30.MaxInputLength = 20;
			this.ed42_30.MinimumWidth = 6;
			this.ed42_30.Name = "ed42_30";
			this.ed42_30.Width = 95;
			//
			// ed43_30
			//
			this.ed43_30.HeaderText = "21:00-21:30";
			this.ed43_30.MaxInputLength = 20;
			this.ed43_30.MinimumWidth = 6;
			this.ed43_30.Name = "ed43_30";
			this.ed43_30.Width = 95;
			//
			// ed44_30
			//
			this.ed44_30.HeaderText = "21:30-22:00";
			this.ed44_30.MaxInputLength = 20;
			this.ed44_30.MinimumWidth = 6;
			this.ed44_30.Name = "ed44_30";
			this.ed44_30.Width = 95;
			//
			// ed45_30
			//
			this.ed45_30.HeaderText = "22:00-22:30";
			this.ed45_30.MaxInputLength = 20;
			this.ed45_30.MinimumWidth = 6;
			this.ed45_30.Name = "ed45_30";
			this.ed45_30.Width = 95;
			//
			// ed46_30
			//
			this.ed46_30.HeaderText = "22:30-23:00";
			this.ed46_30.MaxInputLength = 20;
			this.ed46_30.MinimumWidth = 6;
			this.ed46_30.Name = "ed46_30";
			this.ed46_30.Width = 95;
			//
			// ed47_30
			//
			this.ed47_30.HeaderText = "23:00-23:30";
			this.ed47_30.MaxInputLength = 20;
			this.ed47_30.MinimumWidth = 6;
			this.ed47_30.Name = "ed47_30";
			this.ed47_30.Width = 95;
			//
			// ed48_30
			//
			this.ed48_30.HeaderText = "23:30-24:00";
			this.ed48_30.MaxInputLength = 20;
			this.ed48_30.MinimumWidth = 6;
			this.ed48_30.Name = "ed48_30";
			this.ed48_30.Width = 95;
			//
			// ed49_30
			//
			this.ed49_30.HeaderText = "03:00-03:30 (25 час)";
			this.ed49_30.MinimumWidth = 6;
			this.ed49_30.Name = "ed49_30";
			this.ed49_30.Visible = false;
			this.ed49_30.Width = 140;
			//
			// ed50_30
			//
			this.ed50_30.HeaderText = "03:30-04:00 (25 час)";
			this.ed50_30.MinimumWidth = 6;
			this.ed50_30.Name = "ed50_30";
			this.ed50_30.Visible = false;
			this.ed50_30.Width = 140;
			//
			// idFid
			//
			this.idFid.HeaderText = FID_IDX30;
			this.idFid.MinimumWidth = 6;
			this.idFid.Name = FID_IDX30;
			this.idFid.ReadOnly = true;
			this.idFid.Visible = false;
			this.idFid.Width = 62;
			//
			// edRCode
			//
			this.edRCode.HeaderText = "rcode";
			this.edRCode.MinimumWidth = 6;
			this.edRCode.Name = "edRCode";
			this.edRCode.ReadOnly = true;
			this.edRCode.Visible = false;
			this.edRCode.Width = 66;
			//
			// koef30
			//
			this.koef30.HeaderText = "koef30";
			this.koef30.MinimumWidth = 6;
			this.koef30.Name = "koef30";
			this.koef30.ReadOnly = true;
			this.koef30.Visible = false;
			this.koef30.Width = 71;
			//
			// kryptonPanel8
			//
			this.kryptonPanel8.Controls.Add(this.cbCopyMain30);
			this.kryptonPanel8.Controls.Add(this.panMonthGr30);
			this.kryptonPanel8.Controls.Add(this.grbSourceTypeGr30);
			this.kryptonPanel8.Controls.Add(this.PDR30);
			this.kryptonPanel8.Controls.Add(this.chbFixDataGr30);
			this.kryptonPanel8.Controls.Add(this.cb25h30);
			this.kryptonPanel8.Controls.Add(this.cb30Koef);
			this.kryptonPanel8.Controls.Add(this.cbUseEmpty30);
			this.kryptonPanel8.Controls.Add(this.btGenerateGr30);
			this.kryptonPanel8.Controls.Add(this.lblUnits30);
			this.kryptonPanel8.Controls.Add(this.btPostGr30);
			this.kryptonPanel8.Controls.Add(this.button9);
			this.kryptonPanel8.Controls.Add(this.button10);
			this.kryptonPanel8.Controls.Add(this.button11);
			this.kryptonPanel8.Controls.Add(this.dtGr30);
			this.kryptonPanel8.Controls.Add(this.button12);
			this.kryptonPanel8.Controls.Add(this.kryptonLabel5);
			this.kryptonPanel8.Dock = DockStyle.Top;
			this.kryptonPanel8.Location = new System.Drawing.Point(0, 0);
			this.kryptonPanel8.Name = "kryptonPanel8";
			this.kryptonPanel8.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.SeparatorHighProfile;
			this.kryptonPanel8.Size = new System.Drawing.Size(1134, 60);
			this.kryptonPanel8.TabIndex = 4;
			//
			// cbCopyMain30
			//
			this.cbCopyMain30.Location = new System.Drawing.Point(667, 35);
			this.cbCopyMain30.Name = "cbCopyMain30";
			this.cbCopyMain30.Size = new System.Drawing.Size(90, 20);
			this.cbCopyMain30.TabIndex = 95;
			this.cbCopyMain30.Values.Text = "Копія в осн.";
			//
			// panMonthGr30
			//
			this.panMonthGr30.Controls.Add(this.btnDownloadTemplateMonthGr30);
			this.panMonthGr30.Controls.Add(this.btnSaveMonthGr30);
			this.panMonthGr30.Dock = DockStyle.Right;
			this.panMonthGr30.Location = new System.Drawing.Point(1050, 0);
			this.panMonthGr30.Name = "panMonthGr30";
			this.panMonthGr30.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.SeparatorHighInternalProfile;
			this.panMonthGr30.Size = new System.Drawing.Size(84, 60);
			this.panMonthGr30.TabIndex = 94;
			this.panMonthGr30.Tag = "3";
			this.panMonthGr30.Visible = false;
			//
			// btnDownloadTemplateMonthGr30
			//
			this.btnDownloadTemplateMonthGr30.Location = new System.Drawing.Point(43, 10);
			this.btnDownloadTemplateMonthGr30.Name = "btnDownloadTemplateMonthGr30";
			this.btnDownloadTemplateMonthGr30.Size = new System.Drawing.Size(36, 39);
			this.btnDownloadTemplateMonthGr30.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("btnDownloadTemplateMonthGr30.StateCommon.Back.Image")));
			this.btnDownloadTemplateMonthGr30.StateCommon.Back.ImageStyle = PaletteImageStyle.CenterMiddle;
			this.btnDownloadTemplateMonthGr30.TabIndex = 61;
			this.btnDownloadTemplateMonthGr30.Values.Text = "";
			this.btnDownloadTemplateMonthGr30.Click += new System.EventHandler(this.btnDownloadTemplateMonthGr30_Click);
			//
			// btnSaveMonthGr30
			//
			this.btnSaveMonthGr30.Location = new System.Drawing.Point(3, 10);
			this.btnSaveMonthGr30.Name = "btnSaveMonthGr30";
			this.btnSaveMonthGr30.Size = new System.Drawing.Size(36, 39);
			this.btnSaveMonthGr30.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveMonthGr30.StateCommon.Back.Image")));
			this.btnSaveMonthGr30.StateCommon.Back.ImageStyle = PaletteImageStyle.CenterMiddle;
			this.btnSaveMonthGr30.TabIndex = 60;
			this.btnSaveMonthGr30.Values.Text = "";
			this.btnSaveMonthGr30.Click += new System.EventHandler(this.btnSaveMonthGr30_Click);
			//
			// grbSourceTypeGr30
			//
			this.grbSourceTypeGr30.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.SeparatorHighProfile;
			this.grbSourceTypeGr30.Location = new System.Drawing.Point(533, 2);
			this.grbSourceTypeGr30.Margin = new System.Windows.Forms.Padding(0);
			this.grbSourceTypeGr30.Name = "grbSourceTypeGr30";
			//
			// grbSourceTypeGr30.Panel
			//
			this.grbSourceTypeGr30.Panel.Controls.Add(this.cbbSourceType30);
			this.grbSourceTypeGr30.Size = new System.Drawing.Size(131, 54);
			this.grbSourceTypeGr30.TabIndex = 93;
			this.grbSourceTypeGr30.Values.Heading = "Источник данных";
			//
			// cbbSourceType30
			//
			this.cbbSourceType30.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbbSourceType30.DropDownWidth = 157;
			this.cbbSourceType30.Items.AddRange(new object[] {
			"Без округления",
			"К ближайшему целому",
			"К меньшему",
			"К меньшему с переносом",
			"Перенос остатка (мат округ.)",
			"Перенос ост.(транзит.мат.округ.)",
            "Инвертные группы (перенос+мо )",
            "Перенос ост.(т.м.о. в рамках дня)"});
			this.cbbSourceType30.Location = new System.Drawing.Point(2, 4);
			this.cbbSourceType30.Name = "cbbSourceType30";
			this.cbbSourceType30.Size = new System.Drawing.Size(124, 21);
			this.cbbSourceType30.TabIndex = 10;
			this.cbbSourceType30.SelectedIndexChanged += new System.EventHandler(this.dt_ValueChanged);
			//
			// PDR30
			//
			this.PDR30.Controls.Add(this.clcDr30);
			this.PDR30.Controls.Add(this.lblDR30);
			this.PDR30.Location = new System.Drawing.Point(3, 5);
			this.PDR30.Name = "PDR30";
			this.PDR30.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.SeparatorHighInternalProfile;
			this.PDR30.Size = new System.Drawing.Size(91, 49);
			this.PDR30.TabIndex = 60;
			this.PDR30.Tag = "3";
			//
			// clcDr30
			//
			this.clcDr30.BackColor = System.Drawing.Color.Transparent;
			this.clcDr30.Location = new System.Drawing.Point(5, 13);
			this.clcDr30.Margin = new System.Windows.Forms.Padding(4);
			this.clcDr30.Name = "clcDr30";
			this.clcDr30.Size = new System.Drawing.Size(79, 37);
			this.clcDr30.TabIndex = 54;
			//
			// lblDR30
			//
			this.lblDR30.Location = new System.Drawing.Point(0, -3);
			this.lblDR30.Name = "lblDR30";
			this.lblDR30.Size = new System.Drawing.Size(53, 20);
			this.lblDR30.TabIndex = 53;
			this.lblDR30.Values.Text = "Каналы";
			//
			// chbFixDataGr30
			//
			this.chbFixDataGr30.Location = new System.Drawing.Point(375, 35);
			this.chbFixDataGr30.Name = "chbFixDataGr30";
			this.chbFixDataGr30.Size = new System.Drawing.Size(143, 20);
			this.chbFixDataGr30.TabIndex = 59;
			this.chbFixDataGr30.Values.Text = "Фиксировать данные";
			//
			// cb25h30
			//
			this.cb25h30.Location = new System.Drawing.Point(375, 19);
			this.cb25h30.Name = "cb25h30";
			this.cb25h30.Size = new System.Drawing.Size(75, 20);
			this.cb25h30.TabIndex = 54;
			this.cb25h30.Values.Text = "25ый час";
			this.cb25h30.CheckedChanged += new System.EventHandler(this.cb25h30_CheckedChanged);
			//
			// cb30Koef
			//
			this.cb30Koef.Location = new System.Drawing.Point(375, 3);
			this.cb30Koef.Name = "cb30Koef";
			this.cb30Koef.Size = new System.Drawing.Size(162, 20);
			this.cb30Koef.TabIndex = 58;
			this.cb30Koef.Values.Text = "учитывать коэффициент";
			this.cb30Koef.CheckedChanged += new System.EventHandler(this.dt_ValueChanged);
			//
			// cbUseEmpty30
			//
			this.cbUseEmpty30.Location = new System.Drawing.Point(250, 6);
			this.cbUseEmpty30.Name = "cbUseEmpty30";
			this.cbUseEmpty30.Size = new System.Drawing.Size(127, 52);
			this.cbUseEmpty30.TabIndex = 53;
			this.cbUseEmpty30.Values.Text = "Заполнять нулями\r\nотстутствующие \r\nзаписи";

			this.cbUseEmpty30.CheckedChanged += new System.EventHandler(this.cbUseEmpty30_CheckedChanged);
			//
			// btGenerateGr30
			//
			this.btGenerateGr30.Location = new System.Drawing.Point(916, 10);
			this.btGenerateGr30.Name = "btGenerateGr30";
			this.btGenerateGr30.Size = new System.Drawing.Size(90, 40);
			this.btGenerateGr30.TabIndex = 52;
			this.btGenerateGr30.Values.Text = "Генерировать\r\nна год нули";
			this.btGenerateGr30.Visible = false;
			this.btGenerateGr30.Click += new System.EventHandler(this.btGenerateGr30_Click);
			//
			// lblUnits30
			//
			this.lblUnits30.Location = new System.Drawing.Point(763, 5);
			this.lblUnits30.Name = "lblUnits30";
			this.lblUnits30.Size = new System.Drawing.Size(150, 52);
			this.lblUnits30.TabIndex = 51;
			this.lblUnits30.Values.Text = "Данные вводятся \r\nв кВт*час \r\n(потребление за 30 мин)";
			//
			// btPostGr30
			//
			this.btPostGr30.Enabled = false;
			this.btPostGr30.Location = new System.Drawing.Point(667, 7);
			this.btPostGr30.Name = "btPostGr30";
			this.btPostGr30.Size = new System.Drawing.Size(90, 28);
			this.btPostGr30.TabIndex = 46;
			this.btPostGr30.Values.Text = "Сохранить";
			this.btPostGr30.Click += new System.EventHandler(this.btPostGr30_Click);
			//
			// button9
			//
			this.button9.DateControl = this.dtGr30;
			this.button9.DateOperation = PelleLia.DateOper.AddMonth;
			this.button9.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.button9.Location = new System.Drawing.Point(223, 32);
			this.button9.Margin = new System.Windows.Forms.Padding(0);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(25, 15);
			this.button9.StateCommon.Content.Padding = new Padding(-1, -1, -1, -3);
			this.button9.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.button9.TabIndex = 43;
			this.button9.Values.Text = "+M";
			//
			// dtGr30
			//
			this.dtGr30.CalendarTodayDate = new System.DateTime(2012, 8, 23, 0, 0, 0, 0);
			this.dtGr30.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtGr30.Location = new System.Drawing.Point(148, 10);
			this.dtGr30.MinDate = new System.DateTime(2007, 1, 1, 0, 0, 0, 0);
			this.dtGr30.Name = "dtGr30";
			this.dtGr30.Size = new System.Drawing.Size(99, 21);
			this.dtGr30.TabIndex = 34;
			this.dtGr30.ValueChanged += new System.EventHandler(this.dt_ValueChanged);
			//
			// button10
			//
			this.button10.DateControl = this.dtGr30;
			this.button10.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.button10.Location = new System.Drawing.Point(197, 32);
			this.button10.Margin = new System.Windows.Forms.Padding(0);
			this.button10.Name = "button10";
			this.button10.Size = new System.Drawing.Size(24, 15);
			this.button10.StateCommon.Content.Padding = new Padding(-1, -1, -1, -3);
			this.button10.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
		}
	}
}
