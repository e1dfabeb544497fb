/*
 * Queues an action onto a form's UI thread, silently dropping it while the form has no handle.
 */
namespace ClipMe.WinForms.UI
{
    using System;
    using System.Windows.Forms;


    public static class FormUIHelper
    {
        public static void ExecuteOnUIThread(this Form form, Action action)
        {
            if (form.IsHandleCreated)
            {
                form.BeginInvoke(action);
            }
        }
    }
}
