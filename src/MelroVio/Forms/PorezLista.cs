/*
 * Lists each tax kind with every rate it has had, and adds a new rate that applies from a chosen
 * date. Load fills the kind combo once and the grid through LoadData. Each added rate is saved at
 * once, and the grid is rebuilt from the database.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DbLinq.Sqlite;
using DevExpress.XtraEditors;
using FiskCtx;
using MelroVio.Utility;

namespace MelroVio.Forms
{
    /// <summary>
    /// The tax kinds in SortOrder with their rates; a new rate applies from the chosen date.
    /// </summary>
    public class PorezLista : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraGrid.GridControl gc;
        private DevExpress.XtraGrid.Views.Grid.GridView gv;
        private PanelControl pnlNew;
        private LabelControl lblTip;
        private ComboBox cmbTip;
        private LabelControl lblStopa;
        private TextEdit txtStopa;
        private LabelControl lblDatum;
        private DateTimePicker dtpDatum;
        private SimpleButton btnAdd;

        public PorezLista()
        {
            InitializeComponent();
            Load += PorezLista_Load;
            btnAdd.Click += btnAdd_Click;
        }

        private void PorezLista_Load(object sender, EventArgs e)
        {
            var ctx = new FiskCtx.Main(new SQLiteConnection(Db.strCnLite), new SqliteVendor());
            // The combo holds PorezNaziv objects, which btnAdd_Click casts back to read TipPoreza.
            cmbTip.DataSource = ctx.PorezNaziv.OrderBy(n => n.SortOrder).ToList();
            LoadData();
        }

        private void LoadData()
        {
            var ctx = new FiskCtx.Main(new SQLiteConnection(Db.strCnLite), new SqliteVendor());
            // Both tables are read into memory before the left join, so a kind with no rates still
            // appears as one row with empty Stopa and date. Rows sort by SortOrder, then date,
            // then rate.
            var list = from n in ctx.PorezNaziv.ToList()
                       join p in ctx.PorezPrimjena.ToList() on n.TipPoreza equals p.TipPoreza into rates
                       from p in rates.DefaultIfEmpty()
                       orderby n.SortOrder, p?.DatumPrimjene, p?.Stopa
                       select new { n.TipPoreza, n.Naziv, Stopa = p?.Stopa, DatumPrimjene = p?.DatumPrimjene };
            gc.DataSource = list.ToList();
            // These column names are the anonymous type's property names above, so renaming a
            // property breaks these lookups.
            gv.Columns["TipPoreza"].Caption = "Porez";
            gv.Columns["DatumPrimjene"].Caption = "Primjena od";
            gv.Columns["DatumPrimjene"].DisplayFormat.FormatString = "dd.MM.yyyy";
            gv.Columns["Naziv"].Width = 300;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            decimal stopa;
            // decimal.TryParse follows the current culture, so with a comma-decimal culture "13,5"
            // reads as 13.5.
            if (cmbTip.SelectedItem == null || !decimal.TryParse(txtStopa.Text, out stopa))
            {
                MessageBox.Show("Odaberite porez i upišite stopu!", "Pozor!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var ctx = new FiskCtx.Main(new SQLiteConnection(Db.strCnLite), new SqliteVendor());
            ctx.PorezPrimjena.InsertOnSubmit(new PorezPrimjena()
            {
                TipPoreza = ((PorezNaziv)cmbTip.SelectedItem).TipPoreza,
                Stopa = stopa,
                Porez = stopa,
                DatumPrimjene = dtpDatum.Value.Date
            });
            ctx.SubmitChanges();

            // Only the rate is cleared; kind and date stay selected for the next entry.
            txtStopa.Text = "";
            LoadData();
        }

        private void InitializeComponent()
        {
            gc = new DevExpress.XtraGrid.GridControl();
            gv = new DevExpress.XtraGrid.Views.Grid.GridView();
            pnlNew = new PanelControl();
            lblTip = new LabelControl();
            cmbTip = new ComboBox();
            lblStopa = new LabelControl();
            txtStopa = new TextEdit();
            lblDatum = new LabelControl();
            dtpDatum = new DateTimePicker();
            btnAdd = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)gc).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gv).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pnlNew).BeginInit();
            pnlNew.SuspendLayout();
            SuspendLayout();
            gc.Dock = DockStyle.Fill;
            gc.MainView = gv;
            gc.Name = "gc";
            gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gv });
            gv.GridControl = gc;
            gv.Name = "gv";
            pnlNew.Controls.Add(lblTip);
            pnlNew.Controls.Add(cmbTip);
            pnlNew.Controls.Add(lblStopa);
            pnlNew.Controls.Add(txtStopa);
            pnlNew.Controls.Add(lblDatum);
            pnlNew.Controls.Add(dtpDatum);
            pnlNew.Controls.Add(btnAdd);
            pnlNew.Dock = DockStyle.Bottom;
            pnlNew.Name = "pnlNew";
            pnlNew.Size = new Size(600, 60);
            lblTip.Location = new Point(10, 8);
            lblTip.Text = "Porez";
            cmbTip.DisplayMember = "Naziv";
            cmbTip.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTip.Location = new Point(10, 26);
            cmbTip.Name = "cmbTip";
            cmbTip.Size = new Size(250, 21);
            lblStopa.Location = new Point(270, 8);
            lblStopa.Text = "Stopa (%)";
            txtStopa.Location = new Point(270, 26);
            txtStopa.Name = "txtStopa";
            txtStopa.Size = new Size(70, 20);
            lblDatum.Location = new Point(350, 8);
            lblDatum.Text = "Primjena od";
            dtpDatum.Format = DateTimePickerFormat.Short;
            dtpDatum.Location = new Point(350, 26);
            dtpDatum.Name = "dtpDatum";
            dtpDatum.Size = new Size(110, 20);
            btnAdd.Location = new Point(475, 22);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(110, 28);
            btnAdd.Text = "Dodaj stopu";
            ClientSize = new Size(600, 400);
            Controls.Add(gc);
            Controls.Add(pnlNew);
            Name = "PorezLista";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Porezne stope";
            ((System.ComponentModel.ISupportInitialize)gc).EndInit();
            ((System.ComponentModel.ISupportInitialize)gv).EndInit();
            ((System.ComponentModel.ISupportInitialize)pnlNew).EndInit();
            pnlNew.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
