/*
 * Builds a modal single-line input dialog at runtime from Krypton controls. It returns the button
 * the user chose and writes the text box contents back through the ref parameter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ARM
{
    public static class InputControl
    {
        public static DialogResult InputBox(string title, string promptText, ref string value)
        {
            KryptonForm form = new KryptonForm();
            KryptonLabel label = new KryptonLabel();
            KryptonTextBox textBox = new KryptonTextBox();
            KryptonButton buttonOk = new KryptonButton();
            KryptonButton buttonCancel = new KryptonButton();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";

            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 15, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 25);
            buttonCancel.SetBounds(309, 72, 75, 25);

            label.AutoSize = true;
            // Adds Right to the default Top|Left anchor so the text box stretches when the form
            // width changes.
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new System.Drawing.Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // Runs after the controls are added so the auto-sized label has its real width. The
            // client width becomes the label's right edge plus a 10-pixel margin, but never less
            // than 300: a label ending at 420 gives 430, and a short one gives 300. The
            // right-anchored buttons follow this resize.
            form.ClientSize = new System.Drawing.Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // Enter triggers OK and Esc triggers Cancel.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            // The value is overwritten whatever the result, so after Cancel the caller still
            // receives the typed text.
            value = textBox.Text;
            return dialogResult;
        }
    }
}
