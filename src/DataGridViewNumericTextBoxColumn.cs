using System.Windows.Forms;

namespace MODOEUPDTDC
{
    /// <summary>
    /// A text box column whose cells take only digits, and one decimal point where AllowDecimal is
    /// set.
    /// </summary>
    public class DataGridViewNumericTextBoxColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewNumericTextBoxColumn()
        {
            CellTemplate = new NumericCell();
        }

        public bool AllowDecimal { get; set; }

        private class NumericCell : DataGridViewTextBoxCell
        {
            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                DataGridView.EditingControl.KeyPress -= FilterKey;
                DataGridView.EditingControl.KeyPress += FilterKey;
            }
        }

        /// <summary>
        /// The grid shares one editing box among its text columns, so the filter looks at the
        /// column of the cell in edit and leaves the other columns alone.
        /// </summary>
        private static void FilterKey(object sender, KeyPressEventArgs e)
        {
            var box = (DataGridViewTextBoxEditingControl)sender;
            var column = box.EditingControlDataGridView.CurrentCell.OwningColumn as DataGridViewNumericTextBoxColumn;
            if (column == null)
                return;
            bool point = e.KeyChar == '.' && column.AllowDecimal && !box.Text.Remove(box.SelectionStart, box.SelectionLength).Contains(".");
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && !point)
                e.Handled = true;
        }
    }
}
