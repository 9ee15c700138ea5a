namespace RallaLio
{
    partial class RallaLio_5GC_RequestDialog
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
            this.cmbRequest = new System.Windows.Forms.ComboBox();
            this.lblNasTemplate = new System.Windows.Forms.Label();
            this.cmbNasTemplate = new System.Windows.Forms.ComboBox();
            this.cmbNGAPInitial = new System.Windows.Forms.ComboBox();
            this.lblNGAPInitial = new System.Windows.Forms.Label();
            this.lblUplinkNas = new System.Windows.Forms.Label();
            this.cmbUplinkNas = new System.Windows.Forms.ComboBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(111, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Request";
            this.cmbRequest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRequest.FormattingEnabled = true;
            this.cmbRequest.Location = new System.Drawing.Point(177, 40);
            this.cmbRequest.Name = "cmbRequest";
            this.cmbRequest.Size = new System.Drawing.Size(342, 21);
            this.cmbRequest.TabIndex = 1;
            this.cmbRequest.SelectedIndexChanged += new System.EventHandler(this.cmbRequest_SelectedIndexChanged);
            this.lblNasTemplate.AutoSize = true;
            this.lblNasTemplate.Location = new System.Drawing.Point(128, 73);
            this.lblNasTemplate.Name = "lblNasTemplate";
            this.lblNasTemplate.Size = new System.Drawing.Size(29, 13);
            this.lblNasTemplate.TabIndex = 2;
            this.lblNasTemplate.Text = "NAS";
            this.cmbNasTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNasTemplate.FormattingEnabled = true;
            this.cmbNasTemplate.Location = new System.Drawing.Point(177, 69);
            this.cmbNasTemplate.Name = "cmbNasTemplate";
            this.cmbNasTemplate.Size = new System.Drawing.Size(342, 21);
            this.cmbNasTemplate.TabIndex = 3;
            this.cmbNGAPInitial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbNGAPInitial.FormattingEnabled = true;
            this.cmbNGAPInitial.Location = new System.Drawing.Point(177, 99);
            this.cmbNGAPInitial.Name = "cmbNGAPInitial";
            this.cmbNGAPInitial.Size = new System.Drawing.Size(342, 21);
            this.cmbNGAPInitial.TabIndex = 4;
            this.cmbNGAPInitial.SelectedIndexChanged += new System.EventHandler(this.cmbNGAPInitial_SelectedIndexChanged);
            this.lblNGAPInitial.AutoSize = true;
            this.lblNGAPInitial.Location = new System.Drawing.Point(39, 102);
            this.lblNGAPInitial.Name = "lblNGAPInitial";
            this.lblNGAPInitial.Size = new System.Drawing.Size(122, 13);
            this.lblNGAPInitial.TabIndex = 5;
            this.lblNGAPInitial.Text = "NGAP InitialUEMessage";
            this.lblUplinkNas.AutoSize = true;
            this.lblUplinkNas.Location = new System.Drawing.Point(27, 131);
            this.lblUplinkNas.Name = "lblUplinkNas";
            this.lblUplinkNas.Size = new System.Drawing.Size(134, 13);
            this.lblUplinkNas.TabIndex = 6;
            this.lblUplinkNas.Text = "NGAP UplinkNasTransport";
            this.cmbUplinkNas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUplinkNas.FormattingEnabled = true;
            this.cmbUplinkNas.Location = new System.Drawing.Point(177, 128);
            this.cmbUplinkNas.Name = "cmbUplinkNas";
            this.cmbUplinkNas.Size = new System.Drawing.Size(342, 21);
            this.cmbUplinkNas.TabIndex = 7;
            this.btnSend.Location = new System.Drawing.Point(177, 166);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(75, 23);
            this.btnSend.TabIndex = 8;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(258, 166);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(603, 255);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.cmbUplinkNas);
            this.Controls.Add(this.lblUplinkNas);
            this.Controls.Add(this.lblNGAPInitial);
            this.Controls.Add(this.cmbNGAPInitial);
            this.Controls.Add(this.cmbNasTemplate);
            this.Controls.Add(this.lblNasTemplate);
            this.Controls.Add(this.cmbRequest);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "RallaLio_5GC_RequestDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Run Test Case";
            this.Load += new System.EventHandler(this.RallaLio_5GC_RequestDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbRequest;
        private System.Windows.Forms.Label lblNasTemplate;
        private System.Windows.Forms.ComboBox cmbNasTemplate;
        private System.Windows.Forms.ComboBox cmbNGAPInitial;
        private System.Windows.Forms.Label lblNGAPInitial;
        private System.Windows.Forms.Label lblUplinkNas;
        private System.Windows.Forms.ComboBox cmbUplinkNas;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnCancel;
    }
}
