// Stand-in for the 4G/5G test engine (see Program.cs): keeps the simulated UEs and computes each
// answer from their state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using FxTest;
using Newtonsoft.Json;

namespace FxTestEngine
{
    public class Engine
    {
        public string MCC { get; private set; }
        public string MNC { get; private set; }
        public List<EngineUE> UEs = new List<EngineUE>();

        /// <summary>
        /// templates.txt beside the program: list|subtype|interface|template id|template name.
        /// </summary>
        public List<string[]> TemplateList = new List<string[]>();

        /// <summary>
        /// The saved protocol settings of each application type.
        /// </summary>
        public Dictionary<uint, List<ProtoSettingsDataItem>> Settings = new Dictionary<uint, List<ProtoSettingsDataItem>>();

        private TcpListener oListener;
        private List<TcpClient> Clients = new List<TcpClient>();

        public Engine(string mcc, string mnc, ulong msinBegin, ulong msinEnd)
        {
            MCC = mcc;
            MNC = mnc;
            for (ulong msin = msinBegin; msin <= msinEnd; msin++)
            {
                UEs.Add(new EngineUE(mcc, mnc, msin));
            }
            foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "templates.txt")))
            {
                if (line.Length > 0 && !line.StartsWith("#"))
                    TemplateList.Add(line.Split('|'));
            }
        }

        public int Port
        {
            get { return ((IPEndPoint)oListener.LocalEndpoint).Port; }
        }

        public void Start(int port)
        {
            oListener = new TcpListener(IPAddress.Loopback, port);
            oListener.Start();
            Thread accept = new Thread(AcceptClients);
            accept.IsBackground = true;
            accept.Start();
        }

        public void Stop()
        {
            oListener.Stop();
            lock (Clients)
            {
                foreach (TcpClient client in Clients)
                    client.Close();
            }
        }

        private void AcceptClients()
        {
            try
            {
                while (true)
                {
                    TcpClient client = oListener.AcceptTcpClient();
                    lock (Clients)
                        Clients.Add(client);
                    Thread serve = new Thread(() => Serve(client));
                    serve.IsBackground = true;
                    serve.Start();
                }
            }
            catch (SocketException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                string json;
                UECMsgHeader header;
                while ((header = FxTestSocket.ReadMessage(stream, out json)) != null)
                {
                    MessageTypes replyType;
                    object reply;
                    lock (UEs)
                        reply = Handle(header, json, out replyType);
                    if (reply == null)
                        continue;

                    byte[] frame = FxTestSocket.BuildMessage(new UECMsgHeader() { MessageType = (uint)replyType, RequestNo = header.RequestNo, siSocket = header.siSocket }, reply);
                    stream.Write(frame, 0, frame.Length);
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Applies one request and gives its reply; null for a message type it does not know.
        /// </summary>
        public object Handle(UECMsgHeader header, string json, out MessageTypes replyType)
        {
            switch ((MessageTypes)header.MessageType)
            {
                case MessageTypes.UELIST_REQUEST:
                    replyType = MessageTypes.UELIST_RESPONSE;
                    return ListUEs(JsonConvert.DeserializeObject<UEListRequest>(json));
                case MessageTypes.TEMPLATELIST_REQUEST:
                    replyType = MessageTypes.TEMPLATELIST_RESPONSE;
                    return ListTemplates(JsonConvert.DeserializeObject<TemplateListRequest>(json));
                case MessageTypes.SIMULATED_UE_REQUEST:
                    replyType = MessageTypes.SIMULATED_UE_RESPONSE;
                    return ListSimulatedUEs(JsonConvert.DeserializeObject<SimulatedUERequest>(json));
                case MessageTypes.TEST_REQUEST:
                    replyType = MessageTypes.TEST_RESPONSE;
                    return RunTest(header.RequestNo, JsonConvert.DeserializeObject<RequestByTemplateRequest>(json));
                case MessageTypes.COMMAND_REQUEST:
                    replyType = MessageTypes.COMMAND_RESPONSE;
                    return RunCommand(JsonConvert.DeserializeObject<CommandRequest>(json));
                case MessageTypes.PROTO_SETTINGS_SAVE_REQUEST:
                    replyType = MessageTypes.PROTO_SETTINGS_SAVE_RESPONSE;
                    ProtoSettingsData data = JsonConvert.DeserializeObject<ProtoSettingsData>(json);
                    Settings[data.ApplicationType] = data.DataItems;
                    return new UECTestStartResponse();
                case MessageTypes.PROTO_SETTINGS_LOAD_REQUEST:
                    replyType = MessageTypes.PROTO_SETTINGS_LOAD_RESPONSE;
                    ProtoSettingsLoadResponse response = new ProtoSettingsLoadResponse();
                    List<ProtoSettingsDataItem> items;
                    if (Settings.TryGetValue(JsonConvert.DeserializeObject<ProtoSettingsLoadRequest>(json).ApplicationType, out items))
                        response.DataItems = items;
                    return response;
            }
            replyType = 0;
            return null;
        }

        private bool InPLMN(string mcc, string mnc)
        {
            return (string.IsNullOrEmpty(mcc) || mcc == MCC) && (string.IsNullOrEmpty(mnc) || mnc == MNC);
        }

        private List<EngineUE> Select(string mcc, string mnc, ulong msinBegin, ulong msinEnd, uint filterCMIdle, uint filterRMRegistered)
        {
            if (!InPLMN(mcc, mnc))
                return new List<EngineUE>();
            return UEs.Where(u => u.MSIN >= msinBegin && u.MSIN <= msinEnd
                && (filterCMIdle == 0 || u.Info.CMStatus == 0)
                && (filterRMRegistered == 0 || u.Info.RMStatus == 1)).ToList();
        }

        /// <summary>
        /// The reply's counts, and the UEs it lists: all that matched, or with paging the page
        /// PageNo (from 1) of PageSize UEs.
        /// </summary>
        private UEListResponse Paged(List<EngineUE> matched, uint paging, uint pageNo, uint pageSize, out List<EngineUE> page)
        {
            page = paging == 0 ? matched : matched.Skip((int)(Math.Max(pageNo, 1) - 1) * (int)pageSize).Take((int)pageSize).ToList();
            return new UEListResponse()
            {
                PageNo = pageNo,
                PageSize = pageSize,
                Paging = paging,
                TotalCountInServer = (uint)UEs.Count,
                TotalCountInResult = (uint)matched.Count
            };
        }

        private UEListResponse ListUEs(UEListRequest request)
        {
            List<EngineUE> page;
            UEListResponse response = Paged(Select(request.MCC, request.MNC, request.MSINBegin, request.MSINEnd, request.FilterCMIdle, request.FilterRMRegistered),
                request.Paging, request.PageNo, request.PageSize, out page);
            response.UEList = page.Select(u => u.Info).ToList();
            return response;
        }

        private TemplateListResponse ListTemplates(TemplateListRequest request)
        {
            TemplateListResponse response = new TemplateListResponse();
            foreach (string[] t in TemplateList)
            {
                bool inList = t[0] == request.List1 || t[0] == request.List2;
                if (inList && (t[1] == "" || t[1] == request.List2))
                    response.Templates.Add(new TemplateInfo() { Interface = Convert.ToUInt32(t[2]), TemplateId = Convert.ToUInt32(t[3]), TemplateName = t[4] });
            }
            return response;
        }

        private UEListResponse ListSimulatedUEs(SimulatedUERequest request)
        {
            List<EngineUE> page;
            UEListResponse response = Paged(UEs.Where(u => u.MSIN >= request.MSINBegin && u.MSIN <= request.MSINEnd).ToList(),
                request.Paging, request.PageNo, request.PageSize, out page);
            response.SimulatedUEList = page.Select(u => u.Simulated(request.ApplicationType)).ToList();
            return response;
        }

        /// <summary>
        /// Status 0 when the request was run on at least one UE, 1 when no UE matched.
        /// </summary>
        private UECTestStartResponse RunTest(uint requestNo, RequestByTemplateRequest request)
        {
            bool fiveG = request.ApplicationType == (uint)FxTestApplicationType.AMF;
            List<EngineUE> ues = fiveG ?
                Select(request.MCC, request.MNC, request.MSINBegin, request.MSINEnd, request.FilterCMIdle, request.FilterRMRegistered) :
                UEs.Where(u => u.Info.IMSI == request.IMSI).ToList();
            foreach (EngineUE ue in ues)
            {
                if (fiveG)
                    ue.Apply5G(request.Request);
                else
                    ue.ApplyTest(request.ApplicationType, requestNo, request.Request, request.NGAPInitialOrCommandCode);
            }
            return new UECTestStartResponse() { Status = ues.Count == 0 ? 1u : 0u };
        }

        private UECTestStartResponse RunCommand(CommandRequest request)
        {
            EngineUE ue = UEs.FirstOrDefault(u => u.Info.IMSI == request.IMSI);
            if (ue == null)
                return new UECTestStartResponse() { Status = 1 };
            ue.Command(request.ApplicationType, request.CommandCode);
            return new UECTestStartResponse();
        }
    }
}
