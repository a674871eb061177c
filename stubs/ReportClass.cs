// Stand-in for the Crystal Reports runtime, a renderer that cannot be had here: a report keeps its
// layout file's name, its rows and its parameter values for CrystalReportViewer to show.
using System.Collections.Generic;
using System.Data;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportClass : System.ComponentModel.Component
    {
        internal DataTable Data;
        internal readonly SortedDictionary<int, object> Parameters = new SortedDictionary<int, object>();

        public virtual string ResourceName { get; set; }

        public void SetDataSource(DataTable dataTable)
        {
            Data = dataTable;
        }

        public void SetParameterValue(int index, object value)
        {
            Parameters[index] = value;
        }
    }
}
