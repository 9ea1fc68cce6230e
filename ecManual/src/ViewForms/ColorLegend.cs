/*
 * Shows a borderless popup legend: a one-column, read-only grid whose rows name data-origin codes,
 * each cell painted with the color MainVar.Rcode2Color gives that code. The constructor fills the
 * rows, Load sizes the form to fit them and centers it over its Owner, and Deactivate closes it.
 * The legend therefore vanishes as soon as focus moves elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using PelleLia;

namespace ARM.ViewForms
{
	public class ColorLegend : KryptonForm
	{
		#region Components
		private IContainer components;
		private KryptonDataGridView grd;
		private DataGridViewTextBoxColumn ccol;
		#endregion Designer Components

		#region Constructors
		/// <summary>
		/// Initialize a new instance of the ColorLegend class.
		/// </summary>
		public ColorLegend()
			: base()
		{
			// Required to support the InitializeComponent method
			InitializeComponent();
			// n receives the index Rows.Add returns, so each color lands on the row just added.
			int n;
			n = grd.Rows.Add(Properties.CommonResource.RCodeAutoData);
			// Only this row falls back to white when Rcode2Color gives Color.Empty; the other rows
			// take the returned color as is.
			grd.Rows[n].Cells[0].Style.BackColor = (MainVar.Rcode2Color(MainVar.Rcode.AutoData) == Color.Empty) ? Color.White : MainVar.Rcode2Color(MainVar.Rcode.AutoData);
			n = grd.Rows.Add(Properties.CommonResource.RCodeBypassFiderData);
			grd.Rows[n].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.BypassFiderData);
			n = grd.Rows.Add(Properties.CommonResource.RCodeFromMaketData);
			grd.Rows[n].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.FromMaketData);
			n = grd.Rows.Add(Properties.CommonResource.RCodeManual);
			grd.Rows[n].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.Manual);
			n = grd.Rows.Add(Properties.CommonResource.RCodeManualFixed);
			grd.Rows[n].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.ManualFixed);
			n = grd.Rows.Add(Properties.CommonResource.RCodeCalculatedData);
			grd.Rows[n].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.CalculatedData);
			n = grd.Rows.Add(Properties.CommonResource.RCodeCalculatedDataNotFull);
			grd.Rows[n].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.CalculatedDataNotFull);
			n = grd.Rows.Add(Properties.CommonResource.RCodeFillData);
			grd.Rows[n].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.FillData);
			n = grd.Rows.Add(Properties.CommonResource.RCodeСompensationData);
			grd.Rows[n].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.CompensationData);
			n = grd.Rows.Add(Properties.CommonResource.RCodeNotFull);
			grd.Rows[n].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.NotFull);
			n = grd.Rows.Add(Properties.CommonResource.RCodeNoData);
			grd.Rows[n].Cells[0].Style.BackColor = MainVar.Rcode2Color(MainVar.Rcode.NoData);
			for (int i = 0; i < grd.Rows.Count; i++)
			{
				// Copying the back color into the selection color keeps a selected cell showing
				// its legend color instead of the grid's highlight.
				grd.Rows[i].Cells[0].Style.SelectionBackColor = grd.Rows[i].Cells[0].Style.BackColor;
			}

		}      //  ctor
		#endregion Constructors

		private void ColorLegend_Deactivate(object sender, EventArgs e)
		{
			this.Close();
		}

		private void ColorLegend_Load(object sender, EventArgs e)
		{
			// Height is the first row's height times the row count, plus 1; 11 rows of 22 pixels
			// give 243. Rows[0] exists because the constructor adds 11 rows.
			int hg = grd.Rows[0].Height * grd.Rows.Count+1;
			int wd = grd.Columns[0].Width + 1;
			this.Size = new Size(wd, hg);
			// Centers over the Owner, which must be set before showing. An owner at X 100 and 800
			// wide, with a 200-wide legend, gives X = 100 + 300 = 400.
			this.Location = new Point(this.Owner.Location.X + (this.Owner.Size.Width - this.Width) / 2, this.Owner.Location.Y + (this.Owner.Size.Height - this.Height) / 2);
		}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}     //  Dispose
		#endregion Dispose

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grd = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
			this.ccol = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
			this.SuspendLayout();
			// 
			// grd
			// 
			this.grd.AllowUserToAddRows = false;
			this.grd.AllowUserToDeleteRows = false;
			this.grd.AllowUserToResizeColumns = false;
			this.grd.AllowUserToResizeRows = false;
			this.grd.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.grd.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.grd.ColumnHeadersVisible = false;
			this.grd.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ccol});
			this.grd.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grd.GridStyles.Style = ComponentFactory.Krypton.Toolkit.DataGridViewStyle.List;
			this.grd.GridStyles.StyleBackground = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
			this.grd.GridStyles.StyleColumn = ComponentFactory.Krypton.Toolkit.GridStyle.List;
			this.grd.GridStyles.StyleDataCells = ComponentFactory.Krypton.Toolkit.GridStyle.List;
			this.grd.GridStyles.StyleRow = ComponentFactory.Krypton.Toolkit.GridStyle.List;
			this.grd.Location = new System.Drawing.Point(0, 0);
			this.grd.MultiSelect = false;
			this.grd.Name = "grd";
			this.grd.PaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Inherit;
			this.grd.ReadOnly = true;
			this.grd.RowHeadersVisible = false;
			this.grd.Size = new System.Drawing.Size(284, 262);
			this.grd.StateCommon.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
			this.grd.StateCommon.BackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelClient;
			this.grd.TabIndex = 0;
			// 
			// ccol
			// 
			this.ccol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.ccol.HeaderText = "Column1";
			this.ccol.Name = "ccol";
			this.ccol.ReadOnly = true;
			this.ccol.Width = 5;
			// 
			// ColorLegend
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Controls.Add(this.grd);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "ColorLegend";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ColorLegend";
			this.Deactivate += new System.EventHandler(this.ColorLegend_Deactivate);
			this.Load += new System.EventHandler(this.ColorLegend_Load);
			((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
