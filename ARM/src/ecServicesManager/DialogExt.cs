using System;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace ecServicesManager
{
    public static class DialogExt
    {
       /// <summary>
       /// Yielding first lets the calling event handler return before the modal loop starts. A form
       /// disposed in the meantime gives Cancel instead of an exception.
       /// </summary>
       public static async Task<DialogResult> ShowDialogAsync(this Form @this)
        {
            // Yield to the event loop so @this is the active form.
            await Task.Yield();

            // Show the dialog asynchronously and return the result.
            return @this.IsDisposed ? DialogResult.Cancel : @this.ShowDialog();
        }
    }
}
