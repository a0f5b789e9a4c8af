namespace GarroVan.Forms
{
    partial class Export
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbCtrl = new DevExpress.XtraEditors.ListBoxControl();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.printingSystem1 = new DevExpress.XtraPrinting.PrintingSystem(this.components);
            this.chkHeaderFooter = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printingSystem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHeaderFooter.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lbCtrl
            // 
            this.lbCtrl.Location = new System.Drawing.Point(12, 12);
            this.lbCtrl.Name = "lbCtrl";
            this.lbCtrl.Size = new System.Drawing.Size(231, 172);
            this.lbCtrl.TabIndex = 0;
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(14, 221);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(102, 28);
            this.btnExport.TabIndex = 1;
            this.btnExport.Text = "Export";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(146, 221);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(97, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Odustani";
            // 
            // chkHeaderFooter
            // 
            this.chkHeaderFooter.EditValue = true;
            this.chkHeaderFooter.Location = new System.Drawing.Point(12, 190);
            this.chkHeaderFooter.Name = "chkHeaderFooter";
            this.chkHeaderFooter.Properties.Caption = "Ispiši s naslovom, zaglavljem i podnožjem";
            this.chkHeaderFooter.Size = new System.Drawing.Size(231, 19);
            this.chkHeaderFooter.TabIndex = 3;
            // 
            // Export
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(255, 261);
            this.Controls.Add(this.chkHeaderFooter);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.lbCtrl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Export";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export ili ispis";
            this.Load += new System.EventHandler(this.Export_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lbCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printingSystem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkHeaderFooter.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.ListBoxControl lbCtrl;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraPrinting.PrintingSystem printingSystem1;
        private DevExpress.XtraEditors.CheckEdit chkHeaderFooter;
    }
}
