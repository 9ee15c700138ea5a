using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using FxTest;
using RallaLio;
using Xunit;

namespace FxTest.Tests
{
    public class RequestDialogTests
    {
        /// <summary>
        /// Templates as (interface, id, name). Only the interfaces passed in are returned, in this
        /// order.
        /// </summary>
        static TemplateListResponse Templates(uint[] interfaces)
        {
            TemplateListResponse response = new TemplateListResponse();
            foreach (object[] t in new object[][]
            {
                new object[] { 1u, 65u, "reg" }, new object[] { 1u, 65u, "reg2" }, new object[] { 1u, 69u, "dereg" }, new object[] { 1u, 193u, "pdu" },
                new object[] { 2u, 15u, "initial" }, new object[] { 2u, 46u, "uplink" }, new object[] { 3u, 50u, "establish" },
                new object[] { 5u, 301u, "sar" }, new object[] { 5u, 303u, "mar" }, new object[] { 9u, 16u, "create" }, new object[] { 9u, 18u, "update" }
            })
            {
                if (interfaces.Contains((uint)t[0]))
                    response.Templates.Add(new TemplateInfo() { Interface = (uint)t[0], TemplateId = (uint)t[1], TemplateName = (string)t[2] });
            }
            return response;
        }

        /// <summary>
        /// Showing the dialog sends TEMPLATELIST_REQUEST with List1 and List2. The reply is handed
        /// straight to OnFxSocketResponse instead of coming over the socket.
        /// </summary>
        static RallaLio_5GC_RequestDialog Open(CaptureServer server, RallaLio_5GC_RequestDialog dialog, string list1, string list2, params uint[] interfaces)
        {
            dialog.FxSocket = server.Socket;
            dialog.Show();
            TemplateListRequest request = server.Next<TemplateListRequest>(MessageTypes.TEMPLATELIST_REQUEST);
            Assert.Equal(list1, request.List1);
            Assert.Equal(list2, request.List2);
            dialog.OnFxSocketResponse(dialog, (uint)MessageTypes.TEMPLATELIST_RESPONSE, Templates(interfaces));
            return dialog;
        }

        /// <summary>
        /// A dialog for one simulated UE. Type and subtype choose the request list and the template
        /// lists asked for.
        /// </summary>
        static RallaLio_5GC_RequestDialog OpenForUE(CaptureServer server, TransactionTypes type, Gx_Subtypes subType, string list1, string list2, uint templateInterface)
        {
            return Open(server, new RallaLio_5GC_RequestDialog()
            {
                oRallaLioUEs = new FxTestUEs() { FxSocket = server.Socket },
                SimulatedUE = new SimulatedUE() { IMSI = "001010000000007" },
                FxTEApplicationType = (uint)type,
                FxTEApplicationTypeSubType = (uint)subType
            }, list1, list2, templateInterface);
        }

        /// <summary>
        /// The request is selected first because the template combos refill when the request
        /// changes.
        /// </summary>
        static string[] Items(Form dialog, string combo, int request = -1)
        {
            if (request >= 0)
                UI.Find<ComboBox>(dialog, "cmbRequest").SelectedIndex = request;
            return UI.Find<ComboBox>(dialog, combo).Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        [Fact]
        public void FiveGRequestsOfferTheirNasAndNgapTemplates()
        {
            using (CaptureServer server = new CaptureServer())
            using (RallaLio_5GC_RequestDialog dialog = Open(server, new RallaLio_5GC_RequestDialog() { oRallaLioSUPITable = new FxTestSUPITable() }, "NAS5G", "NGAP", 1, 2))
            {
                // Each request offers "Default" plus only the templates whose id it uses. Requests
                // 8 and 10 have none for one of their combos.
                Assert.Equal(11, Items(dialog, "cmbRequest").Length);
                Assert.Equal(new[] { "Default", "reg", "reg2" }, Items(dialog, "cmbNasTemplate"));
                Assert.Equal(new[] { "Default", "initial" }, Items(dialog, "cmbNGAPInitial"));
                Assert.Equal(new[] { "Default", "dereg" }, Items(dialog, "cmbNasTemplate", 5));
                Assert.Equal(new[] { "Default", "pdu" }, Items(dialog, "cmbNasTemplate", 7));
                Assert.Equal(new[] { "Default", "initial" }, Items(dialog, "cmbNGAPInitial"));
                Assert.Equal(new[] { "Default" }, Items(dialog, "cmbNGAPInitial", 8));
                Assert.Equal(new[] { "Default", "uplink" }, Items(dialog, "cmbUplinkNas"));
                Assert.Equal(new[] { "Default" }, Items(dialog, "cmbNasTemplate", 10));
            }
        }

        [Fact]
        public void HssSubtypesAndGgsnRequestsOfferTheirTemplates()
        {
            using (CaptureServer server = new CaptureServer())
            {
                using (RallaLio_5GC_RequestDialog dialog = OpenForUE(server, TransactionTypes.SPECIFICATION_INTERFACE_HSS_S6D, Gx_Subtypes.SPECIFICATION_INTERFACE_S6D_Registration_Deregistration, "HSS", "3", 5))
                {
                    // The first S6D request offers no template. Requests 1 and 3 offer the ids 301
                    // and 303.
                    Assert.Equal("User-Authorization-Request", Items(dialog, "cmbRequest")[0]);
                    Assert.Equal(new[] { "Default" }, Items(dialog, "cmbNasTemplate"));
                    Assert.Equal(new[] { "Default", "sar" }, Items(dialog, "cmbNasTemplate", 1));
                    Assert.Equal(new[] { "Default", "mar" }, Items(dialog, "cmbNasTemplate", 3));
                }
                using (RallaLio_5GC_RequestDialog dialog = OpenForUE(server, TransactionTypes.SPECIFICATION_INTERFACE_HSS_S6D, Gx_Subtypes.SPECIFICATION_INTERFACE_HSS_HTTP, "HSS", "4", 5))
                {
                    Assert.Equal(new[] { "Default", "mar" }, Items(dialog, "cmbNasTemplate"));
                }
                using (RallaLio_5GC_RequestDialog dialog = OpenForUE(server, TransactionTypes.SPECIFICATION_INTERFACE_PGW_GN_41, 0, "GGSN", "0", 9))
                {
                    Assert.Equal(new[] { "Default", "create" }, Items(dialog, "cmbNasTemplate"));
                    Assert.Equal(new[] { "Default", "update" }, Items(dialog, "cmbNasTemplate", 1));
                }
            }
        }

        [Fact]
        public void FiveGSendPassesTemplatePositionsOrDefaultForTheQuery()
        {
            using (CaptureServer server = new CaptureServer())
            {
                FxTestSUPITable table = new FxTestSUPITable() { FxSocket = server.Socket };
                UETableTests.Query(table, "001", "01", "2", "4");
                RallaLio_5GC_RequestDialog dialog = Open(server, new RallaLio_5GC_RequestDialog() { oRallaLioSUPITable = table }, "NAS5G", "NGAP", 1, 2);
                // The NAS combo's item 2 is "reg2" and the uplink combo's item 1 is "uplink". The
                // NGAP initial combo stays at Default.
                UI.Find<ComboBox>(dialog, "cmbNasTemplate").SelectedIndex = 2;
                UI.Find<ComboBox>(dialog, "cmbUplinkNas").SelectedIndex = 1;
                UI.Find<Button>(dialog, "btnSend").PerformClick();

                RequestByTemplateRequest sent = server.Next<RequestByTemplateRequest>(MessageTypes.TEST_REQUEST);
                Assert.Equal((uint)FxTestApplicationType.AMF, sent.ApplicationType);
                Assert.Equal(0u, sent.Request);
                // Templates are sent as their position in the whole list the engine returned: reg2
                // is 1, and uplink is 5 after reg, reg2, dereg, pdu and initial. Default sends
                // 999999.
                Assert.Equal(1u, sent.NasTemplate);
                Assert.Equal(999999u, sent.NGAPInitialOrCommandCode);
                Assert.Equal(5u, sent.UplinkNasOrSubType);
                Assert.Equal("01", sent.MNC);
                // MNC and the MSIN range come from the query set on the table.
                Assert.Equal(2ul, sent.MSINBegin);
                Assert.Equal(4ul, sent.MSINEnd);
                // A send closes and disposes the dialog.
                Assert.True(dialog.IsDisposed);
            }
        }

        [Fact]
        public void DiameterSendPassesTheCommandCodeAndSubtype()
        {
            using (CaptureServer server = new CaptureServer())
            {
                RallaLio_5GC_RequestDialog dialog = OpenForUE(server, TransactionTypes.SPECIFICATION_INTERFACE_HSS_S6D, Gx_Subtypes.SPECIFICATION_INTERFACE_S6D_Registration_Deregistration, "HSS", "3", 5);
                UI.Find<ComboBox>(dialog, "cmbRequest").SelectedIndex = 3;
                UI.Find<ComboBox>(dialog, "cmbNasTemplate").SelectedIndex = 1;
                UI.Find<Button>(dialog, "btnSend").PerformClick();

                RequestByTemplateRequest sent = server.Next<RequestByTemplateRequest>(MessageTypes.TEST_REQUEST);
                Assert.Equal((uint)FxTestApplicationType.HSS, sent.ApplicationType);
                Assert.Equal("001010000000007", sent.IMSI);
                Assert.Equal(3u, sent.Request);
                Assert.Equal(1u, sent.NasTemplate);
                // For Diameter this field carries the template id, 303, and the next one the same
                // subtype 3 sent as List2 above. NasTemplate is mar's position in the returned
                // list.
                Assert.Equal(303u, sent.NGAPInitialOrCommandCode);
                Assert.Equal(3u, sent.UplinkNasOrSubType);
            }
        }
    }
}
