namespace ARM.Common
{
    partial class NodeTypeSelect
    {
        #region Требуется для конструктора компонентов

        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NodeTypeSelect));
            this.hgrNodeType = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btnCollapse = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbbNodeType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.hgrNodeType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hgrNodeType.Panel)).BeginInit();
            this.hgrNodeType.Panel.SuspendLayout();
            this.hgrNodeType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbNodeType)).BeginInit();
            this.SuspendLayout();
            // 
            // hgrNodeType
            // 
            this.hgrNodeType.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnCollapse});
            this.hgrNodeType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hgrNodeType.HeaderVisibleSecondary = false;
            this.hgrNodeType.Location = new System.Drawing.Point(0, 0);
            this.hgrNodeType.Name = "hgrNodeType";
            // 
            // hgrNodeType.Panel
            // 
            this.hgrNodeType.Panel.Controls.Add(this.panMain);
            this.hgrNodeType.Size = new System.Drawing.Size(260, 52);
            this.hgrNodeType.StateNormal.HeaderPrimary.Content.ShortText.Font = new System.Drawing.Font("Times New Roman", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.hgrNodeType.TabIndex = 32;
            this.hgrNodeType.ValuesPrimary.Heading = "Тип группировки";
            this.hgrNodeType.ValuesPrimary.Image = ((System.Drawing.Image)(resources.GetObject("hgrNodeType.ValuesPrimary.Image")));
            // 
            // btnCollapse
            // 
            this.btnCollapse.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.btnCollapse.UniqueName = "5DA101E852084AD95DA101E852084AD9";
            this.btnCollapse.Click += new System.EventHandler(this.btnCollapse_Click);
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.cbbNodeType);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Padding = new System.Windows.Forms.Padding(3);
            this.panMain.Size = new System.Drawing.Size(258, 28);
            this.panMain.TabIndex = 0;
            // 
            // cbbNodeType
            // 
            this.cbbNodeType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbbNodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbNodeType.DropDownWidth = 73;
            this.cbbNodeType.Location = new System.Drawing.Point(3, 3);
            this.cbbNodeType.Name = "cbbNodeType";
            this.cbbNodeType.Size = new System.Drawing.Size(252, 21);
            this.cbbNodeType.TabIndex = 39;
            // 
            // NodeTypeSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hgrNodeType);
            this.Name = "NodeTypeSelect";
            this.Size = new System.Drawing.Size(260, 52);
            ((System.ComponentModel.ISupportInitialize)(this.hgrNodeType.Panel)).EndInit();
            this.hgrNodeType.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hgrNodeType)).EndInit();
            this.hgrNodeType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbNodeType)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion
        #endregion
        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrNodeType;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbNodeType;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnCollapse;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;
    }
}
