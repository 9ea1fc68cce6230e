// Stands in for ComponentFactory.Krypton.Navigator (Krypton Navigator 4.6): KryptonNavigator on a WinForms
// TabControl and KryptonPage on a TabPage. Pages holds every page; the tabs show the visible ones
// (KryptonPage.Visible), in Pages order. NavigatorMode.Panel shows the selected page without tabs.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Navigator
{
    public class KryptonPage : TabPage, ISupportInitialize
    {
        private bool _visible = true;
        internal KryptonNavigator Navigator;

        public KryptonPage() : this(string.Empty) { }
        public KryptonPage(string text)
        {
            Text = text ?? string.Empty;
            UniqueName = Guid.NewGuid().ToString("N").ToUpperInvariant();
            ButtonSpecs = new PageButtonSpecCollection();
            StateCommon = new PaletteBack(this);
            StateNormal = new PaletteBack(this);
            UseVisualStyleBackColor = true;
        }

        public string TextTitle { get; set; } = string.Empty;
        public string UniqueName { get; set; }
        public int Flags { get; set; }
        public bool LastVisibleSet { get; set; } = true;
        public Size AutoHiddenSlideSize { get; set; } = new Size(200, 200);
        public string ToolTipTitle { get; set; } = string.Empty;
        public string ToolTipBody { get; set; } = string.Empty;
        public LabelStyle ToolTipStyle { get; set; } = LabelStyle.ToolTip;
        public PageButtonSpecCollection ButtonSpecs { get; private set; }
        public PaletteBack StateCommon { get; private set; }
        public PaletteBack StateNormal { get; private set; }
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;

        /// <summary>Whether the page has a tab in its navigator.</summary>
        public new bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value) return;
                _visible = value;
                LastVisibleSet = value;
                if (Navigator != null) Navigator.SyncTabs();
                else base.Visible = value;
            }
        }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }

        public override string ToString() { return Text; }
    }

    public class PageButtonSpecCollection : ButtonSpecCollection<ButtonSpecAny> { }

    public class KryptonPageCollection : TypedCollection<KryptonPage>
    {
        private readonly KryptonNavigator _owner;
        internal KryptonPageCollection(KryptonNavigator owner) { _owner = owner; }

        protected override void OnInserted(int index, KryptonPage item)
        {
            item.Navigator = _owner;
            _owner.SyncTabs();
        }

        protected override void OnRemoved(int index, KryptonPage item)
        {
            item.Navigator = null;
            _owner.SyncTabs();
        }
    }

    public class NavigatorBar
    {
        private readonly KryptonNavigator _owner;
        private VisualOrientation _orientation = VisualOrientation.Top;
        internal NavigatorBar(KryptonNavigator owner) { _owner = owner; }
        public VisualOrientation BarOrientation
        {
            get { return _orientation; }
            set
            {
                _orientation = value;
                switch (value)
                {
                    case VisualOrientation.Bottom: _owner.Alignment = TabAlignment.Bottom; break;
                    case VisualOrientation.Left: _owner.Alignment = TabAlignment.Left; break;
                    case VisualOrientation.Right: _owner.Alignment = TabAlignment.Right; break;
                    default: _owner.Alignment = TabAlignment.Top; break;
                }
            }
        }
        /// <summary>
        /// From here on the bar settings are only stored. Text and image mapping, item sizing and
        /// tab styles leave the tabs as plain TabControl tabs showing the page Text, while Krypton
        /// builds each tab from these values.
        /// </summary>
        public MapKryptonPageText BarMapText { get; set; } = MapKryptonPageText.TextTitle;
        public MapKryptonPageText BarMapExtraText { get; set; } = MapKryptonPageText.None;
        public MapKryptonPageImage BarMapImage { get; set; } = MapKryptonPageImage.Small;
        public ButtonStyle CheckButtonStyle { get; set; } = ButtonStyle.Standalone;
        public Size ItemMaximumSize { get; set; } = new Size(200, 200);
        public Size ItemMinimumSize { get; set; } = new Size(20, 20);
        public BarItemSizing ItemSizing { get; set; }
        public TabBorderStyle TabBorderStyle { get; set; } = TabBorderStyle.RoundedOutsizeMedium;
        public TabStyle TabStyle { get; set; } = TabStyle.HighProfile;
    }

    public class NavigatorButton
    {
        public ButtonDisplayLogic ButtonDisplayLogic { get; set; } = ButtonDisplayLogic.Context;
        /// <summary>
        /// No close, context or next/previous buttons are drawn here, so none of these actions ever
        /// runs; in Krypton the close button by default removes the page and disposes it.
        /// </summary>
        public CloseButtonAction CloseButtonAction { get; set; } = CloseButtonAction.RemovePageAndDispose;
        public ButtonDisplay CloseButtonDisplay { get; set; } = ButtonDisplay.Logic;
        public ContextButtonAction ContextButtonAction { get; set; } = ContextButtonAction.SelectPage;
        public ButtonDisplay ContextButtonDisplay { get; set; } = ButtonDisplay.Logic;
        public MapKryptonPageImage ContextMenuMapImage { get; set; } = MapKryptonPageImage.Small;
        public MapKryptonPageText ContextMenuMapText { get; set; } = MapKryptonPageText.TextTitle;
        public DirectionButtonAction NextButtonAction { get; set; } = DirectionButtonAction.ModeAppropriateAction;
        public ButtonDisplay NextButtonDisplay { get; set; } = ButtonDisplay.Logic;
        public DirectionButtonAction PreviousButtonAction { get; set; } = DirectionButtonAction.ModeAppropriateAction;
        public ButtonDisplay PreviousButtonDisplay { get; set; } = ButtonDisplay.Logic;
    }

    public class NavigatorGroup
    {
        public PaletteBackStyle GroupBackStyle { get; set; } = PaletteBackStyle.ControlClient;
        public PaletteBorderStyle GroupBorderStyle { get; set; } = PaletteBorderStyle.ControlClient;
    }

    public class NavigatorHeader
    {
        /// <summary>
        /// Header settings are stored only, as no mode here draws a header bar.
        /// </summary>
        public HeaderStyle HeaderStyleBar { get; set; } = HeaderStyle.Secondary;
        public HeaderStyle HeaderStylePrimary { get; set; } = HeaderStyle.Primary;
        public HeaderStyle HeaderStyleSecondary { get; set; } = HeaderStyle.Secondary;
        public bool HeaderVisiblePrimary { get; set; } = true;
        public bool HeaderVisibleSecondary { get; set; } = true;
    }

    public class NavigatorPanel
    {
        public PaletteBackStyle PanelBackStyle { get; set; } = PaletteBackStyle.ControlClient;
    }

    public class KryptonNavigator : TabControl, ISupportInitialize
    {
        private NavigatorMode _mode = NavigatorMode.BarTabGroup;
        private bool _syncing;
        private KryptonPage _lastSelected;
        private readonly Size _itemSize;
        private readonly TabSizeMode _sizeMode;
        private readonly TabAppearance _appearance;

        public KryptonNavigator()
        {
            Pages = new KryptonPageCollection(this);
            Bar = new NavigatorBar(this);
            Button = new NavigatorButton();
            Group = new NavigatorGroup();
            Header = new NavigatorHeader();
            Panel = new NavigatorPanel();
            _itemSize = ItemSize;
            _sizeMode = SizeMode;
            _appearance = Appearance;
        }

        public KryptonPageCollection Pages { get; private set; }
        public NavigatorBar Bar { get; private set; }
        public NavigatorButton Button { get; private set; }
        public NavigatorGroup Group { get; private set; }
        public NavigatorHeader Header { get; private set; }
        public NavigatorPanel Panel { get; private set; }
        /// <summary>
        /// Pages can't be dragged to a new place here whatever this says; Krypton lets the user
        /// drag tabs to reorder pages when it is true.
        /// </summary>
        public bool AllowPageReorder { get; set; } = true;
        public PaletteBackStyle PageBackStyle { get; set; } = PaletteBackStyle.ControlClient;
        public PaletteMode PaletteMode { get; set; } = PaletteMode.Global;

        public NavigatorMode NavigatorMode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                // Only Panel and Group leave the tab look. Every other mode, including the
                // Outlook, stack, header and check-button modes that Krypton draws in their own
                // ways, shows ordinary TabControl tabs placed by Bar.BarOrientation.
                if (value == NavigatorMode.Panel || value == NavigatorMode.Group)
                {
                    // No tabs: the selected page fills the control.
                    Appearance = TabAppearance.FlatButtons;
                    SizeMode = TabSizeMode.Fixed;
                    ItemSize = new Size(0, 1);
                }
                else
                {
                    Appearance = _appearance;
                    SizeMode = _sizeMode;
                    ItemSize = _itemSize;
                }
            }
        }

        public event EventHandler SelectedPageChanged;

        public KryptonPage SelectedPage
        {
            get
            {
                // Mono's TabControl keeps its index when the selected tab is removed.
                int i = base.SelectedIndex;
                return i >= 0 && i < TabPages.Count ? TabPages[i] as KryptonPage : null;
            }
            set
            {
                if (value == null || !Pages.Contains(value) || !value.Visible) return;
                SelectedTab = value;
                // Mono raises no change event for a selection made before the handle exists.
                CheckSelection();
            }
        }

        /// <summary>Index into Pages (hidden pages included), as in Krypton.</summary>
        public new int SelectedIndex
        {
            get { return SelectedPage == null ? -1 : Pages.IndexOf(SelectedPage); }
            set { if (value >= 0 && value < Pages.Count) SelectedPage = Pages[value]; }
        }

        /// <summary>Makes TabPages hold the visible pages in Pages order, keeping the selection if it can.</summary>
        internal void SyncTabs()
        {
            KryptonPage selected = SelectedPage;
            var want = Pages.Where(p => p.Visible).ToList();
            bool same = want.Count == TabPages.Count;
            for (int i = 0; same && i < want.Count; i++) same = TabPages[i] == want[i];
            if (!same)
            {
                _syncing = true;
                try
                {
                    for (int i = TabPages.Count - 1; i >= 0; i--)
                        if (!want.Contains(TabPages[i])) TabPages.RemoveAt(i);
                    for (int i = 0; i < want.Count; i++)
                    {
                        int at = TabPages.IndexOf(want[i]);
                        if (at == i) continue;
                        if (at >= 0) TabPages.RemoveAt(at);
                        TabPages.Insert(i, want[i]);
                    }
                    if (selected != null && want.Contains(selected)) SelectedTab = selected;
                    else if (base.SelectedIndex >= TabPages.Count) base.SelectedIndex = TabPages.Count - 1;
                }
                finally { _syncing = false; }
            }
            CheckSelection();
        }

        private void CheckSelection()
        {
            KryptonPage now = SelectedPage;
            if (now == _lastSelected) return;
            _lastSelected = now;
            OnSelectedPageChanged(EventArgs.Empty);
        }

        protected virtual void OnSelectedPageChanged(EventArgs e) { SelectedPageChanged?.Invoke(this, e); }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!_syncing) CheckSelection();
        }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }
    }
}
