/*
 * Holds shared strings for building file URLs and image folder paths; instances carry no state.
 */
using System.Security.Cryptography;
using System.Windows.Forms;

namespace ARM
{
    public class HtmlFormatter
    {
        public const string PathSeparator = "/";

        public HtmlFormatter()
        {
        }

        public static readonly string FileUrlPrefix = "file://";
        /// <summary>
        /// Not readonly, so any code can reassign it for the whole process.
        /// </summary>
        public static string ImgPath = "img";
    }


}
