using System;
using System.Windows.Forms;

namespace FxTest
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before the first window is created, or it throws an
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);

            FxTestApplication.IsAppRunning = true;
            FxTestApplication.MainForm = new FxTestTerminal();
            Application.Run(FxTestApplication.MainForm);
            FxTestApplication.IsAppRunning = false;
        }
    }
}
