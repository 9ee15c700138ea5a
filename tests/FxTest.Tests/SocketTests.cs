using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using FxTest;
using Newtonsoft.Json;
using Xunit;

namespace FxTest.Tests
{
    public class SocketTests
    {
        class RecordingHandler : Control, IFxSocketResponseHandler
        {
            public List<object> Replies = new List<object>();

            public void OnFxSocketResponse(Control control, uint MessageType, object o)
            {
                Replies.Add(o);
            }
        }

        [Fact]
        public void EachRegisteredHandlerGetsOneReplyAndUnknownRepliesAreDropped()
        {
            RecordingHandler handler = new RecordingHandler();
            uint requestNo = FxTestApplication.GetRequestNo();
            FxTestApplication.AddResponseHandler(requestNo, handler);

            FxTestApplication.HandleSocketResponse(requestNo + 1000, 0, "stray");
            FxTestApplication.HandleSocketResponse(requestNo, 0, "first");
            FxTestApplication.HandleSocketResponse(requestNo, 0, "second");

            Assert.Equal(new object[] { "first" }, handler.Replies);
        }

        [Fact]
        public void MessageHeaderAndBodyRoundTrip()
        {
            UECMsgHeader sent = new UECMsgHeader() { MessageType = (uint)MessageTypes.UELIST_REQUEST, RequestNo = 77, siSocket = 0x0102030405060708 };
            byte[] frame = FxTestSocket.BuildMessage(sent, new UEListRequest() { MCC = "001", MSINEnd = 9 });

            string json;
            UECMsgHeader read = FxTestSocket.ReadMessage(new MemoryStream(frame), out json);

            Assert.Equal((uint)frame.Length, read.MessageSize);
            Assert.Equal(sent.MessageType, read.MessageType);
            Assert.Equal(77u, read.RequestNo);
            Assert.Equal(sent.siSocket, read.siSocket);
            UEListRequest body = JsonConvert.DeserializeObject<UEListRequest>(json);
            Assert.Equal("001", body.MCC);
            Assert.Equal(9ul, body.MSINEnd);
            Assert.Null(FxTestSocket.ReadMessage(new MemoryStream(frame, 0, frame.Length - 1), out json));
        }
    }
}
