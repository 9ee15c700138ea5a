/*
 * Turns a GTP cause code given as decimal text into a fixed name for display. The single static
 * method parses the string and picks the name from one switch. Codes with no name come back as a
 * message holding the number in decimal and hexadecimal. Text that does not parse as an int comes
 * back empty. Nothing is cached or shared, so calls can be made in any order.
 */
using System;

namespace FxTest
{
    /// <summary>
    /// Holds no state; GetCause is its only member and is called through the type.
    /// </summary>
    public class GTPCause
    {
        /// <summary>
        /// Null, empty, non-numeric or out-of-int-range text all fail the parse and give an empty
        /// string. The default parse accepts surrounding spaces and a leading sign, so " 16 " gives
        /// REQUEST_ACCEPTED.
        /// </summary>
        public static String GetCause(String cause)
        {
            int i = 0;
            // TryParse leaves i at 0 on failure, but the switch is entered only on success, so a
            // failed parse never produces the default message.
            if(Int32.TryParse(cause, out i))
            {
                // Codes 1 to 19 and 64 to 129 have names; 0, 20 to 63, anything above 129 and
                // every negative number reach the default.
                switch(i)
                {
                    case 1:	return "RESERVED";
                    case 2:	return "LOCAL_DETACH";
                    case 3:	return "COMPLETE_DETACH";
                    case 4:	return "RAT_TYPE_CHANGED_FROM_3GPP_NON3GPP";
                    case 5:	return "ISR_DEACTIVATION";
                    case 6:	return "ERROR_INDI_RECV_FROM_RNC_eNB";
                    case 7:	return "IMS_DETACH_ONLY";
                    case 8:	return "REACTIVATION_REQUESTED";
                    case 9:	return "PDN_CONNECTION_TO_THIS_APN_DISALLOWED";
                    case 10:	return "ACCESS_CHANGED_FROM_NON3GPP_TO_3GPP";
                    case 11:	return "PDN_CONNECTION_INACTIVITY_TIMER_EXPIRES";
                    case 12:	return "GTPv2_NOT_RESPONDING";
                    case 13:	return "NETWORK_FAILURE";
                    case 14:	return "QOS_PARAMETER_MISMATCH";
                    case 15:	return "EPS_TO_5G_MOBILITY";
                    case 16:	return "REQUEST_ACCEPTED";
                    case 17:	return "REQUEST_ACCEPTED_PARTIALLY";
                    case 18:	return "NEW_PDN_TYPE_DUE_TO_NETWORK_PREFERENCE";
                    case 19:	return "NEW_PDN_TYPE_DUE_TO_SINGLE_ADDRESS_BEARER_ONLY";
                    case 64:	return "CONTEXT_NOT_FOUND";
                    case 65:	return "INVALID_MESSAGE_FORMAT";
                    case 66:	return "VERSION_NOT_SUPPORTED_BY_NEXT_PEER";
                    case 67:	return "INVALID_LENGTH";
                    case 68:	return "SERVICE_NOT_SUPPORTED";
                    case 69:	return "MANDATORY_IE_INCORRECT";
                    // From here on most names use mixed case, unlike the upper-case names above,
                    // so code comparing results must match the exact text returned here.
                    case 70:	return "Mandatory_IE_missing";
                    case 71:	return "Shall_not_be_used0";
                    case 72:	return "System_failure";
                    case 73:	return "No_resources_available";
                    case 74:	return "Semantic_error_in_the_TFT_operation";
                    case 75:	return "Syntactic_error_in_the_TFT_operation";
                    case 76:	return "Semantic_errors_in_packet_filter";
                    case 77:	return "Syntactic_errors_in_packet_filter";
                    case 78:	return "Missing_or_unknown_APN";
                    case 79:	return "Shall_not_be_used4";
                    case 80:	return "GRE_key_not_found";
                    case 81:	return "Relocation_failure";
                    case 82:	return "Denied_in_RAT";
                    case 83:	return "Preferred_PDN_type_not_supported";
                    case 84:	return "All_dynamic_addresses_are_occupied";
                    case 85:	return "85_UE_context_without_TFT_already_activated";
                    case 86:	return "Protocol_type_not_supported";
                    case 87:	return "UE_not_responding";
                    case 88:	return "UE_refuses";
                    case 89:	return "Service_denied";
                    case 90:	return "Unable_to_page_UE";
                    case 91:	return "No_memory_available";
                    case 92:	return "User_authentication_failed";
                    case 93:	return "APN_access_denied_no_subscription";
                    case 94:	return "Request_rejected_reason_not_specified";
                    case 95:	return "P_TMSI_Signature_mismatch";
                    case 96:	return "IMSI_IMEI_not_known";
                    case 97:	return "Semantic_error_in_the_TAD_operation";
                    case 98:	return "Syntactic_error_in_the_TAD_operation";
                    case 99:	return "Shall_not_be_used1";
                    case 100:	return "Remote_peer_not_responding";
                    case 101:	return "Collision_with_network_initiated_request";
                    case 102:	return "Unable_to_page_UE_due_to_Suspension";
                    case 103:	return "Conditional_IE_missing";
                    case 104:	return "APN_Restriction_type_Incompatible_with_currently_active";
                    case 105:	return "Invalid_overall_length_of_the_triggered_response_message";
                    case 106:	return "Data_forwarding_not_supported";
                    case 107:	return "Invalid_reply_from_remote_peer";
                    case 108:	return "Fallback_to_GTPv1";
                    case 109:	return "Invalid_peer";
                    case 110:	return "Temporarily_rejected_due_to_handover_TAU_RAU_procedure_in_progress";
                    case 111:	return "Modifications_not_limited_to_S1_U_bearers";
                    case 112:	return "Request_rejected_for_a_PMIPv6_reason";
                    case 113:	return "APN_Congestion";
                    case 114:	return "Bearer_handling_not_supported";
                    case 115:	return "UE_already_re_attached";
                    case 116:	return "Multiple_PDN_connections_for_a_given_APN_not_allowed";
                    case 117:	return "Target_access_restricted_for_the_subscriber";
                    case 118:	return "Shall_not_be_used2";
                    case 119:	return "MME_SGSN_refuses_due_to_VPLMN_Policy";
                    case 120:	return "GTP_C_Entity_Congestion";
                    case 121:	return "Late_Overlapping_Request";
                    case 122:	return "Timed_out_Request";
                    case 123:	return "UE_is_temporarily_not_reachable_due_to_power_saving";
                    case 124:	return "Relocation_failure_due_to_NAS_message_redirection";
                    case 125:	return "UE_not_authorised_by_OCS_or_external_AAA_Server";
                    case 126:	return "Multiple_accesses_to_a_PDN_connection_not_allowed";
                    case 127:	return "Request_rejected_due_to_UE_capability";
                    case 128:	return "S1_U_Path_Failure";
                    case 129:	return "5GC_not_allowed";
                    // Unnamed codes show both bases: 200 gives "Error / Cause -> 200 / C8", and -1
                    // gives "Error / Cause -> -1 / FFFFFFFF" because the hexadecimal form of a
                    // negative int shows its two's-complement bits.
                    default:	return "Error / Cause -> " + i.ToString() + " / " + i.ToString("X");
                }
            }

            // Reached only when parsing fails, so an empty result means the input was not an
            // integer, never that a parsed code lacked a name.
            return "";
        }
    }
}
