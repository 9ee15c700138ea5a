using System;
using System.Windows.Forms;

namespace FxTest
{
    /// <summary>
    /// The settings tab: loads the UPF settings from the engine into the PFCP panel and saves the
    /// panel's settings to the engine.
    /// </summary>
    public class FxTest_AddSettings : UserControl, IFxSocketResponseHandler
    {
        public FxTest_PFCPSettings PFCPSettings = new FxTest_PFCPSettings();

        private FlowLayoutPanel pnlButtons = new FlowLayoutPanel();
        private Button btnLoad = new Button();
        private Button btnSave = new Button();
        private FxTestSocket oFxSocket;

        public FxTest_AddSettings()
        {
            PFCPSettings.FxTest_AddSettingsObj = this;
            PFCPSettings.Dock = DockStyle.Fill;

            btnLoad.Text = "Load";
            btnLoad.Click += delegate { LoadSettings(); };
            btnSave.Text = "Save";
            btnSave.Click += delegate { PFCPSettings.SaveSettings(); };
            pnlButtons.Dock = DockStyle.Top;
            pnlButtons.Height = 32;
            pnlButtons.Controls.Add(btnLoad);
            pnlButtons.Controls.Add(btnSave);

            // Added before the button bar on purpose: WinForms docks the last added control first,
            // so the bar takes the top and this Fill panel gets only the space below it.
            Controls.Add(PFCPSettings);
            Controls.Add(pnlButtons);
            FxTestApplication.ControlTheme(pnlButtons);
        }

        public FxTestSocket FxSocket
        {
            get { return oFxSocket; }
            set
            {
                oFxSocket = value;
                // The panel gets the same socket, so both send on one connection.
                PFCPSettings.FxSocket = value;
            }
        }

        /// <summary>
        /// Asks the engine for the UPF settings; the answer fills the panel.
        /// </summary>
        public void LoadSettings()
        {
            // The sequence passed by ref is not read afterwards.
            UInt32 sequence = 0;
            FxSocket.SendRequest(this, MessageTypes.PROTO_SETTINGS_LOAD_REQUEST, new ProtoSettingsLoadRequest() { ApplicationType = (uint)FxTestApplicationType.UPF }, ref sequence);
        }

        public void SaveSettings(ProtoSettingsData oProtoSettingsData)
        {
            // Overwrites whatever type the caller set, so these settings are always saved as UPF.
            oProtoSettingsData.ApplicationType = (uint)FxTestApplicationType.UPF;
            UInt32 sequence = 0;
            FxSocket.SendRequest(this, MessageTypes.PROTO_SETTINGS_SAVE_REQUEST, oProtoSettingsData, ref sequence);
        }

        public void OnFxSocketResponse(Control control, uint MessageType, object o)
        {
            // Invoke runs the body on the thread that owns control and blocks until it ends, so
            // the panel and the message box are touched from that thread.
            control.Invoke(new MethodInvoker(delegate
            {
                // Other message types and null payloads are ignored.
                if (MessageType == (uint)MessageTypes.PROTO_SETTINGS_LOAD_RESPONSE && o != null)
                {
                    PFCPSettings.LoadSettings((ProtoSettingsLoadResponse)o);
                }
                else if (MessageType == (uint)MessageTypes.PROTO_SETTINGS_SAVE_RESPONSE && o != null)
                {
                    // The save reply is read as a UECTestStartResponse; status 0 means saved, and
                    // any other, e.g. 3, shows "The engine did not save the settings (status 3)".
                    uint status = ((UECTestStartResponse)o).Status;
                    FxTestUtil.MessageBoxShow(status == 0 ? "Settings saved" : "The engine did not save the settings (status " + status + ")");
                }
            }));
        }
    }
}
