/*
 * Shows an error dialog owned by the main form, but only when the application is not running as a
 * service. The shorter overloads fill in defaults and pass through to the full overload.
 */
using System.Windows.Forms;
using System.Net.Mail;
using Newtonsoft.Json;
using System.Xml.Serialization;
using ARM.Properties;

namespace ARM
{
    public static class Err
    {
        /// <summary>
        /// Отображение сообщения об ошибке
        /// </summary>
        public static void ShowError(string title, string err, string detail, bool showFullStack, string btOKText = "")
        {
            /* Выводим ошибку */
            if (!MainVar.isService)
            {
                // In service mode nothing is shown or logged here, so the error is silently
                // dropped.
                Form f = new ErrForm(title, err, detail, showFullStack, btOKText);
                f.Owner = MainVar.mainForm;
                // ShowDialog blocks the caller until the dialog closes. Setting Owner first keeps
                // the dialog above the main form.
                f.ShowDialog();
            }
        }
        public static void ShowError(string title, string err, string detail)
        {
            // Defaults to showing the full stack.
            Err.ShowError(title, err, detail, true);
        }
        public static void ShowError(string title, string err)
        {
            Err.ShowError(title, err, string.Empty);
        }
        public static void ShowError(string title, string err, bool showFullStack)
        {
            Err.ShowError(title, err, string.Empty, showFullStack);
        }
        public static void ShowError(string err)
        {
            // Uses the shared localized error caption as the title.
            Err.ShowError(CommonResource.cError, err, string.Empty);
        }
    }
}
