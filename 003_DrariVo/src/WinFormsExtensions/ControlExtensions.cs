/*
 * Provides WinForms helpers: queuing an action onto a control's UI thread, scrolling a RichTextBox
 * to its last character, and adding a tagged row to a ListView that is then scrolled into view.
 */
using System;
using System.Windows.Forms;

namespace WinFormsExtensions
{
    public static class ControlExtensions
    {
        public static void BeginInvokeIfRequired(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                // BeginInvoke queues the action and returns at once, without waiting for it to
                // run.
                control.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        public static void ScrollToEnd(this RichTextBox richTextBox)
        {
            richTextBox.SelectionStart = richTextBox.Text.Length;
            richTextBox.ScrollToCaret();
        }

        public static void AddRow(this ListView listView, string[] subItems, object tag)
        {
            listView.Items.Add(new ListViewItem(subItems));
            // The item just added is taken to be the last one, so the tag and the scrolling apply
            // to the new row.
            listView.Items[listView.Items.Count - 1].Tag = tag;
            listView.Items[listView.Items.Count - 1].EnsureVisible();
        }
    }
}
