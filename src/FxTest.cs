/*
 * Shared enums and one callback interface used elsewhere in the program: kinds of connection info,
 * application types, how a form is shown, input control kinds and protocol setting keys.
 * ConnInfoType, FxTestApplicationType and ProtoSettings start at 1, so zero names no member. The
 * interface hands a response's message type and payload, together with a WinForms control, to the
 * implementer.
 */
using System.Windows.Forms;

namespace FxTest
{
	public enum ConnInfoType : int
	{
		/// <summary>
		/// CLIENT follows as 2 and CONNECTIONS as 3.
		/// </summary>
		SERVER = 1,
		CLIENT,
		CONNECTIONS
	}

	public enum FxTestApplicationType : uint
	{
		/// <summary>
		/// Values are positional from 1, so inserting or reordering members changes every later
		/// value.
		/// </summary>
		AMF=1,
		UPF,
		SMF,
		MME,
		PGW,
		SGW,
		HSS,
		FourGEIR,
		FiveGEIR,
		PCRF,
		AAA,
		CHF,
		NRF,
		UDM,
		NSSF,
		PCF,
		AMFS,
		AUSF,
		SMSF,
		BSF,
		FiveGCHF,
		LMF,
		NEF,
		NWDAF,
		N26,
		AGF,
		GNB_CU_CP,
		GNB_CU_UP,
		XNAP,
		E2AP,
		GGSN,
		GNB_DU_CP,
		GNB_DU_UP
	}

	public enum IEFormType : int
	{
		Embed,
		Dialog
	}
	public interface IFxSocketResponseHandler
	{
		
		/// <summary>
		/// The payload arrives as object; the implementer casts it according to MessageType.
		/// </summary>
		void OnFxSocketResponse(Control control, uint MessageType, object o);


	}

	public enum InputType : int
	{
		Text,
		DropDown,
		EForm,
		CheckBoxList
	}

	public enum ProtoSettings : uint
	{
		/// <summary>
		/// Numbering starts at 1 and each member is one more than the previous, so inserting a
		/// member shifts all that follow.
		/// </summary>
		UPF_IPv4_CIDR = 1,
		UPF_SEID,
		UPF_TEID,
		UPF_IPv6_CIDR,
		UPF_PDUSessionType,
		InternetServer1,
		InternetServer2,
		InternetServer3,
		SMROnReportRequest,
		InitialVolume,
		UpdateVolume,
		PGW_AccessPointName,
		PGW_SendBMROnCSR,
		PGW_AccessPointName2,
		PGW_AccessPointName3,
		PGW_AccessPointName4,
		PGW_AccessPointName5,
		PGW_QCI_1,
		PGW_QCI_2,
		PGW_QCI_3,
		PGW_QCI_4,
		PGW_QCI_5,
		PGW_Active_QCI,
		PGW_PDN_1,
		PGW_PDN_2,
		PGW_PDN_3,
		PGW_PDN_4,
		PGW_PDN_5,
		PGW_RAT_1,
		PGW_RAT_2,
		PGW_RAT_3,
		PGW_RAT_4,
		PGW_RAT_5,
		UPF_QCI,
		GGSN_NSAPI,
		GGSN_APN,
		GGSN_RATType,
		FG_DNN_1,
		FG_DNN_2,
		FG_DNN_3,
		FG_DNN_4,
		FG_DNN_5,
		FG_FQI_1,
		FG_FQI_2,
		FG_FQI_3,
		FG_FQI_4,
		FG_FQI_5,
		FG_PDN_1,
		FG_PDN_2,
		FG_PDN_3,
		FG_PDN_4,
		FG_PDN_5,
		FG_RAT_1,
		FG_RAT_2,
		FG_RAT_3,
		FG_RAT_4,
		FG_RAT_5,
		FG_PROTO_VERSION,
		PFCP_SendSMROnSEResponse,
		PFCP_SDFFilter_DST_IP,
		PFCP_SDFFilter_DST_Port,
		PFCP_SDFFilter_SRC_Port
	}
}
