/*
 * Builds a settings dialog from a map of field names to captions, and writes the choices back into
 * a Config object through reflection. The constructor shows one checkbox for each key that matches
 * a public field on Config and ticks it from that field's current value. The form grows taller as
 * the checkboxes stack up. Clicking OK copies each checkbox's state into the field with the same
 * name and then calls Save.
 */
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ARM
{
    public class ConfigEditor : KryptonForm
    {
        private readonly Config _config;
        private IContainer components;
        private KryptonPanel panelMain;
        private KryptonPanel panelButtons;
        private KryptonButton btOK;
        private KryptonButton btCancel;

        /// <summary>
        /// Each key in configFields is a field name on Config. The first array element is the
        /// checkbox caption.
        /// </summary>
        public ConfigEditor(Config config, Dictionary<string, object[]> configFields)
        {
            // SetLang must run after InitializeComponent, because it sets the text of buttons that
            // InitializeComponent creates.
            InitializeComponent();
            SetLang();

            _config = config;

            int lastX = 15;
            int lastY = 15;

            foreach (KeyValuePair<string, object[]> configField in configFields)
            {
                // GetField with no binding flags finds only public fields, so keys that name
                // private fields or properties are skipped here.
                var field = _config.GetType().GetField(configField.Key);
                if (field == null)
                    continue;

                object value = field.GetValue(config);

                // The field value must be a bool, because CreateControl casts it to bool and
                // throws on any other type.
                Control control = CreateControl(configField, value, ref lastX, ref lastY);

                panelMain.Controls.Add(control);

                // This grows the form so the button bar stays below the last checkbox. For
                // example, if Height is 200, the limit is 200-52-50=98. Once lastY reaches 103,
                // Height becomes 103+52+50=205.
                if (lastY > Height - panelButtons.Height - 50)
                    Height = lastY + panelButtons.Height + 50;
            }
        }

        private void SetLang()
        {
            Text = Properties.CommonResource.txtOptions;
            btOK.Text = Properties.CommonResource.btSave;
            btCancel.Text = Properties.CommonResource.btnClose;
        }

        private Control CreateControl(KeyValuePair<string, object[]> configField, object value, ref int lastX, ref int lastY)
        {
            object param = null;

            if (configField.Value.Length > 1)
                param = (int)configField.Value[1];

            var control = new KryptonCheckBox
            {
                Checked = (bool)value
            };
            // btOK_Click uses this name to find the same field again when saving.
            control.Name = configField.Key;
            control.Text = configField.Value[0].ToString();
            control.Location = new Point(lastX, lastY);
            // Only lastY moves, so the checkboxes form one column. A checkbox 20 high placed at 15
            // puts the next one at 45.
            lastY += control.Height + 10;
            return control;
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            foreach (Control control in panelMain.Controls)
            {

                object value = null;

                if (control is KryptonCheckBox)
                    value = (control as KryptonCheckBox).Checked;


                // The control name set in CreateControl is used to look up the field that receives
                // the value.
                var field = _config.GetType().GetField(control.Name);
                if (field == null)
                    continue;
                field.SetValue(_config, value);
            }
            // btOK has DialogResult.OK, so a modal dialog closes after this handler has saved.
            _config.Save();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigEditor));
            panelMain = new KryptonPanel();
            panelButtons = new KryptonPanel();
            btOK = new KryptonButton();
            btCancel = new KryptonButton();
            ((ISupportInitialize)panelMain).BeginInit();
            ((ISupportInitialize)panelButtons).BeginInit();
            panelButtons.SuspendLayout();
            SuspendLayout();
            // 
            // panelMain
            // 
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 0);
            panelMain.Margin = new Padding(15);
            panelMain.Name = "panelMain";
            panelMain.Padding = new Padding(15);
            panelMain.PaletteMode = (PaletteMode)0;
            panelMain.PanelBackStyle = (PaletteBackStyle)50;
            panelMain.Size = new Size(420, 72);
            panelMain.TabIndex = 0;
            // 
            // panelButtons
            // 
            panelButtons.Controls.Add(btOK);
            panelButtons.Controls.Add(btCancel);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Location = new Point(0, 72);
            panelButtons.Name = "panelButtons";
            panelButtons.PaletteMode = (PaletteMode)0;
            panelButtons.PanelBackStyle = (PaletteBackStyle)57;
            panelButtons.Size = new Size(420, 52);
            panelButtons.TabIndex = 1;
            // 
            // btOK
            // 
            btOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btOK.ButtonStyle = ButtonStyle.Standalone;
            btOK.DialogResult = DialogResult.OK;
            btOK.Location = new Point(202, 15);
            btOK.Name = "btOK";
            btOK.PaletteMode = (PaletteMode)0;
            btOK.Size = new Size(100, 25);
            btOK.TabIndex = 4;
            btOK.Text = "Сохранить";
            btOK.Values.ExtraText = "";
            btOK.Values.Image = (Image)resources.GetObject("btOK.Values.Image");
            btOK.Values.ImageStates.ImageCheckedNormal = null;
            btOK.Values.ImageStates.ImageCheckedPressed = null;
            btOK.Values.ImageStates.ImageCheckedTracking = null;
            btOK.Values.Text = "Сохранить";
            btOK.Click += new EventHandler(btOK_Click);
            // 
            // btCancel
            // 
            btCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btCancel.ButtonStyle = ButtonStyle.Standalone;
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Location = new Point(308, 15);
            btCancel.Name = "btCancel";
            btCancel.PaletteMode = (PaletteMode)0;
            btCancel.Size = new Size(100, 25);
            btCancel.TabIndex = 3;
            btCancel.Text = "Закрыть";
            btCancel.Values.ExtraText = "";
            btCancel.Values.Image = (Image)resources.GetObject("btCancel.Values.Image");
            btCancel.Values.ImageStates.ImageCheckedNormal = null;
            btCancel.Values.ImageStates.ImageCheckedPressed = null;
            btCancel.Values.ImageStates.ImageCheckedTracking = null;
            btCancel.Values.Text = "Закрыть";
            // 
            // ConfigEditor
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(420, 124);
            Controls.Add(panelMain);
            Controls.Add(panelButtons);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfigEditor";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Настройки";
            ((ISupportInitialize)panelMain).EndInit();
            ((ISupportInitialize)panelButtons).EndInit();
            panelButtons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
