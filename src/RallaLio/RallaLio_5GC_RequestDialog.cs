using System;
using System.Windows.Forms;
using FxTest;
using RallaLioApplication = FxTest.FxTestApplication;
using RallaLioSocket = FxTest.FxTestSocket;
using RallaLioUEs = FxTest.FxTestUEs;
using RallaLioSUPITable = FxTest.FxTestSUPITable;

namespace RallaLio
{
    public partial class RallaLio_5GC_RequestDialog : Form, IFxSocketResponseHandler
    {
        /// <summary>
        /// Positions in the 5G request list built in the Load handler. The range checks below
        /// depend on that order. For example, index 6 is UEContextReleaseRequest and index 10 is
        /// Service Request. Neither has a constant of its own.
        /// </summary>
        private const int REQUEST_REGISTRATION_INITIAL = 0;
        private const int REQUEST_DEREGISTRATION = 4;
        private const int REQUEST_DEREGISTRATION_SWITCH_OFF = 5;
        private const int REQUEST_PDU_SESSION_ESTABLISHMENT = 7;
        private const int REQUEST_PDU_SESSION_MODIFICATION = 8;
        private const int REQUEST_PDU_SESSION_RELEASE = 9;

        /// <summary>
        /// Template ids compared with TemplateId for entries on Interfaces.InterfaceNAS.
        /// </summary>
        private const int NAS_REGISTRATION_REQUEST = 65;
        private const int NAS_DEREGISTRATION_REQUEST = 69;
        private const int NAS_PDU_SESSION_ESTABLISHMENT_REQUEST = 193;
        private const int NAS_PDU_SESSION_MODIFICATION_REQUEST = 201;
        private const int NAS_PDU_SESSION_RELEASE_REQUEST = 209;

        /// <summary>
        /// Interface numbers compared with Templates[i].Interface, used alongside the Interfaces
        /// enum values.
        /// </summary>
        private const int INTERFACE_PFCP = 3;
        private const int INTERFACE_HSS = 5;
        private const int INTERFACE_AAA = 6;

        /// <summary>
        /// PFCP template ids. Request indexes 0 to 3 select them in this order, both when listing
        /// and when sending.
        /// </summary>
        private const int PFCP_SESSION_ESTABLISHMENT_REQUEST = 50;
        private const int PFCP_SESSION_MODIFICATION_REQUEST = 52;
        private const int PFCP_SESSION_DELETION_REQUEST = 54;
        private const int PFCP_SESSION_REPORT_REQUEST = 56;

        /// <summary>
        /// GTP template ids. They are paired with RequestType values, which are compared with the
        /// PGW request list index.
        /// </summary>
        private const int GTP_CREATE_SESSION_REQUEST = 32;
        private const int GTP_MODIFY_BEARER_REQUEST = 34;
        private const int GTP_DELETE_SESSION_REQUEST = 36;

        /// <summary>
        /// Diameter command codes used as template ids for the HSS and AAA interfaces. When
        /// sending, they also travel in iNGAPInitialSelected.
        /// </summary>
        private const int DIAMETER_AAR = 265;
        private const int DIAMETER_DER = 268;
        private const int DIAMETER_CCR = 272;
        private const int DIAMETER_STR = 275;
        private const int DIAMETER_UAR = 300;
        private const int DIAMETER_SAR = 301;
        private const int DIAMETER_LIR = 302;
        private const int DIAMETER_MAR = 303;
        private const int DIAMETER_RTR = 304;
        private const int DIAMETER_PPR = 305;
        private const int DIAMETER_UDR = 306;
        private const int DIAMETER_PUR_SH = 307;
        private const int DIAMETER_SNR = 308;
        private const int DIAMETER_PNR = 309;
        private const int DIAMETER_ULR = 316;
        private const int DIAMETER_AIR = 318;
        private const int DIAMETER_PUR = 321;
        private const int DIAMETER_NOR = 323;

        public UEInfo SelectedUEInfo { get; set; }
        public SimulatedUE SimulatedUE { get; set; }
        public uint CommandCode { get; set; }

        public uint FxTEApplicationType { get; set; } 
        public uint FxTEApplicationTypeSubType { get; set; } 

        /// <summary>
        /// Null until the first template list response arrives. Each response replaces it as a
        /// whole.
        /// </summary>
        public TemplateListResponse LTemplateListResponse;

        /// <summary>
        /// The socket may call this off the UI thread. Invoke runs the delegate on the thread that
        /// owns the control and waits for it to finish. The control needs a created handle.
        /// </summary>
        public void OnFxSocketResponse(Control control, uint MessageType, Object o)
        {

            control.Invoke(new MethodInvoker(delegate
            {
                if (MessageType == (uint)MessageTypes.TEMPLATELIST_RESPONSE)
                {
                    TemplateListResponse response = o as TemplateListResponse;

                    // A null payload leaves the previously stored list and the combos as they
                    // were.
                    if (o != null)
                    {
                        LTemplateListResponse = response;

                        load_template();
                    }
                }
            }));
        }


        public RallaLio_5GC_RequestDialog()
        {
            InitializeComponent();

            RallaLioApplication.FormTheme(this);

        }

        public RallaLioSUPITable oRallaLioSUPITable;

        public RallaLioUEs oRallaLioUEs;

        /// <summary>
        /// Maps the GGSN request text to the message type used as a template id. Gives 0 for any
        /// other application type, an empty selection, or an unknown text.
        /// </summary>
        private int FindMessageTemplateID()
        {
            if(this.FxTEApplicationType == (uint)TransactionTypes.SPECIFICATION_INTERFACE_PGW_GN_41)
            {
                String sRequest = "";

                if(cmbRequest.SelectedItem != null)
                {
                    sRequest = cmbRequest.SelectedItem.ToString();
                }

                // Matches on the item text, not its position, so the strings must equal those
                // added in the Load handler.
                if(sRequest == "CreatePDPContextRequest")
                {
                    return (int)MessageTypes.CREATE_PDP_CONTEXT_REQUEST;
                } else
                if (sRequest == "UpdatePDPContextRequest")
                {
                    return (int)MessageTypes.UPDATE_PDP_CONTEXT_REQUEST;
                }
                else
                if (sRequest == "DeletePDPContextRequest")
                {
                    return (int)MessageTypes.DELETE_PDP_CONTEXT_REQUEST;
                }
            }

            return 0;
        }

        /// <summary>
        /// Rebuilds the three template combos for the selected request. Index 0 of each combo is
        /// always "Default", which btnSend_Click reads as no template chosen.
        /// </summary>
        private void cmbRequest_SelectedIndexChanged(object sender, EventArgs e)
        {

            cmbNasTemplate.Items.Clear();
            cmbNGAPInitial.Items.Clear();
            cmbUplinkNas.Items.Clear();

            cmbNasTemplate.Items.Add("Default");
            cmbNGAPInitial.Items.Add("Default");
            cmbUplinkNas.Items.Add("Default");

            // Without a template list, only the "Default" entries are offered.
            if (LTemplateListResponse != null)
            {
                int iMessageTemplateID = FindMessageTemplateID();

                for (int i = 0; i < LTemplateListResponse.Templates.Count; i++)
                {

                    if (LTemplateListResponse.Templates[i].Interface == (uint)Interfaces.InterfaceNAS)
                    {
                        // Indexes 0 to 3 are the four registration variants. All of them share the
                        // NAS registration templates.
                        if (cmbRequest.SelectedIndex >= REQUEST_REGISTRATION_INITIAL &&
                            cmbRequest.SelectedIndex < REQUEST_DEREGISTRATION &&
                            LTemplateListResponse.Templates[i].TemplateId == NAS_REGISTRATION_REQUEST)
                        {
                            cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                        } else

                        if ((cmbRequest.SelectedIndex == REQUEST_DEREGISTRATION ||
                            cmbRequest.SelectedIndex == REQUEST_DEREGISTRATION_SWITCH_OFF) &&
                            LTemplateListResponse.Templates[i].TemplateId == NAS_DEREGISTRATION_REQUEST)
                        {
                            cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                        } else

                        if (cmbRequest.SelectedIndex == REQUEST_PDU_SESSION_ESTABLISHMENT && 
                            LTemplateListResponse.Templates[i].TemplateId == NAS_PDU_SESSION_ESTABLISHMENT_REQUEST)
                        {
                            cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                        } else

                        if (cmbRequest.SelectedIndex == REQUEST_PDU_SESSION_MODIFICATION &&
                            LTemplateListResponse.Templates[i].TemplateId == NAS_PDU_SESSION_MODIFICATION_REQUEST)
                        {
                            cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                        } else

                        if (cmbRequest.SelectedIndex == REQUEST_PDU_SESSION_RELEASE &&
                            LTemplateListResponse.Templates[i].TemplateId == NAS_PDU_SESSION_RELEASE_REQUEST)
                        {
                            cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                        }

                    }
                    else
                    if (LTemplateListResponse.Templates[i].Interface == (uint)Interfaces.InterfaceNGAP)
                    {
                        if (LTemplateListResponse.Templates[i].TemplateId == (int)Templates.TEMPLATE_NGAP_INITIAL_UE_MESSAGE)
                        {
                            // NGAP initial UE templates are offered for indexes 0 to 7. That
                            // covers registration, deregistration, UE context release and PDU
                            // session establishment. Modification and later requests get only
                            // "Default".
                            if (cmbRequest.SelectedIndex >= REQUEST_REGISTRATION_INITIAL &&
                                cmbRequest.SelectedIndex < REQUEST_PDU_SESSION_MODIFICATION)                                
                            {
                                cmbNGAPInitial.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            }
                        }
                        else
                        if (LTemplateListResponse.Templates[i].TemplateId == (int)Templates.TEMPLATE_NGAP_UPLINK_NAS_TRANSPORT)
                        {
                            // Uplink NAS transport templates are listed whatever request is
                            // selected.
                            cmbUplinkNas.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                        }

                    }
                    else
                    if (LTemplateListResponse.Templates[i].Interface == INTERFACE_PFCP)
                    {
                        // For PFCP, the request index is the position in the PFCP list, which has
                        // a different meaning from the 5G constants above.
                        if (LTemplateListResponse.Templates[i].TemplateId == PFCP_SESSION_ESTABLISHMENT_REQUEST &&
                            cmbRequest.SelectedIndex == 0)
                        {
                            cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                        }
                        else
                        if (LTemplateListResponse.Templates[i].TemplateId == PFCP_SESSION_MODIFICATION_REQUEST &&
                            cmbRequest.SelectedIndex == 1)
                        {
                            cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                        }
                        else
                        if (LTemplateListResponse.Templates[i].TemplateId == PFCP_SESSION_DELETION_REQUEST &&
                            cmbRequest.SelectedIndex == 2)
                        {
                            cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                        }
                        else
                        if (LTemplateListResponse.Templates[i].TemplateId == PFCP_SESSION_REPORT_REQUEST &&
                            cmbRequest.SelectedIndex == 3)
                        {
                            cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                        }
                            
                    }
                    else
                    if (LTemplateListResponse.Templates[i].Interface == (uint)Interfaces.InterfacePGW)
                    {
                        if (LTemplateListResponse.Templates[i].TemplateId == GTP_CREATE_SESSION_REQUEST &&
                            cmbRequest.SelectedIndex == (uint)RequestType.Request_Create_Session_Request)
                        {
                            cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                        }
                        else
                        if (LTemplateListResponse.Templates[i].TemplateId == GTP_MODIFY_BEARER_REQUEST &&
                            cmbRequest.SelectedIndex == (uint)RequestType.Request_Modify_Bearer_Request)
                        {
                            cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                        }
                        else
                        if (LTemplateListResponse.Templates[i].TemplateId == GTP_DELETE_SESSION_REQUEST &&
                            cmbRequest.SelectedIndex == (uint)RequestType.Request_Delete_Session_Request)
                        {
                            cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                        }
                    }
                    else if (LTemplateListResponse.Templates[i].Interface == INTERFACE_HSS)
                    {
                        // For HSS, the subtype decides what each request index means. The same
                        // pairing of subtype, index and command code must be kept in the Load
                        // handler and in btnSend_Click.
                        if (this.FxTEApplicationTypeSubType == (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_S6D_Roaming)
                        {
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_ULR &&
                                cmbRequest.SelectedIndex == 0)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            } else
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_AIR &&
                            cmbRequest.SelectedIndex == 1)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            } else
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_PUR &&
                            cmbRequest.SelectedIndex == 2)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            } else
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_NOR &&
                            cmbRequest.SelectedIndex == 3)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            }
                            
                        } else 
                        if (this.FxTEApplicationTypeSubType == (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_S6D_Profile_Update)
                        {
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_UDR &&
                                cmbRequest.SelectedIndex == 0)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            }
                            else
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_PUR_SH &&
                            cmbRequest.SelectedIndex == 1)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            }
                            else
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_SNR &&
                            cmbRequest.SelectedIndex == 2)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            }
                            else
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_PNR &&
                            cmbRequest.SelectedIndex == 3)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            }
                        }
                        else if (this.FxTEApplicationTypeSubType == (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_S6D_Registration_Deregistration)
                        {
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_UAR && cmbRequest.SelectedIndex == 0)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            }
                            else
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_SAR && cmbRequest.SelectedIndex == 1)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            }
                            else
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_LIR && cmbRequest.SelectedIndex == 2)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            }
                            else
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_MAR && cmbRequest.SelectedIndex == 3)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            }
                        }
                        else if (this.FxTEApplicationTypeSubType == (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_HSS_HTTP)
                        {
                            // For the HTTP subtype, index 0 maps to MAR, whereas MAR is index 3
                            // under Registration_Deregistration.
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_MAR && cmbRequest.SelectedIndex == 0)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            }
                            else
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_PPR && cmbRequest.SelectedIndex == 1)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            }
                            else
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_SAR && cmbRequest.SelectedIndex == 2)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            }
                            else
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_RTR && cmbRequest.SelectedIndex == 3)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            }
                        }
                    } 
                    else if (LTemplateListResponse.Templates[i].Interface == INTERFACE_AAA)
                    {
                        if (this.FxTEApplicationTypeSubType == (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_WiFi_WPA_Authentication)
                        {
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_DER && cmbRequest.SelectedIndex == 0)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            }
                            else
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_AAR && cmbRequest.SelectedIndex == 1)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            }
                            else
                            if (LTemplateListResponse.Templates[i].TemplateId == DIAMETER_STR && cmbRequest.SelectedIndex == 2)
                            {
                                cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                            }
                        }
                    }
                    else
                    if (LTemplateListResponse.Templates[i].Interface == (uint)Interfaces.InterfaceTcpMessages ||
                        LTemplateListResponse.Templates[i].Interface == (uint)Interfaces.InterfaceTlsMessages)
                    {
                        // TCP and TLS templates are listed for any request. The GX and CHF sends
                        // look up their templates on these interfaces.
                        cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                    }
                    else if( LTemplateListResponse.Templates[i].Interface == (uint)Interfaces.InterfaceGGSN &&
                        LTemplateListResponse.Templates[i].TemplateId == iMessageTemplateID)
                    {
                        // GGSN templates are filtered by the id from FindMessageTemplateID. When
                        // that id is 0, only GGSN templates with TemplateId 0 would be listed.
                        cmbNasTemplate.Items.Add(LTemplateListResponse.Templates[i].TemplateName);
                    }
                }
            }

            // Clearing the items leaves no selection. Selecting 0 puts every combo back on
            // "Default" after each rebuild.
            cmbNasTemplate.SelectedIndex = 0;
            cmbNGAPInitial.SelectedIndex = 0;
            cmbUplinkNas.SelectedIndex = 0;
        }

        /// <summary>
        /// Resets the combos to "Default" first, so they hold a valid selection even when no list
        /// is stored.
        /// </summary>
        private void load_template()
        {
            cmbNasTemplate.Items.Clear();
            cmbNGAPInitial.Items.Clear();
            cmbUplinkNas.Items.Clear();

            cmbNasTemplate.Items.Add("Default");
            cmbNGAPInitial.Items.Add("Default");
            cmbUplinkNas.Items.Add("Default");

            cmbNasTemplate.SelectedIndex = 0;
            cmbNGAPInitial.SelectedIndex = 0;
            cmbUplinkNas.SelectedIndex = 0;


            if (LTemplateListResponse != null)
            {
               
                // Called directly because the request index has not changed, so
                // SelectedIndexChanged would not fire. The handler rebuilds the template combos
                // for the request that is already selected.
                cmbRequest_SelectedIndexChanged(cmbRequest, new EventArgs());

            }
        }

        /// <summary>
        /// A non-null SUPI table selects the 5G request list. Otherwise FxTEApplicationType decides
        /// the list and the template names to request.
        /// </summary>
        private void RallaLio_5GC_RequestDialog_Load(object sender, EventArgs e)
        {
            if(oRallaLioSUPITable != null)
            {
                cmbRequest.Items.Clear();
                cmbRequest.Items.Add("Registration Request - Initial");
                cmbRequest.Items.Add("Registration Request - Mobility");
                cmbRequest.Items.Add("Registration Request - Perodic");                
                cmbRequest.Items.Add("Registration Request - Emergency");
                cmbRequest.Items.Add("DeregistrationRequest");                 
                cmbRequest.Items.Add("DeregistrationRequest-SwitchOff");
                cmbRequest.Items.Add("UEContextReleaseRequest");                       
                cmbRequest.Items.Add("PDUSessionEstablishmentRequest");
                cmbRequest.Items.Add("PDUSessionModificationRequest");           
                cmbRequest.Items.Add("PDUSessionReleaseRequest");
                cmbRequest.Items.Add("Service Request");
                // Setting the index fires cmbRequest_SelectedIndexChanged. That fills each
                // template combo with "Default" before the template list is requested. The
                // response later rebuilds them through load_template.
                cmbRequest.SelectedIndex = 0;

                TemplateListRequest oTemplateListRequest = new TemplateListRequest();

                // List1 and List2 name the template groups the server should return for this
                // dialog.
                oTemplateListRequest.List1 = "NAS5G";
                oTemplateListRequest.List2 = "NGAP";
                UInt32 sequence = 0;

                // The answer arrives through OnFxSocketResponse, which stores it and refills the
                // combos.
                this.FxSocket.SendTemplateListRequest(this, oTemplateListRequest, ref sequence);
            }
            else
            {
                TemplateListRequest oTemplateListRequest = new TemplateListRequest();

                oTemplateListRequest.List1 = "";
                oTemplateListRequest.List2 = "";

                // Non-5G requests use only one template combo, so the two NGAP combos and their
                // labels are hidden.
                cmbNasTemplate.Visible = true;
                cmbNGAPInitial.Visible = false;
                cmbUplinkNas.Visible = false;

                lblNGAPInitial.Visible = false;
                lblUplinkNas.Visible = false;

                cmbNasTemplate.Items.Clear();
                cmbNGAPInitial.Items.Clear();
                cmbUplinkNas.Items.Clear();


               switch(this.FxTEApplicationType)
                {
                    case (uint)TransactionTypes.SPECIFICATION_INTERFACE_PFCP:

                        oTemplateListRequest.List1 = "PFCP";

                        lblNasTemplate.Text = "PFCP";
                        cmbRequest.Items.Clear();
                        cmbRequest.Items.Add("PFCP Session Establishment Request");
                        cmbRequest.Items.Add("PFCP Session Modification Request");
                        cmbRequest.Items.Add("PFCP Session Delete Request");
                        cmbRequest.SelectedIndex = 0;
                        break;
                    case (uint)TransactionTypes.SPECIFICATION_INTERFACE_HSS_S6D:

                        oTemplateListRequest.List1 = "HSS";
                        // List2 carries the subtype as decimal text. For example, a subtype of 7
                        // is sent as "7".
                        oTemplateListRequest.List2 = this.FxTEApplicationTypeSubType.ToString();
                        lblNasTemplate.Text = "HSS";

                        cmbRequest.Items.Clear();
                        // The order of each list below fixes the request index used in
                        // cmbRequest_SelectedIndexChanged and btnSend_Click. Reordering an item
                        // changes which command is sent.
                        if (this.FxTEApplicationTypeSubType == (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_S6D_Roaming)
                        {
                            cmbRequest.Items.Add("Update-Location-Request");
                            cmbRequest.Items.Add("Authentication-Information-Request");
                            cmbRequest.Items.Add("Purge-UE-Request");
                            cmbRequest.Items.Add("Notify-Request");
                        }

                        if (this.FxTEApplicationTypeSubType == (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_S6D_Profile_Update)
                        {
                            cmbRequest.Items.Add("User-Data-Request");
                            cmbRequest.Items.Add("Profile-Update-Request");
                            cmbRequest.Items.Add("Subscribe-Notifications-Request");
                            cmbRequest.Items.Add("Push-Notification-Request");
                        }

                        if (this.FxTEApplicationTypeSubType == (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_S6D_Registration_Deregistration)
                        {
                            cmbRequest.Items.Add("User-Authorization-Request");
                            cmbRequest.Items.Add("Server-Assignment-Request");
                            cmbRequest.Items.Add("Location-Info-Request");
                            cmbRequest.Items.Add("Multimedia-Auth-Request");
                        }

                        if (this.FxTEApplicationTypeSubType == (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_HSS_HTTP)
                        {
                            cmbRequest.Items.Add("Multimedia-Auth-Request");
                            cmbRequest.Items.Add("Push-Profile-Request");
                            cmbRequest.Items.Add("Server-Assignment-Request");
                            cmbRequest.Items.Add("Registration-Termination-Request");
                        }

                        cmbRequest.SelectedIndex = 0;
                        break;

                    case (uint)TransactionTypes.SPECIFICATION_INTERFACE_4G_EIR_S13:
                        oTemplateListRequest.List1 = "4GEIR";
                        lblNasTemplate.Text = "4G-EIR";
                        cmbRequest.Items.Add("Equipment Identity Request");
                        oTemplateListRequest.List2 = "0";
                        cmbRequest.SelectedIndex = 0;
                        break;
                    case (uint)TransactionTypes.SPECIFICATION_INTERFACE_5G_EIR_N17:
                        oTemplateListRequest.List1 = "5GEIR";
                        break;

                    case (uint)TransactionTypes.SPECIFICATION_INTERFACE_GX:
                        oTemplateListRequest.List1 = "PCRF";
                        lblNasTemplate.Text = "PCRF";
                        oTemplateListRequest.List2 = this.FxTEApplicationTypeSubType.ToString();
                        
                        cmbRequest.Items.Add("CreditControlRequest");
                        cmbRequest.SelectedIndex = 0;
                        break;

                    case (uint)TransactionTypes.SPECIFICATION_INTERFACE_SGW:
                        oTemplateListRequest.List1 = "SGW";
                        break;
                    case (uint)TransactionTypes.SPECIFICATION_INTERFACE_PGW:
                        oTemplateListRequest.List1 = "PGW";
                        lblNasTemplate.Text = "PGW";
                        cmbRequest.Items.Clear();
                        cmbRequest.Items.Add("Create Session Request");
                        cmbRequest.Items.Add("Modify Bearer Request");
                        cmbRequest.Items.Add("Delete Session Request");
                        cmbRequest.SelectedIndex = 0;
                        break;

                    case (uint)TransactionTypes.SPECIFICATION_INTERFACE_MME:
                        oTemplateListRequest.List1 = "MME";
                        break;

                    case (uint)TransactionTypes.SPECIFICATION_INTERFACE_SMF:
                        oTemplateListRequest.List1 = "SMF";
                        break;
                    case (uint)TransactionTypes.SPECIFICATION_INTERFACE_AAA_SWa:
                        oTemplateListRequest.List1 = "AAA";
                        lblNasTemplate.Text = "AAA";
                        oTemplateListRequest.List2 = this.FxTEApplicationTypeSubType.ToString();
                        cmbRequest.Items.Clear();
                        if (this.FxTEApplicationTypeSubType == (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_WiFi_WPA_Authentication)
                        {
                            cmbRequest.Items.Add("Diameter-EAP-Request");
                            cmbRequest.Items.Add("AA-Request");
                            cmbRequest.Items.Add("Session-Termination-Request");
                            cmbRequest.SelectedIndex = 0;
                        }
                        break;
                    case (uint)TransactionTypes.SPECIFICATION_INTERFACE_CHF:
                        oTemplateListRequest.List1 = "CHF";
                        lblNasTemplate.Text = "CHF";
                        oTemplateListRequest.List2 = this.FxTEApplicationTypeSubType.ToString();

                        cmbRequest.Items.Add("CreditControlRequest");
                        cmbRequest.SelectedIndex = 0;
                        break;
                    case (uint)TransactionTypes.SPECIFICATION_INTERFACE_AUSF_UDM_N13:
                        oTemplateListRequest.List1 = "AUSF";
                        break;
                    case (uint)TransactionTypes.SPECIFICATION_INTERFACE_UDM:
                        oTemplateListRequest.List1 = "UDM";
                        break;

                    case (uint)TransactionTypes.SPECIFICATION_INTERFACE_PGW_GN_41:

                        oTemplateListRequest.List1 = "GGSN";
                        lblNasTemplate.Text = "GGSN";
                        oTemplateListRequest.List2 = this.FxTEApplicationTypeSubType.ToString();

                        cmbRequest.Items.Add("CreatePDPContextRequest");
                        cmbRequest.Items.Add("UpdatePDPContextRequest");
                        cmbRequest.Items.Add("DeletePDPContextRequest");
                        cmbRequest.SelectedIndex = 0;
                        break;
                    default:

                        // Other application types send no template request, so the template combo
                        // stays empty.
                        return;
                }

                UInt32 sequence = 0;
                this.FxSocket.SendTemplateListRequest(this, oTemplateListRequest, ref sequence);



            }
        }

        public RallaLioSocket FxSocket;

        private void cmbNGAPInitial_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns the position in LTemplateListResponse.Templates of the first entry with this
        /// interface and name. It does not return that entry's TemplateId. Gives 0 when no list is
        /// stored or nothing matches.
        /// </summary>
        private uint getSelectedTemplateId(String text, int interfaceId, int templateId)
        {
            if (LTemplateListResponse != null)
            {
                for (int i = 0; i < LTemplateListResponse.Templates.Count; i++)
                {
                    // Names are compared exactly. The combos are DropDownList, so their Text is
                    // always one of the listed names.
                    if (LTemplateListResponse.Templates[i].Interface == interfaceId &&
                         LTemplateListResponse.Templates[i].TemplateName == text)
                    {
                        return (uint)i;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Every branch closes the dialog after sending. It closes even when the sender object is
        /// null and nothing goes out.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            // 999999 marks a template combo left at "Default". It is passed on unchanged unless a
            // branch below overwrites it.
            UInt32 iNasTemplateId = 999999;
            UInt32 iNGAPInitialSelected = 999999;
            UInt32 iNGAPUpLinkNasSelected = 999999;

            // NAS registration is the starting value. The deregistration and PDU session indexes
            // replace it below.
            int nasTemplateId = NAS_REGISTRATION_REQUEST;

            if(cmbRequest.SelectedIndex == REQUEST_DEREGISTRATION ||
                cmbRequest.SelectedIndex == REQUEST_DEREGISTRATION_SWITCH_OFF)
            {
                nasTemplateId = NAS_DEREGISTRATION_REQUEST;
            } else
            if(cmbRequest.SelectedIndex == REQUEST_PDU_SESSION_ESTABLISHMENT)
            {
                nasTemplateId = 169;
            } else
            if (cmbRequest.SelectedIndex == REQUEST_PDU_SESSION_MODIFICATION)
            {
                nasTemplateId = NAS_PDU_SESSION_MODIFICATION_REQUEST;
            } else
            if (cmbRequest.SelectedIndex == REQUEST_PDU_SESSION_RELEASE)
            {
                nasTemplateId = NAS_PDU_SESSION_RELEASE_REQUEST;
            }


            // Index 0 is "Default", so no lookup is done and the 999999 marker stays.
            if (cmbNasTemplate.SelectedIndex > 0)
            {
                

                iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, (int)Interfaces.InterfaceNAS, nasTemplateId);
            }

            

            if (cmbNGAPInitial.SelectedIndex > 0)
            {


                iNGAPInitialSelected = this.getSelectedTemplateId(cmbNGAPInitial.Text, (int)Interfaces.InterfaceNGAP, (int)Templates.TEMPLATE_NGAP_INITIAL_UE_MESSAGE);
            }

            

            if (cmbUplinkNas.SelectedIndex > 0)
            {
               

                iNGAPUpLinkNasSelected = this.getSelectedTemplateId(cmbUplinkNas.Text, (int)Interfaces.InterfaceNGAP, (int)Templates.TEMPLATE_NGAP_UPLINK_NAS_TRANSPORT);
            }

            // The non-5G branches below recompute iNasTemplateId whatever the combo shows. Each
            // branch ends the dialog.
            if(this.FxTEApplicationType == (uint)TransactionTypes.SPECIFICATION_INTERFACE_PFCP)
            {
                if (cmbRequest.SelectedIndex == 0)
                {
                    nasTemplateId = PFCP_SESSION_ESTABLISHMENT_REQUEST;
                }
                else
                if (cmbRequest.SelectedIndex == 1)
                {
                    nasTemplateId = PFCP_SESSION_MODIFICATION_REQUEST;
                }
                else
                if (cmbRequest.SelectedIndex == 2)
                {
                    nasTemplateId = PFCP_SESSION_DELETION_REQUEST;
                }
                else
                if (cmbRequest.SelectedIndex == 3)
                {
                    nasTemplateId = PFCP_SESSION_REPORT_REQUEST;
                }

                // This lookup runs even when "Default" is selected. With "Default" as the text, it
                // matches only a PFCP template named "Default", and otherwise yields 0 rather than
                // 999999.
                iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_PFCP, nasTemplateId);

                if(this.oRallaLioUEs != null)
                {
                    // The two NGAP values are still 999999 or positions from the hidden combos.
                    // They are forwarded as they are.
                    this.oRallaLioUEs.Send_RequestByTemplateRequest(this.FxTEApplicationType, this.SimulatedUE.IMSI, (uint)cmbRequest.SelectedIndex, iNasTemplateId, iNGAPInitialSelected, iNGAPUpLinkNasSelected);
                }

                this.Close();
            }
            else
             if (this.FxTEApplicationType == (uint)TransactionTypes.SPECIFICATION_INTERFACE_PGW)
            {
                if (cmbRequest.SelectedIndex == (uint)RequestType.Request_Create_Session_Request)
                {
                    nasTemplateId = GTP_CREATE_SESSION_REQUEST;
                }
                else
                if (cmbRequest.SelectedIndex == (uint)RequestType.Request_Modify_Bearer_Request)
                {
                    nasTemplateId = GTP_MODIFY_BEARER_REQUEST;
                }
                else
                if (cmbRequest.SelectedIndex == (uint)RequestType.Request_Delete_Session_Request)
                {
                    nasTemplateId = GTP_DELETE_SESSION_REQUEST;
                }

                // This lookup also runs with "Default" selected, so the 999999 marker does not
                // survive into this send.
                iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, (int)Interfaces.InterfacePGW, nasTemplateId);

                if (this.oRallaLioUEs != null)
                {
                    this.oRallaLioUEs.Send_RequestByTemplateRequest(this.FxTEApplicationType, this.SimulatedUE.IMSI, (uint)cmbRequest.SelectedIndex, iNasTemplateId, iNGAPInitialSelected, iNGAPUpLinkNasSelected);
                }

                this.Close();
            }
            else
            if (this.FxTEApplicationType == (uint)TransactionTypes.SPECIFICATION_INTERFACE_HSS_S6D)
            {
                if (this.FxTEApplicationTypeSubType == (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_S6D_Roaming)
                {
                    if (cmbRequest.SelectedIndex == 0)
                    {
                        // In the HSS branches, iNGAPInitialSelected carries the Diameter command
                        // code, here 316, not a template position. The sixth argument of the send
                        // carries the subtype in place of the uplink NAS selection.
                        iNGAPInitialSelected = DIAMETER_ULR;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_HSS, DIAMETER_ULR);
                    }
                    else
                    if (cmbRequest.SelectedIndex == 1)
                    {
                        iNGAPInitialSelected = DIAMETER_AIR;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_HSS, DIAMETER_AIR);
                    }
                    else
                    if (cmbRequest.SelectedIndex == 2)
                    {
                        iNGAPInitialSelected = DIAMETER_PUR;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_HSS, DIAMETER_PUR);
                    }
                    else
                    if (cmbRequest.SelectedIndex == 3)
                    {
                        iNGAPInitialSelected = DIAMETER_NOR;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_HSS, DIAMETER_NOR);
                    }
                }
                else
                if (this.FxTEApplicationTypeSubType == (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_S6D_Profile_Update)
                {
                    if (cmbRequest.SelectedIndex == 0)
                    {
                        iNGAPInitialSelected = DIAMETER_UDR;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_HSS, DIAMETER_UDR);
                    }
                    else
                    if (cmbRequest.SelectedIndex == 1)
                    {
                        iNGAPInitialSelected = DIAMETER_PUR_SH;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_HSS, DIAMETER_PUR_SH);
                    }
                    else
                    if (cmbRequest.SelectedIndex == 2)
                    {
                        iNGAPInitialSelected = DIAMETER_SNR;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_HSS, DIAMETER_SNR);
                    }
                    else
                    if (cmbRequest.SelectedIndex == 3)
                    {
                        iNGAPInitialSelected = DIAMETER_PNR;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_HSS, DIAMETER_PNR);
                    }
                }
                else
                if (this.FxTEApplicationTypeSubType == (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_S6D_Registration_Deregistration)
                {
                    if (cmbRequest.SelectedIndex == 0)
                    {
                        iNGAPInitialSelected = DIAMETER_UAR;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_HSS, DIAMETER_UAR);
                    }
                    else
                    if (cmbRequest.SelectedIndex == 1)
                    {
                        iNGAPInitialSelected = DIAMETER_SAR;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_HSS, DIAMETER_SAR);
                    }
                    else
                    if (cmbRequest.SelectedIndex == 2)
                    {
                        iNGAPInitialSelected = DIAMETER_LIR;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_HSS, DIAMETER_LIR);
                    }
                    else
                    if (cmbRequest.SelectedIndex == 3)
                    {
                        iNGAPInitialSelected = DIAMETER_MAR;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_HSS, DIAMETER_MAR);
                    }
                }
                else
                if (this.FxTEApplicationTypeSubType == (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_HSS_HTTP)
                {
                    if (cmbRequest.SelectedIndex == 0)
                    {
                        iNGAPInitialSelected = DIAMETER_MAR;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_HSS, DIAMETER_MAR);
                    }
                    else
                    if (cmbRequest.SelectedIndex == 1)
                    {
                        iNGAPInitialSelected = DIAMETER_PPR;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_HSS, DIAMETER_PPR);
                    }
                    else
                    if (cmbRequest.SelectedIndex == 2)
                    {
                        iNGAPInitialSelected = DIAMETER_SAR;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_HSS, DIAMETER_SAR);
                    }
                    else
                    if (cmbRequest.SelectedIndex == 3)
                    {
                        iNGAPInitialSelected = DIAMETER_RTR;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_HSS, DIAMETER_RTR);
                    }
                }


                // Sixth argument is the subtype here, not the uplink NAS selection passed in the
                // PFCP and PGW branches.
                if (this.oRallaLioUEs != null)
                {
                    this.oRallaLioUEs.Send_RequestByTemplateRequest(this.FxTEApplicationType, this.SimulatedUE.IMSI, (uint)cmbRequest.SelectedIndex, iNasTemplateId, iNGAPInitialSelected, this.FxTEApplicationTypeSubType);
                }

                this.Close();
            }
            else
            if (this.FxTEApplicationType == (uint)TransactionTypes.SPECIFICATION_INTERFACE_AAA_SWa)
            {
                if (this.FxTEApplicationTypeSubType == (uint)Gx_Subtypes.SPECIFICATION_INTERFACE_WiFi_WPA_Authentication)
                {
                    if (cmbRequest.SelectedIndex == 0)
                    {
                        // As in the HSS branch, the Diameter command code travels in
                        // iNGAPInitialSelected, and the subtype travels as the last argument.
                        iNGAPInitialSelected = DIAMETER_DER;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_AAA, DIAMETER_DER);
                    } else
                    if (cmbRequest.SelectedIndex == 1)
                    {
                        iNGAPInitialSelected = DIAMETER_AAR;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_AAA, DIAMETER_AAR);
                    } else
                    if (cmbRequest.SelectedIndex == 2)
                    {
                        iNGAPInitialSelected = DIAMETER_STR;
                        iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, INTERFACE_AAA, DIAMETER_STR);
                    }
                }

                if (this.oRallaLioUEs != null)
                {
                    this.oRallaLioUEs.Send_RequestByTemplateRequest(this.FxTEApplicationType, this.SimulatedUE.IMSI, (uint)cmbRequest.SelectedIndex, iNasTemplateId, iNGAPInitialSelected, this.FxTEApplicationTypeSubType);
                }

                this.Close();
            }
            else
            if (this.FxTEApplicationType == (uint)TransactionTypes.SPECIFICATION_INTERFACE_GX)
            {
                // GX and CHF send no command code of their own in this slot. 0 is passed instead.
                iNGAPInitialSelected = 0;
                // The GX template is looked up among TCP message templates, the ones listed for
                // any request.
                iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, (int)Interfaces.InterfaceTcpMessages, DIAMETER_CCR);

                if (this.oRallaLioUEs != null)
                {
                    this.oRallaLioUEs.Send_RequestByTemplateRequest(this.FxTEApplicationType, this.SimulatedUE.IMSI, (uint)cmbRequest.SelectedIndex, iNasTemplateId, iNGAPInitialSelected, this.FxTEApplicationTypeSubType);
                }

                this.Close();
            }
            else
            if (this.FxTEApplicationType == (uint)TransactionTypes.SPECIFICATION_INTERFACE_CHF)
            {
                iNGAPInitialSelected = 0;
                // The CHF template is looked up among TLS message templates.
                iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, (int)Interfaces.InterfaceTlsMessages, DIAMETER_CCR);

                if (this.oRallaLioUEs != null)
                {
                    this.oRallaLioUEs.Send_RequestByTemplateRequest(this.FxTEApplicationType, this.SimulatedUE.IMSI, (uint)cmbRequest.SelectedIndex, iNasTemplateId, iNGAPInitialSelected, this.FxTEApplicationTypeSubType);
                }

                this.Close();
            } else
            if (this.FxTEApplicationType == (uint)TransactionTypes.SPECIFICATION_INTERFACE_PGW_GN_41)
            {
                // Uses the same request-text mapping that filtered the GGSN templates when the
                // list was built.
                int iMessageTemplateID = FindMessageTemplateID();

                iNGAPInitialSelected = 0;
                iNasTemplateId = this.getSelectedTemplateId(cmbNasTemplate.Text, (int)Interfaces.InterfaceGGSN, iMessageTemplateID);
                
                if (this.oRallaLioUEs != null)
                {
                    this.oRallaLioUEs.Send_RequestByTemplateRequest(this.FxTEApplicationType, this.SimulatedUE.IMSI, (uint)cmbRequest.SelectedIndex, iNasTemplateId, iNGAPInitialSelected, this.FxTEApplicationTypeSubType);
                }

                this.Close();
            }
            else
            {
                // 5G path. The request goes to the whole SUPI table, using the 5G request index.
                // The template values are positions, or 999999 for combos left at "Default".
                if (this.oRallaLioSUPITable != null)
                {
                    this.oRallaLioSUPITable.Send_RequestByTemplateRequest((UInt32)cmbRequest.SelectedIndex, iNasTemplateId, iNGAPInitialSelected, iNGAPUpLinkNasSelected);
                }

                this.Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
