using System;
using System.Configuration;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;

namespace FxTest
{
    /// <summary>
    /// The main window: connects to the test engine named in App.config (EngineHost, EnginePort)
    /// and hosts the screens, a tab each.
    /// </summary>
    public class FxTestTerminal : Form
    {
        public FxTestSocket FxSocket;

        public FxTestSUPITable SUPITable = new FxTestSUPITable();
        public FxTestUEs SimulatedUEs = new FxTestUEs();
        public FxTest_AddSettings Settings = new FxTest_AddSettings();

        private TabControl tabControl1 = new TabControl();
        private Label lblStatus = new Label();

        public FxTestTerminal()
        {
            Text = "FxTest";
            ClientSize = new Size(1100, 650);

            AddTab("UEs", SUPITable);
            AddTab("Simulated UEs", SimulatedUEs);
            AddTab("PFCP Settings", Settings);
            tabControl1.Dock = DockStyle.Fill;
            lblStatus.Dock = DockStyle.Bottom;
            lblStatus.Height = 22;
            // The label is added last so it docks at the bottom first; the tabs fill what remains.
            Controls.Add(tabControl1);
            Controls.Add(lblStatus);

            FxTestApplication.FormTheme(this);

            Load += new EventHandler(FxTestTerminal_Load);
            FormClosing += new FormClosingEventHandler(FxTestTerminal_FormClosing);
        }

        private void AddTab(string text, Control screen)
        {
            TabPage page = new TabPage(text);
            screen.Dock = DockStyle.Fill;
            page.Controls.Add(screen);
            tabControl1.TabPages.Add(page);
        }

        private void FxTestTerminal_Load(object sender, EventArgs e)
        {
            FxTestServer oFxTestServer = new FxTestServer()
            {
                Host = ConfigurationManager.AppSettings["EngineHost"] ?? "127.0.0.1",
                Port = Convert.ToInt32(ConfigurationManager.AppSettings["EnginePort"] ?? "5600")
            };
            string engine = oFxTestServer.Host + ":" + oFxTestServer.Port;
            try
            {
                FxSocket = FxTestApplication.StartClient(oFxTestServer);
            }
            catch (SocketException)
            {
                lblStatus.Text = "Cannot reach the test engine at " + engine;
                // The screens' FxSocket stays null, so their buttons must not be reachable.
                tabControl1.Enabled = false;
                return;
            }
            lblStatus.Text = "Connected to the test engine at " + engine;
            SUPITable.FxSocket = FxSocket;
            SimulatedUEs.FxSocket = FxSocket;
            Settings.FxSocket = FxSocket;
            // This must run after Settings.FxSocket is set, since it sends over it.
            Settings.LoadSettings();
        }

        private void FxTestTerminal_FormClosing(object sender, FormClosingEventArgs e)
        {
            FxTestApplication.CloseAllConnections();
        }
    }
}
