using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using FxTest;
using Newtonsoft.Json;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FxTest.Tests
{
    /// <summary>
    /// The engine stand-in on a free loopback port, with a client connected to it.
    /// </summary>
    public sealed class EngineConnection : IDisposable
    {
        public FxTestEngine.Engine Engine;
        public FxTestSocket Socket;

        public EngineConnection()
        {
            Engine = new FxTestEngine.Engine("001", "01", 1, 20);
            Engine.Start(0);
            Socket = FxTestApplication.StartClient(new FxTestServer() { Host = "127.0.0.1", Port = Engine.Port });
        }

        public void Dispose()
        {
            Socket.ForceClose();
            Engine.Stop();
        }
    }

    /// <summary>
    /// A listener that records what a client sends and answers nothing.
    /// </summary>
    public sealed class CaptureServer : IDisposable
    {
        private TcpListener oListener = new TcpListener(IPAddress.Loopback, 0);
        private TcpClient oClient;
        private BlockingCollection<KeyValuePair<uint, string>> Messages = new BlockingCollection<KeyValuePair<uint, string>>();
        public FxTestSocket Socket;

        public CaptureServer()
        {
            oListener.Start();
            oListener.BeginAcceptTcpClient(delegate (IAsyncResult result)
            {
                oClient = oListener.EndAcceptTcpClient(result);
                NetworkStream stream = oClient.GetStream();
                new Thread(() =>
                {
                    string json;
                    UECMsgHeader header;
                    while ((header = FxTestSocket.ReadMessage(stream, out json)) != null)
                        Messages.Add(new KeyValuePair<uint, string>(header.MessageType, json));
                }) { IsBackground = true }.Start();
            }, null);
            Socket = FxTestApplication.StartClient(new FxTestServer() { Host = "127.0.0.1", Port = ((IPEndPoint)oListener.LocalEndpoint).Port });
        }

        public T Next<T>(MessageTypes type)
        {
            KeyValuePair<uint, string> message;
            do
            {
                Assert.True(Messages.TryTake(out message, 10000), "nothing was sent");
            } while (message.Key != (uint)type);
            return JsonConvert.DeserializeObject<T>(message.Value);
        }

        public void Dispose()
        {
            Socket.ForceClose();
            oListener.Stop();
            if (oClient != null)
                oClient.Close();
        }
    }

    public static class UI
    {
        /// <summary>
        /// Shows the control in a form so that it has a handle for Invoke.
        /// </summary>
        public static Form Host(Control control)
        {
            Form form = new Form() { Width = 1000, Height = 600 };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            return form;
        }

        public static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for the engine's reply");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// Runs the action and closes every message box it opens, waiting for at least expected
        /// boxes; gives their texts.
        /// </summary>
        public static List<string> CloseMessageBoxes(Action action, int expected = 0)
        {
            List<string> texts = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add(Field<string>(f, "msgbox_text"));
                        f.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
                PumpUntil(() => texts.Count >= expected);
            }
            finally
            {
                timer.Stop();
            }
            return texts;
        }
    }
}
