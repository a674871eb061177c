/*
 * A window whose whole client area is one report viewer. CrystalReportViewer1 is exposed so that
 * callers can place a report in it and read what it shows.
 */
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;

namespace MODOEUPDTDC
{
    /// <summary>The report viewer window of Print and Preview.</summary>
    public class ShowCrystal : Form
    {
        internal CrystalReportViewer CrystalReportViewer1 = new CrystalReportViewer { Dock = DockStyle.Fill };

        public ShowCrystal()
        {
            Text = "Report";
            Width = 800;
            Height = 500;
            Controls.Add(CrystalReportViewer1);
        }
    }
}
