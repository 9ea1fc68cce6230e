namespace Common
{
    /// <summary>
    /// Value helpers that the viewer's dbManager pieces call; the same ones as in the mail
    /// server's dbManager (004_Common/src/Common/dbManager.6.cs).
    /// </summary>
    partial class dbManager
    {
        /// <summary>
        /// True if any bit of field is set in the bitmap.
        /// </summary>
        private static bool GetCBValue(int combineBitmap, int field)
        {
            return (combineBitmap & field) > 0;
        }

        private static int SetCBValue(int combineBitmap, int field, bool value)
        {
            if (value)
            {
                return combineBitmap | field;
            }
            return combineBitmap & ~field;
        }

        /// <summary>
        /// Null or text that does not parse gives defaultVal.
        /// </summary>
        public static int GetInt(object objStr, int defaultVal = 0)
        {
            return int.TryParse(objStr?.ToString(), out var val) ? val : defaultVal;
        }

        private static bool GetBool(object objStr)
        {
            // Only the text "1" counts as true.
            return int.TryParse(objStr.ToString(), out var result) && result == 1;
        }
    }
}
