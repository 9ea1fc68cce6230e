using System.Drawing;
using System.Windows.Forms;
using PresentationControls;

namespace ARM.Common
{
    /// <summary>
    /// Показывает элемент управления (content) во всплывающем окне под другим элементом.
    /// Окно закрывается щелчком вне его.
    /// </summary>
    public class PopupHelper
    {
        private readonly Control content;
        private readonly Popup popup;

        public PopupHelper(Control content)
        {
            this.content = content;
            popup = new Popup(content);
        }

        /// <summary>
        /// Показывает окно под owner, по ширине content
        /// </summary>
        public void Show(Control owner)
        {
            if (popup.Tag == null)
            {
                // Окно живет, пока жив элемент, под которым оно открывается
                popup.Tag = owner;
                owner.Disposed += delegate { popup.Dispose(); };
            }
            content.Visible = true;
            popup.Size = content.Size;
            popup.Show(owner, new Point(0, owner.Height));
        }
    }
}
