using System.Windows.Forms;

namespace FxTest
{
    public static class FxTestUtil
    {
        public static void MessageBoxShow(string text)
        {
            // Every message box shown this way carries the caption FxTest.
            MessageBox.Show(text, "FxTest");
        }
    }
}
