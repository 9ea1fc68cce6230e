namespace ARM
{
    partial class DataSourcesListControl
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            PresentationControls.CheckBoxProperties checkBoxProperties1 = new PresentationControls.CheckBoxProperties();
            this.cbDSType = new PresentationControls.CheckBoxComboBox();
            this.SuspendLayout();
            // 
            // cbDSType
            // 
            checkBoxProperties1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cbDSType.CheckBoxProperties = checkBoxProperties1;
            this.cbDSType.DisplayMemberSingleItem = " ";
            this.cbDSType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbDSType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDSType.FormattingEnabled = true;
            this.cbDSType.Location = new System.Drawing.Point(0, 0);
            this.cbDSType.MaxDropDownItems = 10;
            this.cbDSType.Name = "cbDSType";
            this.cbDSType.Size = new System.Drawing.Size(150, 21);
            this.cbDSType.TabIndex = 0;
            this.cbDSType.CheckBoxCheckedChanged += new System.EventHandler(this.cbCH_CheckedChanged);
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

        private PresentationControls.CheckBoxComboBox cbDSType;
    }
}
