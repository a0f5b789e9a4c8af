/*
 * Shows the licence dialog that decides whether the application may keep running in demo mode or
 * must be registered. On load it displays the hardware identifier and a control number from
 * RegAlgorithm, reads the stored RegData record, seeds a 31-day demo window on first start and
 * uses up one start. Registration loads an encrypted .lic file, checks its key against this
 * machine's identifier and, on a match, stores the new dates and hands over to PostReg, which may
 * clear invoice tables through FiskCtx.Main. Demo closes the form so the caller continues, while
 * the end button exits the process.
 */
namespace GarroVan.Forms
{
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using MelroVio;
    using MelroVio.Utility;
    using GarroVan.Registration;
    using PisReg.EF;
    using PisReg.Utility;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Text;
    using FiskCtx;
    using System.Windows.Forms;
    using System.Data.SQLite;
    using DbLinq.Sqlite;

    public class Registration : XtraForm
    {
        private const string AppCtrlId = "8";
        /// <summary>
        /// Set while txtEntry's text is being rewritten, so the KeyUp handler does not start a
        /// second rewrite in the middle of one.
        /// </summary>
        private bool inEntry;
        /// <summary>
        /// Must be assigned by the caller before a registration succeeds, because PostReg hides its
        /// status panel and refreshes its data through it.
        /// </summary>
        public MelroVio.Main ParentScreen;
        private RegAlgorithm ra = new RegAlgorithm();
        private IDCollector collector = new IDCollector();
        private string warning = "";
        private IContainer components;
        private SimpleButton btnEnd;
        private SimpleButton btnRegMail;
        private LabelControl lblHwId;
        private TextEdit txtEntry;
        private SimpleButton simpleButton3;
        private SimpleButton btnDemo;
        private LabelControl lblInfoTxt;
        private LabelControl lblBorder;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl lblCtrlNum;
        private SimpleButton btnDoReg;

        public RegStatus RegistrationStatus { get; set; }





        public Registration()
        {
            this.InitializeComponent();
            this.SetEvents();
            base.BringToFront();
        }

        private void SetEvents()
        {
            this.txtEntry.KeyUp += new KeyEventHandler(this.txtEntry_KeyUp);
            base.KeyDown += new KeyEventHandler(this.Registration_KeyDown);
            base.Activated += new EventHandler(this.Registration_Activated);
            this.btnEnd.Click += new EventHandler(this.btnEnd_Click);
            this.btnRegMail.Click += new EventHandler(this.btnRegMail_Click);
            this.btnDemo.Click += new EventHandler(this.btnDemo_Click);
            this.btnDoReg.Click += new EventHandler(this.btnDoReg_Click);
        }

        private void btnDoReg_Click(object sender, EventArgs e)
        {
            this.CheckRegOnLicFile();
        }

        /// <summary>
        /// Works even when a child control has focus because KeyPreview is set in
        /// InitializeComponent. Ctrl+H shows the hardware text and the stored record; F10
        /// overwrites the stored hardware identifiers with this machine's current ones, then opens
        /// the licence file dialog.
        /// </summary>
        private void Registration_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && (e.KeyCode == Keys.H))
            {
                MessageBox.Show(this.ra.GetHwIdText() + "\r\n\r\n" + new RegData().GetReg().ToString(), "Reg Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            if (e.KeyCode == Keys.F10)
            {
                base.Cursor = Cursors.WaitCursor;
                RegData rd = new RegData();
                rd.CreateCprTable(false);
                rd.GetReg();
                rd.HwId = this.lblHwId.Text;
                rd.HwIds = this.collector.GetHwIdList();
                rd.SetReg();
                base.Cursor = Cursors.Default;
                this.CheckRegOnLicFile();
            }
        }

        private void btnDemo_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btnRegMail_Click(object sender, EventArgs e)
        {
            // %0D%0A is a URL-encoded line break, so the mail client shows one field per line,
            // ending with the displayed hardware identifier and control number.
            string body = "Tvrtka ili ime i prezime:%0D%0AAdresa:%0D%0AOIB:%0D%0AUpisati broj godina za koji se traži pravo uporabe programa " + Db.AppNameHuman + "%0D%0ABroj godina:%0D%0AIdentifikacijski ključ:" + this.lblHwId.Text + "%0D%0AKontrolni broj:" + this.lblCtrlNum.Text + "%0D%0A";
            Other.Open("mailto:licence@vendor.example?subject=Zahtjev%20za%20MelroVio%20licencu&body=" + body);
        }
        private void btnEnd_Click(object sender, EventArgs e)
        {
            // Blocks exit while the main screen's background-work flag is false; each pass shows a
            // modal message, so the flag is re-checked only after the user dismisses it.
            while(!MelroVio.Main.NalogBgWorkCompleted){
                MessageBox.Show("Pričekajte trenutak da se oslobode resursi računala!\r\n" + DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss"), "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            Environment.Exit(0);
        }

        private void Registration_Activated(object sender, EventArgs e)
        {
        }

        private void txtEntry_KeyUp(object sender, KeyEventArgs e)
        {
            if (!this.inEntry)
            {
                this.inEntry = true;
                // Arrange reformats whatever has been typed, and the caret is then moved to the
                // end so further typing appends after the reformatted text.
                string text = this.ra.Arrange(this.txtEntry.Text);
                this.txtEntry.Text = text;
                this.txtEntry.SelectionStart = this.txtEntry.Text.Length;
                this.inEntry = false;
            }
        }

        private void Registration_Load(object sender, EventArgs e)
        {
            this.Text = this.Text + " - " + Db.AppNameHuman;
            this.txtEntry.Focus();
            this.lblHwId.Text = this.ra.GetHwIdForClientDisplay();
            // The control number is derived from the displayed hardware identifier with a fixed
            // digit appended; the same label text is sent in the licence request mail.
            this.lblCtrlNum.Text = this.ra.GetControlNum(this.lblHwId.Text) + "8";
            this.lblInfoTxt.AllowHtmlString = true;
            string str = "kliknuti <b>Traženje licence mailom</b> te popuniti podatke ili nazvati <b>01 0000-000</b> / <b>099 00 00 00</b> ili poslati mailom identifikacijski ključ s crvenim kontrolnim brojem na <b>licence@vendor.example</b>".Trim();
            this.lblInfoTxt.Text = "Ako želite registrirati program za trajan rad, " + str;
            RegData rd = new RegData().GetReg();
            // A start count of 100 marks a record not yet set up: it gets today's date and a demo
            // window ending 31 days later. It is saved only by the branch below, after the count
            // drops to 99.
            if (rd.StartCountDown == 100)
            {
                rd.HwId = this.lblHwId.Text;
                rd.FirstStartDate = MelroVio.Utility.Other.ClearTimeFromDate(DateTime.Now);
                rd.ValidFrom = MelroVio.Utility.Other.ClearTimeFromDate(DateTime.Now);
                rd.ValidTo = MelroVio.Utility.Other.ClearTimeFromDate(rd.FirstStartDate.AddDays(31.0));
                rd.ExtendedPeriod = rd.ValidTo;
                rd.RegistrationStatus = RegStatus.Not_Registrated;
                rd.HwIds = this.collector.GetHwIdList();
            }
            if (rd.RegistrationStatus == RegStatus.Not_Registrated)
            {
                // ValidTo has no time part while Now has one, so on the first start at 10:00 the
                // span is 30 days 14 hours and Days reports 30.
                TimeSpan span = rd.ValidTo - DateTime.Now;
                this.warning = string.Format(" Pritiskom na gumb <b>DEMO</b> program će još raditi <b><color='red'>{0}</b></color> dana ili <b><color='red'>{1}</color></b> pokretanja. ", span.Days, rd.StartCountDown);
                // Demo use ends when either limit runs out first: no whole days left or no starts
                // left.
                if ((span.Days <= 0) || (rd.StartCountDown <= 0))
                {
                    this.btnDemo.Enabled = false;
                    this.warning = " <b><color='red'>Demo period je istekao. Za daljnje korištenje aplikaciju je potrebno registrirati!</color></b>";
                    LabelControl control = this.lblInfoTxt;
                    control.Text = control.Text + this.warning;
                }
                else
                {
                    this.lblInfoTxt.Text = this.warning + this.lblInfoTxt.Text;
                    // Each load of the form in demo mode costs one start, and the record is saved
                    // at once so the count survives a restart.
                    rd.StartCountDown--;
                    rd.SetReg();
                }
            }
            else
            {
                if (rd.RegistrationStatus == RegStatus.Registrated)
                {
                    this.btnDemo.Enabled = false;
                    base.ControlBox = true;
                }
                if (rd.RegistrationStatus == RegStatus.Expired)
                {
                    // For an expired registration the grace period runs to ExtendedPeriod; Demo
                    // ends up disabled whether or not grace days remain.
                    TimeSpan regSpan = this.GetRegSpan(rd);
                    this.warning = "";
                    if (regSpan.Days > 0)
                    {
                        this.warning = this.RegWarning(rd);
                    }
                    else
                    {
                        this.btnDemo.Enabled = false;
                    }
                    this.btnDemo.Enabled = false;
                }
            }
        }

        private TimeSpan GetRegSpan(RegData rd)
        {
            // Today is stripped of its time, so an ExtendedPeriod at midnight three days ahead
            // gives Days = 3; zero or below means the grace period is over.
            return (rd.ExtendedPeriod - MelroVio.Utility.Other.ClearTimeFromDate(DateTime.Now));
        }

        private string RegWarning(RegData rd)
        {
            TimeSpan span = this.GetRegSpan(rd);
            return string.Format(" Pritiskom na gumb <b>DEMO</b> program će još raditi <b><color='red'>{0}</b></color> dana.", span.Days);
        }

        private string RegExpiredText(RegData rd, string msg, string warning)
        {
            return ("Registracija je istekla " + rd.ValidTo.ToString("d") + " Za produženje registracije potrebno je " + msg + warning);
        }

        private void CheckRegOnLicFile()
        {
            OpenFileDialog dialog = new OpenFileDialog
            {
                Filter = ".lic files (*.lic)|*.lic|All files (*.*)|*.*"
            };
            if (dialog.ShowDialog() != DialogResult.Cancel)
            {
                // The licence file is read as UTF-16 (Encoding.Unicode) text, decrypted and
                // decoded by Crypt, then deserialised into a RegEntry.
                RegEntry entry = Crypt.DeserializeObject<RegEntry>(Crypt.DecryptAndDecode(File.ReadAllText(dialog.FileName, Encoding.Unicode)));
                RegAlgorithm algorithm = new RegAlgorithm();
                MessageBox.Show(entry.ToString(algorithm.GetControlNum(entry.SourceKey)), "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                RegData rd = new RegData();
                rd = rd.GetReg();
                bool reRegistration = false;
                // Remembers whether this renews an expired registration, because PostReg offers to
                // delete existing data only for a fresh registration.
                if (rd.RegistrationStatus == RegStatus.Expired)
                {
                    reRegistration = true;
                }
                string str3 = algorithm.GetHwIdForClientDisplay();
                // The licence is accepted when either key-checking routine turns its RegKey back
                // into this machine's displayed hardware identifier.
                if ((str3 == algorithm.CheckKey(entry.RegKey)) || (str3 == algorithm.CheckKeyFromReg(entry.RegKey)))
                {
                    if (entry.ValidTo < MelroVio.Utility.Other.ClearTimeFromDate(DateTime.Now))
                    {
                        MessageBox.Show("Registracija i naknadni period su istekli " + rd.ValidTo.ToString("d") + "!", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        rd.HwId = str3;
                        rd.HwIds = this.collector.GetHwIdList();
                        rd.RegistrationStatus = RegStatus.Registrated;
                        rd.ValidTo = entry.ValidTo;
                        rd.ValidFrom = entry.ValidFrom;
                        // The grace period after a registration is 31 days: a licence ending on
                        // day D keeps the program usable until D plus 31 days.
                        rd.ExtendedPeriod = rd.ValidTo.AddDays(31.0);
                        rd.AppUserName = entry.AppUserName;
                        rd.SetReg();
                        MessageBox.Show("Aplikacija je uspješno registrirana do " + entry.ValidTo.ToString() + "!", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.PostReg(reRegistration);
                        base.Close();
                    }
                }
                else
                {
                    MessageBox.Show("Krivi ključ!");
                }
            }
        }

        private void PostReg(bool reRegistration)
        {
            MessageBox.Show("Prije daljnjeg rada s programom:\r\n1. Instalirajte apliktivni produkcijski certifikat koji ste dobili od FINE\r\n2. Prijavite poslovni prostor kroz E-portal porezne uprave", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            FiskCtx.Main main = new FiskCtx.Main(new SQLiteConnection(Db.strCnLite), new SqliteVendor());
            this.ParentScreen.pnlStatus.Visible = false;
            if (!reRegistration)
            {
                if (MessageBox.Show("Da li želite obrisati postojeće podatke u bazi?", "Pozor", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    // RacPor rows are deleted first, then Rac, then Brojac; only these three
                    // tables are cleared, and settings and other tables are kept.
                    main.ExecuteCommand("DELETE FROM RacPor", new object[0]);
                    main.ExecuteCommand("DELETE FROM Rac", new object[0]);
                    main.ExecuteCommand("DELETE FROM Brojac", new object[0]);
                }
            }
            else
            {
                MessageBox.Show("Baza s potojećim podacima neće se brisati!", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // After any successful registration the configured environment is switched to
            // production, and the main screen reloads its data.
            Config.Instance.Okolina = Okolina.Produkcija;
            this.ParentScreen.DisplayData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. txtEntry, its caption label and the Check button are created hidden,
        /// ControlBox stays off until a registered copy turns it on, KeyPreview routes keys to the
        /// form's handler, and the Load handler is attached here rather than in SetEvents.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Registration));
            this.btnEnd = new SimpleButton();
            this.btnRegMail = new SimpleButton();
            this.lblHwId = new LabelControl();
            this.txtEntry = new TextEdit();
            this.simpleButton3 = new SimpleButton();
            this.btnDemo = new SimpleButton();
            this.lblInfoTxt = new LabelControl();
            this.lblBorder = new LabelControl();
            this.labelControl1 = new LabelControl();
            this.labelControl2 = new LabelControl();
            this.lblCtrlNum = new LabelControl();
            this.btnDoReg = new SimpleButton();
            this.txtEntry.Properties.BeginInit();
            base.SuspendLayout();
            this.btnEnd.Anchor = AnchorStyles.None;
            this.btnEnd.Location = new Point(498, 294);
            this.btnEnd.Name = "btnEnd";
            this.btnEnd.Size = new Size(115, 40);
            this.btnEnd.TabIndex = 1;
            this.btnEnd.Text = "Kraj";
            this.btnRegMail.Anchor = AnchorStyles.None;
            this.btnRegMail.Location = new Point(17, 294);
            this.btnRegMail.Name = "btnRegMail";
            this.btnRegMail.Size = new Size(173, 40);
            this.btnRegMail.TabIndex = 2;
            this.btnRegMail.Text = "Traženje licence mailom";
            this.lblHwId.Appearance.BackColor = Color.RoyalBlue;
            this.lblHwId.Appearance.Font = new Font("Tahoma", 24f);
            this.lblHwId.Appearance.ForeColor = Color.White;
            this.lblHwId.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.lblHwId.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblHwId.Location = new Point(127, 164);
            this.lblHwId.Name = "lblHwId";
            this.lblHwId.Size = new Size(470, 39);
            this.lblHwId.TabIndex = 3;
            this.lblHwId.Text = "Program nije registriran";
            this.txtEntry.Location = new Point(17, 240);
            this.txtEntry.Name = "txtEntry";
            this.txtEntry.Properties.Appearance.BackColor = Color.Red;
            this.txtEntry.Properties.Appearance.Font = new Font("Tahoma", 16f);
            this.txtEntry.Properties.Appearance.Options.UseBackColor = true;
            this.txtEntry.Properties.Appearance.Options.UseFont = true;
            this.txtEntry.Size = new Size(19, 32);
            this.txtEntry.TabIndex = 5;
            this.txtEntry.Visible = false;
            this.simpleButton3.Location = new Point(580, 12);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new Size(115, 40);
            this.simpleButton3.TabIndex = 6;
            this.simpleButton3.Text = "Check";
            this.simpleButton3.Visible = false;
            this.btnDemo.Anchor = AnchorStyles.None;
            this.btnDemo.Location = new Point(625, 294);
            this.btnDemo.Name = "btnDemo";
            this.btnDemo.Size = new Size(115, 40);
            this.btnDemo.TabIndex = 8;
            this.btnDemo.Text = "Demo";
            this.lblInfoTxt.Appearance.BackColor = SystemColors.Info;
            this.lblInfoTxt.Appearance.Font = new Font("Tahoma", 12f);
            this.lblInfoTxt.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblInfoTxt.BorderStyle = BorderStyles.NoBorder;
            this.lblInfoTxt.Location = new Point(25, 12 + 16);
            this.lblInfoTxt.Name = "lblInfoTxt";
            this.lblInfoTxt.Size = new Size(703, 85);
            this.lblInfoTxt.TabIndex = 9;
            this.lblBorder.Appearance.BackColor = SystemColors.Info;
            this.lblBorder.Appearance.Font = new Font("Tahoma", 12f);
            this.lblBorder.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblBorder.BorderStyle = BorderStyles.Simple;
            this.lblBorder.Location = new Point(12, 12 + 4);
            this.lblBorder.Name = "lblBorder";
            this.lblBorder.Size = new Size(728, 106);
            this.lblBorder.TabIndex = 10;
            this.labelControl1.Appearance.Font = new Font("Tahoma", 10f);
            this.labelControl1.Location = new Point(127, 139);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(110, 16);
            this.labelControl1.TabIndex = 11;
            this.labelControl1.Text = "Identifikacijski ključ";
            this.labelControl2.Appearance.BackColor = Color.Red;
            this.labelControl2.Appearance.Font = new Font("Tahoma", 10f);
            this.labelControl2.Location = new Point(17, 221);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(231, 16);
            this.labelControl2.TabIndex = 12;
            this.labelControl2.Text = "Ovdje upišite dobiveni registracijski ključ";
            this.labelControl2.Visible = false;
            this.lblCtrlNum.Appearance.BackColor = Color.Red;
            this.lblCtrlNum.Appearance.Font = new Font("Tahoma", 24f);
            this.lblCtrlNum.Appearance.ForeColor = Color.White;
            this.lblCtrlNum.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.lblCtrlNum.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblCtrlNum.Location = new Point(603, 164);
            this.lblCtrlNum.Name = "lblCtrlNum";
            this.lblCtrlNum.Size = new Size(56, 39);
            this.lblCtrlNum.TabIndex = 13;
            this.lblCtrlNum.Text = "Program nije registriran";
            this.btnDoReg.Anchor = AnchorStyles.None;
            this.btnDoReg.Image = (Image)resources.GetObject("btnDoReg.Image");
            this.btnDoReg.Location = new Point(214, 221);
            this.btnDoReg.Name = "btnDoReg";
            this.btnDoReg.Size = new Size(321, 40);
            this.btnDoReg.TabIndex = 14;
            this.btnDoReg.Text = "Registracija programa - učitavanje licencne datoteke";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(749, 346);
            base.ControlBox = false;
            base.Controls.Add(this.btnDoReg);
            base.Controls.Add(this.lblCtrlNum);
            base.Controls.Add(this.labelControl2);
            base.Controls.Add(this.labelControl1);
            base.Controls.Add(this.btnDemo);
            base.Controls.Add(this.simpleButton3);
            base.Controls.Add(this.txtEntry);
            base.Controls.Add(this.lblHwId);
            base.Controls.Add(this.btnRegMail);
            base.Controls.Add(this.btnEnd);
            base.Controls.Add(this.lblInfoTxt);
            base.Controls.Add(this.lblBorder);
            base.KeyPreview = true;
            base.LookAndFeel.SkinName = "Office 2007 Blue";
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Registration";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Registracija";
            base.Load += new EventHandler(this.Registration_Load);
            this.txtEntry.Properties.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
