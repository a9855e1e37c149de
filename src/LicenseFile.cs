/*
 * Shows the license directory stored in the TECNO_LICENSE_FILE registry value and lets the user
 * keep it or pick another folder, then writes the choice back to the registry. Load decides which
 * controls are usable, the text box and radio handlers keep Finish enabled only while the relevant
 * path is an existing directory, and Finish does the writing. Every exit path works through the
 * shared txLicenseMain form: Back shows it again, while Cancel, Finish and closing this window all
 * close it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Dialogs;
using Microsoft.Win32;
using System.Security.Principal;

namespace TxLicenseManager
{
    public partial class LicenseFile : Form
    {
        public LicenseFile(TxLicenseMain txLicenseMain)
        {
            InitializeComponent();
            // Load reads txLicenseMain.Location, so the reference must be set here before the form
            // is shown.
            this.txLicenseMain = txLicenseMain;
        }

        private void LicenseFile_cancel_Click(object sender, EventArgs e)
        {
            txLicenseMain.Close();
        }

        private void LicenseFile_back_Click(object sender, EventArgs e)
        {
            // Hides rather than closes, because closing this form would fire
            // LicenseFile_FormClosed and close txLicenseMain as well.
            this.Hide();
            txLicenseMain.Show();
        }
        
        private void LicenseFile_Load(object sender, EventArgs e)
        {
            Utilities utilities = new Utilities();
            string licenseFilePath;
            // The native key is read first, and the Wow6432Node copy is tried only if this read
            // fails on a 64-bit system.
            bool localMachineKeyHasValue = utilities.getRegistryStringValue(Registry.LocalMachine, 
                "SOFTWARE\\FLEXlm License Manager", "TECNO_LICENSE_FILE", out licenseFilePath, true);

            if (!localMachineKeyHasValue && utilities.Is64bit())
            {
                localMachineKeyHasValue = utilities.getRegistryStringValue(Registry.LocalMachine,
                    "SOFTWARE\\Wow6432Node\\FLEXlm License Manager", "TECNO_LICENSE_FILE", out licenseFilePath, true);
            }

            // A value containing "@" or ";", such as "a;b", is not treated as a single directory,
            // so the stored value is not offered as the current directory.
            bool isValidPath = !(licenseFilePath.Contains("@") || licenseFilePath.Contains(";"));

            // With a usable stored path, the current directory is shown read-only and the choose
            // controls stay disabled until their radio button is selected.
            if (localMachineKeyHasValue && isValidPath)
            {
                Current_dir_textBox.Text = licenseFilePath;
                Current_dir_textBox.ReadOnly = true;
                LicenseFile_browse1.Visible = false;
                LicenseFile_browse1.Enabled = false;
                Choose_dir_textBox.Enabled = false;
                LicenseFile_browse2.Enabled = false;
            }
            else
            {
                // Otherwise the choose controls are hidden and Finish starts disabled.
                // LicenseFile_browse1 stays visible here, so picking a folder through it fills
                // Current_dir_textBox, and its TextChanged handler re-enables Finish.
                Current_dir_textBox.ReadOnly = true;
                Choose_dir_radioButton.Visible = false;
                Choose_dir_radioButton.Enabled = false;
                Choose_dir_textBox.Visible = false;
                Choose_dir_textBox.Enabled = false;
                LicenseFile_browse2.Visible = false;
                LicenseFile_browse2.Enabled = false;
                LicenseFile_finish.Enabled = false;
            }

            // Opens the form at the main form's position.
            Location = txLicenseMain.Location;
        }

        private void LicenseFile_browse1_Click(object sender, EventArgs e)
        {
            Dialogs.FolderBrowser folderBrowser = new Dialogs.FolderBrowser();

            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                Current_dir_textBox.Text = folderBrowser.DirectoryPath;
            }
        }

        private void LicenseFile_browse2_Click(object sender, EventArgs e)
        {
            Dialogs.FolderBrowser folderBrowser = new Dialogs.FolderBrowser();
            
            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                Choose_dir_textBox.Text = folderBrowser.DirectoryPath;
            }
        }

        /// <summary>
        /// Finish is enabled only while the typed or browsed text names a directory that exists.
        /// </summary>
        private void Choose_dir_textBox_TextChanged(object sender, EventArgs e)
        {
            if (System.IO.Directory.Exists(Choose_dir_textBox.Text))
                LicenseFile_finish.Enabled = true;
            else
                LicenseFile_finish.Enabled = false;
        }

        /// <summary>
        /// Selecting this option unlocks its text box and browse button and re-checks Finish
        /// against the chosen text.
        /// </summary>
        private void Choose_dir_radioButton_CheckedChanged(object sender, EventArgs e)
        {
            Choose_dir_textBox.Enabled = true;
            Choose_dir_textBox.ReadOnly = false;
            LicenseFile_browse2.Enabled = true;
            if (System.IO.Directory.Exists(Choose_dir_textBox.Text))
                LicenseFile_finish.Enabled = true;
            else
                LicenseFile_finish.Enabled = false;
        }

        private void Current_dir_radioButton_CheckedChanged(object sender, EventArgs e)
        {
            Choose_dir_textBox.ReadOnly = true;
            LicenseFile_browse2.Enabled = false;
            if (System.IO.Directory.Exists(Current_dir_textBox.Text))
                LicenseFile_finish.Enabled = true;
            else
                LicenseFile_finish.Enabled = false;
        }

        /// <summary>
        /// If no checked option has an existing directory, newPath stays "" and that empty string
        /// is what gets written.
        /// </summary>
        private void LicenseFile_finish_Click(object sender, EventArgs e)
        {
            Utilities utilities = new Utilities();
            string newPath = "";
            if (Current_dir_radioButton.Checked && System.IO.Directory.Exists(Current_dir_textBox.Text))
            {
                newPath = Current_dir_textBox.Text;
            }
            else if (Choose_dir_radioButton.Checked && System.IO.Directory.Exists(Choose_dir_textBox.Text))
            {
                newPath = Choose_dir_textBox.Text;
            }
            // Writes the same places Load reads: the native key, plus the current-user key when
            // IsVista is true and the Wow6432Node key when Is64bit is true.
            utilities.setRegistryStringValue(Registry.LocalMachine, "SOFTWARE\\FLEXlm License Manager", "TECNO_LICENSE_FILE", newPath);
            if(utilities.IsVista() == true)
                utilities.setRegistryStringValue(Registry.CurrentUser, "SOFTWARE\\FLEXlm License Manager", "TECNO_LICENSE_FILE", newPath);

            if (utilities.Is64bit() == true)
            {
                utilities.setRegistryStringValue(Registry.LocalMachine, "SOFTWARE\\Wow6432Node\\FLEXlm License Manager", "TECNO_LICENSE_FILE", newPath);
            }

            txLicenseMain.Close();
        }

        /// <summary>
        /// Returns true only when both text boxes are empty strings.
        /// </summary>
        private bool isFieldsEmpty()
        {
            bool emptyFields = true;
            if (Current_dir_textBox.Text.Equals("") && Choose_dir_textBox.Text.Equals(""))
                emptyFields = true;
            else
                emptyFields = false;

            return emptyFields;
        }

        private void Current_dir_textBox_TextChanged(object sender, EventArgs e)
        {
            if (System.IO.Directory.Exists(Current_dir_textBox.Text))
                LicenseFile_finish.Enabled = true;
            else
                LicenseFile_finish.Enabled = false;
        }

        private void LicenseFile_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing this window also closes txLicenseMain, so the two forms leave together.
            txLicenseMain.Close();
        }

    }
}
