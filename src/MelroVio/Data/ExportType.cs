/*
 * Lists the export targets: Xls, Xlsx, Html, Pdf, Rtf, Txt, ToPrinter.
 */
namespace MelroVio.Data
{
    public enum ExportType
    {
        Xls,
        Xlsx,
        Html,
        Pdf,
        Rtf,
        Txt,
        ToPrinter
    }
}
