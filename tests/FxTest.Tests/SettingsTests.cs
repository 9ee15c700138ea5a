using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using FxTest;
using Xunit;

namespace FxTest.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Values that pass every check. The padded server address shows that saving trims it.
        /// </summary>
        static readonly Dictionary<string, string> Valid = new Dictionary<string, string>()
        {
            { "txtSEID", "1000" }, { "txtTEID", "2000" }, { "txtIPv6CIDR", "2001:db8::1" }, { "txtIPv6Prefix", "64" },
            { "txtIPv4CIDR", "10.45.0.0" }, { "txtIPv4Prefix", "16" }, { "txtInternetServer1", " 8.8.8.8 " }, { "txtInitialVolume", "5000" },
            { "txtSDFFilterIP", "10.1.1.1" }, { "txtSDFFilterUEPort", "2152" }
        };

        /// <summary>
        /// Hosts the panel in a form. The caller disposes ParentForm.
        /// </summary>
        static FxTest_AddSettings Hosted(FxTestSocket socket)
        {
            FxTest_AddSettings settings = new FxTest_AddSettings() { FxSocket = socket };
            UI.Host(settings);
            return settings;
        }

        static void Fill(Control panel, Dictionary<string, string> values)
        {
            foreach (KeyValuePair<string, string> value in values)
                UI.Find<TextBox>(panel, value.Key).Text = value.Value;
        }

        static string Text(Control panel, string name)
        {
            return UI.Find<Control>(panel, name).Text;
        }

        [Fact]
        public void SavedSettingsLoadBackIntoANewPanel()
        {
            using (EngineConnection engine = new EngineConnection())
            {
                FxTest_AddSettings saved = Hosted(engine.Socket);
                Fill(saved.PFCPSettings, Valid);
                UI.Find<ComboBox>(saved.PFCPSettings, "cmbSessionType").SelectedIndex = 2;
                UI.Find<ComboBox>(saved.PFCPSettings, "cmbQCI").SelectedIndex = 8;
                UI.Find<CheckBox>(saved.PFCPSettings, "chkSEMonSER").Checked = true;
                Assert.Equal(new[] { "Settings saved" }, UI.CloseMessageBoxes(() => saved.PFCPSettings.SaveSettings(), 1));
                saved.ParentForm.Dispose();

                FxTest_AddSettings loaded = Hosted(engine.Socket);
                loaded.LoadSettings();
                // Loading is answered asynchronously, so the test waits until a field is filled.
                UI.PumpUntil(() => Text(loaded.PFCPSettings, "txtSEID") != "");
                foreach (KeyValuePair<string, string> value in Valid)
                    Assert.Equal(value.Value.Trim(), Text(loaded.PFCPSettings, value.Key));
                // Session type item 2 loads back as "IPv4v6" and QCI item 8 as "9".
                Assert.Equal("IPv4v6", Text(loaded.PFCPSettings, "cmbSessionType"));
                Assert.Equal("9", Text(loaded.PFCPSettings, "cmbQCI"));
                Assert.True(UI.Find<CheckBox>(loaded.PFCPSettings, "chkSEMonSER").Checked);
                Assert.False(UI.Find<CheckBox>(loaded.PFCPSettings, "chkSMROnReportRequest").Checked);
                loaded.ParentForm.Dispose();
            }
        }

        [Fact]
        public void EachRequiredFieldIsRefusedWithItsMessage()
        {
            using (CaptureServer server = new CaptureServer())
            {
                FxTest_AddSettings settings = Hosted(server.Socket);
                FxTest_PFCPSettings panel = settings.PFCPSettings;
                // Each save shows only the first failing check's message. The step then fills that
                // field, so the next save reaches the next check in the order below.
                string[][] steps =
                {
                    new[] { "txtSEID", "1", "Please Enter SEID (Begin Number)" },
                    new[] { "txtTEID", "2", "Please Enter TEID (Begin Number)" },
                    new[] { "txtIPv6CIDR", "zz", "Please Enter IPv6 CIDR" },
                    new[] { "txtIPv6CIDR", "10.0.0.1", "Please Enter Valid IPv6 CIDR" },
                    new[] { "txtIPv6CIDR", "2001:db8::1", "Please Enter Valid IP v6 Address for IPv6 CIDR" },
                    new[] { "txtIPv6Prefix", "64", "Please Enter Decimal Number for IPv6 CIDR" },
                    new[] { "txtIPv4CIDR", "2001:db8::2", "Please Enter IPv4 CIDR" },
                    new[] { "txtIPv4CIDR", "10.0.0.0", "Please Enter IP Valid v4 Address for IPv4 CIDR" },
                    new[] { "txtIPv4Prefix", "8", "Please Enter Decimal Number for IPv4 CIDR" }
                };
                foreach (string[] step in steps)
                {
                    Assert.Equal(new[] { step[2] }, UI.CloseMessageBoxes(() => panel.SaveSettings()));
                    UI.Find<TextBox>(panel, step[0]).Text = step[1];
                }
                // With SEID to IPv4 prefix filled, the save goes through even though the other
                // fields are empty.
                Assert.Empty(UI.CloseMessageBoxes(() => panel.SaveSettings()));
                Assert.Equal("1", server.Next<ProtoSettingsData>(MessageTypes.PROTO_SETTINGS_SAVE_REQUEST).DataItems[0].Value);
                settings.ParentForm.Dispose();
            }
        }

        [Fact]
        public void PortsOutside1000To65535AreRefused()
        {
            using (CaptureServer server = new CaptureServer())
            {
                FxTest_AddSettings settings = Hosted(server.Socket);
                FxTest_PFCPSettings panel = settings.PFCPSettings;
                Fill(panel, Valid);
                TextBox port = UI.Find<TextBox>(panel, "txtSDFFilterUEPort");

                // Both bounds are inclusive: 999 and 65536 are refused, and 1000 and 65535 pass.
                port.Text = "999";
                Assert.Equal(new[] { "SDFFilter UE Port Shoule be greater than 1000" }, UI.CloseMessageBoxes(() => panel.SaveSettings()));
                port.Text = "65536";
                Assert.Equal(new[] { "SDFFilter UE Port Shoule be less than 65535" }, UI.CloseMessageBoxes(() => panel.SaveSettings()));
                port.Text = "1000";
                UI.Find<TextBox>(panel, "txtSDFFilterPort").Text = "999";
                Assert.Equal(new[] { "SDF Filter Port Shoule be greater than 1000" }, UI.CloseMessageBoxes(() => panel.SaveSettings()));
                UI.Find<TextBox>(panel, "txtSDFFilterPort").Text = "65535";
                Assert.Empty(UI.CloseMessageBoxes(() => panel.SaveSettings()));

                List<ProtoSettingsDataItem> items = server.Next<ProtoSettingsData>(MessageTypes.PROTO_SETTINGS_SAVE_REQUEST).DataItems;
                // The UE port is saved as the source port and the SDF filter port as the
                // destination port.
                Assert.Equal("1000", items.Single(i => i.ProtoSettings == ProtoSettings.PFCP_SDFFilter_SRC_Port).Value);
                Assert.Equal("65535", items.Single(i => i.ProtoSettings == ProtoSettings.PFCP_SDFFilter_DST_Port).Value);
                settings.ParentForm.Dispose();
            }
        }

        [Fact]
        public void SettingsAreStoredInTheirEncodings()
        {
            using (CaptureServer server = new CaptureServer())
            {
                FxTest_AddSettings settings = Hosted(server.Socket);
                FxTest_PFCPSettings panel = settings.PFCPSettings;
                Fill(panel, Valid);
                // An empty port is stored as "0".
                UI.Find<TextBox>(panel, "txtSDFFilterUEPort").Text = "";
                UI.Find<ComboBox>(panel, "cmbSessionType").SelectedIndex = 1;
                UI.Find<CheckBox>(panel, "chkSMROnReportRequest").Checked = true;
                panel.SaveSettings();

                ProtoSettingsData data = server.Next<ProtoSettingsData>(MessageTypes.PROTO_SETTINGS_SAVE_REQUEST);
                Dictionary<ProtoSettings, string> values = data.DataItems.ToDictionary(i => i.ProtoSettings, i => i.Value);
                Assert.Equal((uint)FxTestApplicationType.UPF, data.ApplicationType);
                // Address and prefix fields are joined as address/prefix.
                Assert.Equal("2001:db8::1/64", values[ProtoSettings.UPF_IPv6_CIDR]);
                Assert.Equal("10.45.0.0/16", values[ProtoSettings.UPF_IPv4_CIDR]);
                Assert.Equal("1", values[ProtoSettings.UPF_PDUSessionType]);
                // An unselected QCI is stored as "-1". Check boxes are stored as "1" or "0".
                Assert.Equal("-1", values[ProtoSettings.UPF_QCI]);
                Assert.Equal("1", values[ProtoSettings.SMROnReportRequest]);
                Assert.Equal("0", values[ProtoSettings.PFCP_SendSMROnSEResponse]);
                Assert.Equal("8.8.8.8", values[ProtoSettings.InternetServer1]);
                Assert.Equal("", values[ProtoSettings.InternetServer2]);
                Assert.Equal("0", values[ProtoSettings.PFCP_SDFFilter_SRC_Port]);
                Assert.Equal("0", values[ProtoSettings.PFCP_SDFFilter_DST_Port]);
                settings.ParentForm.Dispose();
            }
        }

        [Fact]
        public void LoadReadsNulAsZeroAndKeepsTextForEmptySdfValues()
        {
            // No socket: the response is handed straight to LoadSettings.
            FxTest_AddSettings settings = Hosted(null);
            FxTest_PFCPSettings panel = settings.PFCPSettings;
            UI.Find<TextBox>(panel, "txtSDFFilterIP").Text = "10.9.9.9";
            UI.Find<ComboBox>(panel, "cmbSessionType").SelectedIndex = 2;
            ProtoSettingsLoadResponse response = new ProtoSettingsLoadResponse();
            response.DataItems.Add(new ProtoSettingsDataItem() { ProtoSettings = ProtoSettings.UPF_PDUSessionType, Value = "\0" });
            response.DataItems.Add(new ProtoSettingsDataItem() { ProtoSettings = ProtoSettings.PFCP_SDFFilter_DST_IP, Value = "" });
            response.DataItems.Add(new ProtoSettingsDataItem() { ProtoSettings = ProtoSettings.UPF_IPv4_CIDR, Value = "10.1.0.0" });

            // A "\0" session type loads as item 0, "IPv4". An empty SDF value leaves the text
            // already in the box. A CIDR without "/" fills the address and leaves the prefix
            // empty.
            panel.LoadSettings(response);

            Assert.Equal("IPv4", Text(panel, "cmbSessionType"));
            Assert.Equal("10.9.9.9", Text(panel, "txtSDFFilterIP"));
            Assert.Equal("10.1.0.0", Text(panel, "txtIPv4CIDR"));
            Assert.Equal("", Text(panel, "txtIPv4Prefix"));
            settings.ParentForm.Dispose();
        }
    }
}
