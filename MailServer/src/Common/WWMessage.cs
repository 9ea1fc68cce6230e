/*
 * Shows a modal box with only an OK button, maps the three message types to the error, warning or
 * information icon, and holds two fixed message texts.
 */
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// Message to the user.
    /// </summary>
    public static class WWMessage
    {
        public enum MessageType { Info, Warning, Error }

        public static DialogResult Show(string caption, string text, MessageType type)
        {
            // MessageBox.Show takes the text first and the caption second, the reverse of this
            // method's parameters.
            return MessageBox.Show(text, caption, MessageBoxButtons.OK,
                type == MessageType.Error ? MessageBoxIcon.Error : type == MessageType.Warning ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
        }
    }

    /// <summary>
    /// Texts of the calculation messages.
    /// </summary>
    public static class CLResource
    {
        public const string EventsFillingFailed = "Events filling failed";
        /// <summary>
        /// Format string with two placeholders for string.Format.
        /// </summary>
        public const string MissingIdschet = "No meter for {0} on {1}";
    }
}
