using System;
using System.Data;
using System.Windows.Forms;

using ARM.Properties;

namespace ARM.Common
{
    /// <summary>
    /// Выбор вида ресурса (ETYPE из t_sysparam, только те, что есть у точек учета, и "Все" = 0)
    /// в сворачиваемом заголовке. Устроен как SchemeSelect.
    /// </summary>
    public class ResSelect : UserControl
    {
        /// <summary>
        /// Выбранный вид ресурса; int.MinValue - ничего не выбрано.
        /// Значения нет в списке - выбирается первый элемент.
        /// </summary>
        public int SelectedValue
        {
            get
            {
                try
                {
                    if (cbbRes.SelectedValue == null)
                        return int.MinValue;
                    return Convert.ToInt32(cbbRes.SelectedValue);
                }
                catch
                {
                    // A selected value that cannot be converted to int also reads as int.MinValue,
                    // so it looks the same as no selection.
                    return int.MinValue;
                }
            }
            set
            {
                // idres из t_sysparam.val - строка, поэтому значения сравниваются как строки
                int index = -1;
                for (int i = 0; i < cbbRes.Items.Count && index < 0; i++)
                {
                    DataRowView row = cbbRes.Items[i] as DataRowView;
                    if (row != null && Convert.ToString(row["idres"]).Trim() == value.ToString())
                        index = i;
                }
                // An unknown value falls back to the first item. Only an empty list leaves the
                // index at -1 with nothing selected.
                if (index < 0 && cbbRes.Items.Count > 0)
                    index = 0;
                // Assigning the index raises SelectedIndexChanged, and so CbbChangeIndexEvent,
                // whenever the index actually changes.
                cbbRes.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Write-only; it affects the list alone, and the collapse button stays usable.
        /// </summary>
        public bool CbbEnabled { set { cbbRes.Enabled = value; } }

        public bool Collapsed
        {
            get
            {
                return hgrRes.Collapsed;
            }
            set
            {
                hgrRes.Collapsed = value;
                // 23 - только заголовок, 52 - заголовок со списком
                Height = hgrRes.Collapsed ? 23 : 52;
                btnCollapse.Type = value ? ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowDown : ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            }
        }

        /// <summary>
        /// Items are loaded only when MainVar.localDM is set. Otherwise the list stays empty, and
        /// the SelectedValue setter selects nothing.
        /// </summary>
        public ResSelect()
        {
            InitializeComponent();
            hgrRes.ValuesPrimary.Heading = CommonResource.lblRes;
            // Список виден сразу, формы выставляют значение в конструкторе и при загрузке
            if (MainVar.localDM != null)
                MainVar.LoadResComboBox(true, cbbRes);
        }

        /// <summary>
        /// Смена вида ресурса
        /// </summary>
        public event EventHandler CbbChangeIndexEvent
        {
            // Handlers are attached straight to the list, so they receive cbbRes, not this
            // control, as sender.
            add { cbbRes.SelectedIndexChanged += value; }
            remove { cbbRes.SelectedIndexChanged -= value; }
        }

        private void btnCollapse_Click(object sender, EventArgs e)
        {
            // The height follows the state hgrRes reports at click time. The arrow style is
            // switched only by the Collapsed setter.
            Height = hgrRes.Collapsed ? 23 : 52;
        }

        #region Component Designer generated code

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
            this.hgrRes = new ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup();
            this.btnCollapse = new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup();
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.cbbRes = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.hgrRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hgrRes.Panel)).BeginInit();
            this.hgrRes.Panel.SuspendLayout();
            this.hgrRes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbRes)).BeginInit();
            this.SuspendLayout();
            // 
            // hgrRes
            // 
            this.hgrRes.ButtonSpecs.AddRange(new ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup[] {
            this.btnCollapse});
            this.hgrRes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hgrRes.HeaderVisibleSecondary = false;
            this.hgrRes.Location = new System.Drawing.Point(0, 0);
            this.hgrRes.Name = "hgrRes";
            // 
            // hgrRes.Panel
            // 
            this.hgrRes.Panel.Controls.Add(this.panMain);
            this.hgrRes.Size = new System.Drawing.Size(259, 52);
            this.hgrRes.TabIndex = 7;
            this.hgrRes.ValuesPrimary.Heading = "Ресурс";
            // 
            // btnCollapse
            // 
            this.btnCollapse.Type = ComponentFactory.Krypton.Toolkit.PaletteButtonSpecStyle.ArrowUp;
            this.btnCollapse.UniqueName = "7C1D4F0B2E6A48C59A3B3E0D6F2C8B41";
            this.btnCollapse.Click += new System.EventHandler(this.btnCollapse_Click);
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.cbbRes);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 0);
            this.panMain.Name = "panMain";
            this.panMain.Padding = new System.Windows.Forms.Padding(3);
            this.panMain.Size = new System.Drawing.Size(257, 28);
            this.panMain.TabIndex = 0;
            // 
            // cbbRes
            // 
            this.cbbRes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbbRes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbRes.Location = new System.Drawing.Point(3, 3);
            this.cbbRes.Name = "cbbRes";
            this.cbbRes.Size = new System.Drawing.Size(251, 21);
            this.cbbRes.TabIndex = 0;
            // 
            // ResSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.hgrRes);
            this.Name = "ResSelect";
            this.Size = new System.Drawing.Size(259, 52);
            ((System.ComponentModel.ISupportInitialize)(this.hgrRes.Panel)).EndInit();
            this.hgrRes.Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hgrRes)).EndInit();
            this.hgrRes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbRes)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup hgrRes;
        private ComponentFactory.Krypton.Toolkit.ButtonSpecHeaderGroup btnCollapse;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbbRes;
    }
}
