namespace TxLicenseManager {
    partial class LicenseFile {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseFile));
            this.label1 = new System.Windows.Forms.Label();
            this.Current_dir_radioButton = new System.Windows.Forms.RadioButton();
            this.Choose_dir_radioButton = new System.Windows.Forms.RadioButton();
            this.Current_dir_textBox = new System.Windows.Forms.TextBox();
            this.Choose_dir_textBox = new System.Windows.Forms.TextBox();
            this.LicenseFile_browse2 = new System.Windows.Forms.Button();
            this.LicenseFile_finish = new System.Windows.Forms.Button();
            this.LicenseFile_back = new System.Windows.Forms.Button();
            this.LicenseFile_cancel = new System.Windows.Forms.Button();
            this.LicenseFile_browse1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(268, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Please select the directory that contains the license file.";
            // 
            // Current_dir_radioButton
            // 
            this.Current_dir_radioButton.AutoSize = true;
            this.Current_dir_radioButton.Location = new System.Drawing.Point(13, 50);
            this.Current_dir_radioButton.Name = "Current_dir_radioButton";
            this.Current_dir_radioButton.Size = new System.Drawing.Size(141, 17);
            this.Current_dir_radioButton.TabIndex = 1;
            this.Current_dir_radioButton.TabStop = true;
            this.Current_dir_radioButton.Text = "C&urrent license directory:";
            this.Current_dir_radioButton.UseVisualStyleBackColor = true;
            this.Current_dir_radioButton.CheckedChanged += new System.EventHandler(this.Current_dir_radioButton_CheckedChanged);
            // 
            // Choose_dir_radioButton
            // 
            this.Choose_dir_radioButton.AutoSize = true;
            this.Choose_dir_radioButton.Location = new System.Drawing.Point(13, 125);
            this.Choose_dir_radioButton.Name = "Choose_dir_radioButton";
            this.Choose_dir_radioButton.Size = new System.Drawing.Size(184, 17);
            this.Choose_dir_radioButton.TabIndex = 4;
            this.Choose_dir_radioButton.TabStop = true;
            this.Choose_dir_radioButton.Text = "C&hoose different license directory:";
            this.Choose_dir_radioButton.UseVisualStyleBackColor = true;
            this.Choose_dir_radioButton.CheckedChanged += new System.EventHandler(this.Choose_dir_radioButton_CheckedChanged);
            // 
            // Current_dir_textBox
            // 
            this.Current_dir_textBox.Location = new System.Drawing.Point(25, 73);
            this.Current_dir_textBox.Name = "Current_dir_textBox";
            this.Current_dir_textBox.Size = new System.Drawing.Size(240, 20);
            this.Current_dir_textBox.TabIndex = 2;
            this.Current_dir_textBox.TextChanged += new System.EventHandler(this.Current_dir_textBox_TextChanged);
            // 
            // Choose_dir_textBox
            // 
            this.Choose_dir_textBox.Location = new System.Drawing.Point(25, 148);
            this.Choose_dir_textBox.Name = "Choose_dir_textBox";
            this.Choose_dir_textBox.Size = new System.Drawing.Size(240, 20);
            this.Choose_dir_textBox.TabIndex = 5;
            this.Choose_dir_textBox.TextChanged += new System.EventHandler(this.Choose_dir_textBox_TextChanged);
            // 
            // LicenseFile_browse2
            // 
            this.LicenseFile_browse2.Location = new System.Drawing.Point(200, 174);
            this.LicenseFile_browse2.Name = "LicenseFile_browse2";
            this.LicenseFile_browse2.Size = new System.Drawing.Size(70, 25);
            this.LicenseFile_browse2.TabIndex = 6;
            this.LicenseFile_browse2.Text = "B&rowse...";
            this.LicenseFile_browse2.UseVisualStyleBackColor = true;
            this.LicenseFile_browse2.Click += new System.EventHandler(this.LicenseFile_browse2_Click);
            // 
            // LicenseFile_finish
            // 
            this.LicenseFile_finish.Location = new System.Drawing.Point(210, 240);
            this.LicenseFile_finish.Name = "LicenseFile_finish";
            this.LicenseFile_finish.Size = new System.Drawing.Size(70, 25);
            this.LicenseFile_finish.TabIndex = 7;
            this.LicenseFile_finish.Text = "&Finish";
            this.LicenseFile_finish.UseVisualStyleBackColor = true;
            this.LicenseFile_finish.Click += new System.EventHandler(this.LicenseFile_finish_Click);
            // 
            // LicenseFile_back
            // 
            this.LicenseFile_back.Location = new System.Drawing.Point(130, 240);
            this.LicenseFile_back.Name = "LicenseFile_back";
            this.LicenseFile_back.Size = new System.Drawing.Size(70, 25);
            this.LicenseFile_back.TabIndex = 8;
            this.LicenseFile_back.Text = "<&Back";
            this.LicenseFile_back.UseVisualStyleBackColor = true;
            this.LicenseFile_back.Click += new System.EventHandler(this.LicenseFile_back_Click);
            // 
            // LicenseFile_cancel
            // 
            this.LicenseFile_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.LicenseFile_cancel.Location = new System.Drawing.Point(10, 240);
            this.LicenseFile_cancel.Name = "LicenseFile_cancel";
            this.LicenseFile_cancel.Size = new System.Drawing.Size(70, 25);
            this.LicenseFile_cancel.TabIndex = 9;
            this.LicenseFile_cancel.Text = "&Cancel";
            this.LicenseFile_cancel.UseVisualStyleBackColor = true;
            this.LicenseFile_cancel.Click += new System.EventHandler(this.LicenseFile_cancel_Click);
            // 
            // LicenseFile_browse1
            // 
            this.LicenseFile_browse1.Location = new System.Drawing.Point(200, 99);
            this.LicenseFile_browse1.Name = "LicenseFile_browse1";
            this.LicenseFile_browse1.Size = new System.Drawing.Size(70, 25);
            this.LicenseFile_browse1.TabIndex = 3;
            this.LicenseFile_browse1.Text = "B&rowse...";
            this.LicenseFile_browse1.UseVisualStyleBackColor = true;
            this.LicenseFile_browse1.Click += new System.EventHandler(this.LicenseFile_browse1_Click);
            // 
            // LicenseFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.LicenseFile_browse1);
            this.Controls.Add(this.LicenseFile_cancel);
            this.Controls.Add(this.LicenseFile_back);
            this.Controls.Add(this.LicenseFile_finish);
            this.Controls.Add(this.LicenseFile_browse2);
            this.Controls.Add(this.Choose_dir_textBox);
            this.Controls.Add(this.Current_dir_textBox);
            this.Controls.Add(this.Choose_dir_radioButton);
            this.Controls.Add(this.Current_dir_radioButton);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "LicenseFile";
            this.Text = "Galtenex License Utility";
            this.Load += new System.EventHandler(this.LicenseFile_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LicenseFile_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private TxLicenseMain txLicenseMain;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton Current_dir_radioButton;
        private System.Windows.Forms.RadioButton Choose_dir_radioButton;
        private System.Windows.Forms.TextBox Current_dir_textBox;
        private System.Windows.Forms.TextBox Choose_dir_textBox;
        private System.Windows.Forms.Button LicenseFile_browse2;
        private System.Windows.Forms.Button LicenseFile_finish;
        private System.Windows.Forms.Button LicenseFile_back;
        private System.Windows.Forms.Button LicenseFile_cancel;
        private System.Windows.Forms.Button LicenseFile_browse1;
    }
}
