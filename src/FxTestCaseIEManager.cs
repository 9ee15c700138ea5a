/*
 * Builds a WinForms input form on an FxTestCaseIE panel from an IEFormConfig, then reads the
 * user's entries back into that config. Render lays out labels and editors, one field for a
 * single-input type or up to two fields per 24-pixel row for an EForm, and stores each editor in
 * its field config's Control. InitFxData later reads those editors, turning displayed texts back
 * into KVPList keys stored in IEValue or IEValues. ClearControls empties the panel and the row
 * list so Render can build again. uControl and fConfig must be assigned before any of these are
 * called.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace FxTest
{
    /// <summary>
    /// One visual row on the panel. It holds the controls placed in the row, and their count
    /// decides which column the next field uses.
    /// </summary>
    class IERow
    {
        private List<Control> Controls = new List<Control>();
        /// <summary>
        /// Counts every control added, labels included, so after one field it is 2, or 1 if the
        /// field type gets no editor.
        /// </summary>
        public int Count { get; set; }
        public int RowIndex { get; set; }
        private FxTestCaseIE uControl { get; set; }

        public IERow(FxTestCaseIE iControl, int iRowIndex)
        {
            uControl = iControl;
            RowIndex = iRowIndex;
        }

        /// <summary>
        /// Only drops this row's references; the controls stay on the panel until the manager's
        /// ClearControls disposes them.
        /// </summary>
        public void ClearControls()
        {
            Controls.Clear();
        }

        private void AddFxIEControlItem(Control c, int controlIndex)
        {
            // TabIndex is controlIndex + 1, so every label gets 1 and an EForm field at index 3
            // gets an editor with TabIndex 4.
            c.TabIndex = controlIndex + 1;
            uControl.Controls.Add(c);
            Controls.Add(c);
            Count++;
        }
        /// <summary>
        /// Places one field's label and, for the Text, DropDown and CheckBoxList types, its editor,
        /// then stores the editor in fConfig.Control so InitFxData can find it.
        /// </summary>
        public void AddControl(IEFormConfig fConfig, int controlIndex)
        {
            // Rows are 24 pixels apart, so in row 2 both the label and the editor sit 48 pixels
            // down; only row 0 offsets the label 3 pixels below its editor.
            int ltop = 3;
            if (RowIndex > 0) ltop = 24 * RowIndex;
            int ctop = 0;
            if (RowIndex > 0) ctop = 24 * RowIndex;
            int lleft = 5;
            int cleft = 80;
            // A row that already holds a label and an editor puts the next field in the right
            // column, with its label at 300 and its editor at 380.
            if (Count >= 2)
            {
                lleft = 300;
                cleft = 380;
            }

            Label label1 = new Label();
            label1.Location = new System.Drawing.Point(lleft, ltop);
            label1.Name = "label_" + fConfig.Name;
            label1.Text = fConfig.Label;
            label1.Size = new System.Drawing.Size(70, 18);
            label1.ForeColor = FxTestApplication.LabelColor;
            AddFxIEControlItem(label1, 0);
            // Any other type gets only its label and leaves fConfig.Control unchanged.
            switch (fConfig.Type)
            {
                case InputType.Text:
                    System.Windows.Forms.TextBox textBox1 = new System.Windows.Forms.TextBox();
                    textBox1.Location = new System.Drawing.Point(cleft, ctop);
                    textBox1.Name = "textBox_" + fConfig.Name;
                    textBox1.Size = new System.Drawing.Size(180, 21);
                    textBox1.MaxLength = fConfig.MaxLength;
                    textBox1.BackColor = FxTestApplication.TextBoxBackGroundColor;
                    fConfig.Control = textBox1;
                    AddFxIEControlItem(textBox1, controlIndex);
                    break;
                case InputType.DropDown:
                    System.Windows.Forms.ComboBox comboBox1 = new System.Windows.Forms.ComboBox();
                    comboBox1.Location = new System.Drawing.Point(cleft, ctop);
                    comboBox1.Name = "combo_" + fConfig.Name;
                    comboBox1.Size = new System.Drawing.Size(180, 21);
                    comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
                    comboBox1.BackColor = FxTestApplication.TextBoxBackGroundColor;
                    fConfig.Control = comboBox1;
                    if (fConfig.KVPList != null)
                    {
                        for (int i = 0; i < fConfig.KVPList.Count; i++)
                        {
                            comboBox1.Items.Add(fConfig.KVPList[i].V);
                        }
                    }
                    // Preselecting the first item means a non-empty drop-down always has a
                    // selection for InitFxData to map.
                    if (comboBox1.Items.Count > 0) comboBox1.SelectedIndex = 0;
                    AddFxIEControlItem(comboBox1, controlIndex);
                    break;
                case InputType.CheckBoxList:
                    System.Windows.Forms.CheckedListBox checkListBox = new System.Windows.Forms.CheckedListBox();
                    checkListBox.Location = new System.Drawing.Point(cleft, ctop);
                    checkListBox.Size = new System.Drawing.Size(300, 20);
                    checkListBox.BackColor = FxTestApplication.TextBoxBackGroundColor;
                    AddFxIEControlItem(checkListBox, controlIndex);
                    fConfig.Control = checkListBox;
                    if (fConfig.KVPList != null)
                    {
                        for (int i = 0; i < fConfig.KVPList.Count; i++)
                        {
                            checkListBox.Items.Add(fConfig.KVPList[i].V, false);
                        }
                        // The height grows by 16 pixels per item, so 5 items give 80; without
                        // KVPList the height stays 20.
                        checkListBox.Size = new System.Drawing.Size(300, fConfig.KVPList.Count * 16);
                    }
                    break;
            }
        }
    }
    class FxTestCaseIEManager
    {
        public FxTestCaseIE uControl;
        public IEFormConfig fConfig;
        public List<IERow> IERows;

        public FxTestCaseIEManager()
        {
            IERows = new List<IERow>();
        }
        public void ClearControls()
        {
            // Row references are released first, then the panel's own controls.
            for(int i=0;i<IERows.Count;i++)
            {
                IERows[i].ClearControls();
            }
            // The panel's controls are disposed and cleared before the rows are replaced so a new
            // Render starts from an empty panel and row 0 without keeping the old handles.
            for (int i = uControl.Controls.Count - 1; i >= 0; i--) uControl.Controls[i].Dispose();
            uControl.Controls.Clear();
            IERows = new List<IERow>();
        }
        private IERow AddRow()
        {
            // The new row's RowIndex equals its position in IERows, which Render relies on when it
            // indexes IERows[row.RowIndex].
            IERow r = new IERow(uControl, IERows.Count);
            IERows.Add(r);
            return r;
        }
        /// <summary>
        /// Returns false only when a single Text field is read with value type 1 and is empty;
        /// every other path returns true, even if nothing was copied.
        /// </summary>
        public bool InitFxData()
        {
            int type=uControl.GetValueType();
            if (fConfig.Type == InputType.Text || fConfig.Type == InputType.DropDown || fConfig.Type == InputType.CheckBoxList)
            {
                if (fConfig.Control is System.Windows.Forms.TextBox)
                {
                    // When the value type is not 1, the text box is not read and IEValue and
                    // IEValueType keep their earlier values.
                    if (type == 1)
                    {
                        System.Windows.Forms.TextBox textBox1 = (System.Windows.Forms.TextBox)fConfig.Control;
                        if (string.IsNullOrEmpty(textBox1.Text))
                        {
                            MessageBox.Show("Please Enter " + fConfig.Label, "FxTest");
                            textBox1.Focus();
                            return false;
                        }
                        fConfig.IEValue = textBox1.Text;
                        fConfig.IEValueType = type;
                    }
                }
                else if (fConfig.Control is System.Windows.Forms.ComboBox)
                {
                    System.Windows.Forms.ComboBox comboBox1 = (System.Windows.Forms.ComboBox)fConfig.Control;
                    // The visible text is mapped back to its key by the first KVPList entry with
                    // that text, so duplicate texts map to the first key.
                    // A drop-down without items has no selection and leaves IEValue as it was.
                    string v = comboBox1.SelectedItem?.ToString();
                    for (int i = 0; v != null && i < fConfig.KVPList.Count; i++)
                    {
                        if (v == fConfig.KVPList[i].V)
                        {
                            fConfig.IEValue = fConfig.KVPList[i].K;
                            fConfig.IEValueType = type;
                            break;
                        }
                    }
                }
                else if (fConfig.Control is System.Windows.Forms.CheckedListBox)
                {
                    System.Windows.Forms.CheckedListBox cb = (System.Windows.Forms.CheckedListBox)fConfig.Control;
                    fConfig.IEValueType = type;
                    // The array is sized to the number of checked items and filled in check order.
                    // A checked text that has no match leaves its slot unfilled at the end: 3
                    // checked with 2 matches gives two keys and one null.
                    fConfig.IEValues = new string[cb.CheckedItems.Count];
                    int idx = 0;
                    if (cb.CheckedItems.Count > 0)
                    {
                        foreach (var item in cb.CheckedItems)
                        {
                            for (int i = 0; i < fConfig.KVPList.Count; i++)
                            {
                                if (item.ToString() == fConfig.KVPList[i].V)
                                {
                                    fConfig.IEValues[idx] = fConfig.KVPList[i].K;
                                    idx++;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else if (fConfig.Type == InputType.EForm && fConfig.Form!=null)
            {
                fConfig.IEValueType = type;
                // There is one slot per form field, by field index. A slot stays null for a text
                // box when the type is not 1, for a field that is neither a text box nor a
                // drop-down, and for a drop-down whose text has no match. Empty text is accepted
                // here, unlike in the single Text case.
                fConfig.IEValues = new string[fConfig.Form.Count];
                for (int i = 0; i < fConfig.Form.Count; i++)
                {
                    if (fConfig.Form[i].Control is System.Windows.Forms.TextBox)
                    {
                        if (type == 1)
                        {
                            System.Windows.Forms.TextBox textBox1 = (System.Windows.Forms.TextBox)fConfig.Form[i].Control;
                            fConfig.IEValues[i] = textBox1.Text;
                        }
                    }
                    else if (fConfig.Form[i].Control is System.Windows.Forms.ComboBox)
                    {
                        System.Windows.Forms.ComboBox comboBox1 = (System.Windows.Forms.ComboBox)fConfig.Form[i].Control;
                        string v = comboBox1.SelectedItem?.ToString();
                        for (int k = 0; v != null && k < fConfig.Form[i].KVPList.Count; k++)
                        {
                            if (v == fConfig.Form[i].KVPList[k].V)
                            {
                                fConfig.IEValues[i] = fConfig.Form[i].KVPList[k].K;
                                break;
                            }
                        }
                    }

                }
            }
            return true;
        }
        /// <summary>
        /// Rows are appended to IERows, so ClearControls has to run before a second Render or the
        /// new fields are laid out below the old ones.
        /// </summary>
        public void Render()
        {
            if (fConfig.Type == InputType.Text || fConfig.Type == InputType.DropDown || fConfig.Type == InputType.CheckBoxList)
            {
                IERow row = AddRow();
                IERows[row.RowIndex].AddControl(fConfig, 0);

                if (fConfig.Type == InputType.CheckBoxList)
                {
                    // The panel grows by 16 pixels per item to match the list height set in
                    // AddControl, so 4 items give 64.
                    if(fConfig.KVPList!=null) uControl.AdjustHeight(fConfig.KVPList.Count * 16);
                }

            }
            else if (fConfig.Type == InputType.EForm && fConfig.Form != null)
            {
                int i = 0;
                int n = fConfig.Form.Count;
                IERow r = null;
                // Fields are paired two to a row, and a field with FullRow 1 gets a row to itself.
                // For fields A, B (full row), C, D and E, the rows are A; B; C and D; E, so four
                // rows.
                while (i < n)
                {
                    r = AddRow();
                    //First line
                    if (i < n)
                    {
                        IERows[r.RowIndex].AddControl(fConfig.Form[i], i);
                        if (fConfig.Form[i].FullRow == 1)
                        {
                            i++;
                            continue;
                        }
                        i++;
                    }

                    //Second line
                    if (i < n)
                    {
                        //Check full row
                        if (fConfig.Form[i].FullRow == 1)
                        {
                            // i is left unchanged so the full-row field becomes the first field of
                            // the next row.
                            continue;
                        }
                        else
                        {
                            IERows[r.RowIndex].AddControl(fConfig.Form[i], i);
                            i++;
                        }

                    }
                }
                // Only a multi-row form resizes the panel, at 24 pixels per row, so three rows
                // give 72 and a one-row form keeps its current height.
                if (IERows.Count > 1)//Change the height
                {
                    int h = 24 * IERows.Count;
                    uControl.AdjustHeight(h);
                }
            }
        }
    }
}
