/*
 * Shows a small dialog for entering a positive invoice number and reports through Canceled whether
 * one was confirmed; callers show it and read BrRac only when Canceled is false, since Odustani or
 * closing the window leaves Canceled at true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace MelroVio.Forms
{
    /// <summary>
    /// Asks for the number of the reversing invoice when numbering is manual.
    /// </summary>
    public class StornoBrojRacuna : XtraForm
    {
        public bool Canceled = true;
        private TextEdit txtBroj;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        /// <summary>
        /// The getter uses Convert.ToInt32, which throws on text that is not a whole number, so it
        /// is read only after OK has validated the entry.
        /// </summary>
        public int BrRac
        {
            get { return Convert.ToInt32(txtBroj.Text); }
            set { txtBroj.Text = value.ToString(); }
        }

        public StornoBrojRacuna()
        {
            InitializeComponent();
            btnOk.Click += btnOk_Click;
            btnCancel.Click += (s, e) => Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int broj;
            // Zero, negatives and text that is not an int keep the dialog open with Canceled still
            // true.
            if (!int.TryParse(txtBroj.Text, out broj) || broj <= 0)
            {
                MessageBox.Show("Neispravan broj računa!", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Canceled = false;
            Close();
        }

        private void InitializeComponent()
        {
            var lbl = new LabelControl() { Text = "Broj storno računa", Location = new Point(12, 15), AutoSize = true };
            txtBroj = new TextEdit() { Location = new Point(130, 12), Size = new Size(82, 23) };
            btnOk = new SimpleButton() { Text = "U redu", Location = new Point(12, 44), Size = new Size(95, 28) };
            btnCancel = new SimpleButton() { Text = "Odustani", Location = new Point(117, 44), Size = new Size(95, 28) };
            Controls.AddRange(new Control[] { lbl, txtBroj, btnOk, btnCancel });
            AcceptButton = btnOk;
            ClientSize = new Size(224, 84);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Storno računa";
        }
    }
}
