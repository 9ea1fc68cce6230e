using PresentationControls;

namespace ARM
{
    public partial class DataSourcesListControl
    {
        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            CheckBoxProperties checkBoxProperties = new CheckBoxProperties();
            this.cbDSType = new CheckBoxComboBox();
            this.SuspendLayout();
            // 
            // cbDSType
            //
            checkBoxProperties.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbDSType.CheckBoxProperties = checkBoxProperties;
            this.cbDSType.DisplayMemberSingleItem = " ";
            this.cbDSType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbDSType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDSType.FormattingEnabled = true;
            this.cbDSType.Location = new System.Drawing.Point(0, 0);
            this.cbDSType.MaxDropDownItems = 10;
            this.cbDSType.Name = "cbDSType";
            this.cbDSType.Size = new System.Drawing.Size(150, 21);
            this.cbDSType.TabIndex = 0;
            this.cbDSType.CheckBoxCheckedChanged += new System.EventHandler(cbCH_CheckedChanged);
            //
            // DataSourcesListControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbDSType);
            this.Name = "DataSourcesListControl";
            this.Size = new System.Drawing.Size(150, 21);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
