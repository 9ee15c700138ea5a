namespace FxTest
{
    partial class FxTest_PFCPSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtSEID = new System.Windows.Forms.TextBox();
            this.lblIPv4CIDR = new System.Windows.Forms.Label();
            this.txtIPv4CIDR = new System.Windows.Forms.TextBox();
            this.txtIPv4Prefix = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTEID = new System.Windows.Forms.TextBox();
            this.lblIPv6CIDR = new System.Windows.Forms.Label();
            this.txtIPv6CIDR = new System.Windows.Forms.TextBox();
            this.txtIPv6Prefix = new System.Windows.Forms.TextBox();
            this.cmbSessionType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtInternetServer1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtInternetServer2 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtInternetServer3 = new System.Windows.Forms.TextBox();
            this.chkSMROnReportRequest = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtInitialVolume = new System.Windows.Forms.TextBox();
            this.txtUpdateVolume = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbQCI = new System.Windows.Forms.ComboBox();
            this.chkSEMonSER = new System.Windows.Forms.CheckBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtSDFFilterIP = new System.Windows.Forms.TextBox();
            this.txtSDFFilterUEPort = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txtSDFFilterPort = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(76, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "SEID";
            // 
            // txtSEID
            // 
            this.txtSEID.Location = new System.Drawing.Point(196, 60);
            this.txtSEID.Name = "txtSEID";
            this.txtSEID.Size = new System.Drawing.Size(168, 20);
            this.txtSEID.TabIndex = 1;
            this.txtSEID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSEID_KeyPress);
            // 
            // lblIPv4CIDR
            // 
            this.lblIPv4CIDR.AutoSize = true;
            this.lblIPv4CIDR.Location = new System.Drawing.Point(76, 128);
            this.lblIPv4CIDR.Name = "lblIPv4CIDR";
            this.lblIPv4CIDR.Size = new System.Drawing.Size(58, 13);
            this.lblIPv4CIDR.TabIndex = 2;
            this.lblIPv4CIDR.Text = "IPv4 CIDR";
            // 
            // txtIPv4CIDR
            // 
            this.txtIPv4CIDR.Location = new System.Drawing.Point(196, 125);
            this.txtIPv4CIDR.Name = "txtIPv4CIDR";
            this.txtIPv4CIDR.Size = new System.Drawing.Size(168, 20);
            this.txtIPv4CIDR.TabIndex = 5;
            // 
            // txtIPv4Prefix
            // 
            this.txtIPv4Prefix.Location = new System.Drawing.Point(367, 125);
            this.txtIPv4Prefix.MaxLength = 2;
            this.txtIPv4Prefix.Name = "txtIPv4Prefix";
            this.txtIPv4Prefix.Size = new System.Drawing.Size(32, 20);
            this.txtIPv4Prefix.TabIndex = 6;
            this.txtIPv4Prefix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPv4Prefix_KeyPress);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(76, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "TEID";
            // 
            // txtTEID
            // 
            this.txtTEID.Location = new System.Drawing.Point(196, 82);
            this.txtTEID.Name = "txtTEID";
            this.txtTEID.Size = new System.Drawing.Size(168, 20);
            this.txtTEID.TabIndex = 2;
            this.txtTEID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTEID_KeyPress);
            // 
            // lblIPv6CIDR
            // 
            this.lblIPv6CIDR.AutoSize = true;
            this.lblIPv6CIDR.Location = new System.Drawing.Point(76, 106);
            this.lblIPv6CIDR.Name = "lblIPv6CIDR";
            this.lblIPv6CIDR.Size = new System.Drawing.Size(58, 13);
            this.lblIPv6CIDR.TabIndex = 8;
            this.lblIPv6CIDR.Text = "IPv6 CIDR";
            // 
            // txtIPv6CIDR
            // 
            this.txtIPv6CIDR.Location = new System.Drawing.Point(196, 103);
            this.txtIPv6CIDR.Name = "txtIPv6CIDR";
            this.txtIPv6CIDR.Size = new System.Drawing.Size(168, 20);
            this.txtIPv6CIDR.TabIndex = 3;
            // 
            // txtIPv6Prefix
            // 
            this.txtIPv6Prefix.Location = new System.Drawing.Point(367, 103);
            this.txtIPv6Prefix.MaxLength = 3;
            this.txtIPv6Prefix.Name = "txtIPv6Prefix";
            this.txtIPv6Prefix.Size = new System.Drawing.Size(32, 20);
            this.txtIPv6Prefix.TabIndex = 4;
            this.txtIPv6Prefix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIPv6Prefix_KeyPress);
            // 
            // cmbSessionType
            // 
            this.cmbSessionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSessionType.FormattingEnabled = true;
            this.cmbSessionType.Items.AddRange(new object[] {
            "IPv4",
            "IPv6",
            "IPv4v6"});
            this.cmbSessionType.Location = new System.Drawing.Point(196, 148);
            this.cmbSessionType.Name = "cmbSessionType";
            this.cmbSessionType.Size = new System.Drawing.Size(168, 21);
            this.cmbSessionType.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(76, 151);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Session Type";
            // 
            // txtInternetServer1
            // 
            this.txtInternetServer1.Location = new System.Drawing.Point(196, 172);
            this.txtInternetServer1.Name = "txtInternetServer1";
            this.txtInternetServer1.Size = new System.Drawing.Size(168, 20);
            this.txtInternetServer1.TabIndex = 13;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(76, 172);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "IS 1";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(76, 196);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(26, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "IS 2";
            // 
            // txtInternetServer2
            // 
            this.txtInternetServer2.Location = new System.Drawing.Point(196, 195);
            this.txtInternetServer2.Name = "txtInternetServer2";
            this.txtInternetServer2.Size = new System.Drawing.Size(168, 20);
            this.txtInternetServer2.TabIndex = 16;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(76, 222);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(26, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "IS 3";
            // 
            // txtInternetServer3
            // 
            this.txtInternetServer3.Location = new System.Drawing.Point(196, 219);
            this.txtInternetServer3.Name = "txtInternetServer3";
            this.txtInternetServer3.Size = new System.Drawing.Size(168, 20);
            this.txtInternetServer3.TabIndex = 18;
            // 
            // chkSMROnReportRequest
            // 
            this.chkSMROnReportRequest.AutoSize = true;
            this.chkSMROnReportRequest.Location = new System.Drawing.Point(196, 400);
            this.chkSMROnReportRequest.Name = "chkSMROnReportRequest";
            this.chkSMROnReportRequest.Size = new System.Drawing.Size(171, 17);
            this.chkSMROnReportRequest.TabIndex = 25;
            this.chkSMROnReportRequest.Text = "Send SMR on Report Request";
            this.chkSMROnReportRequest.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(76, 249);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(67, 13);
            this.label8.TabIndex = 20;
            this.label8.Text = "Inital Volume";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(76, 271);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(80, 13);
            this.label9.TabIndex = 21;
            this.label9.Text = "Update Volume";
            // 
            // txtInitialVolume
            // 
            this.txtInitialVolume.Location = new System.Drawing.Point(196, 244);
            this.txtInitialVolume.Name = "txtInitialVolume";
            this.txtInitialVolume.Size = new System.Drawing.Size(168, 20);
            this.txtInitialVolume.TabIndex = 19;
            // 
            // txtUpdateVolume
            // 
            this.txtUpdateVolume.Location = new System.Drawing.Point(196, 268);
            this.txtUpdateVolume.Name = "txtUpdateVolume";
            this.txtUpdateVolume.Size = new System.Drawing.Size(168, 20);
            this.txtUpdateVolume.TabIndex = 20;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(77, 297);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(25, 13);
            this.label10.TabIndex = 24;
            this.label10.Text = "QCI";
            // 
            // cmbQCI
            // 
            this.cmbQCI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQCI.FormattingEnabled = true;
            this.cmbQCI.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cmbQCI.Location = new System.Drawing.Point(196, 294);
            this.cmbQCI.Name = "cmbQCI";
            this.cmbQCI.Size = new System.Drawing.Size(168, 21);
            this.cmbQCI.TabIndex = 21;
            // 
            // chkSEMonSER
            // 
            this.chkSEMonSER.AutoSize = true;
            this.chkSEMonSER.Location = new System.Drawing.Point(196, 424);
            this.chkSEMonSER.Name = "chkSEMonSER";
            this.chkSEMonSER.Size = new System.Drawing.Size(161, 17);
            this.chkSEMonSER.TabIndex = 26;
            this.chkSEMonSER.Text = "Send SMR on SE Response";
            this.chkSEMonSER.UseVisualStyleBackColor = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(76, 322);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 13);
            this.label11.TabIndex = 25;
            this.label11.Text = "SDFFIlter IP";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(76, 347);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(90, 13);
            this.label12.TabIndex = 26;
            this.label12.Text = "SDFFilter UE Port";
            // 
            // txtSDFFilterIP
            // 
            this.txtSDFFilterIP.Location = new System.Drawing.Point(196, 319);
            this.txtSDFFilterIP.Name = "txtSDFFilterIP";
            this.txtSDFFilterIP.Size = new System.Drawing.Size(168, 20);
            this.txtSDFFilterIP.TabIndex = 22;
            // 
            // txtSDFFilterUEPort
            // 
            this.txtSDFFilterUEPort.Location = new System.Drawing.Point(196, 343);
            this.txtSDFFilterUEPort.MaxLength = 5;
            this.txtSDFFilterUEPort.Name = "txtSDFFilterUEPort";
            this.txtSDFFilterUEPort.Size = new System.Drawing.Size(168, 20);
            this.txtSDFFilterUEPort.TabIndex = 23;
            this.txtSDFFilterUEPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSDFFilterUEPort_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(76, 374);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(75, 13);
            this.label13.TabIndex = 29;
            this.label13.Text = "SDF Filter Port";
            // 
            // txtSDFFilterPort
            // 
            this.txtSDFFilterPort.Location = new System.Drawing.Point(196, 367);
            this.txtSDFFilterPort.MaxLength = 5;
            this.txtSDFFilterPort.Name = "txtSDFFilterPort";
            this.txtSDFFilterPort.Size = new System.Drawing.Size(168, 20);
            this.txtSDFFilterPort.TabIndex = 24;
            this.txtSDFFilterPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSDFFilterPort_KeyPress);
            // 
            // FxTest_PFCPSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtSDFFilterPort);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtSDFFilterUEPort);
            this.Controls.Add(this.txtSDFFilterIP);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.chkSEMonSER);
            this.Controls.Add(this.cmbQCI);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtUpdateVolume);
            this.Controls.Add(this.txtInitialVolume);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.chkSMROnReportRequest);
            this.Controls.Add(this.txtInternetServer3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtInternetServer2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtInternetServer1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbSessionType);
            this.Controls.Add(this.txtIPv6Prefix);
            this.Controls.Add(this.txtIPv6CIDR);
            this.Controls.Add(this.lblIPv6CIDR);
            this.Controls.Add(this.txtTEID);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtIPv4Prefix);
            this.Controls.Add(this.txtIPv4CIDR);
            this.Controls.Add(this.lblIPv4CIDR);
            this.Controls.Add(this.txtSEID);
            this.Controls.Add(this.label1);
            this.Name = "FxTest_PFCPSettings";
            this.Size = new System.Drawing.Size(477, 484);
            this.Load += new System.EventHandler(this.FxTest_PFCPSettings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSEID;
        private System.Windows.Forms.Label lblIPv4CIDR;
        private System.Windows.Forms.TextBox txtIPv4CIDR;
        private System.Windows.Forms.TextBox txtIPv4Prefix;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTEID;
        private System.Windows.Forms.Label lblIPv6CIDR;
        private System.Windows.Forms.TextBox txtIPv6CIDR;
        private System.Windows.Forms.TextBox txtIPv6Prefix;
        private System.Windows.Forms.ComboBox cmbSessionType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtInternetServer1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtInternetServer2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtInternetServer3;
        private System.Windows.Forms.CheckBox chkSMROnReportRequest;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtInitialVolume;
        private System.Windows.Forms.TextBox txtUpdateVolume;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cmbQCI;
        private System.Windows.Forms.CheckBox chkSEMonSER;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtSDFFilterIP;
        private System.Windows.Forms.TextBox txtSDFFilterUEPort;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtSDFFilterPort;
    }
}
