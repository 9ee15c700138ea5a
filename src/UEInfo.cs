/*
 * Holds one UE's state as numeric codes and raw bytes, and derives display text from them on each
 * read. ErrorStr combines three error sources in a fixed order through the private helpers
 * get_nas_message, get_nas_cause and app_error. pduSession_1Str and pduSession_2Str decode the
 * session byte arrays into IP address text, guided by the matching status value. CMStatusStr and
 * RMStatusStr name the connection and registration states. No derived property caches anything, so
 * setting a code changes the next read.
 */
using System;

namespace FxTest
{
    public class UEInfo
    {
        public UEInfo()
        {

        }
        public uint CMStatus { get; set; }
        public uint RMStatus { get; set; }
        public uint TestCases { get; set; }
        public String IMSI { get; set; }
        public String FGSTMSI { get; set; }
        public uint HasContext { get; set; }
        public uint NASErrorMessage { get; set; }
        public uint NASErrorCause { get; set; }
        /// <summary>
        /// Names the NAS message type that carried the error. Code 0 and any code outside the five
        /// listed both give an empty string, so an unknown code looks the same as no code.
        /// </summary>
        private string get_nas_message()
        {
            switch (NASErrorMessage)
            {
                case 0:
                    return "";
                case 68: return "REGISTRATION_REJECT";
                case 77: return "SERVICE_REJECT";
                case 88: return "AUTHENTICATION_REJECT";
                case 89: return "AUTHENTICATION_FAILURE";
                case 95: return "SECURITY_MODE_REJECT";
            }
            return "";
        }

        /// <summary>
        /// Names a NAS cause code; unlisted codes, including 0, give an empty string. Cause 95 here
        /// is separate from message 95 in get_nas_message.
        /// </summary>
        private string get_nas_cause()
        {
            switch (NASErrorCause)
            {
                case 3: return "Illegal_UE";
                case 5: return "PEI_Not_accepted";
                case 6: return "Illegal_ME";

                case 7: return "5GS_services_not_allowed";
                case 9: return "UE_identity_cannot_be_derived_by_the_network";
                case 10: return "Implicitly_de_registered";
                case 11: return "PLMN_not_allowed";

                case 12: return "Tracking_area_not_allowed";
                case 13: return "Roaming_not_allowed_in_this_tracking_area";
                case 15: return "No_suitable_cells_in_tracking_area";

                case 20: return "MAC_failure";
                case 21: return "Synch_failure";
                case 22: return "Congestion";

                case 23: return "UE_security_capabilities_mismatch";
                case 24: return "Security_mode_rejected_unspecified";
                case 26: return "Non_5G_authentication_unacceptable";

                case 27: return "N1_mode_not_allowed";

                case 28: return "Restricted_service_area";
                case 43: return "LADN_not_available";

                case 65: return "Maximum_number_of_PDU_sessions_reached";
                case 67: return "Insufficient_resources_for_specific_slice_and_DNN";
                case 69: return "Insufficient_resources_for_specific_slice";
                case 71: return "ngKSI_already_in_use";

                case 72: return "Non_3GPP_access_to_5GCN_not_allowed";
                case 73: return "Serving_network_not_authorized";

                case 90: return "Payload_was_not_forwarded";
                case 91: return "DNN_not_supported_or_not_subscribed_in_the_slice";
                case 92: return "Insufficient_user_plane_resources_for_the_PDU_sessions";

                case 95: return "Semantically_incorrect_message";
                case 96: return "Invalid_mandatory_information";
                case 97: return "Message_type_non_existent_or_not_implemented";
                case 98: return "Message_type_not_compatible_with_the_protocol_state";
                case 99: return "Information_element_non_existent_or_not_implemented";
                case 100: return "Message_not_compatible_with_the_protocol_state";
                case 111: return "Protocol_error_unspecified";
            }
            return "";
        }
        /// <summary>
        /// Read only by ErrorStr, which decides from all three whether an NGAP label replaces the
        /// NAS text.
        /// </summary>
        public uint NGAPErrorMessage { get; set; }
        public uint NGAPErrorCauseType { get; set; }
        public uint NGAPErrorCause { get; set; }
        public uint pduSession_1_Status { get; set; }
        public uint pduSession_2_Status { get; set; }

        /// <summary>
        /// Raw address bytes decoded by pduSession_1Str and pduSession_2Str; the matching status
        /// field sets their layout.
        /// </summary>
        public byte[] pduSession_1 { get; set; }
        public byte[] pduSession_2 { get; set; }

        public uint AppError { get; set; }
        public uint RANAMFConnId { get; set; }
        public uint PCAPFileId { get; set; }
        public UInt64 SQN { get; set; }
        public uint SQNHandlingType { get; set; }
        public ushort SC_EA0 { get; set; }
        public ushort SC_EA1 { get; set; }
        public ushort SC_EA2 { get; set; }
        public ushort SC_EA3 { get; set; }
        public ushort SC_IA0 { get; set; }
        public ushort SC_IA1 { get; set; }
        public ushort SC_IA2 { get; set; }
        public ushort SC_IA3 { get; set; }
        public string TAI_MCC { get; set; }
        public string TAI_MNC { get; set; }
        public uint TAI_TAC { get; set; }
        public uint ScanarioId { get; set; }

        public UInt64 NGAPAMFUEId { get; set; }
        /// <summary>
        /// Decodes pduSession_1 according to pduSession_1_Status. Status 1 reads IPv4 from bytes
        /// 0-3, status 2 reads IPv6 from bytes 0-15, and status 3 reads both, with IPv6 in bytes
        /// 4-19, joined by " - ". Any other status gives an empty string without touching the
        /// array. The array must be long enough for the chosen layout, at least 20 bytes for status
        /// 3, or Array.Copy throws.
        /// </summary>
        public String pduSession_1Str
        {
            get
            {
                if (pduSession_1_Status == 1)
                {
                    byte[] ipv4 = new byte[4];

                    Array.Copy(pduSession_1, ipv4, 4);
                    // The stored IPv4 bytes are in reverse of the order IPAddress expects, so they
                    // are flipped first: stored 1, 0, 0, 10 becomes 10.0.0.1.
                    Array.Reverse(ipv4);
                    System.Net.IPAddress pipAddress = new System.Net.IPAddress(ipv4);

                    return pipAddress.ToString();
                }
                else if (pduSession_1_Status == 2)
                {
                    byte[] ipv6 = new byte[16];
                    // IPv6 bytes are used in the order stored, with no reversal, unlike the IPv4
                    // part.
                    Array.Copy(pduSession_1, 0, ipv6, 0, 16);
                    System.Net.IPAddress pipAddress = new System.Net.IPAddress(ipv6);

                    return pipAddress.ToString();
                }
                else if (pduSession_1_Status == 3)
                {
                    byte[] ipv4 = new byte[4];

                    Array.Copy(pduSession_1, ipv4, 4);
                    Array.Reverse(ipv4);
                    System.Net.IPAddress pipAddress1 = new System.Net.IPAddress(ipv4);

                    byte[] ipv6 = new byte[16];
                    // Offset 4 skips the IPv4 bytes, so the IPv6 part sits at 4-19 only for status
                    // 3; for status 2 it starts at 0.
                    Array.Copy(pduSession_1, 4, ipv6, 0, 16);
                    System.Net.IPAddress pipAddress2 = new System.Net.IPAddress(ipv6);

                    return pipAddress1.ToString() + " - " + pipAddress2.ToString();
                }
                return "";
            }
        }

        /// <summary>
        /// Same decoding as pduSession_1Str, applied to pduSession_2 with pduSession_2_Status.
        /// </summary>
        public String pduSession_2Str
        {
            get
            {
                if (pduSession_2_Status == 1)
                {
                    byte[] ipv4 = new byte[4];

                    Array.Copy(pduSession_2, ipv4, 4);
                    Array.Reverse(ipv4);
                    System.Net.IPAddress pipAddress = new System.Net.IPAddress(ipv4);

                    return pipAddress.ToString();
                }
                else if (pduSession_2_Status == 2)
                {
                    byte[] ipv6 = new byte[16];
                    Array.Copy(pduSession_2, 0, ipv6, 0, 16);
                    System.Net.IPAddress pipAddress = new System.Net.IPAddress(ipv6);

                    return pipAddress.ToString();
                }
                else if (pduSession_2_Status == 3)
                {
                    byte[] ipv4 = new byte[4];

                    Array.Copy(pduSession_2, ipv4, 4);
                    Array.Reverse(ipv4);
                    System.Net.IPAddress pipAddress1 = new System.Net.IPAddress(ipv4);

                    byte[] ipv6 = new byte[16];
                    Array.Copy(pduSession_2, 4, ipv6, 0, 16);
                    System.Net.IPAddress pipAddress2 = new System.Net.IPAddress(ipv6);

                    return pipAddress1.ToString() + " - " + pipAddress2.ToString();
                }
                return "";
            }
        }

        /// <summary>
        /// Names the application error. The outer check makes 0 return an empty string instead of
        /// reaching the default, and any other unlisted value gives text such as "Unknown AppError
        /// 9".
        /// </summary>
        private string app_error()
        {
            if(AppError != 0)
            {
                switch(AppError)
                {
                    case 0x01: return "RAN-AMF-Connection Not Found";
                    case 0x2: return "Sending NGAP Message Failed";
                    case 0x3: return "UE Context Not Found";
                    default: return "Unknown AppError " + AppError;
                }
            }
            return "";
        }
        /// <summary>
        /// Composition order: NAS text first, then an NGAP error replaces it
        /// completely, then the application error is appended with " - ". For example, NAS message
        /// 68 with cause 3 and AppError 1 gives "REGISTRATION_REJECT - Illegal_UE -
        /// RAN-AMF-Connection Not Found".
        /// </summary>
        public string ErrorStr { get
            {
                String s = "";
                // The four branches cover every combination of the two NAS codes; on these
                // unsigned values the > 0 test means the same as != 0.
                if (NASErrorMessage == 0 && NASErrorCause == 0)
                {
                    s = "";
                }
                else if (NASErrorMessage > 0 && NASErrorCause != 0)
                {
                    // Both names are joined even when one maps to empty, so message 1 with cause 3
                    // gives " - Illegal_UE".
                    s = get_nas_message() + " - " + get_nas_cause();
                }
                else if (NASErrorMessage > 0 && NASErrorCause == 0)
                {
                    s = get_nas_message();
                }
                else if (NASErrorMessage == 0 && NASErrorCause != 0)
                {
                    s = get_nas_cause();
                }

                // A radioNetwork cause has type 0, so the block is entered for an NGAP error
                // message or cause as well as for a nonzero cause type.
                if (NGAPErrorMessage != 0 || NGAPErrorCauseType != 0 || NGAPErrorCause != 0)
                {
                    // Only the cause type picks the label, and the cause value shows as a bare
                    // number: type 1 with cause 5 gives "NGAP-Cause: transport, 5".
                    // NGAPErrorMessage only decides whether this block runs and never appears in
                    // the text; types above 4 read Unknown.
                    switch (NGAPErrorCauseType)
                    {
                        case 0x00:
                            s = "NGAP-Cause: radioNetwork, " + NGAPErrorCause.ToString();
                            break;
                        case 0x01:
                            s = "NGAP-Cause: transport, " + NGAPErrorCause.ToString();
                            break;
                        case 0x02:
                            s = "NGAP-Cause: nas, " + NGAPErrorCause.ToString();
                            break;
                        case 0x03:
                            s = "NGAP-Cause: protocol, " + NGAPErrorCause.ToString();
                            break;
                        case 0x04:
                            s = "NGAP-Cause: misc, " + NGAPErrorCause.ToString();
                            break;
                        default:
                            s = "NGAP-Cause: Unknown, " + NGAPErrorCause.ToString();
                            break;
                    }
                }

                // The empty test covers both the case of no NAS or NGAP error and NAS codes that
                // named as empty, such as message 1 with cause 0. In either case the application
                // text stands alone rather than after a leading " - ".
                if(string.IsNullOrEmpty(s) && AppError != 0)
                {
                    s = app_error();
                }
                else if(!string.IsNullOrEmpty(s) && AppError != 0)
                {
                    s = s + " - " + app_error();
                }
                return s;
            }
        }

        /// <summary>
        /// Codes 0 and 1 get names; any other value shows as its number, e.g. 2 gives "2".
        /// </summary>
        public String CMStatusStr
        {
            get
            {
                if (CMStatus == 0)
                {
                    return "CM-IDLE";
                }
                else if (CMStatus == 1)
                {
                    return "CM-Connected";
                }
                else
                {
                    return CMStatus.ToString();
                }
            }
        }

        /// <summary>
        /// Same scheme as CMStatusStr for registration: 0 deregistered, 1 registered, others as
        /// numbers.
        /// </summary>
        public String RMStatusStr
        {
            get
            {
                if (RMStatus == 0)
                {
                    return "RM-Deregistered";
                }
                else if (RMStatus == 1)
                {
                    return "RM-Registered";
                }
                else
                {
                    return RMStatus.ToString();
                }
            }
        }
    }
}
