/*
 * Tests of the License File page. Each test starts the program through Wizard.Run, opens the page
 * from the main window, reads or changes its controls inside the script, then either closes the
 * main window or presses Finish. Results are copied out of the script into locals and asserted
 * after Run returns. The FLEXlm value in the test registry decides which controls the page shows.
 * Every folder a test names is created under the user's personal folder, so the page can treat it
 * as an existing directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace TxLicenseManager.Tests
{
    public class LicenseFileTests
    {
        /// <summary>
        /// Root for the test folders; the Browse test also walks to them through a tree node named
        /// "Personal".
        /// </summary>
        private readonly string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        public LicenseFileTests()
        {
            // xUnit builds a new instance for each test, so the registry is cleared before every
            // test, not once per class.
            TestRegistry.Reset();
        }

        private string Folder(string name)
        {
            // CreateDirectory also returns an existing directory, so reruns reuse the folder;
            // FullName is the absolute path the assertions compare against.
            return Directory.CreateDirectory(Path.Combine(home, name)).FullName;
        }

        /// <summary>
        /// Names of the visible controls other than labels, sorted so the expected arrays do not
        /// depend on the order in which the page adds its controls.
        /// </summary>
        private static string[] Shown(Form page)
        {
            return page.Controls.Cast<Control>().Where(c => c.Visible && !(c is Label)).Select(c => c.Name).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void BrowsePutsTheFolderChosenInTheDialogIntoTheBox()
        {
            // The folder has to exist before the dialog opens so that the tree can list it.
            string chosen = Folder("licenses");
            string box = null;
            Wizard.Run(async main =>
            {
                LicenseFile page = await Wizard.Next<LicenseFile>(main);
                await Wizard.Click(page, "LicenseFile_browse1");
                // Click only posts the press, so the script keeps running while the dialog's modal
                // loop is up and can find the dialog by its title.
                Form dialog = await Wizard.Opened(form => form.Text == "Browse For Folder");
                TreeView tree = dialog.Controls.OfType<TreeView>().Single();
                TreeNode node = tree.Nodes[0];
                // From the root, this descends to "Personal" and then "licenses", expanding each
                // level first; Single fails if a level lacks the name or has it twice.
                foreach (string name in new[] { "Personal", "licenses" })
                {
                    node.Expand();
                    node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
                }
                tree.SelectedNode = node;
                // Answer waits until the dialog is hidden, so the page has taken
                // FolderBrowser.DirectoryPath by the time the box is read.
                await Wizard.Answer(dialog, "OK");
                box = Wizard.Find<TextBox>(page, "Current_dir_textBox").Text;
                main.Close();
            });
            // chosen is the FullName from CreateDirectory, so the box must hold the absolute path.
            Assert.Equal(chosen, box);
        }

        /// <summary>
        /// A server specification and no value at all both count as no configured directory.
        /// </summary>
        [Theory]
        [InlineData("27000@hostA")]
        [InlineData(null)]
        public void WithoutADirectoryConfiguredThePageOffersOnlyBrowse(string configured)
        {
            // Passing null deletes the value instead of writing it.
            TestRegistry.Set(Registry.LocalMachine, TestRegistry.Flexlm, TestRegistry.Value, configured);
            string[] shown = null;
            string box = null;
            // Each flag starts at the opposite of its expected result, so a script that never
            // reaches these lines makes the assertions fail.
            bool readOnly = false, finish = true;
            Wizard.Run(async main =>
            {
                LicenseFile page = await Wizard.Next<LicenseFile>(main);
                shown = Shown(page);
                box = Wizard.Find<TextBox>(page, "Current_dir_textBox").Text;
                readOnly = Wizard.Find<TextBox>(page, "Current_dir_textBox").ReadOnly;
                finish = Wizard.Find<Button>(page, "LicenseFile_finish").Enabled;
                main.Close();
            });
            // Only the Current_dir row and the first Browse button are shown; the Choose_dir row
            // and browse2 stay hidden.
            Assert.Equal(new[] { "Current_dir_radioButton", "Current_dir_textBox", "LicenseFile_back", "LicenseFile_browse1", "LicenseFile_cancel", "LicenseFile_finish" }, shown);
            Assert.Equal("", box);
            Assert.True(readOnly);
            Assert.False(finish);
        }

        [Fact]
        public void AConfiguredDirectoryIsShownReadOnlyWithTheChoiceOfAnother()
        {
            string current = Folder("current");
            TestRegistry.Set(Registry.LocalMachine, TestRegistry.Flexlm, TestRegistry.Value, current);
            string[] shown = null;
            string box = null;
            bool readOnly = false;
            Wizard.Run(async main =>
            {
                LicenseFile page = await Wizard.Next<LicenseFile>(main);
                shown = Shown(page);
                box = Wizard.Find<TextBox>(page, "Current_dir_textBox").Text;
                readOnly = Wizard.Find<TextBox>(page, "Current_dir_textBox").ReadOnly;
                main.Close();
            });
            // With a configured directory, the Choose_dir row and browse2 appear and browse1 is
            // hidden.
            Assert.Equal(new[] { "Choose_dir_radioButton", "Choose_dir_textBox", "Current_dir_radioButton", "Current_dir_textBox", "LicenseFile_back", "LicenseFile_browse2", "LicenseFile_cancel", "LicenseFile_finish" }, shown);
            Assert.Equal(current, box);
            Assert.True(readOnly);
        }

        [Fact]
        public void FinishIsEnabledOnlyWhileTheChosenDirectoryExists()
        {
            TestRegistry.Set(Registry.LocalMachine, TestRegistry.Flexlm, TestRegistry.Value, Folder("current"));
            string other = Folder("other");
            var states = new System.Collections.Generic.List<bool>();
            Wizard.Run(async main =>
            {
                LicenseFile page = await Wizard.Next<LicenseFile>(main);
                Button finish = Wizard.Find<Button>(page, "LicenseFile_finish");
                Wizard.Find<RadioButton>(page, "Choose_dir_radioButton").Checked = true;
                // Finish starts disabled because no directory has been chosen yet.
                states.Add(finish.Enabled);                          // nothing chosen yet
                // The path goes from existing to missing and back, so the check has to follow each
                // text change in both directions; nothing creates "missing".
                foreach (string path in new[] { other, Path.Combine(home, "missing"), other })
                {
                    Wizard.Find<TextBox>(page, "Choose_dir_textBox").Text = path;
                    states.Add(finish.Enabled);
                }
                main.Close();
            });
            Assert.Equal(new[] { false, true, false, true }, states);
        }

        [Fact]
        public void FinishWritesTheChosenDirectoryUnderEveryKeyAndEndsTheProgram()
        {
            TestRegistry.Set(Registry.LocalMachine, TestRegistry.Flexlm, TestRegistry.Value, Folder("current"));
            string other = Folder("other");
            // ended is true only if Finish made the program end by itself within three seconds.
            bool ended = Wizard.Run(async main =>
            {
                LicenseFile page = await Wizard.Next<LicenseFile>(main);
                Wizard.Find<RadioButton>(page, "Choose_dir_radioButton").Checked = true;
                Wizard.Find<TextBox>(page, "Choose_dir_textBox").Text = other;
                await Wizard.Click(page, "LicenseFile_finish");
            });
            Assert.True(ended);
            // Where the write is not allowed, HKLM still holds the folder that was configured
            // first.
            TestRegistry.AssertWritten(other, Path.Combine(home, "current"));
        }
    }
}
