/*
 * Shows the saved delivery notes of the current branch one at a time: the header account and its
 * name, the note's lines in DataGridView1 with quantity and amount totals, and a search list on
 * the second tab. Navigation (previous, next, or a double-click in the search list) sets vochno,
 * resets AddMode to view mode and calls InitReco. InitReco reads the header, rebuilds the grid and
 * refreshes the totals, in that order. The lookup, validation and amount handlers act only when
 * AddMode is 1 or more. Printing runs one joined query and hands it to one of three report objects
 * through late binding, then shows it in a viewer dialog.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;
using System.Data;

namespace MODOEUPDTDC
{
    public partial class OEUpdtDC : System.Windows.Forms.Form
    {
        /// <summary>
        /// Scratch SQL text that each query method overwrites just before its getdata call, so its
        /// value after one call means nothing to the next. RefrPrnt builds its report query in a
        /// local of the same name instead.
        /// </summary>
        private string mQuery;

        // 0 (VariantType.Empty) is view mode; 1 or more is add mode, given by the start.
        internal object AddMode = VariantType.Empty;

        /// <summary>
        /// Doubles each single quote so a text value can sit inside a quoted SQL literal, e.g.
        /// O'Hara becomes O''Hara. A null value becomes the empty string, so the literal is ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void OEUpdtDC_Load(object sender, EventArgs e)
        {
            // The locations of the branch fill the location choice of the line entry.
            mQuery = "select locacode,locadesc from location where brancode=? order by locacode";
            // DisplayMember and ValueMember are set before DataSource so the binding uses them
            // from the start. The locacode value, read back through SelectedValue, is what
            // itemcode_LostFocus passes to the stock lookups.
            locadesc.DisplayMember = "locadesc";
            locadesc.ValueMember = "locacode";
            // The ? placeholder takes the branch code, given as the value after the query.
            locadesc.DataSource = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery, DLLModule.sBranCode);
        }

        /// <summary>
        /// Loads the note named by vochtype and vochno: its account code and name, its lines and
        /// totals. A note that is not there leaves the header and the grid empty.
        /// </summary>
        private void InitReco()
        {
            // Both header boxes are cleared first, so a vochno with no glmast row leaves them
            // empty instead of showing the previous note's account.
            corrcode.Text = "";
            corrdesc.Text = "";
            mQuery = "select a.corrcode,c.acctdesc from glmast a ";
            mQuery += "left join glaccts c on c.brancode=a.brancode and c.acctcode=a.corrcode ";
            mQuery += "where a.brancode=? and a.vochtype=? and a.vochno=?";
            // The three values fill the ? marks by position: branch, then the vochtype text, then
            // the vochno text.
            DataTable dt = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery, DLLModule.sBranCode, vochtype.Text, vochno.Text);
            // Only the first row is read. The left join keeps the row when the account is missing
            // from glaccts, which gives an empty name.
            if (dt.Rows.Count >= 1)
            {
                corrcode.Text = Conversions.ToString(Interaction.IIf(Information.IsDBNull(dt.Rows[0]["corrcode"]), "", dt.Rows[0]["corrcode"]));
                corrdesc.Text = Conversions.ToString(Interaction.IIf(Information.IsDBNull(dt.Rows[0]["acctdesc"]), "", dt.Rows[0]["acctdesc"]));
            }

            // The grid must be rebuilt before RefrTotal runs, because the totals are summed from
            // the grid's cells, not from the database.
            PopulateDataGridView();
            RefrTotal();
        }

        private void cmdPrev_Click(object sender, EventArgs e)
        {
            // Switches to the entry tab first, so the note that is loaded is the one in view.
            TabControl1.SelectedTab = TabPage1;
            string vno = "";
            // Finds the greatest vochno of the same branch and type below the current one. The
            // branch code goes in unquoted; the type and number go in as quoted literals through
            // SqlText.
            mQuery = "select max(vochno) as vochno From glmast Where brancode=" + DLLModule.sBranCode + " and vochtype='" + SqlText(vochtype.Text) + "' and vochno<'" + SqlText(vochno.Text) + "' ";
            DataTable dt = new DataTable();
            dt = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
            // An aggregate query returns one row even when nothing matches, with the column
            // DBNull, so the DBNull check below does the real work.
            if (dt.Rows.Count >= 1)
            {
                // A DBNull value here means there is no earlier note, and it becomes an empty
                // string.
                vno = Conversions.ToString(Interaction.IIf(Information.IsDBNull(dt.Rows[0]["vochno"]), "", dt.Rows[0]["vochno"]));
            }

            // With no earlier note, the form stays on the current note. Otherwise the found number
            // is loaded in view mode.
            if (Strings.Len(Strings.Trim(vno)) != 0)
            {
                vochno.Text = vno;
                AddMode = VariantType.Empty;
                InitReco();
            }
        }

        private void cmdNext_Click(object sender, EventArgs e)
        {
            TabControl1.SelectedTab = TabPage1;
            string vno = "";
            // Mirrors cmdPrev with the smallest vochno above the current one, so pressing it on
            // the last note leaves the note as it is.
            mQuery = "select min(vochno) as vochno From glmast Where brancode=" + DLLModule.sBranCode + " and vochtype='" + SqlText(vochtype.Text) + "' and vochno>'" + SqlText(vochno.Text) + "' ";
            DataTable dt = new DataTable();
            dt = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
            if (dt.Rows.Count >= 1)
            {
                vno = Conversions.ToString(Interaction.IIf(Information.IsDBNull(dt.Rows[0]["vochno"]), "", dt.Rows[0]["vochno"]));
            }

            if (Strings.Len(Strings.Trim(vno)) != 0)
            {
                vochno.Text = vno;
                AddMode = VariantType.Empty;
                InitReco();
            }
        }

        private void cmdext_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void h_corrcode_Click(object sender, EventArgs e)
        {
            // The account help list opens only in add mode. corrcode takes whatever HelpShow
            // returns, starting from the current text.
            if ((int)AddMode >= 1)
            {
                corrcode.Text = HelpModule.HelpShow("custcode", this.Name, corrcode.Text, "acctcode", "");
                corrcode.Focus();
            }
        }

        private void corrcode_KeyDown(object sender, KeyEventArgs e)
        {
            if ((int)AddMode >= 1)
            {
                // F2 opens the same account help list as the button beside the box.
                if (e.KeyCode == Keys.F2)
                {
                    corrcode.Text = HelpModule.HelpShow("custcode", this.Name, corrcode.Text, "acctcode", "");
                    corrcode.Focus();
                }
            }
        }

        private void corrcode_LostFocus(object sender, EventArgs e)
        {
            // The name is cleared first, so an empty or unknown code never keeps the old account
            // name.
            corrdesc.Text = "";
            if (Strings.Len(Strings.Trim(corrcode.Text)) != 0)
            {
                DataTable dt;
                // Looks the code up in glaccts of the current branch; only acctdesc is used from
                // the row.
                mQuery = "Select * from glaccts where brancode=" + DLLModule.sBranCode + " and acctcode='" + SqlText(corrcode.Text) + "' ";
                dt = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
                if (dt.Rows.Count >= 1)
                    corrdesc.Text = Conversions.ToString(Interaction.IIf(Information.IsDBNull(dt.Rows[0]["acctdesc"]), "", dt.Rows[0]["acctdesc"]));
                else
                {
                    // Only add mode warns about an unknown code and sends focus back. In view mode
                    // the name just stays empty.
                    if (Strings.Len(Strings.Trim(corrcode.Text)) != 0 & (int)AddMode >= 1)
                    {
                        Interaction.MsgBox("Invalid Code, Please re-enter correct one!", MsgBoxStyle.OkOnly);
                        corrcode.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the report rows for the current note and shows them in the chosen layout.
        /// </summary>
        private void RefrPrnt(int destout)
        {
            TabControl1.SelectedTab = TabPage1;

            // The AppStarting cursor marks the wait for the query. It is reset before either the
            // message or the viewer appears.
            Cursor = Cursors.AppStarting;
            // Company details go into the select as quoted literal columns, so every report row
            // carries them next to the note's fields.
            string mQuery = "select '" + SqlText(DLLModule.sCompName) + "' as distname,";
            mQuery = mQuery + "'" + SqlText(DLLModule.sCompaddr) + "' as distaddr,";
            mQuery = mQuery + "'" + SqlText(DLLModule.sComptelno) + "' as disttel,";
            mQuery = mQuery + "'' as url,'" + SqlText(DLLModule.sCompemailid) + "' as emailid,";
            mQuery = mQuery + "'" + SqlText(DLLModule.sCompgstno) + "' as sregno,";
            mQuery = mQuery + "'" + SqlText(DLLModule.sCompntnno) + "' as ntnno,";
            mQuery += "a.vochtype,a.vochno,a.vochdate,a.refno,a.refdate,a.remarks,";
            mQuery += "c.acctdesc as PrtyName,";
            mQuery += "c.address as PrtyAddr,c.telno as PrtyTel,c.strno as PrtyGST,";
            mQuery += "a.corrcode as PrtyCode,c.acctdesc as PrtyDesc,";
            mQuery += "a.footer1,a.footer2,a.footer3,a.footer4,a.footer5,";
            mQuery += "b.tranno,b.locacode,b.itemcode,d.itemdesc,d.packsize,d.pkngunit,b.serialno,";
            mQuery += "b.qty,b.qty as qtydsp,b.rate,b.amount,b.discpct,b.discamnt,b.staxpct,b.staxamnt,b.netamnt ";
            // Left joins keep a note with no lines as one row with empty line fields, and keep
            // lines whose account or item is missing.
            mQuery += "from (((glmast a ";
            mQuery += "left join ictran b on b.brancode=a.brancode and b.vochtype=a.vochtype and b.vochno=a.vochno) ";
            mQuery += "left join glaccts c on c.brancode=a.brancode and c.acctcode=a.corrcode) ";
            mQuery += "left join icitems d on d.brancode=b.brancode and d.itemcode=b.itemcode) ";
            // Cancelled notes (iscancel above 0) are left out, so printing a cancelled note ends
            // in the no-data message.
            mQuery = mQuery + "where (a.iscancel is null or a.iscancel<=0) and a.brancode=" + DLLModule.sBranCode + " ";
            mQuery = mQuery + "and a.vochtype='" + SqlText(vochtype.Text) + "' ";
            mQuery = mQuery + "and a.vochno='" + SqlText(vochno.Text) + "' ";

            DataTable tb = new DataTable("RptTable");
            tb = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
            if (tb.Rows.Count <= 0)
            {
                Cursor = Cursors.Default;
                Interaction.MsgBox("Data not exist for selected criteria", MsgBoxStyle.OkOnly);
            }
            else
            {
                object obj;

                // destout picks the layout: 1 (from cmdPrvw) gives OEPrntDCAA, 2 (from cmdPrnt)
                // gives OEPrntDCSurv, and any other value (3 from cmdPrvw3) gives OEPrntDCLH.
                if (destout == 1)
                    obj = new OEPrntDCAA();
                else
                {
                    if (destout == 2)
                        obj = new OEPrntDCSurv();
                    else
                    {
                        obj = new OEPrntDCLH();
                    }
                }

                {
                    // The report is reached by late binding, so SetDataSource and
                    // SetParameterValue are resolved by name at run time on whichever class was
                    // chosen.
                    var withBlock = obj;
                    object[] Args = {
                        tb};
                    // Copy marks tb as an argument that may be copied back. After the call, an
                    // entry still true means it matched a ByRef parameter, and the value is
                    // written back to the variable.
                    var Copy = new bool[] { true };
                    NewLateBinding.LateCall(withBlock, null, "SetDataSource", Args, null, null, Copy, true);
                    if (Copy[0])
                        tb = (DataTable)Conversions.ChangeType(Args[0], typeof(DataTable));
                    // Report parameters are set by index: 0 is the company name, 1 the fixed title
                    // and 2 the project description from projdesc.
                    object[] Args2 = {
                        0,
                        DLLModule.sCompName};
                    var Copy2 = new bool[] {
                        false,
                        true};
                    NewLateBinding.LateCall(withBlock, null, "SetParameterValue", Args2, null, null, Copy2, true);
                    if (Copy2[1])
                        DLLModule.sCompName = (string)Conversions.ChangeType(Args2[1], typeof(string));
                    NewLateBinding.LateCall(withBlock, null, "SetParameterValue", new object[] {
                        1,
                        "Delivery Challan"}, null, null, null, true);
                    object[] Args3 = {
                        2,
                        projdesc.Text};
                    var Copy3 = new bool[] {
                        false,
                        true};
                    NewLateBinding.LateCall(withBlock, null, "SetParameterValue", Args3, null, null, Copy3, true);
                    if (Copy3[1])
                        projdesc.Text = (string)Conversions.ChangeType(Args3[1], typeof(string));
                }

                Cursor = Cursors.Default;
                var dlg = new ShowCrystal();
                {
                    var withBlock1 = dlg;
                    // ShowDialog blocks until the viewer closes, so the disposals below run only
                    // after the user has finished with the report.
                    withBlock1.CrystalReportViewer1.ReportSource = obj;
                    withBlock1.ShowDialog();
                }

                // The viewer and the report object are released here. The report is built again
                // on every print or preview.
                dlg.Dispose();
                ((IDisposable)obj).Dispose();
                dlg = null;
            }
        }

        private void cmdList_Click(object sender, EventArgs e)
        {
            TabControl1.SelectedTab = TabPage2;
        }

        /// <summary>
        /// The list is queried again each time the tab is entered.
        /// </summary>
        private void TabPage2_Enter(object sender, EventArgs e)
        {
            Find_Now();
        }

        private void FindNow_Click(object sender, EventArgs e)
        {
            Find_Now();
        }

        private void FindGrid_DoubleClick(object sender, EventArgs e)
        {
            // Needs a selected row and skips the grid's last row. Cells[1] is vochno, because
            // Find_Now puts it second in both of its select lists.
            if (FindGrid.SelectedRows.Count > 0 && FindGrid.SelectedRows[0].Index != FindGrid.Rows.Count - 1)
            {
                string vno = "";
                {
                    var withBlock = FindGrid;
                    vno = Conversions.ToString(withBlock.SelectedRows[0].Cells[1].Value);
                }

                if (Strings.Len(Strings.Trim(vno)) != 0)
                {
                    // The picked note opens in view mode on the entry tab.
                    vochno.Text = vno;
                    AddMode = VariantType.Empty;
                    TabControl1.SelectedTab = TabPage1;
                    InitReco();
                }
            }
        }

        /// <summary>
        /// Each keystroke in either filter box reruns the whole search query.
        /// </summary>
        private void FindAcct_TextChanged(object sender, EventArgs e)
        {
            Find_Now();
        }

        private void FindItem_TextChanged(object sender, EventArgs e)
        {
            Find_Now();
        }

        /// <summary>
        /// Lists the notes of the branch and type in FindGrid, the note number in the second
        /// column. FindAcct keeps the notes whose account code or name holds its text, FindItem
        /// those with a line whose item code or name holds it. Summary gives a row a note, Detail
        /// a row a line.
        /// </summary>
        private void Find_Now()
        {
            // The filters are trimmed, so a box holding only spaces counts as empty and switches
            // its filter off.
            string acct = Strings.Trim(FindAcct.Text);
            string item = Strings.Trim(FindItem.Text);
            // Any text other than "Detail" gives the summary list.
            bool detail = detail_summary.Text == "Detail";
            // Detail gives one row per line. Summary sums qty and amount per note and groups on
            // the four header columns, so a note with no lines shows empty sums.
            if (detail)
                mQuery = "select a.vochdate,a.vochno,a.corrcode,c.acctdesc,b.itemcode,d.itemdesc,b.qty,b.rate,b.amount ";
            else
                mQuery = "select a.vochdate,a.vochno,a.corrcode,c.acctdesc,sum(b.qty) as qty,sum(b.amount) as amount ";
            mQuery += "from ((glmast a ";
            mQuery += "left join glaccts c on c.brancode=a.brancode and c.acctcode=a.corrcode) ";
            mQuery += "left join ictran b on b.brancode=a.brancode and b.vochtype=a.vochtype and b.vochno=a.vochno) ";
            mQuery += "left join icitems d on d.brancode=b.brancode and d.itemcode=b.itemcode ";
            // The ?='' test makes each filter optional: with an empty acct the test is true and
            // every note passes.
            mQuery += "where a.brancode=? and a.vochtype=? and (?='' or a.corrcode like ? or c.acctdesc like ?) ";
            // The item filter uses exists to test for any matching line, so in Detail mode a
            // matching note still shows all its lines, not only the matching ones.
            mQuery += "and (?='' or exists (select 1 from ictran e left join icitems f on f.brancode=e.brancode and f.itemcode=e.itemcode ";
            mQuery += "where e.brancode=a.brancode and e.vochtype=a.vochtype and e.vochno=a.vochno and (e.itemcode like ? or f.itemdesc like ?))) ";
            if (detail)
                mQuery += "order by a.vochno,b.tranno";
            else
                mQuery += "group by a.vochdate,a.vochno,a.corrcode,c.acctdesc order by a.vochno";
            // The eight values fill the ? marks in order: branch and type; acct for the empty
            // test, then acct wrapped in % twice for code and name; then the same three for item.
            // For example, FindAcct "ab" gives "ab", "%ab%", "%ab%".
            FindGrid.DataSource = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery,
                DLLModule.sBranCode, vochtype.Text, acct, "%" + acct + "%", "%" + acct + "%", item, "%" + item + "%", "%" + item + "%");
        }

        private void OEUpdtDC_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the ten line columns from scratch. Their order must match the ten-value array
        /// that PopulateDataGridView adds for each row, with the two button columns at positions 2
        /// and 4.
        /// </summary>
        private void SetupGridView()
        {
            var cols1 = new DataGridViewTextBoxColumn();
            {
                var withBlock = cols1;
                withBlock.HeaderText = "#.";
                withBlock.Name = "tranno";
                withBlock.DataPropertyName = "tranno";
                withBlock.Width = 35;
                withBlock.ValueType = typeof(double);
                withBlock.ReadOnly = true;
                withBlock.Frozen = false;
                withBlock.Resizable = DataGridViewTriState.True;
                withBlock.SortMode = DataGridViewColumnSortMode.NotSortable;
                withBlock.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }

            var cols2 = new DataGridViewTextBoxColumn();
            {
                var withBlock1 = cols2;
                withBlock1.HeaderText = "Material Center";
                withBlock1.Name = "locacode";
                withBlock1.DataPropertyName = "locacode";
                withBlock1.ValueType = typeof(string);
                withBlock1.Width = 75;
                withBlock1.ReadOnly = false;
                withBlock1.Frozen = false;
                withBlock1.Resizable = DataGridViewTriState.True;
                withBlock1.SortMode = DataGridViewColumnSortMode.NotSortable;
                withBlock1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }

            var cols3 = new DataGridViewButtonColumn();
            {
                var withBlock2 = cols3;
                withBlock2.HeaderText = ">";
                withBlock2.Text = ">";
                withBlock2.Name = "h_locacode";
                withBlock2.DataPropertyName = "h_locacode";
                withBlock2.Width = 20;
                withBlock2.ReadOnly = true;
                withBlock2.Frozen = false;
                withBlock2.Resizable = DataGridViewTriState.True;
                withBlock2.ValueType = typeof(string);
                withBlock2.SortMode = DataGridViewColumnSortMode.NotSortable;
                withBlock2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                // The location help column is hidden, so its slot only keeps the later columns in
                // their positions.
                withBlock2.Visible = false;
            }

            var cols4 = new DataGridViewTextBoxColumn();
            {
                var withBlock3 = cols4;
                withBlock3.HeaderText = "ItemCode";
                withBlock3.ValueType = typeof(string);
                withBlock3.Name = "itemcode";
                withBlock3.DataPropertyName = "itemcode";
                withBlock3.Width = 75;
                withBlock3.ReadOnly = false;
                withBlock3.Frozen = false;
                withBlock3.Resizable = DataGridViewTriState.True;
                withBlock3.SortMode = DataGridViewColumnSortMode.NotSortable;
                withBlock3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }

            var cols5 = new DataGridViewButtonColumn();
            {
                var withBlock4 = cols5;
                withBlock4.HeaderText = ">";
                withBlock4.Text = ">";
                withBlock4.Name = "h_itemcode";
                withBlock4.DataPropertyName = "h_itemcode";
                withBlock4.Width = 20;
                withBlock4.ReadOnly = true;
                withBlock4.Frozen = false;
                withBlock4.Resizable = DataGridViewTriState.True;
                withBlock4.ValueType = typeof(string);
                withBlock4.SortMode = DataGridViewColumnSortMode.NotSortable;
                withBlock4.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                withBlock4.Visible = false;
            }

            var cols6 = new DataGridViewTextBoxColumn();
            {
                var withBlock5 = cols6;
                withBlock5.HeaderText = "Description";
                withBlock5.Name = "itemdesc";
                withBlock5.DataPropertyName = "itemdesc";
                withBlock5.ValueType = typeof(string);
                withBlock5.Width = 125;
                withBlock5.ReadOnly = true;
                withBlock5.Frozen = false;
                withBlock5.Resizable = DataGridViewTriState.True;
                withBlock5.SortMode = DataGridViewColumnSortMode.NotSortable;
                withBlock5.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }

            var cols7 = new DataGridViewTextBoxColumn();
            {
                var withBlock6 = cols7;
                withBlock6.HeaderText = "Serial No.";
                withBlock6.Name = "serialno";
                withBlock6.DataPropertyName = "serialno";
                withBlock6.ValueType = typeof(string);
                withBlock6.Width = 100;
                withBlock6.ReadOnly = false;
                withBlock6.MaxInputLength = 50;
                withBlock6.Frozen = false;
                withBlock6.Resizable = DataGridViewTriState.True;
                withBlock6.SortMode = DataGridViewColumnSortMode.NotSortable;
                withBlock6.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }

            var cols8 = new DataGridViewNumericTextBoxColumn();
            {
                var withBlock7 = cols8;
                withBlock7.HeaderText = "Quantity";
                withBlock7.Name = "qty";
                withBlock7.DataPropertyName = "qty";
                withBlock7.AllowDecimal = true;
                withBlock7.Width = 75;
                withBlock7.ReadOnly = false;
                withBlock7.Frozen = false;
                withBlock7.Resizable = DataGridViewTriState.True;
                withBlock7.ValueType = typeof(decimal);
                withBlock7.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                withBlock7.MaxInputLength = 15;
                // Quantity and rate show four decimals and amount shows two, matching the rounding
                // in RefrTotal.
                withBlock7.DefaultCellStyle.Format = "#,##0.0000";
            }

            var cols9 = new DataGridViewNumericTextBoxColumn();
            {
                var withBlock8 = cols9;
                withBlock8.HeaderText = "@Rate";
                withBlock8.Name = "rate";
                withBlock8.DataPropertyName = "rate";
                withBlock8.AllowDecimal = true;
                withBlock8.Width = 75;
                withBlock8.ReadOnly = false;
                withBlock8.Frozen = false;
                withBlock8.Resizable = DataGridViewTriState.True;
                withBlock8.ValueType = typeof(decimal);
                withBlock8.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                withBlock8.MaxInputLength = 15;
                withBlock8.DefaultCellStyle.Format = "#,##0.0000";
            }

            var cols10 = new DataGridViewNumericTextBoxColumn();
            {
                var withBlock9 = cols10;
                withBlock9.HeaderText = "Amount";
                withBlock9.AllowDecimal = true;
                withBlock9.Name = "amount";
                withBlock9.DataPropertyName = "amount";
                withBlock9.Width = 75;
                withBlock9.ReadOnly = false;
                withBlock9.Frozen = false;
                withBlock9.Resizable = DataGridViewTriState.True;
                withBlock9.ValueType = typeof(decimal);
                withBlock9.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                withBlock9.MaxInputLength = 15;
                withBlock9.DefaultCellStyle.Format = "#,##0.00";
            }

            {
                var withBlock10 = DataGridView1;
                // Users can neither add nor delete rows here, so the lines come only from
                // PopulateDataGridView.
                withBlock10.AllowUserToAddRows = false;
                withBlock10.AllowUserToDeleteRows = false;
                withBlock10.AllowUserToResizeColumns = true;
                // Columns are cleared first, so repeated loads do not add the ten columns again.
                withBlock10.Columns.Clear();
                withBlock10.Columns.Add(cols1);
                withBlock10.Columns.Add(cols2);
                withBlock10.Columns.Add(cols3);
                withBlock10.Columns.Add(cols4);
                withBlock10.Columns.Add(cols5);
                withBlock10.Columns.Add(cols6);
                withBlock10.Columns.Add(cols7);
                withBlock10.Columns.Add(cols8);
                withBlock10.Columns.Add(cols9);
                withBlock10.Columns.Add(cols10);
                withBlock10.Refresh();
            }
        }

        private void PopulateDataGridView()
        {
            // Rows are cleared, then the columns rebuilt, then the query run, so the grid holds
            // only the lines of the current vochtype and vochno.
            DataGridView1.Rows.Clear();
            SetupGridView();

            mQuery = "Select b.tranno,b.locacode,b.itemcode,c.itemdesc,b.serialno,";
            mQuery += "b.qty,b.rate,b.amount,b.discpct,b.discamnt,b.staxpct,b.staxamnt,b.netamnt ";
            mQuery += "From ictran b ";
            mQuery += "left join icitems c on c.brancode=b.brancode and c.itemcode=b.itemcode ";
            // The branch code goes in unquoted; the type and number are quoted through SqlText.
            mQuery += "where b.brancode=" + DLLModule.sBranCode + " and b.vochtype='" + SqlText(vochtype.Text) + "' and b.vochno='" + SqlText(vochno.Text) + "' ";

            // Lines are read in tranno order, which is the order the grid shows them in.
            mQuery += "order by b.tranno ";
            DataTable tb = new DataTable();
            tb = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery);
            for (int r = 0; r <= tb.Rows.Count - 1; r++)
            {
                {
                    var withBlock1 = tb;
                    // Lines without an item code are skipped entirely.
                    if (!Information.IsDBNull(withBlock1.Rows[r]["itemcode"]))
                    {
                        // Indexes 2 and 4 stay blank because they feed the hidden button columns.
                        // A DBNull number becomes 0, and DBNull text becomes a space or an empty
                        // string.
                        string[] arr = new string[10];
                        arr[0] = Conversions.ToString(Interaction.IIf(Information.IsDBNull(withBlock1.Rows[r]["tranno"]), 0, withBlock1.Rows[r]["tranno"]));
                        arr[1] = Conversions.ToString(Interaction.IIf(Information.IsDBNull(withBlock1.Rows[r]["locacode"]), " ", withBlock1.Rows[r]["locacode"]));
                        arr[2] = "";
                        arr[3] = Conversions.ToString(Interaction.IIf(Information.IsDBNull(withBlock1.Rows[r]["itemcode"]), " ", withBlock1.Rows[r]["itemcode"]));
                        arr[4] = "";
                        arr[5] = Conversions.ToString(Interaction.IIf(Information.IsDBNull(withBlock1.Rows[r]["itemdesc"]), " ", withBlock1.Rows[r]["itemdesc"]));
                        arr[6] = Conversions.ToString(Interaction.IIf(Information.IsDBNull(withBlock1.Rows[r]["serialno"]), "", withBlock1.Rows[r]["serialno"]));
                        arr[7] = Conversions.ToString(Interaction.IIf(Information.IsDBNull(withBlock1.Rows[r]["qty"]), 0, withBlock1.Rows[r]["qty"]));
                        arr[8] = Conversions.ToString(Interaction.IIf(Information.IsDBNull(withBlock1.Rows[r]["rate"]), 0, withBlock1.Rows[r]["rate"]));
                        arr[9] = Conversions.ToString(Interaction.IIf(Information.IsDBNull(withBlock1.Rows[r]["amount"]), 0, withBlock1.Rows[r]["amount"]));
                        string[] row0 = arr;
                        // Each row is added as strings, which RefrTotal parses back with Val.
                        DataGridView1.Rows.Add(row0);
                    }
                }
            }
        }

        /// <summary>
        /// Sums the quantity and amount of the grid's lines into the two total boxes.
        /// </summary>
        private void RefrTotal()
        {
            // Doubles accumulate Val of each cell. Val reads only a leading number, so a blank
            // cell adds 0.
            double tqty = 0d;
            double tamnt = 0d;
            foreach (DataGridViewRow row in DataGridView1.Rows)
            {
                tqty += Conversion.Val(row.Cells["qty"].Value);
                tamnt += Conversion.Val(row.Cells["amount"].Value);
            }

            // Quantity is rounded to four places and amount to two, as the grid formats them. For
            // example, quantities 1.5 and 2.25 give 3.75, and amounts 100.25 and 50.5 give 150.75.
            totqty.Text = Conversions.ToString(System.Math.Round(tqty, 4));
            totamnt.Text = Conversions.ToString(System.Math.Round(tamnt, 2));
        }

        private void DataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void DataGridView1_ColumnNameChanged(object sender, DataGridViewColumnEventArgs e)
        {
        }

        private void DataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Cancelling keeps a value that fails conversion from being committed. With a handler
            // attached, the grid shows no error dialog of its own.
            e.Cancel = true;
        }

        private void DataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // The totals are summed again after a row is removed, so the boxes match the grid.
            RefrTotal();
        }

        private void cmdPrnt_Click(object sender, EventArgs e)
        {
            RefrPrnt(2);
        }

        private void cmdPrvw_Click(object sender, EventArgs e)
        {
            RefrPrnt(1);
        }

        private void cmdPrvw3_Click(object sender, EventArgs e)
        {
            RefrPrnt(3);
        }

        private void DataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void BCan_Click(object sender, EventArgs e)
        {
            // Only in add mode: sums the totals again from the grid and returns to the item code
            // box.
            if ((int)AddMode >= 1)
            {
                RefrTotal();
                itemcode.Focus();
            }
        }

        private void h_itemcode_Click(object sender, EventArgs e)
        {
            // Like the account help, the item help list opens only in add mode.
            if ((int)AddMode >= 1)
            {
                itemcode.Text = HelpModule.HelpShow("itemcode", this.Name, itemcode.Text, "itemcode", "");
                itemcode.Focus();
            }
        }

        private void itemcode_KeyDown(object sender, KeyEventArgs e)
        {
            if ((int)AddMode >= 1)
            {
                if (e.KeyCode == Keys.F2)
                {
                    itemcode.Text = HelpModule.HelpShow("itemcode", this.Name, itemcode.Text, "itemcode", "");
                    itemcode.Focus();
                }
            }
        }

        private void corrcode_TextChanged(object sender, EventArgs e)
        {
        }

        private void itemcode_LostFocus(object sender, EventArgs e)
        {
            if ((int)AddMode >= 1)
            {
                // The description is cleared first, so an unknown code leaves it empty.
                itemdesc.Text = "";
                // The item is looked up by code within the branch, like the account lookup.
                mQuery = "Select * from icitems where brancode=? and itemcode='" + SqlText(itemcode.Text) + "' ";
                DataTable dt = new DataTable();
                dt = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, mQuery, DLLModule.sBranCode);
                if (dt.Rows.Count >= 1)
                {
                    itemdesc.Text = Conversions.ToString(Interaction.IIf(Information.IsDBNull(dt.Rows[0]["itemdesc"]), "", dt.Rows[0]["itemdesc"]));
                    // A rate already above 0 is kept; only an empty or zero rate is filled from
                    // cost_price, with DBNull giving 0. Setting rate.Text fires rate_TextChanged,
                    // which recomputes amount.
                    if (Conversion.Val(rate.Text) <= 0d)
                        rate.Text = Conversions.ToString(Information.IsDBNull(dt.Rows[0]["cost_price"]) ? 0 : Conversion.Val(dt.Rows[0]["cost_price"]));
                }
                else
                {
                    // An empty code gives no message, so leaving the box blank is allowed.
                    if (Strings.Len(Strings.Trim(itemcode.Text)) != 0)
                    {
                        Interaction.MsgBox("Invalid Code, Please re-enter correct one!", MsgBoxStyle.OkOnly);
                        itemcode.Focus();
                    }
                }

                // Stock and stock rate are fetched for the location chosen in locadesc even when
                // the item code was not found.
                itemstock.Text = Conversions.ToString(ICModule.GetStockByLoc(Conversions.ToString(locadesc.SelectedValue), itemcode.Text));
                cost_price.Text = Conversions.ToString(ICModule.GetStockRateByLoc(Conversions.ToString(locadesc.SelectedValue), itemcode.Text));
            }
        }

        private void itemcode_TextChanged(object sender, EventArgs e)
        {
        }

        private void qty_TextChanged(object sender, EventArgs e)
        {
            // amount is qty times rate, rounded to two places: 3 times 12.5 gives 37.5. Val reads
            // only the leading number in each box, so empty text counts as 0.
            if ((int)AddMode >= 1)
                amount.Text = Conversions.ToString(System.Math.Round(Conversion.Val(qty.Text) * Conversion.Val(rate.Text), 2));
        }

        private void rate_TextChanged(object sender, EventArgs e)
        {
            // Same formula as qty_TextChanged, so a change to either box keeps amount current.
            if ((int)AddMode >= 1)
                amount.Text = Conversions.ToString(System.Math.Round(Conversion.Val(qty.Text) * Conversion.Val(rate.Text), 2));
        }

        private void detail_summary_TextChanged(object sender, EventArgs e)
        {
            // Switching between Detail and Summary queries the list again at once.
            Find_Now();
        }
    }
}
