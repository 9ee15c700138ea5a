using System.Linq;
using System.Windows.Forms;

using FxTest;
using RallaLio;
using Xunit;

namespace FxTest.Tests
{
    public class SimulatedUEsTests
    {
        static FxTestUEs Listed(EngineConnection engine, TransactionTypes type)
        {
            FxTestUEs ues = new FxTestUEs() { FxSocket = engine.Socket };
            UI.Host(ues);
            ues.ApplicationType = (uint)type;
            ues.RefreshList();
            UI.PumpUntil(() => ues.SimulatedUEList.Count == 20);
            return ues;
        }

        [Fact]
        public void FiveGRegistrationRegistersTheTablesUEs()
        {
            using (EngineConnection engine = new EngineConnection())
            {
                FxTestSUPITable table = new FxTestSUPITable() { FxSocket = engine.Socket };
                using (UI.Host(table))
                {
                    UETableTests.Query(table, "001", "01", "1", "3");
                    RallaLio_5GC_RequestDialog dialog = new RallaLio_5GC_RequestDialog() { oRallaLioSUPITable = table, FxSocket = engine.Socket };
                    dialog.Show();
                    UI.PumpUntil(() => dialog.LTemplateListResponse != null);
                    UI.Find<Button>(dialog, "btnSend").PerformClick();

                    UI.PumpUntil(() => UETableTests.Grid(table).Rows.Count == 3 && table.UEList.All(ue => ue.RMStatus == 1));
                    Assert.Equal("RM-Registered", UETableTests.Grid(table).Rows[2].Cells[2].Value);
                    Assert.Equal("CM-Connected", UETableTests.Grid(table).Rows[2].Cells[1].Value);
                }
            }
        }

        [Fact]
        public void PgwCreateSessionRequestShowsTheUEsSession()
        {
            using (EngineConnection engine = new EngineConnection())
            {
                FxTestUEs ues = Listed(engine, TransactionTypes.SPECIFICATION_INTERFACE_PGW);
                RallaLio_5GC_RequestDialog dialog = new RallaLio_5GC_RequestDialog()
                {
                    oRallaLioUEs = ues,
                    SimulatedUE = ues.SimulatedUEList[1],
                    FxTEApplicationType = ues.ApplicationType,
                    FxTEApplicationTypeSubType = ues.SubType,
                    FxSocket = engine.Socket
                };
                dialog.Show();
                UI.PumpUntil(() => dialog.LTemplateListResponse != null);
                UI.Find<Button>(dialog, "btnSend").PerformClick();

                UI.PumpUntil(() => ues.SimulatedUEList[1].SessionId_1 != "");
                Assert.Equal("REQUEST_ACCEPTED", ues.SimulatedUEList[1].Status_1);
                Assert.Equal("10.46.0.2", ues.SimulatedUEList[1].UEIP_1);
                Assert.Equal("", ues.SimulatedUEList[0].SessionId_1);
                ues.ParentForm.Dispose();
            }
        }

        [Fact]
        public void PacketCommandCountsInTheUPFSession()
        {
            using (EngineConnection engine = new EngineConnection())
            {
                FxTestUEs ues = Listed(engine, TransactionTypes.SPECIFICATION_INTERFACE_PFCP);
                ues.Send_RequestByTemplateRequest(ues.ApplicationType, ues.SimulatedUEList[0].IMSI, 0, 999999, 999999, 999999);
                UI.PumpUntil(() => ues.SimulatedUEList[0].PFCPSeid != "");
                Assert.Equal("0", ues.SimulatedUEList[0].PFCPPktsSent);

                FxTest_PacketProtocolType packet = new FxTest_PacketProtocolType() { oFxTestUEs = ues, SimulatedUE = ues.SimulatedUEList[0], FxSocket = engine.Socket };
                packet.Show();
                UI.Find<ComboBox>(packet, "cmbProtocolType").SelectedIndex = 1;
                UI.Find<Button>(packet, "btnSend").PerformClick();

                UI.PumpUntil(() => ues.SimulatedUEList[0].PFCPPktsSent == "1");
                Assert.Equal("1521", ues.SimulatedUEList[0].Data2);
                ues.ParentForm.Dispose();
            }
        }
    }
}
