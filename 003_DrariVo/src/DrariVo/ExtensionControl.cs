/*
 * Extension methods for WinForms controls. SafeInvokeAction runs an action directly on the
 * control's own thread, or queues it there without waiting. SelectEnd moves the caret to the end
 * of a RichTextBox and scrolls to it. SafeAdd appends a tagged ListView row and scrolls it into
 * view.
 */
using System;
using System.Windows.Forms;

namespace DrariVo
{
    public static class ExtensionControl
    {

        public static void SafeInvokeAction(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                // BeginInvoke returns at once, so the caller continues before the action has run,
                // unlike SafeInvoke, which waits.
                control.BeginInvoke(action);
            }
            else
                action();
        }

        public static void SelectEnd(this RichTextBox richTextBox)
        {
            richTextBox.SelectionStart = richTextBox.Text.Length;
            richTextBox.ScrollToCaret();
        }

        public static void SafeAdd(this ListView listView1, string[] items, object Tag)
        {
            listView1.Items.Add(new ListViewItem(items));
            // Items.Add appends, so the new row is always at the last index; its Tag and
            // visibility are set through that index.
            listView1.Items[listView1.Items.Count - 1].Tag = Tag;
            listView1.Items[listView1.Items.Count - 1].EnsureVisible();
        }
    }
}
