/*
 * Models one entry of the formula editor, plus a small dialog that changes a point's mission. A
 * FormulaObject keeps its formula text as the single initial Value and as SelectedValue, reads a
 * point's direction from that text when it has the channel form, and takes its group caption and
 * highlight colours from Type and Mission. FormulaObjectMission shows one radio button for each
 * mission from 0 to 2 and writes the checked index back into the same FormulaObject only when the
 * dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    /// <summary>
    /// One object the formula editor offers: an operation, bracket, comment, function, point
    /// channel, tariff, constant or coefficient, with the formula text it writes (SelectedValue,
    /// one of Values) and, for points, its direction and mission (t_formula_member.idmission).
    /// </summary>
    public class FormulaObject
    {
        public enum ObjType
        {
            Operation, Bracket, Comment, Function, Fider, Company, Const, Koef, AbsentFider
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Serial { get; set; }
        public ObjType Type { get; set; }
        /// <summary>
        /// Starts as a one-item list holding the constructor's value. The setter is private, but
        /// the list itself can still be added to.
        /// </summary>
        public List<object> Values { get; private set; }
        public object SelectedValue { get; set; }
        /// <summary>Direction of a point channel: the number after the comma in "&lt;V.id,dr.V&gt;".</summary>
        public short Direction { get; set; }
        /// <summary>0 - учитывается в формуле, 1 - расчетная величина, 2 - канал.</summary>
        public int Mission { get; set; }

        /// <summary>
        /// Mission is 0 here.
        /// </summary>
        public FormulaObject(int id, string name, string serial, ObjType type, object value)
            : this(id, name, serial, type, 0, value)
        {
        }

        public FormulaObject(int id, string name, string serial, ObjType type, int mission, object value)
        {
            Id = id;
            Name = name;
            Serial = serial;
            Type = type;
            Mission = mission;
            Values = new List<object> { value };
            SelectedValue = value;
            // The pattern needs '<', capital letters, '.', digits and ',' at the very start, and
            // captures the optionally negative integer that follows. For example, "<V.12,-1.V>"
            // gives Direction -1 and "<V.12,2.V>" gives 2. Any other text, or a null value
            // (matched as empty), leaves Direction at 0.
            Match m = Regex.Match(value == null ? string.Empty : value.ToString(), @"^<[A-Z]+\.\d+,(-?\d+)");
            if (m.Success)
                Direction = short.Parse(m.Groups[1].Value);
        }

        /// <summary>A tariff: the value and the tariff type it stands for (as direction and mission).</summary>
        public FormulaObject(int id, string name, string serial, ObjType type, object value, int direction, int mission)
            : this(id, name, serial, type, mission, value)
        {
            // Runs after the chained constructor, so the given direction replaces anything parsed
            // from value.
            Direction = (short)direction;
        }

        /// <summary>Name of the object group in the tree of used objects.</summary>
        public string TypeStr
        {
            get
            {
                string l = Config.Instance.activeLanguage;
                switch (Type)
                {
                    // The default branch covers AbsentFider and any value outside the listed ones.
                    case ObjType.Operation: return MainVar.ToLang(l, "Операції", "Operations", "Операции");
                    case ObjType.Bracket: return MainVar.ToLang(l, "Дужки", "Brackets", "Скобки");
                    case ObjType.Comment: return MainVar.ToLang(l, "Коментарі", "Comments", "Комментарии");
                    case ObjType.Function: return MainVar.ToLang(l, "Функції", "Functions", "Функции");
                    case ObjType.Fider: return MainVar.ToLang(l, "Точки обліку", "Metering points", "Точки учета");
                    case ObjType.Company: return MainVar.ToLang(l, "Тарифи", "Tariffs", "Тарифы");
                    case ObjType.Const: return MainVar.ToLang(l, "Константи", "Constants", "Константы");
                    case ObjType.Koef: return MainVar.ToLang(l, "Коефіцієнти", "Coefficients", "Коэффициенты");
                    default: return MainVar.ToLang(l, "Відсутні точки", "Absent points", "Отсутствующие точки");
                }
            }
        }

        /// <summary>Colour the object's text gets when it is highlighted in the formula.</summary>
        public Color Color
        {
            get
            {
                // Operation, Bracket, Comment and Function fall through to the default brown.
                switch (Type)
                {
                    case ObjType.Fider: return Color.Blue;
                    case ObjType.Company: return Color.DarkGreen;
                    case ObjType.Const: return Color.DarkOrange;
                    case ObjType.Koef: return Color.Purple;
                    case ObjType.AbsentFider: return Color.Red;
                    default: return Color.Brown;
                }
            }
        }

        /// <summary>Colour of a used point by its mission.</summary>
        public Color MissionColor
        {
            get
            {
                // Mission 0, and any value other than 1 or 2, gives black.
                switch (Mission)
                {
                    case 1: return Color.Blue;
                    case 2: return Color.DarkGreen;
                    default: return Color.Black;
                }
            }
        }

        /// <summary>
        /// Returns Name, so lists and trees that hold FormulaObject items show the name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Выбор режима (mission) точки в формуле.
    /// </summary>
    public class FormulaObjectMission : KryptonForm
    {
        readonly FormulaObject obj;
        /// <summary>
        /// One button per mission, and the index is the mission number.
        /// </summary>
        readonly RadioButton[] rb = new RadioButton[3];

        public FormulaObjectMission(FormulaObject fo)
        {
            obj = fo;
            string l = Config.Instance.activeLanguage;
            Text = MainVar.ToLang(l, "Режим", "Mode", "Режим") + ": " + fo.Name;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(320, 150);
            string[] txt =
            {
                MainVar.ToLang(l, "Учитывается в формуле", "Used in the formula", "Учитывается в формуле"),
                MainVar.ToLang(l, "Розрахункова величина", "Calculated value", "Расчетная величина"),
                MainVar.ToLang(l, "Канал", "Channel", "Канал")
            };
            for (int i = 0; i < rb.Length; i++)
            {
                // The button whose index equals the current Mission starts checked; a Mission
                // outside 0–2 leaves none checked. All three sit in the same container, so
                // checking one clears the others.
                rb[i] = new RadioButton { Text = txt[i], Left = 12, Top = 10 + i * 26, Width = 290, Checked = fo.Mission == i };
                Controls.Add(rb[i]);
            }
            var ok = new Button { Text = "OK", Left = 140, Top = 110, DialogResult = DialogResult.OK };
            var cancel = new Button { Text = MainVar.ToLang(l, "Скасувати", "Cancel", "Отмена"), Left = 225, Top = 110, DialogResult = DialogResult.Cancel };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            // Mission is written only when the dialog closes with OK; Cancel or closing the window
            // leaves it unchanged. The change goes straight into the passed object, so the caller
            // reads it from there.
            FormClosing += (s, e) =>
            {
                if (DialogResult == DialogResult.OK)
                    for (int i = 0; i < rb.Length; i++)
                        if (rb[i].Checked)
                            obj.Mission = i;
            };
        }
    }
}
