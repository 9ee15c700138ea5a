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
    /// <summary>
    /// One simulated subscriber: its 5G state and its row for each other application type.
    /// </summary>
    public class EngineUE
    {
        public ulong MSIN;
        public UEInfo Info = new UEInfo();
    }

    public class Engine
    {
        public string MCC { get; private set; }
        public string MNC { get; private set; }
        public List<EngineUE> UEs = new List<EngineUE>();

        private TcpListener oListener;
        private List<TcpClient> Clients = new List<TcpClient>();

        public Engine(string mcc, string mnc, ulong msinBegin, ulong msinEnd)
        {
            MCC = mcc;
            MNC = mnc;
            for (ulong msin = msinBegin; msin <= msinEnd; msin++)
            {
                EngineUE ue = new EngineUE() { MSIN = msin };
                ue.Info.IMSI = mcc + mnc + msin.ToString().PadLeft(15 - mcc.Length - mnc.Length, '0');
                UEs.Add(ue);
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

        private UEListResponse ListUEs(UEListRequest request)
        {
            List<EngineUE> matched = Select(request.MCC, request.MNC, request.MSINBegin, request.MSINEnd, request.FilterCMIdle, request.FilterRMRegistered);
            UEListResponse response = new UEListResponse()
            {
                PageNo = request.PageNo,
                PageSize = request.PageSize,
                Paging = request.Paging,
                TotalCountInServer = (uint)UEs.Count,
                TotalCountInResult = (uint)matched.Count
            };
            IEnumerable<EngineUE> page = matched;
            if (request.Paging != 0)
                page = matched.Skip((int)(Math.Max(request.PageNo, 1) - 1) * (int)request.PageSize).Take((int)request.PageSize);
            response.UEList = page.Select(u => u.Info).ToList();
            return response;
        }
    }
}
