namespace MelroVio
{
    partial class Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnInvoiceCreate = new DevExpress.XtraBars.BarButtonItem();
            this.btnInvoiceStorno = new DevExpress.XtraBars.BarButtonItem();
            this.btnSendInvoiceLatter = new DevExpress.XtraBars.BarButtonItem();
            this.btnExport = new DevExpress.XtraBars.BarButtonItem();
            this.btnSettings = new DevExpress.XtraBars.BarButtonItem();
            this.btnHelp = new DevExpress.XtraBars.BarButtonItem();
            this.btnConnection = new DevExpress.XtraBars.BarButtonItem();
            this.btnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.btnProstor = new DevExpress.XtraBars.BarButtonItem();
            this.btnPorezi = new DevExpress.XtraBars.BarButtonItem();
            this.btnFinaCert = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.btnLic = new DevExpress.XtraBars.BarButtonItem();
            this.btnReg = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.clientPanel = new DevExpress.XtraEditors.PanelControl();
            this.gc = new DevExpress.XtraGrid.GridControl();
            this.gv = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.pnlStatus = new DevExpress.XtraEditors.PanelControl();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStatus)).BeginInit();
            this.pnlStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.ApplicationIcon = ((System.Drawing.Bitmap)(resources.GetObject("ribbon.ApplicationIcon")));
            // 
            // ribbon.ExpandCollapseItem
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.ExpandCollapseItem.Name = "";
            this.ribbon.Images = this.imageList1;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.btnInvoiceCreate,
            this.btnInvoiceStorno,
            this.btnSendInvoiceLatter,
            this.btnExport,
            this.btnSettings,
            this.btnHelp,
            this.btnConnection,
            this.btnEdit,
            this.btnProstor,
            this.btnPorezi,
            this.btnFinaCert,
            this.barButtonItem1,
            this.btnLic,
            this.btnReg});
            this.ribbon.LargeImages = this.imageList1;
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 39;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.SelectedPage = this.ribbonPage1;
            this.ribbon.Size = new System.Drawing.Size(1167, 145);
            this.ribbon.StatusBar = this.ribbonStatusBar;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ApproveReject_32x32.png");
            this.imageList1.Images.SetKeyName(1, "CancelApproval_32x32.png");
            this.imageList1.Images.SetKeyName(2, "Delete_black_32x32.png");
            this.imageList1.Images.SetKeyName(3, "Delete-PermissionHH.png");
            this.imageList1.Images.SetKeyName(4, "DiscardChanges.png");
            this.imageList1.Images.SetKeyName(5, "EditTask_32x32.png");
            this.imageList1.Images.SetKeyName(6, "Help.png");
            this.imageList1.Images.SetKeyName(7, "PrimaryKeyHS.png");
            this.imageList1.Images.SetKeyName(8, "Action_ResetPassword_32x32.png");
            // 
            // btnInvoiceCreate
            // 
            this.btnInvoiceCreate.Caption = "Novi račun";
            this.btnInvoiceCreate.Id = 1;
            this.btnInvoiceCreate.ImageIndex = 0;
            this.btnInvoiceCreate.ImageIndexDisabled = 3;
            this.btnInvoiceCreate.LargeGlyph = global::MelroVio.Properties.Resources.application_form_add;
            this.btnInvoiceCreate.LargeImageIndex = 3;
            this.btnInvoiceCreate.LargeImageIndexDisabled = 2;
            this.btnInvoiceCreate.LargeWidth = 80;
            this.btnInvoiceCreate.Name = "btnInvoiceCreate";
            this.btnInvoiceCreate.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnInvoiceCreate.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithoutText)));
            // 
            // btnInvoiceStorno
            // 
            this.btnInvoiceStorno.Caption = "Storniraj račun";
            this.btnInvoiceStorno.Id = 2;
            this.btnInvoiceStorno.LargeGlyph = global::MelroVio.Properties.Resources.application_form_delete;
            this.btnInvoiceStorno.LargeImageIndex = 0;
            this.btnInvoiceStorno.LargeImageIndexDisabled = 1;
            this.btnInvoiceStorno.LargeWidth = 80;
            this.btnInvoiceStorno.Name = "btnInvoiceStorno";
            this.btnInvoiceStorno.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // btnSendInvoiceLatter
            // 
            this.btnSendInvoiceLatter.Caption = "Pošalji račun naknadno";
            this.btnSendInvoiceLatter.Id = 6;
            this.btnSendInvoiceLatter.LargeGlyph = global::MelroVio.Properties.Resources.application_form_edit;
            this.btnSendInvoiceLatter.LargeWidth = 80;
            this.btnSendInvoiceLatter.Name = "btnSendInvoiceLatter";
            // 
            // btnExport
            // 
            this.btnExport.Caption = "Export podataka";
            this.btnExport.Id = 7;
            this.btnExport.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnExport.LargeGlyph")));
            this.btnExport.LargeWidth = 100;
            this.btnExport.Name = "btnExport";
            // 
            // btnSettings
            // 
            this.btnSettings.Caption = "Postavke";
            this.btnSettings.Id = 8;
            this.btnSettings.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnSettings.LargeGlyph")));
            this.btnSettings.LargeWidth = 90;
            this.btnSettings.Name = "btnSettings";
            // 
            // btnHelp
            // 
            this.btnHelp.Caption = "Pomoć";
            this.btnHelp.Id = 9;
            this.btnHelp.LargeGlyph = global::MelroVio.Properties.Resources.help;
            this.btnHelp.LargeWidth = 80;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.SmallWithTextWidth = 100;
            // 
            // btnConnection
            // 
            this.btnConnection.Caption = "Provjera veze";
            this.btnConnection.Id = 11;
            this.btnConnection.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("btnConnection.LargeGlyph")));
            this.btnConnection.LargeWidth = 80;
            this.btnConnection.Name = "btnConnection";
            // 
            // btnEdit
            // 
            this.btnEdit.Caption = "Prikaz računa";
            this.btnEdit.Id = 12;
            this.btnEdit.LargeGlyph = global::MelroVio.Properties.Resources.application_form_magnify;
            this.btnEdit.LargeWidth = 90;
            this.btnEdit.Name = "btnEdit";
            // 
            // btnProstor
            // 
            this.btnProstor.Caption = "Prijavi prostor";
            this.btnProstor.Id = 13;
            this.btnProstor.LargeGlyph = global::MelroVio.Properties.Resources.tabnavigator;
            this.btnProstor.LargeWidth = 80;
            this.btnProstor.Name = "btnProstor";
            this.btnProstor.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnProstor.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // btnPorezi
            // 
            this.btnPorezi.Caption = "Porezne stope";
            this.btnPorezi.Id = 15;
            this.btnPorezi.LargeGlyph = global::MelroVio.Properties.Resources.application_view_list;
            this.btnPorezi.Name = "btnPorezi";
            // 
            // btnFinaCert
            // 
            this.btnFinaCert.Caption = "FINA certifikati";
            this.btnFinaCert.Id = 16;
            this.btnFinaCert.ImageIndex = 7;
            this.btnFinaCert.LargeWidth = 80;
            this.btnFinaCert.Name = "btnFinaCert";
            this.btnFinaCert.SmallWithoutTextWidth = 100;
            this.btnFinaCert.SmallWithTextWidth = 100;
            this.btnFinaCert.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Licenca";
            this.barButtonItem1.Id = 35;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // btnLic
            // 
            this.btnLic.Caption = "Info";
            this.btnLic.Id = 36;
            this.btnLic.LargeGlyph = global::MelroVio.Properties.Resources.Action_Security_ChangePassword_32x32;
            this.btnLic.LargeImageIndex = 8;
            this.btnLic.LargeWidth = 90;
            this.btnLic.Name = "btnLic";
            this.btnLic.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // btnReg
            // 
            this.btnReg.Caption = "Registracija";
            this.btnReg.Id = 37;
            this.btnReg.LargeGlyph = global::MelroVio.Properties.Resources.Action_ResetPassword_32x32;
            this.btnReg.Name = "btnReg";
            this.btnReg.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2,
            this.ribbonPageGroup3,
            this.ribbonPageGroup5,
            this.ribbonPageGroup4,
            this.ribbonPageGroup6});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Fiskalizacija";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.btnInvoiceCreate);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnEdit);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnInvoiceStorno);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnSendInvoiceLatter);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Računi";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.btnExport);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Ispis / Export";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.btnProstor);
            this.ribbonPageGroup3.ItemLinks.Add(this.btnSettings);
            this.ribbonPageGroup3.ItemLinks.Add(this.btnPorezi);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Podešavanja i pomoć";
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.AllowTextClipping = false;
            this.ribbonPageGroup5.ItemLinks.Add(this.btnFinaCert);
            this.ribbonPageGroup5.ItemLinks.Add(this.btnHelp);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            this.ribbonPageGroup5.Text = "Pomoć";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.btnConnection);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.Text = "Veza";
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.ItemLinks.Add(this.btnLic);
            this.ribbonPageGroup6.ItemLinks.Add(this.btnReg);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            this.ribbonPageGroup6.Text = "Licenca";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 599);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(1167, 31);
            // 
            // clientPanel
            // 
            this.clientPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.clientPanel.Controls.Add(this.gc);
            this.clientPanel.Controls.Add(this.pnlStatus);
            this.clientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientPanel.Location = new System.Drawing.Point(0, 145);
            this.clientPanel.Name = "clientPanel";
            this.clientPanel.Size = new System.Drawing.Size(1167, 454);
            this.clientPanel.TabIndex = 2;
            // 
            // gc
            // 
            this.gc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc.Location = new System.Drawing.Point(0, 0);
            this.gc.MainView = this.gv;
            this.gc.MenuManager = this.ribbon;
            this.gc.Name = "gc";
            this.gc.Size = new System.Drawing.Size(1167, 433);
            this.gc.TabIndex = 0;
            this.gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv});
            // 
            // gv
            // 
            this.gv.GridControl = this.gc;
            this.gv.Name = "gv";
            // 
            // pnlStatus
            // 
            this.pnlStatus.Controls.Add(this.lblStatus);
            this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlStatus.Location = new System.Drawing.Point(0, 433);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(1167, 21);
            this.pnlStatus.TabIndex = 2;
            // 
            // lblStatus
            // 
            this.lblStatus.Appearance.BackColor = System.Drawing.Color.Red;
            this.lblStatus.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblStatus.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblStatus.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblStatus.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblStatus.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblStatus.Location = new System.Drawing.Point(2, 2);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(1163, 17);
            this.lblStatus.TabIndex = 2;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1167, 630);
            this.Controls.Add(this.clientPanel);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.ribbon);
            this.KeyPreview = true;
            this.Name = "Main";
            this.Ribbon = this.ribbon;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "Fennevex JIR - jednostavna fiskalizacija";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlStatus)).EndInit();
            this.pnlStatus.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        private DevExpress.XtraEditors.PanelControl clientPanel;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraBars.BarButtonItem btnInvoiceCreate;
        private DevExpress.XtraBars.BarButtonItem btnInvoiceStorno;
        private DevExpress.XtraGrid.GridControl gc;
        private DevExpress.XtraGrid.Views.Grid.GridView gv;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem btnSendInvoiceLatter;
        private DevExpress.XtraBars.BarButtonItem btnExport;
        private DevExpress.XtraBars.BarButtonItem btnSettings;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarButtonItem btnHelp;
        private DevExpress.XtraBars.BarButtonItem btnConnection;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.BarButtonItem btnEdit;
        private DevExpress.XtraBars.BarButtonItem btnProstor;
        private DevExpress.XtraBars.BarButtonItem btnPorezi;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.BarButtonItem btnFinaCert;
        public DevExpress.XtraEditors.PanelControl pnlStatus;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem btnLic;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.BarButtonItem btnReg;
    }
}
