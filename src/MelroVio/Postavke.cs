/*
 * Edits the shared settings row 1 and the settings row of the configured environment. Load fills
 * the controls from both rows, and Spremi validates the VAT rate, writes both rows back and
 * refreshes the numbering mode. Installing a certificate is separate: it checks the password,
 * copies the file and stores path and password at once. Each handler opens its own context, so
 * Spremi never overwrites the certificate fields that InstallCert stored.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

using DbLinq.Sqlite;
using DevExpress.XtraEditors;
using FiskCtx;
using MelroVio.Forms;
using MelroVio.Utility;

namespace MelroVio
{
    /// <summary>
    /// Settings: main settings row 1 and the settings row of the current environment. Installing a
    /// certificate stores it at once; Spremi stores the rest.
    /// </summary>
    public class Postavke : DevExpress.XtraEditors.XtraForm
    {
        // The letters stored in GlavnePostavke.NPDefault and IzracunDefault, in the order of the
        // combo boxes' items.
        private const string NacinPlacanja = "GKCTO";
        /// <summary>
        /// A letter's index in these strings is the combo index. For example, NPDefault "C" loads
        /// as index 2, Ček, and index 3 saves as "T".
        /// </summary>
        private const string Izracun = "OP";

        private LabelControl lblOIB;
        private TextEdit txtOIB;
        private LabelControl lblOperaterNaziv;
        private TextEdit txtOperaterNaziv;
        private LabelControl lblOperaterOib;
        private TextEdit txtOperaterOib;
        private LabelControl lblProstor;
        private TextEdit txtProstor;
        private LabelControl lblBlagajna;
        private TextEdit txtBlagajna;
        private LabelControl lblPdv;
        private TextEdit txtPdv;
        private LabelControl lblNP;
        private ComboBox cmbNP;
        private LabelControl lblIzracun;
        private ComboBox cmbIzracun;
        private CheckEdit chkUSustavuPdv;
        private CheckEdit chkOpis;
        private LabelControl lblNumeracija;
        private RadioButton rbAutomatska;
        private RadioButton rbRucna;
        private LabelControl lblCert;
        private TextEdit txtCert;
        private LabelControl lblPass;
        private TextEdit txtPass;
        private SimpleButton btnCert;
        private SimpleButton btnSave;
        private SimpleButton btnCancel;
        private OpenFileDialog dlgCert;

        public Postavke()
        {
            InitializeComponent();
            Load += Postavke_Load;
            btnCert.Click += btnCert_Click;
            btnSave.Click += btnSave_Click;
            btnCancel.Click += (s, e) => Close();
        }

        /// <summary>
        /// Each call opens a new SQLite connection and context, so every handler works on rows
        /// fresh from the database and submits only its own changes.
        /// </summary>
        private static FiskCtx.Main NewCtx()
        {
            return new FiskCtx.Main(new SQLiteConnection(Db.strCnLite), new SqliteVendor());
        }

        private static FiskCtx.Postavke CurrentPostavke(FiskCtx.Main ctx)
        {
            // Only the row of the currently configured environment is read or changed; First
            // throws InvalidOperationException when that row is missing.
            int okolina = (int)Config.Instance.Okolina;
            return ctx.Postavke.Where(p => p.Okolina == okolina).First();
        }

        private void Postavke_Load(object sender, EventArgs e)
        {
            FiskCtx.Main ctx = NewCtx();
            // Row 1 holds the settings shared by all environments; First throws if it is absent.
            GlavnePostavke gp = ctx.GlavnePostavke.Where(p => p.ID == 1).First();
            FiskCtx.Postavke ps = CurrentPostavke(ctx);

            txtOIB.Text = ps.OIB;
            txtCert.Text = ps.Cert;
            txtPass.Text = ps.Pass;
            txtOperaterNaziv.Text = gp.OperaterNaziv;
            txtOperaterOib.Text = gp.OperaterOib;
            txtProstor.Text = gp.Prostor;
            txtBlagajna.Text = gp.Blagajna;
            txtPdv.Text = gp.PDVDefault.ToString();
            // A null letter falls back to G or O, and a letter not in the string gives IndexOf -1,
            // which Math.Max lifts to the first item.
            cmbNP.SelectedIndex = Math.Max(0, NacinPlacanja.IndexOf(gp.NPDefault ?? "G"));
            cmbIzracun.SelectedIndex = Math.Max(0, Izracun.IndexOf(gp.IzracunDefault ?? "O"));
            // The flags are stored as ints. Any value other than Da, or other than 1, shows as
            // unchecked or as automatic numbering.
            chkUSustavuPdv.Checked = gp.USustavuPDV == (int)PdvObveznik.Da;
            chkOpis.Checked = gp.OpisDefault == 1;
            rbRucna.Checked = gp.RacBrDefault == 1;
            rbAutomatska.Checked = !rbRucna.Checked;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            decimal pdv;
            // TryParse uses the current culture, so the decimal separator follows the Windows
            // settings; on failure nothing is saved and the form stays open.
            if (!decimal.TryParse(txtPdv.Text, out pdv))
            {
                MessageBox.Show("Neispravna stopa PDV-a!", "Pozor!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            FiskCtx.Main ctx = NewCtx();
            GlavnePostavke gp = ctx.GlavnePostavke.Where(p => p.ID == 1).First();
            FiskCtx.Postavke ps = CurrentPostavke(ctx);

            // OIB is kept per environment, while Prostor and Blagajna go both to the environment
            // row and to row 1. Cert and Pass are not written here, so a password typed without
            // installing is not saved.
            ps.OIB = Other.TrimToLen(txtOIB.Text, 11);
            ps.Prostor = gp.Prostor = Other.TrimToLen(txtProstor.Text, 10);
            ps.Blagajna = gp.Blagajna = Other.TrimToLen(txtBlagajna.Text, 10);
            gp.OperaterNaziv = Other.TrimToLen(txtOperaterNaziv.Text, 100);
            gp.OperaterOib = Other.TrimToLen(txtOperaterOib.Text, 11);
            gp.PDVDefault = pdv;
            // Load always sets an index and DropDownList allows no free text, so SelectedIndex
            // stays within the letter string.
            gp.NPDefault = NacinPlacanja.Substring(cmbNP.SelectedIndex, 1);
            gp.IzracunDefault = Izracun.Substring(cmbIzracun.SelectedIndex, 1);
            gp.USustavuPDV = chkUSustavuPdv.Checked ? (int)PdvObveznik.Da : (int)PdvObveznik.Ne;
            gp.OpisDefault = chkOpis.Checked ? 1 : 0;
            gp.RacBrDefault = rbRucna.Checked ? 1 : 0;
            ctx.SubmitChanges();

            // Runs after SubmitChanges, so it sees the newly stored RacBrDefault.
            MelroVioUtil.GetVrstaNumeracije();
            Close();
        }

        private void btnCert_Click(object sender, EventArgs e)
        {
            if (dlgCert.ShowDialog() != DialogResult.OK) return;

            // Takes effect immediately, whether or not Spremi is pressed afterwards.
            string error = InstallCert(dlgCert.FileName);
            if (error == null)
                MessageBox.Show("Certifikat je instaliran.", "Certifikat", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(error, "Certifikat", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Opens the certificate with the entered password, copies it into the certificate folder
        /// and stores its path and password; returns the error text, or null when installed.
        /// </summary>
        private string InstallCert(string file)
        {
            try
            {
                // Opens the certificate only to check the password and disposes it at once; a
                // wrong password raises CryptographicException.
                using (new X509Certificate2(file, txtPass.Text)) { }
            }
            catch (CryptographicException ex)
            {
                // Only this exception becomes a returned message; failures in the copy or the
                // database are not caught here and reach the caller.
                return "Certifikat nije moguće otvoriti upisanom lozinkom!\r\n" + ex.Message;
            }

            string dest = Path.Combine(Db.GetDirName(Db.Dirs.Cert), Path.GetFileName(file));
            // Copying a file onto itself throws IOException, so a file already in the certificate
            // folder is used in place; another file of the same name there is overwritten.
            if (Path.GetFullPath(file) != Path.GetFullPath(dest))
                File.Copy(file, dest, true);

            FiskCtx.Main ctx = NewCtx();
            FiskCtx.Postavke ps = CurrentPostavke(ctx);
            ps.Cert = dest;
            ps.Pass = txtPass.Text;
            // Marks the CertInst row of the same environment as installed; First throws if there
            // is none.
            ctx.CertInst.Where(c => c.Okolina == ps.Okolina).First().Instaliran = 1;
            ctx.SubmitChanges();

            // Only the path box is refreshed; the other controls keep what the user typed.
            txtCert.Text = dest;
            return null;
        }

        private void InitializeComponent()
        {
            lblOIB = new LabelControl();
            txtOIB = new TextEdit();
            lblOperaterNaziv = new LabelControl();
            txtOperaterNaziv = new TextEdit();
            lblOperaterOib = new LabelControl();
            txtOperaterOib = new TextEdit();
            lblProstor = new LabelControl();
            txtProstor = new TextEdit();
            lblBlagajna = new LabelControl();
            txtBlagajna = new TextEdit();
            lblPdv = new LabelControl();
            txtPdv = new TextEdit();
            lblNP = new LabelControl();
            cmbNP = new ComboBox();
            lblIzracun = new LabelControl();
            cmbIzracun = new ComboBox();
            chkUSustavuPdv = new CheckEdit();
            chkOpis = new CheckEdit();
            lblNumeracija = new LabelControl();
            rbAutomatska = new RadioButton();
            rbRucna = new RadioButton();
            lblCert = new LabelControl();
            txtCert = new TextEdit();
            lblPass = new LabelControl();
            txtPass = new TextEdit();
            btnCert = new SimpleButton();
            btnSave = new SimpleButton();
            btnCancel = new SimpleButton();
            dlgCert = new OpenFileDialog();
            SuspendLayout();
            lblOIB.Location = new Point(12, 15);
            lblOIB.Text = "OIB obveznika";
            txtOIB.Location = new Point(200, 12);
            txtOIB.Name = "txtOIB";
            txtOIB.Size = new Size(220, 20);
            lblOperaterNaziv.Location = new Point(12, 45);
            lblOperaterNaziv.Text = "Naziv operatera";
            txtOperaterNaziv.Location = new Point(200, 42);
            txtOperaterNaziv.Name = "txtOperaterNaziv";
            txtOperaterNaziv.Size = new Size(220, 20);
            lblOperaterOib.Location = new Point(12, 75);
            lblOperaterOib.Text = "OIB operatera";
            txtOperaterOib.Location = new Point(200, 72);
            txtOperaterOib.Name = "txtOperaterOib";
            txtOperaterOib.Size = new Size(220, 20);
            lblProstor.Location = new Point(12, 105);
            lblProstor.Text = "Oznaka poslovnog prostora";
            txtProstor.Location = new Point(200, 102);
            txtProstor.Name = "txtProstor";
            txtProstor.Size = new Size(220, 20);
            lblBlagajna.Location = new Point(12, 135);
            lblBlagajna.Text = "Oznaka naplatnog uređaja";
            txtBlagajna.Location = new Point(200, 132);
            txtBlagajna.Name = "txtBlagajna";
            txtBlagajna.Size = new Size(220, 20);
            lblPdv.Location = new Point(12, 165);
            lblPdv.Text = "Zadana stopa PDV-a";
            txtPdv.Location = new Point(200, 162);
            txtPdv.Name = "txtPdv";
            txtPdv.Size = new Size(220, 20);
            lblNP.Location = new Point(12, 195);
            lblNP.Text = "Zadani način plaćanja";
            cmbNP.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbNP.Items.AddRange(new object[] { "Gotovina", "Kartice", "Ček", "Transakcijski račun", "Ostalo" });
            cmbNP.Location = new Point(200, 192);
            cmbNP.Name = "cmbNP";
            cmbNP.Size = new Size(220, 21);
            lblIzracun.Location = new Point(12, 225);
            lblIzracun.Text = "Način izračuna";
            cmbIzracun.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbIzracun.Items.AddRange(new object[] { "Iz osnovice", "Iz ukupnog iznosa (s PDV-om)" });
            cmbIzracun.Location = new Point(200, 222);
            cmbIzracun.Name = "cmbIzracun";
            cmbIzracun.Size = new Size(220, 21);
            chkUSustavuPdv.Location = new Point(200, 252);
            chkUSustavuPdv.Name = "chkUSustavuPdv";
            chkUSustavuPdv.Size = new Size(220, 20);
            chkUSustavuPdv.Text = "U sustavu PDV-a";
            chkOpis.Location = new Point(200, 277);
            chkOpis.Name = "chkOpis";
            chkOpis.Size = new Size(220, 20);
            chkOpis.Text = "Opis računa obavezan";
            lblNumeracija.Location = new Point(12, 307);
            lblNumeracija.Text = "Numeracija računa";
            rbAutomatska.Location = new Point(200, 304);
            rbAutomatska.Name = "rbAutomatska";
            rbAutomatska.Size = new Size(100, 20);
            rbAutomatska.Text = "Automatska";
            rbRucna.Location = new Point(310, 304);
            rbRucna.Name = "rbRucna";
            rbRucna.Size = new Size(100, 20);
            rbRucna.Text = "Ručna";
            lblCert.Location = new Point(12, 345);
            lblCert.Text = "Certifikat";
            txtCert.Location = new Point(200, 342);
            txtCert.Name = "txtCert";
            txtCert.ReadOnly = true;
            txtCert.Size = new Size(220, 20);
            lblPass.Location = new Point(12, 375);
            lblPass.Text = "Lozinka certifikata";
            txtPass.Location = new Point(200, 372);
            txtPass.Name = "txtPass";
            txtPass.PasswordChar = '*';
            txtPass.Size = new Size(220, 20);
            btnCert.Location = new Point(200, 400);
            btnCert.Name = "btnCert";
            btnCert.Size = new Size(220, 26);
            btnCert.Text = "Instaliraj certifikat...";
            btnSave.Location = new Point(214, 445);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(100, 30);
            btnSave.Text = "Spremi";
            btnCancel.Location = new Point(320, 445);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 30);
            btnCancel.Text = "Odustani";
            dlgCert.Filter = "Certifikat (*.p12;*.pfx)|*.p12;*.pfx";
            dlgCert.Title = "Odabir certifikata";
            ClientSize = new Size(434, 487);
            Controls.Add(lblOIB);
            Controls.Add(txtOIB);
            Controls.Add(lblOperaterNaziv);
            Controls.Add(txtOperaterNaziv);
            Controls.Add(lblOperaterOib);
            Controls.Add(txtOperaterOib);
            Controls.Add(lblProstor);
            Controls.Add(txtProstor);
            Controls.Add(lblBlagajna);
            Controls.Add(txtBlagajna);
            Controls.Add(lblPdv);
            Controls.Add(txtPdv);
            Controls.Add(lblNP);
            Controls.Add(cmbNP);
            Controls.Add(lblIzracun);
            Controls.Add(cmbIzracun);
            Controls.Add(chkUSustavuPdv);
            Controls.Add(chkOpis);
            Controls.Add(lblNumeracija);
            Controls.Add(rbAutomatska);
            Controls.Add(rbRucna);
            Controls.Add(lblCert);
            Controls.Add(txtCert);
            Controls.Add(lblPass);
            Controls.Add(txtPass);
            Controls.Add(btnCert);
            Controls.Add(btnSave);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Postavke";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Postavke";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
