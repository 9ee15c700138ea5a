using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using FxTest.Reports;
using MigraDocCore.DocumentObjectModel;

namespace FxTest
{
    /// <summary>
    /// The 5G UE table: a query form (PLMN, MSIN range, CM and RM filters) and the engine's UEs that
    /// match it, which it can write to a PDF report.
    /// </summary>
    public class FxTestSUPITable : UserControl, IFxSocketResponseHandler, IReportManager
    {
        /// <summary>
        /// Positions in IEValues. They must follow the order of the Form list built in the
        /// constructor, or ReadQuery reads the wrong field.
        /// </summary>
        private const int FORM_MCC = 0;
        private const int FORM_MNC = 1;
        private const int FORM_MSIN_BEGIN = 2;
        private const int FORM_MSIN_END = 3;
        private const int FORM_CM_IDLE = 4;
        private const int FORM_RM_REGISTERED = 5;

        /// <summary>
        /// These three arrays run in parallel and must keep the same length. Columns are UEInfo
        /// property names, used both as grid DataPropertyName and as report DataTable column names.
        /// </summary>
        private static readonly string[] Columns = { "IMSI", "CMStatusStr", "RMStatusStr", "ErrorStr", "pduSession_1Str", "pduSession_2Str", "TestCases" };
        private static readonly string[] ColumnHeaders = { "IMSI", "CM Status", "RM Status", "Error", "PDU Session 1", "PDU Session 2", "Test Cases" };
        /// <summary>
        /// Centimetres per report column; they add up to 16.0 cm.
        /// </summary>
        private static readonly double[] ReportColumnWidths = { 3.3, 2.0, 2.5, 3.0, 2.1, 2.1, 1.0 };

        public FxTestSocket FxSocket { get; set; }

        public List<UEInfo> UEList = new List<UEInfo>();
        public string StatusMessage { get; private set; }

        /// <summary>
        /// The query of the listed UEs, for the report's sub-heading.
        /// </summary>
        private string QueryText;

        private FxTestCaseIEManager oIEManager = new FxTestCaseIEManager();
        private FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
        private Button btnRefresh = new Button();
        private Button btnRunTestCase = new Button();
        private Button btnReport = new Button();
        private Label lblCount = new Label();
        private DataGridView dataGridView1 = new DataGridView();

        public FxTestSUPITable()
        {
            // The control must exist before Render draws the form into it.
            oIEManager.uControl = new FxTestCaseIE();
            oIEManager.uControl.Dock = DockStyle.Top;
            oIEManager.fConfig = new IEFormConfig()
            {
                Name = "UEQuery",
                Type = InputType.EForm,
                Form = new List<IEFormConfig>()
                {
                    new IEFormConfig() { Name = "MCC", Label = "MCC", Type = InputType.Text, MaxLength = 3 },
                    new IEFormConfig() { Name = "MNC", Label = "MNC", Type = InputType.Text, MaxLength = 3 },
                    new IEFormConfig() { Name = "MSINBegin", Label = "MSIN Begin", Type = InputType.Text, MaxLength = 10 },
                    new IEFormConfig() { Name = "MSINEnd", Label = "MSIN End", Type = InputType.Text, MaxLength = 10 },
                    new IEFormConfig() { Name = "CMIdle", Label = "Idle only", Type = InputType.DropDown, KVPList = YesNo() },
                    new IEFormConfig() { Name = "RMRegistered", Label = "Reg. only", Type = InputType.DropDown, KVPList = YesNo() }
                }
            };
            oIEManager.Render();

            btnRefresh.Text = "Refresh";
            btnRefresh.Click += new EventHandler(btnRefresh_Click);
            btnRunTestCase.Text = "Run Test Case";
            btnRunTestCase.Width = 110;
            btnRunTestCase.Click += new EventHandler(btnRunTestCase_Click);
            btnReport.Text = "Report";
            btnReport.Click += new EventHandler(btnReport_Click);
            lblCount.AutoSize = true;
            pnlButtons.Dock = DockStyle.Top;
            pnlButtons.Height = 32;
            pnlButtons.Controls.Add(btnRefresh);
            pnlButtons.Controls.Add(btnRunTestCase);
            pnlButtons.Controls.Add(btnReport);
            pnlButtons.Controls.Add(lblCount);

            dataGridView1.Name = "dataGridView1";
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.ReadOnly = true;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            for (int i = 0; i < Columns.Length; i++)
            {
                dataGridView1.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = Columns[i], HeaderText = ColumnHeaders[i], Width = 140 });
            }
            FxTestApplication.ColorThemeDataGridView(dataGridView1);

            // Docking goes in reverse order of adding. The query form, added last, takes the top,
            // the buttons sit below it, and the grid fills the rest.
            Controls.Add(dataGridView1);
            Controls.Add(pnlButtons);
            Controls.Add(oIEManager.uControl);
            FxTestApplication.ControlTheme(pnlButtons);
        }

        private static List<IEFormKVP> YesNo()
        {
            // The keys are what ReadQuery turns into the 0/1 filter values.
            return new List<IEFormKVP>() { new IEFormKVP() { K = "0", V = "No" }, new IEFormKVP() { K = "1", V = "Yes" } };
        }

        /// <summary>
        /// Reads the query form; false, after saying why, when an MSIN is not a number.
        /// </summary>
        private bool ReadQuery(UEListRequest oUEListRequest)
        {
            // When the form manager fails, no request is built.
            if (!oIEManager.InitFxData())
                return false;

            string[] values = oIEManager.fConfig.IEValues;
            UInt64 msinBegin, msinEnd;
            // Both fields must parse, so an empty field, a sign or a non-digit stops the query.
            // The begin value is not checked against the end. MCC and MNC are passed as typed.
            if (!UInt64.TryParse(values[FORM_MSIN_BEGIN], out msinBegin) || !UInt64.TryParse(values[FORM_MSIN_END], out msinEnd))
            {
                MessageBox.Show("Please Enter MSIN Begin and MSIN End as numbers", "FxTest");
                return false;
            }
            oUEListRequest.MCC = values[FORM_MCC];
            oUEListRequest.MNC = values[FORM_MNC];
            oUEListRequest.MSINBegin = msinBegin;
            oUEListRequest.MSINEnd = msinEnd;
            // A non-numeric dropdown key would throw a FormatException here.
            oUEListRequest.FilterCMIdle = Convert.ToUInt32(values[FORM_CM_IDLE]);
            oUEListRequest.FilterRMRegistered = Convert.ToUInt32(values[FORM_RM_REGISTERED]);
            return true;
        }

        public void RefreshList()
        {
            // Only the first 1000 matches are asked for; lblCount shows how many the result held.
            UEListRequest oUEListRequest = new UEListRequest() { Paging = 1, PageNo = 1, PageSize = 1000 };
            if (!ReadQuery(oUEListRequest))
                return;

            // This is set before the reply arrives and survives a failed ReadQuery, so a report
            // names the last query sent. Example: "PLMN 001/01, MSIN 1 - 100".
            QueryText = "PLMN " + oUEListRequest.MCC + "/" + oUEListRequest.MNC + ", MSIN " + oUEListRequest.MSINBegin + " - " + oUEListRequest.MSINEnd;
            // The request number is not needed here; the handler is found by it.
            UInt32 sequence = 0;
            FxSocket.SendRequest(this, MessageTypes.UELIST_REQUEST, oUEListRequest, ref sequence);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshList();
        }

        private void btnRunTestCase_Click(object sender, EventArgs e)
        {
            new RallaLio.RallaLio_5GC_RequestDialog() { oRallaLioSUPITable = this, FxSocket = FxSocket }.ShowDialog(this);
        }

        /// <summary>
        /// Runs the 5G request (its index in the dialog's list) on the UEs of the table's query;
        /// the templates are positions in the template list, or 999999 for "Default".
        /// </summary>
        public void Send_RequestByTemplateRequest(UInt32 request, UInt32 nasTemplate, UInt32 ngapInitialTemplate, UInt32 uplinkNasTemplate)
        {
            // Built only to reuse ReadQuery's validation; its paging fields stay unset.
            UEListRequest oQuery = new UEListRequest();
            if (!ReadQuery(oQuery))
                return;

            RequestByTemplateRequest oRequest = new RequestByTemplateRequest()
            {
                ApplicationType = (uint)FxTestApplicationType.AMF,
                MCC = oQuery.MCC,
                MNC = oQuery.MNC,
                MSINBegin = oQuery.MSINBegin,
                MSINEnd = oQuery.MSINEnd,
                FilterCMIdle = oQuery.FilterCMIdle,
                FilterRMRegistered = oQuery.FilterRMRegistered,
                Request = request,
                NasTemplate = nasTemplate,
                NGAPInitialOrCommandCode = ngapInitialTemplate,
                UplinkNasOrSubType = uplinkNasTemplate
            };
            UInt32 sequence = 0;
            FxSocket.SendRequest(this, MessageTypes.TEST_REQUEST, oRequest, ref sequence);
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog() { Filter = "PDF files (*.pdf)|*.pdf", FileName = "UEs.pdf" };
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                new ReportManager(this).CreateReport(dialog.FileName);
            }
        }

        /// <summary>
        /// One table of the listed UEs, with the grid's columns; false when none is listed.
        /// </summary>
        public bool InitializeReport(PDFReport oPDFReport)
        {
            // An empty list, including before any refresh, gives no report and sets the reason.
            if (UEList.Count == 0)
            {
                StatusMessage = "No UEs are listed: Refresh the table before making a report.";
                return false;
            }
            // Example sub-heading: "PLMN 001/01, MSIN 1 - 100, 42 UEs, " followed by the time.
            oPDFReport.AddHeading("FxTest - UEs", QueryText + ", " + UEList.Count + " UEs, " + DateTime.Now.ToString("yyyy-MM-dd HH:mm"));

            DataTable table = new DataTable();
            foreach (string column in Columns)
            {
                table.Columns.Add(column);
            }
            foreach (UEInfo ue in UEList)
            {
                // Values go in the order of Columns, which the DataTable's columns follow.
                table.Rows.Add(ue.IMSI, ue.CMStatusStr, ue.RMStatusStr, ue.ErrorStr, ue.pduSession_1Str, ue.pduSession_2Str, ue.TestCases);
            }

            PDFTable oPDFTable = new PDFTable(oPDFReport.Section, oPDFReport) { DataTable = table };
            for (int i = 0; i < Columns.Length; i++)
            {
                oPDFTable.AddColumn(Unit.FromCentimeter(ReportColumnWidths[i]), ParagraphAlignment.Left, ColumnHeaders[i], Columns[i], false);
            }
            oPDFTable.RenderTable();
            return true;
        }

        public void OnFxSocketResponse(Control control, uint MessageType, object o)
        {
            // Replies come on the socket's reader thread, so grid updates are marshalled to the UI
            // thread. Invoke blocks that thread until the delegate ends.
            control.Invoke(new MethodInvoker(delegate
            {
                UEListResponse response = o as UEListResponse;
                if (MessageType == (uint)MessageTypes.UELIST_RESPONSE && response != null)
                {
                    // The new list replaces the old one and is what the report reads.
                    UEList = response.UEList;
                    dataGridView1.DataSource = UEList;
                    // Example: "Shown: 1000   In result: 2500   In engine: 9000" when paging cut
                    // the result.
                    lblCount.Text = "Shown: " + UEList.Count + "   In result: " + response.TotalCountInResult + "   In engine: " + response.TotalCountInServer;
                }
                else if (MessageType == (uint)MessageTypes.TEST_RESPONSE)
                {
                    // Posted, not called: the reader thread holds the handler list until this
                    // delegate returns, and the refresh registers a new handler.
                    BeginInvoke(new MethodInvoker(RefreshList));
                }
            }));
        }
    }
}
