/*
 * Tests of the main window: it appears on start, its machine fields are read-only, Help shows a
 * message box, Close and each page's Cancel end the program, and Back followed by Next brings back
 * the same page with its typed values. Each test drives the program through Wizard.Run and checks
 * the values it collected after the run.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Xunit;

namespace TxLicenseManager.Tests
{
    public class MainWindowTests
    {
        public MainWindowTests()
        {
            TestRegistry.Reset();
        }

        [Fact]
        public void TheProgramStartsWithItsMainWindowShown()
        {
            bool shown = false;
            Wizard.Run(async main =>
            {
                shown = main.Visible && main.Icon != null;
                main.Close();
            });
            Assert.True(shown);
        }

        [Fact]
        public void TheMainWindowShowsThisMachinesNameEthernetAddressAndCpuIdReadOnly()
        {
            NetworkInterface adapter = NetworkInterface.GetAllNetworkInterfaces().First(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                && n.OperationalStatus == OperationalStatus.Up && n.GetIPProperties().UnicastAddresses.Count > 0);
            string[] names = { "host_name_textbox", "ethernet_textbox", "CPU_textBox", "WIBU_textBox" };
            string[] texts = null;
            bool[] readOnly = null;
            Wizard.Run(async main =>
            {
                texts = names.Select(name => Wizard.Find<TextBox>(main, name).Text).ToArray();
                readOnly = names.Select(name => Wizard.Find<TextBox>(main, name).ReadOnly).ToArray();
                main.Close();
            });
            Assert.Equal(Environment.MachineName, texts[0]);
            // PhysicalAddress.ToString gives uppercase hex with no separators, so that is the form
            // the box is expected to hold.
            Assert.Equal(adapter.GetPhysicalAddress().ToString(), texts[1]);
            // The CPU ID depends on the machine, so the test only checks that it is not empty; the
            // WIBU box is checked only for being read-only.
            Assert.NotEqual("", texts[2]);
            Assert.Equal(new[] { true, true, true, true }, readOnly);
        }

        [Fact]
        public void HelpShowsTheInstructionsInAMessageBox()
        {
            string text = null;
            bool mainShownAfter = false;
            Wizard.Run(async main =>
            {
                await Wizard.Click(main, "Form1_help");
                Form box = await Wizard.MessageBoxOpened();
                text = Wizard.MessageText(box);
                await Wizard.Answer(box, "OK");
                mainShownAfter = main.Visible;
                main.Close();
            });
            // Only the start of the instructions is compared.
            Assert.StartsWith("To retrieve the license for your Galtenex application, copy the Hostname and Ethernet Address", text);
            Assert.True(mainShownAfter);
        }

        [Fact]
        public void CloseEndsTheProgram()
        {
            // True only if the program ended by itself within three seconds of the click, rather
            // than being stopped by Wizard.
            Assert.True(Wizard.Run(main => Wizard.Click(main, "Form1_close")));
        }

        [Theory]
        [InlineData(typeof(LicenseServer), "LicenseServer_back", "First_textBox")]
        [InlineData(typeof(LicenseFile), "LicenseFile_back", "Current_dir_textBox")]
        public void BackThenNextReturnsToTheSamePageWithItsValues(Type pageType, string back, string box)
        {
            bool mainUsable = false, samePage = false;
            string kept = null;
            Wizard.Run(async main =>
            {
                Form page = await Wizard.Next(main, pageType);
                Wizard.Find<TextBox>(page, box).Text = "typed before";
                await Wizard.Click(page, back);
                // Waits up to ten seconds for the page to hide and the main window to come back.
                await Wizard.Until(() => main.Visible && !page.Visible);
                mainUsable = main.Enabled;
                Form again = await Wizard.Next(main, pageType);
                // Reference equality: Next must show the same page object again, not a new one.
                samePage = again == page;
                kept = Wizard.Find<TextBox>(again, box).Text;
                main.Close();
            });
            Assert.True(mainUsable);
            Assert.True(samePage);
            Assert.Equal("typed before", kept);
        }

        [Theory]
        [InlineData(typeof(LicenseServer), "LicenseServer_cancel")]
        [InlineData(typeof(LicenseFile), "LicenseFile_cancel")]
        public void CancelOnAPageEndsTheProgram(Type pageType, string cancel)
        {
            // Cancel has to end the whole program, not just close the page.
            Assert.True(Wizard.Run(async main => await Wizard.Click(await Wizard.Next(main, pageType), cancel)));
        }
    }
}
