using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace FxTest
{
    /// <summary>
    /// Where the test engine listens; the main window fills it from its settings.
    /// </summary>
    public class FxTestServer
    {
        public FxTestServer()
        {
        }

        public string Host { get; set; }
        public int Port { get; set; }
    }

    /// <summary>
    /// One connection to the test engine. Every message is the UECMsgHeader fields (MessageSize of
    /// the whole message, MessageType, RequestNo, siSocket) followed by the message object as
    /// UTF-8 JSON. A reader thread hands each reply to FxTestApplication.HandleSocketResponse.
    /// </summary>
    public class FxTestSocket
    {
        public const int HeaderSize = 20;

        /// <summary>
        /// The class each reply type is read into.
        /// </summary>
        public static Dictionary<uint, Type> ResponseTypes = new Dictionary<uint, Type>()
        {
            { (uint)MessageTypes.UELIST_RESPONSE, typeof(UEListResponse) },
            { (uint)MessageTypes.TEMPLATELIST_RESPONSE, typeof(TemplateListResponse) },
            { (uint)MessageTypes.SIMULATED_UE_RESPONSE, typeof(UEListResponse) },
            { (uint)MessageTypes.TEST_RESPONSE, typeof(UECTestStartResponse) },
            { (uint)MessageTypes.COMMAND_RESPONSE, typeof(UECTestStartResponse) },
            { (uint)MessageTypes.PROTO_SETTINGS_SAVE_RESPONSE, typeof(UECTestStartResponse) },
            { (uint)MessageTypes.PROTO_SETTINGS_LOAD_RESPONSE, typeof(ProtoSettingsLoadResponse) },
        };

        /// <summary>
        /// Writes only the members that the reader can set: the computed display texts (and the
        /// getters that cast DataObj) stay out of the message.
        /// </summary>
        private class SettableMembersResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                property.Ignored = !property.Writable;
                return property;
            }
        }

        private static readonly JsonSerializerSettings MessageSettings = new JsonSerializerSettings() { ContractResolver = new SettableMembersResolver() };

        private FxTestServer oFxTestServer;
        private TcpClient oTcpClient;
        private NetworkStream oStream;
        private Object SendLock = new Object();

        public FxTestSocket(FxTestServer pFxServer)
        {
            oFxTestServer = pFxServer;
        }

        /// <summary>
        /// Connects and starts the reader thread; throws SocketException when the engine cannot be
        /// reached.
        /// </summary>
        public void StartClient()
        {
            oTcpClient = new TcpClient();
            oTcpClient.Connect(oFxTestServer.Host, oFxTestServer.Port);
            oStream = oTcpClient.GetStream();

            Thread reader = new Thread(ReadResponses);
            reader.IsBackground = true;
            reader.Start();
        }

        public void ForceClose()
        {
            if (oTcpClient != null)
            {
                oTcpClient.Close();
            }
        }

        /// <summary>
        /// Registers the handler under a new request number, then sends; sequence receives the
        /// number.
        /// </summary>
        public void SendRequest(IFxSocketResponseHandler handler, MessageTypes messageType, object message, ref UInt32 sequence)
        {
            sequence = FxTestApplication.GetRequestNo();
            FxTestApplication.AddResponseHandler(sequence, handler);

            byte[] frame = BuildMessage(new UECMsgHeader() { MessageType = (uint)messageType, RequestNo = sequence }, message);
            lock (SendLock)
            {
                oStream.Write(frame, 0, frame.Length);
            }
        }

        public void SendTemplateListRequest(IFxSocketResponseHandler handler, TemplateListRequest oTemplateListRequest, ref UInt32 sequence)
        {
            SendRequest(handler, MessageTypes.TEMPLATELIST_REQUEST, oTemplateListRequest, ref sequence);
        }

        public static byte[] BuildMessage(UECMsgHeader header, object message)
        {
            byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message, MessageSettings));
            header.MessageSize = (uint)(HeaderSize + body.Length);

            FxTestByteArray oFxTestByteArray = new FxTestByteArray(HeaderSize + body.Length);
            oFxTestByteArray.AddUInt32(header.MessageSize);
            oFxTestByteArray.AddUInt32(header.MessageType);
            oFxTestByteArray.AddUInt32(header.RequestNo);
            oFxTestByteArray.AddUInt64(header.siSocket);
            oFxTestByteArray.AddBuffer(body, body.Length);
            return oFxTestByteArray.buffer;
        }

        /// <summary>
        /// Reads one message; gives null when the stream ends.
        /// </summary>
        public static UECMsgHeader ReadMessage(Stream stream, out string json)
        {
            json = null;
            byte[] head = ReadExactly(stream, HeaderSize);
            if (head == null)
                return null;

            UECMsgHeader header = new UECMsgHeader()
            {
                MessageSize = BitConverter.ToUInt32(head, 0),
                MessageType = BitConverter.ToUInt32(head, 4),
                RequestNo = BitConverter.ToUInt32(head, 8),
                siSocket = BitConverter.ToUInt64(head, 12)
            };
            byte[] body = ReadExactly(stream, (int)header.MessageSize - HeaderSize);
            if (body == null)
                return null;

            json = Encoding.UTF8.GetString(body);
            return header;
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0)
                    return null;
                read += n;
            }
            return buffer;
        }

        private void ReadResponses()
        {
            try
            {
                string json;
                UECMsgHeader header;
                while ((header = ReadMessage(oStream, out json)) != null)
                {
                    Type responseType;
                    object response = null;
                    if (ResponseTypes.TryGetValue(header.MessageType, out responseType))
                    {
                        response = JsonConvert.DeserializeObject(json, responseType);
                    }
                    FxTestApplication.HandleSocketResponse(header.RequestNo, header.MessageType, response);
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }
    }
}
