using FxTest;
using Xunit;

namespace FxTest.Tests
{
    public class SimulatedUETests
    {
        [Fact]
        public void UpfRowsShowEventTextsAndTheUpfAddress()
        {
            SimulatedUE ue = new SimulatedUE() { ApplicationType = FxTestApplicationType.UPF, U32_1 = 3, U32_5 = 167772161 };
            Assert.Equal("Received - PFCP Session Establishment Response", ue.Data1);
            Assert.Equal("10.0.0.1", ue.Data5);
            ue.U32_1 = 15;
            Assert.Equal("Receive Failed  -  PFCP Session Delete Request", ue.Data1);
            ue.U32_1 = 99;
            Assert.Equal("99", ue.Data1);
            ue.U32_1 = 0;
            ue.U32_5 = 0;
            Assert.Equal("", ue.Data1);
            Assert.Equal("", ue.Data5);
            Assert.Equal("", ue.PFCPSeid);
            ue.DataObj = new PFCPStats() { ue_ip = 167772161, cp_seid = 9 };
            Assert.Equal("10.0.0.1", ue.PFCPUeIP);
            Assert.Equal("9", ue.PFCPSeid);
        }

        [Fact]
        public void FourGEirListStatusShowsOnlyForSuccessResults()
        {
            SimulatedUE ue = new SimulatedUE() { ApplicationType = FxTestApplicationType.FourGEIR, U32_1 = 1, U32_5 = 2001 };
            Assert.Equal("BLACKLISTED", ue.Data1);
            ue.U32_1 = 5;
            Assert.Equal("Unknown 5", ue.Data1);
            ue.U32_5 = 3001;
            Assert.Equal("", ue.Data1);
            Assert.Equal("3001", ue.ResultCode);
            Assert.Equal("", ue.Data2);
        }

        [Fact]
        public void MmeBearerValuesAreBlankWhileTheBearerIsUnused()
        {
            MMEUEInfo info = new MMEUEInfo() { GUTI = "G1" };
            info.Bearers[0].UEIPv4 = 0x0100000a;
            SimulatedUE ue = new SimulatedUE() { ApplicationType = FxTestApplicationType.MME, DataObj = info };
            Assert.Equal("G1", ue.MME_GUTI);
            Assert.Equal("", ue.MME_UE_IP_1);
            Assert.Equal("", ue.MME_EPSBearerID_1);
            info.Bearers[0].BearerId = 5;
            Assert.Equal("5", ue.MME_EPSBearerID_1);
            Assert.Equal("10.0.0.1", ue.MME_UE_IP_1);
            Assert.Equal("", new SimulatedUE().MME_GUTI);
        }

        [Fact]
        public void PgwSessionStatusFollowsTheMode()
        {
            PGWUEInfo info = new PGWUEInfo() { Status_1 = 16, CStatus_1 = 2, UEIP_1 = 167772162, UEIP_2 = 167772163, Status_2 = 100001 };
            SimulatedUE ue = new SimulatedUE() { ApplicationType = FxTestApplicationType.PGW, DataObj = info, U32_5 = 20 };
            Assert.Equal("REQUEST_ACCEPTED", ue.Status_1);
            info.Status_1 = 100001;
            Assert.Equal("No Connection", ue.Status_1);
            Assert.Equal("No Connection", ue.Status_2);
            ue.U32_5 = 40;
            Assert.Equal("Deleted", ue.Status_1);
            info.CStatus_1 = 1;
            Assert.Equal("Created", ue.Status_1);
            ue.U32_5 = 30;
            Assert.Equal("", ue.Status_1);

            // UEIP_1 shows without a session id, as UEIP_2 does.
            Assert.Equal("", ue.SessionId_1);
            Assert.Equal("10.0.0.2", ue.UEIP_1);
            Assert.Equal("10.0.0.3", ue.UEIP_2);
            info.UEIP_1 = 0;
            Assert.Equal("", ue.UEIP_1);
        }

        [Fact]
        public void GtpCauseNamesKnownCodesAndShowsOthersAsNumbers()
        {
            Assert.Equal("CONTEXT_NOT_FOUND", GTPCause.GetCause("64"));
            Assert.Equal("Error / Cause -> 200 / C8", GTPCause.GetCause("200"));
            Assert.Equal("", GTPCause.GetCause("x"));
            Assert.Equal("", GTPCause.GetCause(null));
        }
    }
}
