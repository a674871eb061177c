/*
 * Names the OEPrntDCLH.rpt layout; the setter ignores its value, so that name always comes back.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace MODOEUPDTDC
{
    public class OEPrntDCLH : ReportClass
    {
        public override string ResourceName
        {
            get { return "OEPrntDCLH.rpt"; }
            set { }
        }
    }
}
