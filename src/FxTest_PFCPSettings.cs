/*
 * Collects settings for a PFCP/UPF test session from the panel's controls, checks them, and hands
 * them to FxTest_AddSettingsObj as a ProtoSettingsData list of key/value string pairs.
 * LoadSettings does the reverse, walking a ProtoSettingsLoadResponse and routing each item to its
 * control by its ProtoSettings key. The two methods must agree on value formats: CIDRs are stored
 * as "address/prefix", combo boxes as their selected index, and check boxes as "1" or "0".
 * KeyPress handlers keep the ID, prefix and port boxes to digits while typing, and the Load
 * handler gives the session type a default selection.
 */
using System;
using System.Windows.Forms;

namespace FxTest
{
    public partial class FxTest_PFCPSettings : UserControl, IFxSocketResponseHandler
    {
        public FxTestSocket FxSocket { get; set; }

        public FxTest_PFCPSettings()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so every child control already exists when the theme
            // call is made.
            FxTestApplication.ControlTheme(this);
        }

        public void OnFxSocketResponse(System.Windows.Forms.Control control, uint MessageType, object o)
        {
           
        }

        /// <summary>
        /// Receiver of the assembled settings; SaveSettings dereferences it with no null check as
        /// its last step, so it must be assigned before SaveSettings is called.
        /// </summary>
        public FxTest_AddSettings FxTest_AddSettingsObj { get; set; }

        /// <summary>
        /// Checks fields in a fixed order: SEID, TEID, IPv6 address and prefix, IPv4 address and
        /// prefix, then the two ports. The first failure shows a message, focuses the offending box
        /// and returns, so nothing is saved unless every check passes.
        /// </summary>
        public void SaveSettings()
        {
            ProtoSettingsData oProtoSettingsData = new ProtoSettingsData();
            // Only emptiness is checked here; the digits-only rule comes from the KeyPress handler
            // wired to this box.
            if (string.IsNullOrEmpty(txtSEID.Text))
            {
                FxTestUtil.MessageBoxShow("Please Enter SEID (Begin Number)");
                txtSEID.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txtTEID.Text))
            {
                FxTestUtil.MessageBoxShow("Please Enter TEID (Begin Number)");
                txtTEID.Focus();
                return;
            }
            if (string.IsNullOrEmpty(txtIPv6CIDR.Text))
            {
                FxTestUtil.MessageBoxShow("Please Enter " + lblIPv6CIDR.Text);
                txtIPv6CIDR.Focus();
                return;
            }
            System.Net.IPAddress oIPAddress = null;
            if (System.Net.IPAddress.TryParse(txtIPv6CIDR.Text, out oIPAddress) == false)
            {
                FxTestUtil.MessageBoxShow("Please Enter Valid " + lblIPv6CIDR.Text);
                txtIPv6CIDR.Focus();
                return;
            }
            if (System.Net.IPAddress.Parse(txtIPv6CIDR.Text).AddressFamily != System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                FxTestUtil.MessageBoxShow("Please Enter Valid IP v6 Address for " + lblIPv6CIDR.Text);
                txtIPv6CIDR.Focus();
                return;
            }


            // The prefix is only checked for being non-empty; with MaxLength 3 and the digit
            // filter its typed value falls between 0 and 999.
            if (string.IsNullOrEmpty(txtIPv6Prefix.Text))
            {
                FxTestUtil.MessageBoxShow("Please Enter Decimal Number for IPv6 CIDR");
                txtIPv6Prefix.Focus();
                return;
            }

            if (string.IsNullOrEmpty(txtIPv4CIDR.Text))
            {
                FxTestUtil.MessageBoxShow("Please Enter " + lblIPv4CIDR.Text);
                txtIPv4CIDR.Focus();
                return;
            }
            // Reuses oIPAddress from the IPv6 check; the same two-step pattern applies, here
            // requiring InterNetwork, so "::1" is rejected.
            if (System.Net.IPAddress.TryParse(txtIPv4CIDR.Text, out oIPAddress) == false)
            {
                FxTestUtil.MessageBoxShow("Please Enter Valid " + lblIPv4CIDR.Text);
                txtIPv4CIDR.Focus();
                return;
            }
            if (System.Net.IPAddress.Parse(txtIPv4CIDR.Text).AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
            {
                FxTestUtil.MessageBoxShow("Please Enter IP Valid v4 Address for " + lblIPv4CIDR.Text);
                txtIPv4CIDR.Focus();
                return;
            }

            // MaxLength 2 plus the digit filter keeps a typed IPv4 prefix between 0 and 99.
            if (string.IsNullOrEmpty(txtIPv4Prefix.Text))
            {
                FxTestUtil.MessageBoxShow("Please Enter Decimal Number for IPv4 CIDR");
                txtIPv4Prefix.Focus();
                return;
            }

            // The three server fields are optional: a blank box saves "", otherwise the trimmed
            // text.
            string strInternetServer1 = "";
            string strInternetServer2 = "";
            string strInternetServer3 = "";
            if (!string.IsNullOrEmpty(txtInternetServer1.Text))
            {
                strInternetServer1 = txtInternetServer1.Text.Trim();
            }
            if (!string.IsNullOrEmpty(txtInternetServer2.Text))
            {
                strInternetServer2 = txtInternetServer2.Text.Trim();
            }
            if (!string.IsNullOrEmpty(txtInternetServer3.Text))
            {
                strInternetServer3 = txtInternetServer3.Text.Trim();
            }
            // Defaults used when a box is blank: an empty IP and port "0", so a blank port skips
            // the range check below and is saved as "0".
            string strSDFFilterIP = "";
            string strSDFFilterPort = "0";
            string strSDFFilterUEPort = "0";

            if (!string.IsNullOrEmpty(txtSDFFilterIP.Text))
            {
                strSDFFilterIP = txtSDFFilterIP.Text.Trim();
            }


            if (!string.IsNullOrEmpty(txtSDFFilterUEPort.Text))
            {
                strSDFFilterUEPort = txtSDFFilterUEPort.Text.Trim();
                int nPort = 0;
                // Accepted range is 1000 to 65535 inclusive: 999 is rejected, 1000 passes, 70000
                // is rejected. Five digits at most always fit in an int, so TryParse only fails on
                // text that did not come through the digit filter.
                if (int.TryParse(strSDFFilterUEPort, out nPort))
                {
                    if (nPort < 1000)
                    {
                        MessageBox.Show("SDFFilter UE Port Shoule be greater than 1000", "FxTest");
                        txtSDFFilterUEPort.Focus();
                        return;
                    }

                    if (nPort > 65535)
                    {
                        MessageBox.Show("SDFFilter UE Port Shoule be less than 65535", "FxTest");
                        txtSDFFilterUEPort.Focus();
                        return;

                    }
                }
            }
            // Same range rule as the UE port, applied to the destination port box.
            if (!string.IsNullOrEmpty(txtSDFFilterPort.Text))
            {
                strSDFFilterPort = txtSDFFilterPort.Text.Trim();


                int nPort = 0;
                if (int.TryParse(strSDFFilterPort, out nPort))
                {
                    if (nPort < 1000)
                    {
                        MessageBox.Show("SDF Filter Port Shoule be greater than 1000", "FxTest");
                        txtSDFFilterPort.Focus();
                        return;
                    }

                    if (nPort > 65535)
                    {
                        MessageBox.Show("SDF Filter Port Shoule be less than 65535", "FxTest");
                        txtSDFFilterPort.Focus();
                        return;

                    }
                }
            }


            // Items are added in a fixed order with string values; the SEID and TEID go in
            // untrimmed.
            oProtoSettingsData.DataItems.Add(new ProtoSettingsDataItem
            {
                ProtoSettings = ProtoSettings.UPF_SEID,
                Value = txtSEID.Text
            });

            oProtoSettingsData.DataItems.Add(new ProtoSettingsDataItem
            {
                ProtoSettings = ProtoSettings.UPF_TEID,
                Value = txtTEID.Text
            });
            oProtoSettingsData.DataItems.Add(new ProtoSettingsDataItem
            {
                ProtoSettings = ProtoSettings.UPF_IPv4_CIDR,
                Value = txtIPv4CIDR.Text +"/"+ txtIPv4Prefix.Text
            });

            oProtoSettingsData.DataItems.Add(new ProtoSettingsDataItem
            {
                ProtoSettings = ProtoSettings.UPF_IPv6_CIDR,
                Value = txtIPv6CIDR.Text + "/"+ txtIPv6Prefix.Text
            });

            // Saved as the index, not the text: IPv4 is "0", IPv6 "1", IPv4v6 "2"; with nothing
            // selected it would be "-1".
            oProtoSettingsData.DataItems.Add(new ProtoSettingsDataItem
            {
                ProtoSettings = ProtoSettings.UPF_PDUSessionType,
                Value = cmbSessionType.SelectedIndex.ToString()
            });

            oProtoSettingsData.DataItems.Add(new ProtoSettingsDataItem()
            {
                ProtoSettings = ProtoSettings.InternetServer1,
                Value = strInternetServer1
            });

            oProtoSettingsData.DataItems.Add(new ProtoSettingsDataItem()
            {
                ProtoSettings = ProtoSettings.InternetServer2,
                Value = strInternetServer2
            });
            oProtoSettingsData.DataItems.Add(new ProtoSettingsDataItem()
            {
                ProtoSettings = ProtoSettings.InternetServer3,
                Value = strInternetServer3
            });

            // Check boxes are stored as "1" or "0"; LoadSettings reads only an exact "1" as
            // checked.
            oProtoSettingsData.DataItems.Add(new ProtoSettingsDataItem()
            {
                ProtoSettings = ProtoSettings.SMROnReportRequest,
                Value = chkSMROnReportRequest.Checked ? "1" : "0"
            });

            // The volume boxes are saved as typed, without trimming or checks.
            oProtoSettingsData.DataItems.Add(new ProtoSettingsDataItem()
            {
                ProtoSettings = ProtoSettings.InitialVolume,
                Value = txtInitialVolume.Text
            });

            oProtoSettingsData.DataItems.Add(new ProtoSettingsDataItem()
            {
                ProtoSettings = ProtoSettings.UpdateVolume,
                Value = txtUpdateVolume.Text
            });

            // The QCI is stored as the list index, so QCI 1 is saved as "0" and QCI 9 as "8"; with
            // no selection the value is "-1".
            oProtoSettingsData.DataItems.Add(new ProtoSettingsDataItem()
            {
                ProtoSettings = ProtoSettings.UPF_QCI,
                Value = cmbQCI.SelectedIndex.ToString()
            });

            oProtoSettingsData.DataItems.Add(new ProtoSettingsDataItem()
            {
                ProtoSettings = ProtoSettings.PFCP_SendSMROnSEResponse,
                Value = chkSEMonSER.Checked ? "1" : "0"
            });


            oProtoSettingsData.DataItems.Add(new ProtoSettingsDataItem()
            {
                ProtoSettings = ProtoSettings.PFCP_SDFFilter_DST_IP,
                Value = strSDFFilterIP
            });
            // The "SDF Filter Port" box maps to the destination port key and the UE port box below
            // to the source port key.
            oProtoSettingsData.DataItems.Add(new ProtoSettingsDataItem()
            {
                ProtoSettings = ProtoSettings.PFCP_SDFFilter_DST_Port,
                Value = strSDFFilterPort
            });
            oProtoSettingsData.DataItems.Add(new ProtoSettingsDataItem()
            {
                ProtoSettings = ProtoSettings.PFCP_SDFFilter_SRC_Port,
                Value = strSDFFilterUEPort
            });

            // Reached only after every check passed; the whole list goes to the owning settings
            // object in one call.
            FxTest_AddSettingsObj.SaveSettings(oProtoSettingsData);
        }

        /// <summary>
        /// Control characters pass so Backspace still works; any other non-digit is marked Handled
        /// and never reaches the box, e.g. "a" is dropped and "7" is kept.
        /// </summary>
        private void txtSEID_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar)
                   && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void txtIPv4Prefix_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar)
                   && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Each item's key picks the control to fill; keys with no case are skipped, and a repeated
        /// key overwrites what an earlier item set.
        /// </summary>
        public void LoadSettings(ProtoSettingsLoadResponse oProtoSettingsLoadResponse)
        {
            foreach (ProtoSettingsDataItem oProtoSettingsDataItem in oProtoSettingsLoadResponse.DataItems)
            {
                switch (oProtoSettingsDataItem.ProtoSettings)
                {
                    case ProtoSettings.UPF_SEID:
                        txtSEID.Text = oProtoSettingsDataItem.Value;
                        break;
                    case ProtoSettings.UPF_TEID:
                        txtTEID.Text = oProtoSettingsDataItem.Value;
                        break;
                    case ProtoSettings.UPF_PDUSessionType:
                        // A NUL character is turned into "0" before conversion, e.g. "\0" becomes
                        // "0" and selects IPv4. Convert.ToInt32 still throws on other non-numeric
                        // text, and an index outside 0 to 2 throws when assigned.
                        oProtoSettingsDataItem.Value = oProtoSettingsDataItem.Value.Replace("\0", "0");
                        cmbSessionType.SelectedIndex = Convert.ToInt32(oProtoSettingsDataItem.Value);
                        break;
                    case ProtoSettings.UPF_IPv4_CIDR:
                        if (oProtoSettingsDataItem.Value.IndexOf("/") > 0)
                        {
                            string[] temp = oProtoSettingsDataItem.Value.Split('/');
                            txtIPv4CIDR.Text = temp[0];
                            txtIPv4Prefix.Text = temp[1];
                        }
                        else
                        {
                            txtIPv4CIDR.Text = oProtoSettingsDataItem.Value;
                        }

                        break;
                    case ProtoSettings.UPF_IPv6_CIDR:
                        if (oProtoSettingsDataItem.Value.IndexOf("/") > 0)
                        {
                            string[] temp = oProtoSettingsDataItem.Value.Split('/');
                            txtIPv6CIDR.Text = temp[0];
                            txtIPv6Prefix.Text = temp[1];
                        }
                        else
                        {
                            txtIPv6CIDR.Text = oProtoSettingsDataItem.Value;
                        }
                        break;
                    case ProtoSettings.InternetServer1:
                        txtInternetServer1.Text = oProtoSettingsDataItem.Value;
                        break;
                    case ProtoSettings.InternetServer2:
                        txtInternetServer2.Text = oProtoSettingsDataItem.Value;
                        break;
                    case ProtoSettings.InternetServer3:
                        txtInternetServer3.Text = oProtoSettingsDataItem.Value;
                        break;
                    case ProtoSettings.SMROnReportRequest:
                        // Any value other than exactly "1", including "true", leaves the box
                        // unchecked.
                        chkSMROnReportRequest.Checked = oProtoSettingsDataItem.Value.ToString() == "1";
                        break;
                    case ProtoSettings.PFCP_SendSMROnSEResponse:
                        chkSEMonSER.Checked = oProtoSettingsDataItem.Value.ToString() == "1";
                        break;
                    case ProtoSettings.InitialVolume:
                        txtInitialVolume.Text = oProtoSettingsDataItem.Value;
                        break;
                    case ProtoSettings.UpdateVolume:
                        txtUpdateVolume.Text = oProtoSettingsDataItem.Value;
                        break;
                    case ProtoSettings.UPF_QCI:
                        // The stored number is used directly as the index, matching how
                        // SaveSettings wrote it; an empty or non-numeric value leaves the current
                        // selection unchanged.
                        if (!string.IsNullOrEmpty(oProtoSettingsDataItem.Value))
                        {
                            int nValue = 0;
                            if (int.TryParse(oProtoSettingsDataItem.Value, out nValue))
                            {
                                cmbQCI.SelectedIndex = nValue;
                            }
                        }
                        break;
                    case ProtoSettings.PFCP_SDFFilter_DST_IP:
                        // An empty stored value leaves the box's current text in place, unlike the
                        // internet server cases, which overwrite with whatever is stored.
                        if (!string.IsNullOrEmpty(oProtoSettingsDataItem.Value))
                        {
                            txtSDFFilterIP.Text = oProtoSettingsDataItem.Value;
                        }
                        break;


                    case ProtoSettings.PFCP_SDFFilter_DST_Port:
                        if (!string.IsNullOrEmpty(oProtoSettingsDataItem.Value))
                        {
                            txtSDFFilterPort.Text = oProtoSettingsDataItem.Value;
                        }
                        break;

                    case ProtoSettings.PFCP_SDFFilter_SRC_Port:
                        if (!string.IsNullOrEmpty(oProtoSettingsDataItem.Value))
                        {
                            txtSDFFilterUEPort.Text = oProtoSettingsDataItem.Value;
                        }
                        break;

                }
            }
        }

        private void FxTest_PFCPSettings_Load(object sender, EventArgs e)
        {
            // Gives the session type a selection, so a save without touching it writes "0" rather
            // than "-1".
            cmbSessionType.SelectedIndex = 0;
        }

        /// <summary>
        /// Same digit-only filter as the SEID box.
        /// </summary>
        private void txtTEID_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar)
                   && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same digit-only filter; together with MaxLength 3 it bounds the typed prefix to three
        /// digits.
        /// </summary>
        private void txtIPv6Prefix_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar)
                   && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Digit-only filter for the UE port box, whose MaxLength of 5 keeps typed values at or
        /// below 99999 before the range check in SaveSettings.
        /// </summary>
        private void txtSDFFilterUEPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar)
                   && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Digit-only filter for the destination port box, also capped at five characters.
        /// </summary>
        private void txtSDFFilterPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar)
                   && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
    }
}
