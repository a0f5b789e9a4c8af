/*
 * Main window of a fiscal invoicing application: a ribbon of commands over a grid that lists every
 * stored invoice, newest first. Commands read the focused grid row's ID and Status cells, check
 * the status and then load that invoice through a fresh FiskCtx.Main context over SQLite.
 * Reversing and later sending call FiskOp to fiscalize, update Status and Opis from the result,
 * then call DisplayData to rebuild the grid. On load, a background worker checks the registration
 * and decides whether the program runs in production or shows the red test-mode banner. Window
 * position, size and maximized state are saved to user settings on closing and restored on load.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using System.Data.Linq;
using System.Data.SQLite;
using DbLinq.Sqlite;
using FiskCtx;
using MelroVio.Data;
using MelroVio.Utility;
using MelroVio.Fiskalizacija;
using MelroVio.Forms;
using Raverus.FiskalizacijaDEV;
using log4net;
using System.Diagnostics;
using System.Reflection;

namespace MelroVio
{
    public partial class Main : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Static handle to pnlStatus, set in the constructor, so code outside this form can reach
        /// the status banner.
        /// </summary>
        public static DevExpress.XtraEditors.PanelControl PanelStatus;

        public static ILog log = log4net.LogManager.GetLogger(typeof(Program));
        /// <summary>
        /// Set to true both when the registration check starts and when it completes.
        /// </summary>
        public static bool NalogBgWorkCompleted = false;

        public Main()
        {
            // InitializeComponent must run first, because SetEvents wires handlers onto the
            // controls it creates.
            InitializeComponent();
            this.SetEvents();

            // The status banner stays hidden until the registration check finishes and finds the
            // Test environment.
            pnlStatus.Visible = false;
            PanelStatus = pnlStatus;
            this.Text = Db.AppNameHuman + " - jednostavna fiskalizacija";
        }

        #region Forma events & logic

        /// <summary>
        /// Wires every ribbon, grid and form handler in one place. The designer file wires none, so
        /// a button left out here does nothing when clicked.
        /// </summary>
        private void SetEvents()
        {
            this.Load += new EventHandler(Main_Load);
            this.btnInvoiceCreate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInvoiceCreate_ItemClick);
            this.btnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnEdit_ItemClick);
            this.btnConnection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnConnection_ItemClick);
            this.btnProstor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnProstor_ItemClick);
            this.btnInvoiceStorno.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInvoiceStorno_ItemClick);
            this.btnSendInvoiceLatter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSendInvoiceLatter_ItemClick);
            this.btnExport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExport_ItemClick);
            this.btnFinaCert.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnFinaCert_ItemClick);
            this.btnPorezi.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPorezi_ItemClick);
            this.ribbon.ApplicationButtonClick += new EventHandler(this.ribbon_ApplicationButtonClick);
            this.btnHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHelp_ItemClick);
            this.btnLic.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnLic_ItemClick);
            this.btnReg.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnReg_ItemClick);
            this.btnSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSettings_ItemClick);
            this.gv.RowCellStyle += new RowCellStyleEventHandler(this.gv_RowCellStyle);
            this.gv.DoubleClick += new EventHandler(this.gv_DoubleClick);
            this.gv.PopupMenuShowing += new PopupMenuShowingEventHandler(this.gv_ShowGridMenu);
            this.KeyDown += new KeyEventHandler(Main_KeyDown);
            this.FormClosing += new FormClosingEventHandler(Main_FormClosing);
            this.ribbon.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ribbon_ItemClick);
        }

        /// <summary>
        /// Opens the registration dialog on demand, with this form passed as ParentScreen. CheckReg
        /// opens the same dialog automatically when the registration is not valid.
        /// </summary>
        private void BtnReg_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var pr = new GarroVan.Registration.RegData();
            pr.GetReg();

            var p = new GarroVan.Forms.Registration()
            {
                ParentScreen = this,
            };
            p.ShowDialog();
        }

        private void BtnLic_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var p = new LicInfo();
            p.ShowDialog();
        }

        /// <summary>
        /// Ribbon-wide click handler; it logs the name of every clicked item at Debug level,
        /// alongside that item's own handler.
        /// </summary>
        private void ribbon_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            log.Debug("Click:"+e.Item.Name);
        }

        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            SaveResizeData();
        }

        /// <summary>
        /// Reapplies the bounds saved by SaveResizeData; when the window was maximized, the saved
        /// Location and Size are its normal bounds.
        /// </summary>
        private void RestoreLastResize()
        {
            if (MelroVio.Properties.Settings.Default.Maximized)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = MelroVio.Properties.Settings.Default.Location;
                this.Size = MelroVio.Properties.Settings.Default.Size;
            }
            else
            {
                this.Location = MelroVio.Properties.Settings.Default.Location;
                this.Size = MelroVio.Properties.Settings.Default.Size;
            }
        }

        /// <summary>
        /// When the window is maximized, RestoreBounds is saved instead of the current bounds.
        /// Restoring it later therefore gives a sensible normal size rather than the full screen
        /// size.
        /// </summary>
        private void SaveResizeData()
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                MelroVio.Properties.Settings.Default.Location = this.RestoreBounds.Location;
                MelroVio.Properties.Settings.Default.Size = this.RestoreBounds.Size;
                MelroVio.Properties.Settings.Default.Maximized = true;
            }
            else
            {
                MelroVio.Properties.Settings.Default.Location = this.Location;
                MelroVio.Properties.Settings.Default.Size = this.Size;
                MelroVio.Properties.Settings.Default.Maximized = false;
            }

            MelroVio.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// These shortcuts reach the form even while the grid has focus, because the designer sets
        /// KeyPreview to true.
        /// </summary>
        void Main_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+U opens the upgrade form.
            if (e.KeyCode == Keys.U && e.Modifiers == (Keys.Shift | Keys.Control))
            {
                var f = new UpgradeV1V2();
                f.ShowDialog();
            }

            // Ctrl+B or Ctrl+H shows the version, the build time and a change log. Modifiers must
            // be exactly Control, so Ctrl+Shift+B does nothing.
            if (e.KeyCode == Keys.B || e.KeyCode == Keys.H)
            {
                if (e.Modifiers == (Keys.Control))
                {
                    var ver = Assembly.GetEntryAssembly().GetName().Version;
                    string message = "\r\n";
                    message += "\r\n27.05.2018 - ADD Preuzimanje javnog ključa certifikata Porezne uprave.";
                    message += "\r\n28.12.2017 - ADD - Dodana marža za poseban postupak oporezivanja";
                    message += "\r\n05.06.2016 - ADD - Od 1.7.2017. prijava poslovnog prostora ide kroz e-poreznu";
                    message += "\r\n18.10.2016 - FIX - Ponovna registracija ne resetira bazu";
                    message += "\r\n18.10.2016 - ADD - Dodan Fennevex_FinaCert.exe";
                    message += "\r\n03.10.2016 - ADD - Verzija 2.0, Fina TLS v1.2 okolina, prelazak na .NET 4.6";
                    message += "\r\n20.05.2016 - FIX - Registracija - ispravak decrypt algoritma";
                    message += "\r\n29.04.2015 - CHG - Obnovljen testni certifikat";
                    message += "\r\n04.10.2014 - ADD - Naknadna registracija na Code-F10";
                    message += "\r\n01.05.2014 - FIX - storniranje ručni brojač, dodana forma za unos broja storna + automatski update brojača";
                    message += "\r\n01.05.2014 - FIX - omogućena promjena širine kolona na tablici";
                    message += "\r\n01.05.2014 - FIX - promjena poruke kod naknadnog slanja storna";
                    message += "\r\n31.01.2014 - FIX - provjera godine kod ručnog zadavanja broja računa";
                    MessageBox.Show(
                        "Ver: " + ver.ToString() + "\r\nBuild date: " + Other.DisplayBuildTime(ver) + message
                        , Db.AppNameHuman, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            // Ctrl+O edits the tax number (OIB) of the focused invoice.
            if (e.KeyCode == Keys.O && e.Modifiers == Keys.Control)
            {
                ChangeOIB();
            }
        }

        /// <summary>
        /// Changes OIBSubjekta of the focused invoice after the status check. First throws if no
        /// invoice with that ID exists, and a canceled dialog leaves the record unchanged.
        /// </summary>
        private void ChangeOIB()
        {
            var stat = Convert.ToInt32(gv.GetFocusedRowCellValue("Status"));
            // The tax number can only be changed while the invoice is still NijePoslan; once
            // sent, its data must not change.
            if (stat != (int)StatusRacuna.NijePoslan)
            {
                MessageBox.Show("Za promjenu OIB-a račun ne smije biti poslan u PU!", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FiskCtx.Main dbRead = new FiskCtx.Main(new SQLiteConnection(Db.strCnLite), new SqliteVendor());

            int racId = Convert.ToInt32(gv.GetFocusedRowCellValue("ID"));
            var racun = dbRead.Rac.Where(rac => rac.IDRac == racId).First();

            var f = new ChangeOib();
            f.txtOIB.Text = racun.OIBSubjekta;
            f.ShowDialog();
            if (f.Canceled) return;

            // promjeni
            racun.OIBSubjekta = f.txtOIB.Text;
            // Saves only the tax number; the grid is not refreshed, so the new value shows after
            // the next DisplayData.
            dbRead.SubmitChanges();
        }

        private void btnFinaCert_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Cert.OpenCertDir();
        }

        private void btnPorezi_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var frmPorezi = new PorezLista();
            frmPorezi.ShowDialog();
        }

        private void btnHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the online help page through Other.Open.
            Other.Open("http://www.vendor.example/MelroVio/JIR_Pomoc.html");
        }

        private void ribbon_ApplicationButtonClick(object sender, EventArgs e)
        {
            var frm = new About();
            frm.ShowDialog();
        }

        private void btnExport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Exports the grid through DevExUtil, with the current column setup and filters.
            DevExUtil.Export(gv, "Lista računa");
        }

        /// <summary>
        /// Builds a new one-item context menu on each right-click. It is shown only when the click
        /// lands on a data row.
        /// </summary>
        private void gv_ShowGridMenu(object sender, PopupMenuShowingEventArgs e)
        {
            GridView view = sender as GridView;
            GridHitInfo hi = view.CalcHitInfo(e.Point);

            // Check the HitInfo type and display a custom menu for a selected hit-type.
            System.Windows.Forms.ContextMenu cm = new System.Windows.Forms.ContextMenu();
            cm.MenuItems.Add("Kopiraj podatke računa");
            cm.MenuItems[0].Click += new System.EventHandler(Main_Click);
            if (hi.InRow)
            {
                // Focuses the clicked row first so that Main_Click copies the data of the row
                // under the mouse.
                view.FocusedRowHandle = hi.RowHandle;
                // otvara context menu
                cm.Show(view.GridControl, e.Point);
            }
        }

        /// <summary>
        /// Handler of the context menu item; it opens the copy dialog for the focused invoice ID
        /// and returns early when no data row is focused.
        /// </summary>
        private void Main_Click(object sender, System.EventArgs e)
        {
            if (gv.FocusedRowHandle < 0) return;
            var id = Convert.ToInt32(gv.GetFocusedRowCellValue("ID"));
            MelroVioUtil.ShowCopyDialog(id);
        }

        /// <summary>
        /// Double-clicking a row opens that invoice in Edit mode.
        /// </summary>
        private void gv_DoubleClick(object sender, EventArgs e)
        {
            if (gv.FocusedRowHandle < 0) return;
            this.EditRacun(FormMode.Edit);
        }

        /// <summary>
        /// Exceptions from NaknadnoSlanje are caught here. The cursor is reset on both paths, and
        /// errors go to FatalError with a caption.
        /// </summary>
        private void btnSendInvoiceLatter_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                NaknadnoSlanje();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MelroVioUtil.FatalError(ex, "Naknadno slanje računa");
            }
        }

        /// <summary>
        /// Asks for confirmation before reversing; any exception thrown inside Storno, including
        /// database and send errors, ends in FatalError.
        /// </summary>
        private void btnInvoiceStorno_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (MessageBox.Show("Želite li zaista STORNIRATI račun?", "Pozor!",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;
                Storno();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MelroVioUtil.FatalError(ex, "Storniranje računa");
            }
        }

        private void btnProstor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var frmProstor = new PoslovniProstor();
            frmProstor.ShowDialog();
        }

        /// <summary>
        /// Connection test: Echo returning true shows a success message. False shows nothing, and
        /// an exception shows the "disconnected" message with its text.
        /// </summary>
        private void btnConnection_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                FiskOp op = new FiskOp();
                bool res = op.Echo();
                if (res)
                {
                    MessageBox.Show("Veza s poreznom upravom postoji!",
                        "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show("Veza je u prekidu!\r\n" + ex.Message,
                    "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var frmPostavke = new Postavke();
            frmPostavke.ShowDialog();
        }

        /// <summary>
        /// Opens the invoice form in New or Edit mode. In production a new invoice is refused until
        /// the client certificate is installed, and Edit needs a focused data row.
        /// </summary>
        private void EditRacun(FormMode mode)
        {
            if (mode == FormMode.New && Config.Instance.Okolina == Okolina.Produkcija 
                && !MelroVio.Utility.Cert.IsFinaClientCertInstalled())
            {
                MessageBox.Show("Prije produkcijskog rada morate instalirati aplikativni produkcijski certifikat koji ste dobili od FINE\r\nInstalacija se izvodi kroz postavke!",
                    "Greška", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (mode == FormMode.Edit && gv.FocusedRowHandle < 0) 
            {
                MessageBox.Show("Izaberite računa za pregled!", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var frm = new MelroVio.Forms.Racun();
            frm.Mode = mode;
            if(mode == FormMode.Edit)
            {
                // Only Edit mode passes the ID of the focused row; New mode leaves IDRac unset for
                // the form to create a record.
                frm.IDRac = Convert.ToInt32(gv.GetFocusedRowCellValue("ID"));
            }
            frm.ShowDialog();
            // Only a new invoice refreshes the list after the dialog closes; viewing in Edit mode
            // does not reload the grid.
            if (mode == FormMode.New) this.DisplayData();
        }

        private void btnEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EditRacun(FormMode.Edit);
        }

        private void btnInvoiceCreate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            EditRacun(FormMode.New);
        }

        /// <summary>
        /// Colors negative amounts crimson, so reversing invoices, whose Iznos is negated in
        /// Storno, stand out. Negative row handles, such as the auto-filter row, are skipped.
        /// </summary>
        private void gv_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.RowHandle < 0) return;
            if (e.Column.FieldName == "Iznos" && Convert.ToDecimal(e.CellValue) < 0)
            {
                e.Appearance.ForeColor = System.Drawing.Color.Crimson;
            }
        }

        /// <summary>
        /// Startup order: the registration check starts in the background first, then the numbering
        /// mode is read, grid options are set, data is loaded and the saved window bounds are
        /// applied.
        /// </summary>
        private void Main_Load(object sender, EventArgs e)
        {
            this.BackgroundJob_CheckReg();

            MelroVioUtil.GetVrstaNumeracije();
            this.DisplaySettings();
            this.DisplayData();

            RestoreLastResize();
        }

        private delegate void DoWorkBackDelegate();

        /// <summary>
        /// A new BackgroundWorker is created on each refresh. Its DoWork only marshals
        /// DisplayDataBg onto the grid's UI thread with Invoke, so the query and the binding run on
        /// the UI thread.
        /// </summary>
        public void DisplayData()
        {
            var bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerAsync();
        }

        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            DoWorkBackDelegate del = new DoWorkBackDelegate(DisplayDataBg);
            gc.Invoke(del);
        }

        /// <summary>
        /// Turns the tax-kind bit flags into a comma list. For example, 19 = 1+2+16 gives
        /// "PDV,PNP,MAR" and 5 gives "PDV,OST". Zero gives an empty string, and bits above 16 are
        /// ignored.
        /// </summary>
        private string VrstaPoreza(int i)
        {
            string s = "";
            if ((i & 1) == 1) s += "PDV,";
            if ((i & 2) == 2) s += "PNP,";
            if ((i & 4) == 4) s += "OST,";
            if ((i & 8) == 8) s += "PPO,";
            if ((i & 16) == 16) s += "MAR,";

            return s.TrimEnd(new char[] { ',' });
        }

        /// <summary>
        /// Rebuilds the grid's data source from the whole Rac table, newest ID first. A null
        /// SveVrstePoreza counts as 0, so such a row shows an empty tax column.
        /// </summary>
        public void DisplayDataBg()
        {
            FiskCtx.Main dbRead = new FiskCtx.Main(new SQLiteConnection(Db.strCnLite), new SqliteVendor());

            var list =
                from rx in dbRead.Rac
                orderby rx.IDRac descending
                select new {
                    // The grid columns take the names of these anonymous-type properties, and
                    // every gv.Columns["..."] call below uses them. Renaming a property here
                    // requires changing those keys too.
                    ID = rx.IDRac, //0
                    rx.Status,//1
                    rx.Opis,//2
                    rx.Godina,//3
                    Racun = rx.Broj,//4
                    rx.Referenca,//5
                    rx.Prostor,//6
                    rx.Blagajna,//7
                    rx.Iznos,//8
                    Pl = rx.NacinPlacanja,//9
                    Por = this.VrstaPoreza(rx.SveVrstePoreza ?? 0),//10
                    Datum = rx.DatumVrijemeIzdavanja,//11
                    rx.ZKOD,//12
                    rx.JIR//13
                };

            // ToList runs the query and binds a snapshot to the grid; later database changes
            // appear only after another DisplayData.
            gc.DataSource = list.ToList();
            gv.Columns["ID"].Visible = false;
            gv.Columns["Datum"].DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";

            gv.Columns["Status"].Width = 50;
            gv.Columns["Opis"].Width = 200;
            gv.Columns["Opis"].Width = 150;
            gv.Columns["Godina"].Width = 80;
            gv.Columns["Racun"].Width = 80;
            gv.Columns["Prostor"].Width = 70;
            gv.Columns["Blagajna"].Width = 70;
            gv.Columns["Datum"].Width = 150;
            gv.Columns["Datum"].Width = 150;
            gv.Columns["Iznos"].Width = 150;
            gv.Columns["Referenca"].Width = 100;

            gv.Columns["Pl"].Caption = "NP";
            gv.Columns["Pl"].MinWidth = 40;
            gv.Columns["Pl"].Width = 40;
            gv.Columns["Pl"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gv.Columns["Pl"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            gv.Columns["Por"].Caption = "Porezi";
            gv.Columns["Por"].MinWidth = 70;
            gv.Columns["ZKOD"].Caption = "Zaštitni kod";
            gv.Columns["JIR"].Caption = "JIR";
            gv.Columns["Status"].Caption = " ";
            gv.Columns["Racun"].Caption = "Broj";
            gv.Columns["Opis"].Caption = "Status";
            gv.Columns["Referenca"].Caption = "Opis ili vezni broj";
            gv.Columns["Datum"].Caption = "Datum i vrijeme izdavanja";
            gv.Columns["Iznos"].OptionsColumn.AllowEdit = false;
            gv.Columns["Iznos"].DisplayFormat.FormatString = "N2";
            gv.Columns["Iznos"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            gv.Columns["Prostor"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            gv.Columns["Blagajna"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            gv.Columns["Datum"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            // The Status column gets an editor from DevExUtil that maps the status number to its
            // display.
            gv.Columns["Status"].ColumnEdit = DevExUtil.EnumStatusRacuna(this.gc);

            // The auto-filter row is turned on only once at least one invoice exists.
            if (gv.RowCount > 0)
            {
                gv.OptionsView.ShowAutoFilterRow = true;
            }

        }

        /// <summary>
        /// The grid is read-only, with no group panel, no row indicator and no focused-cell
        /// highlight; invoices are changed only through the forms.
        /// </summary>
        private void DisplaySettings()
        {
            gv.OptionsView.ShowGroupPanel = false;
            gv.OptionsBehavior.Editable = false;
            gv.OptionsView.ShowIndicator = false;
            gv.OptionsSelection.EnableAppearanceFocusedCell = false;
        }

        #endregion

        #region Support logic

        /// <summary>
        /// Metoda za storniranje računa
        /// </summary>
        private void Storno()
        {
            // The focused row must be a data row, and its status must be Normalan, that is sent
            // and not yet reversed.
            if (gv.FocusedRowHandle < 0)
            {
                MessageBox.Show("Izaberite računa za storniranje!", "Pozor",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var stat = Convert.ToInt32(gv.GetFocusedRowCellValue("Status"));
            // Only a Normalan invoice, sent and not yet reversed, can be reversed.
            if (stat != (int)StatusRacuna.Normalan)
            {
                MessageBox.Show("Za storniranje račun mora biti u statusu poslan!", "Pozor",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // One connection carries both the context and the transaction, so the reversing
            // invoice, its tax rows and the counter update commit together.
            using var c = new System.Data.SQLite.SQLiteConnection(Db.strCnLite);
            c.Open();
            FiskCtx.Main dbRead = new FiskCtx.Main(c, new SqliteVendor());
            var trans = c.BeginTransaction();
            int id = Convert.ToInt32(gv.GetFocusedRowCellValue("ID"));
            // trenutni
            var racStara = dbRead.Rac.Where(rac => rac.IDRac == id).First();
            // novi
            var racun = new FiskCtx.Rac();

            racun.DatumVrijemeIzdavanja = DateTime.Now;
            racun.Godina = racStara.Godina;
            // Gets the next invoice number for the original invoice's year, not the current year,
            // and stores it on the new invoice.
            MelroVioUtil.GetNewBrojRacuna(dbRead, racun);

            // Ručno zadavanje računa provjeravamo ako je ručno zadavanje računa
            if (Config.Instance.AutomatskiRedniBrojIskljucen)
            {
                var f = new StornoBrojRacuna();
                f.BrRac = racun.Broj;
                f.ShowDialog();
                if (f.Canceled)
                {
                    trans.Rollback();
                    c.Close();
                    return;
                }

                racun.Broj = f.BrRac;
            }

            Application.DoEvents();

            racun.Blagajna = racStara.Blagajna;
            racun.Prostor = racStara.Prostor;
            racun.DatumRacuna = DateTime.Now;
            racun.FilePoslano = "";
            racun.FilePrimljeno = "";
            racun.FileError = "";
            // Amounts are negated so the two invoices cancel out; for example, 125.00 becomes
            // -125.00. Payment method, cash register, premises and tax number are copied from the
            // original.
            racun.Iznos = racStara.Iznos * -1;
            racun.JIR = "";
            racun.NacinPlacanja = racStara.NacinPlacanja;
            racun.OIBSubjekta = racStara.OIBSubjekta;
            racun.OIBOperatera = racStara.OIBOperatera;
            racun.OperaterNaziv = racStara.OperaterNaziv;
            racun.USustavuPDV = racStara.USustavuPDV;
            // This Opis text contains "storno"; NaknadnoSlanje relies on that to keep the note
            // when a reversal is sent later.
            racun.Opis = "Storno računa " + racStara.Broj.ToString();
            racun.Referenca = racStara.Referenca;
            racun.Prostor = racStara.Prostor;
            // The reversing invoice is stored as unsent first; it only moves to Storno and marks
            // the original as reversed after the tax authority accepts it, so a failed send leaves
            // it available for later sending.
            racun.Status = (int)StatusRacuna.NijePoslan; // 3 - cache pri slanju normalnim načinom ne šalje se. 
            racun.SysTime = DateTime.Now;
            racun.SysUser = Environment.UserName;
            racun.ZKOD = "";
            racun.SveVrstePoreza = racStara.SveVrstePoreza;
            dbRead.Rac.InsertOnSubmit(racun);
            // The first save gives the new invoice its IDRac, which the copied tax rows below need
            // as their foreign key.
            dbRead.SubmitChanges();

            var poreziStara = dbRead.RacPor.Where(p => p.IDRac == racStara.IDRac);
            foreach (var item in poreziStara)
            {
                var p = new RacPor();
                p.IDRac = racun.IDRac;
                // Tax and base amounts are negated, while rate, name, type and order number stay
                // the same, so each tax line mirrors the original.
                p.Porez = item.Porez * -1;
                p.Naziv = item.Naziv;
                p.Osnovica = item.Osnovica * -1;
                p.Rb = item.Rb;
                p.Stopa = item.Stopa;
                p.TipPoreza = item.TipPoreza;

                dbRead.RacPor.InsertOnSubmit(p);
            }

            MelroVioUtil.UpdateBrojRacuna(dbRead, racun);
            dbRead.SubmitChanges();
            // The commit happens before the send, so the reversing invoice stays stored as
            // NijePoslan even if fiscalization fails or throws.
            trans.Commit();

            FiskOp op = new FiskOp();
            // Sent as normal delivery. Only on success does the new invoice become Storno and the
            // original become Storniran with a note naming the reversing number.
            bool res = op.FiskalizirajRacun(racun, Dostava.Normalna);
            if (res)
            {
                racun.Status = (int)StatusRacuna.Storno;
                racStara.Status = (int)StatusRacuna.Storniran;
                racStara.Opis = "Storniran računom br:" + racun.Broj.ToString();
            }

            // This save runs after the commit, outside the transaction, and persists the status
            // changes made after the send.
            dbRead.SubmitChanges();
            c.Close();

            if (res)
            {
                // Only a successfully fiscalized reversal is exported; the grid is refreshed in
                // both cases.
                FiskOp.Export(racun.IDRac);
            }

            this.DisplayData();
        }

        /// <summary>
        /// Sends a stored but unsent invoice with late delivery and returns whether fiscalization
        /// succeeded. It returns false without sending when no row is focused or the status is not
        /// NijePoslan.
        /// </summary>
        private bool NaknadnoSlanje()
        {
            if (gv.FocusedRowHandle < 0)
            {
                MessageBox.Show("Izaberite računa za naknadno slanje!", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            var stat = Convert.ToInt32(gv.GetFocusedRowCellValue("Status"));
            // Only NijePoslan invoices, saved but not yet sent, can be sent later.
            if (stat != (int)StatusRacuna.NijePoslan)
            {
                MessageBox.Show("Za naknadno slanje račun ne smije biti poslan u PU!", "Pozor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            FiskCtx.Main dbRead = new FiskCtx.Main(new SQLiteConnection(Db.strCnLite), new SqliteVendor());

            int racId = Convert.ToInt32(gv.GetFocusedRowCellValue("ID"));
            var racun = dbRead.Rac.Where(rac => rac.IDRac == racId).First();

            FiskOp op = new FiskOp();
            bool res = op.FiskalizirajRacun(racun, Dostava.Naknadna);
            // On success the status becomes Normalan and Opis records the send date in the long
            // date format.
            if (res)
            {
                racun.Status = (int)StatusRacuna.Normalan;
                // A reversal's original description is kept in brackets after the date (the check
                // ignores case), so the link to the reversed invoice stays visible.
                if (racun.Opis.ToLower().Contains("storno"))
                {
                    racun.Opis = "Naknadno poslan: " + DateTime.Now.ToString("D") + " [" + racun.Opis + "]";
                }
                else
                {
                    racun.Opis = "Naknadno poslan: " + DateTime.Now.ToString("D");
                }

                // The new description is cut to 100 characters by TrimToLen, because the bracketed
                // older text can make it longer.
                racun.Opis = Other.TrimToLen(racun.Opis, 100);

                dbRead.SubmitChanges();
                // The record is saved before the export, and the export runs only on success, the
                // same order as in Storno.
                FiskOp.Export(racun.IDRac);
                MessageBox.Show("Naknadno slanje računa uspješno!",
                "Potor", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }

            // The grid is refreshed whether or not the send succeeded.
            this.DisplayData();
            return res;
        }

        /// <summary>
        /// Metoda za stvaranje pozadinske provjere ispravnosti licence
        /// </summary>
        private void BackgroundJob_CheckReg()
        {
            // The check runs on a worker thread; the completion handler then updates the banner
            // and the title on the UI thread.
            NalogBgWorkCompleted = true;
            var bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(bw_DoWorkCheckReg);
            bw.RunWorkerAsync();
            bw.RunWorkerCompleted += bw_RunWorkerCompleted;
        }


        /// <summary>
        /// Runs when CheckReg ends. In the Test environment it shows the red banner, an exception
        /// from the check is shown in full, and the title gets the version number.
        /// </summary>
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            NalogBgWorkCompleted = true;

            // CheckReg sets Produkcija only for a valid registration; otherwise the environment
            // keeps whatever Config already holds.
            if (Config.Instance.Okolina == Okolina.Test)
            {
                pnlStatus.Visible = true;
                lblStatus.Text = "Program radi u testnom načinu rada! Izdani JIR-ovi su iz okoline za testiranje!";
            }

            if (e.Error != null)
            {
                MessageBox.Show("" + e.Error.ToString(), "Pozor!",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            var ver = Assembly.GetEntryAssembly().GetName().Version;
            this.Text = Db.AppNameHuman + " - jednostavna fiskalizacija (" + ver.ToString() + ")";

        }

        /// <summary>
        /// Metoda provjere ispravnosti licence
        /// </summary>
        void bw_DoWorkCheckReg(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; any exception lands in e.Error of the completion handler.
            CheckReg();
        }

        /// <summary>
        /// Metoda za provjeru i zastitu registracije
        /// </summary>
        private void CheckReg()
        {
            // The registration button is hidden at the start and shown again only when the
            // registration is invalid or about to expire.
            this.btnReg.Visibility = DevExpress.XtraBars.BarItemVisibility.Never; // skrij odmah gumb

            // REG
            GarroVan.Registration.RegData R = new GarroVan.Registration.RegData();
            // GetReg returns the stored registration data, which replaces the empty instance
            // created on the line above.
            R = R.GetReg();

            // test da nije isteklo
            if (R.RegistrationStatus == GarroVan.Registration.RegStatus.Registrated && R.ValidTo < DateTime.Now)
            {
                R.RegistrationStatus = GarroVan.Registration.RegStatus.Expired;
                R.SetReg();
            }

            // test da se nije mjenjao HW
            if (R.HwChanged() && R.RegistrationStatus != GarroVan.Registration.RegStatus.Expired) // ako se promjenio
            {
                R.RegistrationStatus = GarroVan.Registration.RegStatus.Not_Registrated;
                R.SetReg();
            }


            // Any status other than Registrated, or a hardware change, opens the registration
            // dialog.
            if (R.RegistrationStatus != GarroVan.Registration.RegStatus.Registrated || R.HwChanged())
            {
                this.btnReg.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                // pokreni registraciju
                Action a = new Action(() =>
                {
                    var p = new GarroVan.Forms.Registration()
                    {
                        ParentScreen = this,
                        RegistrationStatus = R.RegistrationStatus
                    };
                    p.ShowDialog();
                    return;

                });
                // The dialog must be created on the UI thread, so it is marshaled with Invoke. The
                // worker waits until the dialog closes, and only then does RunWorkerCompleted
                // fire.
                this.Invoke(a);
            }
            else
            {
                log.Debug("Registriran.");
                // Only a valid registration switches the environment to production.
                Config.Instance.Okolina = Okolina.Produkcija;
                // Both dates pass through NullifyDate before subtraction, so Days counts whole
                // days. For example, a ValidTo 10 days ahead gives 10 and triggers the warning.
                TimeSpan ts = R.ValidTo.NullifyDate() - DateTime.Now.NullifyDate();
                // With fewer than 30 days left, the registration button reappears and a warning
                // asks the user to request a new licence; this includes a ValidTo of today, which
                // gives 0.
                if (ts.Days < 30)
                {
                    // poruka
                    this.Invoke(new Action(
                        () =>
                        {
                            this.btnReg.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                            MessageBox.Show("Aplikacija je registrirana do " + R.ValidTo.ToString("dd.MM.yyyy")
                                + Environment.NewLine + "U slijedećih " + ts.Days + " dana trebate zatražiti novu licencu!", "Pozor", MessageBoxButtons.OK,
                                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                        }));



                }
            }

        }

        #endregion





    }


}
