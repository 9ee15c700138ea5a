namespace FxTest
{
    /// <summary>
    /// Message codes between FxTest and the test engine, a request and its reply each. They start
    /// at 1001 so they cannot clash with the GTPv1 codes used as GGSN template ids.
    /// </summary>
    public enum MessageTypes : uint
    {
        CREATE_PDP_CONTEXT_REQUEST = 16,
        UPDATE_PDP_CONTEXT_REQUEST = 18,
        DELETE_PDP_CONTEXT_REQUEST = 20,

        UELIST_REQUEST = 1001,
        UELIST_RESPONSE,
        TEMPLATELIST_REQUEST,
        TEMPLATELIST_RESPONSE,
        SIMULATED_UE_REQUEST,
        SIMULATED_UE_RESPONSE,
        TEST_REQUEST,
        TEST_RESPONSE,
        COMMAND_REQUEST,
        COMMAND_RESPONSE,
        PROTO_SETTINGS_SAVE_REQUEST,
        PROTO_SETTINGS_SAVE_RESPONSE,
        PROTO_SETTINGS_LOAD_REQUEST,
        PROTO_SETTINGS_LOAD_RESPONSE
    }

    /// <summary>
    /// The node under test; each value is its FxTestApplicationType.
    /// </summary>
    public enum TransactionTypes : uint
    {
        SPECIFICATION_INTERFACE_PFCP = (uint)FxTestApplicationType.UPF,
        SPECIFICATION_INTERFACE_SMF = (uint)FxTestApplicationType.SMF,
        SPECIFICATION_INTERFACE_MME = (uint)FxTestApplicationType.MME,
        SPECIFICATION_INTERFACE_PGW = (uint)FxTestApplicationType.PGW,
        SPECIFICATION_INTERFACE_SGW = (uint)FxTestApplicationType.SGW,
        SPECIFICATION_INTERFACE_HSS_S6D = (uint)FxTestApplicationType.HSS,
        SPECIFICATION_INTERFACE_4G_EIR_S13 = (uint)FxTestApplicationType.FourGEIR,
        SPECIFICATION_INTERFACE_5G_EIR_N17 = (uint)FxTestApplicationType.FiveGEIR,
        SPECIFICATION_INTERFACE_GX = (uint)FxTestApplicationType.PCRF,
        SPECIFICATION_INTERFACE_AAA_SWa = (uint)FxTestApplicationType.AAA,
        SPECIFICATION_INTERFACE_CHF = (uint)FxTestApplicationType.CHF,
        SPECIFICATION_INTERFACE_UDM = (uint)FxTestApplicationType.UDM,
        SPECIFICATION_INTERFACE_AUSF_UDM_N13 = (uint)FxTestApplicationType.AUSF,
        SPECIFICATION_INTERFACE_PGW_GN_41 = (uint)FxTestApplicationType.GGSN
    }

    /// <summary>
    /// Subtypes of the HSS and AAA interfaces; the request dialog sends the subtype as List2.
    /// </summary>
    public enum Gx_Subtypes : uint
    {
        SPECIFICATION_INTERFACE_S6D_Roaming = 1,
        SPECIFICATION_INTERFACE_S6D_Profile_Update,
        SPECIFICATION_INTERFACE_S6D_Registration_Deregistration,
        SPECIFICATION_INTERFACE_HSS_HTTP,
        SPECIFICATION_INTERFACE_WiFi_WPA_Authentication
    }

    /// <summary>
    /// Template interfaces. PFCP (3), HSS (5) and AAA (6) are the request dialog's own constants.
    /// </summary>
    public enum Interfaces : uint
    {
        InterfaceNAS = 1,
        InterfaceNGAP = 2,
        InterfacePGW = 4,
        InterfaceTcpMessages = 7,
        InterfaceTlsMessages = 8,
        InterfaceGGSN = 9
    }

    /// <summary>
    /// NGAP template ids: the NGAP procedure codes.
    /// </summary>
    public enum Templates : uint
    {
        TEMPLATE_NGAP_INITIAL_UE_MESSAGE = 15,
        TEMPLATE_NGAP_UPLINK_NAS_TRANSPORT = 46
    }

    /// <summary>
    /// PGW requests, by their position in the request dialog's PGW list.
    /// </summary>
    public enum RequestType : uint
    {
        Request_Create_Session_Request = 0,
        Request_Modify_Bearer_Request = 1,
        Request_Delete_Session_Request = 2
    }
}
