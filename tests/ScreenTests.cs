/*
 * Drives the delivery note screen end to end. The static constructor loads App.config settings and
 * resets the test tables. Each test then opens an OEUpdtDC, clicks its buttons or calls protected
 * On... methods through reflection, and checks its controls' text. A modal dialog would block the
 * test, so Dialog answers or closes dialogs from a timer that fires inside their message loop.
 * Tests run one at a time because they share the database rows and the static settings.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MODOEUPDTDC;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MODOEUPDTDC.Tests
{
    /// <summary>
    /// Drives the delivery note screen through its own handlers against the oedc_test database
    /// (branch 1), which every run fills anew.
    /// </summary>
    public class ScreenTests
    {
        /// <summary>
        /// Lets reflection reach private, protected and static members, such as
        /// Program.LoadSettings, HelpForm.ProcessCmdKey and the controls' On... methods.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static ScreenTests()
        {
            // Settings come first, since every getdata call needs the provider name and connection
            // string they set.
            typeof(Program).GetMethod("LoadSettings", Any).Invoke(null, null);
            // The deletes run before the inserts, so each run starts from the same rows; getdata
            // runs each statement with no parameters, and its empty result is dropped. Note 0004
            // is cancelled (iscancel 1), and PR 0001 is a receipt; the stock and print cases below
            // depend on both.
            foreach (string sql in new[] {
                "delete from glaccts", "delete from icitems", "delete from location", "delete from glmast", "delete from ictran",
                "insert into glaccts (brancode,acctcode,acctdesc) values (1,'C001','Alpha Traders'),(1,'C002','Beta Stores')",
                "insert into icitems (brancode,itemcode,itemdesc,cost_price) values (1,'I001','Steel Pipe',12.5),(1,'I002','Copper Wire',3),(1,'I003','Brass Nut',null)",
                "insert into location values (1,'L1','Main Store'),(1,'L2','Yard')",
                "insert into glmast (brancode,vochtype,vochno,corrcode,iscancel) values (1,'DC','0001','C001',0),(1,'DC','0002','C002',0),"
                    + "(1,'DC','0003','C001',0),(1,'DC','0004','C002',1),(1,'PR','0001','C001',0)",
                "insert into ictran (brancode,vochtype,vochno,tranno,locacode,itemcode,qty,rate,amount) values "
                    + "(1,'DC','0001',1,'L1','I001',2,12.5,25),(1,'DC','0001',2,'L1','I002',10,3,30),"
                    + "(1,'DC','0002',1,'L1','I001',1,12.5,12.5),(1,'DC','0002',2,'L2','I002',4,3,12),"
                    + "(1,'DC','0003',1,'L1','I002',5,3,15),(1,'DC','0004',1,'L1','I001',3,12.5,37.5),"
                    + "(1,'PR','0001',1,'L1','I001',20,10,200),(1,'PR','0001',2,'L2','I001',5,14,70)" })
                DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr, sql);
        }

        private static OEUpdtDC Open(int mode)
        {
            var frm = new OEUpdtDC();
            // AddMode is set before Show, in the same order that Program.Main uses before
            // Application.Run.
            frm.AddMode = mode;
            // Show creates the window and raises Load; DoEvents lets queued messages run before
            // the test reads any control.
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        private static object Raise(object target, string method, params object[] args)
        {
            // A wrong name makes GetMethod return null and the call fail with
            // NullReferenceException; exceptions thrown by the member itself come out wrapped in
            // TargetInvocationException.
            return target.GetType().GetMethod(method, Any).Invoke(target, args);
        }

        /// <summary>
        /// Runs action; the first modal dialog it opens is handed to answer (else closed), any
        /// other one closed, the innermost first: a dialog takes the focus, so a LostFocus handler
        /// may open another. Gives the dialogs' strings, joined, or null when none opened.
        /// </summary>
        private static string Dialog(Action action, Action<Form> answer = null)
        {
            string seen = null;
            Exception failure = null;
            var handled = new System.Collections.Generic.List<Form>();
            // A WinForms timer ticks on the UI thread, and a modal dialog's own message loop keeps
            // dispatching those ticks, so this handler runs while action is still blocked in
            // ShowDialog.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Application.OpenForms lists forms in the order they opened, so the last modal,
                // visible one is the innermost dialog.
                Form dlg = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dlg == null)
                    return;
                // first is taken before this dialog is recorded, so answer applies only to the
                // first dialog seen. If answer leaves that dialog open, the next tick closes it.
                bool first = handled.Count == 0;
                if (!handled.Contains(dlg))
                {
                    handled.Add(dlg);
                    // Collects every string field of the dialog, public or not. When seen is null,
                    // += starts from an empty string, and the strings of separate dialogs are
                    // joined with nothing between them.
                    seen += string.Join("|", dlg.GetType().GetFields(Any).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(dlg)));
                }
                try
                {
                    (first && answer != null ? answer : d => d.Close())(dlg);
                }
                catch (Exception ex)
                {
                    // An exception thrown inside a tick would not reach the test. It is kept
                    // instead, the dialog is closed so that action's ShowDialog returns, and it is
                    // rethrown afterwards.
                    failure = ex;
                    dlg.Close();
                }
            };
            timer.Start();
            action();
            timer.Stop();
            if (failure != null)
                throw failure;
            // A null result means no dialog opened; tests check it with Assert.Null, or search the
            // text with Assert.Contains.
            return seen;
        }

        private static void Choose(Form help, int row)
        {
            // The help form holds exactly one grid. The row is made current before Enter, because
            // HelpShow reads CurrentRow once the form closes with OK.
            DataGridView grid = help.Controls.OfType<DataGridView>().Single();
            grid.CurrentCell = grid.Rows[row].Cells[0];
            Raise(help, "ProcessCmdKey", new Message(), Keys.Enter);
        }

        private static string[] Notes(OEUpdtDC frm)
        {
            // Column 1 of the list holds the note number; the grid's empty new row is skipped.
            return frm.FindGrid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells[1].Value)).ToArray();
        }

        [Fact]
        public void StartGivesTheModeAndExitCloses()
        {
            // Main runs twice: with no arguments AddMode should be 0, and with the argument add it
            // should be 1.
            foreach (var (args, mode) in new[] { (new string[0], 0), (new[] { "add" }, 1) })
            {
                OEUpdtDC seen = null;
                string location = null;
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    // Main blocks in Application.Run, so this tick inspects the screen and clicks
                    // Exit from inside that loop. Stopping the timer first keeps it from firing
                    // again while the form closes.
                    timer.Stop();
                    seen = Application.OpenForms.OfType<OEUpdtDC>().Single();
                    location = seen.locadesc.Text;
                    seen.cmdext.PerformClick();
                };
                timer.Start();
                typeof(Program).GetMethod("Main", Any).Invoke(null, new object[] { args });
                // Run returns only once Exit has closed the form, which leaves it disposed. L1 is
                // the first location, and its name is Main Store in the seeded rows.
                Assert.Equal(mode, Convert.ToInt32(seen.AddMode));
                Assert.Equal("Main Store", location);
                Assert.True(seen.IsDisposed);
            }
        }

        [Fact]
        public void NextAndPreviousWalkTheNotes()
        {
            using (OEUpdtDC frm = Open(0))
            {
                // From a fresh screen, Next lands on note 0001. Its two lines give quantity 2 + 10
                // = 12 and amount 25 + 30 = 55.
                frm.cmdNext.PerformClick();
                Assert.Equal(new[] { "0001", "C001", "Alpha Traders", "12", "55" },
                    new[] { frm.vochno.Text, frm.corrcode.Text, frm.corrdesc.Text, frm.totqty.Text, frm.totamnt.Text });
                Assert.Equal(new[] { "I001", "I002" }, frm.DataGridView1.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["itemcode"].Value));
                // This moves to 0002 (account C002). Two Previous clicks then end on 0001, so
                // Previous on the first note stays there.
                frm.cmdNext.PerformClick();
                Assert.Equal("Beta Stores", frm.corrdesc.Text);
                frm.cmdPrev.PerformClick();
                frm.cmdPrev.PerformClick();
                Assert.Equal("0001", frm.vochno.Text);
                Assert.Equal("Alpha Traders", frm.corrdesc.Text);
            }
        }

        [Fact]
        public void ListFiltersAndDoubleClickOpensANote()
        {
            using (OEUpdtDC frm = Open(0))
            {
                // DoEvents lets queued messages run before FindGrid is read.
                frm.cmdList.PerformClick();
                Application.DoEvents();
                // Summary mode gives one row per DC note, including cancelled 0004; the PR receipt
                // is not listed.
                Assert.Equal(new[] { "0001", "0002", "0003", "0004" }, Notes(frm));
                // beta matches the account name Beta Stores regardless of case, so notes 0002 and
                // 0004 remain.
                frm.FindAcct.Text = "beta";
                Assert.Equal(new[] { "0002", "0004" }, Notes(frm));
                frm.FindAcct.Text = "";
                // pipe matches the item name Steel Pipe (I001), which appears on 0001, 0002 and
                // 0004.
                frm.FindItem.Text = "pipe";
                Assert.Equal(new[] { "0001", "0002", "0004" }, Notes(frm));
                // In Detail mode every line of each note holding I002 is listed: 0001 and 0002
                // each have two lines, and 0003 has one, giving 5 rows. The code I002 matches as
                // well as a name would.
                frm.FindItem.Text = "I002";
                frm.detail_summary.SelectedItem = "Detail";
                Assert.Equal(new[] { "0001", "0001", "0002", "0002", "0003" }, Notes(frm));

                frm.FindGrid.ClearSelection();
                // The last row is the grid's empty new row; double-clicking it loads nothing, so
                // vochno stays empty.
                frm.FindGrid.Rows[frm.FindGrid.Rows.Count - 1].Selected = true;
                Raise(frm.FindGrid, "OnDoubleClick", EventArgs.Empty);
                Assert.Equal("", frm.vochno.Text);
                frm.FindGrid.ClearSelection();
                // Row 4 is the 0003 line. Double-clicking it opens that note on the Details tab.
                frm.FindGrid.Rows[4].Selected = true;
                Raise(frm.FindGrid, "OnDoubleClick", EventArgs.Empty);
                Assert.Equal(frm.TabPage1, frm.TabControl1.SelectedTab);
                Assert.Equal(new[] { "0003", "Alpha Traders" }, new[] { frm.vochno.Text, frm.corrdesc.Text });
            }
        }

        [Fact]
        public void PrintButtonsShowTheirLayoutAndACancelledNoteNone()
        {
            using (OEUpdtDC frm = Open(0))
            {
                frm.cmdNext.PerformClick();
                // projdesc is typed after the note loads, and the report header shows it as the
                // third parameter.
                frm.projdesc.Text = "Site A";
                // Each button has its own layout: Preview uses OEPrntDCAA, Print uses
                // OEPrntDCSurv, and Letterhead uses OEPrntDCLH.
                foreach (var (button, layout) in new[] { (frm.cmdPrvw, "OEPrntDCAA"), (frm.cmdPrnt, "OEPrntDCSurv"), (frm.cmdPrvw3, "OEPrntDCLH") })
                {
                    string header = null;
                    DataTable rows = null;
                    // The report opens in a modal ShowCrystal. The answer reads the viewer's
                    // header label and row grid, then closes the window.
                    Dialog(button.PerformClick, dlg =>
                    {
                        var viewer = ((ShowCrystal)dlg).CrystalReportViewer1;
                        header = viewer.Controls.OfType<Label>().Single().Text;
                        rows = (DataTable)viewer.Controls.OfType<DataGridView>().Single().DataSource;
                        dlg.Close();
                    });
                    // The header holds the layout file name, then the parameter values in index
                    // order: company name from settings, screen title, project.
                    Assert.Equal(layout + ".rpt\nTest Co | Delivery Challan | Site A", header);
                    Assert.Equal(new[] { "Test Co|Alpha Traders|Steel Pipe", "Test Co|Alpha Traders|Copper Wire" },
                        rows.Rows.Cast<DataRow>().Select(r => r["distname"] + "|" + r["PrtyName"] + "|" + r["itemdesc"]));
                    // The wait cursor must be cleared once the report window closes.
                    Assert.Equal(Cursors.Default, frm.Cursor);
                }

                // 0004 is the cancelled note. Printing it shows a message instead of a report, and
                // the cursor is still restored.
                frm.vochno.Text = "0004";
                Assert.Contains("Data not exist for selected criteria", Dialog(frm.cmdPrnt.PerformClick));
                Assert.Equal(Cursors.Default, frm.Cursor);
            }
        }

        [Fact]
        public void AccountCodeShowsItsNameAndLookupReturnsTheChosenCode()
        {
            using (OEUpdtDC frm = Open(0))
            {
                frm.corrcode.Text = "X9";
                // In view mode an unknown code raises no dialog on losing focus. Even when the
                // help row C002 is chosen, the code stays X9.
                Assert.Null(Dialog(() => Raise(frm.corrcode, "OnLostFocus", EventArgs.Empty)));
                Dialog(frm.h_corrcode.PerformClick, dlg => Choose(dlg, 1));
                Assert.Equal("X9", frm.corrcode.Text);

                frm.AddMode = 1;
                // In add mode F2 opens the same account help; row 1 is C002, because accounts are
                // ordered by code.
                Dialog(() => Raise(frm.corrcode, "OnKeyDown", new KeyEventArgs(Keys.F2)), dlg => Choose(dlg, 1));
                Assert.Equal("C002", frm.corrcode.Text);
                // Escape returns the text unchanged, so C002 stays.
                Dialog(frm.h_corrcode.PerformClick, dlg => Raise(dlg, "ProcessCmdKey", new Message(), Keys.Escape));
                Raise(frm.corrcode, "OnLostFocus", EventArgs.Empty);
                Assert.Equal(new[] { "C002", "Beta Stores" }, new[] { frm.corrcode.Text, frm.corrdesc.Text });
                frm.corrcode.Text = "X9";
                // An unknown account code in add mode brings up the invalid code message when the
                // box loses focus.
                Assert.Contains("Invalid Code, Please re-enter correct one!", Dialog(() => Raise(frm.corrcode, "OnLostFocus", EventArgs.Empty)));
                frm.corrcode.Text = ""; // the focused box loses its focus when the screen closes
            }
        }

        [Fact]
        public void ItemEntryFillsDescriptionRateAndStockOfTheLocation()
        {
            using (OEUpdtDC frm = Open(1))
            {
                // Row 0 of the item help is I001, because items are ordered by code.
                Dialog(frm.h_itemcode.PerformClick, dlg => Choose(dlg, 0));
                // SelectedValue takes the location code, not its name.
                frm.locadesc.SelectedValue = "L1";
                Raise(frm.itemcode, "OnLostFocus", EventArgs.Empty);
                // I001 at L1: 20 received at 10, 2 and 1 delivered; the cancelled note's 3 and L2's receipt do not count.
                Assert.Equal(new[] { "I001", "Steel Pipe", "12.5", "17", "10" },
                    new[] { frm.itemcode.Text, frm.itemdesc.Text, frm.rate.Text, frm.itemstock.Text, frm.cost_price.Text });

                frm.rate.Text = "11";
                frm.itemcode.Text = "I002";
                frm.locadesc.SelectedValue = "L2";
                Raise(frm.itemcode, "OnLostFocus", EventArgs.Empty);
                // I002 at L2 has no receipts and 4 delivered on 0002, so stock is 0 - 4 = -4 and
                // stock rate is 0. The rate already typed (11) is kept, not replaced by the item's
                // price.
                Assert.Equal(new[] { "Copper Wire", "11", "-4", "0" }, new[] { frm.itemdesc.Text, frm.rate.Text, frm.itemstock.Text, frm.cost_price.Text });

                frm.rate.Text = "";
                frm.itemcode.Text = "I003";
                Raise(frm.itemcode, "OnLostFocus", EventArgs.Empty);
                // With the rate empty, it is filled from the item's price; Brass Nut's price is
                // null, so the rate becomes 0.
                Assert.Equal(new[] { "Brass Nut", "0" }, new[] { frm.itemdesc.Text, frm.rate.Text });

                frm.itemcode.Text = "ZZ";
                Assert.Contains("Invalid Code, Please re-enter correct one!", Dialog(() => Raise(frm.itemcode, "OnLostFocus", EventArgs.Empty)));
                frm.itemcode.Text = "";
            }
        }

        [Fact]
        public void QuantityTimesRateGivesTheAmount()
        {
            using (OEUpdtDC frm = Open(1))
            {
                frm.qty.Text = "2.5";
                frm.rate.Text = "4";
                // amount = qty × rate, here 2.5 × 4 = 10.
                Assert.Equal("10", frm.amount.Text);
            }
        }

        [Fact]
        public void LineCancelRefreshesTotalsAndFocusesTheItemCode()
        {
            using (OEUpdtDC frm = Open(1))
            {
                // Next loads 0001; AddMode is set to 1 again after it, before the line is edited.
                frm.cmdNext.PerformClick();
                frm.AddMode = 1;
                frm.DataGridView1.Rows[0].Cells["qty"].Value = "7";
                frm.BCan.PerformClick();
                Assert.Equal("17", frm.totqty.Text);
                // Cancel leaves the focus on the item code box, ready for the next line.
                Assert.Same(frm.itemcode, frm.ActiveControl);
            }
        }

        [Fact]
        public void NumericColumnTakesDigitsAndOneDecimalPoint()
        {
            using (OEUpdtDC frm = Open(0))
            {
                frm.cmdNext.PerformClick();
                DataGridView grid = frm.DataGridView1;
                // BeginEdit puts the grid's shared editing box on the qty cell, and
                // InitializeEditingControl hooks FilterKey to it.
                grid.CurrentCell = grid.Rows[0].Cells["qty"];
                grid.BeginEdit(true);
                var box = (TextBox)grid.EditingControl;
                // The caret sits after 1.5 with nothing selected, so the text that would remain
                // already holds a point.
                box.Text = "1.5";
                box.Select(3, 0);
                Func<char, bool> refused = ch =>
                {
                    var e = new KeyPressEventArgs(ch);
                    Raise(box, "OnKeyPress", e);
                    return e.Handled;
                };
                // A letter is refused, a digit taken, a second point refused, and backspace taken
                // as a control character.
                Assert.Equal(new[] { true, false, true, false }, new[] { refused('a'), refused('7'), refused('.'), refused('\b') });
                box.SelectAll();
                // With all the text selected, typing would replace it, so no point would remain
                // and a new point is allowed.
                Assert.False(refused('.'));
            }
        }
    }
}
