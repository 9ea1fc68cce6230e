/*
 * Carries the options for loading a tree as public fields with default values, so a caller can set
 * only the ones it needs and pass one object along.
 */
using System.Windows.Forms;
using MWControls;

namespace ARM
{
    /// <summary>
    /// Параметры дял загрузки дерева
    /// </summary>

    public class LoadTreeParams
    {
        public MWTreeView treeView = null;
        public DM dm = null;
        public ContextMenuStrip pMenu = null;
        public ImageList ilTree = null;
        public string findNode = null;
        public string filterNodes = null;
        public bool onlyReq = false;
        public bool onlyActive = false;
        public TreeSortOrder sort = TreeSortOrder.Number;
        public bool sortChanged = false;
        public bool fullRefresh = false;
        /// <summary>
        /// The fider strings default to empty rather than null.
        /// </summary>
        public string sqlFiders = "";
        public string fidersToIgnore = "";
        public string selectedFiders = "";
        /// <summary>
        /// The default is the comma-separated list "1,2".
        /// </summary>
        public string schetMode = "1,2";
        public bool useSerial = true;
        public bool useReadonly = false;
        public bool multiSelect = true;
        public int eType = 0;
        public bool useCalcData = false;
        public bool onlyTarif = false;
        public bool showMeters = false;
        public bool useLink = false;
        public bool useDel = false;
        public bool useBillingNum = false;
        public bool delEmpty = true;
        public bool showFiders = true;
        public bool readAllSubNodes = false;
        public bool useEIC = false;
        public bool onlyUseManual = false;
        public string nodeDenom = string.Empty;
        public bool NeedLoadParams = false;
        /// <summary>
        /// This default is read from MainVar.UseSpeedTree when the object is created, so a later
        /// change to that flag does not affect existing instances.
        /// </summary>
        public bool doSelectNode = !MainVar.UseSpeedTree;
        public bool useUnbalanceOnly = false;
        /// <summary>
        /// The default is -1.
        /// </summary>
        public int tp = -1;
    }
}
