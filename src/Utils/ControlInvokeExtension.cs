using System.Windows.Forms;

namespace ActivationSoftware.Utils
{
    public static class ControlInvokeExtension
    {
        /// <summary>
        /// Runs the action on the control's UI thread, directly when already on it.
        /// </summary>
        public static void InvokeIfRequired(this Control control, MethodInvoker action)
        {
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }
    }
}
