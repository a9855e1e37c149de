/*
 * Shows this machine's host name, the MAC address of its first IP-enabled network adapter and the
 * ProcessorId of its first processor in read-only boxes, read through WMI when the form loads, and
 * lets the user pick either a license server or a license file. Next hides this form and shows a
 * LicenseServer or LicenseFile form at this form's position. Each of those forms is built on first
 * use, given this form, and kept in a field so that later clicks reuse the same instance.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TxLicenseManager
{
	/// <summary>
	/// Summary description for TxLicenseMain.
	/// </summary>
	public class TxLicenseMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox LicenseType_grpBox;
		private System.Windows.Forms.RadioButton radio_btn_LicFile;
		private System.Windows.Forms.RadioButton radio_btn_LicServer;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox host_name_textbox;
		private System.Windows.Forms.TextBox ethernet_textbox;
		private System.Windows.Forms.TextBox CPU_textBox;
		private System.Windows.Forms.TextBox WIBU_textBox;
		private System.Windows.Forms.Button Form1_next;
		private System.Windows.Forms.Button Form1_help;
		private System.Windows.Forms.Button Form1_close;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TxLicenseMain));
			this.label1 = new System.Windows.Forms.Label();
			this.LicenseType_grpBox = new System.Windows.Forms.GroupBox();
			this.radio_btn_LicFile = new System.Windows.Forms.RadioButton();
			this.radio_btn_LicServer = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.host_name_textbox = new System.Windows.Forms.TextBox();
			this.ethernet_textbox = new System.Windows.Forms.TextBox();
			this.CPU_textBox = new System.Windows.Forms.TextBox();
			this.WIBU_textBox = new System.Windows.Forms.TextBox();
			this.Form1_next = new System.Windows.Forms.Button();
			this.Form1_help = new System.Windows.Forms.Button();
			this.Form1_close = new System.Windows.Forms.Button();
			this.LicenseType_grpBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(265, 26);
			this.label1.TabIndex = 0;
			this.label1.Text = "To retrieve the license for your Galtenex application,\r\nplease specify the licen" +
				"se location by choosing:";
			// 
			// LicenseType_grpBox
			// 
			this.LicenseType_grpBox.Controls.Add(this.radio_btn_LicFile);
			this.LicenseType_grpBox.Controls.Add(this.radio_btn_LicServer);
			this.LicenseType_grpBox.Location = new System.Drawing.Point(10, 50);
			this.LicenseType_grpBox.Name = "LicenseType_grpBox";
			this.LicenseType_grpBox.Size = new System.Drawing.Size(270, 69);
			this.LicenseType_grpBox.TabIndex = 1;
			this.LicenseType_grpBox.TabStop = false;
			this.LicenseType_grpBox.Text = " License Type ";
			// 
			// radio_btn_LicFile
			// 
			this.radio_btn_LicFile.AutoSize = true;
			this.radio_btn_LicFile.Location = new System.Drawing.Point(10, 43);
			this.radio_btn_LicFile.Name = "radio_btn_LicFile";
			this.radio_btn_LicFile.Size = new System.Drawing.Size(81, 17);
			this.radio_btn_LicFile.TabIndex = 1;
			this.radio_btn_LicFile.TabStop = true;
			this.radio_btn_LicFile.Text = "License &File";
			this.radio_btn_LicFile.UseVisualStyleBackColor = true;
			// 
			// radio_btn_LicServer
			// 
			this.radio_btn_LicServer.AutoSize = true;
			this.radio_btn_LicServer.Location = new System.Drawing.Point(10, 19);
			this.radio_btn_LicServer.Name = "radio_btn_LicServer";
			this.radio_btn_LicServer.Size = new System.Drawing.Size(228, 17);
			this.radio_btn_LicServer.TabIndex = 0;
			this.radio_btn_LicServer.TabStop = true;
			this.radio_btn_LicServer.Text = "License &Server / Redundant license server";
			this.radio_btn_LicServer.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 135);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(58, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Hostname:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(10, 160);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(91, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Ethernet Address:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(10, 185);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(44, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "CPU Id:";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(10, 210);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 13);
			this.label5.TabIndex = 5;
			this.label5.Text = "WIBU Id";
			// 
			// host_name_textbox
			// 
			this.host_name_textbox.Location = new System.Drawing.Point(103, 135);
			this.host_name_textbox.Name = "host_name_textbox";
			this.host_name_textbox.Size = new System.Drawing.Size(177, 20);
			this.host_name_textbox.TabIndex = 6;
			// 
			// ethernet_textbox
			// 
			this.ethernet_textbox.Location = new System.Drawing.Point(103, 160);
			this.ethernet_textbox.Name = "ethernet_textbox";
			this.ethernet_textbox.Size = new System.Drawing.Size(177, 20);
			this.ethernet_textbox.TabIndex = 7;
			// 
			// CPU_textBox
			// 
			this.CPU_textBox.Location = new System.Drawing.Point(103, 185);
			this.CPU_textBox.Name = "CPU_textBox";
			this.CPU_textBox.Size = new System.Drawing.Size(177, 20);
			this.CPU_textBox.TabIndex = 8;
			// 
			// WIBU_textBox
			// 
			this.WIBU_textBox.Location = new System.Drawing.Point(103, 210);
			this.WIBU_textBox.Name = "WIBU_textBox";
			this.WIBU_textBox.Size = new System.Drawing.Size(177, 20);
			this.WIBU_textBox.TabIndex = 9;
			// 
			// Form1_next
			// 
			this.Form1_next.Location = new System.Drawing.Point(210, 240);
			this.Form1_next.Name = "Form1_next";
			this.Form1_next.Size = new System.Drawing.Size(70, 25);
			this.Form1_next.TabIndex = 10;
			this.Form1_next.Text = "&Next>";
			this.Form1_next.UseVisualStyleBackColor = true;
			this.Form1_next.Click += new System.EventHandler(this.Form1_next_Click);
			// 
			// Form1_help
			// 
			this.Form1_help.Location = new System.Drawing.Point(130, 240);
			this.Form1_help.Name = "Form1_help";
			this.Form1_help.Size = new System.Drawing.Size(70, 25);
			this.Form1_help.TabIndex = 11;
			this.Form1_help.Text = "&Help";
			this.Form1_help.UseVisualStyleBackColor = true;
			this.Form1_help.Click += new System.EventHandler(this.Form1_help_Click);
			// 
			// Form1_close
			// 
			this.Form1_close.Location = new System.Drawing.Point(10, 240);
			this.Form1_close.Name = "Form1_close";
			this.Form1_close.Size = new System.Drawing.Size(70, 25);
			this.Form1_close.TabIndex = 12;
			this.Form1_close.Text = "&Close";
			this.Form1_close.UseVisualStyleBackColor = true;
			this.Form1_close.Click += new System.EventHandler(this.Form1_close_Click);
			// 
			// TxLicenseMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 273);
			this.Controls.Add(this.Form1_close);
			this.Controls.Add(this.Form1_help);
			this.Controls.Add(this.Form1_next);
			this.Controls.Add(this.WIBU_textBox);
			this.Controls.Add(this.CPU_textBox);
			this.Controls.Add(this.ethernet_textbox);
			this.Controls.Add(this.host_name_textbox);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.LicenseType_grpBox);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(5000, 5000);
			this.MaximizeBox = false;
			this.Name = "TxLicenseMain";
			this.Text = "Galtenex License Utility";
			this.Load += new System.EventHandler(this.TxLicenseMain_Load);
			this.LicenseType_grpBox.ResumeLayout(false);
			this.LicenseType_grpBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Stays null until the first Next click made while the matching radio button is checked;
		/// after that the same instance is shown again instead of being rebuilt.
		/// </summary>
		private LicenseServer licenseServer = null;
		private LicenseFile licenseFile = null;

		public TxLicenseMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void Form1_next_Click(object sender, System.EventArgs e)
		{
			// The main form is only hidden, not closed, so it and its cached child forms stay
			// alive while a child is on screen.
			this.Hide();
			if(radio_btn_LicServer.Checked)
			{
				if(licenseServer == null)
				{
					licenseServer = new LicenseServer(this);
					licenseServer.Show();
					// A new form gets its position after Show and a reused one gets it before
					// Show; either way it ends up at this form's current Location.
					licenseServer.Location = this.Location;
				}
				else
				{
					licenseServer.Location = this.Location;
					licenseServer.Show();
				}
			}
			if(radio_btn_LicFile.Checked)
			{
				if(licenseFile == null)
				{
					licenseFile = new LicenseFile(this);
					licenseFile.Show();
					licenseFile.Location = this.Location;
				}
				else
				{
					licenseFile.Location = this.Location;
					licenseFile.Show();
				}
			}
		}

		private void Form1_close_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void Form1_help_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("To retrieve the license for your Galtenex application, copy the Hostname and Ethernet Address from the Galtenex License Utility dialog to an email and send it to your local Galtenex Service Department. When you receive your license files, use the Galtenex License Utility dialog to specify the type of license location you wish to use: Network-based \"License Server\" or local machine-based \"License File\". Refer to the Installation instructions for further details.");
		}

		private void TxLicenseMain_Load(object sender, System.EventArgs e)
		{
			host_name_textbox.Text = System.Environment.MachineName;
			ethernet_textbox.Text = GetMACAddress();
			CPU_textBox.Text = GetCPUId();
			// Every identifier box is made read-only; WIBU_textBox is locked here but gets no text
			// in this method.
			host_name_textbox.ReadOnly = true;
			ethernet_textbox.ReadOnly = true;
			CPU_textBox.ReadOnly = true;
			WIBU_textBox.ReadOnly = true;
			// Moves the form from the (5000, 5000) set in InitializeComponent to (350, 200) once
			// loading is done.
			Location = new System.Drawing.Point(350, 200);
		}

		/// <summary>
		/// Asks WMI for every Win32_NetworkAdapterConfiguration and keeps the MacAddress of the
		/// first one, in enumeration order, whose IPEnabled is true; later adapters are only
		/// disposed. Colons are then stripped, so "00:1A:2B:3C:4D:5E" becomes "001A2B3C4D5E", and
		/// with no IP-enabled adapter the result is an empty string.
		/// </summary>
		public string GetMACAddress() 
		{
			System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_NetworkAdapterConfiguration");
			System.Management.ManagementObjectCollection moc = mc.GetInstances();
			String MACAddress = String.Empty;

			foreach(System.Management.ManagementObject mo in moc)
			{
				if (MACAddress == String.Empty)  // only return MAC Address from first card
				{
					if ((bool)mo["IPEnabled"] == true) MACAddress = mo["MacAddress"].ToString();
				}
				mo.Dispose();
			}

			MACAddress = MACAddress.Replace(":","");
			return MACAddress;
		}

		/// <summary>
		/// Returns the ProcessorId of the first Win32_Processor instance WMI yields; on a machine
		/// with several processors the rest are looped over but ignored.
		/// </summary>
		public string GetCPUId()
		{
			string cpuId = string.Empty;
			System.Management.ManagementClass mc  = new System.Management.ManagementClass("Win32_Processor");
			System.Management.ManagementObjectCollection moc = mc.GetInstances();

			foreach (System.Management.ManagementObject mo in moc)
			{
				if (cpuId == string.Empty)
				{
					cpuId = mo.Properties["ProcessorId"].Value.ToString();
				}
			}
			return cpuId;
		}	
	}
}
