/*
 * Names the OEPrntDCAA.rpt layout; the setter ignores its value, so that name always comes back.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace MODOEUPDTDC
{
    public class OEPrntDCAA : ReportClass
    {
        public override string ResourceName
        {
            get { return "OEPrntDCAA.rpt"; }
            set { }
        }
    }
}
