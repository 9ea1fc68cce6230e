/*
 * Lists the application settings by reflection. Every public instance field of Config whose type
 * is plain (see IsPlain), except Password, becomes a grid row holding the field name, its value as
 * invariant-culture text, and the FieldInfo in the row Tag. The find box hides rows whose names
 * lack the typed text. OK parses every row before assigning any of them and then calls
 * Config.Save, so one bad value leaves Config unchanged.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    /// <summary>
    /// Конфигурация АРМ: the settings of Arm.cfg (the public fields of Config with a plain value:
    /// text, number, yes/no or a list value), edited in a table and written with Config.Save.
    /// </summary>
    public class ConfForm : KryptonForm
    {
        readonly DataGridView grid = new DataGridView();
        readonly TextBox txtFind = new TextBox { Width = 200 };

        static string L(string uk, string en, string ru)
        {
            return MainVar.ToLang(Config.Instance.activeLanguage, uk, en, ru);
        }

        /// <summary>
        /// Plain types are string, bool, int, long, double, decimal and any enum. Fields of other
        /// types never reach the grid.
        /// </summary>
        static bool IsPlain(Type t)
        {
            return t == typeof(string) || t == typeof(bool) || t == typeof(int) || t == typeof(long) || t == typeof(double)
                || t == typeof(decimal) || t.IsEnum;
        }

        public ConfForm()
        {
            Text = L("Конфігурація АРМ", "ARM settings", "Конфигурация АРМ");
            Size = new Size(640, 560);
            StartPosition = FormStartPosition.CenterParent;

            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            top.Controls.Add(new Label { Text = L("Пошук", "Find", "Поиск"), AutoSize = true, Margin = new Padding(3, 7, 0, 0) });
            top.Controls.Add(txtFind);
            // Case-insensitive substring match on the name column. Empty text matches every row,
            // so clearing the box shows all settings again.
            txtFind.TextChanged += (s, e) =>
            {
                foreach (DataGridViewRow r in grid.Rows)
                    r.Visible = r.Cells[0].Value.ToString().IndexOf(txtFind.Text, StringComparison.OrdinalIgnoreCase) >= 0;
            };

            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns.Add("name", L("Параметр", "Setting", "Параметр"));
            grid.Columns.Add("value", L("Значення", "Value", "Значение"));
            grid.Columns[0].ReadOnly = true;

            var bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            var btCancel = new Button { Text = L("Скасувати", "Cancel", "Отмена"), DialogResult = DialogResult.Cancel };
            var btOk = new Button { Text = "OK" };
            btOk.Click += btOk_Click;
            bottom.Controls.Add(btCancel);
            bottom.Controls.Add(btOk);
            CancelButton = btCancel;

            Controls.Add(grid);
            Controls.Add(top);
            Controls.Add(bottom);

            // Rows are sorted by field name, and Password never gets a row.
            foreach (FieldInfo f in typeof(Config).GetFields(BindingFlags.Public | BindingFlags.Instance)
                .Where(f => IsPlain(f.FieldType) && f.Name != "Password").OrderBy(f => f.Name))
            {
                object v = f.GetValue(Config.Instance);
                // Uses the invariant culture, so a double appears as "1.5" in any locale and
                // btOk_Click parses it back with the same culture.
                int i = grid.Rows.Add(f.Name, Convert.ToString(v, CultureInfo.InvariantCulture));
                grid.Rows[i].Tag = f;
            }
        }

        /// <summary>
        /// EndEdit commits a cell that is still being edited. Strings are kept as typed, enums are
        /// parsed by name ignoring case, and other types go through ChangeType with the invariant
        /// culture: "1.5" gives 1.5 for a double and "false" gives false for a bool, while an empty
        /// cell fails for numbers. The first failure names the field, moves to its cell and returns
        /// before anything is assigned.
        /// </summary>
        private void btOk_Click(object sender, EventArgs e)
        {
            grid.EndEdit();
            var values = new System.Collections.Generic.List<Tuple<FieldInfo, object>>();
            foreach (DataGridViewRow r in grid.Rows)
            {
                var f = (FieldInfo)r.Tag;
                string text = Convert.ToString(r.Cells[1].Value) ?? string.Empty;
                try
                {
                    object v = f.FieldType == typeof(string) ? text
                        : f.FieldType.IsEnum ? Enum.Parse(f.FieldType, text, true)
                        : Convert.ChangeType(text, f.FieldType, CultureInfo.InvariantCulture);
                    values.Add(Tuple.Create(f, v));
                }
                catch (Exception)
                {
                    Err.ShowError(ARM.Properties.CommonResource.cError, f.Name + ": " + text);
                    grid.CurrentCell = r.Cells[1];
                    return;
                }
            }
            foreach (var v in values)
                v.Item1.SetValue(Config.Instance, v.Item2);
            Config.Instance.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
