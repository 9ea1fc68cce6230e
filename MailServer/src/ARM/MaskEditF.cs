/*
 * Lets the user build a file-name or email-subject mask in a dialog, and expands masks into
 * concrete names or wildcard patterns. The add buttons put literal text, date and time format tags
 * and special tokens into edMask. Each change to edMask resets button states and refreshes a live
 * preview through GetFileNameByMask. OK copies the text into the public Mask field, which the
 * caller reads after the dialog closes. The static GetFileNameByMask and GetSearchMask share the
 * tag constants and GetTag, and they handle tags in the same order: code tag, day-shift tag, UTC,
 * Excel, template, then the remaining angle-bracket date formats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    public class MaskEditF : KryptonForm
    {
        /// <summary>
        /// isFileMask is assigned before SetLang because the window title depends on it. Assigning
        /// edMask.Text raises edMask_TextChanged, which sets the initial button states and the
        /// preview.
        /// </summary>
        public MaskEditF(string mName, string mType, string mask, bool isFileMask)
        {
            InitializeComponent();
            this.isFileMask = isFileMask;
            SetLang();
            Mask = mask;
            edType.Text = mType;
            edName.Text = mName;
            edMask.Text = mask;
            panHeader.Visible = isFileMask;
        }

        /// <summary>
        /// Replaces the designer captions with resource strings. Items[4] and Items[3] are the last
        /// entries of the date and time combos, so the equality checks against cManual in the
        /// selection handlers match the localized text.
        /// </summary>
        public void SetLang()
        {
            Text = isFileMask ? Properties.CommonResource.cSetMaskFile : Properties.CommonResource.cSetMaskEmailSubject;
            lblName.Text = Properties.CommonResource.lblName;
            lblType.Text = Properties.CommonResource.lblTypeMaket;
            labMask.Text = Properties.CommonResource.lblMask;
            lblTest.Text = Properties.CommonResource.btTest;
            cbAlign.Text = Properties.CommonResource.cbAlign;
            btAddText.Text = Properties.CommonResource.btAddText;
            btAddDate.Text = Properties.CommonResource.btAddDate;
            btAddTime.Text = Properties.CommonResource.btAddTime;
            BtOK.Text = Properties.CommonResource.btApply;
            BtCancel.Text = Properties.CommonResource.btCancel;
            btAddKod.Text = Properties.CommonResource.cAddKod;
            btnDtToUTC.Text = Properties.CommonResource.btnDtToUTC;
            btnConvertToExcel.Text = Properties.CommonResource.btnConvertToExcel;
            cbDateMask.Items[4] = Properties.CommonResource.cManual;
            cbTimeMask.Items[3] = Properties.CommonResource.cManual;
        }

        private void cbDateMask_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The manual format box is usable only while the manual entry is selected; btAddDate
            // then takes its text instead of the combo's.
            edDateMaskManual.Enabled = cbDateMask.Text == Properties.CommonResource.cManual;
            btAddDate.Enabled = !cbDateMask.IsEmpty();
        }

        private void cbTimeMask_SelectedIndexChanged(object sender, EventArgs e)
        {
            edTimeMaskManual.Enabled = cbTimeMask.Text == Properties.CommonResource.cManual;
            btAddTime.Enabled = !cbTimeMask.IsEmpty();
        }

        private void cbAlign_CheckedChanged(object sender, EventArgs e)
        {
            edAlignSize.Enabled = cbAlign.Checked;
            // Keeps the add-code button disabled while the mask already holds a code tag, even
            // when alignment is toggled.
            btAddKod.Enabled = !edMask.Text.Contains(strK); 
        }

        private void edText_TextChanged(object sender, EventArgs e)
        {
            btAddText.Enabled = !edText.IsEmpty();
        }

        private void btAddText_Click(object sender, EventArgs e)
        {
            edMask.Text += edText.Text;
            edText.Clear();
        }

        private void btAddDate_Click(object sender, EventArgs e)
        {
            // Wraps the chosen format in angle brackets, so "ddMMyyyy" becomes "<ddMMyyyy>";
            // GetFileNameByMask later passes the inner text to DateTime.ToString.
            edMask.Text += $"<{(edDateMaskManual.Enabled ? edDateMaskManual.Text : cbDateMask.Text)}>";
            cbDateMask.Text = string.Empty;
            edDateMaskManual.Clear();
            btAddDate.Enabled = false;
        }

        private void btAddTime_Click(object sender, EventArgs e)
        {
            edMask.Text += $"<{(edTimeMaskManual.Enabled ? edTimeMaskManual.Text : cbTimeMask.Text)}>";
            cbTimeMask.Text = string.Empty;
            edTimeMaskManual.Clear();
            btAddTime.Enabled = false;
        }

        private void btAddKod_Click(object sender, EventArgs e)
        {
            btAddKod.Enabled = false;
            // Inserts at the caret. With alignment checked and size 10 this gives "<K10>";
            // unchecked it gives "<K>", which later inserts the code without padding.
            edMask.Text = edMask.Text.Insert(edMask.SelectionStart, $"{strK}{(cbAlign.Checked ? edAlignSize.Value.ToString() : string.Empty)}{chClose}");
        }

        private void btnDtToUTC_Click(object sender, EventArgs e)
        {
            btnDtToUTC.Enabled = false;

            // Inserts the UTC token at the caret only if it is absent, because GetFileNameByMask
            // removes every copy but converts only once.
            if (!edMask.Text.Contains(strUTC))
            {
                edMask.Text = edMask.Text.Insert(edMask.SelectionStart, $"{strUTC}");
            }

        }

        private void btnConvertToExcel_Click(object sender, EventArgs e)
        {
            btnConvertToExcel.Enabled = false;

            if (!IsExcel(edMask.Text))
            {
                edMask.Text = edMask.Text.Insert(edMask.SelectionStart, $"{strExcel}");
            }
        }

        private void BtOK_Click(object sender, EventArgs e)
        {
            Mask = edMask.Text;
            DialogResult = DialogResult.OK;
        }

        private void BtCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void edMask_TextChanged(object sender, EventArgs e)
        {
            // Two or more dots, as in "a.b.c" splitting into three parts, trigger a warning to the
            // user.
            if (edMask.Text.Split('.').Length > 2)
            {
                BtOK.Enabled = false;
                MessageBox.Show(Properties.CommonResource.txtUseMetaSymbol,
                    Properties.CommonResource.mAttention,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            BtOK.Enabled = true;
            btAddKod.Enabled = !edMask.Text.Contains(strK);
            btnDtToUTC.Enabled = !edMask.Text.Contains(strUTC); 
            btnConvertToExcel.Enabled = !IsExcel(edMask.Text);
            btClearMask.Enabled = !edMask.IsEmpty();
            
            // Previews the mask with the current time and the sample code "12345678"; for example
            // "<K10>" shows "0012345678".
            edTest.Text = GetFileNameByMask(edMask.Text, DateTime.Now, "12345678", false);
        }

        private void btClearMask_Click(object sender, EventArgs e)
        {
            // Clearing raises TextChanged, which recomputes the other buttons and the preview.
            edMask.Clear();
            btAddKod.Enabled = true;
        }

        private void MaskEditF_Load(object sender, EventArgs e)
        {
        }

        public static bool IsExcel(string mask)
        {
            return mask.Contains(strExcel);
        }

        public static bool UseTemplate(string mask)
        {
            return mask.Contains(strTemplate);
        }

        /// <summary>
        /// Returns the substring from the first occurrence of tag through the next '&gt;' after it,
        /// inclusive; for "a&lt;K5&gt;b" and "&lt;K" that is "&lt;K5&gt;". Returns null for an
        /// empty tag, a null mask, a missing tag or a tag with no closing '&gt;'.
        /// </summary>
        static string GetTag(string mask, string tag)
        {
            if (!string.IsNullOrEmpty(tag))
            {
                var start = mask?.IndexOf(tag) ?? -1;
                if (start > -1)
                {
                    var end = mask?.IndexOf(chClose, start + tag.Length) ?? -1;
                    if (end > -1)
                    {
                        return mask.Substring(start, end - start + 1);
                    }
                }
            }
            return null;
        }

        public static string GetFileNameByMask(string mask, DateTime dt, string firmCode, bool isFromRP = false)
        {
            if (string.IsNullOrEmpty(mask)) return string.Empty;
            // MinValue means "now". Otherwise the calendar day of dt is kept and the clock time is
            // taken from the current moment.
            dt = dt == DateTime.MinValue ? DateTime.Now : dt.Date + DateTime.Now.TimeOfDay;
            try
            {
                var tag = GetTag(mask, strK);
                if (!string.IsNullOrEmpty(tag))
                {
                    // A numeric width pads firmCode on the left with zeros ("<K10>" with
                    // "12345678" gives "0012345678"). PadLeft never truncates a longer code. A
                    // non-numeric or empty width inserts firmCode unchanged.
                    mask = mask.Replace(tag, int.TryParse(tag.TrimStart(strK).TrimEnd(chClose).Trim(), out var len) ? firmCode.PadLeft(len, '0') : firmCode);
                }
                tag = GetTag(mask, strS);
                if (!string.IsNullOrEmpty(tag))
                {
                    // A tag such as "<S-1>" moves the date back one day. The tag is removed even
                    // when its value is not a number.
                    if (int.TryParse(tag.TrimStart(strS).TrimEnd(chClose).Trim(), out var days))
                    {
                        dt = dt.AddDays(days);
                    }
                    mask = mask.Replace(tag, string.Empty);
                }
                if (mask.Contains(strUTC))
                {
                    // The conversion runs after the day shift, so the shifted local time is what
                    // gets converted.
                    dt = dt.ToUniversalTime();
                    mask = mask.Replace(strUTC, string.Empty);
                }
                // The Excel and template tokens only mark the mask for callers through IsExcel and
                // UseTemplate, so here they are just removed.
                if (IsExcel(mask))
                {
                    mask = mask.Replace(strExcel, string.Empty);
                }
                if (UseTemplate(mask))
                {
                    mask = mask.Replace(strTemplate, string.Empty);
                }
                // Must run last, because the special tokens also start with '<' and would
                // otherwise be passed to DateTime.ToString as formats. Replace swaps every
                // identical tag at once, and the loop ends when no closed '<…>' remains.
                while (!string.IsNullOrEmpty(tag = GetTag(mask, "<")))
                {
                    mask = mask.Replace(tag, dt.ToString(tag.Trim(new char[] { '<', chClose })));
                }
            }
            catch (Exception)
            {
            }
            // Any exception is swallowed, and the mask is returned with only the substitutions
            // made before the failure.
            return mask;
        }

        /// <summary>
        /// Builds a wildcard pattern matching names produced by GetFileNameByMask. The code tag
        /// becomes '?' repeated for its width, or firmaCodeLength if there is no width; for example
        /// "&lt;K5&gt;_&lt;ddMM&gt;.txt" gives "?????_????.txt".
        /// </summary>
        public static string GetSearchMask(string mask, int firmaCodeLength)
        {
            if (string.IsNullOrEmpty(mask)) return string.Empty;
            try
            {
                var tag = GetTag(mask, strK);
                if (!string.IsNullOrEmpty(tag))
                {
                    mask = mask.Replace(tag, string.Join(string.Empty, Enumerable.Repeat("?", int.TryParse(tag.TrimStart(strK).TrimEnd(chClose).Trim(), out var len) ? len : firmaCodeLength)));
                }
                tag = GetTag(mask, strS);
                if (!string.IsNullOrEmpty(tag))
                {
                    // The day shift changes no character count, so its tag is simply dropped.
                    mask = mask.Replace(tag, string.Empty);
                }
                if (mask.Contains(strUTC))
                {
                    mask = mask.Replace(strUTC, string.Empty);
                }
                if (mask.Contains(strExcel))
                {
                    mask = mask.Replace(strExcel, string.Empty);
                }
                if (mask.Contains(strTemplate))
                {
                    mask = mask.Replace(strTemplate, string.Empty);
                }
                while (!string.IsNullOrEmpty(tag = GetTag(mask, "<")))
                {
                    // Each format character becomes one '?', but a '.' stays literal, so "<dd.MM>"
                    // becomes "??.??". This assumes the formatted output has the same length as
                    // the format string.
                    mask = mask.Replace(tag, string.Join(string.Empty, tag.Trim(new char[] { '<', chClose }).Select(ch => ch == '.' ? "." : "?")));
                }
            }
            catch (Exception)
            {
            }
            return mask;
        }

        /// <summary>
        /// "&lt;K" and "&lt;S" are prefixes whose value runs up to chClose; the other three are
        /// complete tokens matched literally.
        /// </summary>
        const string strK = "<K";
        const string strS = "<S";
        const string strUTC = "<UTC>";
        const string strExcel = "<EXCEL>";
        const string strTemplate = "<TEMPLATE>";
        const char chClose = '>';
        /// <summary>
        /// The result read by the caller. It keeps the constructor's mask unless OK is pressed.
        /// </summary>
        public string Mask = string.Empty;
        /// <summary>
        /// Selects the dialog title in SetLang and whether the name and type header is shown.
        /// </summary>
        public bool isFileMask = true;

        /// <summary>
        /// Disposes designer components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The last entries of both format combos are overwritten in SetLang, and
        /// btClearMask starts hidden and disabled.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaskEditF));
            this.panMain = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.btnConvertToExcel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btAddKod = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnDtToUTC = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.edTest = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lblTest = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.btClearMask = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.edText = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.btAddText = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.edAlignSize = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.edTimeMaskManual = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.cbTimeMask = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.btAddTime = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.edDateMaskManual = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.cbDateMask = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.btAddDate = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.cbAlign = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.labMask = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.edMask = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.lblName = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblType = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.edType = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.edName = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.pic = new System.Windows.Forms.PictureBox();
            this.BtCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.BtOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.panHeader = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.panButtons = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).BeginInit();
            this.panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTimeMask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDateMask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panHeader)).BeginInit();
            this.panHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panButtons)).BeginInit();
            this.panButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.btnConvertToExcel);
            this.panMain.Controls.Add(this.btAddKod);
            this.panMain.Controls.Add(this.btnDtToUTC);
            this.panMain.Controls.Add(this.edTest);
            this.panMain.Controls.Add(this.lblTest);
            this.panMain.Controls.Add(this.btClearMask);
            this.panMain.Controls.Add(this.edText);
            this.panMain.Controls.Add(this.btAddText);
            this.panMain.Controls.Add(this.edAlignSize);
            this.panMain.Controls.Add(this.edTimeMaskManual);
            this.panMain.Controls.Add(this.cbTimeMask);
            this.panMain.Controls.Add(this.btAddTime);
            this.panMain.Controls.Add(this.edDateMaskManual);
            this.panMain.Controls.Add(this.cbDateMask);
            this.panMain.Controls.Add(this.btAddDate);
            this.panMain.Controls.Add(this.cbAlign);
            this.panMain.Controls.Add(this.labMask);
            this.panMain.Controls.Add(this.edMask);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(0, 69);
            this.panMain.Name = "panMain";
            this.panMain.Size = new System.Drawing.Size(380, 258);
            this.panMain.TabIndex = 31;
            // 
            // btnConvertToExcel
            // 
            this.btnConvertToExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConvertToExcel.Location = new System.Drawing.Point(254, 98);
            this.btnConvertToExcel.Name = "btnConvertToExcel";
            this.btnConvertToExcel.Size = new System.Drawing.Size(115, 40);
            this.btnConvertToExcel.StateCommon.Content.ShortText.MultiLineH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.btnConvertToExcel.TabIndex = 103;
            this.btnConvertToExcel.Values.Text = "Преобразовать\r\nв Excel";
            this.btnConvertToExcel.Click += new System.EventHandler(this.btnConvertToExcel_Click);
            // 
            // btAddKod
            // 
            this.btAddKod.Location = new System.Drawing.Point(14, 97);
            this.btAddKod.Name = "btAddKod";
            this.btAddKod.Size = new System.Drawing.Size(115, 40);
            this.btAddKod.StateCommon.Content.ShortText.MultiLineH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.btAddKod.TabIndex = 94;
            this.btAddKod.Values.Text = "Добавить код\r\nпредприятия";
            this.btAddKod.Click += new System.EventHandler(this.btAddKod_Click);
            // 
            // btnDtToUTC
            // 
            this.btnDtToUTC.Location = new System.Drawing.Point(134, 97);
            this.btnDtToUTC.Name = "btnDtToUTC";
            this.btnDtToUTC.Size = new System.Drawing.Size(115, 40);
            this.btnDtToUTC.StateCommon.Content.ShortText.MultiLineH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Center;
            this.btnDtToUTC.TabIndex = 102;
            this.btnDtToUTC.Values.Text = "Дата/время в\r\nстандарте UTC";
            this.btnDtToUTC.Click += new System.EventHandler(this.btnDtToUTC_Click);
            // 
            // edTest
            // 
            this.edTest.AcceptsReturn = true;
            this.edTest.BackColor = System.Drawing.SystemColors.Window;
            this.edTest.Location = new System.Drawing.Point(82, 191);
            this.edTest.MaxLength = 50;
            this.edTest.Name = "edTest";
            this.edTest.ReadOnly = true;
            this.edTest.Size = new System.Drawing.Size(287, 23);
            this.edTest.TabIndex = 101;
            // 
            // lblTest
            // 
            this.lblTest.Location = new System.Drawing.Point(15, 192);
            this.lblTest.Name = "lblTest";
            this.lblTest.Size = new System.Drawing.Size(34, 20);
            this.lblTest.TabIndex = 100;
            this.lblTest.Values.Text = "Тест";
            // 
            // btClearMask
            // 
            this.btClearMask.Enabled = false;
            this.btClearMask.Location = new System.Drawing.Point(145, 201);
            this.btClearMask.Name = "btClearMask";
            this.btClearMask.Size = new System.Drawing.Size(102, 22);
            this.btClearMask.TabIndex = 98;
            this.btClearMask.Values.Text = "Стереть маску";
            this.btClearMask.Visible = false;
            this.btClearMask.Click += new System.EventHandler(this.btClearMask_Click);
            // 
            // edText
            // 
            this.edText.BackColor = System.Drawing.SystemColors.Window;
            this.edText.Location = new System.Drawing.Point(134, 9);
            this.edText.MaxLength = 25;
            this.edText.Name = "edText";
            this.edText.Size = new System.Drawing.Size(235, 23);
            this.edText.TabIndex = 97;
            this.edText.TextChanged += new System.EventHandler(this.edText_TextChanged);
            // 
            // btAddText
            // 
            this.btAddText.Enabled = false;
            this.btAddText.Location = new System.Drawing.Point(14, 8);
            this.btAddText.Name = "btAddText";
            this.btAddText.Size = new System.Drawing.Size(115, 25);
            this.btAddText.TabIndex = 96;
            this.btAddText.Values.Text = "Добавить текст";
            this.btAddText.Click += new System.EventHandler(this.btAddText_Click);
            // 
            // edAlignSize
            // 
            this.edAlignSize.Enabled = false;
            this.edAlignSize.Location = new System.Drawing.Point(209, 141);
            this.edAlignSize.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.edAlignSize.Name = "edAlignSize";
            this.edAlignSize.Size = new System.Drawing.Size(36, 22);
            this.edAlignSize.TabIndex = 95;
            this.edAlignSize.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // edTimeMaskManual
            // 
            this.edTimeMaskManual.BackColor = System.Drawing.SystemColors.Window;
            this.edTimeMaskManual.Enabled = false;
            this.edTimeMaskManual.Location = new System.Drawing.Point(254, 69);
            this.edTimeMaskManual.MaxLength = 16;
            this.edTimeMaskManual.Name = "edTimeMaskManual";
            this.edTimeMaskManual.Size = new System.Drawing.Size(115, 23);
            this.edTimeMaskManual.TabIndex = 93;
            // 
            // cbTimeMask
            // 
            this.cbTimeMask.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimeMask.DropDownWidth = 111;
            this.cbTimeMask.FormattingEnabled = true;
            this.cbTimeMask.Items.AddRange(new object[] {
            "HHmmss",
            "HHmm",
            "mmHH",
            "Вручную"});
            this.cbTimeMask.Location = new System.Drawing.Point(134, 69);
            this.cbTimeMask.Name = "cbTimeMask";
            this.cbTimeMask.Size = new System.Drawing.Size(115, 21);
            this.cbTimeMask.TabIndex = 92;
            this.cbTimeMask.SelectedIndexChanged += new System.EventHandler(this.cbTimeMask_SelectedIndexChanged);
            // 
            // btAddTime
            // 
            this.btAddTime.Enabled = false;
            this.btAddTime.Location = new System.Drawing.Point(14, 68);
            this.btAddTime.Name = "btAddTime";
            this.btAddTime.Size = new System.Drawing.Size(115, 25);
            this.btAddTime.TabIndex = 91;
            this.btAddTime.Values.Text = "Добавить время";
            this.btAddTime.Click += new System.EventHandler(this.btAddTime_Click);
            // 
            // edDateMaskManual
            // 
            this.edDateMaskManual.BackColor = System.Drawing.SystemColors.Window;
            this.edDateMaskManual.Enabled = false;
            this.edDateMaskManual.Location = new System.Drawing.Point(254, 39);
            this.edDateMaskManual.MaxLength = 16;
            this.edDateMaskManual.Name = "edDateMaskManual";
            this.edDateMaskManual.Size = new System.Drawing.Size(115, 23);
            this.edDateMaskManual.TabIndex = 90;
            // 
            // cbDateMask
            // 
            this.cbDateMask.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDateMask.DropDownWidth = 111;
            this.cbDateMask.FormattingEnabled = true;
            this.cbDateMask.Items.AddRange(new object[] {
            "ddMMyyyy",
            "ddMMyy",
            "yyMMdd",
            "ddMM",
            "Вручную"});
            this.cbDateMask.Location = new System.Drawing.Point(134, 39);
            this.cbDateMask.Name = "cbDateMask";
            this.cbDateMask.Size = new System.Drawing.Size(115, 21);
            this.cbDateMask.TabIndex = 89;
            this.cbDateMask.SelectedIndexChanged += new System.EventHandler(this.cbDateMask_SelectedIndexChanged);
            // 
            // btAddDate
            // 
            this.btAddDate.Enabled = false;
            this.btAddDate.Location = new System.Drawing.Point(14, 38);
            this.btAddDate.Name = "btAddDate";
            this.btAddDate.Size = new System.Drawing.Size(115, 25);
            this.btAddDate.TabIndex = 88;
            this.btAddDate.Values.Text = "Добавить дату";
            this.btAddDate.Click += new System.EventHandler(this.btAddDate_Click);
            // 
            // cbAlign
            // 
            this.cbAlign.Location = new System.Drawing.Point(15, 141);
            this.cbAlign.Name = "cbAlign";
            this.cbAlign.Size = new System.Drawing.Size(175, 20);
            this.cbAlign.TabIndex = 87;
            this.cbAlign.Values.Text = "Выравнивать \"0\" до длины";
            this.cbAlign.CheckedChanged += new System.EventHandler(this.cbAlign_CheckedChanged);
            // 
            // labMask
            // 
            this.labMask.Location = new System.Drawing.Point(13, 167);
            this.labMask.Name = "labMask";
            this.labMask.Size = new System.Drawing.Size(46, 20);
            this.labMask.TabIndex = 79;
            this.labMask.Values.Text = "Маска";
            // 
            // edMask
            // 
            this.edMask.AcceptsReturn = true;
            this.edMask.BackColor = System.Drawing.SystemColors.Window;
            this.edMask.Location = new System.Drawing.Point(82, 167);
            this.edMask.MaxLength = 50;
            this.edMask.Name = "edMask";
            this.edMask.Size = new System.Drawing.Size(287, 23);
            this.edMask.TabIndex = 78;
            this.edMask.TextChanged += new System.EventHandler(this.edMask_TextChanged);
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(77, 41);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(65, 20);
            this.lblName.TabIndex = 48;
            this.lblName.Values.Text = "Название";
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(77, 13);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(74, 20);
            this.lblType.TabIndex = 45;
            this.lblType.Values.Text = "Тип макета";
            // 
            // edType
            // 
            this.edType.BackColor = System.Drawing.SystemColors.Window;
            this.edType.Location = new System.Drawing.Point(168, 12);
            this.edType.Name = "edType";
            this.edType.ReadOnly = true;
            this.edType.Size = new System.Drawing.Size(201, 23);
            this.edType.TabIndex = 44;
            // 
            // edName
            // 
            this.edName.BackColor = System.Drawing.SystemColors.Window;
            this.edName.Location = new System.Drawing.Point(168, 40);
            this.edName.MaxLength = 10;
            this.edName.Name = "edName";
            this.edName.ReadOnly = true;
            this.edName.Size = new System.Drawing.Size(201, 23);
            this.edName.TabIndex = 35;
            // 
            // pic
            // 
            this.pic.BackColor = System.Drawing.Color.Transparent;
            this.pic.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pic.Image = ((System.Drawing.Image)(resources.GetObject("pic.Image")));
            this.pic.Location = new System.Drawing.Point(15, 12);
            this.pic.Name = "pic";
            this.pic.Size = new System.Drawing.Size(56, 52);
            this.pic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pic.TabIndex = 85;
            this.pic.TabStop = false;
            // 
            // BtCancel
            // 
            this.BtCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtCancel.Location = new System.Drawing.Point(206, 8);
            this.BtCancel.Name = "BtCancel";
            this.BtCancel.Size = new System.Drawing.Size(125, 24);
            this.BtCancel.TabIndex = 30;
            this.BtCancel.Values.Image = ((System.Drawing.Image)(resources.GetObject("BtCancel.Values.Image")));
            this.BtCancel.Values.Text = "Отмена";
            this.BtCancel.Click += new System.EventHandler(this.BtCancel_Click);
            // 
            // BtOK
            // 
            this.BtOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtOK.Location = new System.Drawing.Point(52, 8);
            this.BtOK.Name = "BtOK";
            this.BtOK.Size = new System.Drawing.Size(125, 24);
            this.BtOK.TabIndex = 29;
            this.BtOK.Values.Image = ((System.Drawing.Image)(resources.GetObject("BtOK.Values.Image")));
            this.BtOK.Values.Text = "Применить";
            this.BtOK.Click += new System.EventHandler(this.BtOK_Click);
            // 
            // panHeader
            // 
            this.panHeader.Controls.Add(this.pic);
            this.panHeader.Controls.Add(this.edName);
            this.panHeader.Controls.Add(this.edType);
            this.panHeader.Controls.Add(this.lblType);
            this.panHeader.Controls.Add(this.lblName);
            this.panHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panHeader.Location = new System.Drawing.Point(0, 0);
            this.panHeader.Name = "panHeader";
            this.panHeader.Size = new System.Drawing.Size(380, 69);
            this.panHeader.TabIndex = 32;
            // 
            // panButtons
            // 
            this.panButtons.Controls.Add(this.BtCancel);
            this.panButtons.Controls.Add(this.BtOK);
            this.panButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panButtons.Location = new System.Drawing.Point(0, 287);
            this.panButtons.Name = "panButtons";
            this.panButtons.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            this.panButtons.Size = new System.Drawing.Size(380, 40);
            this.panButtons.TabIndex = 33;
            // 
            // MaskEditF
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 327);
            this.Controls.Add(this.panButtons);
            this.Controls.Add(this.panMain);
            this.Controls.Add(this.panHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MaskEditF";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройка маски файла для макета";
            this.Load += new System.EventHandler(this.MaskEditF_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panMain)).EndInit();
            this.panMain.ResumeLayout(false);
            this.panMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTimeMask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDateMask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panHeader)).EndInit();
            this.panHeader.ResumeLayout(false);
            this.panHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panButtons)).EndInit();
            this.panButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonButton BtCancel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton BtOK;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panMain;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox cbAlign;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel labMask;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox edMask;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblName;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblType;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox edType;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox edName;
        private System.Windows.Forms.PictureBox pic;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btAddDate;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox edDateMaskManual;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbDateMask;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox edTimeMaskManual;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cbTimeMask;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btAddTime;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btAddKod;
        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown edAlignSize;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox edText;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btAddText;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btClearMask;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox edTest;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblTest;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panHeader;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel panButtons;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnDtToUTC;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnConvertToExcel;
    }
}
