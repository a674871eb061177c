/*
 * Names the OEPrntDCSurv.rpt layout; the setter ignores its value, so that name always comes back.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace MODOEUPDTDC
{
    public class OEPrntDCSurv : ReportClass
    {
        public override string ResourceName
        {
            get { return "OEPrntDCSurv.rpt"; }
            set { }
        }
    }
}
