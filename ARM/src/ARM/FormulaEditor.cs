/*
 * Runs a dialog for editing one stored formula. Its text, in tbEditor, mixes operators, brackets,
 * functions and tokens such as <V.12,1.V>, and the side trees offer those tokens for double-click
 * or drag insertion. The caller sets FormulaId, ParentRef, IdNode, IdSource, idgrCom and Capt
 * after construction and before showing the form. FormulaId's setter fills period, text, rounding,
 * image and mode from t_formula, and the Load handler builds the Objects catalogue and the trees
 * from these values. Typed edits restart a one-second timer whose tick runs ParseObjects, which
 * splits the text on Separators, maps each token to a catalogue entry and rebuilds the
 * used-objects tree. Save writes the text and settings to t_formula and rewrites t_formula_member
 * from the parsed fider entries, while TestFormula, the cycle checks and the bracket scanners
 * check a formula before or without saving.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ARM.Common;
using static ARM.LoadSelectFidersTree2;
using ARM.Properties;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    /// <summary>
    /// Редактор формул сложения фидеров
    /// </summary>
    public partial class FormulaEditor : Form
    {
        /// <summary>
        /// Список объектов, от которых может зависеть эта формула.
        /// </summary>
        /// <remarks>Перечень коэффициентов, констант и фидеров с разными режимами расчета.</remarks>
        public List<FormulaObject> Objects { get; protected set; }

        /// <summary>
        /// Список разделителей, используемых в нем.
        /// </summary>
        public List<string> Separators { get; protected set; }

        /// <summary>
        /// Формула как текстовое содержимое объектов TextBox и RichTextBox.
        /// </summary>
        public string Formula { get; set; }

        /// <summary>
        /// Режим отображения и формулы и формы диалога.
        /// </summary>
        private readonly FormulaEditorMode frmMode;

        /// <summary>
        /// SetLang appends Capt to the window title after " - " unless it equals the empty string,
        /// and SetLang runs from FormulaEditor_Load, so the caption has to be assigned before the
        /// form is shown.
        /// </summary>
        public string Capt;

        /// <summary>
        /// FormulaEditor_Load compares this value with 40: below 40 the value-type combo starts on
        /// row index 6, the "&lt;T" row of LoadValueTypes, instead of row 0 ("&lt;V").
        /// </summary>
        public int idgrCom;

        /// <summary>
        /// The constructor sets -1. SetMissions skips its t_loss lookup only when this is exactly
        /// 0, LoadObjectTree passes it as a string to SetCheckedFiders, and in CalculatedData mode
        /// btSave_Click starts the cycle check from this id.
        /// </summary>
        public int ParentRef { get; set; }

        /// <summary>
        /// Режим расчета
        /// </summary>
        public int FMode
        {
            // The mode maps straight to the combo index, so 0, 1 and 2 are the three items the
            // designer loads. The getter returns that index, and Save writes it to
            // t_formula.fmode.
            set { cbFMode.SelectedIndex = value; }
            get { return cbFMode.SelectedIndex; }
        }

        /// <summary>
        /// Режим округления формулы
        /// </summary>
        public int RoundMode
        {
            set
            {
                // Values at or beyond the item count (seven rounding modes) are ignored and the
                // previous selection stays, so an unknown mode read from the database leaves the
                // combo unchanged.
                if (value < cbRoundMode.Items.Count)
                {
                    cbRoundMode.SelectedIndex = value;
                }
            }
            get
            {
                return cbRoundMode.SelectedIndex;
            }
        }

        /// <summary>
        /// Коэффициент округления
        /// </summary>
        public double RoundKoef
        {
            set
            {
                tbRoundKoef.Text = value.ToString();
            }
            get
            {
                double ret;
                if (double.TryParse(MainVar.ToDot(tbRoundKoef.Text), out ret))
                {
                    return ret;
                }
                return 1;
            }
        }

        /// <summary>
        /// Признак изменеия формулы
        /// </summary>
        /// <remarks>В связи с тем что в текстбоксе может меняться только выделение или позиция курсора, 
        /// проверка только события не дает гарантии сохранения целостности введенных данных.
        /// Т.к. при закрытии мы их теряем, то в этих случаях(при закрытии формы) будем предупреждать пользователя.</remarks>
        private bool isFormulaChanged;

        #region Period
        /// <summary>
        /// Период вычисления значений формулы
        /// </summary>
        public int Period
        {
            // cbbPeriod is bound to the table built in LoadPeriods, so SelectedValue is one of 10,
            // 20, 30 or 40. With no selection, Convert.ToInt32 of a null object yields 0.
            get { return Convert.ToInt32(cbbPeriod.SelectedValue); }
            set
            {
                // The setter also records the value in _originalPeriod. btnTest_Click compares the
                // combo against it to notice an unsaved period change, and Save refreshes it after
                // writing.
                _originalPeriod = value;
                cbbPeriod.SelectedValue = value;
            }
        }
        #endregion

        #region FormulaImage
        /// <summary>
        /// Получает или устанавливает изображение в виде формулы
        /// </summary>
        public Image FormulaImage
        {
            get { return imgFormula.Image; }
            set { imgFormula.Image = value; }
        }

        /// <summary>
        /// Формат графического изображения для использования на ленте
        /// </summary>
        public ImageFormat FormulaImageFormat
        {
            get
            {
                // Without an image there is no format. Otherwise the format follows the extension
                // of the file last chosen in ofdImage, so an image read from the database, where
                // no file was chosen, gets an empty extension and is saved as PNG.
                if (FormulaImage == null) return null;
                switch (Path.GetExtension(ofdImage.FileName).ToLower())
                {
                    case ".jpg":
                        return ImageFormat.Jpeg;
                    case ".jpeg":
                        return ImageFormat.Jpeg;
                    case ".bmp":
                        return ImageFormat.Bmp;
                    case ".png":
                        return ImageFormat.Png;
                    case ".gif":
                        return ImageFormat.Gif;
                    default:
                        return ImageFormat.Png;
                }
            }
        }
        #endregion

        #region Lists of all and used objects
        /// <summary>
        /// Список всех объектов формулы.
        /// </summary>
        public List<FormulaObject> FormulaObjects { get; protected set; }

        /// <summary>
        /// Список всех кодов фидеров, которые присутствуют в формуле, но отсутствуют в настоящее время в выборке
        /// например, из-за изменения схемы сети.
        /// </summary>

        private List<FormulaObject> AbsentFiders { get; set; }
        #endregion

        #region 
        /// <summary>
        /// The new-channel branches of GetObjects and TryToLoadFider subtract this from each
        /// channel number when it is positive; the reduced number is used only if it does not go
        /// below zero.
        /// </summary>
        private int _idSource;
        /// <summary>
        /// Получает или устанавливает код источника
        /// </summary>
        public int IdSource
        {
            set { _idSource = value; }
            get { return _idSource; }
        }
        #endregion

        #region Idnode
        /// <summary>
        /// A positive value makes LoadObjectTree load the fider tree down to this node, apply
        /// SetCheckedFiders and select the node whose key is this id.
        /// </summary>
        private int _IdNode;
        /// <summary>
        /// Получает или изменяет код нода
        /// </summary>
        public int IdNode
        {
            set { _IdNode = value; }
            get { return _IdNode; }
        }
        #endregion

        #region Период интеграции формулы
        /// <summary>
        /// Holds the period as of the last FormulaId load or Save. TestFormula reads the period
        /// from the database rather than from the combo, so btnTest_Click asks to save first when
        /// the combo differs from this.
        /// </summary>
        private int _originalPeriod;
        #endregion

        /// <summary>
        /// Each call to CheckForSymbol has CheckCountOpenShut count '(' into op and ')' into sh
        /// over the whole text.
        /// </summary>
        private int op = 0;
        private int sh = 0;
        /// <summary>
        /// isControl is set by tbEditor_KeyDown while Ctrl or Shift is held, and tbEditor_KeyUp
        /// then skips the bracket highlighting.
        /// </summary>
        private bool isControl = false;
        /// <summary>
        /// SH1 and SH2 hold the text positions of the bracket under the caret and of its partner
        /// while they are drawn red. -1 means nothing is marked. ClearSymbols restores both
        /// positions and resets them to -1.
        /// </summary>
        private int SH1 = -1;
        private int SH2 = -1;

        /// <summary>
        /// Уникальный ключ формулы.
        /// </summary>
        private int _formulaId;
        public int FormulaId
        {
            get { return _formulaId; }
            set
            {
                _formulaId = value;
                // Only a positive id loads anything; 0 or a negative id leaves the constructor
                // defaults. Every value below is assigned through its property, so Period also
                // records _originalPeriod and RoundMode ignores out-of-range numbers.
                if (_formulaId > 0)
                {
                    Period = dm.GetNumber("SELECT period FROM t_formula WHERE idformula = {0}", _formulaId);
                    Formula = dm.GetStringNE("SELECT txt FROM t_formula WHERE idformula = {0}", _formulaId);

                    // A NULL or missing roundmode arrives as int.MinValue and is mapped to mode 0,
                    // the first item ("no rounding").
                    int rm = dm.GetNumberNE("SELECT roundmode FROM t_formula WHERE idformula = {0}", _formulaId);
                    RoundMode = rm == int.MinValue ? 0 : rm;

                    // The double is compared with int.MinValue as the no-value marker; on a match
                    // the factor falls back to 1, the same default the getter uses for bad text.
                    double rk = dm.GetDoubleNEv2("SELECT roundkoef FROM t_formula WHERE idformula = {0}", _formulaId);
                    RoundKoef = rk == int.MinValue ? 1 : rk;

                    // The picture column holds a string that MainVar.StringToBitmap turns into an
                    // image. On non-Oracle databases Save writes it back as dash-separated hex
                    // pairs.
                    string strPict = dm.GetStringNE("SELECT pic FROM t_formula WHERE idformula = {0}", _formulaId);
                    FormulaImage = MainVar.StringToBitmap(strPict);

                    // fmode must be 0, 1 or 2 to match an item of cbFMode, since FMode writes the
                    // combo index directly.
                    FMode = dm.GetNumber("SELECT fmode FROM t_formula WHERE idformula = {0}", _formulaId);
                }
            }
        }

        #region Constructors

        /// <summary>
        /// showTariff is computed once in the constructor. It decides both whether the tariff page
        /// stays in the navigator and whether GetObjects adds company tariff entries.
        /// </summary>
        private readonly bool showTariff;
        /// <summary>
        /// Debounces typing: tbEditor_TextChanged stops and restarts this timer, and its Tick runs
        /// ParseAndCreateTree, which stops it again. Parsing therefore happens once, one second
        /// after the last keystroke.
        /// </summary>
        private readonly System.Windows.Forms.Timer lastChangeTimer = new System.Windows.Forms.Timer();
        private readonly DM dm;

        /// <summary>
        /// Shows the rounding-factor hint while tbRoundKoef has focus. The Enter handler passes a
        /// 30000 ms duration and the Leave handler hides it earlier.
        /// </summary>
        private readonly ToolTip _toolTip = new ToolTip();

        /// <summary>
        /// Reads nothing tied to one formula. The caller assigns FormulaId and the other public
        /// properties afterwards, and FormulaEditor_Load depends on them when the form is shown.
        /// </summary>
        public FormulaEditor(DM _dm, FormulaEditorMode _frmMode)
        {
            InitializeComponent();

            this.dm = _dm;
            this.frmMode = _frmMode;
            
            // Tick fires 1000 ms after the last restart; see tbEditor_TextChanged.
            lastChangeTimer.Interval = 1000;
            lastChangeTimer.Tick += ParseAndCreateTree;

            // Defaults for a new formula are automatic mode, no rounding and factor 1. ParentRef
            // -1 means SetMissions still runs its t_loss query unless the caller sets 0.
            FMode = 0;
            RoundMode = 0;
            RoundKoef = 1;
            ParentRef = -1;

            // Must run before any Period assignment: the Period setter selects by value in the
            // bound table, so a FormulaId set after construction finds all four rows present.
            LoadPeriods();

            // Tariffs are offered only when the database type is "PG" and a t_sysparam row with
            // paramtype 17 exists. Otherwise the tariff page is taken out of the navigator; the
            // Contains check makes the removal depend on the page still being there.
            showTariff = (MainVar.cDB_TYPE == "PG") && dm.Exists("select 1 from t_sysparam where paramtype=17");
            
            if (!showTariff && tbcFormulaElements.Pages.Contains(tsTariff))
            {
                tbcFormulaElements.Pages.Remove(tsTariff);
            }
        }
        #endregion

        #region Text and Forms

        public void SetLang()
        {
            // All captions come from CommonResource, replacing the designer's literal texts.
            Text = CommonResource.txtFormEditor + ((Capt == "") ? "" : " - " + Capt);

            btSave.Text = CommonResource.btSave;
            btCancel.Text = CommonResource.btCancel2;

            toolStripLabel2.Text = CommonResource.lblObjForm;
            lblFormulaImage.Text = CommonResource.lblGraphForm;
            btnChangeMission.Text = CommonResource.btnChangeR;

            btnLoadImage.Text = CommonResource.btSave;
            btnDelImage.Text = CommonResource.btnDelForm;

            kryptonLabel2.Text = CommonResource.btFormula;
            kryptonLabel5.Text = CommonResource.lblPeriodFrom;
            kryptonLabel6.Text = CommonResource.lblTo.Trim();
            btnTest.Text = CommonResource.btnCheck;
            labelSum.Text = CommonResource.lblSum + ":";
            kryptonLabel1.Text = CommonResource.lblElemForm;
            kryptonWrapLabel1.Text = CommonResource.lblForm1;
            kryptonWrapLabel2.Text = CommonResource.lblForm2;
            lDr.Text = CommonResource.lblCanal;
            kryptonLabel9.Text = CommonResource.cValue;

            tabPagePoints.Text = CommonResource.tabTreeFider;
            tabPageConst.Text = CommonResource.txtObjTypeConst;
            tabPageKoef.Text = CommonResource.txtObjTypeKoef;
            tabPageConfig.Text = CommonResource.txtOptions;

            lPeriod.Text = CommonResource.lblPeriodIntegr;
            lRoundMode.Text = CommonResource.lblRound;
            lRoundKoef.Text = CommonResource.lblRoundKoeff;
            // Items are replaced by index. The designer must keep exactly seven rounding items,
            // three calculation modes and six tariff types, or these assignments fall outside the
            // item lists.
            cbRoundMode.Items[0] = CommonResource.itRound1;
            cbRoundMode.Items[1] = CommonResource.itRound2;
            cbRoundMode.Items[2] = CommonResource.itRound3;
            cbRoundMode.Items[3] = CommonResource.itRound4;
            cbRoundMode.Items[4] = CommonResource.itRound5;
            cbRoundMode.Items[5] = CommonResource.itRound6;
            cbRoundMode.Items[6] = CommonResource.itRound7;
            lFMode.Text = CommonResource.lbCalcMode;
            cbFMode.Items[0] = CommonResource.cbCalcMode0;
            cbFMode.Items[1] = CommonResource.cbCalcMode1;
            cbFMode.Items[2] = CommonResource.cbCalcMode2;

            tsTariff.Text = CommonResource.mnTariff;
            lTypeTar.Text = CommonResource.lTypeTar;
            lClassU.Text = CommonResource.lClassU;
            cbTypeTariff.Items[0] = CommonResource.cbTypeTarFact;
            cbTypeTariff.Items[1] = CommonResource.cbTypeTarPrognoz;
            cbTypeTariff.Items[2] = CommonResource.lblAkc;
            cbTypeTariff.Items[3] = CommonResource.dopTarKoef1;
            cbTypeTariff.Items[4] = CommonResource.dopTarKoef2;
            cbTypeTariff.Items[5] = CommonResource.dopTarKoef3;

            mnRefresh.Text = CommonResource.btRefresh;
        }

        /// <summary>
        /// Метод загрузки компонентов формы
        /// </summary>
        private void FormulaEditor_Load(object sender, EventArgs e)
        {
            // SetLang runs first so captions are set before the trees and lists below are filled.
            SetLang();

            // The energy-type selector is shown only when t_fiders holds more than one distinct
            // etype above 0. LoadDirections and the new-channel condition depend on this
            // visibility.
            int cnt = dm.GetNumber("select count(distinct etype) from t_fiders where etype > 0");
            resSelect.Visible = cnt > 1;

            // Configures the embedded TreeControl (image list, tree type, selection type and the
            // dm used to load it) before anything calls LoadTree on it.
            treeViewFiders.SchemeTree.ImageList = MainVar.ilConfTree;
            treeViewFiders.Type = TreeControl.eTreeType.ConfTree;
            treeViewFiders.SelectType = TreeControl.eSelectType.Uzels;
            treeViewFiders.TreeDM = dm;

            treeViewFiders.AllowNodeDragDrop = false;

            // The inner SchemeTree gets the same drag and double-click handlers as the other
            // catalogue trees, so a fider node goes through NodeToFormulaObject like any other
            // node.
            treeViewFiders.SchemeTree.ItemDrag += treeViewFiders_ItemDrag;
            treeViewFiders.SchemeTree.NodeMouseDoubleClick += treeView_NodeMouseDoubleClick;

            // The old-style finder searches the inner SchemeTree, not the TreeControl wrapper.
            trfFinder.Tree = treeViewFiders.SchemeTree;

            // sortBtn is cleared before being set to the filter panel's sort button.
            treeViewFiders.sortBtn = null;
            treeViewFiders.sortBtn = paramFilter.sortButton;

            // Loading options for the fider tree; pMenu attaches mnNode, whose single item reloads
            // the selected branch through mnRefresh_Click.
            treeViewFiders.Param.dm = dm;
            treeViewFiders.Param.useSerial = true;
            treeViewFiders.Param.useLink = false;
            treeViewFiders.Param.showMeters = false;
            treeViewFiders.Param.useCalcData = true;
            treeViewFiders.Param.pMenu = this.mnNode;

            // With the filter-tree option, paramFilter drives the tree and raises the sort event,
            // and the old finder is hidden. Otherwise the finder shows only under
            // UseOldTreeFinder, and the filter and its splitter stay hidden.
            if (MainVar.UseFilterTree)
            {
                paramFilter.Visible = MainVar.UseFilterTree;
                trfFinder.Visible = false;
                paramFilter.ShowSortButton = true;
                paramFilter.Tree = treeViewFiders;
                paramFilter.dm = dm;
                paramFilter.SortButtonClick += ParamFilter_SortButtonClick;
            }
            else
            {
                trfFinder.Visible = MainVar.UseOldTreeFinder;
                paramFilter.Visible = false;
                split.Visible = false;
            }

            // Order matters. GetObjects creates Objects and Separators, LoadConst replaces the
            // constants inside Objects, SetMissions adjusts the fider entries, and LoadObjectTree
            // fills the trees from the result. LoadDirections runs after resSelect.Visible is set
            // because it reads that flag.
            GetObjects();
            LoadValueTypes();
            LoadConst();
            SetMissions();
            LoadObjectTree();
            LoadDirections();

            // Assigning Text raises TextChanged, which sets isFormulaChanged and starts the timer,
            // and the explicit call below does the same again. The flag is cleared at the end of
            // this method, so merely opening the form does not cause the unsaved-changes prompt.
            tbEditor.Text = Formula;
            tbEditor.AllowDrop = true;
            // Index 0 needs at least one row in the directions table; in new-channel mode that
            // depends on the t_channels query returning rows.
            cbDirect.SelectedIndex = 0;
            cbValueType.SelectedIndex = 0;
            // Row 6 of the LoadValueTypes table is the "<T" value type.
            if (idgrCom < 40)
                cbValueType.SelectedIndex = 6;
            tbEditor_TextChanged(sender, e);

            // Default test range runs from the first day of the previous month to the first day of
            // the current month. For example, on the 17th, AddDays(-17 + 1) moves back to the 1st;
            // the masked time boxes add the times of day later.
            dtpBeginTest.Value = DateTime.Today.AddMonths(-1).AddDays(-DateTime.Today.Day + 1);
            dtpEndTest.Value = DateTime.Today.AddDays(-DateTime.Today.Day + 1);
            dtpBeginTest.CalendarTodayDate = DateTime.Today;
            dtpEndTest.CalendarTodayDate = DateTime.Today;

            labelSum.Text = CommonResource.lblSum + ":";

            // Only Loss and CalculatedData change the mission button; any other mode keeps the
            // designer's visibility.
            switch (frmMode)
            {
                // В случае расчета потерь добавляется слой констант.
                case FormulaEditorMode.Loss:
                    btnChangeMission.Visible = true;
                    tabPageConst.Visible = true;
                    break;
                    
                case FormulaEditorMode.CalculatedData:
                    btnChangeMission.Visible = false;
                    break;
            }
            // Cleared last so the TextChanged calls made while loading do not count as user edits.
            isFormulaChanged = false;

            cbFMode.Visible = true;
            lFMode.Visible = true;

            // In read-only configuration mode the whole toolbar with Save and Cancel is disabled.
            toolStrip1.Enabled = !MainVar.ConfReadOnly;
        }

        private void LoadRes()
        {
        }
        #endregion

        /// <summary>
        /// sortChanged is raised only around a reload from the root "0", so the new sort is applied
        /// during that one rebuild and then cleared.
        /// </summary>
        private void ParamFilter_SortButtonClick(object sender, EventArgs e)
        {
            treeViewFiders.Param.sortChanged = true;
            treeViewFiders.LoadTree("0", false);
            treeViewFiders.Param.sortChanged = false;
        }

        /// <summary>
        /// The four codes are the same values TestFormula switches on: 10 leaves the range as
        /// given, 20 is hourly, 30 daily and 40 monthly.
        /// </summary>
        private void LoadPeriods()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("val", typeof(int));
            dt.Columns.Add("txt", typeof(string));
            dt.Rows.Add(10, CommonResource.txtDefault);
            dt.Rows.Add(20, CommonResource.txt60min);
            dt.Rows.Add(30, CommonResource.txt1day);
            dt.Rows.Add(40, CommonResource.txt1month);

            cbbPeriod.ValueMember = "val";
            cbbPeriod.DisplayMember = "txt";
            cbbPeriod.DataSource = dt;
        }


        /// <summary>
        /// Заполнение списка основных метрологических величин, 
        /// вычисляемых (интерполируемых) системой.
        /// </summary>
        private void LoadValueTypes()
        {
            // The "val" column holds a token prefix. NodeToFormulaObject matches it with Contains
            // against an object's value, and ParseObjects uses the same prefixes to spot
            // unresolved fider tokens. The row order gives the indices used in FormulaEditor_Load.
            DataTable dt = new DataTable();
            dt.Columns.Add("val", typeof(string));
            dt.Columns.Add("txt", typeof(string));

            dt.Rows.Add("<V", CommonResource.tabConsumption);
            dt.Rows.Add("<VL", CommonResource.txtLoss);
            dt.Rows.Add("<VR", CommonResource.txtConLoss);
            dt.Rows.Add("<VP", CommonResource.cForecast);

            dt.Rows.Add("<S", CommonResource.txtCon1Day);
            dt.Rows.Add("<F", CommonResource.txtIsFullDay);
            dt.Rows.Add("<T", CommonResource.tabConsumptionT);
            dt.Rows.Add("<LESS", CommonResource.txtBoundingTU);

            cbValueType.ValueMember = "val";
            cbValueType.DisplayMember = "txt";
            cbValueType.DataSource = dt;
        }

        /// <summary>
        /// The selected value becomes the Direction used to find fider entries, so this list must
        /// use the same numbers as the fider tokens GetObjects builds.
        /// </summary>
        private void LoadDirections()
        {
            DataTable dt;
            // Without new channels the list is the fixed set 1 to 4, the same four directions
            // GetObjects writes into every old-style fider token.
            if (!MainVar.UseNewChannels)
            {
                dt = new DataTable();
                dt.Columns.Add("dr", typeof (int));
                dt.Columns.Add("cname", typeof (string));

                dt.Rows.Add(1, "A+");
                dt.Rows.Add(2, "A-");
                dt.Rows.Add(3, "R+");
                dt.Rows.Add(4, "R-");                
            }
            else
            {
                // When some fider has etype 1, channels with etype 0 are included as well, next to
                // every etype used in t_fiders.
                string cond = (dm.GetNumberNE("select count(*) from t_fiders where etype=1") > 0) ? "(etype in (select distinct etype from t_fiders) or etype=0)" : "etype in (select distinct etype from t_fiders)";
                // A chosen energy type narrows the channels to that etype; for type 1 both 0 and 1
                // are kept, as the inline note explains.
                if (resSelect.Visible && resSelect.SelectedValue > 0)
                {
                    cond = string.Format("etype={0}", resSelect.SelectedValue.ToString());
                    if (resSelect.SelectedValue == 1)
                        cond = "etype in (0, 1)"; // учтем што для акцизного налога канала еще не заведено
                }

                // MainVar.DbPlus is placed between the pieces of the display name, so each cname
                // ends with its idparam and dr in brackets. Rows are ordered by idparam.
                dt = dm.ExecQry("select distinct idparam,dr, cname {0} ' (id=' {0} cast(idparam as varchar(5)) {0} ',dr=' {0} cast(dr as varchar(5)) {0} ')' cname,txt from t_channels " +
                                    "join sp_quality on paramref = idparam where {1} order by idparam",
                                    MainVar.DbPlus, cond);
            }

            // ValueMember "dr" makes SelectedValue the channel number that NodeToFormulaObject
            // casts to int and compares with Direction.
            cbDirect.ValueMember = "dr";
            cbDirect.DisplayMember = "cname";
            cbDirect.DataSource = dt;
        }

        #region Objects
        /// <summary>
        /// Заполнение списка объектов, которые могут регулировать
        /// содержание формулы.
        /// </summary>
        private void GetObjects()
        {
            // The catalogue is rebuilt from scratch. Entries from earlier calls, and fiders added
            // on demand by TryToLoadFider, are dropped.
            Objects = new List<FormulaObject>();

            #region Sign
            // Operation entries. Their SelectedValue strings ("+", "-", "*", "/", "AND", "OR",
            // "==") also become separators at the end of this method, and InsertObjectToFormula
            // refuses two of them in a row.
            Objects.Add(new FormulaObject(1, CommonResource.lblSum + @" +", string.Empty, FormulaObject.ObjType.Operation, "+"));
            Objects.Add(new FormulaObject(2, CommonResource.txtDiff + @" -", string.Empty, FormulaObject.ObjType.Operation, "-"));
            Objects.Add(new FormulaObject(3, CommonResource.txtMult + @" *", string.Empty, FormulaObject.ObjType.Operation, "*"));
            Objects.Add(new FormulaObject(4, CommonResource.txtDiv + @" /", string.Empty, FormulaObject.ObjType.Operation, "/"));
            Objects.Add(new FormulaObject(5, CommonResource.txtAND, string.Empty, FormulaObject.ObjType.Operation, "AND"));
            Objects.Add(new FormulaObject(6, CommonResource.txtOR, string.Empty, FormulaObject.ObjType.Operation, "OR"));
            Objects.Add(new FormulaObject(7, CommonResource.txtEqually, string.Empty, FormulaObject.ObjType.Operation, "=="));
            #endregion

            #region Brackets
            Objects.Add(new FormulaObject(1, CommonResource.txtOpen + @" (", string.Empty, FormulaObject.ObjType.Bracket, "("));
            Objects.Add(new FormulaObject(2, CommonResource.txtClose + @" )", string.Empty, FormulaObject.ObjType.Bracket, ")"));
            #endregion

            #region Coments
            Objects.Add(new FormulaObject(1, CommonResource.txtOpenCom + @" /*", string.Empty, FormulaObject.ObjType.Comment, "/*"));
            Objects.Add(new FormulaObject(2, CommonResource.txtCloseCom + @" */", string.Empty, FormulaObject.ObjType.Comment, "*/"));
            #endregion

            #region Function
            // Function entries insert only the function name and its opening bracket, and the user
            // types the arguments. Each inserted text is also a separator, so "SQRT(" cuts the
            // text just like "(".
            Objects.Add(new FormulaObject(1, CommonResource.txtSQRT + @" SQRT(x)", string.Empty, FormulaObject.ObjType.Function, @"SQRT("));
            Objects.Add(new FormulaObject(2, CommonResource.txtPOW + @" POW(x,y)", string.Empty, FormulaObject.ObjType.Function, @"POW("));
            // The CASE templates include \r line breaks and localized placeholder words; the date
            // variant embeds today's date and the current time, formatted with MainVar.cDT and
            // MainVar.cDTime.
            Objects.Add(new FormulaObject(3, CommonResource.txtCASE + @" CASE", string.Empty, FormulaObject.ObjType.Function, @"CASE WHEN (" + CommonResource.txtIF + @"_1) THEN " + CommonResource.txtVal + "_1 \rWHEN (" + CommonResource.txtIF + @"_2) THEN " + CommonResource.txtVal + "_2 \rELSE " + CommonResource.txtElse + " \rEND"));
			Objects.Add(new FormulaObject(4, CommonResource.txtDatesCompare, string.Empty, FormulaObject.ObjType.Function, @"CASE WHEN (dt < '" + DateTime.Today.ToString(MainVar.cDT) + "') THEN " + CommonResource.txtVal + "_1 \rWHEN (dt > '" + DateTime.Now.ToString(MainVar.cDTime) + "') THEN " + CommonResource.txtVal + "_2 \rELSE " + CommonResource.txtElse + " \rEND"));

            Objects.Add(new FormulaObject(4, CommonResource.txtRoundMat + @" ROUND(x,y)", string.Empty, FormulaObject.ObjType.Function, @"ROUND("));
            Objects.Add(new FormulaObject(5, CommonResource.txtRoundB + @" CEIL(x)", string.Empty, FormulaObject.ObjType.Function, @"CEIL("));
            Objects.Add(new FormulaObject(6, CommonResource.txtRoundM + @" TRUNC(x)", string.Empty, FormulaObject.ObjType.Function, @"TRUNC("));
            Objects.Add(new FormulaObject(7, CommonResource.txtIsLastValDay + @" IsLastInterval()", string.Empty, FormulaObject.ObjType.Function, @"IsLastInterval()"));
            Objects.Add(new FormulaObject(8, CommonResource.txtAlias, string.Empty, FormulaObject.ObjType.Function, @"<A. <" + CommonResource.txtName + "> = " + CommonResource.txtFormula + " .A>"));

            #endregion

            #region Fiders, slices and consts

            // All database reads share one try. An exception is written to the console and the
            // catalogue stays partial, but Separators below are still built.
            try
            {
                // Fider entries get mission 1 in CalculatedData mode and 0 otherwise; LESS entries
                // always get 3.
                int pMode = (frmMode == FormulaEditorMode.CalculatedData) ? 1 : 0;

                #region каналы учета
                if (!MainVar.UseNewChannels)
                {
                    // Only fiders already listed in t_formula_member for this FormulaId are loaded
                    // here. A fider picked later from the tree is added on demand by
                    // TryToLoadFider when NodeToFormulaObject or ParseObjects cannot find it.
                    DataTable ds = dm.ExecQryNE(
                        "select idfiders, coalesce({0}fgetfiderpath(idfiders,1),'') as namefider, {0}fgetschetserial(idfiders, null) as serial " +
                        "from t_fiders where idfiders in (select distinct idfiders from t_formula_member where idformula={1})",
                        true,
                        MainVar.FuncPrefix, FormulaId);

                    if (ds != null)
                    {
                        foreach (DataRow dr in ds.Rows)      // id,dr
                        {
                            // Each old-style fider yields 44 entries: ten token kinds (V, VX, T,
                            // VL, VLX, VR, VRX, VP, S, F) times four directions, plus four LESS
                            // entries. A token reads <KIND.id,dir.KIND>, so fider 12's A- loss is
                            // <VL.12,2.VL>. The X kinds repeat the display text of their plain
                            // kind and differ only in the token.
                            int idFider = Convert.ToInt32(dr["idfiders"]);
                            string fiderName = (string) dr["namefider"];
                            string fiderSerial = dr["serial"].ToString();

                            // Actives
                            Objects.Add(new FormulaObject(idFider, fiderName + @" A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<V." + idFider + ",1.V>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<V." + idFider + ",2.V>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<V." + idFider + ",3.V>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<V." + idFider + ",4.V>"));

                            Objects.Add(new FormulaObject(idFider, fiderName + @" A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VX." + idFider + ",1.VX>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VX." + idFider + ",2.VX>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VX." + idFider + ",3.VX>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VX." + idFider + ",4.VX>"));
                            // Tune
                            Objects.Add(new FormulaObject(idFider, fiderName + @" A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<T." + idFider + ",1.T>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<T." + idFider + ",2.T>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<T." + idFider + ",3.T>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<T." + idFider + ",4.T>"));
                            // Losses
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtLoss + " A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VL." + idFider + ",1.VL>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtLoss + " A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VL." + idFider + ",2.VL>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtLoss + " R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VL." + idFider + ",3.VL>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtLoss + " R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VL." + idFider + ",4.VL>"));

                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtLoss + " A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VLX." + idFider + ",1.VLX>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtLoss + " A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VLX." + idFider + ",2.VLX>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtLoss + " R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VLX." + idFider + ",3.VLX>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtLoss + " R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VLX." + idFider + ",4.VLX>"));
                            //WithLoss
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtWithLoss + " A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VR." + idFider + ",1.VR>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtWithLoss + " A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VR." + idFider + ",2.VR>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtWithLoss + " R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VR." + idFider + ",3.VR>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtWithLoss + " R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VR." + idFider + ",4.VR>"));

                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtWithLoss + " A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VRX." + idFider + ",1.VRX>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtWithLoss + " A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VRX." + idFider + ",2.VRX>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtWithLoss + " R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VRX." + idFider + ",3.VRX>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtWithLoss + " R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VRX." + idFider + ",4.VRX>"));
                            //Forecast
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.cForecast + @" A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VP." + idFider + ",1.VP>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.cForecast + @" A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VP." + idFider + ",2.VP>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.cForecast + @" R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VP." + idFider + ",3.VP>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.cForecast + @" R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VP." + idFider + ",4.VP>"));

                            // Day
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtDay + @" A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<S." + idFider + ",1.S>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtDay + @" A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<S." + idFider + ",2.S>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtDay + @" R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<S." + idFider + ",3.S>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtDay + @" R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<S." + idFider + ",4.S>"));
                            // Full
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtFullDay + @" A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<F." + idFider + ",1.F>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtFullDay + @" A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<F." + idFider + ",2.F>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtFullDay + @" R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<F." + idFider + ",3.F>"));
                            Objects.Add(new FormulaObject(idFider, fiderName + @" " + CommonResource.txtFullDay + @" R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<F." + idFider + ",4.F>"));

                            // Less
                            Objects.Add(new FormulaObject(idFider, fiderName, fiderSerial, FormulaObject.ObjType.Fider, 3, "<LESS." + idFider + ",1.LESS>"));
                            Objects.Add(new FormulaObject(idFider, fiderName, fiderSerial, FormulaObject.ObjType.Fider, 3, "<LESS." + idFider + ",2.LESS>"));
                            Objects.Add(new FormulaObject(idFider, fiderName, fiderSerial, FormulaObject.ObjType.Fider, 3, "<LESS." + idFider + ",3.LESS>"));
                            Objects.Add(new FormulaObject(idFider, fiderName, fiderSerial, FormulaObject.ObjType.Fider, 3, "<LESS." + idFider + ",4.LESS>"));
                        }
                    }
                }
                #endregion
                #region каналы учета > 1000
                else
                {
                    string command;

                    if (MainVar.cDB_TYPE == "MS")
                        command = "select idfiders, coalesce(dbo.fgetfiderpath(idfiders,1),'') as namefider, dbo.fgetschetserial(idfiders, null) as serial, dr, cname from t_fiders cross apply dbo.channels_get(idfiders) " +
                                    "where idfiders in (select distinct idfiders from t_formula_member where idformula={0}) and dr>0 order by idfiders";
                    else
                        command = "select * from t_fiders f\r\n" +
                                  " join fgetfiderpaths(0) p on f.idfiders = p.objref\r\n" +
                                  " join fgetschetserials(null) s on f.idfiders = s.idfiders\r\n" +
                                  " join channels_get_all() c on f.idfiders=c.idfiders\r\n" +
                                  "where f.idfiders in (select distinct idfiders from t_formula_member where idformula={0}) and dr>0";

                    // New-channel mode: one row per channel with dr above 0, and the channel name
                    // is appended to the fider path for display.
                    DataTable ds = dm.ExecQryNE(command, true, FormulaId);

                    if (ds != null)
                    {
                        foreach (DataRow dr in ds.Rows)      // id,dr
                        {
                            int idFider = Convert.ToInt32(dr["idfiders"]);
                            string fiderName = dr["namefider"] + " " + dr["cname"];
                            string fiderSerial = dr["serial"].ToString();
                            // The token carries the channel number as text, possibly reduced by
                            // IdSource below.
                            string sdr = dr["dr"].ToString();
                            // учет
                            int idr = Convert.ToInt32(sdr);
                            // Example: dr 10003 with IdSource 10000 becomes 3, giving <V.12,3.V>.
                            // dr 2 with IdSource 10000 would become negative, so the original 2 is
                            // kept.
                            if (IdSource > 0)
                            {
                                idr -= IdSource;
                                if (idr < 0) idr = Convert.ToInt32(sdr);
                                sdr = idr.ToString();
                            }

                            // Actives
                            Objects.Add(new FormulaObject(idFider, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<V." + idFider + "," + sdr + ".V>"));
                            // Eleven entries per channel row: the ten kinds plus LESS, each with a
                            // single channel number instead of four directions.
                            Objects.Add(new FormulaObject(idFider, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VX." + idFider + "," + sdr + ".VX>"));
                            // Tune
                            Objects.Add(new FormulaObject(idFider, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<T." + idFider + "," + sdr + ".T>"));
                            // Losses
                            Objects.Add(new FormulaObject(idFider, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VL." + idFider + "," + sdr + ".VL>"));
                            Objects.Add(new FormulaObject(idFider, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VLX." + idFider + "," + sdr + ".VLX>"));
                            //With loss
                            Objects.Add(new FormulaObject(idFider, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VR." + idFider + "," + sdr + ".VR>"));
                            Objects.Add(new FormulaObject(idFider, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VRX." + idFider + "," + sdr + ".VRX>"));
                            //Forecast
                            Objects.Add(new FormulaObject(idFider, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VP." + idFider + "," + sdr + ".VP>"));
                            // Day
                            Objects.Add(new FormulaObject(idFider, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<S." + idFider + "," + sdr + ".S>"));
                            // Full
                            Objects.Add(new FormulaObject(idFider, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<F." + idFider + "," + sdr + ".F>"));
                            // Less
                            Objects.Add(new FormulaObject(idFider, fiderName, fiderSerial, FormulaObject.ObjType.Fider, 3,    "<LESS." + idFider + "," + sdr + ".LESS>"));
                        }
                    }
                }
                #endregion

                #region коэффициенты
                DataTable dsTyp = dm.ExecQryNE("select * from sp_typekoef ");
                if (dsTyp != null)
                {
                    // Coefficients are numbered from 1 in query order. The token embeds koefdenom,
                    // for example <K.denom.K>, and koefname is what the tree shows.
                    int j = 1;
                    foreach (DataRow dr in dsTyp.Rows)   // id,name,short
                    {
                        string idKoef = (string) dr["koefdenom"];
                        string nameKoef = (string) dr["koefname"];
                        FormulaObject fOb = new FormulaObject(j++, nameKoef, string.Empty, FormulaObject.ObjType.Koef, "<K." + idKoef + ".K>");
                        Objects.Add(fOb);
                    }
                }
                #endregion

                // подставим тарифы
                if (showTariff)
                {
                    // Tariff entries per company row. Id is set to the company id so
                    // NodeToFormulaObject can find them by the tariff tree node's Name.
                    DataTable dsComp = dm.ExecQryNE("select * from ibs_company");
                    if (dsComp != null)
                    {
                        int i = 1;
                        foreach (DataRow dr in dsComp.Rows)
                        {
                            string id_comp = dr["idComp"].ToString();
                            string name_comp = dr["nameComp"].ToString();
                            string type_comp = dr["typeComp"].ToString();

                            // Company type "1" gets six entries with tariff types 1, 3, 4, 5, 6
                            // and 7, all with class 0, for example <TAR.7,3,0.TAR> for company 7.
                            if (type_comp == "1")
                            {
                                // Гарантированный поставщик
                                FormulaObject fOb = new FormulaObject(i++, name_comp, type_comp, FormulaObject.ObjType.Company, "<TAR." + id_comp + ",1,0.TAR>", 1, 1)
                                {
                                    Id = int.Parse(id_comp)
                                };
                                Objects.Add(fOb);
                                fOb = new FormulaObject(i++, name_comp, type_comp, FormulaObject.ObjType.Company, "<TAR." + id_comp + ",3,0.TAR>", 3, 3)
                                {
                                    Id = int.Parse(id_comp)
                                };
                                Objects.Add(fOb);
                                fOb = new FormulaObject(i++, name_comp, type_comp, FormulaObject.ObjType.Company, "<TAR." + id_comp + ",4,0.TAR>", 4, 4)
                                {
                                    Id = int.Parse(id_comp)
                                };
                                Objects.Add(fOb);
                                fOb = new FormulaObject(i++, name_comp, type_comp, FormulaObject.ObjType.Company, "<TAR." + id_comp + ",5,0.TAR>", 5, 5)
                                {
                                    Id = int.Parse(id_comp)
                                };
                                Objects.Add(fOb);
                                fOb = new FormulaObject(i++, name_comp, type_comp, FormulaObject.ObjType.Company, "<TAR." + id_comp + ",6,0.TAR>", 6, 6)
                                {
                                    Id = int.Parse(id_comp)
                                };
                                Objects.Add(fOb);
                                fOb = new FormulaObject(i++, name_comp, type_comp, FormulaObject.ObjType.Company, "<TAR." + id_comp + ",7,0.TAR>", 7, 7)
                                {
                                    Id = int.Parse(id_comp)
                                };
                                Objects.Add(fOb);
                            }
                            // Company type "2" gets tariff type 2 with classes 1 and 2; these
                            // class numbers match what cbClassU displays after LoadTariff, which
                            // NodeToFormulaObject copies into the token.
                            if (type_comp == "2")
                            {
                                // Розничный поставщик
                                FormulaObject fOb = new FormulaObject(i++, name_comp, type_comp, FormulaObject.ObjType.Company, "<TAR." + id_comp + ",2,1.TAR>", 2, 2)
                                {
                                    Id = int.Parse(id_comp)
                                };
                                Objects.Add(fOb);
                                fOb = new FormulaObject(i++, name_comp, type_comp, FormulaObject.ObjType.Company, "<TAR." + id_comp + ",2,2.TAR>", 2, 2)
                                {
                                    Id = int.Parse(id_comp)
                                };
                                Objects.Add(fOb);
                            }
                            // Company type "8" gets tariff types 8 and 9; NodeToFormulaObject
                            // picks 8 for the first tariff-type choice and 9 for any other.
                            if (type_comp == "8")
                            {
                                // Специализированный поставщик
                                FormulaObject fOb = new FormulaObject(i++, name_comp, type_comp, FormulaObject.ObjType.Company, "<TAR." + id_comp + ",8,0.TAR>", 8, 8)
                                {
                                    Id = int.Parse(id_comp)
                                };
                                Objects.Add(fOb);
                                fOb = new FormulaObject(i++, name_comp, type_comp, FormulaObject.ObjType.Company, "<TAR." + id_comp + ",9,0.TAR>", 9, 9)
                                {
                                    Id = int.Parse(id_comp)
                                };
                                Objects.Add(fOb);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures only reach the console; the form keeps whatever entries were added
                // before the exception.
                Console.WriteLine(ex);
            }

            // ParseObjects splits the text on these strings: whitespace plus the SelectedValue of
            // every bracket, function, operation and comment entry. Fider, constant, coefficient
            // and tariff tokens contain none of them and survive as whole pieces, because
            // ParseObjects first pads '<' and '>' with spaces.
            Separators = new List<string>();
            Separators.Add(" ");
            Separators.Add("\r");
            Separators.Add("\n");
            List<FormulaObject> markedObject;
            markedObject = Objects.FindAll(delegate(FormulaObject x)
            {
                return x.Type == FormulaObject.ObjType.Bracket || 
                    x.Type == FormulaObject.ObjType.Function ||
                    x.Type == FormulaObject.ObjType.Operation ||
                    x.Type == FormulaObject.ObjType.Comment;
            });
            foreach (FormulaObject o in markedObject)
            {
                Separators.Add(o.SelectedValue.ToString());
            }
            #endregion
        }

        /// <summary>
        /// Set missions in the objects from bookmarked formula
        /// </summary>
        private void SetMissions()
        {
            // Inside this branch frmMode is Loss, so the condition is false and every object's
            // Mission becomes 0 before the stored missions are applied below.
            if (frmMode == FormulaEditorMode.Loss)
            {
                Objects.ForEach(delegate(FormulaObject x) { x.Mission = frmMode == FormulaEditorMode.CalculatedData ? 1 : 0; });
            }

            // ParentRef 0 means there is no loss row to read; the default -1 still runs the query.
            if (ParentRef == 0)
                return;

            // Reads the member rows of the formula attached to t_loss row ParentRef and copies
            // each row's idmission onto the matching fider entries.
            DataTable dt = dm.ExecQryNE("select idfiders, idmission, dr from t_formula_member m where m.idformula = (SELECT idformula FROM t_loss WHERE idloss = {0})", ParentRef);
            foreach (DataRow row in dt.Rows)
            {
                int id = Convert.ToInt32(row["idfiders"]);
                int mode = Convert.ToInt32(row["idmission"]);
                short dir = Convert.ToInt16(row["dr"]);

                // Matches on id, fider type and direction, so every value kind of that channel (V,
                // VL, S and so on) gets the same mission.
                foreach (FormulaObject fo in Objects.FindAll(x => x.Id == id && x.Type == FormulaObject.ObjType.Fider && x.Direction == dir))
                {
                    fo.Mission = mode;
                }
            }
        }
        #endregion

        #region Constants
        private void LoadConst()
        {
            // Existing constants are removed first, so LoadConst can run again without duplicates.
            Objects.RemoveAll(x => x.Type == FormulaObject.ObjType.Const);
            // Node parameters whose denomination does not start with IBS_ are kept, plus the two
            // listed IBS_ ones. typedenom and paramval are selected as null, so nameMax below is
            // always empty.
            DataTable ds = dm.ExecQryNE(@"select null typedenom, paramdenom, nameparam, null paramval from sp_typenodeparam where (paramdenom not like 'IBS_%') or (paramdenom in ('IBS_TARIF_BAL', 'IBS_TOLER'))", ParentRef);
            int j = 1;
            if (ds != null)
            {
                foreach (DataRow dr in ds.Rows)   // id,name,short
                {
                    string denom = (string) dr["paramdenom"];
                    string nameObj = (string) dr["nameparam"];
                    string nameMax = dr["paramval"] is DBNull || dr["paramval"].ToString().Length == 0 ? string.Empty : " [" + dr["paramval"] + "]";
                    // The token keeps a {0} slot for the point id. InsertObjectToFormula fills it
                    // from the selected fider-tree node, so <PP.{0},'X'.PP> becomes
                    // <PP.57,'X'.PP>, and ParseObjects turns the number back into {0} to find this
                    // entry.
                    FormulaObject fOb = new FormulaObject(j++, nameObj + nameMax, string.Empty, FormulaObject.ObjType.Const, "<PP.{0},'" + denom + "'.PP>");
                    Objects.Add(fOb);
                }
            }

            // The transformer-coefficient constant is added after the parameters, numbered with
            // the next j, and uses the same {0} point slot.
            FormulaObject fObKT = new FormulaObject(j, CommonResource.cKT, string.Empty, FormulaObject.ObjType.Const, "<FKT.{0}.FKT>");
            Objects.Add(fObKT);
        }

        #endregion

        /// <summary>
        /// Инициализация дерева, показываемого на форме.
        /// </summary>
        private void LoadObjectTree(bool fullRefresh = false)
        {
            #region Format
            // Every tree, including the used-objects tree, is emptied; the used-objects tree is
            // refilled only by ParseAndCreateTree.
            treeViewObjects.Nodes.Clear();
            treeViewFiders.Nodes.Clear();
            treeViewConst.Nodes.Clear();
            treeViewKoef.Nodes.Clear();
            treeUsedObjects.Nodes.Clear();

            treeViewObjects.ImageList = MainVar.ilConfTree;
            treeViewConst.ImageList = MainVar.ilConfTree;
            treeViewKoef.ImageList = MainVar.ilConfTree;
            treeUsedObjects.ImageList = MainVar.ilConfTree;
            #endregion

            // fullRefresh is true only when the energy type changes, from
            // resSelect_CbbChangeIndexEvent.
            treeViewFiders.LoadTree(null, fullRefresh);

            // если код нода установлен, значит загружаем выбор фидеров из выбранного нода
            if (IdNode > 0)
            {
                // On PG with the speed tree, each id returned by nodetree2 for IdNode that is
                // already in the tree and not a METER node is passed to LoadTree in query order,
                // so that branch is loaded before Find runs below.
                if (MainVar.UseSpeedTree && MainVar.cDB_TYPE == "PG")
                {
                    // AfterSelectOff is raised around the bulk loading and selection and lowered
                    // afterwards.
                    treeViewFiders.AfterSelectOff = true;

                    IDataReader dr = dm.Select(string.Format("Select nodetree2('{0}',2) order by 1", IdNode));
                    while (dr.Read())
                    {
                        var nodes = treeViewFiders.SchemeTree.Nodes.Find(dr[0].ToString(), true);
                        if (nodes!=null && nodes.Length > 0 && nodes[0] is ConfTreeNode && ((ConfTreeNode) nodes[0]).TypeDenom != "METER")
                        {
                            treeViewFiders.LoadTree(dr[0].ToString(), false);
                        }
                    }
                    dr.Close();

                    treeViewFiders.AfterSelectOff = false;
                }

                treeViewFiders.AfterSelectOff = true;
                // ParentRef is passed as text to SetCheckedFiders together with the inner tree.
                LoadSelectFidersTree2.SetCheckedFiders(treeViewFiders.SchemeTree, ParentRef.ToString());

                // Node keys are ids as strings; the first node found anywhere in the tree becomes
                // the selection, and nothing is selected if none matches.
                TreeNode[] treeNodes = treeViewFiders.SchemeTree.Nodes.Find(IdNode.ToString(), true);
                if (treeNodes.Length > 0)
                    treeViewFiders.SelectedNode = treeNodes[0];

                treeViewFiders.AfterSelectOff = false;
            }

            // Operations, brackets, functions and comments go to treeViewObjects, constants and
            // coefficients to their own pages. Fiders come from the TreeControl and companies from
            // the tariff tree, so both are skipped here.
            if (Objects != null)
                foreach (FormulaObject o in Objects.FindAll(x => x.Type != FormulaObject.ObjType.Fider && x.Type != FormulaObject.ObjType.Company))
                {
                    TreeView treeViewUsedObject;
                    if (o.Type == FormulaObject.ObjType.Const) treeViewUsedObject = treeViewConst;
                    else if (o.Type == FormulaObject.ObjType.Koef) treeViewUsedObject = treeViewKoef;
                    else treeViewUsedObject = treeViewObjects;
                    ImportObjectToTree(treeViewUsedObject, o);
                }

            // Check boxes are turned off on all trees after filling, including the inner
            // SchemeTree, which SetCheckedFiders has just worked on.
            treeViewObjects.CheckBoxes = false;
            treeViewConst.CheckBoxes = false;
            treeViewKoef.CheckBoxes = false;
            treeUsedObjects.CheckBoxes = false;
            treeViewFiders.SchemeTree.CheckBoxes = false;
        }

        /// <summary>
        /// Вставка объекта в данное дерево parentNode*
        /// </summary>
        /// <param name="usedTree">Дерево (рода) в которое вставить объект</param>
        /// <param name="obj">Объект для вставки</param>
        private void ImportObjectToTree(TreeView usedTree, FormulaObject obj)
        {
            // Each object type gets one group node, keyed by the type's name and captioned with
            // TypeStr, created on first use with the GROUPLEVEL image. Later objects of the same
            // type go under it.
            TreeNode[] findNodes = usedTree.Nodes.Find(obj.Type.ToString(), false);
            if (findNodes.Length == 0)
            {
                TreeNode parentNode = usedTree.Nodes.Add(obj.Type.ToString(), obj.TypeStr);
                parentNode.ImageIndex = MainVar.ilConfTree.Images.IndexOfKey("GROUPLEVEL");
                parentNode.SelectedImageIndex = parentNode.ImageIndex;
                findNodes = new[] { parentNode };
            }

            TreeNode node;

            if (obj.Type == FormulaObject.ObjType.Company)
            {
                // Company labels show the text between the first and last dot of the token. For
                // <TAR.7,4,0.TAR> the dots sit at 4 and 10, so the label ends in "(7,4,0)".
                int pb = obj.SelectedValue.ToString().IndexOf('.');
                int pe = obj.SelectedValue.ToString().LastIndexOf('.');
                try
                {
                    node = findNodes[0].Nodes.Add(string.Format("{0} ({1})", obj.Name, obj.SelectedValue.ToString().Substring(pb + 1, pe - pb - 1)));
                }
                catch
                {
                    // A token without dots gives -1 for both positions and Substring throws; the
                    // label then falls back to the company Id.
                    node = findNodes[0].Nodes.Add(obj.Name + " (" + obj.Id.ToString() + ")");
                }
            }
            else
            {
                // Other objects show their name, plus the serial in brackets when it is not empty.
                node = findNodes[0].Nodes.Add(string.Format("{0}{1}", obj.Name, string.IsNullOrEmpty(obj.Serial) ? string.Empty : string.Format(" ({0})", obj.Serial)));
            }

            // The Tag is the catalogue object itself, not a copy. NodeToFormulaObject returns it
            // directly, and btnChangeMission_Click edits its Mission through the node.
            node.Tag = obj;
            if (obj.Type == FormulaObject.ObjType.Fider)
            {
                node.ImageIndex = MainVar.ilConfTree.Images.IndexOfKey("FIDER");
            }
            else
            {
                node.ImageIndex = MainVar.ilConfTree.Images.IndexOfKey("NODE");
            }
            node.SelectedImageIndex = node.ImageIndex;
            // The colour reflects the object's mission, and btnChangeMission_Click recolours the
            // node after the mission dialog.
            node.ForeColor = obj.MissionColor;
        }

        /// <summary>
        /// Изменяет формулу, для введения выбранного объекта.
        /// </summary>
        private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The object is resolved before the Loss check below, and that check never prevents
            // the insertion.
            FormulaObject obj = NodeToFormulaObject((sender as TreeView).SelectedNode);

            //  Проверка работает только в расчете потерь при доб. нового фидера
            if (sender == treeViewFiders.SchemeTree && frmMode == FormulaEditorMode.Loss)
            {
                // In Loss mode a double click in the fider tree checks whether the fider already
                // belongs to another formula referenced from t_loss. The message only informs;
                // InsertObjectToFormula still runs.
                ConfTreeNode node = (ConfTreeNode) treeViewFiders.SelectedNode;

                if (node == null)
                    return;
                
                string idfider = node.IdReal.ToString();

                if (dm.GetNumberNE("select count(idfiders) from t_formula_member where idfiders={0} and idformula<>{1} and idformula in (select idformula from t_loss)", idfider, FormulaId) > 0)
                {
                    MessageBox.Show(CommonResource.cErrAddFiderToLost, CommonResource.cAddObj, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            InsertObjectToFormula(obj);
        }

        /// <summary>
        /// Преобразует выбранный узел дерева в объект формулы.
        /// </summary>
        /// <param name="node">Узел дерева</param>
        /// <returns>Объект формулы</returns>
        private FormulaObject NodeToFormulaObject(TreeNode node)
        {
            // A null node returns null, which InsertObjectToFormula and the drag handler both
            // ignore.
            if (node == null) return null;

            // Catalogue and used-object nodes carry their FormulaObject in Tag and are returned as
            // they are.
            if (node.Tag is FormulaObject)
            {
                return node.Tag as FormulaObject;
            }
            if (node is ConfTreeNode)
            {
                //  если этого фидера нет в списке, 
                //  то фидер добавляется принудительно.
                ConfTreeNode confNode = node as ConfTreeNode;
                // Only fider, CALCDATA and LINK configuration nodes map to an object; any other
                // configuration node returns null.
                if (confNode.IsFider
                    || (confNode.TypeDenom == "CALCDATA")
                    || (confNode.TypeDenom == "LINK")
                    )
                {
                    // The direction and the value-type prefix come from the two combos on the
                    // points page, so the same node inserts a different token when the combos
                    // change.
                    int direction = (int)cbDirect.SelectedValue;
                    string valueType = cbValueType.SelectedValue.ToString();
                    // Matching uses Contains, so the prefix "<V" also matches "<VX.", "<VL." and
                    // others. Find returns the first entry in list order, and GetObjects and
                    // TryToLoadFider add the plain kind of a channel before its X and compound
                    // kinds, so the plain one is found.
                    FormulaObject obj = Objects.Find(x =>
                           x.Type == FormulaObject.ObjType.Fider
                        && x.Id == confNode.IdReal
                        && x.Direction == direction
                        && x.SelectedValue.ToString().Contains(valueType)
                        );
                    // A fider outside the preloaded catalogue is added by TryToLoadFider and
                    // searched for again; if it still is not found, null is returned.
                    if (obj == null && TryToLoadFider(confNode.IdReal))
                    {
                        obj = Objects.Find(x =>
                              x.Type == FormulaObject.ObjType.Fider
                           && x.Id == confNode.IdReal
                           && x.Direction == direction
                           && x.SelectedValue.ToString().Contains(valueType)
                           );

                    }

                    // SelectedValue is reset to the first value before returning, so a value set
                    // elsewhere is not carried into the inserted token.
                    if (obj != null) obj.SelectedValue = obj.Values[0];
                    return obj;
                }
            }
            else if ( tbcFormulaElements.SelectedPage == tsTariff )
            {
                // On the tariff page the node Name is parsed as a company id. A non-numeric name
                // makes Int32.Parse throw into the empty catch, and the method returns null.
                int idTar = 0;

                try
                {
                    idTar = Int32.Parse(node.Name);

                    if (idTar > 0 )
                    {
                        FormulaObject obj = Objects.Find(x => x.Type == FormulaObject.ObjType.Company && x.Id == idTar);
                            
                        if( obj != null )
                        {
                            // With nothing selected, the first tariff type is assumed.
                            if (cbTypeTariff.SelectedIndex < 0 ) cbTypeTariff.SelectedIndex = 0;
                            int idTt = 0;

                            // Worked mapping: the first type gives 1, or 8 for company type "8".
                            // Any other index gives index + 2, or 9 for type "8". So index 2 for a
                            // type "1" company yields 4, as in <TAR.7,4,0.TAR>.
                            if (cbTypeTariff.SelectedIndex == 0)
                            {
                                idTt = 1;
                                if( obj.Serial == "8" ) idTt = 8;
                            }
                            else
                            {
                                idTt = cbTypeTariff.SelectedIndex + 2;
                                if (obj.Serial == "8") idTt = 9;
                            }

                            string cls = "0";
                                
                            // Company type "2" always uses tariff type 2, and the class is the
                            // displayed text of cbClassU ("1" or "2" from LoadTariff) instead of
                            // 0.
                            if( obj.Serial == "2" )
                            {
                                idTt = 2;
                                if (cbClassU.SelectedIndex < 0 ) cbClassU.SelectedIndex = 0;
                                cls = cbClassU.Text; 
                            }

                            // The shared catalogue entry's SelectedValue is overwritten, so the
                            // tree label and later inserts of the same company reflect the latest
                            // combo choices.
                            obj.SelectedValue = "<TAR." + obj.Id.ToString() + "," + idTt.ToString() + "," + cls + ".TAR>";
                        }

                        // A found or missing company is returned as it is; an id of 0 or below
                        // falls through to null.
                        return obj;
                     }
                }
                catch {}
            }

            return null;
        }

        /// <summary>
        /// Добавляет выбранный объект в формулу в позицию, где находится курсор ввода.
        /// </summary>
        /// <param name="obj">Выбранный объект</param>
        private void InsertObjectToFormula(FormulaObject obj)
        {
            // Null comes from nodes that map to nothing or from drops of foreign data.
            if (obj == null) return;

            // Исключаем добавление двух операций подряд
            if (lastInserted != null && lastInserted.Type == FormulaObject.ObjType.Operation && obj.Type == FormulaObject.ObjType.Operation)
                return;
            // The guard looks only at the last object inserted through the trees, not at the text.
            // After inserting "+", a second operation is refused even if other text was typed in
            // between.
            lastInserted = obj;

            // Marks the next TextChanged as programmatic, so tbEditor_TextChanged clears the flag
            // instead of restarting the timer; the parse is done directly below.
            this.programInsert = true;

            string thing = obj.SelectedValue.ToString();
            // Constant tokens contain a {0} slot for the point id. Without a configuration node
            // selected in the fider tree nothing is inserted, and the flag is cleared again
            // because no TextChanged will follow.
            if (thing.Contains("{0}"))
            {
                ConfTreeNode pointNode = (TreeNode)treeViewFiders.SelectedNode as ConfTreeNode;
                if (pointNode == null)
                {
                    this.programInsert = false;
                    return;
                }
                thing = string.Format(thing, pointNode.IdReal);
            }

            // The caret target is computed before the insert. With the caret at 4 and the token
            // <V.12,1.V> (10 chars), it lands at 15, just after the token and its trailing space.
            int destination = tbEditor.SelectionStart + thing.Length + 1;

            // Replacing Text rebuilds the whole content and drops existing colours; SelectObject
            // below recolours the inserted object's occurrences.
            tbEditor.Text = tbEditor.Text.Insert(tbEditor.SelectionStart, thing + " ");
            tbEditor.SelectionStart = destination;

            // Parses immediately instead of waiting for the timer, so the used-objects tree shows
            // the new object right away.
            ParseAndCreateTree(null, null);
            SelectObject(tbEditor, obj, true);
        }

        /// <summary>
        /// The last object inserted through the trees, used only by the operation guard in
        /// InsertObjectToFormula.
        /// </summary>
        private FormulaObject lastInserted;

        /// <summary>
        /// Adds the same entries GetObjects builds for one fider id, without checking whether they
        /// are already present; callers invoke it only after a Find has failed. It returns true
        /// whenever the query produced a table, even an empty one, and false on null Objects, a
        /// null table or an exception.
        /// </summary>
        public bool TryToLoadFider(int id)
        {
            if (Objects != null)
                try
                {
                    // Missions follow the same rule as GetObjects: 1 in CalculatedData mode, 0
                    // otherwise, and 3 for LESS.
                    int pMode = (frmMode == FormulaEditorMode.CalculatedData) ? 1 : 0;

                    if (!MainVar.UseNewChannels)
                    {
                        DataTable ds = dm.ExecQryNE("select idfiders, coalesce({0}fgetfiderpath(idfiders,1),'') as namefider, {0}fgetschetserial(idfiders, null) as serial from t_fiders where idfiders={1}", MainVar.FuncPrefix, id);

                        if (ds != null)
                        {
                            foreach (DataRow dr in ds.Rows) // id,dr
                            {
                                var fiderName = (string) dr["namefider"];
                                var fiderSerial = dr["serial"].ToString();

                                // Actives
                                Objects.Add(new FormulaObject(id, fiderName + @" A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<V." + id + ",1.V>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<V." + id + ",2.V>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<V." + id + ",3.V>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<V." + id + ",4.V>"));

                                Objects.Add(new FormulaObject(id, fiderName + @" A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VX." + id + ",1.VX>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VX." + id + ",2.VX>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VX." + id + ",3.VX>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VX." + id + ",4.VX>"));

                                // Tune
                                Objects.Add(new FormulaObject(id, fiderName + @" A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<T." + id + ",1.T>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<T." + id + ",2.T>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<T." + id + ",3.T>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<T." + id + ",4.T>"));

                                // Losses
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtLoss + " A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VL." + id + ",1.VL>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtLoss + " A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VL." + id + ",2.VL>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtLoss + " R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VL." + id + ",3.VL>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtLoss + " R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VL." + id + ",4.VL>"));

                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtLoss + " A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VLX." + id + ",1.VLX>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtLoss + " A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VLX." + id + ",2.VLX>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtLoss + " R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VLX." + id + ",3.VLX>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtLoss + " R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VLX." + id + ",4.VLX>"));

                                //WithLoss
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtWithLoss + " A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VR." + id + ",1.VR>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtWithLoss + " A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VR." + id + ",2.VR>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtWithLoss + " R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VR." + id + ",3.VR>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtWithLoss + " R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VR." + id + ",4.VR>"));

                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtWithLoss + " A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VRX." + id + ",1.VRX>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtWithLoss + " A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VRX." + id + ",2.VRX>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtWithLoss + " R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VRX." + id + ",3.VRX>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtWithLoss + " R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VRX." + id + ",4.VRX>"));
                                //Forecast
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.cForecast + @" A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VP." + id + ",1.VP>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.cForecast + @" A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VP." + id + ",2.VP>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.cForecast + @" R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VP." + id + ",3.VP>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.cForecast + @" R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VP." + id + ",4.VP>"));

                                // Day
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtDay + @" A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<S." + id + ",1.S>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtDay + @" A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<S." + id + ",2.S>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtDay + @" R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<S." + id + ",3.S>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtDay + @" R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<S." + id + ",4.S>"));
                                // Full
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtFullDay + @" A+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<F." + id + ",1.F>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtFullDay + @" A-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<F." + id + ",2.F>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtFullDay + @" R+", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<F." + id + ",3.F>"));
                                Objects.Add(new FormulaObject(id, fiderName + @" " + CommonResource.txtFullDay + @" R-", fiderSerial, FormulaObject.ObjType.Fider, pMode, "<F." + id + ",4.F>"));

                                // Less
                                Objects.Add(new FormulaObject(id, fiderName, fiderSerial, FormulaObject.ObjType.Fider, 3, "<LESS." + id + ",1.LESS>"));
                                Objects.Add(new FormulaObject(id, fiderName, fiderSerial, FormulaObject.ObjType.Fider, 3, "<LESS." + id + ",2.LESS>"));
                                Objects.Add(new FormulaObject(id, fiderName, fiderSerial, FormulaObject.ObjType.Fider, 3, "<LESS." + id + ",3.LESS>"));
                                Objects.Add(new FormulaObject(id, fiderName, fiderSerial, FormulaObject.ObjType.Fider, 3, "<LESS." + id + ",4.LESS>"));
                            }
                            // Reached even when the table had no rows, so a true result does not
                            // promise that an entry for the caller's direction exists.
                            return true;
                        }
                    }
                    else
                    {
                        string command;
                        if (MainVar.cDB_TYPE == "MS")
                            command = "select idfiders, coalesce(dbo.fgetfiderpath(idfiders,1),'') as namefider, dbo.fgetschetserial(idfiders, null) as serial, dr, cname from t_fiders cross apply dbo.channels_get(idfiders) " +
                                        "where idfiders={0} order by idfiders";
                        else
                            command = "select * from t_fiders f\r\n" +
                                      " join fgetfiderpaths(0) p on f.idfiders = p.objref\r\n" +
                                      " join fgetschetserials(null) s on f.idfiders = s.idfiders\r\n" +
                                      " join channels_get_all() c on f.idfiders=c.idfiders\r\n" +
                                      "where f.idfiders={0} and dr>0";

                        DataTable ds = dm.ExecQryNE(command, id);

                        if (ds != null)
                        {
                            foreach (DataRow dr in ds.Rows) // id,dr
                            {
                                string fiderName = dr["namefider"] + " " + dr["cname"];
                                string fiderSerial = dr["serial"].ToString();
                                string sdr = dr["dr"].ToString();
                                // учет
                                int idr = Convert.ToInt32(sdr);
                                // Same channel-number reduction by IdSource as in GetObjects, so
                                // tokens built here match tokens built at load time.
                                if (IdSource > 0)
                                {
                                    idr -= IdSource;
                                    if (idr < 0) idr = Convert.ToInt32(sdr);
                                    sdr = idr.ToString();
                                }

                                // Actives
                                Objects.Add(new FormulaObject(id, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<V." + id + "," + sdr + ".V>"));
                                Objects.Add(new FormulaObject(id, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VX." + id + "," + sdr + ".VX>"));

                                // Tune
                                Objects.Add(new FormulaObject(id, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<T." + id + "," + sdr + ".T>"));

                                // Losses
                                Objects.Add(new FormulaObject(id, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VL." + id + "," + sdr + ".VL>"));
                                Objects.Add(new FormulaObject(id, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VLX." + id + "," + sdr + ".VLX>"));

                                //With loss
                                Objects.Add(new FormulaObject(id, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VR." + id + "," + sdr + ".VR>"));
                                Objects.Add(new FormulaObject(id, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VRX." + id + "," + sdr + ".VRX>"));

                                //Forecast
                                Objects.Add(new FormulaObject(id, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<VP." + id + "," + sdr + ".VP>"));

                                // Day
                                Objects.Add(new FormulaObject(id, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<S." + id + "," + sdr + ".S>"));
                                // Full
                                Objects.Add(new FormulaObject(id, fiderName, fiderSerial, FormulaObject.ObjType.Fider, pMode, "<F." + id + "," + sdr + ".F>"));
                                // Less
                                Objects.Add(new FormulaObject(id, fiderName, fiderSerial, FormulaObject.ObjType.Fider, 3, "<LESS." + id + "," + sdr + ".LESS>"));
                            }
                            return true;
                        }
                    }
                }
                catch { }
            return false;
        }

        /// <summary>
        /// Takes a formula token, reads the fider id between the first dot and the first comma, and
        /// loads that fider. For &lt;VL.12,3.VL&gt; the dot is at 3 and the comma at 6, so the id
        /// is "12".
        /// </summary>
        private bool TryToLoadFider(string fStr)
        {
            if (string.IsNullOrEmpty(fStr)) return false;

            try
            {
                // Only fider-style prefixes are accepted; tariff, coefficient and constant tokens
                // return false without a database query.
                if (fStr.StartsWith("<V.") ||
                    fStr.StartsWith("<T.") ||
                    fStr.StartsWith("<VL.") ||
                    fStr.StartsWith("<VR.") ||
                    fStr.StartsWith("<VP.") ||
                    fStr.StartsWith("<S.") ||
                    fStr.StartsWith("<F.") ||
                    fStr.StartsWith("<T.") ||
                    fStr.StartsWith("<VL.") ||
                    fStr.StartsWith("<LESS.") ||
                    fStr.StartsWith("<VX.") ||
                    fStr.StartsWith("<VLX.") ||
                    fStr.StartsWith("<VRX.")
                )
                {
                    int id;
                    // A token without a comma after the first dot makes Substring throw, and the
                    // catch turns that into false.
                    int from = fStr.IndexOf('.') + 1;
                    int to = fStr.IndexOf(',', from);
                    if (!Int32.TryParse(fStr.Substring(from, to - from), out id))
                    {
                        return false;
                    }
                    return this.TryToLoadFider(id);
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Парсинг формулы. Выбираем объекта, которые использует формула.
        /// </summary>
        private void ParseObjects()
        {
            // Stops any pending tick, since this parse makes it unnecessary.
            lastChangeTimer.Stop();

            // Both lists are rebuilt on every parse, so they always describe the current text
            // only.
            FormulaObjects = new List<FormulaObject>();
            AbsentFiders = new List<FormulaObject>();

            // Formula mirrors the editor text from here on, and Save writes this property, not
            // tbEditor.Text.
            Formula = tbEditor.Text;

            // разобьем коментарии на составляющие и сравним каждое со списком объектов.
            try
            {
                var splitted =
                    Regex.Replace(Formula.Replace(">", "> ").Replace("<", " <"), @"/\*(.*?)\*/", "",
                        RegexOptions.Singleline)
                        .Split(Separators.ToArray(), StringSplitOptions.RemoveEmptyEntries);

                foreach (string str in splitted)
                {
                    // Constant tokens carry a point id, but catalogue values keep {0}.
                    // "<PP.57,'X'.PP>" becomes "<PP.{0},'X'.PP>", and "<FKT.57.FKT>" becomes
                    // "<FKT.{0}.FKT>", which Find can then match.
                    string fStr = Regex.Replace(Regex.Replace(str, "<PP\\.\\d+", "<PP.{0}"), "<FKT\\.\\d+", "<FKT.{0}");
                    // Match is by exact membership in an object's Values, not by prefix, so a
                    // token differing in direction or id finds nothing.
                    FormulaObject fo = Objects.Find(x => x.Values.Contains(fStr));


                    // если объект не нашелся, то возможно он за пределами выборки
                    try
                    {
                        // An unmatched token with a five-digit channel number is rewritten to its
                        // last two digits. "<V.12,10003.V>" splits on dots into "<V", "12,10003"
                        // and "V>"; 10003 % 100 = 3, giving "<V.12,3.V>" for the retry below.
                        if (fo == null && fStr.StartsWith("<") && fStr.EndsWith(">") && fStr.Contains(".") && fStr.Contains(","))
                        {
                            // Only tokens with exactly two dots are rewritten; any exception in
                            // this block is swallowed and the token stays as it was.
                            string[] parts = fStr.Split('.');

                            if (parts.Length == 3)
                            {
                                string[] vd = parts[1].Split(',');
                                string d = vd[1];

                                if (d.Length == 5)
                                {
                                    int val = Convert.ToInt32(d) % 100;
                                    fStr = parts[0] + "." + vd[0] + "," + val + "." + parts[2];
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                    
                    // если объект не нашелся, то возможно он за пределами выборки
                    if (fo == null && TryToLoadFider(fStr))
                    {
                        // попробуем найти объект заново
                        fo = Objects.Find(x => x.Values.Contains(fStr));
                    }

                    // Each object appears once in FormulaObjects, however often the token occurs
                    // in the text.
                    if (fo != null && !FormulaObjects.Contains(fo))
                        FormulaObjects.Add(fo);
                    
                    // если объект является каналом, а каналов в истории учета нет...
                    if (fo == null && cbValueType.Items.Cast<DataRowView>().Any(r => fStr.Contains(r["val"].ToString())))
                    {
                        // A still-unmatched token containing one of the value-type prefixes counts
                        // as a missing fider. The first run of digits is taken as its id, so
                        // "<V.99,1.V>" records 99 together with the whole token.
                        string fid = Regex.Match(fStr, @"\d+").Value;

                        if (!string.IsNullOrEmpty(fid))
                        {
                            // The token becomes the entry's value, so TestAbsentFiders can
                            // highlight it and btSave_Click can list it in the warning.
                            AbsentFiders.Add(new FormulaObject(Convert.ToInt32(fid), string.Empty, string.Empty, FormulaObject.ObjType.AbsentFider, fStr));
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Сохранение формулы.
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            // Saving is blocked in this order: unmatched brackets (highlighted red by
            // CheckForAllSymbol), a TestFormula error over a one-hour test range starting today,
            // then tokens naming fiders that no longer exist. Only then is the data written.
            if (CheckForAllSymbol(this.tbEditor) > 0)
            {
                MessageBox.Show(CommonResource.txtTextSave, CommonResource.txtSave, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            // проверка формулы на синтаксические и логические ошибки
            if (TestFormula(dm, this.FormulaId, this.tbEditor.Text, DateTime.Today, DateTime.Today.AddHours(1)) == CommonResource.cError1)
            {
                MessageBox.Show(CommonResource.txtTextSave, CommonResource.txtSave, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Parses right before saving, so FormulaObjects, AbsentFiders and Formula reflect the
            // text as it is now, not as of the last timer tick.
            ParseObjects();
            if (TestAbsentFiders())
            {
                tbEditor.Focus();
                // The missing tokens are listed comma-separated, after TestAbsentFiders has
                // coloured them in the editor.
                Err.ShowError(CommonResource.cWarning, CommonResource.mFormulaFidersNotExists, string.Join(", ", AbsentFiders.SelectMany(f=>f.Values)), false);
                return;
            }

            // The cycle check below runs after Save because it reads the t_formula_member rows
            // that Save has just written.
            Save();

            if (frmMode == FormulaEditorMode.CalculatedData)
            {
                string err = string.Empty;

                if (MainVar.cDB_TYPE == "PG")
                {
                    // On PG the recursive query runs first; only when it reports a chain reaching
                    // depth 50 does TestCycle walk the graph to build a readable path. A found
                    // cycle is shown as a warning only, and the dialog still closes with OK.
                    if (!TestCyclePG(dm, this.ParentRef))
                    {
                        err = TestCycle(dm, this.ParentRef);
                    }
                }
                else
                {
                    err = TestCycle(dm, this.ParentRef);
                }
                if (!string.IsNullOrEmpty(err))
                {
                    Err.ShowError(CommonResource.cWarning, CommonResource.mCalcDataCycle + ":" + Environment.NewLine + err);
                }
            }

            // Cleared before Close so FormulaEditor_FormClosing does not ask about losing changes
            // that were just saved.
            isFormulaChanged = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Writes text, period, rounding, mode and image to the t_formula row of FormulaId. It
        /// reads FormulaObjects, so a parse must have happened first; btSave_Click parses just
        /// before calling it.
        /// </summary>
        private void Save()
        {
            string strPict = string.Empty;
            // Without an image nothing is added to the UPDATE, so an existing stored picture is
            // left as it is.
            if (FormulaImage != null)
            {
                MemoryStream memoryStr = new MemoryStream();
                // The format comes from FormulaImageFormat, so the stored bytes follow the chosen
                // file's type or fall back to PNG.
                FormulaImage.Save(memoryStr, FormulaImageFormat);
                byte[] bpict = memoryStr.ToArray();

                // Oracle gets the bytes through BytesToBlob in a separate statement. Other
                // databases get them inline as BitConverter text, where bytes 0x1F, 0xA0 become
                // '1F-A0'.
                if (MainVar.cDB_TYPE == "ORA")
                {
                    strPict = string.Empty;
                    dm.BytesToBlob("update t_formula SET pic = {0} where idformula = " + FormulaId, bpict);
                }
                else
                {
                    strPict = ",pic = '" + BitConverter.ToString(bpict) + "'";
                }
            }

            // Placeholder order differs from argument order: {3} is the formula id and {4}..{6}
            // are the rounding mode, factor and calculation mode. Single quotes in the text are
            // doubled for the SQL literal.
            dm.ExecCommand("UPDATE t_formula SET txt = '{0}' {1}, period = {2}, roundMode = {4}, roundKoef={5}, fmode={6} WHERE idformula = {3}", Formula.Replace("'", "''"), strPict, Period, FormulaId, RoundMode, RoundKoef, FMode);

            // After saving, the current period becomes the baseline for btnTest_Click's
            // comparison.
            this._originalPeriod = Period;

            // Members are rewritten always in Loss mode, otherwise only when the text changed
            // since loading or the last save.
            if (frmMode == FormulaEditorMode.Loss || isFormulaChanged)
            {
                List<FormulaObject> uniqueFiders = new List<FormulaObject>();
                // One member row per fider and direction. The value kinds of a channel (V, VL, S
                // and so on) collapse into one row, and the Mission of the first one found is
                // used.
                foreach (var fi in FormulaObjects.FindAll(x => x.Type == FormulaObject.ObjType.Fider))
                {
                    if (!uniqueFiders.Exists(x => x.Direction == fi.Direction && x.Id == fi.Id)) uniqueFiders.Add(fi);
                }

                StringBuilder strQry = new StringBuilder();
                foreach (var fi in uniqueFiders)
                {
                    // Column order in VALUES is idformula, idfiders, idmission, dr, so argument
                    // {3}, the mission, comes before {2}, the direction; loss_mode is always 1.
                    strQry.AppendFormat("INSERT INTO t_formula_member (idformula, idfiders, idmission, dr,loss_mode) VALUES ({0}, {1}, {3}, {2},1);\r\n", FormulaId, fi.Id, fi.Direction, fi.Mission);
                }

                // Rows with idmission 2 are kept; all other members of this formula are removed
                // before the new set is inserted.
                dm.ExecCommand("DELETE FROM t_formula_member WHERE idformula = {0} and idmission <> 2", FormulaId);
                // All inserts go as one batch wrapped in MainVar.OraBegin and OraEnd, and nothing
                // is sent when the formula has no fider.
                if (strQry.Length > 0)
                    dm.ExecCommand(MainVar.OraBegin + strQry + MainVar.OraEnd);
            }
        }

        /// <summary>
        /// закрытие окна редактирования без сохранения
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            // Cancel does not clear isFormulaChanged, so FormulaEditor_FormClosing still asks
            // before discarding edits.
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Set by InsertObjectToFormula just before it replaces the text, and read once by
        /// tbEditor_TextChanged.
        /// </summary>
        private bool programInsert;

        private void tbEditor_TextChanged(object sender, EventArgs e)
        {
            // Any change marks the formula as changed, including programmatic inserts.
            isFormulaChanged = true;

            // A programmatic insert parses by itself, so the flag is consumed here and the timer
            // is not restarted.
            if (this.programInsert) // Меняется программно. Не нужно перестраивать дерево.
            {
                programInsert = false;
            }
            else
            {
                // Stop and Start restart the full one-second wait, so continuous typing delays the
                // parse until a one-second pause.
                lastChangeTimer.Stop();
                lastChangeTimer.Start();
            }
        }

        /// <summary>
        /// Runs from the timer, from InsertObjectToFormula and on energy-type changes. It parses
        /// the text and rebuilds the used-objects tree from the fider, constant and company entries
        /// found.
        /// </summary>
        private void ParseAndCreateTree(object sender, EventArgs eventArgs)
        {
            ParseObjects();

            // заполнение дерева используемых объектов
            List<FormulaObject> usedObjects = FormulaObjects.FindAll(x => x.Type == FormulaObject.ObjType.Fider || x.Type == FormulaObject.ObjType.Const || x.Type == FormulaObject.ObjType.Company);
            // AfterSelect is detached while nodes are cleared and added, so selection changes
            // during the rebuild do not recolour the editor.
            treeUsedObjects.AfterSelect -= treeUsedObjects_AfterSelect;
            treeUsedObjects.Nodes.Clear();
            foreach (FormulaObject fo in usedObjects)
            {
                ImportObjectToTree(treeUsedObjects, fo);
            }
            treeUsedObjects.ExpandAll();
            treeUsedObjects.AfterSelect += treeUsedObjects_AfterSelect;

            // Stops the timer so a tick that is already due does not parse again.
            lastChangeTimer.Stop();
        }

        /// <summary>
        /// Выделение цветом заданного объекта.
        /// Восстановление форматирования для всех остальных объектов -- если prevDeselect.
        /// </summary>
        public static void SelectObject(RichTextBox textBox, FormulaObject formulaObject, bool prevDeselect)
        {
            // Static, so it works on any RichTextBox; the caret and selection are saved here and
            // restored at the end.
            int curPos = textBox.SelectionStart;
            int curLen = textBox.SelectionLength;

            // Деформатировать все операторы
            if (prevDeselect)
            {
                // With prevDeselect, the whole text is reset to the box's ForeColor before the
                // object's occurrences are coloured.
                textBox.SelectAll();
                textBox.SelectionColor = textBox.ForeColor;
                textBox.Update();
            }
            // Выделить все варианты объекта
            if (formulaObject != null)
                foreach (object val in formulaObject.Values)
                {
                    int pos = 0;
                    while (true)
                    {
                        // Constant values are cut down to their denomination part.
                        // "<PP.{0},'X'.PP>" becomes "'X'", so occurrences with any point id are
                        // highlighted.
                        pos = textBox.Text.IndexOf(val.ToString().Replace("<PP.{0},", "").Replace(".PP>", ""), pos);
                        if (pos < 0) break;

                        textBox.Select(pos, val.ToString().Replace("<PP.{0},", "").Replace(".PP>", "").Length);
                        textBox.SelectionColor = formulaObject.Color;
                        // The search restarts one character after the last hit, so overlapping
                        // occurrences are found too.
                        pos++;
                    }
                    // у тарифов выделяется только первый вариант
                    if (formulaObject.Values[0].ToString().StartsWith("<TAR.")) break;
                }
            // The caret and selection from before are restored, so colouring does not move the
            // user's cursor.
            textBox.Select(curPos, curLen);
        }

        /// <summary>
        /// Обработка Drag&Drop на TextBox содержащий формулу.
        /// </summary>
        private void tbEditor_DragDrop(object sender, DragEventArgs e)
        {
            // Reads data stored under the format name "ARM.FormulaObject"; anything else yields
            // null, which InsertObjectToFormula ignores.
            InsertObjectToFormula(e.Data.GetData("ARM.FormulaObject") as FormulaObject);
        }

        /// <summary>
        /// Обработка перетаскивания.
        /// </summary>
        private void treeViewFiders_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Nodes that map to no object, such as group nodes or unsupported configuration nodes,
            // start no drag.
            FormulaObject obj = NodeToFormulaObject(e.Item as TreeNode);
            if (obj != null)
            {
                TreeView tree = sender as TreeView;
                // The object itself is the drag payload, and tbEditor_DragDrop inserts it at the
                // current caret position.
                tree.DoDragDrop(obj, DragDropEffects.All);
            }
        }

        /// <summary>
        /// Обработка Drag&Drop на TextBox содержащий формулу.
        /// </summary>
        private void tbEditor_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag entering the editor is accepted; unsuitable data is filtered later in
            // tbEditor_DragDrop.
            e.Effect = DragDropEffects.All;
        }

        #region Event handlers
        /// <summary>
        /// Выделение выбранного в dtvSumFormula объекта
        /// Процедура из-за необходимости запуска изза установки SelectionStart -- 
        /// порождающую ссобытие TextChanged
        /// </summary>
        private void treeUsedObjects_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // TextChanged is detached while SelectObject recolours, so the recolouring neither
            // marks the formula as changed nor restarts the parse timer.
            tbEditor.TextChanged -= tbEditor_TextChanged;
            treeUsedObjects.Focus();
            // A group node or no selection gives null, which just resets the colours.
            FormulaObject fo = treeUsedObjects.SelectedNode != null ? treeUsedObjects.SelectedNode.Tag as FormulaObject : null;
            SelectObject(tbEditor, fo, true);
            tbEditor.Focus();
            tbEditor.TextChanged += tbEditor_TextChanged;
        }
        #endregion

        /// <summary>
        /// Ф-ция добавляет 30 мин. к заданному времени, 
        /// за макс. время в 23:59 ф-я не срабатывает 
        /// </summary>
        private void btnTmBeginUp_Click(object sender, EventArgs e)
        {
            // 1410 minutes is 23:30. Below it the time moves up by 30 minutes; at or above it the
            // value is set to 1439 minutes. txtTm_TextChanged then applies its own rounding to the
            // new text.
            int tt = MainVar.TxtToMin(txtTmBeginTest.Text) < 1410 ? MainVar.TxtToMin(txtTmBeginTest.Text) + 30 : 1439;
            txtTmBeginTest.Text = MainVar.MinToTxt(tt);
        }

        /// <summary>
        /// Ф-ция отнимает 30 мин. от заданного времени, 
        /// если значение < 30мин.,то время установится в 00:00 
        /// </summary>
        private void btnTmBeginDown_Click(object sender, EventArgs e)
        {
            // Below 30 minutes the time is clamped to 0 instead of going negative; otherwise 30
            // minutes are taken off.
            int tt = MainVar.TxtToMin(txtTmBeginTest.Text) < 30 ? 0 : MainVar.TxtToMin(txtTmBeginTest.Text) - 30;
            txtTmBeginTest.Text = MainVar.MinToTxt(tt);
        }

        /// <summary>
        /// Ф-ция добавляет 30 мин. к заданному времени, 
        /// за макс. время в 23:59 ф-я не срабатывает 
        /// </summary>
        private void btnTmEndUp_Click(object sender, EventArgs e)
        {
            // Same step rule as the begin-time up button, applied to the end time.
            int tt = MainVar.TxtToMin(txtTmEndTest.Text) < 1410 ? MainVar.TxtToMin(txtTmEndTest.Text) + 30 : 1439;
            txtTmEndTest.Text = MainVar.MinToTxt(tt);
        }

        /// <summary>
        /// Ф-ция отнимает 30 мин. от заданного времени, 
        /// если значение < 30мин.,то время установится в 00:00 
        /// </summary>
        private void btnTmEndDown_Click(object sender, EventArgs e)
        {
            // Same clamp rule as the begin-time down button, applied to the end time.
            int tt = MainVar.TxtToMin(txtTmEndTest.Text) < 30 ? 0 : MainVar.TxtToMin(txtTmEndTest.Text) - 30;
            txtTmEndTest.Text = MainVar.MinToTxt(tt);
        }

        /// <summary>
        /// ф-ция конторля шага в 30 минут, 
        /// если в минутах задано < 30 мин., то ставит 00 мин., 
        ///    > 30 мин., то ставит 30 минут.
        /// ограничение по макс. значению в 23:59
        /// </summary>
        private void txtTm_TextChanged(object sender, EventArgs e)
        {
            // Shared by both masked boxes. Each correction assigns Text, which raises this handler
            // again on the corrected value.
            MaskedTextBox tbs = (MaskedTextBox)sender;
            string[] tStr = tbs.Text.Split(':'); int i;
            // Only a complete HH:MM with two digits on each side is checked, so partial input
            // while typing is left alone.
            if ((tStr[0].Length == 2) && (tStr[1].Length == 2))
            {
                // Hours above 23 become 23 with the minutes kept, for example "25:30" becomes
                // "23:30".
                if (int.TryParse(tStr[0], out i) && (i > 23)) tbs.Text = string.Format("23:{0}", tStr[1]);
                if (int.TryParse(tStr[1], out i) && (i > 59)) tbs.Text = string.Format("{0}:00", tStr[0]);
                // Minutes other than 00 and 30 are rounded to the half hour: "14:45" becomes
                // "14:30" and "14:10" becomes "14:00".
                if (int.TryParse(tStr[1], out i) && (i != 0) && (i != 30)) tbs.Text = string.Format("{0}:{1}", tStr[0], (i > 30) ? "30" : "00");

            }
        }

        /// <summary>
        /// проверка формулы на синтаксические и логические ошибки
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            // TestFormula reads the period from the database, so a changed, unsaved period would
            // test the old setting. Saving first is offered; declining cancels the test.
            if (_originalPeriod != Period)
            {
                if (MessageBox.Show(CommonResource.txtFormSave, CommonResource.txtSave, MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    Save();
                }
                else
                {
                    return;
                }
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Each date picker value (midnight) gets its box's time added, for example the
                // begin date plus 06:30 becomes 390 minutes into that day.
                DateTime tmBegin = dtpBeginTest.Value.AddMinutes(MainVar.TxtToMin(txtTmBeginTest.Text));
                DateTime tmEnd = dtpEndTest.Value.AddMinutes(MainVar.TxtToMin(txtTmEndTest.Text));
                // The label shows the sum, or the error or no-value text from TestFormula.
                labelSum.Text = CommonResource.lblSum + ": " + TestFormula(dm, this.FormulaId, tbEditor.Text, tmBegin, tmEnd);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Проверить, не потерялись ли фидера при загрузке
        /// </summary>
        public bool TestAbsentFiders()
        {
            // The whole text is reset to plain colour, then each missing-fider token is coloured
            // without resetting again, so all of them stay visible together.
            SelectObject(tbEditor, null, true);

            AbsentFiders.ForEach(delegate(FormulaObject fid)
                                {
                                    SelectObject(tbEditor, fid, false);
                                });

            // True when the last ParseObjects found any token naming a fider that is not in the
            // catalogue.
            return AbsentFiders.Count > 0;
        }

        /// <summary>
        /// Returns false when the recursive query finds a chain of formula members reaching level
        /// 50, starting at fider findCD and following only fiders with idtypefider -2; otherwise
        /// true. It reports only that such a chain exists, not its path.
        /// </summary>
        public static bool TestCyclePG(DM dm, int findCD)
        {
            // Level 1 holds the members of findCD's own formula. Each further level follows the
            // members of the previous level's formulas, skipping a fider's reference to itself.
            // Recursion stops after level 50, so a cycle keeps producing rows up to that depth.
            string strCnt = string.Format(@"
with recursive r as (

select fm.idfiders, 1 as level
from t_formula_member fm,
     t_fiders f_son,
     t_fiders f_master
where f_son.idfiders = fm.idfiders
  and f_son.idtypefider = -2
  and fm.idformula = f_master.idformula
  and f_son.idfiders <> f_master.idfiders
  and f_master.idfiders = {0}

union

select fm.idfiders, r.level+1 as level
from t_formula_member fm,
     t_fiders f_son,
     t_fiders f_master,
     r
where f_son.idfiders = fm.idfiders
  and f_son.idtypefider = -2
  and fm.idformula = f_master.idformula
  and f_son.idfiders <> f_master.idfiders
  and f_master.idfiders = r.idfiders
  and r.level <= 50
)
select count(1) from r
where level=50;
                ", findCD);
            // Any row at level 50 counts as a suspected cycle.
            int cnt = dm.GetNumberNE(strCnt);
            if (cnt > 0)
                return false;
            return true;
        }

        /// <summary>
        /// Returns the names of a cycle path joined by " -&gt; ", or an empty string when no cycle
        /// is found from findCD.
        /// </summary>
        public static string TestCycle(DM dm, int findCD)
        {
            List<int> path = new List<int>();
            // The recursive helper appends ids while unwinding, so the path comes out in reverse
            // order.
            bool wrapped = TestCycle(dm, findCD, findCD, new List<int>(), ref path);
            string cyclePath = string.Empty;
            if (wrapped)
            {
                // After reversing, the path runs from the start outwards. If findCD itself closes
                // the loop, it is put in front so the text starts and ends with it.
                path.Reverse();
                // Раскручивание пути до конца или до повторяющихся ф. учета
                if (!path.Contains(findCD))
                {
                    // если в пути найдено повторение фидера, то...
                    int dupWrap = path.GroupBy(i => i).Where(gr => gr.Count() > 1).Select(i => i.Key).FirstOrDefault();
                    // Otherwise the loop is cut at its first repeated id. For 1→5→8→9→8 the
                    // reversed path [5,8,9,8] repeats 8 at positions 1 and 3, so Skip(1).Take(3)
                    // leaves [8,9,8].
                    if (dupWrap != 0)
                    {
                        int firstPos = path.IndexOf(dupWrap);
                        int secondPos = path.IndexOf(dupWrap, firstPos + 1);
                        path = path.Skip(firstPos).Take(secondPos - firstPos + 1).ToList();
                    }
                }
                else
                {
                    // Example: 1→5→1 unwinds to [1,5], reverses to [5,1], and becomes [1,5,1].
                    path.Insert(0, findCD);
                }

                // Имена фидеров пути
                DataTable tbl = dm.ExecQryNE("SELECT idfiders, namefider FROM t_fiders WHERE idfiders in ({0})", string.Join(",", path.Select(i => i.ToString()).ToArray()));
                // Names are looked up from one query per call with DataTable.Compute, so each id
                // in the path is shown by its namefider.
                cyclePath = string.Join(" -> ", path.Select(i => tbl.Compute("max(namefider)", string.Format("idfiders = {0}", i)).ToString()).ToArray());
            }
            return cyclePath;
        }

        /// <summary>
        /// Depth-first walk from parentCD over formula members with idtypefider -2. cds is the
        /// chain of fiders on the current branch, and each recursion gets its own copy, so sibling
        /// branches do not see each other's visits.
        /// </summary>
        private static bool TestCycle(DM dm, int findCD, int parentCD, List<int> cds, ref List<int> path)
        {
            // The current fider joins the chain before its children are read, so a child pointing
            // back to it is detected below.
            cds.Add(parentCD);
            // Children are the members of parentCD's own formula, excluding parentCD itself.
            List<int> nextCds =
                dm.ExecQryNE(@"SELECT fm.idfiders FROM t_formula_member fm
LEFT JOIN (SELECT idfiders, idtypefider FROM t_fiders) f ON f.idfiders = fm.idfiders
WHERE idformula = (SELECT idformula FROM t_fiders WHERE idfiders = {0}) AND f.idtypefider = -2 AND fm.idfiders <> {0}", parentCD)
                    .Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["idfiders"])).ToList();
            // WOW! Requested cd found in path
            if (nextCds.Contains(findCD))
            {
                path.Add(findCD);
                return true;
            }
            // (Recurence) Going deep
            foreach (int cd in nextCds)
            {
                // A child already on the chain ends the search with true as well, so a loop that
                // does not pass through findCD is reported too; TestCycle(dm, findCD) then trims
                // the path to that loop.
                if (cds.Contains(cd) || TestCycle(dm, findCD, cd, new List<int>(cds), ref path))
                {
                    // Ids are appended while unwinding, deepest first, which is why TestCycle(dm,
                    // findCD) reverses the list.
                    path.Add(cd);
                    return true;
                }
            }
            // No child leads back, so this branch holds no cycle.
            return false;
        }

        /// <summary>
        /// Counts all '(' and ')' in the text into op and sh, without checking whether they pair
        /// up.
        /// </summary>
        private void CheckCountOpenShut(string ss, ref int op, ref int sh)
        {
            op = 0;
            sh = 0;
            for (int i = 0; i < ss.Length; i++)
            {
                if (ss[i] == '(')
                    op++;
                if (ss[i] == ')')
                    sh++;
            }
        }

        /// <summary>
        /// Marks one character red and bold; a negative position is ignored.
        /// </summary>
        private void MakeSymbol(RichTextBox rt, int placeSymbol)
        {
            if (placeSymbol > -1)
            {
                rt.Select(placeSymbol, 1);
                rt.SelectionColor = Color.Red;
                // The existing style is kept and bold is added, so an italic bracket stays italic.
                rt.SelectionFont = new Font(rt.SelectionFont, FontStyle.Bold | rt.SelectionFont.Style);
            }
        }

        /// <summary>
        /// Restores colour and font at the two marked positions, then puts the caret at Start with
        /// no selection. It assumes SH1 and SH2 are still inside the text.
        /// </summary>
        private void ClearSymbols(RichTextBox rt, int Start)
        {
            if (SH1 > -1)
            {
                rt.Select(SH1, 1);
                rt.SelectionColor = rt.ForeColor;
                rt.SelectionFont = rt.Font;
            }
            if (SH2 > -1)
            {
                rt.Select(SH2, 1);
                rt.SelectionColor = rt.ForeColor;
                rt.SelectionFont = rt.Font;
            }
            // The caret is moved explicitly because the Select calls above moved it.
            rt.SelectionStart = Start;
            rt.SelectionLength = 0;
            rt.Update();
            // Both marks are forgotten, so the next ClearSymbols restores nothing until
            // CheckForSymbol marks new brackets.
            SH1 = -1;
            SH2 = -1;
        }

        /// <summary>
        /// Highlights the bracket just after the caret and its partner. It runs from KeyUp without
        /// Ctrl or Shift and from mouse clicks without a selection.
        /// </summary>
        private void CheckForSymbol(RichTextBox rt)
        {
            int aa = 0;
            int bb = 0;
            string ss = rt.Text;
            int ins = rt.SelectionStart;

            CheckCountOpenShut(ss, ref op, ref sh);
          
            // With the caret at the end of the text there is no character to inspect, and the
            // method returns before ClearSymbols.
            if (ins >= ss.Length) return;

            // Old marks are cleared before new ones are drawn.
            ClearSymbols(rt, ins);
           
            // The character checked is the one right after the caret, at index SelectionStart.
            if (ss[ins] == '(' || ss[ins] == ')')
            {
                MakeSymbol(rt, ins);
                SH1 = ins;

                SH2 = -1;
                // Forward scan for an opening bracket. In "(a(b)c)" with the caret at 0, the inner
                // '(' raises aa to 1, the ')' at 4 makes bb 1 (not aa + 1), and the ')' at 6 makes
                // bb 2, so index 6 is marked.
                if (ss[ins] == '(')
                    for (int i = ins + 1; i < ss.Length; i++)
                    {
                        if (ss[i] == '(')
                            aa++;
                        if (ss[i] == ')')
                        {
                            bb++;
                            if (bb == aa + 1)
                            {
                                MakeSymbol(rt, i);
                                SH2 = i;
                                break;
                            }
                        }
                    }
                else
                    for (int i = ins - 1; i >= 0; i--)
                    {
                        if (ss[i] == ')')
                            bb++;
                        if (ss[i] == '(')
                        {
                            aa++;
                            // Backward scan for a closing bracket. In "(a(b)c)" from index 6, the
                            // ')' at 4 makes bb 1, the '(' at 2 makes aa 1 (not bb + 1), and the
                            // '(' at 0 makes aa 2, so index 0 is marked.
                            if (aa == bb + 1)
                            {
                                MakeSymbol(rt, i);
                                SH2 = i;
                                break;
                            }
                        }
                    }
                // The caret is put back after marking, because MakeSymbol's Select moved it.
                rt.SelectionStart = ins;
                rt.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Returns how many brackets have no partner, marking each one red. btSave_Click refuses to
        /// save when the count is above zero.
        /// </summary>
        private int CheckForAllSymbol(RichTextBox rt)
        {
            int i, j, aa, bb, k = 0;
            bool f;

            string ss = rt.Text;
            int ins = rt.SelectionStart;

            // Marks left by CheckForSymbol are cleared first, so only unmatched brackets stay red.
            ClearSymbols(rt, ins);
            
            for (i = 0; i < ss.Length; i++)
            {
                aa = 0;
                bb = 0;
                f = false;
                // Every bracket is checked on its own with the same counting scan as
                // CheckForSymbol. In "(a))" the ')' at index 3 finds no '(' at the needed depth
                // and is counted once.
                if (ss[i] == '(' || ss[i] == ')')
                {
                    if (ss[i] == '(')
                        for (j = i + 1; j < ss.Length; j++)
                        {
                            if (ss[j] == '(')
                                aa++;
                            if (ss[j] == ')')
                            {
                                bb++;
                                if (bb == aa + 1)
                                {
                                    f = true;
                                    break;
                                }
                            }
                        }
                    else
                        for (j = i - 1; j >= 0; j--)
                        {
                            if (ss[j] == ')')
                                bb++;
                            if (ss[j] == '(')
                            {
                                aa++;
                                if (aa == bb + 1)
                                {
                                    f |= true;
                                    break;
                                }
                            }
                        }
                    // A bracket whose scan reaches the end of the text without its partner is
                    // marked and counted.
                    if (!f)
                    {
                        MakeSymbol(rt, i);
                        k++;
                    }
                }
            }
            return k;
        }

        /// <summary>
        /// Проверка формулы на синтаксические и логические ошибки
        /// </summary>
        /// <param name="dm">Подготовительный объект</param>
        /// <param name="idFormula">ИД формулы</param>
        /// <param name="text">Формула</param>
        /// <param name="dtStart">Дата начала периода учета</param>
        /// <param name="dtEnd">Дата конца периода учета</param>
        /// <returns></returns>
        public static string TestFormula(DM dm, int idFormula, string text, DateTime dtStart, DateTime dtEnd)
        {
            // An empty or blank text, or a start after the end, returns the error text without
            // touching the database; btSave_Click treats that text as failure.
            if (dtStart > dtEnd || string.IsNullOrEmpty(text.Trim())) return CommonResource.cError1;
            string query = string.Empty;

            // The database function parseformula (with an "_" suffix on non-PG databases, and the
            // FuncPrefix and OraDual parts) turns the text into an expression over u.dt that is
            // placed into the query below. Quotes in the text are doubled.
            string sqlSel = dm.GetStringNE("select {0}parseformula{1}({2}, '{3}', 'u.dt', '0'){4}",
                                                                    MainVar.FuncPrefix,
                                                                    MainVar.cDB_TYPE != "PG" ? "_" : string.Empty,
                                                                    idFormula,
                                                                    text.Replace("'","''"),
                                                                    MainVar.OraDual);

            // A formula tied to a template takes the template's period; otherwise the period
            // stored on the formula is used. The combo value is not read here.
            string idft = dm.GetStringNE("select formulaTemplateRef from t_formula where idformula = {0}", idFormula);
            int period;
            if (idft != "")
                period = dm.GetNumberNE("select period from sp_FormulaTemplate where idFormulaTemplate = {0}", idft);
            else
                period = dm.GetNumberNE("select period from t_formula where idformula = {0}", idFormula);

            // fperiod is the interval length in minutes. When formulaperiod returns no value, 30
            // is used.
            int fperiod = dm.GetNumberNE("select {0}formulaperiod({1}){2}", MainVar.FuncPrefix, idFormula, MainVar.OraDual);

            if (fperiod == int.MinValue)
                fperiod = 30;

            // chet divides the final sum: 1 by default, 2 for hourly and 48 for daily periods.
            float chet = 1;

            switch (period)
            {
                case 10:
                    break;
                // Hourly: both ends are truncated to the full hour, for example 06:40 becomes
                // 06:00.
                case 20:
                    dtStart = dtStart.AddMinutes(-dtStart.Minute);
                    dtEnd = dtEnd.AddMinutes(-dtEnd.Minute);
                    chet = 2; // ищем формулы с получасовым сечением
                    break;
                // Daily: both ends are truncated to midnight.
                case 30:
                    dtStart = dtStart.Date;
                    dtEnd = dtEnd.Date;
                    chet = 48; // ищем формулы с суточным сечением
                    break;
                // Monthly: a message box opens even though this method is static, start moves to
                // the first of its month, and end is set just one fperiod after it, so one
                // interval is evaluated.
                case 40:
                    MessageBox.Show(CommonResource.txtFormInter + " " + dtStart.ToString() + ")", CommonResource.txtCalc);
                    dtStart = dtStart.Date.AddDays(-dtStart.Day + 1);
                    dtEnd = dtStart.AddMinutes(fperiod);
                    break;
                default:
                    break;
            }

            double res;
            // Example for PG and MS with start 06:00, end 12:00 the same day and fperiod 30: begin
            // = 360/30 = 12 and end = 360/30 + 12 - 1 = 23. The series 12..23 gives the twelve
            // half-hours 06:00 to 11:30, and their values are summed.
            if (MainVar.cDB_TYPE == "PG" || MainVar.cDB_TYPE == "MS")
            {
                // MS reads the series value through i.intvalue, PG uses i directly.
                string i = MainVar.cDB_TYPE == "MS" ? "i.intvalue" : "i";
                double begin = dtStart.TimeOfDay.TotalMinutes / fperiod;
                double end = (dtEnd - dtStart).TotalMinutes / fperiod + begin - 1;
                // Each interval time is the start date plus i * fperiod minutes, built with
                // MainVar.SqlAddMinutes.
                string dtBegin = MainVar.SqlAddMinutes(MainVar.DateToDateFormat(dtStart.Date), i + @"*" + fperiod);

                query = string.Format("select sum(val) from ( select u.dt,  {1} as val from (select {4} as dt from {0}generate_series({2}, {3}, 1) as i) as u ) as vals ", MainVar.FuncPrefix,
                    sqlSel, begin, end, dtBegin);
            }
            else if (MainVar.cDB_TYPE == "ORA")
            {
                // Oracle numbers intervals from 1 and uses (i - 1) * fperiod. For the same 06:00
                // to 12:00 example the series runs 13..24, which again gives 06:00 to 11:30.
                query = string.Format("select sum(val) from (select u.dt,  {0} as val from"
                + @"(select to_date('{1}', 'DD:MM:YYYY') + numtodsinterval((i - 1) * {5}" + @",'MINUTE') dt from"
                + @" table(generate_series({2}, (to_date('{3}', 'DD:MM:YYYY') - to_date('{1}', 'DD:MM:YYYY')) * 24 * 60 / {5} + {4}))"
                + @") u ) vals", sqlSel, dtStart.Date.ToString(MainVar.cDT),
                    dtStart.TimeOfDay.TotalMinutes / fperiod + 1, dtEnd.Date.ToString(MainVar.cDT), dtEnd.TimeOfDay.TotalMinutes / fperiod, fperiod);
            }
            // A NaN result is reported as the error text, negative infinity as the no-value text,
            // and anything else as the sum divided by chet and rounded to five decimals.
            res = dm.GetDoubleV2(query);
            if (double.IsNaN(res))
                return CommonResource.cError1;
            else if (double.IsNegativeInfinity(res))
                return CommonResource.cNoValue1;
            else
                return Math.Round(res / chet, 5).ToString();
        }

        private void btnDelImage_Click(object sender, EventArgs e)
        {
            // Only the picture box is cleared; Save then skips the pic column, so the stored image
            // stays until another is saved.
            imgFormula.Image = null;
        }

        private void btnLoadImage_Click(object sender, EventArgs e)
        {
            // The stream is opened only to read its length; the image itself is loaded from the
            // file name afterwards.
            if (ofdImage.ShowDialog(this) == DialogResult.OK)
            {
                Stream stream = ofdImage.OpenFile();

                // Files over 2 * 1048576 = 2097152 bytes are rejected with an error and the stream
                // is closed.
                if (stream.Length > 2 * 1048576)
                {
                    Err.ShowError(CommonResource.errLoadPict, CommonResource.errLoadPictTxt);
                    stream.Close();
                }
                else
                {
                    // The file name kept in ofdImage later decides FormulaImageFormat when saving.
                    imgFormula.Image = Image.FromFile(ofdImage.FileName);
                    stream.Close();
                }
            }
        }

        private void btnChangeMission_Click(object sender, EventArgs e)
        {
            // Needs a selected node in the used-objects tree.
            if (treeUsedObjects.SelectedNode == null)
                return;

            FormulaObject fo = treeUsedObjects.SelectedNode.Tag as FormulaObject;

            // Only fider entries carry a mission; group nodes, constants and companies produce an
            // error message instead.
            if (fo == null || fo.Type != FormulaObject.ObjType.Fider)
            {
                Err.ShowError(CommonResource.ErrChangeMode, CommonResource.ErrChangeModeTxt);
                return;
            }

            // The dialog edits the shared catalogue object, so every node and member row built
            // from it later uses the new mission.
            var frm = new FormulaObjectMission(fo);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                // Only the selected node is recoloured; other nodes showing the same object keep
                // their colour until the tree is rebuilt.
                treeUsedObjects.SelectedNode.ForeColor = fo.MissionColor;
            }
        }

        private void treeUsedObjects_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double click changes the mission only in Loss mode. The tariff tree uses this
            // handler too, where the selection is usually not a fider and the error message
            // appears.
            if (frmMode == FormulaEditorMode.Loss)
            {
                btnChangeMission_Click(sender, e);
            }
        }

        private void resSelect_CbbChangeIndexEvent(object sender, EventArgs e)
        {
            // The new energy type is passed to the tree loader first, then the trees are rebuilt
            // with a full refresh, the used objects are reparsed, and the channel list follows the
            // new type.
            treeViewFiders.Param.eType = resSelect.SelectedValue;
            LoadObjectTree(true);
            ParseAndCreateTree(resSelect, new EventArgs());
            LoadDirections();

        }

        private void tbRoundKoef_Enter(object sender, EventArgs e)
        {
            // The hint appears just below the text box, using its Height as the vertical offset.
            _toolTip.Show(CommonResource.msgRoundKoef, tbRoundKoef, 0, tbRoundKoef.Height, 30000);
        }

        private void tbRoundKoef_Leave(object sender, EventArgs e)
        {
            _toolTip.Hide(tbRoundKoef);
        }

        private void FormulaEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close with the formula marked as changed asks for confirmation, and answering
            // anything but OK cancels the close. Save clears the flag before closing.
            if (isFormulaChanged)
            {
                e.Cancel = MessageBox.Show(this, CommonResource.mFormulaWasChanged, CommonResource.mForgetStored, 
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK;
            }
        }

        private void cbRoundMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each rounding mode 1 to 6 shows its description under the settings; mode 0 clears
            // it.
            switch (cbRoundMode.SelectedIndex)
            {
                case 0:
                    lblDescription.Text = string.Empty;
                    break;
                case 1:
                    lblDescription.Text = CommonResource.txtRound1;
                    break;
                case 2:
                    lblDescription.Text = CommonResource.txtRound2;
                    break;
                case 3:
                    lblDescription.Text = CommonResource.txtRound3;
                    break;
                case 4:
                    lblDescription.Text = CommonResource.txtRound4;
                    break;
                case 5:
                    lblDescription.Text = CommonResource.txtRound5;
                    break;
                case 6:
                    lblDescription.Text = CommonResource.txtRound6;
                    break;
                default:
                    break;
            }
        }

        private void LoadTariff()
        {
            // The tariff tree and the class combo are loaded once, on the first visit to the page.
            if (treeViewTariff.Nodes.Count > 0) return;

            try
            {
                DataTable ds;
                // Two fixed voltage classes. name_param 1 and 2 are what the combo displays, and
                // NodeToFormulaObject copies that text into <TAR.id,2,class.TAR>, matching the
                // class numbers used in GetObjects.
                ds = dm.ExecQryNE(string.Format(@"select '35000-99999' as val, 1 as name_param{0} 
union select '0-35000' as val, 2 as name_param{0} 
order by name_param", MainVar.OraDual));

                cbClassU.ValueMember = "val";
                cbClassU.DisplayMember = "name_param";
                cbClassU.DataSource = ds;

                // Both combos start on their first item so a tariff can be inserted without
                // choosing anything.
                cbClassU.SelectedIndex = 0;
                cbTypeTariff.SelectedIndex = 0;
            }
            catch { }

            // The tree is loaded even when the class query failed, since the catch above only
            // skips the combo setup.
            LoadTariffTree.LoadTree(treeViewTariff, dm,
                                    MainVar.ilConfTree,
                                    null,
                                    string.Empty);
        }

        private void tbcFormulaElements_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tariffs load lazily, only when the page exists and is selected.
            if (showTariff && (tbcFormulaElements.SelectedPage == tsTariff))
            {
                LoadTariff();
            }
        }

        private void FormulaEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            // In Loss mode the catalogue lists are left as they are; in other modes the timer is
            // stopped and the lists are emptied when the form closes.
            if (frmMode != FormulaEditorMode.Loss)
            {
                // Освобождаем память
                lastChangeTimer.Stop();
                // Clearing the lists also empties the object lists exposed through Objects and
                // FormulaObjects to anyone holding them.
                if (Objects != null) Objects.Clear();
                if (Separators != null) Separators.Clear();
                if (FormulaObjects != null) FormulaObjects.Clear();
            }
        }

        private void paramFilter_SizeChanged(object sender, EventArgs e)
        {
            // The splitter is shown only while the filter panel is expanded.
            split.Visible = !paramFilter.Collapsed;
        }

        private void split_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Dragging the splitter records the panel's new height as its expanded height.
            paramFilter.OpenHeight = paramFilter.Height;
        }

        private void mnRefresh_Click(object sender, EventArgs e)
        {
            // Reloads the selected branch; a full refresh is requested only for the root node
            // named "0". Without a selection the root is reloaded without a full refresh.
            if (treeViewFiders.SelectedNode != null)
            {
                treeViewFiders.LoadTree(treeViewFiders.SelectedNode.Name, treeViewFiders.SelectedNode.Name == "0");
            }
            else
            {
                treeViewFiders.LoadTree("0", false);
            }
        }

        private void tbEditor_KeyUp(object sender, KeyEventArgs e)
        {
            // Bracket highlighting runs after each key unless Ctrl or Shift was held at the last
            // KeyDown, so selection with Shift is not interrupted.
            if(!isControl) CheckForSymbol(this.tbEditor);
        }

        private void tbEditor_MouseClick(object sender, MouseEventArgs e)
        {
            // A mouse selection is left alone, because ClearSymbols would collapse it.
            if(tbEditor.SelectionLength > 0) return;
            CheckForSymbol(this.tbEditor);
        }

        private void tbEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // Records the modifier state for tbEditor_KeyUp, which reads it when the key is
            // released.
            isControl = e.Control || e.Shift;
        }

        private void tbEditor_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
    }
}
