// Stand-in for the 4G/5G test engine, a device that this project does not rebuild: a console
// program that simulates the UEs of one PLMN and MSIN range and answers FxTest on 127.0.0.1.
using System;
using System.Threading;

namespace FxTestEngine
{
    static class Program
    {
        /// <summary>
        /// Arguments: [port] [MCC] [MNC] [MSIN begin] [MSIN end]; defaults 5600 001 01 1 20.
        /// </summary>
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? Convert.ToInt32(args[0]) : 5600;
            string mcc = args.Length > 1 ? args[1] : "001";
            string mnc = args.Length > 2 ? args[2] : "01";
            ulong msinBegin = args.Length > 3 ? Convert.ToUInt64(args[3]) : 1;
            ulong msinEnd = args.Length > 4 ? Convert.ToUInt64(args[4]) : 20;

            Engine engine = new Engine(mcc, mnc, msinBegin, msinEnd);
            engine.Start(port);
            Console.WriteLine("FxTestEngine stand-in: UEs " + mcc + "/" + mnc + " MSIN " + msinBegin + "-" + msinEnd + " on 127.0.0.1:" + engine.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
