// Stand-in for DevExpress XtraPrinting, the part that GarroVan.Forms.Export uses: a link over a grid's
// visible columns and rows with a report title and page header/footer, a print preview, and exports
// to text, HTML and RTF (own writers), XLS/XLSX (NPOI) and PDF (PDFsharp).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace DevExpress.XtraPrinting
{
    public enum BorderSide { None }

    public enum BrickAlignment { None, Near, Center, Far }

    public class BrickStringFormat
    {
        public BrickStringFormat(StringAlignment alignment) { Alignment = alignment; }
        public StringAlignment Alignment { get; }
    }

    public class PageArea
    {
        public List<string> Content { get; } = new List<string>();
        public BrickAlignment LineAlignment { get; set; }
    }

    public class PageHeaderFooter
    {
        public PageArea Header { get; } = new PageArea();
        public PageArea Footer { get; } = new PageArea();
    }

    /// <summary>One text drawn on a page; positions in hundredths of an inch.</summary>
    class Brick
    {
        public string Text;
        public RectangleF Rect;
        public Font Font;
        public Color Color = Color.Black;
        public StringAlignment Align, LineAlign = StringAlignment.Center;
        public bool Box;
    }

    public class BrickGraphics
    {
        internal List<Brick> Bricks = new List<Brick>();
        public BrickStringFormat StringFormat { get; set; } = new BrickStringFormat(StringAlignment.Near);
        public Font Font { get; set; } = PrintingSystem.GridFont;
        public SizeF ClientPageSize { get; internal set; }

        public void DrawString(string text, Color color, RectangleF rect, BorderSide sides)
        {
            Bricks.Add(new Brick { Text = text, Color = color, Rect = rect, Font = Font, Align = StringFormat.Alignment });
        }
    }

    public class CreateAreaEventArgs : EventArgs
    {
        public BrickGraphics Graph { get; internal set; }
    }

    public delegate void CreateAreaEventHandler(object sender, CreateAreaEventArgs e);

    public class PrintableComponentLink
    {
        public PrintableComponentLink(PrintingSystem ps) { PrintingSystem = ps; }
        public PrintingSystem PrintingSystem { get; }
        public GridControl Component { get; set; }
        public PaperKind PaperKind { get; set; }
        public bool Landscape { get; set; }
        public PageHeaderFooter PageHeaderFooter { get; } = new PageHeaderFooter();
        public event CreateAreaEventHandler CreateReportHeaderArea;

        /// <summary>Takes the grid's visible columns (caption, width, alignment) and rows as display text and lays out the pages.</summary>
        public void CreateDocument()
        {
            var ps = PrintingSystem;
            var view = (GridView)Component.MainView;
            var cols = view.Columns.Cast<GridColumn>().Where(c => c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).ToList();
            ps.Captions = cols.Select(c => string.IsNullOrEmpty(c.Caption) ? c.FieldName : c.Caption).ToArray();
            ps.Widths = cols.Select(c => Math.Max(1, c.Width)).ToArray();
            ps.Aligns = cols.Select(c => c.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Far ? StringAlignment.Far
                : c.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Center ? StringAlignment.Center : StringAlignment.Near).ToArray();
            ps.Rows = Enumerable.Range(0, view.RowCount).Select(r => cols.Select(c => view.GetRowCellDisplayText(r, c) ?? "").ToArray()).ToList();
            ps.Header = PageHeaderFooter.Header;
            ps.Footer = PageHeaderFooter.Footer;
            // PaperKind is ignored, so pages are always A4 (827 by 1169 hundredths of an inch,
            // swapped for Landscape) with a fixed Margin. DevExpress lays pages out on the paper
            // kind set on the link.
            ps.PageSize = Landscape ? new Size(1169, 827) : new Size(827, 1169);
            var g = new BrickGraphics { ClientPageSize = new SizeF(ps.PageSize.Width - 2 * PrintingSystem.Margin, ps.PageSize.Height - 2 * PrintingSystem.Margin) };
            CreateReportHeaderArea?.Invoke(this, new CreateAreaEventArgs { Graph = g });
            ps.Title = g.Bricks;
            ps.Layout();
        }

        /// <summary>Shows the pages in a scrolling window with a button that prints them.</summary>
        public void ShowPreview()
        {
            var ps = PrintingSystem;
            var size = ps.PageSize;
            var panel = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.Gray };
            panel.AutoScrollMinSize = new Size(size.Width + 20, ps.Pages.Count * (size.Height + 10) + 10);
            panel.Paint += (s, e) =>
            {
                for (int i = 0; i < ps.Pages.Count; i++)
                {
                    e.Graphics.ResetTransform();
                    e.Graphics.TranslateTransform(10 + panel.AutoScrollPosition.X, 10 + i * (size.Height + 10) + panel.AutoScrollPosition.Y);
                    e.Graphics.FillRectangle(Brushes.White, 0, 0, size.Width, size.Height);
                    PrintingSystem.Draw(e.Graphics, ps.Pages[i]);
                }
            };
            panel.Scroll += (s, e) => panel.Invalidate();
            // The preview offers only printing, whereas the DevExpress preview window also has
            // zoom, page navigation and export commands.
            var print = new Button { Text = "Ispis...", Dock = DockStyle.Top };
            print.Click += (s, e) =>
            {
                var doc = new PrintDocument();
                doc.DefaultPageSettings.Landscape = Landscape;
                doc.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("A4", 827, 1169);
                int page = 0;
                doc.PrintPage += (o, pe) =>
                {
                    PrintingSystem.Draw(pe.Graphics, ps.Pages[page++]);
                    pe.HasMorePages = page < ps.Pages.Count;
                };
                if (new PrintDialog { Document = doc }.ShowDialog() == DialogResult.OK)
                    doc.Print();
            };
            var form = new Form { Text = "Pregled ispisa", Width = size.Width + 60, Height = 800 };
            form.Controls.Add(panel);
            form.Controls.Add(print);
            form.Show();
        }
    }

    public class PrintingSystem : Component, ISupportInitialize
    {
        internal const int Margin = 50, RowHeight = 18;
        internal static readonly Font GridFont = new Font("Tahoma", 8), BoldFont = new Font("Tahoma", 8, FontStyle.Bold);
        internal string[] Captions;
        internal List<string[]> Rows;
        internal PageArea Header, Footer;
        internal List<Brick> Title;
        internal Size PageSize { get; set; }
        internal int[] Widths;
        internal StringAlignment[] Aligns;
        internal List<List<Brick>> Pages;

        public PrintingSystem() { }
        public PrintingSystem(IContainer container) { container.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Only the "[Page # of Pages #]" placeholder is replaced. DevExpress also fills others,
        /// such as "[Page #]" and "[Date Printed]", which stay as literal text here.
        /// </summary>
        static string Fill(string s, int page, int pages) => s.Replace("[Page # of Pages #]", "Page " + page + " of " + pages);

        static string[] Fill(PageArea area) => area.Content.Select(s => Fill(s, 1, 1)).ToArray();

        internal void Layout()
        {
            float width = PageSize.Width - 2 * Margin, unit = width / Math.Max(1, Widths.Sum());
            float top = Margin + (Header.Content.Count > 0 ? 25 : 0), bottom = PageSize.Height - Margin - (Footer.Content.Count > 0 ? 25 : 0), y = 0;
            Pages = new List<List<Brick>>();
            List<Brick> page = null;
            Action<string[], Font, bool> addRow = (cells, font, data) =>
            {
                float x = Margin;
                for (int i = 0; i < cells.Length; i++)
                {
                    page.Add(new Brick { Text = cells[i], Font = font, Rect = new RectangleF(x, y, Widths[i] * unit, RowHeight), Box = true, Align = data ? Aligns[i] : StringAlignment.Near });
                    x += Widths[i] * unit;
                }
                y += RowHeight;
            };
            for (int r = 0; r < Rows.Count || page == null; r++)
            {
                if (page == null || y + RowHeight > bottom)
                {
                    page = new List<Brick>();
                    y = top;
                    if (Pages.Count == 0 && Title.Count > 0)
                    {
                        page.AddRange(Title.Select(b => new Brick { Text = b.Text, Font = b.Font, Color = b.Color, Align = b.Align, Rect = new RectangleF(b.Rect.X + Margin, b.Rect.Y + top, b.Rect.Width, b.Rect.Height) }));
                        y += Title.Max(b => b.Rect.Bottom);
                    }
                    Pages.Add(page);
                    addRow(Captions, BoldFont, false);
                }
                if (r < Rows.Count)
                    addRow(Rows[r], GridFont, true);
            }
            var align = new[] { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
            for (int p = 0; p < Pages.Count; p++)
                foreach (var band in new[] { Tuple.Create(Header, (float)Margin), Tuple.Create(Footer, bottom + 5) })
                    for (int i = 0; i < band.Item1.Content.Count && i < 3; i++)
                        Pages[p].Add(new Brick
                        {
                            Text = Fill(band.Item1.Content[i], p + 1, Pages.Count), Font = GridFont, Align = align[i],
                            LineAlign = band.Item1.LineAlignment == BrickAlignment.Far ? StringAlignment.Far : StringAlignment.Near,
                            Rect = new RectangleF(Margin, band.Item2, width, 20)
                        });
        }

        internal static void Draw(Graphics g, List<Brick> page)
        {
            foreach (var b in page)
            {
                if (b.Box)
                    g.DrawRectangle(Pens.Gray, b.Rect.X, b.Rect.Y, b.Rect.Width, b.Rect.Height);
                // a text wider than its cell keeps its start in view
                var align = g.MeasureString(b.Text, b.Font).Width > b.Rect.Width - 4 ? StringAlignment.Near : b.Align;
                var sf = new StringFormat(StringFormatFlags.NoWrap) { Alignment = align, LineAlignment = b.LineAlign, Trimming = StringTrimming.EllipsisCharacter };
                using (var brush = new SolidBrush(b.Color))
                    g.DrawString(b.Text, b.Font, brush, RectangleF.Inflate(b.Rect, -2, 0), sf);
            }
        }

        /// <summary>Header, title, captions, rows and footer as lines of cells, for the flowing formats.</summary>
        IEnumerable<string[]> Lines()
        {
            if (Header.Content.Count > 0) yield return Fill(Header);
            foreach (var b in Title) yield return new[] { b.Text };
            yield return Captions;
            foreach (var r in Rows) yield return r;
            if (Footer.Content.Count > 0) yield return Fill(Footer);
        }

        public void ExportToText(string path)
        {
            File.WriteAllLines(path, Lines().Select(l => string.Join("\t", l)), Encoding.UTF8);
        }

        public void ExportToHtml(string path)
        {
            Func<string, string> h = WebUtility.HtmlEncode;
            Func<PageArea, string> band = a => a.Content.Count == 0 ? "" : "<table width=\"100%\"><tr>"
                + string.Concat(Fill(a).Select((s, i) => "<td align=\"" + new[] { "left", "center", "right" }[Math.Min(i, 2)] + "\">" + h(s) + "</td>")) + "</tr></table>\n";
            var sb = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + h(string.Join(" ", Title.Select(b => b.Text))) + "</title></head>\n<body style=\"font-family:Tahoma;font-size:10pt\">\n");
            sb.Append(band(Header));
            foreach (var b in Title) sb.Append("<h3 align=\"center\">" + h(b.Text) + "</h3>\n");
            sb.Append("<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\">\n<tr>" + string.Concat(Captions.Select(c => "<th>" + h(c) + "</th>")) + "</tr>\n");
            foreach (var r in Rows) sb.Append("<tr>" + string.Concat(r.Select((c, i) => "<td align=\"" + new[] { "left", "center", "right" }[(int)Aligns[i]] + "\">" + h(c) + "</td>")) + "</tr>\n");
            sb.Append("</table>\n").Append(band(Footer)).Append("</body></html>\n");
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }

        public void ExportToRtf(string path)
        {
            Func<string, string> e = s => string.Concat(s.Select(c => c == '\\' || c == '{' || c == '}' ? "\\" + c : c > 127 ? "\\u" + (short)c + "?" : c.ToString()))
                .Replace("[Page # of Pages #]", "Page {\\field{\\*\\fldinst PAGE}} of {\\field{\\*\\fldinst NUMPAGES}}");
            int width = PageSize.Width * 144 / 10 - 2 * Margin * 144 / 10, sum = Math.Max(1, Widths.Sum());
            Func<string, PageArea, string> band = (kind, a) => a.Content.Count == 0 ? "" :
                "{\\" + kind + "\\pard\\tqc\\tx" + width / 2 + "\\tqr\\tx" + width + " " + string.Join("\\tab ", a.Content.Select(e)) + "\\par}\n";
            var sb = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Tahoma;}}\\fs16\n");
            sb.Append("\\paperw" + PageSize.Width * 144 / 10 + "\\paperh" + PageSize.Height * 144 / 10 + (PageSize.Width > PageSize.Height ? "\\landscape" : ""));
            sb.Append("\\margl720\\margr720\\margt720\\margb720\n").Append(band("header", Header)).Append(band("footer", Footer));
            foreach (var b in Title) sb.Append("\\pard\\qc\\b\\fs20 " + e(b.Text) + "\\b0\\fs16\\par\n");
            foreach (var row in new[] { Captions }.Concat(Rows))
            {
                sb.Append("\\trowd\\trgaph60");
                for (int i = 0, x = 0; i < row.Length; i++)
                    sb.Append("\\clbrdrt\\brdrs\\clbrdrl\\brdrs\\clbrdrb\\brdrs\\clbrdrr\\brdrs\\cellx" + (x += Widths[i] * width / sum));
                sb.Append("\n" + string.Concat(row.Select((c, i) => "\\pard\\intbl" + (row == Captions ? "\\b " : new[] { "\\ql ", "\\qc ", "\\qr " }[(int)Aligns[i]]) + e(c) + (row == Captions ? "\\b0" : "") + "\\cell")) + "\\row\n");
            }
            File.WriteAllText(path, sb.Append("\\pard\\par}\n").ToString(), Encoding.ASCII);
        }

        public void ExportToXls(string path) { ExportToExcel(new HSSFWorkbook(), path); }

        public void ExportToXlsx(string path) { ExportToExcel(new XSSFWorkbook(), path); }

        void ExportToExcel(IWorkbook wb, string path)
        {
            var sheet = wb.CreateSheet("Sheet1");
            var bold = wb.CreateCellStyle();
            var font = wb.CreateFont();
            font.IsBold = true;
            bold.SetFont(font);
            int n = 0;
            foreach (var line in Lines())
            {
                var row = sheet.CreateRow(n++);
                for (int i = 0; i < line.Length; i++)
                {
                    var cell = row.CreateCell(i);
                    cell.SetCellValue(line[i]);
                    if (line == Captions || line.Length == 1 && Title.Any(b => b.Text == line[0]))
                        cell.CellStyle = bold;
                }
            }
            for (int i = 0; i < Widths.Length; i++)
                sheet.SetColumnWidth(i, Math.Min(Widths[i] / 7 + 2, 100) * 256);
            using (var fs = File.Create(path))
                wb.Write(fs);
        }

        public void ExportToPdf(string path)
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new DejaVuFonts();
            var doc = new PdfDocument();
            var xa = new[] { XStringAlignment.Near, XStringAlignment.Center, XStringAlignment.Far };
            var xl = new[] { XLineAlignment.Near, XLineAlignment.Center, XLineAlignment.Far };
            foreach (var p in Pages)
            {
                var page = doc.AddPage();
                page.Width = XUnit.FromPoint(PageSize.Width * 0.72);
                page.Height = XUnit.FromPoint(PageSize.Height * 0.72);
                using (var g = XGraphics.FromPdfPage(page))
                {
                    g.ScaleTransform(0.72);
                    foreach (var b in p)
                    {
                        var r = new XRect(b.Rect.X, b.Rect.Y, b.Rect.Width, b.Rect.Height);
                        if (b.Box)
                            g.DrawRectangle(XPens.Gray, r);
                        g.Save();
                        g.IntersectClip(r);
                        // Every text is set in DejaVu Sans, bold or regular, whatever the brick's
                        // font family. DevExpress draws the PDF with the document's own fonts.
                        var f = new XFont("DejaVu Sans", b.Font.SizeInPoints / 0.72, b.Font.Bold ? XFontStyleEx.Bold : XFontStyleEx.Regular);
                        r.Inflate(-2, 0);
                        var align = g.MeasureString(b.Text, f).Width > r.Width ? XStringAlignment.Near : xa[(int)b.Align];
                        g.DrawString(b.Text, f, new XSolidBrush(XColor.FromArgb(b.Color.ToArgb())), r,
                            new XStringFormat { Alignment = align, LineAlignment = xl[(int)b.LineAlign] });
                        g.Restore();
                    }
                }
            }
            doc.Save(path);
        }

        /// <summary>PDFsharp finds no fonts by itself under Mono: embed Debian's DejaVu Sans.</summary>
        class DejaVuFonts : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string family, bool bold, bool italic) => new FontResolverInfo(bold ? "DejaVuSans-Bold" : "DejaVuSans");
            public byte[] GetFont(string face) => File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/" + face + ".ttf");
        }
    }
}
