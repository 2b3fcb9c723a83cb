/*
 * Runs a UI update on the thread that owns a Windows Forms control, using Invoke from other
 * threads and doing nothing for a null or disposed control.
 */
using System;

namespace ExtensionMethods
{
    public static partial class CommonExtensions
    {
        public static void InvokeIfRequired(this System.Windows.Forms.Control uiElement, Action updateMethod)
        {
            if(uiElement == null || uiElement.IsDisposed)
            {
                return;
            }
            // Invoke blocks the calling thread until updateMethod has finished on the control's
            // thread.
            if (uiElement.InvokeRequired)
            {
                uiElement.Invoke(updateMethod);
            }
            else
            {
                updateMethod();
            }
        }
    }
}
