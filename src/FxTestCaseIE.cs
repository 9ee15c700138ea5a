using System.Windows.Forms;

namespace FxTest
{
    /// <summary>
    /// The panel an FxTestCaseIEManager renders its IEFormConfig into.
    /// </summary>
    public class FxTestCaseIE : UserControl
    {
        /// <summary>
        /// 1: the entered values are read back. Any other type leaves text fields unread.
        /// </summary>
        public int ValueType { get; set; }

        public FxTestCaseIE()
        {
            ValueType = 1;
            Height = 24;
        }

        public int GetValueType()
        {
            return ValueType;
        }

        public void AdjustHeight(int height)
        {
            Height = height;
        }
    }
}
