/*
 * Read-only dialog that loads the registration through RegData.GetReg each time it is shown and
 * puts its status, validity range, hardware id and user name into labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using GarroVan.Registration;

namespace MelroVio.Forms
{
    /// <summary>
    /// Shows the stored registration: status, valid from/to, hardware id and user name.
    /// </summary>
    public class LicInfo : DevExpress.XtraEditors.XtraForm
    {
        private LabelControl lblStatusCap;
        private LabelControl lblStatus;
        private LabelControl lblValidCap;
        private LabelControl lblValid;
        private LabelControl lblHwIdCap;
        private LabelControl lblHwId;
        private LabelControl lblUserCap;
        private LabelControl lblUser;
        private SimpleButton btnClose;

        public LicInfo()
        {
            InitializeComponent();
            this.Load += new EventHandler(LicInfo_Load);
            btnClose.Click += new EventHandler(btnClose_Click);
        }

        private void LicInfo_Load(object sender, EventArgs e)
        {
            // Reads the database on every load. With no CPR lines, the labels show RegData's
            // defaults: Not_Registrated, and DateTime.MinValue dates printed as 01.01.0001.
            RegData rd = new RegData().GetReg();
            lblStatus.Text = rd.RegistrationStatus.ToString();
            lblValid.Text = rd.ValidFrom.ToString("dd.MM.yyyy") + " - " + rd.ValidTo.ToString("dd.MM.yyyy");
            lblHwId.Text = rd.HwId;
            lblUser.Text = rd.AppUserName;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Only closes the dialog; nothing here writes back to the registration.
            Close();
        }

        private void InitializeComponent()
        {
            lblStatusCap = new LabelControl();
            lblStatus = new LabelControl();
            lblValidCap = new LabelControl();
            lblValid = new LabelControl();
            lblHwIdCap = new LabelControl();
            lblHwId = new LabelControl();
            lblUserCap = new LabelControl();
            lblUser = new LabelControl();
            btnClose = new SimpleButton();
            SuspendLayout();
            lblStatusCap.Location = new Point(12, 15);
            lblStatusCap.Text = "Status:";
            lblStatus.Location = new Point(130, 15);
            lblStatus.Name = "lblStatus";
            lblValidCap.Location = new Point(12, 40);
            lblValidCap.Text = "Vrijedi od - do:";
            lblValid.Location = new Point(130, 40);
            lblValid.Name = "lblValid";
            lblHwIdCap.Location = new Point(12, 65);
            lblHwIdCap.Text = "Identifikacijski ključ:";
            lblHwId.Location = new Point(130, 65);
            lblHwId.Name = "lblHwId";
            lblUserCap.Location = new Point(12, 90);
            lblUserCap.Text = "Korisnik:";
            lblUser.Location = new Point(130, 90);
            lblUser.Name = "lblUser";
            btnClose.Location = new Point(250, 120);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(100, 30);
            btnClose.Text = "Zatvori";
            ClientSize = new Size(362, 162);
            Controls.Add(lblStatusCap);
            Controls.Add(lblStatus);
            Controls.Add(lblValidCap);
            Controls.Add(lblValid);
            Controls.Add(lblHwIdCap);
            Controls.Add(lblHwId);
            Controls.Add(lblUserCap);
            Controls.Add(lblUser);
            Controls.Add(btnClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LicInfo";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Licenca";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
