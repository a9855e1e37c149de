/*
 * Tests of the License Server page. Up to three servers are loaded from the registry into server
 * and port boxes. An empty port is filled from DefaultPortNumber. Finish follows the row rules,
 * and the confirmation box leads to the registry write. Each assertion that calls a local helper
 * starts a fresh run of the program, so every case sees only the registry values that helper just
 * set.
 */
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace TxLicenseManager.Tests
{
    public class LicenseServerTests
    {
        /// <summary>
        /// Used to predict whether the page may fall back to the Wow6432Node value.
        /// </summary>
        private static readonly Utilities utilities = new Utilities();
        /// <summary>
        /// Server box then port box, for each of the three rows in order.
        /// </summary>
        private static readonly string[] rowBoxes = { "First_textBox", "First_port_textBox", "Second_textBox", "Second_port_textBox", "Third_textBox", "Third_port_textBox" };

        public LicenseServerTests()
        {
            TestRegistry.Reset();
        }

        private static string Rows(Form page)
        {
            // An empty box still adds a separator: only "hostA"/"27000" filled gives "hostA 27000"
            // followed by four spaces, and all empty gives five spaces.
            return string.Join(" ", rowBoxes.Select(name => Wizard.Find<TextBox>(page, name).Text));
        }

        [Fact]
        public void ThePageLoadsTheConfiguredServers()
        {
            // Both keys are written on every call, and null removes a value left by the previous
            // call.
            string Load(string main, string wow)
            {
                TestRegistry.Set(Registry.LocalMachine, TestRegistry.Flexlm, TestRegistry.Value, main);
                TestRegistry.Set(Registry.LocalMachine, TestRegistry.FlexlmWow, TestRegistry.Value, wow);
                string rows = null;
                Wizard.Run(async window =>
                {
                    rows = Rows(await Wizard.Next<LicenseServer>(window));
                    window.Close();
                });
                return rows;
            }

            // The registry holds "port@host" entries separated by ';', and they fill the rows in
            // order; here the third row stays empty.
            Assert.Equal("hostA 27000 hostB 27001  ", Load("27000@hostA;27001@hostB", null));
            // When the main key has a value, the Wow6432Node value is ignored.
            Assert.Equal("hostA 27000    ", Load("27000@hostA", "27002@hostC"));
            // The Wow6432Node value is used only when the main key has none and the machine is
            // 64-bit.
            Assert.Equal(utilities.Is64bit() ? "hostC 27002    " : "     ", Load(null, "27002@hostC"));
            // A value that is not a server list, such as a path, leaves every row empty and does
            // not fall back to the Wow6432Node value.
            Assert.Equal("     ", Load("/opt/licenses", "27002@hostC"));
        }

        [Fact]
        public void TypingAServerFillsAnEmptyPortWithTheDefaultPortNumber()
        {
            string Port(string currentUser, string localMachine, string wow, string typedPort)
            {
                // Order matches DefaultPortHives/DefaultPortKeys: HKCU, then HKLM, then HKLM's
                // Wow6432Node.
                string[] values = { currentUser, localMachine, wow };
                for (int i = 0; i < values.Length; i++)
                    TestRegistry.Set(TestRegistry.DefaultPortHives[i], TestRegistry.DefaultPortKeys[i], "DefaultPortNumber", values[i]);
                string port = null;
                Wizard.Run(async main =>
                {
                    LicenseServer page = await Wizard.Next<LicenseServer>(main);
                    // The port is typed first, because the fill happens when the server text
                    // changes and must see what is already in the port box.
                    Wizard.Find<TextBox>(page, "Second_port_textBox").Text = typedPort;
                    Wizard.Find<TextBox>(page, "Second_textBox").Text = "hostB";
                    port = Wizard.Find<TextBox>(page, "Second_port_textBox").Text;
                    main.Close();
                });
                return port;
            }

            // Precedence runs HKCU over HKLM over Wow6432Node; with none of them set, 27006 is
            // used.
            Assert.Equal("1111", Port("1111", "2222", "3333", ""));
            Assert.Equal("2222", Port(null, "2222", "3333", ""));
            Assert.Equal("3333", Port(null, null, "3333", ""));
            Assert.Equal("27006", Port(null, null, null, ""));
            // A port the user has typed is kept even when a default exists.
            Assert.Equal("28000", Port("1111", null, null, "28000"));
        }

        [Fact]
        public void FinishIsEnabledOnlyForCompleteRowsWithAtLeastOneServer()
        {
            var states = new System.Collections.Generic.List<bool>();
            Wizard.Run(async main =>
            {
                LicenseServer page = await Wizard.Next<LicenseServer>(main);
                Button finish = Wizard.Find<Button>(page, "LicenseServer_finish");
                void Type(string box, string text)
                {
                    Wizard.Find<TextBox>(page, box).Text = text;
                    states.Add(finish.Enabled);
                }
                // One state is recorded before any edit and one after each edit, giving eight
                // states in all.
                states.Add(finish.Enabled);                // nothing given
                Type("Second_textBox", "hostB");           // the port is filled in
                Type("Second_port_textBox", "");           // a server without its port
                Type("Second_port_textBox", "27001");
                Type("Third_port_textBox", "27002");       // a port without its server
                Type("Third_port_textBox", "");
                Type("Second_textBox", "");                // a port left without its server
                Type("Second_port_textBox", "");           // no server at all
                main.Close();
            });
            // Finish needs at least one server, and every row must have both boxes filled or both
            // empty.
            Assert.Equal(new[] { false, true, false, true, false, true, false, false }, states);
        }

        [Fact]
        public void FinishThenYesWritesTheServersUnderEveryKeyAndEndsTheProgram()
        {
            // Two rows are loaded; the test then changes the second row's port and adds a third
            // row with only a server, whose port becomes 27006 because Reset left no
            // DefaultPortNumber.
            TestRegistry.Set(Registry.LocalMachine, TestRegistry.Flexlm, TestRegistry.Value, "27000@hostA;27001@hostB");
            string confirmation = null;
            bool ended = Wizard.Run(async main =>
            {
                LicenseServer page = await Wizard.Next<LicenseServer>(main);
                Wizard.Find<TextBox>(page, "Second_port_textBox").Text = "27005";
                Wizard.Find<TextBox>(page, "Third_textBox").Text = "hostC";
                await Wizard.Click(page, "LicenseServer_finish");
                // The posted click lets the confirmation box's modal loop run while the script
                // waits for it.
                Form box = await Wizard.MessageBoxOpened();
                confirmation = Wizard.MessageText(box);
                await Wizard.Answer(box, "Yes");
            });

            Assert.True(ended);
            // The box shows each row as host@port; a changed row also shows its old value in
            // brackets.
            Assert.Contains("\nFirst server: hostA@27000\n", confirmation);
            Assert.Contains("\nSecond server: hostB@27005    [old: hostB@27001]\n", confirmation);
            Assert.Contains("\nThird server: hostC@27006\n", confirmation);
            // The write goes back to "port@host" entries joined by ';' in row order.
            TestRegistry.AssertWritten("27000@hostA;27005@hostB;27006@hostC", "27000@hostA;27001@hostB");
        }

        [Fact]
        public void FinishThenNoWritesNothingAndKeepsThePageOpen()
        {
            bool pageOpen = false;
            Wizard.Run(async main =>
            {
                LicenseServer page = await Wizard.Next<LicenseServer>(main);
                Wizard.Find<TextBox>(page, "First_textBox").Text = "hostA";
                await Wizard.Click(page, "LicenseServer_finish");
                await Wizard.Answer(await Wizard.MessageBoxOpened(), "No");
                pageOpen = page.Visible;
                main.Close();
            });
            Assert.True(pageOpen);
            // Reset deleted both keys, so null here means nothing was written in either hive.
            Assert.Null(TestRegistry.Get(Registry.LocalMachine, TestRegistry.Flexlm));
            Assert.Null(TestRegistry.Get(Registry.CurrentUser, TestRegistry.Flexlm));
        }
    }
}
