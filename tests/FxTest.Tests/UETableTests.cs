using System.Windows.Forms;

using FxTest;
using Xunit;

namespace FxTest.Tests
{
    public class UETableTests
    {
        internal static void Query(FxTestSUPITable table, string mcc, string mnc, string begin, string end)
        {
            UI.Find<TextBox>(table, "textBox_MCC").Text = mcc;
            UI.Find<TextBox>(table, "textBox_MNC").Text = mnc;
            UI.Find<TextBox>(table, "textBox_MSINBegin").Text = begin;
            UI.Find<TextBox>(table, "textBox_MSINEnd").Text = end;
        }

        internal static DataGridView Grid(Control screen)
        {
            return UI.Find<DataGridView>(screen, "dataGridView1");
        }

        [Fact]
        public void RefreshListsTheEnginesUEsOfTheQuery()
        {
            using (EngineConnection engine = new EngineConnection())
            {
                FxTestSUPITable table = new FxTestSUPITable() { FxSocket = engine.Socket };
                using (Form form = UI.Host(table))
                {
                    Query(table, "001", "01", "1", "5");
                    table.RefreshList();
                    UI.PumpUntil(() => Grid(table).Rows.Count == 5);

                    Assert.Equal("001010000000001", Grid(table).Rows[0].Cells[0].Value);
                    Assert.Equal("CM-IDLE", Grid(table).Rows[4].Cells[1].Value);
                    Assert.Equal("RM-Deregistered", Grid(table).Rows[4].Cells[2].Value);
                }
            }
        }
    }
}
