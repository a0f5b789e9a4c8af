/*
 * Invoice window driven by Mode. Edit loads one stored Rac with its tax rows and locks the inputs;
 * any other mode prepares a new invoice from GlavnePostavke and the Postavke row of the current
 * Okolina. Each Dodaj click turns an amount into a RacPor line held in porezi and ORs its tax kind
 * into sveVrstePoreza. Spremi validates the input and stores the invoice, its rows and the next
 * number in one transaction. It then asks FiskOp to fiscalize the invoice, marks it Normalan and
 * exports it on success, and finally shows the copy dialog.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DbLinq.Sqlite;
using DevExpress.XtraEditors;
using FiskCtx;
using MelroVio.Data;
using MelroVio.Fiskalizacija;
using MelroVio.Utility;

namespace MelroVio.Forms
{
    /// <summary>
    /// The invoice: New records and fiscalizes one, Edit shows a stored one read only.
    /// </summary>
    public class Racun : XtraForm
    {
        /// <summary>
        /// Set both before showing the form. IDRac is read in Edit mode and is overwritten with the
        /// new invoice's id after a save.
        /// </summary>
        public FormMode Mode { get; set; }
        public int IDRac { get; set; }

        private FiskCtx.Main ctx;
        /// <summary>
        /// Tax lines in entry order. Each line's Rb is its 1-based position, taken from the count
        /// when the line is added.
        /// </summary>
        private List<RacPor> porezi = new List<RacPor>();
        /// <summary>
        /// OR of the PoreznaStopaVrsta bits of every added line's kind, saved as
        /// Rac.SveVrstePoreza.
        /// </summary>
        private int sveVrstePoreza;
        /// <summary>
        /// True when GlavnePostavke.OpisDefault is 1; saving then needs a non-blank description.
        /// </summary>
        private bool opisObavezan;

        private TextEdit txtGodina, txtBroj, txtDatum, txtProstor, txtBlagajna, txtOperater, txtOperaterOib,
            txtOib, txtReferenca, txtIznos, txtUkupno, txtZki, txtJir;
        private CheckEdit chkPdv;
        private ComboBox cmbNacinPlacanja, cmbPorez, cmbIzracun;
        private SimpleButton btnDodaj, btnSpremi, btnOdustani;
        private DevExpress.XtraGrid.GridControl gcPorezi;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPorezi;
        private LinkLabel lnkPoslano, lnkPrimljeno, lnkError;

        public Racun()
        {
            InitializeComponent();
            Load += Racun_Load;
            btnDodaj.Click += btnDodaj_Click;
            btnSpremi.Click += btnSpremi_Click;
            btnOdustani.Click += (s, e) => Close();
            lnkPoslano.LinkClicked += ll_LinkClicked;
            lnkPrimljeno.LinkClicked += ll_LinkClicked;
            lnkError.LinkClicked += ll_LinkClicked;
        }

        private void Racun_Load(object sender, EventArgs e)
        {
            ctx = new FiskCtx.Main(new SQLiteConnection(Db.strCnLite), new SqliteVendor());
            if (Mode == FormMode.Edit)
                LoadRacun();
            else
                LoadNew();
        }

        private void LoadNew()
        {
            Text = "Novi račun";
            // First() throws InvalidOperationException when there is no settings row with ID 1 or
            // no Postavke row for the current Okolina.
            var gp = ctx.GlavnePostavke.Where(p => p.ID == 1).First();
            int okolina = (int)Config.Instance.Okolina;
            var ps = ctx.Postavke.Where(p => p.Okolina == okolina).First();
            var rac = new Rac() { Godina = DateTime.Now.Year };
            // Fills rac.Broj with the next number for rac.Godina.
            MelroVioUtil.GetNewBrojRacuna(ctx, rac);

            txtDatum.Text = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
            txtGodina.Text = rac.Godina.ToString();
            txtBroj.Text = rac.Broj.ToString();
            // The number can be typed in only when automatic numbering is switched off in Config.
            txtBroj.ReadOnly = !Config.Instance.AutomatskiRedniBrojIskljucen;
            txtProstor.Text = gp.Prostor;
            txtBlagajna.Text = gp.Blagajna;
            txtOperater.Text = gp.OperaterNaziv;
            txtOperaterOib.Text = gp.OperaterOib;
            txtOib.Text = ps.OIB;
            chkPdv.Checked = gp.USustavuPDV == (int)PdvObveznik.Da;
            opisObavezan = gp.OpisDefault == 1;
            // A null default becomes G. A value that is not one of G, K, C, T or O matches no item
            // and leaves nothing selected.
            cmbNacinPlacanja.SelectedItem = gp.NPDefault ?? "G";
            // Any IzracunDefault other than "O" selects the PDV calculation.
            cmbIzracun.SelectedItem = gp.IzracunDefault == "O" ? NacinIzracuna.Osnovica : NacinIzracuna.PDV;

            // The rates offered are those that apply on the invoice's date.
            var danas = DateTime.Now;
            foreach (var pp in ctx.PorezPrimjena.Where(p => p.DatumPrimjene <= danas).OrderBy(p => p.TipPoreza).ThenByDescending(p => p.Stopa))
                cmbPorez.Items.Add(pp);
            // Preselects the PDV rate equal to PDVDefault. With no match, FirstOrDefault gives
            // null and nothing is selected.
            cmbPorez.SelectedItem = cmbPorez.Items.Cast<PorezPrimjena>().FirstOrDefault(p => p.TipPoreza == "PDV" && p.Stopa == gp.PDVDefault);
            ShowPorezi();
        }

        private void LoadRacun()
        {
            Text = "Prikaz računa";
            // First() throws when IDRac matches no stored invoice.
            var rac = ctx.Rac.Where(r => r.IDRac == IDRac).First();
            txtDatum.Text = rac.DatumVrijemeIzdavanja.ToString("dd.MM.yyyy HH:mm:ss");
            txtGodina.Text = rac.Godina.ToString();
            txtBroj.Text = rac.Broj.ToString();
            txtProstor.Text = rac.Prostor;
            txtBlagajna.Text = rac.Blagajna;
            txtOperater.Text = rac.OperaterNaziv;
            txtOperaterOib.Text = rac.OIBOperatera;
            txtOib.Text = rac.OIBSubjekta;
            chkPdv.Checked = rac.USustavuPDV == (int)PdvObveznik.Da;
            txtReferenca.Text = rac.Referenca;
            cmbNacinPlacanja.SelectedItem = rac.NacinPlacanja;
            txtZki.Text = rac.ZKOD;
            txtJir.Text = rac.JIR;
            // The stored rows replace the empty list, so ShowPorezi shows and totals them.
            porezi = ctx.RacPor.Where(p => p.IDRac == IDRac).OrderBy(p => p.Rb).ToList();
            ShowPorezi();

            foreach (Control c in Controls)
                if (c is TextBox) ((TextBox)c).ReadOnly = true;
            // Disables the choices and hides Dodaj and Spremi, so nothing can be added or saved
            // from the read-only view.
            chkPdv.Enabled = cmbNacinPlacanja.Enabled = cmbPorez.Enabled = cmbIzracun.Enabled = false;
            btnDodaj.Visible = btnSpremi.Visible = false;
            // Each link appears only when the invoice names a file and that file still exists in
            // its folder.
            ShowLink(lnkPoslano, Db.GetDirName(Db.Dirs.ToPorezna), rac.FilePoslano);
            ShowLink(lnkPrimljeno, Db.GetDirName(Db.Dirs.FromPorezna), rac.FilePrimljeno);
            ShowLink(lnkError, Db.GetDirName(Db.Dirs.Error), rac.FileError);
        }

        private void ShowLink(LinkLabel ll, string dir, string file)
        {
            // The full path goes in Tag because one click handler serves all three links.
            ll.Tag = dir + @"\" + file;
            ll.Visible = !string.IsNullOrEmpty(file) && File.Exists(ll.Tag.ToString());
        }

        private void ll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Other.Open((sender as Control).Tag.ToString());
        }

        private void ShowPorezi()
        {
            // The grid gets a new list on every call so it reflects the current porezi; Ukupno is
            // base plus tax for each line.
            gcPorezi.DataSource = porezi.Select(p => new { p.Naziv, p.Stopa, p.Osnovica, p.Porez, Ukupno = p.Osnovica + p.Porez }).ToList();
            // The total of all lines uses the current culture's number format with two decimals.
            txtUkupno.Text = porezi.Sum(p => p.Osnovica + p.Porez).ToString("N2");
        }

        /// <summary>
        /// Adds a tax line: the amount is the base (Osnovica) or the total with tax (PDV).
        /// </summary>
        private void btnDodaj_Click(object sender, EventArgs e)
        {
            decimal iznos;
            var pp = cmbPorez.SelectedItem as PorezPrimjena;
            if (pp == null || !decimal.TryParse(txtIznos.Text, out iznos))
            {
                MessageBox.Show("Unesite iznos i odaberite poreznu stopu!", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // First() throws when the chosen rate's TipPoreza has no PorezNaziv row; the name is
            // cut to 50 characters.
            var naziv = ctx.PorezNaziv.Where(n => n.TipPoreza == pp.TipPoreza).First();
            var por = new RacPor() { Rb = porezi.Count + 1, TipPoreza = pp.TipPoreza, Stopa = pp.Stopa, Naziv = Other.TrimToLen(naziv.Naziv, 50) };
            // For a base of 100 at 25%, tax is 25.00. For a gross amount of 10 at 13%, the base is
            // 1000/113 = 8.849…, rounded to 8.85, and the tax is 10 − 8.85 = 1.15. Taking the tax
            // by subtraction keeps base plus tax equal to the amount entered.
            if ((NacinIzracuna)cmbIzracun.SelectedItem == NacinIzracuna.Osnovica)
            {
                por.Osnovica = iznos;
                por.Porez = Math.Round(iznos * pp.Stopa / 100, 2, MidpointRounding.AwayFromZero);
            }
            else
            {
                por.Osnovica = Math.Round(iznos * 100 / (100 + pp.Stopa), 2, MidpointRounding.AwayFromZero);
                por.Porez = iznos - por.Osnovica;
            }
            porezi.Add(por);
            // A kind whose VrstaPoreza is null adds no bits.
            sveVrstePoreza |= naziv.VrstaPoreza ?? 0;
            txtIznos.Text = "";
            ShowPorezi();
        }

        private void btnSpremi_Click(object sender, EventArgs e)
        {
            int broj;
            // The checks run in this order and the first failure stops the save: at least one
            // line, a positive number, the description when required, then a number unique within
            // the year.
            if (porezi.Count == 0)
            {
                MessageBox.Show("Račun mora imati barem jednu poreznu stavku s iznosom!", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!int.TryParse(txtBroj.Text, out broj) || broj <= 0)
            {
                MessageBox.Show("Neispravan broj računa!", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (opisObavezan && string.IsNullOrWhiteSpace(txtReferenca.Text))
            {
                MessageBox.Show("Unesite opis ili vezni broj računa!", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            int godina = Convert.ToInt32(txtGodina.Text);
            // The same number is allowed in a different year.
            if (ctx.Rac.Any(r => r.Godina == godina && r.Broj == broj))
            {
                MessageBox.Show("Račun broj " + broj + " u " + godina + ". godini već postoji!", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // A separate opened connection lets one transaction cover both SubmitChanges calls
            // below.
            var c = new SQLiteConnection(Db.strCnLite);
            c.Open();
            var db = new FiskCtx.Main(c, new SqliteVendor());
            // The invoice, its tax rows and the counter are stored together, unsent (NijePoslan).
            var trans = c.BeginTransaction();
            var racun = new Rac()
            {
                Godina = godina, Broj = broj, DatumVrijemeIzdavanja = DateTime.ParseExact(txtDatum.Text, "dd.MM.yyyy HH:mm:ss", null),
                DatumRacuna = DateTime.Now, Prostor = txtProstor.Text, Blagajna = txtBlagajna.Text,
                Iznos = porezi.Sum(p => p.Osnovica + p.Porez), NacinPlacanja = cmbNacinPlacanja.SelectedItem.ToString(),
                OIBSubjekta = txtOib.Text, OIBOperatera = txtOperaterOib.Text, OperaterNaziv = txtOperater.Text,
                USustavuPDV = chkPdv.Checked ? (int)PdvObveznik.Da : (int)PdvObveznik.Ne, Opis = "",
                Referenca = txtReferenca.Text, Status = (int)StatusRacuna.NijePoslan, ZKOD = "", JIR = "", FilePoslano = "", FilePrimljeno = "",
                FileError = "", SysTime = DateTime.Now, SysUser = Environment.UserName, SveVrstePoreza = sveVrstePoreza
            };
            db.Rac.InsertOnSubmit(racun);
            // The first submit makes the database assign racun.IDRac, which the tax rows need
            // before they are inserted.
            db.SubmitChanges();
            foreach (var p in porezi)
            {
                p.IDRac = racun.IDRac;
                db.RacPor.InsertOnSubmit(p);
            }
            // The number counter is updated inside the same transaction as the invoice.
            MelroVioUtil.UpdateBrojRacuna(db, racun);
            db.SubmitChanges();
            trans.Commit();

            // The invoice is sent only after the commit. FiskalizirajRacun fills ZKOD, JIR and the
            // file names on racun, and the next SubmitChanges stores them, along with the status
            // when CIS accepts.
            bool res = new FiskOp().FiskalizirajRacun(racun, Dostava.Normalna);
            if (res) racun.Status = (int)StatusRacuna.Normalan;
            db.SubmitChanges();
            c.Close();
            if (res)
                FiskOp.Export(racun.IDRac);
            else
                MessageBox.Show("Račun je spremljen, ali nije fiskaliziran!\r\nPošaljite ga kasnije s 'Pošalji račun naknadno'.", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            // Set before closing so the caller can read the new invoice's id.
            IDRac = racun.IDRac;
            MelroVioUtil.ShowCopyDialog(racun.IDRac);
            Close();
        }

        /// <summary>
        /// Places, sizes and adds a control, and returns it typed so a field can be assigned in one
        /// line.
        /// </summary>
        private T Add<T>(T ctl, int x, int y, int width) where T : Control
        {
            ctl.Location = new Point(x, y);
            ctl.Width = width;
            Controls.Add(ctl);
            return ctl;
        }

        private void AddLabel(string text, int y)
        {
            // The 3-pixel offset lines the label text up with the input in the same row.
            Controls.Add(new LabelControl() { Text = text, Location = new Point(12, y + 3), AutoSize = true });
        }

        /// <summary>
        /// Controls are placed by absolute position, with rows mostly 28 pixels apart; labels
        /// always sit at x = 12 and inputs start at x = 170.
        /// </summary>
        private void InitializeComponent()
        {
            AddLabel("Godina / broj računa", 12);
            txtGodina = Add(new TextEdit() { ReadOnly = true }, 170, 12, 60);
            txtBroj = Add(new TextEdit(), 236, 12, 80);
            AddLabel("Datum i vrijeme izdavanja", 40);
            txtDatum = Add(new TextEdit() { ReadOnly = true }, 170, 40, 146);
            AddLabel("Poslovni prostor / blagajna", 68);
            txtProstor = Add(new TextEdit() { ReadOnly = true }, 170, 68, 80);
            txtBlagajna = Add(new TextEdit() { ReadOnly = true }, 256, 68, 60);
            AddLabel("Operater (naziv / OIB)", 96);
            txtOperater = Add(new TextEdit() { ReadOnly = true }, 170, 96, 146);
            txtOperaterOib = Add(new TextEdit() { ReadOnly = true }, 322, 96, 120);
            AddLabel("OIB obveznika", 124);
            txtOib = Add(new TextEdit() { ReadOnly = true }, 170, 124, 146);
            chkPdv = Add(new CheckEdit() { Text = "U sustavu PDV-a", Enabled = false }, 322, 124, 140);
            AddLabel("Opis ili vezni broj", 152);
            txtReferenca = Add(new TextEdit(), 170, 152, 300);
            AddLabel("Način plaćanja", 180);
            cmbNacinPlacanja = Add(new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList }, 170, 180, 60);
            cmbNacinPlacanja.Items.AddRange(new object[] { "G", "K", "C", "T", "O" });
            AddLabel("Porez, izračun, iznos", 216);
            cmbPorez = Add(new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true }, 170, 216, 110);
            cmbPorez.Format += (s, e) => { var p = (PorezPrimjena)e.ListItem; e.Value = p.TipPoreza + " " + p.Stopa.ToString("0.##") + "%"; };
            cmbIzracun = Add(new ComboBox() { DropDownStyle = ComboBoxStyle.DropDownList }, 286, 216, 90);
            cmbIzracun.Items.AddRange(new object[] { NacinIzracuna.Osnovica, NacinIzracuna.PDV });
            txtIznos = Add(new TextEdit(), 382, 216, 90);
            btnDodaj = Add(new SimpleButton() { Text = "Dodaj" }, 478, 214, 70);
            gcPorezi = Add(new DevExpress.XtraGrid.GridControl(), 12, 246, 596);
            gcPorezi.Height = 130;
            gvPorezi = new DevExpress.XtraGrid.Views.Grid.GridView() { GridControl = gcPorezi };
            gcPorezi.MainView = gvPorezi;
            gvPorezi.OptionsBehavior.Editable = false;
            AddLabel("Ukupno", 384);
            txtUkupno = Add(new TextEdit() { ReadOnly = true }, 170, 384, 146);
            AddLabel("ZKI", 412);
            txtZki = Add(new TextEdit() { ReadOnly = true }, 170, 412, 300);
            AddLabel("JIR", 440);
            txtJir = Add(new TextEdit() { ReadOnly = true }, 170, 440, 300);
            lnkPoslano = Add(new LinkLabel() { Text = "Poslani podaci", Visible = false }, 12, 472, 100);
            lnkPrimljeno = Add(new LinkLabel() { Text = "Primljeni podaci", Visible = false }, 120, 472, 100);
            lnkError = Add(new LinkLabel() { Text = "Primljena greška", LinkColor = Color.Red, Visible = false }, 230, 472, 100);
            btnSpremi = Add(new SimpleButton() { Text = "Spremi i fiskaliziraj" }, 300, 500, 150);
            btnOdustani = Add(new SimpleButton() { Text = "Odustani" }, 458, 500, 100);
            ClientSize = new Size(620, 540);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
