/*
 * Lets the user send a grid view to the printer preview or export it to a chosen file format. On
 * load the list is filled with seven targets, the first (printer) is preselected and the two
 * button handlers are attached. Export builds a PrintableComponentLink over the grid's control,
 * optionally adds a centred report title plus page header and footer, then either shows a print
 * preview or asks for a file path and calls the matching PrintingSystem export. The caller must
 * set gv before Export is clicked, and Title feeds the report title.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using MelroVio.Data;
using MelroVio.Utility;

namespace GarroVan.Forms
{
    public partial class Export : XtraForm
    {
        /// <summary>
        /// Its GridControl becomes the printed component, so it must be assigned before the Export
        /// button is used.
        /// </summary>
        public GridView gv { get; set; }
        /// <summary>
        /// Shown after "Pregled - " in the report title, which is drawn only when the header/footer
        /// box is checked.
        /// </summary>
        public string Title { get; set; }
        public Export()
        {
            Title = "Izvještaj";
            InitializeComponent();
        }

  
        private void Export_Load(object sender, EventArgs e)
        {            
            lbCtrl.Items.Add(new ExportItem("Ispis na pisač", ExportType.ToPrinter, ""));
            lbCtrl.Items.Add(new ExportItem("Adobe PDF", ExportType.Pdf, "pdf"));
            lbCtrl.Items.Add(new ExportItem("Excel XLS", ExportType.Xls, "xls"));
            lbCtrl.Items.Add(new ExportItem("Excel XLSX", ExportType.Xlsx, "xlsx"));
            lbCtrl.Items.Add(new ExportItem("RTF", ExportType.Rtf, "rtf"));
            lbCtrl.Items.Add(new ExportItem("TXT", ExportType.Txt, "txt"));
            lbCtrl.Items.Add(new ExportItem("HTML", ExportType.Html, "html"));

            // Preselecting the printer entry means SelectedItem is already set when Export is
            // first pressed.
            lbCtrl.SelectedItem = lbCtrl.Items[0];

            // Handlers are attached here, not in the designer; Load runs once per form instance,
            // so each button gets a single handler.
            SetEvents();
        }

        private void SetEvents()
        {
            btnExport.Click += btnExport_Click;
            btnCancel.Click += btnCancel_Click;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportItem selItem = lbCtrl.SelectedItem as ExportItem;

            // A fresh PrintingSystem is created on each click, so no earlier document carries
            // over; the designer's printingSystem1 is not used here.
            PrintableComponentLink link = new PrintableComponentLink(new PrintingSystem());
            link.Component = gv.GridControl;
            link.PaperKind = PaperKind.A4;
            // Only PDF output is switched to landscape, matched case-insensitively on the suffix
            // text.
            if(selItem.Sufix.ToLower().Contains("pdf"))
            {
                link.Landscape = true;
            }

            string headerTxt = "[Page # of Pages #]";
            string footerTxt = "";
            string footerTxt2 = ""; 
            // When unchecked, the link keeps its default page header and footer and gets no report
            // title.
            if (chkHeaderFooter.Checked)
            {
                link.CreateReportHeaderArea += printableComponentLink1_CreateReportHeaderArea;
                PageHeaderFooter phf = link.PageHeaderFooter as PageHeaderFooter;
                phf.Footer.Content.Clear();
                // The three entries fill the left, centre and right columns; the bracketed
                // placeholder is replaced with page numbers when the document is built.
                phf.Footer.Content.AddRange(new string[] { headerTxt, footerTxt, footerTxt2 });
                phf.Footer.LineAlignment = BrickAlignment.Far;
                phf.Header.Content.Clear();
                // The timestamp is taken now, when the button is clicked, not when pages are
                // printed.
                phf.Header.Content.AddRange(new string[] { Db.AppNameHuman, "", DateTime.Now.ToString("ddd, dd.MM.yyyy HH:mm:ss") });
                phf.Header.LineAlignment = BrickAlignment.Far;
            }

            // The printer choice skips the save dialog; printing is done from the preview window.
            if(selItem.ExportType == ExportType.ToPrinter)
            {
                link.CreateDocument();
                link.ShowPreview();
                return;
            }


            
            SaveFileDialog file = new SaveFileDialog();
            file.RestoreDirectory = true;
            // Time uses hh with underscores, since colons are not allowed in Windows file names.
            file.FileName = "Export " + DateTime.Now.ToString("dd.MM.yyyy hh_mm_ss") + "." + selItem.Sufix;
            // Cancelling returns before any document is generated.
            if (file.ShowDialog() != DialogResult.OK)
                return;

            // The document is generated only after a path is confirmed, and the chosen export
            // writes from it.
            link.CreateDocument();
            switch (selItem.ExportType)
            {
                case ExportType.Pdf:
                    link.PrintingSystem.ExportToPdf(file.FileName);
                    break;
                case ExportType.Xls:
                    link.PrintingSystem.ExportToXls(file.FileName);
                    break;
                case ExportType.Xlsx:
                    link.PrintingSystem.ExportToXlsx(file.FileName);
                    break;
                case ExportType.Rtf:
                    link.PrintingSystem.ExportToRtf(file.FileName);
                    break;
                case ExportType.Txt:
                    link.PrintingSystem.ExportToText(file.FileName);
                    break;
                case ExportType.Html:
                    link.PrintingSystem.ExportToHtml(file.FileName);
                    break;
                default:
                    MessageBox.Show("Export u taj tip podatka nije podržan");
                    break;
            }

            // Opening goes through Other.Open with the saved path.
            if (MessageBox.Show("Otvoriti kreiranu datoteku?", "Pozor!", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                Other.Open(file.FileName);
            }
        }

        void printableComponentLink1_CreateReportHeaderArea(object sender, CreateAreaEventArgs e)
        {
            string reportHeader = "Pregled - " + Title;
            e.Graph.StringFormat = new BrickStringFormat(StringAlignment.Center);
            e.Graph.Font = new Font("Tahoma", 10, FontStyle.Bold);
            // The title is drawn in a 50-unit band spanning the full page width, centred by the
            // string format above.
            RectangleF rec = new RectangleF(0, 0, e.Graph.ClientPageSize.Width, 50);
            e.Graph.DrawString(reportHeader, Color.Black, rec, BorderSide.None);
        }

    }
}
