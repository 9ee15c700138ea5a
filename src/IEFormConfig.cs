using System.Collections.Generic;
using System.Windows.Forms;

namespace FxTest
{
    /// <summary>
    /// One key/value choice of a drop-down or checked list: V is shown, K is the value read back.
    /// </summary>
    public class IEFormKVP
    {
        public string K { get; set; }
        public string V { get; set; }
    }

    /// <summary>
    /// Describes one input of an FxTestCaseIE panel, or with Type EForm a form of such inputs.
    /// FxTestCaseIEManager renders it into Control and reads the entry back into IEValue (one
    /// value) or IEValues (checked items, or one slot per Form field).
    /// </summary>
    public class IEFormConfig
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public InputType Type { get; set; }
        public int MaxLength { get; set; }
        public List<IEFormKVP> KVPList { get; set; }
        public List<IEFormConfig> Form { get; set; }
        /// <summary>
        /// 1 makes an EForm field take a row of its own.
        /// </summary>
        public int FullRow { get; set; }

        public Control Control { get; set; }
        public string IEValue { get; set; }
        public int IEValueType { get; set; }
        public string[] IEValues { get; set; }
    }
}
