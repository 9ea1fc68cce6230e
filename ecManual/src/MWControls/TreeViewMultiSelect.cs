using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using ARM;

namespace MWControls
{
    /// <summary>
    /// Values are explicit, so stored settings keep their meaning. Classic keeps the plain TreeView
    /// behaviour, and the Multi modes differ only in which nodes may be selected together.
    /// </summary>
    public enum TreeViewMultiSelect
    {
        Classic = 0,            // Оригинальный TreeView
        NoMulti = 1,            // Запрещено выделение нескольких узлов
        Multi = 2,              // Можно выделять любые узлы
        MultiSameBranchAndLevel = 3,    // Можно выделять несколько узлов с одним родителем и одного уровня вложенности
        MultiSameBranch = 4,    // Можно выделять несколько узлов с одним родителем
        MultiSameLevel = 5,    // Можно выделять несколько узлов одного уровня вложенности
        MultiPathToParent = 6,     // Можно выделять несколько узлов в пределах одной ветки (от родителя-ребенку)
        MultiPathToParents = 7,     // Можно выделять несколько узлов в пределах одной ветки (от родителя-детям)

        SinglePathToParent = 8,
        SinglePathToParents = 9,
    }
}
