/*
 * Edits calculated groups and their members in a two-pane window. The list on the left is bound to
 * gr_descr, and each change of selection reloads the grid on the right with that group's points
 * and subgroups. Adding, renaming and deleting a group write gr_descr, gr_sostav and gr_tree
 * directly and then rebind the list. Adding or editing a member opens addGroupFider or
 * editGroupFider with the current group id, and the grid is reloaded once the dialog closes. The
 * splitter position is kept in Config between openings.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    /// <summary>
    /// Расчетные группы: the groups (gr_descr) on the left, the members of the selected group on
    /// the right - points (gr_sostav, parentref -1) and subgroups (gr_tree). Points and subgroups
    /// are added with addGroupFider and changed with editGroupFider, which write the rows
    /// themselves.
    /// </summary>
    public class CalculatedDataForm : KryptonForm
    {
        /// <summary>Calculated-data members carry the VELDAVO in/out mark (t_formula_member.inout).</summary>
        public static bool UseVeldavoInOutField
        {
            // Gives false without any column check when MainVar.localDM is null. Otherwise the
            // column check runs again on every read, so nothing is cached.
            get { return MainVar.localDM != null && MainVar.localDM.IsFieldExists("t_formula_member", "inout"); }
        }

        /// <summary>Calculated-data members carry the value kind (t_formula_member.loss_mode).</summary>
        public static bool UseLossModeField
        {
            get { return MainVar.localDM != null && MainVar.localDM.IsFieldExists("t_formula_member", "loss_mode"); }
        }

        /// <summary>
        /// Passed as the type argument to both member dialogs, so this form only ever creates and
        /// edits Electro members.
        /// </summary>
        const int eType = (int)MainVar.eTYPE.Electro;
        readonly DM dm;
        /// <summary>
        /// DisplayMember and ValueMember match the two columns of the LoadGroups query, so
        /// SelectedValue yields the idgr of the chosen group.
        /// </summary>
        readonly ListBox lbGroups = new ListBox { Dock = DockStyle.Fill, DisplayMember = "namegr", ValueMember = "idgr" };
        readonly DataGridView grid = new DataGridView();
        readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };

        static string L(string uk, string en, string ru)
        {
            return MainVar.ToLang(Config.Instance.activeLanguage, uk, en, ru);
        }

        public CalculatedDataForm(DM _dm)
        {
            dm = _dm;
            Text = L("Розрахункові групи", "Calculated groups", "Расчетные группы");
            Size = new Size(900, 520);

            var gtools = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            gtools.Controls.Add(Btn(L("Додати", "Add", "Добавить"), (s, e) => EditGroup(null)));
            gtools.Controls.Add(Btn(L("Змінити", "Rename", "Изменить"), (s, e) => EditGroup(lbGroups.SelectedValue)));
            gtools.Controls.Add(Btn(L("Видалити", "Delete", "Удалить"), (s, e) => DeleteGroup()));
            // The Fill list is added before the Top toolbar because docking is laid out from the
            // last-added control. The toolbar takes the top strip first and the list fills what is
            // left; the same order is used for the grid and its toolbar.
            split.Panel1.Controls.Add(lbGroups);
            split.Panel1.Controls.Add(gtools);

            var mtools = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            mtools.Controls.Add(Btn(L("Додати", "Add", "Добавить"), (s, e) => AddMember()));
            mtools.Controls.Add(Btn(L("Змінити", "Edit", "Изменить"), (s, e) => EditMember()));
            mtools.Controls.Add(Btn(L("Видалити", "Delete", "Удалить"), (s, e) => DeleteMember()));
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            // Clicks on a column header report RowIndex -1 and are ignored, so only data rows open
            // the editor.
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) EditMember(); };
            split.Panel2.Controls.Add(grid);
            split.Panel2.Controls.Add(mtools);
            Controls.Add(split);

            lbGroups.SelectedIndexChanged += (s, e) => LoadMembers();
            Load += (s, e) =>
            {
                // A stored distance of 0 or less counts as unset, and 250 px is used then. It is
                // applied in Load, when the form already has its final size.
                split.SplitterDistance = Config.Instance.CalculatedDataSpliterDist > 0 ? Config.Instance.CalculatedDataSpliterDist : 250;
                LoadGroups();
            };
            FormClosed += (s, e) => Config.Instance.CalculatedDataSpliterDist = split.SplitterDistance;
        }

        static Button Btn(string text, EventHandler click)
        {
            var b = new Button { Text = text, AutoSize = true };
            b.Click += click;
            return b;
        }

        /// <summary>
        /// Null when no group is selected; otherwise the bound idgr converted to int.
        /// </summary>
        int? CurrentGroup
        {
            get { return lbGroups.SelectedValue == null ? (int?)null : Convert.ToInt32(lbGroups.SelectedValue); }
        }

        /// <summary>
        /// Rebinds the list to a fresh query ordered by sortnum and then by name. When select is
        /// given, that group is selected again, so a new or renamed group stays current. The grid
        /// is then reloaded for whatever is selected.
        /// </summary>
        void LoadGroups(int? select = null)
        {
            lbGroups.DataSource = dm.QueryParam("select idgr, namegr from gr_descr order by sortnum, namegr");
            if (select.HasValue)
                lbGroups.SelectedValue = select.Value;
            LoadMembers();
        }

        void LoadMembers()
        {
            // Without a selected group, for example when gr_descr is empty, the grid is cleared.
            // Otherwise the union lists the group's top-level points (gr_sostav, named from
            // t_fiders) and its direct subgroups (gr_tree rows with this group as parent, named
            // from gr_descr), and order by 2 sorts both kinds together by name.
            if (!CurrentGroup.HasValue)
            {
                grid.DataSource = null;
                return;
            }
            // dr -100 marks a subgroup row, as editGroupFider takes it.
            grid.DataSource = dm.QueryParam(
                "select s.idfiders as id, f.namefider as name, s.dr, s.znak from gr_sostav s join t_fiders f on f.idfiders = s.idfiders where s.idgr = @p0 and s.parentref = -1 " +
                "union all select t.sonref, d.namegr, -100, t.znak from gr_tree t join gr_descr d on d.idgr = t.sonref where t.parentref = @p0 order by 2", CurrentGroup.Value);
            // The id column holds idfiders for point rows and idgr for subgroup rows. It is hidden
            // but still read by EditMember and DeleteMember.
            if (grid.Columns.Contains("id"))
                grid.Columns["id"].Visible = false;
        }

        /// <summary>
        /// A null id means add; the old name is the list text when renaming and empty when adding.
        /// A cancelled or empty answer, or an unchanged name, returns without writing. A new id is
        /// one above the current maximum (1 on an empty table), and the new group gets parentref 0.
        /// The list is rebound and the group reselected only when the write succeeds.
        /// </summary>
        void EditGroup(object id)
        {
            string old = id == null ? string.Empty : lbGroups.Text;
            string name = AskName(old);
            if (string.IsNullOrEmpty(name) || name == old)
                return;
            if (id == null)
            {
                int newId = dm.GetNumberNE("select coalesce(max(idgr), 0) + 1 from gr_descr");
                if (dm.ExecParam("insert into gr_descr (idgr, namegr, parentref) values (@p0, @p1, 0)", newId, name))
                    LoadGroups(newId);
            }
            else if (dm.ExecParam("update gr_descr set namegr = @p0 where idgr = @p1", name, Convert.ToInt32(id)))
                LoadGroups(Convert.ToInt32(id));
        }

        /// <summary>
        /// Modal prompt. It returns the trimmed text on OK and null on Cancel, so the caller treats
        /// null and empty alike as no answer. Enter and Esc map to OK and Cancel through
        /// AcceptButton and CancelButton.
        /// </summary>
        string AskName(string value)
        {
            using (var f = new Form { Text = L("Назва групи", "Group name", "Название группы"), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(320, 70), MinimizeBox = false, MaximizeBox = false })
            {
                var tb = new TextBox { Text = value, Left = 8, Top = 8, Width = 300 };
                var ok = new Button { Text = "OK", Left = 150, Top = 38, DialogResult = DialogResult.OK };
                var cancel = new Button { Text = L("Скасувати", "Cancel", "Отмена"), Left = 233, Top = 38, DialogResult = DialogResult.Cancel };
                f.Controls.AddRange(new Control[] { tb, ok, cancel });
                f.AcceptButton = ok;
                f.CancelButton = cancel;
                return f.ShowDialog(this) == DialogResult.OK ? tb.Text.Trim() : null;
            }
        }

        /// <summary>
        /// Runs only after a Yes answer. The member rows go first, then every tree link in which
        /// the group is either parent or child, so it also disappears from other groups, and last
        /// the group row itself. The list is rebound afterwards with no explicit selection.
        /// </summary>
        void DeleteGroup()
        {
            if (!CurrentGroup.HasValue || MessageBox.Show(this, L("Видалити групу?", "Delete the group?", "Удалить группу?"), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            int id = CurrentGroup.Value;
            dm.ExecParam("delete from gr_sostav where idgr = @p0", id);
            dm.ExecParam("delete from gr_tree where parentref = @p0 or sonref = @p0", id);
            dm.ExecParam("delete from gr_descr where idgr = @p0", id);
            LoadGroups();
        }

        /// <summary>
        /// The dialog writes the rows itself. The grid is reloaded whatever the dialog returns.
        /// </summary>
        void AddMember()
        {
            if (!CurrentGroup.HasValue)
                return;
            using (var f = new addGroupFider(dm, CurrentGroup.Value, eType, 0))
                f.ShowDialog(this);
            LoadMembers();
        }

        /// <summary>
        /// Hands the dialog the id, dr and znak of the current row. A subgroup row carries dr -100.
        /// The grid is reloaded whatever the dialog returns.
        /// </summary>
        void EditMember()
        {
            if (!CurrentGroup.HasValue || grid.CurrentRow == null)
                return;
            DataGridViewRow r = grid.CurrentRow;
            using (var f = new editGroupFider(dm, CurrentGroup.Value, Convert.ToInt32(r.Cells["id"].Value), Convert.ToInt32(r.Cells["dr"].Value), Convert.ToInt32(r.Cells["znak"].Value), eType, 0))
                f.ShowDialog(this);
            LoadMembers();
        }

        /// <summary>
        /// For a subgroup row (dr -100), this removes the gr_sostav rows of this group whose
        /// parentref is the subgroup id, together with the gr_tree link. For a point row, it
        /// removes every top-level gr_sostav row with the same point, dr and znak, so identical
        /// duplicates go as well.
        /// </summary>
        void DeleteMember()
        {
            if (!CurrentGroup.HasValue || grid.CurrentRow == null)
                return;
            DataGridViewRow r = grid.CurrentRow;
            int id = Convert.ToInt32(r.Cells["id"].Value), dr = Convert.ToInt32(r.Cells["dr"].Value);
            if (dr == -100)
            {
                dm.ExecParam("delete from gr_sostav where idgr = @p0 and parentref = @p1", CurrentGroup.Value, id);
                dm.ExecParam("delete from gr_tree where parentref = @p0 and sonref = @p1", CurrentGroup.Value, id);
            }
            else
                dm.ExecParam("delete from gr_sostav where idgr = @p0 and idfiders = @p1 and dr = @p2 and znak = @p3 and parentref = -1",
                    CurrentGroup.Value, id, dr, Convert.ToInt32(r.Cells["znak"].Value));
            LoadMembers();
        }
    }
}
