/*
 * Dialog for entering an OIB. The caller reads txtOIB and Canceled after the dialog closes.
 * Canceled stays true unless OK passes the check, so closing the window any other way counts as a
 * cancel.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace MelroVio.Forms
{
    /// <summary>
    /// Changes the OIB of an invoice not yet sent; OK accepts 11 digits only.
    /// </summary>
    public class ChangeOib : XtraForm
    {
        public TextEdit txtOIB;
        public bool Canceled = true;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        public ChangeOib()
        {
            InitializeComponent();
            btnOk.Click += btnOk_Click;
            btnCancel.Click += (s, e) => Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // MaxLength limits input to 11 characters, but shorter text is rejected here.
            // char.IsDigit also accepts other Unicode decimal digits.
            if (txtOIB.Text.Length != 11 || !txtOIB.Text.All(char.IsDigit))
            {
                MessageBox.Show("OIB mora imati 11 znamenki!", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Canceled = false;
            Close();
        }

        private void InitializeComponent()
        {
            txtOIB = new TextEdit() { Location = new Point(12, 12), Size = new Size(200, 23), MaxLength = 11 };
            btnOk = new SimpleButton() { Text = "U redu", Location = new Point(12, 44), Size = new Size(95, 28) };
            btnCancel = new SimpleButton() { Text = "Odustani", Location = new Point(117, 44), Size = new Size(95, 28) };
            Controls.AddRange(new Control[] { txtOIB, btnOk, btnCancel });
            AcceptButton = btnOk;
            ClientSize = new Size(224, 84);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Promjena OIB-a";
        }
    }
}
