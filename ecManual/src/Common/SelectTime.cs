using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// Выбор времени суток от 00:00 до 24:00: список с шагом Interval или ввод "ЧЧ:ММ".
    /// </summary>
    public class SelectTime : UserControl
    {
        private readonly ComboBox cbbTime;
        private TimeSpan value = TimeSpan.Zero;
        private TimeSpan interval = TimeSpan.FromMinutes(30);
        /// <summary>
        /// True while the list or the text is changed from code, so that SelectedIndexChanged does
        /// not feed the change back into Value.
        /// </summary>
        private bool filling;

        /// <summary>
        /// Значение изменилось
        /// </summary>
        public event EventHandler ValueChanged;

        public SelectTime()
        {
            cbbTime = new ComboBox();
            cbbTime.Dock = DockStyle.Fill;
            cbbTime.DropDownStyle = ComboBoxStyle.DropDown;
            cbbTime.MaxDropDownItems = 12;
            cbbTime.Name = "cbbTime";
            cbbTime.SelectedIndexChanged += cbbTime_SelectedIndexChanged;
            cbbTime.Validating += cbbTime_Validating;
            cbbTime.KeyDown += cbbTime_KeyDown;
            Controls.Add(cbbTime);
            Size = new Size(59, 21);
            FillItems();
        }

        /// <summary>
        /// Время от начала суток (24:00 - конец суток)
        /// </summary>
        public TimeSpan Value
        {
            get { return value; }
            set
            {
                // Equal values return early, so ValueChanged fires only on a real change. There is
                // no range check: a value past 24:00 or one with seconds just shows as text, with
                // no item selected.
                if (this.value == value)
                    return;
                this.value = value;
                ShowValue();
                if (ValueChanged != null)
                    ValueChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Шаг времени в списке
        /// </summary>
        public TimeSpan Interval
        {
            get { return interval; }
            set
            {
                // Zero or negative steps are ignored, because the fill loop would never end with
                // them.
                if (value <= TimeSpan.Zero || interval == value)
                    return;
                interval = value;
                FillItems();
            }
        }

        [Browsable(false)]
        public int Hour
        {
            // Uses TotalHours, not Hours, so the end of the day gives 24 rather than 0.
            get { return (int)value.TotalHours; }
        }

        [Browsable(false)]
        public int Minute
        {
            get { return value.Minutes; }
        }

        private static string Format(TimeSpan t)
        {
            // Hours come from TotalHours, so the end of the day prints as "24:00" rather than
            // "00:00".
            return string.Format("{0:00}:{1:00}", (int)t.TotalHours, t.Minutes);
        }

        private static bool TryParse(string s, out TimeSpan t)
        {
            t = TimeSpan.Zero;
            string[] parts = (s ?? "").Trim().Split(':');
            int h, m = 0;
            // Accepts "H" or "H:M": "9" gives 09:00 and "9:5" gives 09:05. Text with more than one
            // colon or with non-numbers is rejected.
            if (parts.Length > 2 || !int.TryParse(parts[0], out h) || (parts.Length == 2 && !int.TryParse(parts[1], out m)))
                return false;
            // Caps the value at 24:00 inclusive: "24:00" passes, but "24:01" and "25" do not.
            if (h < 0 || m < 0 || m > 59 || h * 60 + m > 24 * 60)
                return false;
            t = new TimeSpan(h, m, 0);
            return true;
        }

        private void FillItems()
        {
            filling = true;
            cbbTime.BeginUpdate();
            try
            {
                cbbTime.Items.Clear();
                // Both bounds are inclusive: a 30-minute step gives 49 items from 00:00 to 24:00.
                // A 50-minute step ends at 23:20, so 24:00 can then be typed but not picked.
                for (TimeSpan t = TimeSpan.Zero; t <= TimeSpan.FromHours(24); t += interval)
                    cbbTime.Items.Add(Format(t));
            }
            finally
            {
                cbbTime.EndUpdate();
                filling = false;
            }
            ShowValue();
        }

        private void ShowValue()
        {
            filling = true;
            try
            {
                string text = Format(value);
                // A value with no matching item, such as 10:10 with a 30-minute step, leaves no
                // item selected and shows only the text.
                cbbTime.SelectedIndex = cbbTime.Items.IndexOf(text);
                if (cbbTime.SelectedIndex < 0)
                    cbbTime.Text = text;
            }
            finally
            {
                filling = false;
            }
        }

        private void ApplyText(string text)
        {
            TimeSpan t;
            if (TryParse(text, out t))
                Value = t;
            // Always redisplays, so unparsable text reverts to the current value.
            ShowValue();
        }

        private void cbbTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 comes from typing, which is handled on Enter or Validating instead.
            if (!filling && cbbTime.SelectedIndex >= 0)
                ApplyText((string)cbbTime.SelectedItem);
        }

        private void cbbTime_Validating(object sender, CancelEventArgs e)
        {
            ApplyText(cbbTime.Text);
        }

        private void cbbTime_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                ApplyText(cbbTime.Text);
        }
    }
}
