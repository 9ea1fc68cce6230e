/*
 * Lets the user pick metering points from a tree, or an existing group, and either hands the
 * choice back to the caller or writes it straight into gr_sostav and gr_tree for group id. The
 * constructor stores its arguments and calls SetLang. It hides the groups page when calcDataMode
 * is above 0, loads the tree and then fills cbTypeCalc. The Load handler wires the tree, finder
 * and filter and clears onLoad, and only after that do cbTypeCalc changes reload the tree. On OK
 * with calcDataMode above 0 nothing is written; the caller reads SelectedFiders, SelectedDr,
 * SelectedSign, SelectedInOut and LossMode instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;

using ARM.Common;

namespace ARM
{
    public partial class addGroupFider : KryptonForm
    {
        /// <summary>
        /// Data access used by every query, insert and tree load in this form.
        /// </summary>
        private readonly DM dm;
        /// <summary>
        /// Group being edited: it is the idGr of every insert, and it is excluded from the points
        /// tree when calcDataMode is above 0.
        /// </summary>
        private readonly int id;
        /// <summary>
        /// Values below 2 take the direction from the A+/A-/R+/R- radio buttons; values above 1
        /// take it from the channel combobox cbDirect.
        /// </summary>
        private readonly int eType;
        /// <summary>
        /// 0 keeps the groups page, loads the group tree and makes OK write to the database; above
        /// 0 hides groups and only returns the selection; 0 and 2 also hide cbTypeCalc.
        /// </summary>
        private readonly int calcDataMode;
        private readonly int idgrCom;
        /// <summary>
        /// Pairs of {idfiders, dr} for the checked points, where the source of dr depends on the
        /// cbTypeCalc value; any value other than 0, 10, 20 or 60 yields an empty list.
        /// </summary>
        public List<int[]> SelectedFiders
        {
            get
            {
                var fiders = new List<int[]>();
                var strFiders = LoadSelectFidersTree2.GetCheckedFiders(Tree.SchemeTree);
                // A null SelectedValue converts to 0, so the plain branch applies until the
                // combobox is bound.
                int idTypeCalc = Convert.ToInt32(cbTypeCalc.SelectedValue);
                switch (idTypeCalc)
                {
                    case 0:
                        // Each checked id gets the same SelectedDr, e.g. checked "5,7" with A-
                        // selected gives {5,2} and {7,2}; RemoveEmptyEntries makes an empty
                        // selection give no pairs.
                        foreach (string idFider in strFiders.Split(new [] { ','}, StringSplitOptions.RemoveEmptyEntries))
                        {
                            fiders.Add(new [] { Convert.ToInt32(idFider), SelectedDr });
                        }
                        break;
                    case 10:
                        {
                            DataSet dSet = new DataSet();
                            // Only points whose idTypeCalc is 10 or 40 come back, so other checked
                            // points are dropped; a point without a CALC_DR_IN parameter gets dr 0
                            // through coalesce.
                            if (dm.ExecQry(dSet, "fiders", @"select f.idfiders, coalesce(p1.val, '0') as dr_in, coalesce(p2.val, '0') as dr_out
                            from t_fiders f left join t_fidersparam p1 on p1.idfiders=f.idfiders and p1.paramname='CALC_DR_IN'
                                    left join t_fidersparam p2 on p2.idfiders=f.idfiders and p2.paramname='CALC_DR_OUT'
                                where idTypeCalc in (10,40) and f.idfiders in ({0})", strFiders))
                            {
                                // Rows are read only when ExecQry reports success; otherwise this
                                // case returns an empty list.
                                foreach (DataRow r in dSet.Tables["fiders"].Rows)
                                {
                                    // Only dr_in is used here, although the query also selects
                                    // dr_out.
                                    fiders.Add(new [] { Convert.ToInt32(r["idfiders"]), Convert.ToInt32(r["dr_in"]) });
                                }
                            } 
                        }
                        break;
                    case 20:
                        {
                            DataSet dSet = new DataSet();
                            // Same as case 10, but it keeps points of type 20 or 40 and takes dr
                            // from CALC_DR_OUT.
                            if (dm.ExecQry(dSet, "fiders", @"select f.idfiders, coalesce(p1.val, '0') as dr_in, coalesce(p2.val, '0') as dr_out
                            from t_fiders f left join t_fidersparam p1 on p1.idfiders=f.idfiders and p1.paramname='CALC_DR_IN'
                                    left join t_fidersparam p2 on p2.idfiders=f.idfiders and p2.paramname='CALC_DR_OUT'
                                where idTypeCalc in (20,40) and f.idfiders in ({0})", strFiders))
                            {
                                foreach (DataRow r in dSet.Tables["fiders"].Rows)
                                {
                                    fiders.Add(new [] { Convert.ToInt32(r["idfiders"]), Convert.ToInt32(r["dr_out"]) });
                                }
                            } 
                        }
                        break;
                    case 60:
                        {
                            // Keeps only checked points with idtypefider -2, and uses their own
                            // calcdatadr column as the direction.
                            DataTable tblDeps = dm.ExecQryNE("SELECT idfiders, calcdatadr FROM t_fiders WHERE idtypefider = -2 AND idfiders in ({0})", 
                                  strFiders);
                            fiders.AddRange(tblDeps.Rows.Cast<DataRow>().Select(r => new [] { Convert.ToInt32(r["idfiders"]), Convert.ToInt32(r["calcdatadr"]) }));
                        }
                        break;
                }
                return fiders;
            }
        }
        /// <summary>
        /// For eType below 2 it maps A+ to 1, A- to 2 and R+ to 3, and anything else (R-) to 4;
        /// otherwise it returns the dr of the selected channel row, which converts to 0 when
        /// nothing is selected.
        /// </summary>
        public int SelectedDr
        {
            get
            {
                // Если регистрируемый подсчет
                if (eType < 2)
                {
                    if (rbA_p.Checked)
                        return 1;
                    if (rbA_m.Checked)
                        return 2;
                    if (rbR_p.Checked)
                        return 3;

                    return 4;
                }

                // Если подсчет из каналов
                return Convert.ToInt32(cbDirect.SelectedValue);
            }
        }
        public char SelectedSign
        {
            get
            {
                // Any state other than "+" checked yields '-'.
                return rbP.Checked ? '+' : '-';
            }
        }
        public string SelectedInOut
        {
            // Gives "10" for receive, "20" for send, and the text "null" when neither is checked
            // or when the in/out option is off.
            get { return CalculatedDataForm.UseVeldavoInOutField ? (rbVeldavoIn.Checked ? "10" : rbVeldavoOut.Checked ? "20" : "null") : "null"; }
        }

        /// <summary>
        /// Режим вычисления для подпункта "Потребление":
        /// </summary>
        public String LossMode
        {
            get
            {
                // Gives "1", "2" or "3" for the checked option; with none checked, or with the
                // option off, it falls back to "1".
                return CalculatedDataForm.UseLossModeField ? 
                    (rbloss1.Checked ? "1" : rbloss2.Checked ? "2" : rbloss3.Checked ? "3" : "1") : "1";
            }
        }

        // Флаг активности загрузки формы
        private bool onLoad = true;

        /// <summary>
        /// LoadTree runs before CbbTypeCalcFilling, so the combobox has no data yet, its
        /// SelectedValue converts to 0 and the first load uses no type filter.
        /// </summary>
        public addGroupFider(DM dm_, int id_, int eType_, int calcDataMode)
        {
            InitializeComponent();
            dm = dm_;
            id = id_;
            eType = eType_;
            this.calcDataMode = calcDataMode;

            SetLang();
            // Если вычисляемые данные. Не доступны группы
            if (calcDataMode > 0)
            {
                // Detaching the page from its parent leaves only the points tree available.
                tabPageGroups.Parent = null;
            }

            LoadTree();

            CbbTypeCalcFilling();
            // The handler is already attached, but onLoad is still true, so this selection does
            // not reload the tree.
            cbTypeCalc.SelectedIndex = 0;

            if (calcDataMode == 0 || calcDataMode == 2)
                cbTypeCalc.Visible = false;


        }

        /// <summary>
        /// Used when editing an existing item: for subtype above 0 it hides the type and direction
        /// boxes, docks the remaining groups left and presets the direction radio buttons from dr.
        /// </summary>
        public addGroupFider(DM dm_, int id_, int eType_, int calcDataMode, int subtype, int dr, int idTypeCalc = 0)
            : this(dm_, id_, eType_, calcDataMode)
        {
            if (subtype > 0)
            {
                cbTypeCalc.Visible = false;
                // This value is not applied to the tree here, because onLoad is still true, but
                // SelectedFiders still reads it to choose its branch.
                cbTypeCalc.SelectedValue = idTypeCalc;
                hrgDr.Visible = false;
                hgrSign.Dock = DockStyle.Left;
                veldavoField.Dock = DockStyle.Left;
                loss_mode.Dock = DockStyle.Left;
                // With both optional groups off it puts "-" beside "+" on one row and shrinks the
                // group to match, e.g. 75 - 20 - 5 = 50 pixels with the designer sizes.
                if (!CalculatedDataForm.UseVeldavoInOutField && !CalculatedDataForm.UseLossModeField)
                {
                    veldavoField.Visible = CalculatedDataForm.UseVeldavoInOutField;
                    loss_mode.Visible = CalculatedDataForm.UseLossModeField;
                    rbM.Top = rbP.Top;
                    rbM.Left = rbP.Left + rbP.Width + 10;
                    hgrSign.Height = hgrSign.Height - rbP.Height - 5;
                    hgrSign.Dock = DockStyle.Top;
                    panDrSign.Height = hgrSign.Height;
                }

                // dr values 1 to 4 select A+, A-, R+ and R-; any other value falls back to A+.
                if (dr == 1)
                {
                    rbA_p.Checked = true;
                }
                else if (dr == 2)
                {
                    rbA_m.Checked = true;
                }
                else if (dr == 3)
                {
                    rbR_p.Checked = true;
                }
                else if (dr == 4)
                {
                    rbR_m.Checked = true;
                }
                else
                {
                    rbA_p.Checked = true;
                }
            }
            
            //Устанавливаем по умолчанию потребление
            rbloss1.Checked = true;
            rbloss2.Checked = false;
            rbloss3.Checked = false;
            // The designer checks receive by default; clearing both makes SelectedInOut return
            // "null" until the user chooses.
            rbVeldavoIn.Checked = false;
            rbVeldavoOut.Checked = false;
        
        }

        /// <summary>
        /// Replaces the designer captions with resource strings; for eType above 1 the direction
        /// heading always reads as a channel, whatever the in/out option says.
        /// </summary>
        public void SetLang()
        {
            Text = Properties.CommonResource.cAddElement;
            hrgDr.ValuesPrimary.Heading = CalculatedDataForm.UseVeldavoInOutField ? Properties.CommonResource.cChannel : Properties.CommonResource.cDr;
            if (eType > 1)
                hrgDr.ValuesPrimary.Heading = Properties.CommonResource.arm_cChannel;
            hgrSign.ValuesPrimary.Heading = Properties.CommonResource.cSign;
            tabPageFiders.Text = Properties.CommonResource.tabTreeFider;
            tabPageGroups.Text = Properties.CommonResource.tabTreeGroup;
            btOK.Text = Properties.CommonResource.lblAdd;
            btCancel.Text = Properties.CommonResource.btCancel;

            veldavoField.ValuesPrimary.Heading = Properties.CommonResource.cDr;
            rbVeldavoIn.Text = Properties.CommonResource.grIn;
            rbVeldavoOut.Text = Properties.CommonResource.grOut;
            loss_mode.ValuesPrimary.Heading = Properties.CommonResource.cTypeValue;
            rbloss1.Text = Properties.CommonResource.tabConsumption;
            rbloss2.Text = Properties.CommonResource.txtLoss;
            rbloss3.Text = Properties.CommonResource.txtConLoss;
        }

        /// <summary>
        /// Rebuilds the points tree with a filter taken from cbTypeCalc: 10 or 20 also admit type
        /// 40 and 60 admits idtypefider -2, while 0 and unknown values pass an empty filter. It
        /// also switches the direction input and, for calcDataMode 0, reloads the group tree.
        /// </summary>
        private void LoadTree()
        {
            String sqlFiders;
            int idCalcType = Convert.ToInt32(cbTypeCalc.SelectedValue);
            // Делаем выборку для дерева ТУ c фильтром по типу расчета         
            switch (idCalcType)
            {
                case 10:
                    sqlFiders = "SELECT idfiders FROM t_fiders WHERE idtypecalc in (10, 40)";
                    break;
                case 20:
                    sqlFiders = "SELECT idfiders FROM t_fiders WHERE idtypecalc in (20, 40)";
                    break;
                case 60:
                    sqlFiders = "SELECT idfiders FROM t_fiders WHERE idtypefider = -2";
                    break;
                default:
                    sqlFiders = string.Empty;
                    break;
            }

            // fidersToIgnore takes the edited id as text, e.g. "42", only in calculated-data mode,
            // so an item cannot be added to itself.
            LoadTreeParams param = new LoadTreeParams
            {
                fullRefresh = true,
                dm = dm,
                treeView = Tree.SchemeTree,
                ilTree = MainVar.ilConfTree,
                eType = eType,
                useSerial = Config.Instance.ShowSerial,
                sort = TreeControl.ToTreeSort(sortBtn.SortOrder),
                useLink = false,
                useBillingNum = Config.Instance.ShowBillingNum,
                schetMode = "",
                useDel = false,
                showMeters = false,
                useCalcData = true,
                sqlFiders = sqlFiders,
                fidersToIgnore = calcDataMode > 0 ? id.ToString() : string.Empty,
            };
            LoadSelectFidersTree2.LoadTree(param);
            // Выключаем выбор направления 
            cbDirect.Visible = false;
            // Если регистрируемый подсчет
            if (eType > 1)
            {
                // The channel list replaces cbTypeCalc, so for these types the filter stays at its
                // initial value.
                LoadChanells();
                cbTypeCalc.Visible = false;
                cbDirect.Visible = true;
                // для регистрируемого подсчета не доступен режим вычисления
                loss_mode.Visible = false;
            }

            // Если созданиие вычисляемых данных - не загружаем группы
            if (calcDataMode == 0)
            {
                // Загрузка дерева групп
                LoadGroupTree.LoadTree(TreeGroups, dm, MainVar.ilConfTree, null, false, "0", "");
            }
        }

        /// <summary>
        /// Binds cbDirect to the distinct channels of this eType, ordered by idparam, so SelectedDr
        /// returns the dr column of the chosen row.
        /// </summary>
        private void LoadChanells()
        {
            int etype = eType;
            DataTable tbl = dm.ExecQry(
                "select distinct idparam,etype, dr, cname,txt from t_channels " +
                "join sp_quality on paramref=idparam where etype = {0} " +
                "order by idparam", etype);

            // Наполняем комбобокс идентификатором режима вычисления
            cbDirect.ValueMember = "dr";
            // ValueMember and DisplayMember are set before DataSource so the binding uses them at
            // once.
            cbDirect.DisplayMember = "txt";
            cbDirect.DataSource = tbl;

            // With no channels the combobox stays unselected and SelectedDr converts to 0.
            if (cbDirect.Items.Count > 0)
                cbDirect.SelectedIndex = 0;
        }
        /// <summary>
        /// Adds a constant row 0, captioned with mnCountDir, ahead of the sp_typecalc rows 10, 20
        /// and 60; index 0, which the constructor selects, is that constant row. MainVar.OraDual is
        /// inserted right after the constant select.
        /// </summary>
        private void CbbTypeCalcFilling()
        {

            var tbl =
                dm.ExecQryNE(@"
SELECT 0 as idtypecalc, '{0}' as nametypecalc{1}
UNION ALL
SELECT idtypecalc, nametypecalc FROM sp_typecalc WHERE idtypecalc in (10, 20, 60)",
                    Properties.CommonResource.mnCountDir, MainVar.OraDual);
            // Наполняем комбобокс списком режимов вычисления
            cbTypeCalc.ValueMember = "idtypecalc";
            // The handler is attached after binding, so the binding's own selection change does
            // not reach it.
            cbTypeCalc.DisplayMember = "nametypecalc";
            cbTypeCalc.DataSource = tbl;
            // Событие - изменение состояния кнопки
            cbTypeCalc.SelectedValueChanged += new EventHandler(cbTypeCalc_SelectedValueChanged);
        }

        #region Закрытие формы
        /// <summary>
        /// The Cancel button also carries DialogResult Cancel, so the dialog returns Cancel through
        /// this path.
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Нажатие кнопки OK. Создание подсчетных данных
        /// <summary>
        /// In calcDataMode above 0 it only closes with OK. Otherwise it builds "idfiders,dr,znak"
        /// entries from a chosen group or from the checked points and inserts any that are missing,
        /// and in group mode it also records the nesting in gr_tree.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            if (calcDataMode > 0)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }
            // Список ТУ, которые необходимо добавить в группу
            List<string> fidersToAdd = new List<string>();
            // Режим выбора: группы или ТУ
            bool modeGroupElem = tabControl.SelectedIndex == 1;
            // -1 is the parentRef for points added directly; in group mode it becomes the id of
            // the source group.
            int idSostav = -1;
            // Направление по умолчанию P+/P-
            int znak = 1;
            // для подпункта "потребление" знак +/-   
            if (rbM.Checked) // "-"
                znak = -1;
            // Направление в зависимости от выбраного направления
            int dr = 4;
            if (rbA_p.Checked) // A+ = Прием
                dr = 1;
            else if (rbA_m.Checked) // A- = Отдача
                dr = 2;
            else if (rbR_p.Checked) // R+
                dr = 3;
            // Если выбраны группы для добавления
            if (modeGroupElem)
            {
                // Определяем что выбрано группа, есди нету запрет выбора
                if (!CheckSelectedGroup(out idSostav))
                    return;
                // Загружаем таблицу состава выбранной группы
                foreach (DataRow r in dm.ExecQryNE("select idfiders, dr, znak*{1} as znak from gr_sostav where idgr = {0} and parentref = -1", idSostav, znak).Rows)
                {
                    fidersToAdd.Add(r["idfiders"] + "," + r["dr"] + "," + r["znak"]);
                }
            }
            else // Выбраны ТУ для добавления
            {
                // Получаем список выделенных ТУ в дереве
                string selectedFiders = LoadSelectFidersTree2.GetCheckedFiders(Tree.SchemeTree);
                // Если ни одна точка не выделена - выходим
                if (string.IsNullOrEmpty(selectedFiders))
                {
                    Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.cErrFider1, "");
                    return;
                }
                // Наполняем спсиок ТУ вычисляемых данных? учитывая добавление выделенных ТУ
                foreach (string fider in selectedFiders.Split(new [] { "," }, StringSplitOptions.None))
                {
                    fidersToAdd.Add(fider + "," + dr.ToString() + "," + znak);
                }
            }
            // Для каждого ТУ выполняем необходимые действия
            try
            {
                foreach (string fiderDrZnak in fidersToAdd)
                {
                    // Разделяем на вычисляеме данные
                    string[] idFiderDrZnak = fiderDrZnak.Split(new[] { "," }, StringSplitOptions.None);
                    // int.Parse throws on a non-numeric entry, which lands in the catch below.
                    int fidersId = int.Parse(idFiderDrZnak[0]);
                    string drFider = idFiderDrZnak[1];
                    string znakFider = idFiderDrZnak[2];
                    // Если нет данных такого точка по выбранному направлению
                    // вне зависимости от режима - запись состава ТУ в таблицу
                    if (dm.GetNumber("select count(*) from gr_sostav where idGr={0} and idFiders={1} and dr={2} and znak={3} and parentRef = {4}", id, fidersId, drFider, znakFider, idSostav) > 0)
                    {
                        if (!modeGroupElem)
                        {
                            string fName = dm.GetString("select NameFider from t_fiders where idFiders={0}", fidersId);
                            Err.ShowError(Properties.CommonResource.cError, string.Format(Properties.CommonResource.cErrFider2, fName), "");
                        }
                    }
                    else
                    {
                        dm.ExecCommand("Insert into gr_sostav (idGR, idFiders, dr, znak, parentRef) values ('{0}', '{1}', '{2}', '{3}', {4})", id, fidersId, drFider, znakFider, idSostav);
                        // Если выбраны ТУ, добавляем их в состав родительских групп
                        if (!modeGroupElem)
                        {
                            // Copies the new point into each group that has this one as sonref,
                            // multiplying by the link sign; e.g. group 7 under 3 with znak -1,
                            // adding point 15 with sign 1, gives (3, 15, dr, -1, 7).
                            dm.ExecCommand(@"insert into gr_sostav 
                                select t.parentref, {1}, {2}, t.znak*{3}, t.sonref from gr_tree t where sonref = {0}", id, fidersId, drFider, znakFider);
                        }
                    }
                }
                // Если выбрана группа - записываем вложенность групп
                if (modeGroupElem)
                {
                    // Runs once after all member rows are copied, linking the source group as a
                    // child of this one with the chosen sign.
                    dm.ExecCommand("Insert into gr_tree (parentref, sonref, znak) values ({0}, {1}, {2})", 
                        this.id, idSostav, znak);
                }
            }
            catch (Exception ex)
            {
                // Inserts done before the failure are kept, and the dialog still closes with OK
                // below.
                Err.ShowError(Properties.CommonResource.cError, Properties.CommonResource.cErrFider3, ex.ToString());
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Returns true only for a selected group node that is not this group and is not already
        /// nested in it, and, when isGroupLevelLimin is on, that has no nested groups of its own;
        /// each rejection shows its own message. group stays 0 when nothing is selected.
        /// </summary>
        private bool CheckSelectedGroup(out int group)
        {
            group = 0;
            // Если группа выбрана
            if (TreeGroups.SelectedNode != null)
            {
                GroupTreeNode grNode = TreeGroups.SelectedNode as GroupTreeNode;
                // Выбрана не группа
                if (grNode.NodeType != "GROUP")
                {
                    Err.ShowError(Properties.CommonResource.cErrSelect, Properties.CommonResource.cErrFider4, "");
                    return false;
                }
                group = grNode.idGroup;
                // группа не текущая
                if (group == id)
                {
                    Err.ShowError(Properties.CommonResource.cErrSelect, Properties.CommonResource.cErrFider5, "");
                    return false;
                }
                // не вложена ли текущая
                if (dm.GetNumber("select count(*) from gr_tree where parentref = {0} and sonref = {1}", this.id, group) > 0)
                {
                    Err.ShowError(Properties.CommonResource.cErrSelect, Properties.CommonResource.cErrFider6, "");
                    return false;
                }
                // Проверка требования к наличию вложенных ТУ
                if (Config.Instance.isGroupLevelLimin && dm.GetNumber("select count(*) from gr_tree where parentRef = {0}", group) > 0)
                {
                    Err.ShowError(Properties.CommonResource.cErrSelect, Properties.CommonResource.cErrFider7, "");
                    return false;
                }

            }
            else// Нет выбранной группы
            {
                Err.ShowError(Properties.CommonResource.cErrSelect, Properties.CommonResource.cNoSelect, "");
                return false;
            }
            return true;
        }
        #endregion

        #region Переключение между ТУ и Группами
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Direction applies only to single points; in group mode the copied rows keep their
            // stored dr.
            hrgDr.Visible = tabControl.SelectedIndex == 0;

            // The finder is pointed at whichever tree is on the visible page.
            if (tabControl.SelectedIndex == 0)
            {
                trfFinder.Tree = Tree.SchemeTree;
            }
            else
            {
                trfFinder.Tree = TreeGroups;
            }
        }
        #endregion

        #region Выбор режима вычисления
        private void cbTypeCalc_SelectedValueChanged(object sender, EventArgs e)
        {
            // Skips the selections made during construction and binding; the tree is reloaded only
            // after the Load handler clears the flag.
            if (onLoad)
            {
                return;
            }
            // Only the constant row 0 lets the user pick the direction; the other types take dr
            // from the database in SelectedFiders.
            hrgDr.Visible = cbTypeCalc.SelectedIndex == 0;
            LoadTree();
        }
        #endregion

        /// <summary>
        /// On the points page it reloads through the tree control with sortChanged set for that one
        /// call only; on the groups page it runs the full LoadTree.
        /// </summary>
        private void sortBtn_BtnSortClickEvent(object sender, EventArgs e)
        {
            if (tabControl.SelectedIndex == 0)
            {
                // Изменение критерия сортировки
                Tree.Param.sortChanged = true;
                Tree.LoadTree("0", false, null);
                Tree.Param.sortChanged = false;
            }
            else LoadTree();
        }

        /// <summary>
        /// Has to run before cbTypeCalc changes are honoured: it hands dm to the tree, the finder
        /// and the filter, sets the visible optional groups, and clears onLoad last.
        /// </summary>
        private void addGroupFider_Load(object sender, EventArgs e)
        {
            Tree.TreeDM = dm;
            Tree.Param.dm = this.dm;
            trfFinder.Tree = Tree.SchemeTree;


            paramFilter.Tree = Tree;

            Tree.Param.showMeters = false;
            Tree.Param.useCalcData = true;
            Tree.Param.useLink = false;

            // With the filter tree on and the old finder off, the filter panel's sort button
            // drives sorting; otherwise this form's own button does.
            Tree.sortBtn = MainVar.UseFilterTree && ! MainVar.UseOldTreeFinder ? paramFilter.sortButton : sortBtn;

            if (MainVar.UseFilterTree)
            {
                // With the filter tree on, the old finder header is shown only when the old finder
                // is also enabled.
                hgrFidersSelect.Visible = MainVar.UseOldTreeFinder;
                paramFilter.Tree = Tree;
                paramFilter.dm = dm;
            }
            else
            {
                paramFilter.Visible = false;
                split.Visible = false;
            }

            if (!CalculatedDataForm.UseVeldavoInOutField || !CalculatedDataForm.UseLossModeField)
            {
                veldavoField.Visible = CalculatedDataForm.UseVeldavoInOutField;
                // Loss mode is also hidden for eType 2 and above, matching LoadTree.
                loss_mode.Visible = CalculatedDataForm.UseLossModeField && eType < 2;
                rbloss1.Checked = true;
                if (!CalculatedDataForm.UseVeldavoInOutField && !CalculatedDataForm.UseLossModeField)
                {
                    // With both optional groups hidden the form narrows to fit the remaining
                    // controls.
                    Width = 422;
                }
                else if (!CalculatedDataForm.UseVeldavoInOutField)
                {
                    // Loss mode moves into the slot of the hidden in/out group so no gap is left.
                    loss_mode.Left = veldavoField.Left;
                }
            }
            
            onLoad = false;
        }
    }
}
