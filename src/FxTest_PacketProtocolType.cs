/*
 * Presents a dialog where the user picks an IP protocol number from a drop-down list and sends it
 * as a command request for the assigned simulated UE. Callers set oFxTestUEs and SimulatedUE
 * before showing the form; Send passes both to send_command_request and then closes. A socket
 * response also closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FxTest
{
    public class FxTest_PacketProtocolType : Form, IFxSocketResponseHandler
    {
        public TemplateListResponse LTemplateListResponse;
        public FxTestSUPITable oFxTestSUPITable;
        public FxTestUEs oFxTestUEs;
        public FxTestSocket FxSocket;
        private Button btnSend;
        private Button btnCancel;
        private Label label1;
        private ComboBox cmbProtocolType;
        public UEInfo SelectedUEInfo { get; set; }
        public SimulatedUE SimulatedUE { get; set; }

        public uint CommandCode { get; set; }
        public uint FxTEApplicationType { get; set; }
        public uint FxTEApplicationTypeSubType { get; set; }

        public void OnFxSocketResponse(Control control, uint MessageType, object o)
        {
            // Invoke runs Close on the thread that owns control, as a form must be closed on its
            // UI thread.
            control.Invoke(new MethodInvoker(() =>
            {
                Close();
            }));
        }

        private IContainer components = null;

        public FxTest_PacketProtocolType()
        {
            InitializeComponent();

            FxTestApplication.FormTheme(this);
        }

        private void FxTest_PacketProtocolType_Load(object sender, EventArgs e)
        {
            // Preselecting the first entry means Send has a value to parse even if the user never
            // opens the list.
            cmbProtocolType.SelectedIndex = 0;
        }

        private void cmbProtocolType_SelectedIndexChanged(object sender, EventArgs e)
        {             
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cmbProtocolType.Text))
                return;

            // Only the numeric prefix is used: "43-IPv6-Route" splits into "43", "IPv6", "Route",
            // and Convert.ToUInt32("43") yields 43.
            string[] parsedTypes = cmbProtocolType.Text.Split('-');

            if (parsedTypes.Length == 0)
                return;

            oFxTestUEs.send_command_request(this.SimulatedUE, 1521u, Convert.ToUInt32(parsedTypes[0]));
            Close();
        }      

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnSend = new Button();
            this.btnCancel = new Button();
            this.label1 = new Label();
            this.cmbProtocolType = new ComboBox();
            this.SuspendLayout();
            // 
            // btnSend
            // 
            this.btnSend.Location = new Point(177, 96);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(75, 23);
            this.btnSend.TabIndex = 2;
            this.btnSend.Text = "Send";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new EventHandler(this.btnSend_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(258, 96);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(80, 51);
            this.label1.Name = "label1";
            this.label1.Size = new Size(73, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Protocol Type";
            // 
            // cmbProtocolType
            // 
            this.cmbProtocolType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbProtocolType.FormattingEnabled = true;
            this.cmbProtocolType.Items.AddRange(new object[] {
            "0-HOPOPT",
            "1-ICMP",
            "2-IGMP",
            "3-GGP",
            "4-IPv4",
            "5-ST",
            "7-CBT",
            "8-EGP",
            "9-IGP",
            "10-BBN_RCC_MON",
            "11-NVP_II",
            "12-PUP",
            "13-ARGUS",
            "14-EMCON",
            "15-XNET",
            "16-CHAOS",
            "18-MUX",
            "19-DCN_MEAS",
            "20-HMP",
            "21-PRM",
            "22-XNS_IDP",
            "23-TRUNK_1",
            "24-TRUNK_2",
            "25-LEAF_1",
            "26-LEAF_2",
            "27-RDP",
            "28-IRTP",
            "29-ISO_TP4",
            "30-NETBLT",
            "31-MFE_NSP",
            "32-MERIT_INP",
            "33-DCCP",
            "34-3PC",
            "35-IDPR",
            "36-XTP",
            "37-DDP",
            "38-IDPR_CMTP",
            "39-TP++",
            "40-IL",
            "41-IPv6",
            "42-SDRP",
            "43-IPv6-Route",
            "44-IPv6-Frag",
            "45-IDRP",
            "46-RSVP",
            "47-GRE",
            "48-DSR",
            "49-BNA",
            "50-ESP",
            "51-AH",
            "52-I_NLSP",
            "53-SWIPE",
            "54-NARP",
            "55-Min_IPv4",
            "56-TLSP",
            "57-SKIP",
            "58-IPv6_ICMP",
            "59-IPv6_NoNxt",
            "60-IPv6_Opts",
            "61-any_host",
            "62-CFTP",
            "63-any_local",
            "64-SAT_EXPAK",
            "65-KRYPTOLAN",
            "66-RVD",
            "67-IPPC",
            "68-any_distributed",
            "69-SAT_MON",
            "70-VISA",
            "71-IPCV",
            "72-CPNX",
            "73-CPHB",
            "74-WSN",
            "75-PVP",
            "76-BR_SAT_MON",
            "77-SUN_ND",
            "78-WB_MON",
            "79-WB_EXPAK",
            "80-ISO_IP",
            "81-VMTP",
            "82-SECURE_VMTP",
            "83-VINES",
            "84-IPTM",
            "85-NSFNET_IGP",
            "86-DGP",
            "87-TCF",
            "88-EIGRP",
            "89-OSPFIGP",
            "90-Sprite_RPC",
            "91-LARP",
            "92-MTP",
            "93-AX.25",
            "94-IPIP",
            "95-MICP",
            "96-SCC_SP",
            "97-ETHERIP",
            "98-ENCAP",
            "99-any_private",
            "100-GMTP",
            "101-IFMP",
            "102-PNNI",
            "103-PIM",
            "104-ARIS",
            "105-SCPS",
            "106-QNX",
            "107-A/N",
            "108-IPComp",
            "109-SNP",
            "110-Compaq_Peer",
            "111-IPX_in_IP",
            "112-VRRP",
            "113-PGM",
            "114-any_0_hop",
            "115-L2TP",
            "116-DDX",
            "117-IATP",
            "118-STP",
            "119-SRP",
            "120-UTI",
            "121-SMP",
            "122-SM",
            "123-PTP",
            "124-ISIS",
            "125-FIRE",
            "126-CRTP",
            "127-CRUDP",
            "128-SSCOPMCE",
            "129-IPLT",
            "130-SPS",
            "131-PIPE",
            "132-SCTP",
            "133-FC",
            "134-RSVP_E2E_IGNORE",
            "135-Mobility-Header",
            "136-UDPLite",
            "137-MPLS_in_IP",
            "138-manet",
            "139-HIP",
            "140-Shim6",
            "141-WESP",
            "142-ROHC",
            "143-Ethernet",
            "144-AGGFRAG",
            "145-NSH"});
            this.cmbProtocolType.Location = new Point(177, 48);
            this.cmbProtocolType.Name = "cmbProtocolType";
            this.cmbProtocolType.Size = new Size(185, 21);
            this.cmbProtocolType.TabIndex = 1;
            // 
            // FxTest_PacketProtocolType
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(482, 185);
            this.Controls.Add(this.cmbProtocolType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSend);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FxTest_PacketProtocolType";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Send Packet Request";
            this.Load += new EventHandler(this.FxTest_PacketProtocolType_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
