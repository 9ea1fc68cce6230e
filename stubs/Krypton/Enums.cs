// Stands in for ComponentFactory.Krypton.Toolkit / .Navigator (Krypton Toolkit 4.6): the enums the code names.
// Most only choose a look; the stand-in controls map the few that change layout (orientation, check position, navigator mode).
namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// Only part of Krypton's PaletteBackStyle members are declared here; Krypton's enum also has
    /// grid header and data-cell styles and more. So the integer behind a name need not equal
    /// Krypton's, and only the names can be relied on.
    /// </summary>
    public enum PaletteBackStyle
    {
        GridBackgroundList, GridBackgroundSheet, GridBackgroundCustom1, GridBackgroundCustom2, GridBackgroundCustom3,
        ControlClient, ControlAlternate, ControlGroupBox, ControlToolTip, ControlRibbon, ControlRibbonAppMenu,
        ControlCustom1, ControlCustom2, ControlCustom3, ControlList, ControlClientAlternate,
        FormMain, FormCustom1, InputControlStandalone, InputControlRibbon, InputControlCustom1,
        PanelClient, PanelAlternate, PanelRibbonInactive, PanelCustom1, PanelStandalone, PanelStandardForm,
        HeaderPrimary, HeaderSecondary, HeaderDockInactive, HeaderDockActive, HeaderCalendar, HeaderForm, HeaderCustom1, HeaderCustom2,
        SeparatorLowProfile, SeparatorHighInternalProfile, SeparatorHighProfile, SeparatorCustom1,
        TabHighProfile, TabStandardProfile, TabLowProfile, TabOneNote, TabDock, TabDockAutoHidden, TabMediumProfessional, TabCustom1,
        ButtonStandalone, ButtonAlternate, ButtonLowProfile, ButtonListItem, ButtonCustom1
    }
    public enum PaletteMode { Global, ProfessionalSystem, ProfessionalOffice2003, Office2007Blue, Office2007Silver, Office2007Black, Office2010Blue, Office2010Silver, Office2010Black, SparkleBlue, SparkleOrange, SparklePurple, Custom, Inherit }
    public enum PaletteModeManager { ProfessionalSystem, ProfessionalOffice2003, Office2007Blue, Office2007Silver, Office2007Black, Office2010Blue, Office2010Silver, Office2010Black, SparkleBlue, SparkleOrange, SparklePurple, Custom }
    public enum GridStyle { List, Sheet, Custom1, Custom2, Custom3 }
    public enum DataGridViewStyle { List, Sheet, Custom1, Custom2, Custom3, Mixed }
    public enum LabelStyle { NormalControl, BoldControl, ItalicControl, NormalPanel, BoldPanel, ItalicPanel, TitleControl, TitlePanel, GroupBoxCaption, ToolTip, SuperTip, KeyTip, AlternateControl, AlternatePanel, Custom1, Custom2, Custom3 }
    public enum ButtonStyle { Standalone, Alternate, LowProfile, BreadCrumb, ListItem, Cluster, Gallery, NavigatorStack, NavigatorOverflow, NavigatorMini, InputControl, ButtonSpec, Form, FormClose, Command, CalendarDay, Custom1, Custom2, Custom3, Inherit }
    public enum VisualOrientation { Top, Bottom, Left, Right }
    public enum SeparatorStyle { LowProfile, HighInternalProfile, HighProfile, Custom1 }
    public enum InputControlStyle { Standalone, Ribbon, Custom1 }
    public enum PaletteButtonSpecStyle { Generic, Close, Context, Next, Previous, ArrowLeft, ArrowRight, ArrowUp, ArrowDown, DropDown, PinVertical, PinHorizontal, FormClose, FormMin, FormMax, FormRestore, PendantClose, PendantMin, PendantRestore, WorkspaceMaximize, WorkspaceRestore, RibbonMinimize, RibbonExpand }
    public enum PaletteButtonStyle { Inherit, Standalone, Alternate, LowProfile, ButtonSpec, BreadCrumb, Cluster, Gallery, Custom1, Custom2, Custom3 }
    /// <summary>
    /// This is also a subset of Krypton's border styles, so the numbers behind these names may
    /// differ from Krypton's.
    /// </summary>
    public enum PaletteBorderStyle { ControlClient, ControlAlternate, ControlGroupBox, ControlToolTip, FormMain, GridHeaderColumnList, GridDataCellList, HeaderPrimary, HeaderSecondary, InputControlStandalone, InputControlRibbon, SeparatorLowProfile, SeparatorHighProfile, TabHighProfile, ButtonStandalone, ButtonListItem, ContextMenuOuter, ButtonCustom1 }
    public enum PaletteRelativeAlign { Inherit, Near, Center, Far }
    public enum PaletteImageStyle { Inherit, Stretch, Tile, TileFlipX, TileFlipY, TileFlipXY, CenterMiddle, TopLeft, TopMiddle, TopRight, CenterLeft, CenterRight, BottomLeft, BottomMiddle, BottomRight }
    public enum PaletteTextTrim { Inherit, Hide, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    [System.Flags]
    public enum PaletteDrawBorders { None = 0, Top = 1, Bottom = 2, TopBottom = 3, Left = 4, TopLeft = 5, BottomLeft = 6, TopBottomLeft = 7, Right = 8, TopRight = 9, BottomRight = 10, TopBottomRight = 11, LeftRight = 12, TopLeftRight = 13, BottomLeftRight = 14, All = 15, Inherit = 16 }
    public enum PaletteColorStyle { Inherit, Solid, Dashed, Switch25, Switch33, Switch50, Switch90, Linear, Rounded, Sigma, HalfCut, QuarterPhase, OneNote, Glass }
    public enum InheritBool { Inherit, True, False }
    public enum ButtonCheckState { NotCheckButton, Unchecked, Checked }
    public enum ButtonEnabled { Container, True, False }
    public enum HeaderStyle { Primary, Secondary, DockInactive, DockActive, Form, Calendar, Custom1, Custom2 }
    public enum HeaderGroupCollapsedTarget { CollapsedToPrimary, CollapsedToSecondary, CollapsedToBoth }
    public enum TabStyle { HighProfile, StandardProfile, LowProfile, OneNote, Dock, DockAutoHidden, Custom1, Custom2, Custom3 }
    public enum TabBorderStyle { SquareEqualSmall, SquareEqualMedium, SquareEqualLarge, SquareOutsizeSmall, SquareOutsizeMedium, SquareOutsizeLarge, RoundedEqualSmall, RoundedEqualMedium, RoundedEqualLarge, RoundedOutsizeSmall, RoundedOutsizeMedium, RoundedOutsizeLarge, SlantEqualNear, SlantEqualFar, SlantEqualBoth, SlantOutsizeNear, SlantOutsizeFar, SlantOutsizeBoth, OneNote, DockEqual, DockOutsize }
}

namespace ComponentFactory.Krypton.Navigator
{
    public enum ButtonDisplay { Hide, ShowDisabled, ShowEnabled, Logic }
    public enum ButtonDisplayLogic { None, Context, NextPrevious, ContextNextPrevious }
    public enum NavigatorMode { BarTabGroup, BarTabOnly, BarRibbonTabGroup, BarRibbonTabOnly, BarCheckButtonGroupOutside, BarCheckButtonGroupInside, BarCheckButtonGroupOnly, BarCheckButtonOnly, HeaderBarCheckButtonGroup, HeaderBarCheckButtonHeaderGroup, HeaderBarCheckButtonOnly, HeaderGroup, HeaderGroupTab, Group, Panel, OutlookFull, OutlookMini, StackCheckButtonGroup, StackCheckButtonHeaderGroup }
    public enum CloseButtonAction { None, RemovePage, RemovePageAndDispose, HidePage }
    public enum ContextButtonAction { None, SelectPage }
    public enum DirectionButtonAction { None, SelectPage, MoveBar, ModeAppropriateAction }
    public enum MapKryptonPageText { None, Text, TextTitle, TextTitleDescription, TextDescription, Title, TitleText, TitleDescription, Description, DescriptionText, DescriptionTitle, ToolTipTitle, ToolTipBody }
    public enum MapKryptonPageImage { None, Small, Medium, Large, SmallMedium, SmallMediumLarge, MediumSmall, ToolTip }
    public enum BarItemSizing { Individual, SameHeight, SameWidth, SameWidthAndHeight }
}

namespace ComponentFactory.Krypton.Docking
{
    /// <summary>Placeholder so that <c>using ComponentFactory.Krypton.Docking;</c> resolves; nothing of it is used.</summary>
    internal static class NamespacePlaceholder { }
}
