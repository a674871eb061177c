/*
 * Lists the branch's accounts or items by code in a modal grid and hands back one column of the
 * row the user picks. HelpShow fetches the rows with DBFunctions.getdata and builds a HelpForm
 * around the table. The form sets DialogResult on Enter, Escape or a double-click, which closes
 * it. HelpShow then reads the grid's current row before the using block disposes the form.
 */
using System.Data;
using System.Windows.Forms;

namespace MODOEUPDTDC
{
    public static class HelpModule
    {
        /// <summary>
        /// Shows a modal list of codes and names of the kind custcode (accounts of the branch) or
        /// itemcode (items of the branch). Enter or a double-click returns the chosen row's field
        /// column; Esc returns text unchanged.
        /// </summary>
        public static string HelpShow(string kind, string formName, string text, string field, string filter)
        {
            DataTable dt;
            // Any kind other than custcode lists items; both queries bind the branch code as their
            // only ? parameter.
            if (kind == "custcode")
                dt = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr,
                    "select acctcode, acctdesc from glaccts where brancode=? order by acctcode", DLLModule.sBranCode);
            else
                dt = DBFunctions.getdata(DBFunctions.dsnCompType, DBFunctions.dsnCompStr,
                    "select itemcode, itemdesc from icitems where brancode=? order by itemcode", DLLModule.sBranCode);
            using (var frm = new HelpForm(dt))
            {
                // The CurrentRow check covers an empty list: Enter still gives OK, but text comes
                // back unchanged. field must name a column of the query run, such as acctcode or
                // itemdesc; any other name makes the DataRowView indexer throw.
                bool chosen = frm.ShowDialog() == DialogResult.OK && frm.grid.CurrentRow != null;
                return chosen ? System.Convert.ToString(((DataRowView)frm.grid.CurrentRow.DataBoundItem)[field]) : text;
            }
        }

        private class HelpForm : Form
        {
            internal readonly DataGridView grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false
            };

            internal HelpForm(DataTable dt)
            {
                Text = "Help";
                Width = 500;
                Height = 400;
                StartPosition = FormStartPosition.CenterParent;
                grid.DataSource = dt;
                grid.DoubleClick += (s, e) => DialogResult = DialogResult.OK;
                Controls.Add(grid);
            }

            protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
            {
                // Returning true marks Enter and Escape as handled so they go no further; every
                // other key takes the base path.
                if (keyData == Keys.Enter)
                    DialogResult = DialogResult.OK;
                else if (keyData == Keys.Escape)
                    DialogResult = DialogResult.Cancel;
                else
                    return base.ProcessCmdKey(ref msg, keyData);
                return true;
            }
        }
    }
}
