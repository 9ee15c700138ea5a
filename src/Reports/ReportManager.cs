/*
 * Creates a PDFReport, lets the supplied IReportManager fill it, and writes it to the named file
 * only when that call returns true; otherwise the implementation's StatusMessage is shown in a
 * message box.
 */
using System;
using System.Windows.Forms;

namespace FxTest.Reports
{
    public class ReportManager
    {
        IReportManager iReportManager;

        public ReportManager(IReportManager oReportManager)
        {
            iReportManager = oReportManager;
        }

        public void CreateReport(String fileName)
        {
            PDFReport oPDFReport = new PDFReport();
            bool status = iReportManager.InitializeReport(oPDFReport);
            if (status == true)
            {

                oPDFReport.CreateReport(fileName);

            }
            else
            {
                MessageBox.Show(iReportManager.StatusMessage);
            }
        }
    }

    public interface IReportManager
    {
        /// <summary>
        /// Returning false stops the file being written and shows StatusMessage instead.
        /// </summary>
        bool InitializeReport(PDFReport oPDFReport);
        String StatusMessage { get; }
    }

}
