using System;
using System.Data;

namespace MODOEUPDTDC
{
    /// <summary>
    /// Stock of an item at a location of the branch, from its ictran lines: receipts (any note type
    /// but DC) add, DC deliveries subtract; lines of cancelled notes are not counted.
    /// </summary>
    public static class ICModule
    {
        private const string Delivery = "DC";

        private static DataRow StockRow(string locacode, string itemcode)
        {
            string query = "select sum(case when b.vochtype<>? then b.qty else 0 end) as inqty,";
            query += "sum(case when b.vochtype<>? then b.amount else 0 end) as inamnt,";
            query += "sum(case when b.vochtype=? then b.qty else 0 end) as outqty ";
            query += "from ictran b left join glmast a on a.brancode=b.brancode and a.vochtype=b.vochtype and a.vochno=b.vochno ";
            query += "where (a.iscancel is null or a.iscancel<=0) and b.brancode=? and b.locacode=? and b.itemcode=?";
            DataTable dt = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, query,
                Delivery, Delivery, Delivery, DLLModule.sBranCode, locacode, itemcode);
            return dt.Rows[0];
        }

        private static double Number(object value)
        {
            return value is DBNull ? 0d : Convert.ToDouble(value);
        }

        public static double GetStockByLoc(string locacode, string itemcode)
        {
            DataRow row = StockRow(locacode, itemcode);
            return Number(row["inqty"]) - Number(row["outqty"]);
        }

        /// <summary>Receipt amount / receipt quantity at the location; 0 without receipts.</summary>
        public static double GetStockRateByLoc(string locacode, string itemcode)
        {
            DataRow row = StockRow(locacode, itemcode);
            double inqty = Number(row["inqty"]);
            return inqty == 0d ? 0d : Math.Round(Number(row["inamnt"]) / inqty, 4);
        }
    }
}
