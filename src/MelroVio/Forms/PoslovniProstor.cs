/*
 * A DevExpress form for viewing and editing the business premises record with ID 1, read from the
 * SQLite database through a FiskCtx.Main context. On load, it fills the address fields from that
 * Prostor row. The OIB comes from the Postavke row for the current Config.Instance.Okolina, and
 * the premises designation comes from GlavnePostavke ID 1. Saving writes the fields back, submits,
 * reloads, then sends the row through FiskOp.PoslovniProstor and submits again. Three link labels
 * hold paths to the sent, received and error files recorded on the row, and are shown only when
 * the file exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using log4net;

using MelroVio.Fiskalizacija;
using MelroVio.Forms;
using MelroVio.Utility;

using FiskCtx;

using DevExpress.XtraEditors;
using System.Data.SQLite;

using DbLinq.Sqlite;
using DbLinq.Vendor;
using System.IO;

namespace MelroVio.Forms
{
    public class PoslovniProstor : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shared static logger; SaveData writes a debug line to it after each send.
        /// </summary>
        public static ILog log = LogManager.GetLogger("");

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.TextEdit txtOIB;
        private DevExpress.XtraEditors.LabelControl lblBroj;
        private DevExpress.XtraEditors.TextEdit txtOznPP;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtUlica;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtKbr;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit txtDodatak;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtPTT;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit txtNaselje;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit txtOpcina;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txtOstalo;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit txtRadnoVrijeme;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.TextEdit txtDatum;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.LinkLabel lnkError;
        private System.Windows.Forms.LinkLabel lnkPrimljeno;
        private System.Windows.Forms.LinkLabel lnkPoslano;
        private DevExpress.XtraEditors.LabelControl lblOIB;
   
        /// <summary>
        /// SetEvents must run after InitializeComponent, because it attaches handlers to controls
        /// that InitializeComponent creates.
        /// </summary>
        public PoslovniProstor()
        {
            InitializeComponent();

            SetEvents();
        }

        #region " Events "

        private void SetEvents()
        {
            btnSave.ItemClick += btnSave_ItemClick;

            Load += PoslovniProstor_Load;

            // All three links share one handler, which opens whatever path ShowLink stored in the
            // clicked link's Tag.
            lnkError.LinkClicked += ll_LinkClicked;
            lnkPrimljeno.LinkClicked += ll_LinkClicked;
            lnkPoslano.LinkClicked += ll_LinkClicked;
        }

        private void PoslovniProstor_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        #endregion

        #region " Data functions "

        /// <summary>
        /// Builds its own context each call, so it always shows the stored values rather than
        /// unsaved edits. First throws if any of the three rows is missing.
        /// </summary>
        private void LoadData()
        {
            if (Config.Instance.InTest())
                lblOIB.Text = "Nakon registracije programa ovdje će biti upisan Vaš OIB iz postavki!";

            FiskCtx.Main ctx = new FiskCtx.Main(new SQLiteConnection(Db.strCnLite), new SqliteVendor());
            Prostor pp = ctx.Prostor.Where(p => p.ID == 1).First();
            GlavnePostavke gp = ctx.GlavnePostavke.Where(p => p.ID == 1).First();
            // The enum is cast to int so the query compares it with the integer Okolina column of
            // Postavke.
            int Okolina = (int)Config.Instance.Okolina;
            FiskCtx.Postavke ps = ctx.Postavke.Where(p => p.Okolina == Okolina).First();

            // OIB and designation are read-only here because they come from the settings rows.
            // SaveData still copies their text onto the premises row.
            txtOIB.Enabled = false;
            txtOznPP.Enabled = false;

            txtOIB.Text = ps.OIB;
            txtOznPP.Text = gp.Prostor;

            txtUlica.Text = pp.Ulica;
            txtKbr.Text = pp.Kbr;
            txtDodatak.Text = pp.DodatakKbr;
            txtPTT.Text = pp.PTTBroj;
            txtNaselje.Text = pp.Naselje;
            txtOpcina.Text = pp.Opcina;
            txtOstalo.Text = pp.Ostalo;
            txtRadnoVrijeme.Text = pp.RadnoVrijeme;
            // Formatted with the current culture, which is also what TryParse and
            // Convert.ToDateTime use when reading it back.
            txtDatum.Text = pp.DatumPrimjene.ToString();

            GetFiles(pp);
        }

        /// <summary>
        /// btnSave_ItemClick must have validated txtDatum first, otherwise Convert.ToDateTime below
        /// throws on bad text.
        /// </summary>
        private void SaveData()
        {
            FiskCtx.Main ctx = new FiskCtx.Main(new SQLiteConnection(Db.strCnLite), new SqliteVendor());
            Prostor pp = ctx.Prostor.Where(p => p.ID == 1).First();

            // Each field goes through Other.TrimToLen with its own length limit before it is
            // stored.
            pp.OIB = Other.TrimToLen(txtOIB.Text, 11);
            pp.Oznaka = Other.TrimToLen(txtOznPP.Text, 20);
            pp.Ulica = Other.TrimToLen(txtUlica.Text, 100);
            pp.Kbr = Other.TrimToLen(txtKbr.Text, 4);
            pp.DodatakKbr = Other.TrimToLen(txtDodatak.Text, 4);
            pp.PTTBroj = Other.TrimToLen(txtPTT.Text, 12);
            pp.Naselje = Other.TrimToLen(txtNaselje.Text, 35);
            pp.Opcina = Other.TrimToLen(txtOpcina.Text, 35);
            pp.Ostalo = Other.TrimToLen(txtOstalo.Text, 100);
            pp.RadnoVrijeme = Other.TrimToLen(txtRadnoVrijeme.Text, 1000);
            pp.DatumPrimjene = Convert.ToDateTime(txtDatum.Text);
            // Clearing the file names means GetFiles builds bare directory paths. File.Exists
            // returns false for a directory, so all three links hide until a send records new
            // names.
            pp.FileError = "";
            pp.FilePoslano = "";
            pp.FilePrimljeno = "";
            
            ctx.SubmitChanges();

            // The reload runs on a fresh context. pp still belongs to ctx, so later changes to it
            // are tracked there.
            LoadData();
            SendToPU(pp);
            
            // The second submit persists any change made to pp while it was being sent.
            ctx.SubmitChanges();

            log.Debug("Slanje poslovnog prostora!");

            ObjectDumper.Dump(pp);
        }

        /// <summary>
        /// The cursor is reset on both the normal and the exception path. Failures go to
        /// MelroVioUtil.FatalError instead of propagating to SaveData.
        /// </summary>
        private void SendToPU(Prostor pp)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                FiskOp fiskOp = new FiskOp();

                if (fiskOp.PoslovniProstor(pp))
                {
                    MessageBox.Show("Podaci o poslovnom prostiru poslani su u PU", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Greška prilikom prijave poslovnog prostora!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Refreshes the links from pp's file names as they stand after the send attempt,
                // whether it succeeded or not.
                GetFiles(pp);

                Cursor = Cursors.Default;
            }
            catch (Exception e)
            {
                Cursor = Cursors.Default;

                MelroVioUtil.FatalError(e, "Slanje podataka o poslovnom prostoru!");
            }

        }

        /// <summary>
        /// Each path is a configured directory, a backslash and the stored file name. For example,
        /// an empty name gives "dir\", which never counts as an existing file.
        /// </summary>
        private void GetFiles(Prostor pp)
        {
            string inFile = Db.GetDirName(Db.Dirs.FromPorezna) + @"\" + pp.FilePrimljeno;
            string outFile = Db.GetDirName(Db.Dirs.ToPorezna) + @"\" + pp.FilePoslano;
            string errorFile = Db.GetDirName(Db.Dirs.Error) + @"\" + pp.FileError;

            ShowLink(lnkError, errorFile);
            ShowLink(lnkPoslano, outFile);
            ShowLink(lnkPrimljeno, inFile);
        }

        /// <summary>
        /// The Tag is set even when the file is missing, but the link is visible, and so clickable,
        /// only when File.Exists is true.
        /// </summary>
        private void ShowLink(LinkLabel ll, string m_file)
        {
            ll.Tag = m_file;

            if (File.Exists(m_file))
                ll.Visible = true;
            else
                ll.Visible = false;
        }

        private void ll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the file with the program the desktop associates with it.
            Other.Open((sender as Control).Tag.ToString());
        }

        #endregion

        #region " Control / Events "
        
        private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // On or after a fixed cutoff date, nothing is saved or sent. The user is warned and
            // the tax administration's portal is opened instead.
            if (DateTime.Now.Date >= new DateTime(2017, 7, 1))
            {
                MessageBox.Show("Prijava i odjava poslovnih prostora od 1.7.2017. radi se kroz E-portal Porezne uprave!", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Other.Open("https://e-porezna.porezna-uprava.hr");
            }
            else
            {
                DateTime dat;

                // Rejects an unparsable date before SaveData, whose Convert.ToDateTime would
                // otherwise throw.
                if (!DateTime.TryParse(txtDatum.Text, out dat))
                {
                    MessageBox.Show("Neispravan format datuma!", "Pozor!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtDatum.Focus();

                    return;
                }

                SaveData();
            }
        }

        #endregion

        #region " Designer "

        /// <summary>
        /// components owns barManager1 and imageList1, which were created with it as their
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each BeginInit is paired with an EndInit, and layout stays suspended
        /// until every control is added. btnSave's ImageIndex 0 refers to the single image loaded
        /// into imageList1 from resources. lblOIB starts with no text and only gets some in
        /// LoadData.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PoslovniProstor));
            txtOIB = new DevExpress.XtraEditors.TextEdit();
            lblBroj = new DevExpress.XtraEditors.LabelControl();
            txtOznPP = new DevExpress.XtraEditors.TextEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            txtUlica = new DevExpress.XtraEditors.TextEdit();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            txtKbr = new DevExpress.XtraEditors.TextEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            txtDodatak = new DevExpress.XtraEditors.TextEdit();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            txtPTT = new DevExpress.XtraEditors.TextEdit();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            txtNaselje = new DevExpress.XtraEditors.TextEdit();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            txtOpcina = new DevExpress.XtraEditors.TextEdit();
            labelControl7 = new DevExpress.XtraEditors.LabelControl();
            txtOstalo = new DevExpress.XtraEditors.TextEdit();
            labelControl8 = new DevExpress.XtraEditors.LabelControl();
            txtRadnoVrijeme = new DevExpress.XtraEditors.TextEdit();
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            txtDatum = new DevExpress.XtraEditors.TextEdit();
            labelControl10 = new DevExpress.XtraEditors.LabelControl();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            bar2 = new DevExpress.XtraBars.Bar();
            btnSave = new DevExpress.XtraBars.BarButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            imageList1 = new System.Windows.Forms.ImageList(components);
            lnkPoslano = new System.Windows.Forms.LinkLabel();
            lnkPrimljeno = new System.Windows.Forms.LinkLabel();
            lnkError = new System.Windows.Forms.LinkLabel();
            lblOIB = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)txtOIB.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtOznPP.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtUlica.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtKbr.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtDodatak.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPTT.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtNaselje.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtOpcina.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtOstalo.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtRadnoVrijeme.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtDatum.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            SuspendLayout();
            // 
            // txtOIB
            // 
            txtOIB.Location = new Point(248, 50);
            txtOIB.Name = "txtOIB";
            txtOIB.Properties.Appearance.Font = new Font("Tahoma", 10F);
            txtOIB.Properties.Appearance.Options.UseFont = true;
            txtOIB.Size = new Size(154, 23);
            txtOIB.TabIndex = 12;
            // 
            // lblBroj
            // 
            lblBroj.Appearance.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            lblBroj.Appearance.Options.UseFont = true;
            lblBroj.Location = new Point(42, 53);
            lblBroj.Name = "lblBroj";
            lblBroj.Size = new Size(152, 16);
            lblBroj.TabIndex = 11;
            lblBroj.Text = "OIB poslovnog subjekta";
            // 
            // txtOznPP
            // 
            txtOznPP.Location = new Point(248, 101);
            txtOznPP.Name = "txtOznPP";
            txtOznPP.Properties.Appearance.Font = new Font("Tahoma", 10F);
            txtOznPP.Properties.Appearance.Options.UseFont = true;
            txtOznPP.Size = new Size(154, 23);
            txtOznPP.TabIndex = 14;
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Font = new Font("Tahoma", 10F);
            labelControl1.Appearance.Options.UseFont = true;
            labelControl1.Location = new Point(42, 108);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(155, 16);
            labelControl1.TabIndex = 13;
            labelControl1.Text = "Oznaka poslovnog prostora";
            // 
            // txtUlica
            // 
            txtUlica.Location = new Point(248, 147);
            txtUlica.Name = "txtUlica";
            txtUlica.Properties.Appearance.Font = new Font("Tahoma", 10F);
            txtUlica.Properties.Appearance.Options.UseFont = true;
            txtUlica.Size = new Size(154, 23);
            txtUlica.TabIndex = 16;
            // 
            // labelControl2
            // 
            labelControl2.Appearance.Font = new Font("Tahoma", 10F);
            labelControl2.Appearance.Options.UseFont = true;
            labelControl2.Location = new Point(42, 154);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(27, 16);
            labelControl2.TabIndex = 15;
            labelControl2.Text = "Ulica";
            // 
            // txtKbr
            // 
            txtKbr.Location = new Point(248, 193);
            txtKbr.Name = "txtKbr";
            txtKbr.Properties.Appearance.Font = new Font("Tahoma", 10F);
            txtKbr.Properties.Appearance.Options.UseFont = true;
            txtKbr.Size = new Size(154, 23);
            txtKbr.TabIndex = 18;
            // 
            // labelControl3
            // 
            labelControl3.Appearance.Font = new Font("Tahoma", 10F);
            labelControl3.Appearance.Options.UseFont = true;
            labelControl3.Location = new Point(42, 200);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new Size(57, 16);
            labelControl3.TabIndex = 17;
            labelControl3.Text = "Kućni broj";
            // 
            // txtDodatak
            // 
            txtDodatak.Location = new Point(248, 239);
            txtDodatak.Name = "txtDodatak";
            txtDodatak.Properties.Appearance.Font = new Font("Tahoma", 10F);
            txtDodatak.Properties.Appearance.Options.UseFont = true;
            txtDodatak.Size = new Size(154, 23);
            txtDodatak.TabIndex = 20;
            // 
            // labelControl4
            // 
            labelControl4.Appearance.Font = new Font("Tahoma", 10F);
            labelControl4.Appearance.Options.UseFont = true;
            labelControl4.Location = new Point(42, 246);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new Size(128, 16);
            labelControl4.TabIndex = 19;
            labelControl4.Text = "Dodatak kućnom broju";
            // 
            // txtPTT
            // 
            txtPTT.Location = new Point(248, 285);
            txtPTT.Name = "txtPTT";
            txtPTT.Properties.Appearance.Font = new Font("Tahoma", 10F);
            txtPTT.Properties.Appearance.Options.UseFont = true;
            txtPTT.Size = new Size(154, 23);
            txtPTT.TabIndex = 22;
            // 
            // labelControl5
            // 
            labelControl5.Appearance.Font = new Font("Tahoma", 10F);
            labelControl5.Appearance.Options.UseFont = true;
            labelControl5.Location = new Point(42, 292);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new Size(58, 16);
            labelControl5.TabIndex = 21;
            labelControl5.Text = "Broj pošte";
            // 
            // txtNaselje
            // 
            txtNaselje.Location = new Point(248, 335);
            txtNaselje.Name = "txtNaselje";
            txtNaselje.Properties.Appearance.Font = new Font("Tahoma", 10F);
            txtNaselje.Properties.Appearance.Options.UseFont = true;
            txtNaselje.Size = new Size(154, 23);
            txtNaselje.TabIndex = 24;
            // 
            // labelControl6
            // 
            labelControl6.Appearance.Font = new Font("Tahoma", 10F);
            labelControl6.Appearance.Options.UseFont = true;
            labelControl6.Location = new Point(42, 338);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new Size(42, 16);
            labelControl6.TabIndex = 23;
            labelControl6.Text = "Naselje";
            // 
            // txtOpcina
            // 
            txtOpcina.Location = new Point(248, 381);
            txtOpcina.Name = "txtOpcina";
            txtOpcina.Properties.Appearance.Font = new Font("Tahoma", 10F);
            txtOpcina.Properties.Appearance.Options.UseFont = true;
            txtOpcina.Size = new Size(154, 23);
            txtOpcina.TabIndex = 26;
            // 
            // labelControl7
            // 
            labelControl7.Appearance.Font = new Font("Tahoma", 10F);
            labelControl7.Appearance.Options.UseFont = true;
            labelControl7.Location = new Point(42, 384);
            labelControl7.Name = "labelControl7";
            labelControl7.Size = new Size(39, 16);
            labelControl7.TabIndex = 25;
            labelControl7.Text = "Općina";
            // 
            // txtOstalo
            // 
            txtOstalo.Location = new Point(248, 423);
            txtOstalo.Name = "txtOstalo";
            txtOstalo.Properties.Appearance.Font = new Font("Tahoma", 10F);
            txtOstalo.Properties.Appearance.Options.UseFont = true;
            txtOstalo.Size = new Size(154, 23);
            txtOstalo.TabIndex = 28;
            // 
            // labelControl8
            // 
            labelControl8.Appearance.Font = new Font("Tahoma", 10F);
            labelControl8.Appearance.Options.UseFont = true;
            labelControl8.Location = new Point(42, 430);
            labelControl8.Name = "labelControl8";
            labelControl8.Size = new Size(179, 16);
            labelControl8.TabIndex = 27;
            labelControl8.Text = "Ostali tipovi poslovnog prostora";
            // 
            // txtRadnoVrijeme
            // 
            txtRadnoVrijeme.Location = new Point(248, 473);
            txtRadnoVrijeme.Name = "txtRadnoVrijeme";
            txtRadnoVrijeme.Properties.Appearance.Font = new Font("Tahoma", 10F);
            txtRadnoVrijeme.Properties.Appearance.Options.UseFont = true;
            txtRadnoVrijeme.Size = new Size(154, 23);
            txtRadnoVrijeme.TabIndex = 30;
            // 
            // labelControl9
            // 
            labelControl9.Appearance.Font = new Font("Tahoma", 10F);
            labelControl9.Appearance.Options.UseFont = true;
            labelControl9.Location = new Point(42, 476);
            labelControl9.Name = "labelControl9";
            labelControl9.Size = new Size(83, 16);
            labelControl9.TabIndex = 29;
            labelControl9.Text = "Radno vrijeme";
            // 
            // txtDatum
            // 
            txtDatum.Location = new Point(248, 519);
            txtDatum.Name = "txtDatum";
            txtDatum.Properties.Appearance.Font = new Font("Tahoma", 10F);
            txtDatum.Properties.Appearance.Options.UseFont = true;
            txtDatum.Size = new Size(154, 23);
            txtDatum.TabIndex = 32;
            // 
            // labelControl10
            // 
            labelControl10.Appearance.Font = new Font("Tahoma", 10F);
            labelControl10.Appearance.Options.UseFont = true;
            labelControl10.Location = new Point(42, 522);
            labelControl10.Name = "labelControl10";
            labelControl10.Size = new Size(140, 16);
            labelControl10.TabIndex = 31;
            labelControl10.Text = "Datum početka primjene";
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar2 });
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Images = imageList1;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { btnSave });
            barManager1.MainMenu = bar2;
            barManager1.MaxItemId = 1;
            // 
            // bar2
            // 
            bar2.BarName = "Main menu";
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(btnSave) });
            bar2.OptionsBar.MultiLine = true;
            bar2.OptionsBar.UseWholeRow = true;
            bar2.Text = "Main menu";
            // 
            // btnSave
            // 
            btnSave.Caption = "Prijavi prostor";
            btnSave.Id = 0;
            btnSave.ImageIndex = 0;
            btnSave.Name = "btnSave";
            btnSave.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barDockControlTop
            // 
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(586, 26);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 601);
            barDockControlBottom.Size = new Size(586, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 26);
            barDockControlLeft.Size = new Size(0, 575);
            // 
            // barDockControlRight
            // 
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(586, 26);
            barDockControlRight.Size = new Size(0, 575);
            // 
            // imageList1
            // 
            imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "SaveAllHS.png");
            // 
            // lnkPoslano
            // 
            lnkPoslano.AutoSize = true;
            lnkPoslano.Location = new Point(40, 567);
            lnkPoslano.Name = "lnkPoslano";
            lnkPoslano.Size = new Size(74, 13);
            lnkPoslano.TabIndex = 37;
            lnkPoslano.TabStop = true;
            lnkPoslano.Text = "Poslani podaci";
            // 
            // lnkPrimljeno
            // 
            lnkPrimljeno.AutoSize = true;
            lnkPrimljeno.Location = new Point(132, 567);
            lnkPrimljeno.Name = "lnkPrimljeno";
            lnkPrimljeno.Size = new Size(80, 13);
            lnkPrimljeno.TabIndex = 38;
            lnkPrimljeno.TabStop = true;
            lnkPrimljeno.Text = "Primljeni podaci";
            // 
            // lnkError
            // 
            lnkError.AutoSize = true;
            lnkError.LinkColor = Color.Red;
            lnkError.Location = new Point(230, 567);
            lnkError.Name = "lnkError";
            lnkError.Size = new Size(85, 13);
            lnkError.TabIndex = 39;
            lnkError.TabStop = true;
            lnkError.Text = "Primljena greška";
            // 
            // lblOIB
            // 
            lblOIB.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            lblOIB.Appearance.ForeColor = Color.Red;
            lblOIB.Appearance.Options.UseFont = true;
            lblOIB.Appearance.Options.UseForeColor = true;
            lblOIB.Location = new Point(45, 80);
            lblOIB.Name = "lblOIB";
            lblOIB.Size = new Size(0, 13);
            lblOIB.TabIndex = 44;
            // 
            // PoslovniProstor
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(586, 601);
            Controls.Add(lblOIB);
            Controls.Add(lnkError);
            Controls.Add(lnkPrimljeno);
            Controls.Add(lnkPoslano);
            Controls.Add(txtDatum);
            Controls.Add(labelControl10);
            Controls.Add(txtRadnoVrijeme);
            Controls.Add(labelControl9);
            Controls.Add(txtOstalo);
            Controls.Add(labelControl8);
            Controls.Add(txtOpcina);
            Controls.Add(labelControl7);
            Controls.Add(txtNaselje);
            Controls.Add(labelControl6);
            Controls.Add(txtPTT);
            Controls.Add(labelControl5);
            Controls.Add(txtDodatak);
            Controls.Add(labelControl4);
            Controls.Add(txtKbr);
            Controls.Add(labelControl3);
            Controls.Add(txtUlica);
            Controls.Add(labelControl2);
            Controls.Add(txtOznPP);
            Controls.Add(labelControl1);
            Controls.Add(txtOIB);
            Controls.Add(lblBroj);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "PoslovniProstor";
            Text = "PoslovniProstor";
            ((System.ComponentModel.ISupportInitialize)txtOIB.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtOznPP.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtUlica.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtKbr.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDodatak.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPTT.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtNaselje.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtOpcina.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtOstalo.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtRadnoVrijeme.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtDatum.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
