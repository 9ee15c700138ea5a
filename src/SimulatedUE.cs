/*
 * Presents one simulated UE as a row of display strings. The raw state lives in six generic uint
 * slots, U32_1 to U32_6, and in DataObj, whose runtime type (MMEUEInfo, PFCPStats or PGWUEInfo)
 * decides which getters can work. ApplicationType and the value of U32_5 choose how some slots are
 * worded. Most read-only properties go through two lookups: GetMMEValue for MME bearer fields, and
 * PFCP_Get for PFCP and PGW fields, keyed by the integer constants declared at the top. Zero
 * values mostly read as an empty string, and 32-bit addresses are rendered in dotted form.
 */
using System.Net;

namespace FxTest
{
    public class SimulatedUE
    {

        /// <summary>
        /// Keys for PFCP_Get from 1 to 9; each one reads a single field of a PFCPStats held in
        /// DataObj.
        /// </summary>
        public const int PFCP__UEIP = 1;
        public const int PFCP__ACCESS_TEID = 2;
        public const int PFCP__UPF_TEID = 3;
        public const int PFCP__PKTS_SENT = 4;
        public const int PFCP__PKTS_RECV = 5;
        public const int PFCP__BYTES_SENT = 6;
        public const int PFCP__BYTES_RECV = 7;
        public const int PFCP__CP_SEID = 8;
        public const int PFCP__UP_SEID = 9;


        /// <summary>
        /// Keys for PFCP_Get from 51 to 64, reading fields of a PGWUEInfo held in DataObj; the _1
        /// and _2 keys address the two numbered field sets of that record in the same order.
        /// </summary>
        public const int PGW__SGW_TEID = 51;
        public const int PGW__PGW_TEID = 52;
        public const int PGW__PGW_SessionId_1 = 53;
        public const int PGW__PGW_Status_1 = 54;
        public const int PGW__PGW_UEIP_1 = 55;
        public const int PGW__PGW_UPF_TEID_1 = 56;
        public const int PGW__PGW_RANIP_1 = 57;
        public const int PGW__PGW_RANTEID_1 = 58;
        public const int PGW__PGW_SessionId_2 = 59;
        public const int PGW__PGW_Status_2 = 60;
        public const int PGW__PGW_UEIP_2 = 61;
        public const int PGW__PGW_UPF_TEID_2 = 62;
        public const int PGW__PGW_RANIP_2 = 63;
        public const int PGW__PGW_RANTEID_2 = 64;

        public SimulatedUE()
        { 
        }

        public int CommOPC { get; set; }
        public string IMSI { get; set; }

        /// <summary>
        /// The meaning of each generic slot depends on the getter that reads it. U32_1 feeds
        /// UEStatus and Data1. U32_2 to U32_4 feed CommandCode, RequestNo, RequestType and Data2 to
        /// Data4. U32_5 feeds ResultCode and Data5, and it also selects the wording in Status_1,
        /// UPF_IP_1 and Data1.
        /// </summary>
        public uint U32_1 { get; set; }
        public uint U32_2 { get; set; }
        public uint U32_3 { get; set; }
        public uint U32_4 { get; set; }
        public uint U32_5 { get; set; }
        public uint U32_6 { get; set; }

        /// <summary>
        /// Data1 to Data5 produce text only for UPF; Data1 also produces text for FourGEIR, and
        /// every other type reads as blank.
        /// </summary>
        public FxTestApplicationType ApplicationType { get; set; }

        /// <summary>
        /// Holds the protocol-specific record. Getters cast it to MMEUEInfo, PFCPStats or
        /// PGWUEInfo, so it must match the group of getters being read.
        /// </summary>
        public object DataObj { get; set; }

        public string UEStatus
        {
            get
            {
                // Only the value 1 counts as registered; 0 and every other value read as
                // deregistered.
                if (U32_1 == 1)
                    return "EMM-REGISTERED";
                else
                    return "EMM-DEREGISTERED";
            }
        }

        /// <summary>
        /// Resolves one MME display field by name from an MMEUEInfo in DataObj. A null DataObj, a
        /// DataObj of another type, or an unknown key all give an empty string. Every key except
        /// MME_GUTI reads the first bearer and stays blank while its BearerId is 0. For example,
        /// BearerId 5 with eNB_Teid 1234 gives "1234" for MME_ENB_TEID_1.
        /// </summary>
        public string GetMMEValue(string key)
        {
            if (DataObj != null)
            {
                // The as cast yields null instead of throwing when DataObj holds a PFCP or PGW
                // record, which routes those cases to the final empty return.
                MMEUEInfo p = DataObj as MMEUEInfo;
                if (p != null)
                {
                    switch (key)
                    {
                        case "MME_GUTI":
                            // GUTI skips the bearer check, so it can be non-empty before the first
                            // bearer has an id.
                            return p.GUTI;
                        case "MME_EPSBearerID_1":
                            // A BearerId of 0 marks the first bearer as not set up, so all of its
                            // other fields are hidden as blank.
                            if (p.Bearers[0].BearerId == 0)
                                return "";
                            else
                                return p.Bearers[0].BearerId.ToString();
                        // The stored address is wrapped in an IPAddress so that it prints in
                        // dotted form instead of as a raw number.
                        case "MME_UE_IP_1":
                            if (p.Bearers[0].BearerId == 0)
                                return "";
                            else
                                return new IPAddress(p.Bearers[0].UEIPv4).ToString();
                        case "MME_SGW_U_IP_1":
                            if (p.Bearers[0].BearerId == 0)
                                return "";
                            else
                                return new IPAddress(p.Bearers[0].SGW_U_IPv4).ToString();
                        case "MME_SGW_U_TEID":
                            if (p.Bearers[0].BearerId == 0)
                                return "";
                            else
                                return p.Bearers[0].SGW_Teid.ToString();
                        case "MME_ENB_IPv4_1":
                            if (p.Bearers[0].BearerId == 0)
                                return "";
                            else
                                return new IPAddress(p.Bearers[0].eNB_U_IPv4).ToString();
                        case "MME_ENB_TEID_1":
                            if (p.Bearers[0].BearerId == 0)
                                return "";
                            else
                                return p.Bearers[0].eNB_Teid.ToString();
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Named wrappers over GetMMEValue, one per key, so each MME field can be read as an
        /// ordinary property.
        /// </summary>
        public string MME_GUTI
        {
            get { return GetMMEValue("MME_GUTI"); }
        }
        public string MME_EPSBearerID_1
        {
            get
            {
                return GetMMEValue("MME_EPSBearerID_1");
            }
        }
        public string MME_UE_IP_1
        {
            get
            {
                return GetMMEValue("MME_UE_IP_1");
            }
        }
        public string MME_SGW_U_IP_1
        {
            get
            {
                return GetMMEValue("MME_SGW_U_IP_1");
            }
        }
        public string MME_SGW_U_TEID
        {
            get
            {
                return GetMMEValue("MME_SGW_U_TEID");
            }
        }
        public string MME_ENB_IPv4_1
        {
            get
            {
                return GetMMEValue("MME_ENB_IPv4_1");
            }
        }
        public string MME_ENB_TEID_1
        {
            get
            {
                return GetMMEValue("MME_ENB_TEID_1");
            }
        }

        /// <summary>
        /// CommandCode, RequestNo, RequestType and ResultCode print U32_2 to U32_5 in decimal and
        /// show 0 as blank. They do this whatever the ApplicationType.
        /// </summary>
        public string CommandCode
        {
            get
            {
                if (U32_2 == 0)
                    return "";
                else
                    return U32_2.ToString();
            }
        }

        public string RequestNo
        {
            get
            {
                if (U32_3 == 0)
                    return "";
                else
                    return U32_3.ToString();
            }
        }
        public string RequestType
        {
            get
            {
                if (U32_4 == 0)
                    return "";
                else
                    return U32_4.ToString();
            }
        }
        public string ResultCode
        {
            get
            {
                if (U32_5 == 0)
                    return "";
                else
                    return U32_5.ToString();
            }
        }

        /// <summary>
        /// Looks up one field by the integer keys declared above. Keys 1 to 9 cast DataObj to
        /// PFCPStats, and keys 51 to 64 cast it to PGWUEInfo, so the caller must pick keys that
        /// match the record held; a mismatched type makes the cast throw. A null DataObj or an
        /// unknown key gives an empty string. PFCP fields are returned even when zero, while PGW
        /// fields other than Status_1 turn 0 into blank.
        /// </summary>
        public string PFCP_Get(int id)
        {
            if (DataObj == null)
                return "";
            else
            {
                switch (id)
                {
                    case PFCP__UEIP:
                        return IPAddress.Parse(((PFCPStats)DataObj).ue_ip.ToString()).ToString();
                    case PFCP__ACCESS_TEID:
                        return ((PFCPStats)DataObj).access_teid.ToString();
                    case PFCP__UPF_TEID:
                        return ((PFCPStats)DataObj).upf_teid.ToString();
                    case PFCP__PKTS_SENT:
                        return ((PFCPStats)DataObj).pkts_sent.ToString();
                    case PFCP__PKTS_RECV:
                        return ((PFCPStats)DataObj).pkts_recv.ToString();
                    case PFCP__BYTES_SENT:
                        return ((PFCPStats)DataObj).bytes_sent.ToString();
                    case PFCP__BYTES_RECV:
                        return ((PFCPStats)DataObj).bytes_recv.ToString();
                    case PFCP__CP_SEID:
                        return ((PFCPStats)DataObj).cp_seid.ToString();
                    case PFCP__UP_SEID:
                        return ((PFCPStats)DataObj).up_seid.ToString();

                    //PGW START...

                    case PGW__SGW_TEID:
                        if (((PGWUEInfo)DataObj).SGWTeid == 0)
                            return "";
                        return ((PGWUEInfo)DataObj).SGWTeid.ToString();
                    case PGW__PGW_TEID:
                        if (((PGWUEInfo)DataObj).PGWTeid == 0)
                            return "";
                        return ((PGWUEInfo)DataObj).PGWTeid.ToString();
                    case PGW__PGW_SessionId_1:
                        if (((PGWUEInfo)DataObj).SessionId_1 == 0)
                            return "";
                        return ((PGWUEInfo)DataObj).SessionId_1.ToString();
                    // Status_1 has no zero check here, so it can return "0"; the Status_1 property
                    // tests for that text itself.
                    case PGW__PGW_Status_1:
                        return ((PGWUEInfo)DataObj).Status_1.ToString();
                    // PGW addresses are returned as decimal numbers here; UEIP_1, RANIP_1 and
                    // their _2 forms turn them into dotted form.
                    case PGW__PGW_UEIP_1:
                        if (((PGWUEInfo)DataObj).UEIP_1 == 0)
                            return "";
                        return ((PGWUEInfo)DataObj).UEIP_1.ToString();
                    case PGW__PGW_UPF_TEID_1:
                        if (((PGWUEInfo)DataObj).UPFTEID_1 == 0)
                            return "";
                        return ((PGWUEInfo)DataObj).UPFTEID_1.ToString();
                    case PGW__PGW_RANIP_1:
                        if (((PGWUEInfo)DataObj).RANIP_1 == 0)
                            return "";
                        return ((PGWUEInfo)DataObj).RANIP_1.ToString();
                    case PGW__PGW_RANTEID_1:
                        if (((PGWUEInfo)DataObj).RANTEID_1 == 0)
                            return "";
                        return ((PGWUEInfo)DataObj).RANTEID_1.ToString();
                    case PGW__PGW_SessionId_2:
                        if (((PGWUEInfo)DataObj).SessionId_2 == 0)
                            return "";
                        return ((PGWUEInfo)DataObj).SessionId_2.ToString();
                    case PGW__PGW_Status_2:
                        if (((PGWUEInfo)DataObj).Status_2 == 0)
                            return "";
                        return ((PGWUEInfo)DataObj).Status_2.ToString();
                    case PGW__PGW_UEIP_2:
                        if (((PGWUEInfo)DataObj).UEIP_2 == 0)
                            return "";
                        return ((PGWUEInfo)DataObj).UEIP_2.ToString();
                    case PGW__PGW_UPF_TEID_2:
                        if (((PGWUEInfo)DataObj).UPFTEID_2 == 0)
                            return "";
                        return ((PGWUEInfo)DataObj).UPFTEID_2.ToString();
                    case PGW__PGW_RANIP_2:
                        if (((PGWUEInfo)DataObj).RANIP_2 == 0)
                            return "";
                        return ((PGWUEInfo)DataObj).RANIP_2.ToString();
                    case PGW__PGW_RANTEID_2:
                        if (((PGWUEInfo)DataObj).RANTEID_2 == 0)
                            return "";
                        return ((PGWUEInfo)DataObj).RANTEID_2.ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// Named wrappers over PFCP_Get for the nine PFCP keys; all of them need a PFCPStats in
        /// DataObj.
        /// </summary>
        public string PFCPSeid
        {
            get { return PFCP_Get(PFCP__CP_SEID); }
        }
        public string PFCPUPFSeid
        {
            get { return PFCP_Get(PFCP__UP_SEID); }
        }
        public string PFCPAccessTeid
        {
            get { return PFCP_Get(PFCP__ACCESS_TEID); }
        }
        public string PFCPUeIP
        {
            get { return PFCP_Get(PFCP__UEIP); }
        }
        public string PFCPUPFTeid
        {
            get { return PFCP_Get(PFCP__UPF_TEID); }
        }
        public string PFCPPktsRecv
        {
            get { return PFCP_Get(PFCP__PKTS_RECV); }
        }
        public string PFCPPktsSent
        {
            get { return PFCP_Get(PFCP__PKTS_SENT); }
        }
        public string PFCPBytesSent
        {
            get { return PFCP_Get(PFCP__BYTES_SENT); }
        }
        public string PFCPBytesRecv
        {
            get { return PFCP_Get(PFCP__BYTES_RECV); }
        }



        /// <summary>
        /// SGWTeid and PGWTeid read a PGWUEInfo through PFCP_Get and are blank when the TEID is 0.
        /// </summary>
        public string SGWTeid
        {
            get { return PFCP_Get(PGW__SGW_TEID); }
        }

        public string PGWTeid
        {
            get { return PFCP_Get(PGW__PGW_TEID); }
        }
        public string SessionId_1
        {
            get
            {
                // Both an empty string and "0" count as absent and give blank. Each comparison
                // calls PFCP_Get again, so DataObj is read afresh every time.
                if (PFCP_Get(PGW__PGW_SessionId_1) != "0" && PFCP_Get(PGW__PGW_SessionId_1) != "")
                    return PFCP_Get(PGW__PGW_SessionId_1);
                else
                    return "";
            }
        }
        /// <summary>
        /// The wording of the status depends on U32_5. At 20 it is a GTP cause, where 100001 is
        /// shown as "No Connection" and other nonzero codes go through GTPCause.GetCause. At 40 it
        /// comes from CStatus_1: 1 is "Created" and 2 "Deleted". For any other value it is blank.
        /// </summary>
        public string Status_1
        {
            get
            {
                if (U32_5 == 20)
                {
                    // At 20, the raw status is compared as text. PFCP_Get does not blank this
                    // field, so it may return "0", which is why the next test rejects "0" as well
                    // as an empty string.
                    if (PFCP_Get(PGW__PGW_Status_1) == "100001")
                    {
                        return "No Connection";
                    }
                    else if (PFCP_Get(PGW__PGW_Status_1) != "0" && PFCP_Get(PGW__PGW_Status_1) != "")
                        return GTPCause.GetCause(PFCP_Get(PGW__PGW_Status_1));
                    else
                        return "";
                }
                else if (U32_5 == 40)
                {
                    // This branch casts DataObj directly instead of going through PFCP_Get, so it
                    // needs a non-null PGWUEInfo. It reads CStatus_1 rather than the Status_1
                    // cause code.
                    if (((PGWUEInfo)DataObj).CStatus_1 == 1)
                    {
                        return "Created";
                    }
                    else if (((PGWUEInfo)DataObj).CStatus_1 == 2)
                    {
                        return "Deleted";
                    }
                    else
                        return "";
                }
                else
                {
                    return "";
                }
            }
        }
        public string UPF_IP_1
        {
            get
            {
                if (U32_5 == 40) 
                {
                    uint u32 = ((PGWUEInfo)DataObj).UPFIP_1;
                    try{
                        return IPAddress.Parse(u32.ToString()).ToString();
                    }catch
                    {
                        return "";
                    }
                }
                else
                    return"";
            }
        }
        public string UEIP_1
        {
            get
            {
                if (PFCP_Get(PGW__PGW_UEIP_1) != "0" && PFCP_Get(PGW__PGW_UEIP_1) != "")
                {
                    try
                    {
                        return IPAddress.Parse(PFCP_Get(PGW__PGW_UEIP_1)).ToString();
                    }
                    catch
                    {
                        return "";
                    }
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// TEIDs stay in decimal; only the address fields go through IPAddress.Parse.
        /// </summary>
        public string UPFTEID_1
        {
            get
            {
                if (PFCP_Get(PGW__PGW_UPF_TEID_1) != "0" && PFCP_Get(PGW__PGW_UPF_TEID_1) != "")
                    return PFCP_Get(PGW__PGW_UPF_TEID_1);
                else
                    return "";
            }
        }
        /// <summary>
        /// Uses the same conversion as UEIP_1, applied to the RAN address of the first field set.
        /// </summary>
        public string RANIP_1
        {
            get
            {
                if (PFCP_Get(PGW__PGW_RANIP_1) != "0" && PFCP_Get(PGW__PGW_RANIP_1) != "")
                {
                    try
                    {
                        return IPAddress.Parse(PFCP_Get(PGW__PGW_RANIP_1)).ToString();
                    }
                    catch
                    {
                        return "";
                    }
                }
                else
                    return "";
            }
        }
        public string RANTEID_1
        {
            get
            {
                if (PFCP_Get(PGW__PGW_RANTEID_1) != "0" && PFCP_Get(PGW__PGW_RANTEID_1) != "")
                    return PFCP_Get(PGW__PGW_RANTEID_1);
                else
                    return "";
            }
        }
        public string SessionId_2
        {
            get
            {
                if (PFCP_Get(PGW__PGW_SessionId_2) != "0" && PFCP_Get(PGW__PGW_SessionId_2) != "")
                    return PFCP_Get(PGW__PGW_SessionId_2);
                else
                    return "";
            }
        }
        /// <summary>
        /// Unlike Status_1, this is not gated on U32_5 and reads no CStatus field. "100001" maps to
        /// "No Connection", and other nonzero codes go through GTPCause.GetCause.
        /// </summary>
        public string Status_2
        {
            get
            {
                if (PFCP_Get(PGW__PGW_Status_2) == "100001")
                {
                    return "No Connection";
                }
                else if (PFCP_Get(PGW__PGW_Status_2) != "0" && PFCP_Get(PGW__PGW_Status_2) != "")
                    return GTPCause.GetCause(PFCP_Get(PGW__PGW_Status_2));
                else
                    return "";
            }
        }
        /// <summary>
        /// The _2 getters for UE address, UPF TEID, RAN address and RAN TEID behave like their _1
        /// counterparts on the second field set.
        /// </summary>
        public string UEIP_2
        {
            get
            {
                if (PFCP_Get(PGW__PGW_UEIP_2) != "0" && PFCP_Get(PGW__PGW_UEIP_2) != "")
                {
                    try
                    {
                        return IPAddress.Parse(PFCP_Get(PGW__PGW_UEIP_2)).ToString();
                    }
                    catch
                    {
                        return "";
                    }
                }
                else
                    return "";
            }
        }
        public string UPFTEID_2
        {
            get
            {
                if (PFCP_Get(PGW__PGW_UPF_TEID_2) != "0" && PFCP_Get(PGW__PGW_UPF_TEID_2) != "")
                    return PFCP_Get(PGW__PGW_UPF_TEID_2);
                else
                    return "";
            }
        }
        public string RANIP_2
        {
            get
            {
                if (PFCP_Get(PGW__PGW_RANIP_2) != "0" && PFCP_Get(PGW__PGW_RANIP_2) != "")
                {
                    try
                    {
                        return IPAddress.Parse(PFCP_Get(PGW__PGW_RANIP_2)).ToString();
                    }
                    catch
                    {
                        return "";
                    }
                }
                else
                    return "";
            }
        }
        public string RANTEID_2
        {
            get
            {
                if (PFCP_Get(PGW__PGW_RANTEID_2) != "0" && PFCP_Get(PGW__PGW_RANTEID_2) != "")
                    return PFCP_Get(PGW__PGW_RANTEID_2);
                else
                    return "";
            }
        }

        
        /// <summary>
        /// For UPF, U32_1 holds a PFCP progress code. Codes 1 to 15 map to a step text in three
        /// groups of five: establishment, modification and deletion. 0 is blank, and any other
        /// value prints as its number, so 16 gives "16". For FourGEIR, the list status in U32_1 is
        /// shown only while U32_5 lies from 2001 to 2999. Outside that range, and for any other
        /// ApplicationType, the result is blank.
        /// </summary>
        public string Data1 
        {
            get 
            {
                if (ApplicationType == FxTestApplicationType.UPF)
                {
                    switch (U32_1)
                    {
                        case 1:
                            return "Sent - PFCP Session Establishment Request";
                        case 2:
                            return "Send Fail - PFCP Session Establishment Request";
                        case 3:
                            return "Received - PFCP Session Establishment Response";
                        case 4:
                            return "Error - PFCP Session Establishment Request";
                        case 5:
                            return "Receive Failed  - PFCP Session Establishment Request";
                        case 6:
                            return "Sent - PFCP Session Modification Request";
                        case 7:
                            return "Send Fail - PFCP Session Modification Request";
                        case 8:
                            return "Received - PFCP Session Modification Response";
                        case 9:
                            return "Error - PFCP Session Modification Request";
                        case 10:
                            return "Receive Failed  -  PFCP Session Modification Request";
                        case 11:
                            return "Sent - PFCP Session Delete Request";
                        case 12:
                            return "Send Fail - PFCP Session Delete Response";
                        case 13:
                            return "Received - PFCP Session Delete Response";
                        case 14:
                            return "Error -  PFCP Session Delete Request";
                        case 15:
                            return "Receive Failed  -  PFCP Session Delete Request";
                        default:
                            if (U32_1 == 0)
                            {
                                return "";
                            }
                            return U32_1.ToString();
                    }
                }
                else if (ApplicationType == FxTestApplicationType.FourGEIR)
                {
                    // Outside this result-code range the list status is withheld, so U32_5 = 5001
                    // gives blank even when U32_1 is 1.
                    if (U32_5 >= 2001 && U32_5 < 3000)
                    {
                        switch (U32_1)
                        {
                            case 0:
                                return "WHITELISTED";
                            case 1:
                                return "BLACKLISTED";
                            case 2:
                                return "GREYLISTED";
                            default:
                                // Values above 2 are shown with their number, so 7 gives "Unknown
                                // 7".
                                return "Unknown " + U32_1;
                        }
                    }
                    return "";
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// Data2 to Data4 show U32_2 to U32_4 for UPF only, with 0 as blank. They match
        /// CommandCode, RequestNo and RequestType but are blank for other application types.
        /// </summary>
        public string Data2
        {
            get
            {
                if (ApplicationType == FxTestApplicationType.UPF)
                {
                    if (U32_2 == 0)
                        return "";
                    else
                        return U32_2.ToString();
                }
                else
                    return "";
            }
        }
        public string Data3
        {
            get
            {
                if (ApplicationType == FxTestApplicationType.UPF)
                {
                    if (U32_3 == 0)
                        return "";
                    else
                        return U32_3.ToString();
                }
                else
                    return "";
            }
        }
        public string Data4
        {
            get
            {
                if (ApplicationType == FxTestApplicationType.UPF)
                {
                    if (U32_4 == 0)
                        return "";
                    else
                        return U32_4.ToString();
                }
                else
                    return "";
            }
        }
        public string Data5
        {
            get
            {
                if (ApplicationType == FxTestApplicationType.UPF)
                {
                    if (U32_5 == 0)
                        return "";
                    else
                        return IPAddress.Parse(U32_5.ToString()).ToString();
                }
                else
                    return "";
            }
        }
        /// <summary>
        /// Has no backing slot and always returns an empty string.
        /// </summary>
        public string Data6
        {
            get { return ""; }
        }



    }
}
