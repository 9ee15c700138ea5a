using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FxTest
{
    /// <summary>
    /// The simulated UEs of one application type (and subtype for HSS and AAA), with the columns
    /// that fit the type; runs test requests and packet commands for the selected UE.
    /// </summary>
    public class FxTestUEs : UserControl, IFxSocketResponseHandler
    {
        /// <summary>
        /// Each array lists SimulatedUE property names, used as both binding and header.
        /// cmbType_SelectedIndexChanged picks one by application type.
        /// </summary>
        private static readonly string[] UPFColumns = { "IMSI", "Data1", "Data2", "Data3", "Data4", "Data5", "PFCPSeid", "PFCPUPFSeid", "PFCPAccessTeid", "PFCPUeIP", "PFCPUPFTeid", "PFCPPktsSent", "PFCPPktsRecv", "PFCPBytesSent", "PFCPBytesRecv" };
        private static readonly string[] PGWColumns = { "IMSI", "SGWTeid", "PGWTeid", "SessionId_1", "Status_1", "UEIP_1", "UPF_IP_1", "UPFTEID_1", "RANIP_1", "RANTEID_1", "SessionId_2", "Status_2", "UEIP_2", "UPFTEID_2", "RANIP_2", "RANTEID_2" };
        private static readonly string[] MMEColumns = { "IMSI", "UEStatus", "MME_GUTI", "MME_EPSBearerID_1", "MME_UE_IP_1", "MME_SGW_U_IP_1", "MME_SGW_U_TEID", "MME_ENB_IPv4_1", "MME_ENB_TEID_1" };
        private static readonly string[] FourGEIRColumns = { "IMSI", "Data1", "CommandCode", "RequestNo", "RequestType", "ResultCode" };
        private static readonly string[] OtherColumns = { "IMSI", "CommandCode", "RequestNo", "RequestType", "ResultCode" };

        /// <summary>
        /// Replaces lists that a constructor fills (MMEUEInfo's two bearers) instead of appending.
        /// </summary>
        private static readonly JsonSerializer DataObjSerializer = JsonSerializer.Create(new JsonSerializerSettings() { ObjectCreationHandling = ObjectCreationHandling.Replace });

        /// <summary>
        /// Cut from enum names for display. Example: SPECIFICATION_INTERFACE_HSS_S6D shows as
        /// "HSS_S6D" after 24 characters.
        /// </summary>
        private const string PREFIX = "SPECIFICATION_INTERFACE_";

        public FxTestSocket FxSocket { get; set; }

        public List<SimulatedUE> SimulatedUEList = new List<SimulatedUE>();

        private FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
        private ComboBox cmbType = new ComboBox();
        private ComboBox cmbSubType = new ComboBox();
        private Button btnRefresh = new Button();
        private Button btnRunTestCase = new Button();
        private Button btnSendPacket = new Button();
        private DataGridView dataGridView1 = new DataGridView();

        public FxTestUEs()
        {
            cmbType.Name = "cmbType";
            cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbType.Width = 180;
            // Item positions follow Enum.GetValues; ApplicationType maps a position back through
            // the same array.
            foreach (TransactionTypes type in Enum.GetValues(typeof(TransactionTypes)))
            {
                cmbType.Items.Add(type.ToString().Substring(PREFIX.Length));
            }
            cmbType.SelectedIndexChanged += new EventHandler(cmbType_SelectedIndexChanged);
            cmbSubType.Name = "cmbSubType";
            cmbSubType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbSubType.Width = 260;

            btnRefresh.Text = "Refresh";
            btnRefresh.Click += delegate { RefreshList(); };
            btnRunTestCase.Text = "Run Test Case";
            btnRunTestCase.Width = 110;
            btnRunTestCase.Click += new EventHandler(btnRunTestCase_Click);
            btnSendPacket.Text = "Send Packet";
            btnSendPacket.Width = 100;
            btnSendPacket.Click += new EventHandler(btnSendPacket_Click);

            pnlButtons.Dock = DockStyle.Top;
            pnlButtons.Height = 32;
            pnlButtons.Controls.AddRange(new Control[] { cmbType, cmbSubType, btnRefresh, btnRunTestCase, btnSendPacket });

            dataGridView1.Name = "dataGridView1";
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.ReadOnly = true;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.MultiSelect = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            FxTestApplication.ColorThemeDataGridView(dataGridView1);

            Controls.Add(dataGridView1);
            Controls.Add(pnlButtons);
            FxTestApplication.ControlTheme(pnlButtons);
            // This is set after the handler is attached, so the first type's columns are built
            // here.
            cmbType.SelectedIndex = 0;
        }

        public uint ApplicationType
        {
            get { return (uint)Enum.GetValues(typeof(TransactionTypes)).GetValue(cmbType.SelectedIndex); }
            // A value outside TransactionTypes gives index -1, which clears the selection.
            set { cmbType.SelectedIndex = Array.IndexOf(Enum.GetValues(typeof(TransactionTypes)), (TransactionTypes)value); }
        }

        /// <summary>
        /// The selected subtype for HSS and AAA, 0 for the other types.
        /// </summary>
        public uint SubType
        {
            // The item position is added to the first subtype of the range. Example: the third
            // item gives SubTypeBase() + 2.
            get { return cmbSubType.Items.Count > 0 ? (uint)cmbSubType.SelectedIndex + SubTypeBase() : 0; }
        }

        private uint SubTypeBase()
        {
            // Each type's subtypes form one consecutive range of Gx_Subtypes, and this is its
            // first value.
            return ApplicationType == (uint)TransactionTypes.SPECIFICATION_INTERFACE_AAA_SWa ?
                (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_WiFi_WPA_Authentication : (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_S6D_Roaming;
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbSubType.Items.Clear();
            if (ApplicationType == (uint)TransactionTypes.SPECIFICATION_INTERFACE_HSS_S6D || ApplicationType == (uint)TransactionTypes.SPECIFICATION_INTERFACE_AAA_SWa)
            {
                // The range is inclusive. For AAA the first and last are the same value, so one
                // item is listed.
                uint last = ApplicationType == (uint)TransactionTypes.SPECIFICATION_INTERFACE_HSS_S6D ?
                    (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_HSS_HTTP : (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_WiFi_WPA_Authentication;
                for (uint subType = SubTypeBase(); subType <= last; subType++)
                {
                    cmbSubType.Items.Add(((Gx_Subtypes)subType).ToString().Substring(PREFIX.Length));
                }
                // The first subtype is selected so SubType never adds -1.
                cmbSubType.SelectedIndex = 0;
            }
            cmbSubType.Visible = cmbSubType.Items.Count > 0;

            string[] columns = OtherColumns;
            // The TransactionTypes value is read as an FxTestApplicationType. Types not listed get
            // OtherColumns.
            switch ((FxTestApplicationType)ApplicationType)
            {
                case FxTestApplicationType.UPF: columns = UPFColumns; break;
                case FxTestApplicationType.PGW:
                case FxTestApplicationType.GGSN: columns = PGWColumns; break;
                case FxTestApplicationType.MME: columns = MMEColumns; break;
                case FxTestApplicationType.FourGEIR: columns = FourGEIRColumns; break;
            }
            // The old list is unbound before its columns go. The grid stays empty until the next
            // Refresh.
            dataGridView1.DataSource = null;
            dataGridView1.Columns.Clear();
            foreach (string column in columns)
            {
                dataGridView1.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = column, HeaderText = column });
            }
        }

        public void RefreshList()
        {
            SimulatedUERequest oSimulatedUERequest = new SimulatedUERequest()
            {
                ApplicationType = ApplicationType,
                MSINEnd = UInt64.MaxValue,
                Filter1 = SubType
            };
            UInt32 sequence = 0;
            FxSocket.SendRequest(this, MessageTypes.SIMULATED_UE_REQUEST, oSimulatedUERequest, ref sequence);
        }

        private SimulatedUE SelectedUE()
        {
            // A row counts only when it is bound to a SimulatedUE; otherwise this gives null.
            return dataGridView1.CurrentRow == null ? null : dataGridView1.CurrentRow.DataBoundItem as SimulatedUE;
        }

        private void btnRunTestCase_Click(object sender, EventArgs e)
        {
            SimulatedUE ue = SelectedUE();
            if (ue == null)
                return;
            new RallaLio.RallaLio_5GC_RequestDialog()
            {
                oRallaLioUEs = this,
                SimulatedUE = ue,
                FxTEApplicationType = ApplicationType,
                FxTEApplicationTypeSubType = SubType,
                FxSocket = FxSocket
            }.ShowDialog(this);
        }

        private void btnSendPacket_Click(object sender, EventArgs e)
        {
            SimulatedUE ue = SelectedUE();
            if (ue == null)
                return;
            new FxTest_PacketProtocolType() { oFxTestUEs = this, SimulatedUE = ue, FxSocket = FxSocket }.ShowDialog(this);
        }

        public void Send_RequestByTemplateRequest(UInt32 applicationType, string imsi, UInt32 request, UInt32 nasTemplate, UInt32 commandOrNgap, UInt32 subtypeOrUplink)
        {
            RequestByTemplateRequest oRequest = new RequestByTemplateRequest()
            {
                ApplicationType = applicationType,
                IMSI = imsi,
                Request = request,
                NasTemplate = nasTemplate,
                NGAPInitialOrCommandCode = commandOrNgap,
                UplinkNasOrSubType = subtypeOrUplink
            };
            UInt32 sequence = 0;
            FxSocket.SendRequest(this, MessageTypes.TEST_REQUEST, oRequest, ref sequence);
        }

        public void send_command_request(SimulatedUE ue, UInt32 commandCode, UInt32 value)
        {
            CommandRequest oCommandRequest = new CommandRequest()
            {
                ApplicationType = (uint)ue.ApplicationType,
                IMSI = ue.IMSI,
                CommandCode = commandCode,
                Value = value
            };
            UInt32 sequence = 0;
            FxSocket.SendRequest(this, MessageTypes.COMMAND_REQUEST, oCommandRequest, ref sequence);
        }

        /// <summary>
        /// DataObj arrives as JSON; the getters cast it to the class of the UE's type.
        /// </summary>
        public static void ReadDataObj(SimulatedUE ue)
        {
            // Only a JObject is converted. A null or already typed DataObj is left as is, so a
            // second call changes nothing.
            JObject data = ue.DataObj as JObject;
            if (data == null)
                return;
            // Other types keep the JObject.
            switch (ue.ApplicationType)
            {
                case FxTestApplicationType.MME:
                    ue.DataObj = data.ToObject<MMEUEInfo>(DataObjSerializer);
                    break;
                case FxTestApplicationType.UPF:
                    ue.DataObj = data.ToObject<PFCPStats>(DataObjSerializer);
                    break;
                case FxTestApplicationType.PGW:
                case FxTestApplicationType.GGSN:
                    ue.DataObj = data.ToObject<PGWUEInfo>(DataObjSerializer);
                    break;
            }
        }

        public void OnFxSocketResponse(Control control, uint MessageType, object o)
        {
            control.Invoke(new MethodInvoker(delegate
            {
                UEListResponse response = o as UEListResponse;
                if (MessageType == (uint)MessageTypes.SIMULATED_UE_RESPONSE && response != null)
                {
                    // Converted before binding, so the grid's getters see typed objects.
                    response.SimulatedUEList.ForEach(ReadDataObj);
                    // The current row's index is kept across the refresh. It is restored only if
                    // the new list still has that many rows.
                    int row = dataGridView1.CurrentRow == null ? 0 : dataGridView1.CurrentRow.Index;
                    SimulatedUEList = response.SimulatedUEList;
                    dataGridView1.DataSource = SimulatedUEList;
                    dataGridView1.AutoResizeColumns();
                    if (row < dataGridView1.Rows.Count)
                        dataGridView1.CurrentCell = dataGridView1.Rows[row].Cells[0];
                }
                else if (MessageType == (uint)MessageTypes.TEST_RESPONSE || MessageType == (uint)MessageTypes.COMMAND_RESPONSE)
                {
                    // Posted, not called: the reader thread holds the handler list until this
                    // delegate returns, and the refresh registers a new handler.
                    BeginInvoke(new MethodInvoker(RefreshList));
                }
            }));
        }
    }
}
