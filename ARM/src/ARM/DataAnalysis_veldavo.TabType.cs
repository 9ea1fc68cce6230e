/*
 * Adds to DataAnalysis_veldavo a private tab-kind enumeration starting at None = -1, plus shared
 * static version text, a query counter and a flag.
 */
using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;

namespace ARM
{
    public partial class DataAnalysis_veldavo : Form
    {

        private enum TabType { None = -1, Gr, Gr30, Autoread, Event, LastAutoread }

        public static string Version = " Ver. 1.1.1.10";

        public static int NumQuery = 0;

        static bool useDBManager = true;
    }
}
