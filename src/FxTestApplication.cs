/*
 * Holds shared state and helpers for a Windows Forms test client: a color theme for forms, grids
 * and their direct child controls, a list of tracked sockets, and a table pairing request numbers
 * with response handlers. A caller takes a number from GetRequestNo and registers a handler for it
 * with AddResponseHandler. When a reply carrying that number reaches HandleSocketResponse, it goes
 * to that handler once and the entry is dropped. StartClient creates and tracks each socket so
 * CloseAllConnections can close them all.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace FxTest
{
    /// <summary>
    /// Pairs one request number with the handler that should receive its reply; instances stay in
    /// SocketRequestHandlers until dispatched.
    /// </summary>
    public class FxTestSocketRequest
    {
        public FxTestSocketRequest()
        {
        }

        public uint RequestNo { get; set; }
        public IFxSocketResponseHandler Handler { get; set; }
    }

    public static class FxTestApplication
    {
        public static Color BackGroundColor { get { return Color.FromArgb(52, 225, 235); } }
        public static Color ButtonBackGroundColor { get { return Color.FromArgb(2, 165, 173); } }
        public static Color TextBoxBackGroundColor { get { return Color.FromArgb(202, 231, 232); } }
        public static Color LabelColor { get { return Color.FromArgb(2, 69, 71); } }

        /// <summary>
        /// Changes only the default cell style, so cells or columns with their own style keep it;
        /// selected cells take the button color as background.
        /// </summary>
        public static void ColorThemeDataGridView(DataGridView dataGridView1)
        {
            dataGridView1.DefaultCellStyle.ForeColor = FxTestApplication.LabelColor;
            dataGridView1.DefaultCellStyle.BackColor = FxTestApplication.TextBoxBackGroundColor;
            dataGridView1.DefaultCellStyle.SelectionForeColor = Color.MintCream;
            dataGridView1.DefaultCellStyle.SelectionBackColor = FxTestApplication.ButtonBackGroundColor;
        }

        /// <summary>
        /// Visits only the direct children of control, not their descendants, so controls inside
        /// panels or group boxes keep their colors unless this is also called on that container.
        /// </summary>
        public static void ControlTheme(Control control)
        {
            foreach (Control item in control.Controls)
            {
                if (item is Button)
                {
                    (item as Button).BackColor = FxTestApplication.ButtonBackGroundColor;
                    (item as Button).ForeColor = Color.White;
                }
                if (item is TextBox)
                {
                    (item as TextBox).BackColor = FxTestApplication.TextBoxBackGroundColor;
                }
                if (item is ListBox)
                {
                    (item as ListBox).BackColor = FxTestApplication.TextBoxBackGroundColor;
                }
                if (item is ComboBox)
                {
                    (item as ComboBox).BackColor = FxTestApplication.TextBoxBackGroundColor;
                }
                if (item is CheckBox)
                {
                    (item as CheckBox).BackColor = FxTestApplication.BackGroundColor;
                }
                if (item is DataGrid)
                {
                    (item as DataGrid).BackColor = FxTestApplication.TextBoxBackGroundColor;
                }
                if (item is Label)
                {
                    (item as Label).ForeColor = FxTestApplication.LabelColor;
                }
                if (item is TabControl)
                {
                    // A TabControl gets no colors; this only skips the SplitContainer check below.
                    continue;
                }
                if (item is SplitContainer)
                {
                    (item as SplitContainer).BackColor = FxTestApplication.BackGroundColor;
                }
            }
        }

        public static void FormTheme(Form form)
        {
            form.BackColor = FxTestApplication.BackGroundColor;
            FxTestApplication.ControlTheme(form);
        }

        public static FxTestTerminal MainForm { get; set; }
        public static bool IsAppRunning { get; set; }
        public static List<FxTestSocket> Connections = new List<FxTestSocket>();
        public static List<Scenario> ScenarioList { get; set; }
        public static List<String> PCAPFileList { get; set; }

        /// <summary>
        /// Last number handed out; it starts at 0, so the first GetRequestNo call returns 1.
        /// </summary>
        private static UInt32 RequestNo = 0;
        private static Object RequestNoLock = new Object();

        /// <summary>
        /// Increments under RequestNoLock so concurrent callers each get a distinct number, copied
        /// to a local before the lock is released.
        /// </summary>
        public static UInt32 GetRequestNo()
        {
            UInt32 ReqNo = 0;

            Monitor.Enter(RequestNoLock);
            ReqNo = ++FxTestApplication.RequestNo;
            Monitor.Exit(RequestNoLock);

            return ReqNo;

        }

        public static List<FxTestSocketRequest> SocketRequestHandlers = new List<FxTestSocketRequest>();
        private static Object SocketRequestHandlersLock = new Object();

        /// <summary>
        /// Appends without checking for an existing entry with the same number; with duplicates,
        /// each reply serves the earliest one.
        /// </summary>
        public static void AddResponseHandler(UInt32 ReqNo, IFxSocketResponseHandler handler)
        {
            Monitor.Enter(SocketRequestHandlersLock);
            SocketRequestHandlers.Add(new FxTestSocketRequest() { RequestNo = ReqNo, Handler = handler });
            Monitor.Exit(SocketRequestHandlersLock);
        }

        /// <summary>
        /// Finds the first entry whose number matches, calls its handler once and removes it. A
        /// second reply with that number goes to a later duplicate or nowhere, and a reply with no
        /// matching number is silently dropped.
        /// </summary>
        public static void HandleSocketResponse(UInt32 RequestNo, UInt32 MessageType, Object oResponse)
        {
            Monitor.Enter(SocketRequestHandlersLock);
            foreach (FxTestSocketRequest Request in SocketRequestHandlers)
            {
                if (Request.RequestNo == RequestNo)
                {
                    if (Request.Handler != null)
                    {
                        // The handler runs while the lock is held, so other threads adding or
                        // dispatching wait for it. A handler that is not a Control fails the cast;
                        // that, or any exception the handler throws, is only traced.
                        try
                        {
                            Request.Handler.OnFxSocketResponse(
                                (Control)Request.Handler,
                                MessageType, 
                                oResponse);
                        }
                        catch (System.Exception e)
                        {
                            System.Diagnostics.Trace.Write(e);
                        }

                    }
                    // Removing inside foreach works here because the loop breaks before the
                    // enumerator advances. The entry goes whether or not a handler existed or
                    // threw.
                    FxTestApplication.SocketRequestHandlers.Remove(Request);
                    break;

                }
            }
            Monitor.Exit(SocketRequestHandlersLock);
        }

        public static void CloseAllConnections()
        {
            int i = 0;
            while(i < Connections.Count)
            {
                Connections[i].ForceClose();
                i++;
            }
        }

        /// <summary>
        /// The socket joins Connections before its StartClient runs, so CloseAllConnections can
        /// reach it from then on.
        /// </summary>
        public static FxTestSocket StartClient(FxTestServer pFxServer)
        {
            FxTestSocket FxTestSocket = new FxTestSocket(pFxServer);
            Connections.Add(FxTestSocket);

            FxTestSocket.StartClient();

            return FxTestSocket;
        }

    }
}
