// Stand-in for the Crystal Reports viewer, a renderer that cannot be had here: it shows the
// report's layout name and parameter values in a header line and its rows in a grid.
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private readonly Label header = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 40 };
        private readonly DataGridView rows = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private object reportSource;

        public CrystalReportViewer()
        {
            Controls.Add(rows);
            Controls.Add(header);
        }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                var report = (ReportClass)value;
                header.Text = report.ResourceName + "\n" + string.Join(" | ", report.Parameters.Values.Select(v => System.Convert.ToString(v)));
                rows.DataSource = report.Data;
            }
        }
    }
}
