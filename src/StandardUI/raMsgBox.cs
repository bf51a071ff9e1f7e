/*
 * Shows msg as a modal error box titled title, with an OK button.
 */
using System.Windows.Forms;

namespace ra.StandardUI
{
    public class raMsgBox
    {
        public static void GeneralError(string msg, string title)
        {
            MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
