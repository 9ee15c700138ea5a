using System.Collections.Generic;
using System.Windows.Forms;

using FxTest;
using Xunit;

namespace FxTest.Tests
{
    /// <summary>
    /// Each test builds an IEFormConfig, renders it into a fresh FxTestCaseIE control, drives the
    /// controls by name and checks what InitFxData collects.
    /// </summary>
    public class IEManagerTests
    {
        /// <summary>
        /// Items for drop-downs and check lists. Each item shows V and yields K.
        /// </summary>
        static List<IEFormKVP> Choices()
        {
            return new List<IEFormKVP>() { new IEFormKVP() { K = "10", V = "Ten" }, new IEFormKVP() { K = "20", V = "Twenty" }, new IEFormKVP() { K = "30", V = "Thirty" } };
        }

        /// <summary>
        /// Controls and IERows exist only after Render, so tests find controls through the returned
        /// manager.
        /// </summary>
        static FxTestCaseIEManager Render(IEFormConfig config)
        {
            FxTestCaseIEManager manager = new FxTestCaseIEManager() { uControl = new FxTestCaseIE(), fConfig = config };
            manager.Render();
            return manager;
        }

        /// <summary>
        /// A required text field. A non-zero fullRow puts the field on a row of its own.
        /// </summary>
        static IEFormConfig Text(string name, int fullRow = 0)
        {
            return new IEFormConfig() { Name = name, Label = name, Type = InputType.Text, MaxLength = 5, FullRow = fullRow };
        }

        [Fact]
        public void EFormPutsTwoFieldsInARowAndAFullRowFieldAlone()
        {
            FxTestCaseIEManager manager = Render(new IEFormConfig()
            {
                Type = InputType.EForm,
                Form = new List<IEFormConfig>() { Text("A"), Text("B"), Text("C"), Text("D", 1), Text("E") }
            });

            // The rows are [A,B], [C], [D], [E]. C stays alone because the full-row D cannot share
            // its row. Each field adds two entries to its row, hence 4,2,2,2.
            Assert.Equal(4, manager.IERows.Count);
            Assert.Equal(new[] { 4, 2, 2, 2 }, manager.IERows.ConvertAll(r => r.Count).ToArray());
            // Rows are 24 high: four rows give 96, D in row 2 sits at 48 and E in row 3 at 72.
            Assert.Equal(96, manager.uControl.Height);
            Control b = UI.Find<TextBox>(manager.uControl, "textBox_B");
            Assert.Equal(380, b.Left);
            Assert.Equal(0, b.Top);
            Control d = UI.Find<TextBox>(manager.uControl, "textBox_D");
            Assert.Equal(80, d.Left);
            Assert.Equal(48, d.Top);
            Assert.Equal(72, UI.Find<TextBox>(manager.uControl, "textBox_E").Top);
        }

        [Fact]
        public void EFormReadsTextsAndDropDownKeys()
        {
            IEFormConfig config = new IEFormConfig()
            {
                Type = InputType.EForm,
                Form = new List<IEFormConfig>() { Text("A"), Text("B"), new IEFormConfig() { Name = "C", Type = InputType.DropDown, KVPList = Choices() } }
            };
            FxTestCaseIEManager manager = Render(config);
            UI.Find<TextBox>(manager.uControl, "textBox_A").Text = "001";
            UI.Find<ComboBox>(manager.uControl, "combo_C").SelectedIndex = 2;

            // IEValues follows form order. The untouched text gives "" and the drop-down gives the
            // key of item 2, "30".
            Assert.True(manager.InitFxData());
            Assert.Equal(new[] { "001", "", "30" }, config.IEValues);
        }

        [Fact]
        public void RequiredTextIsRefusedWhenEmpty()
        {
            IEFormConfig config = Text("MSIN");
            FxTestCaseIEManager manager = Render(config);
            bool accepted = true;

            // An empty required text shows "Please Enter " plus its label, refuses the data and
            // leaves IEValue null.
            List<string> boxes = UI.CloseMessageBoxes(() => accepted = manager.InitFxData());

            Assert.False(accepted);
            Assert.Equal(new[] { "Please Enter MSIN" }, boxes);
            Assert.Null(config.IEValue);

            ((TextBox)config.Control).Text = "12";
            Assert.True(manager.InitFxData());
            Assert.Equal("12", config.IEValue);
            Assert.Equal(1, config.IEValueType);
        }

        [Fact]
        public void DropDownGivesTheKeyOfTheFirstMatchingText()
        {
            List<IEFormKVP> choices = Choices();
            // A second item with the text "Twenty" but key "40". Picking it still yields "20", so
            // the value is looked up by shown text, not by index.
            choices.Add(new IEFormKVP() { K = "40", V = "Twenty" });
            IEFormConfig config = new IEFormConfig() { Name = "N", Type = InputType.DropDown, KVPList = choices };
            FxTestCaseIEManager manager = Render(config);
            ComboBox combo = (ComboBox)config.Control;
            // Rendering selects the first item.
            Assert.Equal("Ten", combo.SelectedItem);

            combo.SelectedIndex = 3;
            Assert.True(manager.InitFxData());
            Assert.Equal("20", config.IEValue);
        }

        [Fact]
        public void DropDownsWithoutItemsLeaveTheirValueUnset()
        {
            // An empty item list, like a missing one below, is accepted and leaves the value null.
            IEFormConfig config = new IEFormConfig() { Name = "N", Type = InputType.DropDown, KVPList = new List<IEFormKVP>() };
            Assert.True(Render(config).InitFxData());
            Assert.Null(config.IEValue);

            config = new IEFormConfig()
            {
                Type = InputType.EForm,
                Form = new List<IEFormConfig>() { Text("A"), new IEFormConfig() { Name = "C", Type = InputType.DropDown } }
            };
            FxTestCaseIEManager manager = Render(config);
            UI.Find<TextBox>(manager.uControl, "textBox_A").Text = "7";
            Assert.True(manager.InitFxData());
            Assert.Equal(new[] { "7", null }, config.IEValues);
        }

        [Fact]
        public void CheckedListGivesTheKeysOfTheCheckedItems()
        {
            IEFormConfig config = new IEFormConfig() { Name = "L", Type = InputType.CheckBoxList, KVPList = Choices() };
            FxTestCaseIEManager manager = Render(config);
            // Three items render 48 high, two of the 24-pixel rows.
            Assert.Equal(48, manager.uControl.Height);
            CheckedListBox list = (CheckedListBox)config.Control;

            Assert.True(manager.InitFxData());
            // With nothing checked the data is still accepted and the list is empty.
            Assert.Empty(config.IEValues);

            list.SetItemChecked(0, true);
            list.SetItemChecked(2, true);
            Assert.True(manager.InitFxData());
            Assert.Equal(new[] { "10", "30" }, config.IEValues);
        }
    }
}
