// Stand-in for the 4G/5G test engine (see Program.cs): the state of one simulated UE and how each
// request changes it.
using System.Collections.Generic;

using FxTest;

namespace FxTestEngine
{
    /// <summary>
    /// One simulated subscriber: its 5G state (UEInfo) and its row for each other application type.
    /// </summary>
    public class EngineUE
    {
        /// <summary>
        /// Positions in the request dialog's 5G list.
        /// </summary>
        private const uint REGISTRATION_EMERGENCY = 3;
        private const uint DEREGISTRATION = 4;
        private const uint DEREGISTRATION_SWITCH_OFF = 5;
        private const uint UE_CONTEXT_RELEASE = 6;
        private const uint PDU_SESSION_ESTABLISHMENT = 7;
        private const uint PDU_SESSION_RELEASE = 9;
        private const uint SERVICE_REQUEST = 10;

        private const uint APP_ERROR_UE_CONTEXT_NOT_FOUND = 3;
        private const uint PACKET_COMMAND = 1521;
        private const uint DIAMETER_SUCCESS = 2001;
        private const uint DIAMETER_CCR = 272;
        private const uint GTP_REQUEST_ACCEPTED = 16;
        private const uint GTP_CONTEXT_NOT_FOUND = 64;

        public ulong MSIN;
        public UEInfo Info = new UEInfo();
        public Dictionary<uint, SimulatedUE> SimulatedRows = new Dictionary<uint, SimulatedUE>();

        public EngineUE(string mcc, string mnc, ulong msin)
        {
            MSIN = msin;
            Info.IMSI = mcc + mnc + msin.ToString().PadLeft(15 - mcc.Length - mnc.Length, '0');
        }

        /// <summary>
        /// An IPv4 address a.b.c.d as the number that SimulatedUE's getters parse.
        /// </summary>
        private static uint IPv4(uint a, uint b, uint c, uint d)
        {
            return (a << 24) | (b << 16) | (c << 8) | d;
        }

        /// <summary>
        /// The UE's address in the network 10.b.0.0/16; its MSIN makes the last two bytes.
        /// </summary>
        private uint UEAddress(uint b)
        {
            return IPv4(10, b, (uint)(MSIN >> 8) & 0xff, (uint)MSIN & 0xff);
        }

        public SimulatedUE Simulated(uint applicationType)
        {
            SimulatedUE ue;
            if (!SimulatedRows.TryGetValue(applicationType, out ue))
            {
                ue = new SimulatedUE() { IMSI = Info.IMSI, ApplicationType = (FxTestApplicationType)applicationType };
                if (ue.ApplicationType == FxTestApplicationType.MME)
                    ue.DataObj = new MMEUEInfo() { GUTI = Info.IMSI.Substring(0, 5) + "800101" + MSIN.ToString("X8") };
                SimulatedRows[applicationType] = ue;
            }
            return ue;
        }

        /// <summary>
        /// Applies a 5G request; a PDU session request for an unregistered UE fails with "UE
        /// Context Not Found". Each applied request counts in TestCases.
        /// </summary>
        public void Apply5G(uint request)
        {
            if (request >= PDU_SESSION_ESTABLISHMENT && request <= PDU_SESSION_RELEASE && Info.RMStatus != 1)
            {
                Info.AppError = APP_ERROR_UE_CONTEXT_NOT_FOUND;
                return;
            }
            if (request > SERVICE_REQUEST)
                return;

            Info.AppError = 0;
            if (request <= REGISTRATION_EMERGENCY)
            {
                Info.RMStatus = 1;
                Info.CMStatus = 1;
            }
            else if (request == DEREGISTRATION || request == DEREGISTRATION_SWITCH_OFF)
            {
                Info.RMStatus = 0;
                Info.CMStatus = 0;
                Info.pduSession_1_Status = 0;
                Info.pduSession_1 = null;
            }
            else if (request == UE_CONTEXT_RELEASE)
            {
                Info.CMStatus = 0;
            }
            else if (request == PDU_SESSION_ESTABLISHMENT)
            {
                // The UE's address with its bytes reversed, as UEInfo reads them.
                Info.pduSession_1_Status = 1;
                Info.pduSession_1 = new byte[] { (byte)MSIN, (byte)(MSIN >> 8), 45, 10 };
            }
            else if (request == PDU_SESSION_RELEASE)
            {
                Info.pduSession_1_Status = 0;
                Info.pduSession_1 = null;
            }
            else if (request == SERVICE_REQUEST)
            {
                Info.CMStatus = 1;
            }
            Info.TestCases++;
        }

        /// <summary>
        /// Applies a request of another application type to this UE's row of that type: command
        /// code in U32_2, request number in U32_3, request index in U32_4, result in U32_5.
        /// </summary>
        public void ApplyTest(uint applicationType, uint requestNo, uint request, uint commandCode)
        {
            SimulatedUE ue = Simulated(applicationType);
            ue.U32_3 = requestNo;
            ue.U32_4 = request;
            switch (ue.ApplicationType)
            {
                case FxTestApplicationType.UPF:
                    ue.U32_2 = 50 + 2 * request;
                    ApplyPFCP(ue, request);
                    break;
                case FxTestApplicationType.PGW:
                    ue.U32_2 = 32 + 2 * request;
                    ApplyGTP(ue, request);
                    break;
                case FxTestApplicationType.GGSN:
                    ue.U32_2 = (uint)MessageTypes.CREATE_PDP_CONTEXT_REQUEST + 2 * request;
                    ApplyGTP(ue, request);
                    break;
                case FxTestApplicationType.PCRF:
                case FxTestApplicationType.CHF:
                    ue.U32_2 = DIAMETER_CCR;
                    ue.U32_5 = DIAMETER_SUCCESS;
                    break;
                default:
                    ue.U32_2 = commandCode;
                    ue.U32_5 = DIAMETER_SUCCESS;
                    break;
            }
        }

        /// <summary>
        /// U32_1 is the PFCP event that Data1 shows, U32_5 the UPF's address.
        /// </summary>
        private void ApplyPFCP(SimulatedUE ue, uint request)
        {
            bool session = ue.DataObj != null;
            ue.U32_5 = IPv4(10, 100, 0, 1);
            switch (request)
            {
                case 0:
                    ue.DataObj = new PFCPStats()
                    {
                        ue_ip = UEAddress(45),
                        access_teid = 0x10000 + (uint)MSIN,
                        upf_teid = 0x20000 + (uint)MSIN,
                        cp_seid = 0x100000000 + MSIN,
                        up_seid = 0x200000000 + MSIN
                    };
                    ue.U32_1 = 3;
                    break;
                case 1:
                    ue.U32_1 = session ? 8u : 9u;
                    break;
                case 2:
                    ue.U32_1 = session ? 13u : 14u;
                    ue.DataObj = null;
                    break;
            }
        }

        /// <summary>
        /// Status_1 is the GTP cause of the answer; CStatus_1 is 1 for a created and 2 for a deleted
        /// session.
        /// </summary>
        private void ApplyGTP(SimulatedUE ue, uint request)
        {
            PGWUEInfo p = ue.DataObj as PGWUEInfo ?? new PGWUEInfo();
            bool session = p.SessionId_1 != 0;
            ue.DataObj = p;
            ue.U32_5 = 20;
            p.Status_1 = session ? GTP_REQUEST_ACCEPTED : GTP_CONTEXT_NOT_FOUND;
            if (request == (uint)RequestType.Request_Create_Session_Request)
            {
                p.SGWTeid = 0x30000 + (uint)MSIN;
                p.PGWTeid = 0x40000 + (uint)MSIN;
                p.SessionId_1 = 5;
                p.UEIP_1 = UEAddress(46);
                p.UPFTEID_1 = 0x50000 + (uint)MSIN;
                p.RANIP_1 = IPv4(10, 200, 0, 1);
                p.RANTEID_1 = 0x60000 + (uint)MSIN;
                p.Status_1 = GTP_REQUEST_ACCEPTED;
                p.CStatus_1 = 1;
            }
            else if (request == (uint)RequestType.Request_Delete_Session_Request && session)
            {
                p.SGWTeid = p.PGWTeid = p.SessionId_1 = p.UEIP_1 = p.UPFTEID_1 = p.RANIP_1 = p.RANTEID_1 = 0;
                p.CStatus_1 = 2;
            }
        }

        /// <summary>
        /// Keeps the command code in the row; a packet command counts one packet sent where a PFCP
        /// session exists.
        /// </summary>
        public void Command(uint applicationType, uint commandCode)
        {
            SimulatedUE ue = Simulated(applicationType);
            ue.U32_2 = commandCode;
            PFCPStats stats = ue.DataObj as PFCPStats;
            if (commandCode == PACKET_COMMAND && stats != null)
                stats.pkts_sent++;
        }
    }
}
