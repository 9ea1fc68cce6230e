/*
 * Read-only form that shows each result's archive maket as text. The constructor turns every
 * TResultList entry into a block: a success or failure line, the entry's FileName shown as idarc,
 * and the body fetched from Program.dbManager. It then puts the combined text into a fixed-width,
 * non-wrapping rich text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ARM.Properties;
using ComponentFactory.Krypton.Toolkit;

namespace ARM.GUI
{
    /// <summary>
    /// Просмотр макета
    /// </summary>
    public class WShowMaket : KryptonForm
    {
        private IContainer components;

        private KryptonPanel kryptonPanel1;
        private KryptonRichTextBox txtMaketText;

        /// <summary>
        /// Makes one GetArchiveMaketBody call per entry, so Program.dbManager must be ready before
        /// the form is built.
        /// </summary>
        public WShowMaket(List<TResultList> resultArray)
        {
            InitializeComponent();
            Text = CommonResource.txtMaketView;

            StringBuilder str = new StringBuilder();
            resultArray.ForEach(r =>
            {
                int id_arch;
                // If FileName is not an integer, TryParse leaves id_arch at 0 and the lookup is
                // still made with that id.
                int.TryParse(r.FileName, out id_arch);

                // {1} is a newline, so FileName "17" gives the status line, then "idarc = 17:", a
                // blank line, the body, and a closing newline.
                str.AppendFormat("{0}{1}idarc = {2}:{1}{1}{3}{1}",
                    r.Result ? CommonResource.cSuccessWork : CommonResource.cUnSuccessWork, Environment.NewLine,
                    r.FileName, Program.dbManager.GetArchiveMaketBody(id_arch));
            });

            txtMaketText.Text = str.ToString();
            // Places the caret at the start with nothing selected, so the text does not open
            // highlighted.
            txtMaketText.Select(0, 0);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.txtMaketText = new ComponentFactory.Krypton.Toolkit.KryptonRichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.txtMaketText);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.kryptonPanel1.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.kryptonPanel1.Size = new System.Drawing.Size(525, 346);
            this.kryptonPanel1.TabIndex = 0;
            // 
            // txtMaketText
            // 
            this.txtMaketText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMaketText.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Standalone;
            this.txtMaketText.Location = new System.Drawing.Point(0, 0);
            this.txtMaketText.Name = "txtMaketText";
            this.txtMaketText.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Global;
            this.txtMaketText.ReadOnly = true;
            this.txtMaketText.Size = new System.Drawing.Size(525, 346);
            this.txtMaketText.StateCommon.Content.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMaketText.TabIndex = 14;
            this.txtMaketText.WordWrap = false;
            // 
            // WShowMaket
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 346);
            this.Controls.Add(this.kryptonPanel1);
            this.Name = "WShowMaket";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Просмотр макета";
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Dispose the form
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
