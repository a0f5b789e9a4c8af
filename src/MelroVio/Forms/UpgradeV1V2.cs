/*
 * Lets the user pick a version-1 database file, overwrites the program's database with it and runs
 * the same schema upgrades as at start-up while keeping this installation's registration. Odaberi
 * fills the path box from the file dialog; Nadogradi checks that the file exists, runs DoUpgrade
 * and closes only on success. Any exception during the upgrade goes to MelroVioUtil.FatalError and
 * the form stays open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using GarroVan.Registration;

using MelroVio.Utility;

namespace MelroVio.Forms
{
    /// <summary>
    /// Puts a copy of a version-1 database in place of the program's database and upgrades it.
    /// </summary>
    public class UpgradeV1V2 : DevExpress.XtraEditors.XtraForm
    {
        private LabelControl lblInfo;
        private TextEdit txtFile;
        private SimpleButton btnBrowse;
        private SimpleButton btnUpgrade;
        private SimpleButton btnCancel;
        private OpenFileDialog dlgFile;

        public UpgradeV1V2()
        {
            InitializeComponent();
            btnBrowse.Click += btnBrowse_Click;
            btnUpgrade.Click += btnUpgrade_Click;
            btnCancel.Click += (s, e) => Close();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (dlgFile.ShowDialog() == DialogResult.OK)
                txtFile.Text = dlgFile.FileName;
        }

        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            // File.Exists is false for an empty or invalid path, so an untouched box also shows
            // this warning.
            if (!File.Exists(txtFile.Text))
            {
                MessageBox.Show("Odaberite bazu podataka verzije 1!", "Pozor!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                DoUpgrade(txtFile.Text);
                MessageBox.Show("Baza podataka je nadograđena.", "Nadogradnja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            catch (Exception ex)
            {
                MelroVioUtil.FatalError(ex, "Nadogradnja baze podataka");
            }
        }

        private void DoUpgrade(string file)
        {
            // The registration belongs to this installation, not to the copied database.
            var rd = new RegData().GetReg();
            // Overwrites the current database file with no backup; if the copy fails, nothing
            // after it runs.
            File.Copy(file, Db.DbFile, true);
            // GetReg ran before the overwrite, so rd still holds this installation's values; they
            // are written back only after UpgradeDatabase has brought the copied file to the
            // current schema.
            Program.UpgradeDatabase();
            rd.CreateCprTable(false);
            rd.SetReg();
        }

        private void InitializeComponent()
        {
            lblInfo = new LabelControl();
            txtFile = new TextEdit();
            btnBrowse = new SimpleButton();
            btnUpgrade = new SimpleButton();
            btnCancel = new SimpleButton();
            dlgFile = new OpenFileDialog();
            SuspendLayout();
            lblInfo.Location = new Point(12, 15);
            lblInfo.Text = "Baza podataka verzije 1 (zamjenjuje sadašnju bazu programa):";
            txtFile.Location = new Point(12, 40);
            txtFile.Name = "txtFile";
            txtFile.Size = new Size(330, 20);
            btnBrowse.Location = new Point(350, 37);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(80, 26);
            btnBrowse.Text = "Odaberi...";
            btnUpgrade.Location = new Point(224, 80);
            btnUpgrade.Name = "btnUpgrade";
            btnUpgrade.Size = new Size(100, 30);
            btnUpgrade.Text = "Nadogradi";
            btnCancel.Location = new Point(330, 80);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 30);
            btnCancel.Text = "Odustani";
            dlgFile.Filter = "Baza podataka (*.db)|*.db|Sve datoteke (*.*)|*.*";
            ClientSize = new Size(442, 122);
            Controls.Add(lblInfo);
            Controls.Add(txtFile);
            Controls.Add(btnBrowse);
            Controls.Add(btnUpgrade);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UpgradeV1V2";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Nadogradnja verzije 1 na verziju 2";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
