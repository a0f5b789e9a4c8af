/*
 * Dialog showing the program name from Db, the assembly version, and the build date that
 * Other.DisplayBuildTime derives from that version.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using MelroVio.Utility;

namespace MelroVio.Forms
{
    /// <summary>
    /// The program's name, version and build date.
    /// </summary>
    public class About : DevExpress.XtraEditors.XtraForm
    {
        private LabelControl lblName;
        private LabelControl lblVersion;
        private LabelControl lblBuild;
        private SimpleButton btnOK;

        public About()
        {
            InitializeComponent();

            // GetEntryAssembly returns null when the process was not started from a managed
            // executable, so the executing assembly is used instead.
            Version ver = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
            lblName.Text = Db.AppNameHuman;
            lblVersion.Text = "Verzija: " + ver;
            lblBuild.Text = "Datum izrade: " + Other.DisplayBuildTime(ver);
        }

        private void InitializeComponent()
        {
            lblName = new LabelControl();
            lblVersion = new LabelControl();
            lblBuild = new LabelControl();
            btnOK = new SimpleButton();
            SuspendLayout();
            lblName.Appearance.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            lblName.Location = new Point(20, 20);
            lblName.Name = "lblName";
            lblVersion.Location = new Point(20, 55);
            lblVersion.Name = "lblVersion";
            lblBuild.Location = new Point(20, 80);
            lblBuild.Name = "lblBuild";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(200, 115);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(100, 30);
            btnOK.Text = "OK";
            AcceptButton = btnOK;
            ClientSize = new Size(312, 157);
            Controls.Add(lblName);
            Controls.Add(lblVersion);
            Controls.Add(lblBuild);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "About";
            StartPosition = FormStartPosition.CenterParent;
            Text = "O programu";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
