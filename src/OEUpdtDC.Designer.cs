using System.Windows.Forms;

namespace MODOEUPDTDC
{
    partial class OEUpdtDC
    {
        private System.ComponentModel.IContainer components = null;

        public OEUpdtDC()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private static Label NewLabel(string text, int x, int y)
        {
            return new Label { Text = text, Location = new System.Drawing.Point(x, y), AutoSize = true };
        }

        private void InitializeComponent()
        {
            this.cmdPrev = new Button();
            this.cmdNext = new Button();
            this.cmdList = new Button();
            this.cmdPrnt = new Button();
            this.cmdPrvw = new Button();
            this.cmdPrvw3 = new Button();
            this.cmdext = new Button();
            this.TabControl1 = new TabControl();
            this.TabPage1 = new TabPage();
            this.TabPage2 = new TabPage();
            this.vochtype = new TextBox();
            this.vochno = new TextBox();
            this.corrcode = new TextBox();
            this.h_corrcode = new Button();
            this.corrdesc = new TextBox();
            this.projdesc = new TextBox();
            this.locadesc = new ComboBox();
            this.itemcode = new TextBox();
            this.h_itemcode = new Button();
            this.itemdesc = new TextBox();
            this.qty = new TextBox();
            this.rate = new TextBox();
            this.amount = new TextBox();
            this.itemstock = new TextBox();
            this.cost_price = new TextBox();
            this.BCan = new Button();
            this.DataGridView1 = new DataGridView();
            this.totqty = new TextBox();
            this.totamnt = new TextBox();
            this.FindAcct = new TextBox();
            this.FindItem = new TextBox();
            this.detail_summary = new ComboBox();
            this.FindNow = new Button();
            this.FindGrid = new DataGridView();
            this.SuspendLayout();
            //
            // buttons
            //
            Button[] buttons = { cmdPrev, cmdNext, cmdList, cmdPrnt, cmdPrvw, cmdPrvw3, cmdext };
            string[] captions = { "< Previous", "Next >", "List", "Print", "Preview", "Letterhead", "Exit" };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Text = captions[i];
                buttons[i].Location = new System.Drawing.Point(8 + i * 95, 8);
                buttons[i].Size = new System.Drawing.Size(90, 26);
            }
            this.cmdPrev.Name = "cmdPrev";
            this.cmdNext.Name = "cmdNext";
            this.cmdList.Name = "cmdList";
            this.cmdPrnt.Name = "cmdPrnt";
            this.cmdPrvw.Name = "cmdPrvw";
            this.cmdPrvw3.Name = "cmdPrvw3";
            this.cmdext.Name = "cmdext";
            //
            // TabControl1
            //
            this.TabControl1.Controls.Add(this.TabPage1);
            this.TabControl1.Controls.Add(this.TabPage2);
            this.TabControl1.Location = new System.Drawing.Point(8, 42);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.Size = new System.Drawing.Size(790, 480);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Text = "Details";
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Text = "List";
            //
            // TabPage1: note header
            //
            this.vochtype.Name = "vochtype";
            this.vochtype.Text = "DC";
            this.vochtype.ReadOnly = true;
            this.vochtype.Location = new System.Drawing.Point(90, 10);
            this.vochtype.Size = new System.Drawing.Size(40, 20);
            this.vochno.Name = "vochno";
            this.vochno.Location = new System.Drawing.Point(135, 10);
            this.vochno.Size = new System.Drawing.Size(100, 20);
            this.corrcode.Name = "corrcode";
            this.corrcode.Location = new System.Drawing.Point(90, 36);
            this.corrcode.Size = new System.Drawing.Size(100, 20);
            this.h_corrcode.Name = "h_corrcode";
            this.h_corrcode.Text = ">";
            this.h_corrcode.Location = new System.Drawing.Point(192, 35);
            this.h_corrcode.Size = new System.Drawing.Size(24, 22);
            this.corrdesc.Name = "corrdesc";
            this.corrdesc.ReadOnly = true;
            this.corrdesc.Location = new System.Drawing.Point(220, 36);
            this.corrdesc.Size = new System.Drawing.Size(300, 20);
            this.projdesc.Name = "projdesc";
            this.projdesc.Location = new System.Drawing.Point(90, 62);
            this.projdesc.Size = new System.Drawing.Size(430, 20);
            //
            // TabPage1: line entry
            //
            this.locadesc.Name = "locadesc";
            this.locadesc.DropDownStyle = ComboBoxStyle.DropDownList;
            this.locadesc.Location = new System.Drawing.Point(8, 110);
            this.locadesc.Size = new System.Drawing.Size(100, 21);
            this.itemcode.Name = "itemcode";
            this.itemcode.Location = new System.Drawing.Point(112, 110);
            this.itemcode.Size = new System.Drawing.Size(80, 20);
            this.h_itemcode.Name = "h_itemcode";
            this.h_itemcode.Text = ">";
            this.h_itemcode.Location = new System.Drawing.Point(194, 109);
            this.h_itemcode.Size = new System.Drawing.Size(24, 22);
            this.itemdesc.Name = "itemdesc";
            this.itemdesc.ReadOnly = true;
            this.itemdesc.Location = new System.Drawing.Point(222, 110);
            this.itemdesc.Size = new System.Drawing.Size(150, 20);
            this.qty.Name = "qty";
            this.qty.Location = new System.Drawing.Point(376, 110);
            this.qty.Size = new System.Drawing.Size(70, 20);
            this.rate.Name = "rate";
            this.rate.Location = new System.Drawing.Point(450, 110);
            this.rate.Size = new System.Drawing.Size(70, 20);
            this.amount.Name = "amount";
            this.amount.ReadOnly = true;
            this.amount.Location = new System.Drawing.Point(524, 110);
            this.amount.Size = new System.Drawing.Size(80, 20);
            this.itemstock.Name = "itemstock";
            this.itemstock.ReadOnly = true;
            this.itemstock.Location = new System.Drawing.Point(608, 110);
            this.itemstock.Size = new System.Drawing.Size(60, 20);
            this.cost_price.Name = "cost_price";
            this.cost_price.ReadOnly = true;
            this.cost_price.Location = new System.Drawing.Point(672, 110);
            this.cost_price.Size = new System.Drawing.Size(60, 20);
            this.BCan.Name = "BCan";
            this.BCan.Text = "Cancel";
            this.BCan.Location = new System.Drawing.Point(712, 136);
            this.BCan.Size = new System.Drawing.Size(60, 24);
            //
            // TabPage1: lines and totals
            //
            this.DataGridView1.Name = "DataGridView1";
            this.DataGridView1.Location = new System.Drawing.Point(8, 166);
            this.DataGridView1.Size = new System.Drawing.Size(764, 250);
            this.totqty.Name = "totqty";
            this.totqty.ReadOnly = true;
            this.totqty.Location = new System.Drawing.Point(524, 422);
            this.totqty.Size = new System.Drawing.Size(100, 20);
            this.totamnt.Name = "totamnt";
            this.totamnt.ReadOnly = true;
            this.totamnt.Location = new System.Drawing.Point(682, 422);
            this.totamnt.Size = new System.Drawing.Size(90, 20);
            this.TabPage1.Controls.AddRange(new Control[] {
                NewLabel("Note", 8, 13), this.vochtype, this.vochno,
                NewLabel("Account", 8, 39), this.corrcode, this.h_corrcode, this.corrdesc,
                NewLabel("Project", 8, 65), this.projdesc,
                NewLabel("Location", 8, 92), this.locadesc, NewLabel("Item", 112, 92), this.itemcode, this.h_itemcode, this.itemdesc,
                NewLabel("Quantity", 376, 92), this.qty, NewLabel("Rate", 450, 92), this.rate, NewLabel("Amount", 524, 92), this.amount,
                NewLabel("Stock", 608, 92), this.itemstock, NewLabel("Stock rate", 672, 92), this.cost_price, this.BCan,
                this.DataGridView1, NewLabel("Total quantity", 440, 425), this.totqty, NewLabel("Amount", 632, 425), this.totamnt });
            //
            // TabPage2: list
            //
            this.FindAcct.Name = "FindAcct";
            this.FindAcct.Location = new System.Drawing.Point(70, 10);
            this.FindAcct.Size = new System.Drawing.Size(150, 20);
            this.FindItem.Name = "FindItem";
            this.FindItem.Location = new System.Drawing.Point(280, 10);
            this.FindItem.Size = new System.Drawing.Size(150, 20);
            this.detail_summary.Name = "detail_summary";
            this.detail_summary.Items.AddRange(new object[] { "Summary", "Detail" });
            this.detail_summary.SelectedIndex = 0;
            this.detail_summary.Location = new System.Drawing.Point(440, 10);
            this.detail_summary.Size = new System.Drawing.Size(100, 21);
            this.FindNow.Name = "FindNow";
            this.FindNow.Text = "Find";
            this.FindNow.Location = new System.Drawing.Point(550, 8);
            this.FindNow.Size = new System.Drawing.Size(80, 24);
            this.FindGrid.Name = "FindGrid";
            this.FindGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.FindGrid.MultiSelect = false;
            this.FindGrid.Location = new System.Drawing.Point(8, 40);
            this.FindGrid.Size = new System.Drawing.Size(764, 400);
            this.TabPage2.Controls.AddRange(new Control[] {
                NewLabel("Account", 8, 13), this.FindAcct, NewLabel("Item", 230, 13), this.FindItem,
                this.detail_summary, this.FindNow, this.FindGrid });
            //
            // OEUpdtDC
            //
            this.ClientSize = new System.Drawing.Size(806, 530);
            this.Controls.AddRange(buttons);
            this.Controls.Add(this.TabControl1);
            this.Name = "OEUpdtDC";
            this.Text = "Delivery Challan";
            //
            // events
            //
            this.Load += new System.EventHandler(this.OEUpdtDC_Load);
            this.Resize += new System.EventHandler(this.OEUpdtDC_Resize);
            this.cmdPrev.Click += new System.EventHandler(this.cmdPrev_Click);
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            this.cmdList.Click += new System.EventHandler(this.cmdList_Click);
            this.cmdPrnt.Click += new System.EventHandler(this.cmdPrnt_Click);
            this.cmdPrvw.Click += new System.EventHandler(this.cmdPrvw_Click);
            this.cmdPrvw3.Click += new System.EventHandler(this.cmdPrvw3_Click);
            this.cmdext.Click += new System.EventHandler(this.cmdext_Click);
            this.TabPage2.Enter += new System.EventHandler(this.TabPage2_Enter);
            this.h_corrcode.Click += new System.EventHandler(this.h_corrcode_Click);
            this.corrcode.KeyDown += new KeyEventHandler(this.corrcode_KeyDown);
            this.corrcode.LostFocus += new System.EventHandler(this.corrcode_LostFocus);
            this.corrcode.TextChanged += new System.EventHandler(this.corrcode_TextChanged);
            this.h_itemcode.Click += new System.EventHandler(this.h_itemcode_Click);
            this.itemcode.KeyDown += new KeyEventHandler(this.itemcode_KeyDown);
            this.itemcode.LostFocus += new System.EventHandler(this.itemcode_LostFocus);
            this.itemcode.TextChanged += new System.EventHandler(this.itemcode_TextChanged);
            this.qty.TextChanged += new System.EventHandler(this.qty_TextChanged);
            this.rate.TextChanged += new System.EventHandler(this.rate_TextChanged);
            this.BCan.Click += new System.EventHandler(this.BCan_Click);
            this.DataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.DataGridView1_CellDoubleClick);
            this.DataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.DataGridView1_CellContentClick);
            this.DataGridView1.ColumnNameChanged += new DataGridViewColumnEventHandler(this.DataGridView1_ColumnNameChanged);
            this.DataGridView1.DataError += new DataGridViewDataErrorEventHandler(this.DataGridView1_DataError);
            this.DataGridView1.UserDeletedRow += new DataGridViewRowEventHandler(this.DataGridView1_UserDeletedRow);
            this.FindNow.Click += new System.EventHandler(this.FindNow_Click);
            this.FindAcct.TextChanged += new System.EventHandler(this.FindAcct_TextChanged);
            this.FindItem.TextChanged += new System.EventHandler(this.FindItem_TextChanged);
            this.detail_summary.TextChanged += new System.EventHandler(this.detail_summary_TextChanged);
            this.FindGrid.DoubleClick += new System.EventHandler(this.FindGrid_DoubleClick);
            this.ResumeLayout(false);
        }

        internal Button cmdPrev;
        internal Button cmdNext;
        internal Button cmdList;
        internal Button cmdPrnt;
        internal Button cmdPrvw;
        internal Button cmdPrvw3;
        internal Button cmdext;
        internal TabControl TabControl1;
        internal TabPage TabPage1;
        internal TabPage TabPage2;
        internal TextBox vochtype;
        internal TextBox vochno;
        internal TextBox corrcode;
        internal Button h_corrcode;
        internal TextBox corrdesc;
        internal TextBox projdesc;
        internal ComboBox locadesc;
        internal TextBox itemcode;
        internal Button h_itemcode;
        internal TextBox itemdesc;
        internal TextBox qty;
        internal TextBox rate;
        internal TextBox amount;
        internal TextBox itemstock;
        internal TextBox cost_price;
        internal Button BCan;
        internal DataGridView DataGridView1;
        internal TextBox totqty;
        internal TextBox totamnt;
        internal TextBox FindAcct;
        internal TextBox FindItem;
        internal ComboBox detail_summary;
        internal Button FindNow;
        internal DataGridView FindGrid;
    }
}
