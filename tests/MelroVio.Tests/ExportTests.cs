/*
 * A test that shows a two-row grid through the GarroVan Export form in text and xlsx formats. It
 * answers the save dialog by moving the file name into a fresh temp folder, then reads back the
 * one file written as tab-separated lines to check the title, the header, the rows and the page
 * footer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MelroVio.Utility;
using NPOI.XSSF.UserModel;
using Xunit;

namespace MelroVio.Tests
{
    public class ExportTests
    {
        public class Invoice
        {
            public string BrRac { get; set; }
            public string Kupac { get; set; }
        }

        /// <summary>
        /// Yields every descendant control, each child before its own children, so controls nested
        /// inside panels of a dialog are found too.
        /// </summary>
        private static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => All(x).Prepend(x));

        /// <summary>Runs the export dialog's Export button for one format; the save dialog gets a path in dir.</summary>
        private static string Export(string sufix, string dir)
        {
            var gc = new GridControl();
            var gv = new GridView();
            gc.MainView = gv;
            gc.DataSource = new[] { new Invoice { BrRac = "1/P1/1", Kupac = "Obrt Čakovec" }, new Invoice { BrRac = "2/P1/1", Kupac = "Đurđevac d.o.o." } }.ToList();
            // Renaming this caption makes the header check look for "Broj računa", while Kupac
            // keeps its property name as its caption.
            gv.Columns["BrRac"].Caption = "Broj računa";
            TestEnv.AnswerDialogs();
            // Only a dialog with a combo box whose text starts with "Export " is handled as the
            // save dialog: its file name is made a path in dir and Save is clicked, with any "&"
            // mnemonic ignored. Any other dialog returns from this handler untouched.
            TestEnv.OnDialog = f =>
            {
                var name = All(f).OfType<ComboBox>().FirstOrDefault(c => c.Text.StartsWith("Export "));
                if (name == null) return;
                name.Text = Path.Combine(dir, name.Text);
                All(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
            };
            using (var frm = new GarroVan.Forms.Export { gv = gv, Title = "Lista računa" })
            {
                frm.Show();
                var lb = TestEnv.Field<ListBoxControl>(frm, "lbCtrl");
                lb.SelectedItem = lb.Items.Cast<ExportItem>().First(i => i.Sufix == sufix);
                TestEnv.Click(frm, "btnExport_Click");
            }
            // Single fails the test if the export wrote no file or more than one.
            return Directory.GetFiles(dir).Single();
        }

        [Theory]
        [InlineData("txt")]
        [InlineData("xlsx")]
        public void ExportWritesTheListWithTitle(string sufix)
        {
            var dir = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Export(sufix, dir), text;
            if (sufix == "txt")
                text = File.ReadAllText(file);
            else
            {
                var sheet = new XSSFWorkbook(file).GetSheetAt(0);
                // Each sheet row becomes its cells' text joined by tabs, and rows are joined by
                // newlines, so the same Contains checks serve both formats.
                text = string.Join("\n", Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => string.Join("\t", sheet.GetRow(r).Cells.Select(c => c.StringCellValue))));
            }
            Assert.EndsWith("." + sufix, file);
            Assert.Contains("Pregled - Lista računa", text);
            Assert.Contains("Broj računa\tKupac", text);
            Assert.Contains("1/P1/1\tObrt Čakovec", text);
            Assert.Contains("2/P1/1\tĐurđevac d.o.o.", text);
            Assert.Contains("Page 1 of 1", text);
        }
    }
}
