/*
 * Extension helpers: both IsEmpty overloads treat a Krypton text or combo box as empty when its
 * Text is null or empty, and TrimStart strips one leading copy of a prefix.
 */
using ComponentFactory.Krypton.Toolkit;
using System;
using System.Windows.Forms;

namespace ARM
{
    public static class MethodExtensions
    {
        public static bool IsEmpty(this KryptonTextBox txt)
        {
            return String.IsNullOrEmpty(txt.Text);
        }

        public static bool IsEmpty(this KryptonComboBox cbb)
        {
            return String.IsNullOrEmpty(cbb.Text);
        }
        public static String TrimStart(this String str, String trimStr)
        {
            // A null str, a null or empty prefix, or no match returns str unchanged.
            if (String.IsNullOrEmpty(trimStr) || str?.StartsWith(trimStr) != true)
                return str;

            // Only one occurrence is removed: "abcabcx" with prefix "abc" gives "abcx".
            return str.Substring(trimStr.Length);
        }
    }
}
