namespace ARM.Common
{
    partial class ParamElementFilter
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.cbParam = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cbOperator = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.cbAndOr = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.flowPan = new System.Windows.Forms.FlowLayoutPanel();
            this.txtValue = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.numValue = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.dateValue = new ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker();
            this.vocabValue = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.boolValue = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.vocabCheck = new ComponentFactory.Krypton.Toolkit.KryptonCheckedListBox();
            ((System.ComponentModel.ISupportInitialize)(this.cbParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAndOr)).BeginInit();
            this.flowPan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vocabValue)).BeginInit();
            this.SuspendLayout();
            // 
            // cbParam
            // 
            this.cbParam.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParam.DropDownWidth = 165;
            this.cbParam.Location = new System.Drawing.Point(36, 0);
            this.cbParam.Name = "cbParam";
            this.cbParam.Size = new System.Drawing.Size(143, 21);
            this.cbParam.TabIndex = 87;
            this.cbParam.SelectedIndexChanged += new System.EventHandler(this.cbParam_SelectedIndexChanged);
            // 
            // cbOperator
            // 
            this.cbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOperator.DropDownWidth = 50;
            this.cbOperator.Items.AddRange(new object[] {
            "LIKE",
            "=",
            ">",
            "<",
            ">=",
            "<=",
            "<>",
            "IN",
            "NOT IN",
            "IS NULL",
            "IS NOT NULL"});
            this.cbOperator.Location = new System.Drawing.Point(136, 0);
            this.cbOperator.MaxDropDownItems = 11;
            this.cbOperator.Name = "cbOperator";
            this.cbOperator.Size = new System.Drawing.Size(45, 21);
            this.cbOperator.TabIndex = 88;
            this.cbOperator.SelectedIndexChanged += new System.EventHandler(this.cbOperator_SelectedIndexChanged);
            // 
            // cbAndOr
            // 
            this.cbAndOr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAndOr.DropDownWidth = 51;
            this.cbAndOr.Items.AddRange(new object[] {
            "",
            "&",
            "I"});
            this.cbAndOr.Location = new System.Drawing.Point(1, 0);
            this.cbAndOr.Name = "cbAndOr";
            this.cbAndOr.Size = new System.Drawing.Size(34, 21);
            this.cbAndOr.TabIndex = 86;
            // 
            // flowPan
            // 
            this.flowPan.AutoSize = true;
            this.flowPan.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowPan.Controls.Add(this.txtValue);
            this.flowPan.Controls.Add(this.numValue);
            this.flowPan.Controls.Add(this.dateValue);
            this.flowPan.Controls.Add(this.vocabValue);
            this.flowPan.Controls.Add(this.boolValue);
            this.flowPan.Location = new System.Drawing.Point(179, -3);
            this.flowPan.Name = "flowPan";
            this.flowPan.Size = new System.Drawing.Size(419, 28);
            this.flowPan.TabIndex = 89;
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(3, 3);
            this.txtValue.Multiline = true;
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(104, 21);
            this.txtValue.TabIndex = 15;
            this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
            this.txtValue.Enter += new System.EventHandler(this.txtValue_Enter);
            this.txtValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtValue_KeyDown);
            // 
            // numValue
            // 
            this.numValue.Location = new System.Drawing.Point(113, 3);
            this.numValue.Maximum = new decimal(new int[] {
            -727379968,
            232,
            0,
            0});
            this.numValue.Name = "numValue";
            this.numValue.Size = new System.Drawing.Size(58, 22);
            this.numValue.TabIndex = 16;
            this.numValue.Visible = false;
            this.numValue.ValueChanged += new System.EventHandler(this.txtValue_TextChanged);
            // 
            // dateValue
            // 
            this.dateValue.CalendarTodayDate = new System.DateTime(2017, 8, 23, 0, 0, 0, 0);
            this.dateValue.Location = new System.Drawing.Point(177, 3);
            this.dateValue.Name = "dateValue";
            this.dateValue.Size = new System.Drawing.Size(104, 21);
            this.dateValue.TabIndex = 17;
            this.dateValue.ValueChanged += new System.EventHandler(this.txtValue_TextChanged);
            // 
            // vocabValue
            // 
            this.vocabValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vocabValue.DropDownWidth = 150;
            this.vocabValue.Location = new System.Drawing.Point(287, 3);
            this.vocabValue.Name = "vocabValue";
            this.vocabValue.Size = new System.Drawing.Size(104, 21);
            this.vocabValue.TabIndex = 88;
            this.vocabValue.DropDown += new System.EventHandler(this.vocabValue_DropDown);
            this.vocabValue.SelectedIndexChanged += new System.EventHandler(this.txtValue_TextChanged);
            // 
            // boolValue
            // 
            this.boolValue.AutoSize = false;
            this.boolValue.Location = new System.Drawing.Point(397, 3);
            this.boolValue.Name = "boolValue";
            this.boolValue.Size = new System.Drawing.Size(19, 21);
            this.boolValue.TabIndex = 89;
            this.boolValue.Values.Text = "";
            this.boolValue.CheckedChanged += new System.EventHandler(this.txtValue_TextChanged);
            // 
            // vocabCheck
            // 
            this.vocabCheck.CheckOnClick = true;
            this.vocabCheck.Location = new System.Drawing.Point(604, 0);
            this.vocabCheck.Name = "vocabCheck";
            this.vocabCheck.Size = new System.Drawing.Size(150, 183);
            this.vocabCheck.TabIndex = 90;
            this.vocabCheck.Visible = false;
            this.vocabCheck.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.vocabCheck_ItemCheck);
            // 
            // ParamElementFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vocabCheck);
            this.Controls.Add(this.cbOperator);
            this.Controls.Add(this.flowPan);
            this.Controls.Add(this.cbParam);
            this.Controls.Add(this.cbAndOr);
            this.Name = "ParamElementFilter";
            this.Size = new System.Drawing.Size(754, 21);
            this.Load += new System.EventHandler(this.ParamElementFilter_Load);
            this.Enter += new System.EventHandler(this.Item_Enter);
            this.Resize += new System.EventHandler(this.ParamElementFilter_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.cbParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbOperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAndOr)).EndInit();
            this.flowPan.ResumeLayout(false);
            this.flowPan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vocabValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbParam;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbOperator;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbAndOr;
        private System.Windows.Forms.FlowLayoutPanel flowPan;
        private ComponentFactory.Krypton.Toolkit.KryptonDateTimePicker dateValue;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox vocabValue;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtValue;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown numValue;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox boolValue;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckedListBox vocabCheck;
    }
}
