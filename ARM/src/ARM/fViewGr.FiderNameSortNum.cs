/*
 * Defines a private record nested in the fViewGr form that bundles five values fixed at
 * construction, so only fViewGr code can create or read it.
 */
using System.Drawing.Printing;
using System.Windows.Forms;



using ComponentFactory.Krypton.Docking;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;



namespace ARM
{
    public partial class fViewGr : fBaseViewForm
    {
        private class FiderNameSortNum
        {
            public readonly int id;
            public readonly string name;
            public readonly long sortNum;
            public readonly byte eType;
            public readonly int idnode;
            /// <summary>
            /// Copies each argument into its readonly field with no checks, so a null name is
            /// stored as given.
            /// </summary>
            public FiderNameSortNum(int id, string name, long sortNum, byte eType, int idnode)
            {
                this.id = id;
                this.name = name;
                this.sortNum = sortNum;
                this.eType = eType;
                this.idnode = idnode;
            }
        }
    }
}
