using System.Windows.Forms;

namespace Dialogs
{
    /// <summary>
    /// Lets the user pick a directory; the License File page's Browse buttons use it. The work is
    /// handed on to WinForms' FolderBrowserDialog.
    /// </summary>
    public class FolderBrowser
    {
        /// <summary>
        /// The directory chosen in the last ShowDialog.
        /// </summary>
        public string DirectoryPath { get; private set; }

        public DialogResult ShowDialog()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                DialogResult result = dialog.ShowDialog();
                DirectoryPath = dialog.SelectedPath;
                return result;
            }
        }
    }
}
