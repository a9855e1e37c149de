/*
 * Lets the user enter up to three license servers, each with a port, and saves them to the
 * registry as one semicolon-separated string of port@server entries. On Load, setServersPorts
 * parses the stored string into the server and port fields. Those fields fill the six text boxes
 * and later appear as the old values in the Finish confirmation. Every text change reruns isValid
 * to enable or disable Finish, and typing a server name into a row whose port is empty fills the
 * port from getDefaultPortNumber. Back hides this form and shows the TxLicenseMain form it was
 * built with, while Cancel, closing this form or a confirmed Finish closes that form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;

namespace TxLicenseManager
{
    /*
     * Class that do License Server form
     */
    public class LicenseServer : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Server name boxes, one per row; each pairs with the port box on the same row below.
        /// </summary>
        private System.Windows.Forms.TextBox First_textBox;
        private System.Windows.Forms.TextBox Second_textBox;
        private System.Windows.Forms.TextBox Third_textBox;
        private System.Windows.Forms.Button LicenseServer_finish;
        private System.Windows.Forms.Button LicenseServer_back;
        private System.Windows.Forms.Button LicenseServer_cancel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Port boxes; only their emptiness is checked, so any text is accepted as a port.
        /// </summary>
        private System.Windows.Forms.TextBox First_port_textBox;
        private System.Windows.Forms.TextBox Second_port_textBox;
        private System.Windows.Forms.TextBox Third_port_textBox;
        /// <summary>
        /// The form passed to the constructor: Back shows it again, Load copies its Location, and
        /// Cancel, closing and a confirmed Finish all call its Close.
        /// </summary>
        private TxLicenseMain txLicenseMain = null;
        /*
         * Creates the form and keeps a reference to TxLicenseMain.
         */
        public LicenseServer(TxLicenseMain txLicenseMain)
        {
            InitializeComponent();
            this.txLicenseMain = txLicenseMain;
        }

        /**
         * In case of Cancel close TxLicenseMain.
         */
        private void LicenseServer_cancel_Click(object sender, System.EventArgs e)
        {
            // Nothing is written to the registry on this path.
            txLicenseMain.Close();
        }

        /*
         * In case of Back back to TxLicenseMain and hide itself
         */
        private void LicenseServer_back_Click(object sender, System.EventArgs e)
        {
            this.Hide();
            txLicenseMain.Show();
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when managed resources are being disposed, then lets
            // the base form release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseServer));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.First_textBox = new System.Windows.Forms.TextBox();
            this.Second_textBox = new System.Windows.Forms.TextBox();
            this.Third_textBox = new System.Windows.Forms.TextBox();
            this.LicenseServer_finish = new System.Windows.Forms.Button();
            this.LicenseServer_back = new System.Windows.Forms.Button();
            this.LicenseServer_cancel = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.First_port_textBox = new System.Windows.Forms.TextBox();
            this.Second_port_textBox = new System.Windows.Forms.TextBox();
            this.Third_port_textBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(240, 39);
            this.label1.TabIndex = 7;
            this.label1.Text = "Please enter the name(s) of the License server(s).\r\nYou can contact your System A" +
    "dministrator\r\nfor this information.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "License Servers:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "First:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 160);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Second:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 200);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Third:";
            // 
            // First_textBox
            // 
            this.First_textBox.Location = new System.Drawing.Point(60, 120);
            this.First_textBox.Name = "First_textBox";
            this.First_textBox.Size = new System.Drawing.Size(120, 20);
            this.First_textBox.TabIndex = 1;
            this.First_textBox.TextChanged += new System.EventHandler(this.First_textBox_TextChanged);
            // 
            // Second_textBox
            // 
            this.Second_textBox.Location = new System.Drawing.Point(60, 160);
            this.Second_textBox.Name = "Second_textBox";
            this.Second_textBox.Size = new System.Drawing.Size(120, 20);
            this.Second_textBox.TabIndex = 2;
            this.Second_textBox.TextChanged += new System.EventHandler(this.Second_textBox_TextChanged);
            // 
            // Third_textBox
            // 
            this.Third_textBox.Location = new System.Drawing.Point(60, 200);
            this.Third_textBox.Name = "Third_textBox";
            this.Third_textBox.Size = new System.Drawing.Size(120, 20);
            this.Third_textBox.TabIndex = 3;
            this.Third_textBox.TextChanged += new System.EventHandler(this.Third_textBox_TextChanged);
            // 
            // LicenseServer_finish
            // 
            this.LicenseServer_finish.Location = new System.Drawing.Point(210, 240);
            this.LicenseServer_finish.Name = "LicenseServer_finish";
            this.LicenseServer_finish.Size = new System.Drawing.Size(70, 25);
            this.LicenseServer_finish.TabIndex = 4;
            this.LicenseServer_finish.Text = "&Finish";
            this.LicenseServer_finish.UseVisualStyleBackColor = true;
            this.LicenseServer_finish.Click += new System.EventHandler(this.LicenseServer_finish_Click);
            // 
            // LicenseServer_back
            // 
            this.LicenseServer_back.Location = new System.Drawing.Point(130, 240);
            this.LicenseServer_back.Name = "LicenseServer_back";
            this.LicenseServer_back.Size = new System.Drawing.Size(70, 25);
            this.LicenseServer_back.TabIndex = 5;
            this.LicenseServer_back.Text = "<&Back";
            this.LicenseServer_back.UseVisualStyleBackColor = true;
            this.LicenseServer_back.Click += new System.EventHandler(this.LicenseServer_back_Click);
            // 
            // LicenseServer_cancel
            // 
            this.LicenseServer_cancel.Location = new System.Drawing.Point(10, 240);
            this.LicenseServer_cancel.Name = "LicenseServer_cancel";
            this.LicenseServer_cancel.Size = new System.Drawing.Size(70, 25);
            this.LicenseServer_cancel.TabIndex = 6;
            this.LicenseServer_cancel.Text = "&Cancel";
            this.LicenseServer_cancel.UseVisualStyleBackColor = true;
            this.LicenseServer_cancel.Click += new System.EventHandler(this.LicenseServer_cancel_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(185, 120);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Port:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(185, 160);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Port:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(185, 200);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 13);
            this.label8.TabIndex = 14;
            this.label8.Text = "Port:";
            // 
            // First_port_textBox
            // 
            this.First_port_textBox.Location = new System.Drawing.Point(220, 120);
            this.First_port_textBox.Name = "First_port_textBox";
            this.First_port_textBox.Size = new System.Drawing.Size(60, 20);
            this.First_port_textBox.TabIndex = 15;
            this.First_port_textBox.TextChanged += new System.EventHandler(this.First_port_textBox_TextChanged);
            // 
            // Second_port_textBox
            // 
            this.Second_port_textBox.Location = new System.Drawing.Point(220, 160);
            this.Second_port_textBox.Name = "Second_port_textBox";
            this.Second_port_textBox.Size = new System.Drawing.Size(60, 20);
            this.Second_port_textBox.TabIndex = 16;
            this.Second_port_textBox.TextChanged += new System.EventHandler(this.Second_port_textBox_TextChanged);
            // 
            // Third_port_textBox
            // 
            this.Third_port_textBox.Location = new System.Drawing.Point(220, 200);
            this.Third_port_textBox.Name = "Third_port_textBox";
            this.Third_port_textBox.Size = new System.Drawing.Size(60, 20);
            this.Third_port_textBox.TabIndex = 17;
            this.Third_port_textBox.TextChanged += new System.EventHandler(this.Third_port_textBox_TextChanged);
            // 
            // LicenseServer
            // 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.Third_port_textBox);
            this.Controls.Add(this.Second_port_textBox);
            this.Controls.Add(this.First_port_textBox);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.LicenseServer_cancel);
            this.Controls.Add(this.LicenseServer_back);
            this.Controls.Add(this.LicenseServer_finish);
            this.Controls.Add(this.Third_textBox);
            this.Controls.Add(this.Second_textBox);
            this.Controls.Add(this.First_textBox);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "LicenseServer";
            this.Text = "Galtenex License Utility";
            this.Load += new System.EventHandler(this.LicenseServer_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LicenseServer_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Server names and ports as read from the registry by setServersPorts; a slot stays empty
        /// when the stored string lacks it, and Finish compares these with the boxes to report old
        /// values.
        /// </summary>
        private string server1 = "";
        private string server2 = "";
        private string server3 = "";
        private string port1 = "";
        private string port2 = "";
        private string port3 = "";
        /// <summary>
        /// Last-resort port that getDefaultPortNumber returns when none of the three registry
        /// locations gives a value.
        /// </summary>
        private string DEFAULT_PORT_NUM = "27006";

        /*
         * In case of loading LicenseServer, read the configured servers and ports into the text boxes,
         * update the Finish button and place the form where TxLicenseMain is.
         */
        private void LicenseServer_Load(object sender, System.EventArgs e)
        {
            // Must run before the boxes are filled, since it sets the fields copied below.
            setServersPorts();

            // Assigning a non-empty name fires that row's TextChanged handler while its port box
            // is still empty, so a default port is put in first.
            First_textBox.Text = server1;
            Second_textBox.Text = server2;
            Third_textBox.Text = server3;

            // Overwrites any default port the name handlers put in, so the stored port wins; e.g.
            // a stored "1234@hostA" ends with 1234 in the first port box.
            First_port_textBox.Text = port1;
            Second_port_textBox.Text = port2;
            Third_port_textBox.Text = port3;

            // With nothing stored all boxes stay empty, so isValid fails and Finish starts
            // disabled.
            if (isValid())
                LicenseServer_finish.Enabled = true;
            else
                LicenseServer_finish.Enabled = false;

            // Opens this form at the same screen position as the main form.
            Location = txLicenseMain.Location;
        }

        /*
         * In case of textChanging of First_textBox, set DEFAULT_PORT in empty First_port_textBox and update isValid
         */
        private void First_textBox_TextChanged(object sender, System.EventArgs e)
        {
            // Fills a default only when the port is empty, so a typed port is never replaced;
            // setting it also fires First_port_textBox_TextChanged. Clearing the name leaves the
            // port, so Finish stays disabled until the port is cleared too.
            if (!First_textBox.Text.Equals("") && First_port_textBox.Text.Equals(""))
                First_port_textBox.Text = getDefaultPortNumber();

            if (isValid())
                LicenseServer_finish.Enabled = true;
            else
                LicenseServer_finish.Enabled = false;
        }

        /*
         * In case of textChanging of Second_textBox, set DEFAULT_PORT in empty Second_port_textBox and update isValid
         */
        private void Second_textBox_TextChanged(object sender, System.EventArgs e)
        {
            // Same rule as the first row: fill an empty port, then recheck validity.
            if (!Second_textBox.Text.Equals("") && Second_port_textBox.Text.Equals(""))
                Second_port_textBox.Text = getDefaultPortNumber();

            if (isValid())
                LicenseServer_finish.Enabled = true;
            else
                LicenseServer_finish.Enabled = false;
        }

        /*
         * In case of textChanging of Third_textBox, set DEFAULT_PORT in empty Third_port_textBox and update isValid
         */
        private void Third_textBox_TextChanged(object sender, System.EventArgs e)
        {
            // Same rule as the first row: fill an empty port, then recheck validity.
            if (!Third_textBox.Text.Equals("") && Third_port_textBox.Text.Equals(""))
                Third_port_textBox.Text = getDefaultPortNumber();

            if (isValid())
                LicenseServer_finish.Enabled = true;
            else
                LicenseServer_finish.Enabled = false;
        }

        /**
         * Every server has a port and every port has a server, and at least one server is inserted
         */
        private bool isValid()
        {
            bool isValid = true;

            // Each row must have both a name and a port or neither, and at least one name must be
            // set. E.g. First "hostA" with port "1234" and the other rows blank is valid, while a
            // Second port "1234" with no Second name is not.
            if ((First_textBox.Text.Equals("") && !First_port_textBox.Text.Equals("")) || (!First_textBox.Text.Equals("") && First_port_textBox.Text.Equals("")) ||
                (Second_textBox.Text.Equals("") && !Second_port_textBox.Text.Equals("")) || (!Second_textBox.Text.Equals("") && Second_port_textBox.Text.Equals("")) ||
                (Third_textBox.Text.Equals("") && !Third_port_textBox.Text.Equals("")) || (!Third_textBox.Text.Equals("") && Third_port_textBox.Text.Equals("")) ||
                (First_textBox.Text.Equals("") && Second_textBox.Text.Equals("") && Third_textBox.Text.Equals("")))
                isValid = false;

            return isValid;
        }

        /*
         * In case of close, close TxLicenseMain
         */
        private void LicenseServer_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Runs for every close of this form, including the title-bar button. Closing
            // TxLicenseMain, the form Program passes to Application.Run, ends the application.
            txLicenseMain.Close();
        }

        /*
         * In case of Finish, ask the user to confirm and write the servers and ports to the registry
         */
        private void LicenseServer_finish_Click(object sender, System.EventArgs e)
        {
            Utilities util = new Utilities();
            // Built as port@server entries joined by ';', the layout setServersPorts parses; e.g.
            // First hostA/1234 and Second hostB/5678 give "1234@hostA;5678@hostB". A blank Second
            // row is skipped, so a Third entry becomes the second entry on the next load.
            string serversPortsStr;
            string caption = "License server(s) configuration";
            string text = "The following license server(s) has been configured:\n";

            //insert first server details
            serversPortsStr = First_port_textBox.Text + "@" + First_textBox.Text;

            //insert second server details
            if (!Second_textBox.Text.Equals(""))
                serversPortsStr = serversPortsStr + ";" + Second_port_textBox.Text + "@" + Second_textBox.Text;

            //insert third server details
            if (!Third_textBox.Text.Equals(""))
                serversPortsStr = serversPortsStr + ";" + Third_port_textBox.Text + "@" + Third_textBox.Text;

            //inform user
            if (!First_textBox.Text.Equals(""))
                text = text + "\nFirst server: " + First_textBox.Text + "@" + First_port_textBox.Text;
            else if (!server1.Equals(""))
                text = text + "\nFirst server: No Server";
            // Appends the stored value when one existed and the row's name or port now differs;
            // e.g. a stored hostA@1234 changed to hostA@5678 adds "[old: hostA@1234]". The message
            // shows server@port, the reverse of the stored order.
            if (!server1.Equals("") && !(server1.Equals(First_textBox.Text) && port1.Equals(First_port_textBox.Text)))
                text = text + "    [old: " + server1 + "@" + port1 + "]";
            if (!Second_textBox.Text.Equals(""))
                text = text + "\nSecond server: " + Second_textBox.Text + "@" + Second_port_textBox.Text;
            else if (!server2.Equals(""))
                text = text + "\nSecond server: No Server";
            if (!server2.Equals("") && !(server2.Equals(Second_textBox.Text) && port2.Equals(Second_port_textBox.Text)))
                text = text + "    [old: " + server2 + "@" + port2 + "]";
            if (!Third_textBox.Text.Equals(""))
                text = text + "\nThird server: " + Third_textBox.Text + "@" + Third_port_textBox.Text;
            else if (!server3.Equals(""))
                text = text + "\nThird server: No Server";
            if (!server3.Equals("") && !(server3.Equals(Third_textBox.Text) && port3.Equals(Third_port_textBox.Text)))
                text = text + "    [old: " + server3 + "@" + port3 + "]";
            text = text + "\n\nAre you sure you want to apply changes?";

            // Nothing is saved unless the user answers Yes; on No the form stays open for more
            // edits.
            switch (MessageBox.Show(text, caption,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1))
            {
                case DialogResult.Yes:
                    // On Yes the string is always written under the local machine key. It is also
                    // written under the current user when util.IsVista() is true, and under the
                    // Wow6432Node path when util.Is64bit() is true.
                    util.setRegistryStringValue(Registry.LocalMachine, @"SOFTWARE\FLEXlm License Manager", "TECNO_LICENSE_FILE", serversPortsStr);

                    if (util.IsVista())
                        util.setRegistryStringValue(Registry.CurrentUser, @"SOFTWARE\FLEXlm License Manager", "TECNO_LICENSE_FILE", serversPortsStr);

                    if (util.Is64bit())
                        util.setRegistryStringValue(Registry.LocalMachine, @"SOFTWARE\Wow6432Node\FLEXlm License Manager", "TECNO_LICENSE_FILE", serversPortsStr);

                    // Saving closes the main form, which ends the program as described for
                    // FormClosed.
                    txLicenseMain.Close();
                    break;
                case DialogResult.No:
                    break;
            }
        }

        /*
         * Returns default port number
         */
        private string getDefaultPortNumber()
        {
            Utilities util = new Utilities();
            string strValue;

            // Checks the current user, then the local machine, then the Wow6432Node path,
            // returning the first value found.
            if (util.getRegistryStringValue(Registry.CurrentUser, @"SOFTWARE\Galtenex\License\", "DefaultPortNumber", out strValue, true))
                return strValue;
            if (util.getRegistryStringValue(Registry.LocalMachine, @"SOFTWARE\Galtenex\License\", "DefaultPortNumber", out strValue, true))
                return strValue;
            if (util.getRegistryStringValue(Registry.LocalMachine, @"SOFTWARE\Wow6432Node\Galtenex\License\", "DefaultPortNumber", out strValue, true))
                return strValue;

            return DEFAULT_PORT_NUM;
        }

        /*
         * Reads the registry value TECNO_LICENSE_FILE and splits it into servers and ports
         * Input: void
         */
        private void setServersPorts()
        {
            Utilities util = new Utilities();

            //get the license servers and ports
            string tecno_license_file;
            // Reads only the local machine key, falling back to the Wow6432Node path when nothing
            // is found and util.Is64bit() is true; the current-user copy that Finish may write is
            // not read here.
            bool found = util.getRegistryStringValue(Registry.LocalMachine, @"SOFTWARE\FLEXlm License Manager", "TECNO_LICENSE_FILE", out tecno_license_file, true);
            if (!found && util.Is64bit())
                found = util.getRegistryStringValue(Registry.LocalMachine, @"SOFTWARE\Wow6432Node\FLEXlm License Manager", "TECNO_LICENSE_FILE", out tecno_license_file, true);

            // A value with no '@' anywhere is ignored entirely, leaving all six fields empty.
            if (found && tecno_license_file.Contains("@"))
            {
                //Split to diffrent servers
                string[] serversArray = tecno_license_file.Split(";".ToCharArray());
                string[] servPortArray = null;

                if (serversArray.Length > 0)
                {
                    //split first server details
                    servPortArray = serversArray[0].Split("@".ToCharArray());
                    // Each entry is port@server; an entry without '@' leaves its slot empty, and
                    // entries past the third are ignored. E.g. "1234@hostA;hostB;5678@hostC" gives
                    // hostA/1234 in slot one, nothing in slot two and hostC/5678 in slot three.
                    if (servPortArray.Length > 1)
                    {
                        server1 = servPortArray[1];
                        port1 = servPortArray[0];
                    }
                }
                if (serversArray.Length > 1)
                {
                    //split second server details
                    servPortArray = serversArray[1].Split("@".ToCharArray());
                    if (servPortArray.Length > 1)
                    {
                        server2 = servPortArray[1];
                        port2 = servPortArray[0];
                    }
                }
                if (serversArray.Length > 2)
                {
                    //split third server details
                    servPortArray = serversArray[2].Split("@".ToCharArray());
                    if (servPortArray.Length > 1)
                    {
                        server3 = servPortArray[1];
                        port3 = servPortArray[0];
                    }
                }
            }
        }

        /*
         * In case of textChanging of First_port_textBox, update isValid
         */
        private void First_port_textBox_TextChanged(object sender, EventArgs e)
        {
            // Port edits only recheck validity; they never fill or clear the server name.
            if (isValid())
                LicenseServer_finish.Enabled = true;
            else
                LicenseServer_finish.Enabled = false;
        }

        /*
         * In case of textChanging of Second_port_textBox, update isValid
         */
        private void Second_port_textBox_TextChanged(object sender, EventArgs e)
        {
            // Same validity recheck as the first port box.
            if (isValid())
                LicenseServer_finish.Enabled = true;
            else
                LicenseServer_finish.Enabled = false;
        }

        /*
         * In case of textChanging of Third_port_textBox, update isValid
         */
        private void Third_port_textBox_TextChanged(object sender, EventArgs e)
        {
            // Same validity recheck as the first port box.
            if (isValid())
                LicenseServer_finish.Enabled = true;
            else
                LicenseServer_finish.Enabled = false;
        }
    }
}
