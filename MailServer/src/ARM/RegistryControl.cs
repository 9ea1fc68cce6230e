/*
 * A checkbox control that mirrors and toggles one value under an HKEY_LOCAL_MACHINE key, by
 * default the Windows Run key for autostart. On load it reads the value and checks the box only if
 * it equals RegistryValue, or the executable path when RegistryValue is null. After that, each
 * toggle writes the value, or an empty string when unchecked. If the write fails, the box is
 * flipped back and RegistryErrorText is shown as a tooltip.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
	public partial class RegistryControl : UserControl
	{
		ToolTip _tooltip;

		[System.ComponentModel.Description("Надпись около чекбокса")]
		[System.ComponentModel.Category("Data")]
		public string RegistryCaption
		{
			get { return cbState.Text; }
			set { cbState.Text = value; }
		}

		[System.ComponentModel.Description("Цвет надписи около чекбокса")]
		[System.ComponentModel.Category("Data")]
		public System.Drawing.Color RegistryCaptionColor
		{
			get { return cbState.StateCommon.ShortText.Color1; }
			set { cbState.StateCommon.ShortText.Color1 = value; }
		}

		[System.ComponentModel.Description("Путь ключа в реестре")]
		[System.ComponentModel.Category("Data")]
		public string RegistryPath { get; set; }

		[System.ComponentModel.Description("Название ключа")]
		[System.ComponentModel.Category("Data")]
		public string RegistryKey { get; set; }

		[System.ComponentModel.Description("Значение ключа. При пустом значении, будет использоваться Application.ExecutablePath")]
		[System.ComponentModel.Category("Data")]
		public string RegistryValue { get; set; }

		[System.ComponentModel.Description("Текст при не удачной записи значения")]
		[System.ComponentModel.Category("Data")]
		[System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string RegistryErrorText { get; set; }

		[System.ComponentModel.Description("Текущее состояние")]
		[System.ComponentModel.Category("Data")]
		public bool RegistryState
		{
			get { return cbState.Checked; }
			set { cbState.Checked = value; }
		}

		public RegistryControl()
		{
			InitializeComponent();
			BackColor = System.Drawing.Color.Transparent;
			RegistryPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run\";
			RegistryKey = "somekeyname";
			RegistryErrorText = @"Не удалось установить значение!" + Environment.NewLine + @"Запустите программу от имени администратора.";
			_tooltip = new ToolTip();
		}

		private void RegistryControl_Load(object sender, EventArgs e)
		{
			GetState();
			// The handler is attached only after the initial read, so setting Checked from the
			// registry does not write back.
			cbState.CheckedChanged += new EventHandler(cbState_CheckedChanged);
		}

		private void cbState_CheckedChanged(object sender, EventArgs e)
		{
			if (SetState() != null)
			{
				// The handler is detached while the checkbox is reverted, because otherwise the
				// revert would trigger another write attempt and possibly loop.
				cbState.CheckedChanged -= new EventHandler(cbState_CheckedChanged);
				cbState.Checked = !cbState.Checked;
				cbState.CheckedChanged += new EventHandler(cbState_CheckedChanged);
				_tooltip.Show(RegistryErrorText, cbState);
			}
		}

		private Exception SetState()
		{
			Exception res = null;
			// Only null falls back to the executable path. An empty RegistryValue is written as
			// is.
			string val = RegistryValue ?? Application.ExecutablePath;
			try
			{
				// Write access to LocalMachine usually needs elevation. A missing subkey makes
				// OpenSubKey return null, and the resulting exception is returned here like any
				// other failure.
				var rkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryPath, true);
				if (cbState.Checked) rkey.SetValue(RegistryKey, val);
				else rkey.SetValue(RegistryKey, string.Empty);
				rkey.Close();
			}
			catch (Exception ex)
			{
				res = ex;
			}
			return res;
		}

		private Exception GetState()
		{
			Exception res = null;
			try
			{
				var rkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryPath);
				object val = rkey.GetValue(RegistryKey);
				// A missing value, an empty value or a different path all leave the box unchecked.
				// A read failure leaves the designer default.
				cbState.Checked = val != null && val.ToString() == (RegistryValue ?? Application.ExecutablePath);
				rkey.Close();
			}
			catch (Exception ex)
			{
				res = ex;
			}
			return res;
		}
	}
}
