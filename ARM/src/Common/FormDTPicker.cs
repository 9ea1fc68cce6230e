/*
 * Dialog that lets the user pick a date and time. The constructor builds the controls, replaces
 * their built-in captions with localized resource texts and preloads the given value. The caller
 * reads GetDateTime after the dialog closes through the OK or Cancel button, which set the dialog
 * result.
 */
using System;
using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;
using System.Windows.Forms;

namespace Common
{
	public class FormDTPicker : Form
	{
		private System.ComponentModel.IContainer components;

		private KryptonPanel pD;
		private KryptonButton btnOK;
		private KryptonButton btnCancel;
		private PictureBox imgPic;
		private KryptonDateTimePicker dtpDateTime;
		private KryptonLabel lblDateChoice;

		public DateTime GetDateTime
		{
			get
			{
				return dtpDateTime.Value;
			}
		}

		public FormDTPicker(DateTime dt)
		{
			InitializeComponent();
			// Must run after InitializeComponent, because it overwrites the hardcoded captions
			// that InitializeComponent assigns.
			SetLang();

			// Replaces the zero date that InitializeComponent assigns to the calendar's today
			// marker.
			dtpDateTime.CalendarTodayDate = DateTime.Now;
			// The picker's range, set in InitializeComponent, runs from 2000-01-01 to 2200-12-31.
			dtpDateTime.Value = dt;
		}

		public void SetLang()
		{
			Text = CommonResource.lblDateChoice;
			lblDateChoice.Text = CommonResource.lblDateChoice + ":";

			btnCancel.Text = CommonResource.btCancel;
			btnOK.Text = CommonResource.btChoose;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof (FormDTPicker));
			pD = new KryptonPanel();
			btnCancel = new KryptonButton();
			btnOK = new KryptonButton();
			imgPic = new PictureBox();
			dtpDateTime = new KryptonDateTimePicker();
			lblDateChoice = new KryptonLabel();
			((System.ComponentModel.ISupportInitialize) (pD)).BeginInit();
			pD.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (imgPic)).BeginInit();
			SuspendLayout();
			// 
			// pD
			// 
			pD.Controls.Add(btnCancel);
			pD.Controls.Add(btnOK);
			pD.Controls.Add(imgPic);
			pD.Controls.Add(dtpDateTime);
			pD.Controls.Add(lblDateChoice);
			pD.Dock = DockStyle.Fill;
			pD.Location = new System.Drawing.Point(0, 0);
			pD.Name = "pD";
			pD.PaletteMode = PaletteMode.Global;
			pD.PanelBackStyle = PaletteBackStyle.PanelAlternate;
			pD.Size = new System.Drawing.Size(265, 120);
			pD.TabIndex = 0;
			// 
			// btnCancel
			// 
			btnCancel.ButtonStyle = ButtonStyle.Standalone;
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(144, 84);
			btnCancel.Name = "btnCancel";
			btnCancel.PaletteMode = PaletteMode.Global;
			btnCancel.Size = new System.Drawing.Size(109, 24);
			btnCancel.TabIndex = 31;
			btnCancel.Text = "Отмена";
			btnCancel.Values.ExtraText = "";
			btnCancel.Values.Image = ((System.Drawing.Image) (resources.GetObject("btnCancel.Values.Image")));
			btnCancel.Values.ImageStates.ImageCheckedNormal = null;
			btnCancel.Values.ImageStates.ImageCheckedPressed = null;
			btnCancel.Values.ImageStates.ImageCheckedTracking = null;
			btnCancel.Values.Text = "Отмена";
			// 
			// btnOK
			// 
			btnOK.ButtonStyle = ButtonStyle.Standalone;
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new System.Drawing.Point(10, 84);
			btnOK.Name = "btnOK";
			btnOK.PaletteMode = PaletteMode.Global;
			btnOK.Size = new System.Drawing.Size(109, 24);
			btnOK.TabIndex = 30;
			btnOK.Text = "Выбрать";
			btnOK.Values.ExtraText = "";
			btnOK.Values.Image = ((System.Drawing.Image) (resources.GetObject("btnOK.Values.Image")));
			btnOK.Values.ImageStates.ImageCheckedNormal = null;
			btnOK.Values.ImageStates.ImageCheckedPressed = null;
			btnOK.Values.ImageStates.ImageCheckedTracking = null;
			btnOK.Values.Text = "Выбрать";
			// 
			// imgPic
			// 
			imgPic.BackColor = System.Drawing.Color.Transparent;
			imgPic.BackgroundImageLayout = ImageLayout.None;
			imgPic.Image = ((System.Drawing.Image) (resources.GetObject("imgPic.Image")));
			imgPic.Location = new System.Drawing.Point(13, 12);
			imgPic.Name = "imgPic";
			imgPic.Size = new System.Drawing.Size(56, 52);
			imgPic.SizeMode = PictureBoxSizeMode.CenterImage;
			imgPic.TabIndex = 86;
			imgPic.TabStop = false;
			// 
			// dtpDateTime
			// 
			dtpDateTime.CalendarDayOfWeekStyle = ButtonStyle.CalendarDay;
			dtpDateTime.CalendarDayStyle = ButtonStyle.CalendarDay;
			dtpDateTime.CalendarHeaderStyle = HeaderStyle.Calendar;
			dtpDateTime.CalendarTodayDate = new DateTime(0L);
			dtpDateTime.CalendarTodayFormat = "g";
			dtpDateTime.CalendarTodayText = "Сегодня:";
			dtpDateTime.CustomFormat = "dd.MM.yyyy HH:mm";
			dtpDateTime.DropButtonStyle = ButtonStyle.InputControl;
			dtpDateTime.Format = DateTimePickerFormat.Custom;
			dtpDateTime.InputControlStyle = InputControlStyle.Standalone;
			dtpDateTime.Location = new System.Drawing.Point(75, 44);
			dtpDateTime.MaxDate = new DateTime(2200, 12, 31, 0, 0, 0, 0);
			dtpDateTime.MinDate = new DateTime(2000, 1, 1, 0, 0, 0, 0);
			dtpDateTime.Name = "dtpDateTime";
			dtpDateTime.Size = new System.Drawing.Size(178, 21);
			dtpDateTime.TabIndex = 0;
			dtpDateTime.UpDownButtonStyle = ButtonStyle.InputControl;
			// 
			// lblDateChoice
			// 
			lblDateChoice.LabelStyle = LabelStyle.NormalControl;
			lblDateChoice.Location = new System.Drawing.Point(75, 12);
			lblDateChoice.Name = "lblDateChoice";
			lblDateChoice.PaletteMode = PaletteMode.Global;
			lblDateChoice.Size = new System.Drawing.Size(81, 20);
			lblDateChoice.TabIndex = 87;
			lblDateChoice.Text = "Выбор даты:";
			lblDateChoice.Values.ExtraText = "";
			lblDateChoice.Values.Image = null;
			lblDateChoice.Values.Text = "Выбор даты:";
			// 
			// FormDTPicker
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(265, 120);
			Controls.Add(pD);
			FormBorderStyle = FormBorderStyle.Fixed3D;
			Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FormDTPicker";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Выбор даты";
			((System.ComponentModel.ISupportInitialize) (pD)).EndInit();
			pD.ResumeLayout(false);
			pD.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (imgPic)).EndInit();
			ResumeLayout(false);
		}
	}
}
