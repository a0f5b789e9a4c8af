using MelroVio.Data;

namespace MelroVio.Utility
{
    /// <summary>One choice of the export dialog's list: the list shows its name.</summary>
    public class ExportItem
    {
        private readonly string name;

        public ExportItem(string name, ExportType type, string sufix)
        {
            this.name = name;
            ExportType = type;
            Sufix = sufix;
        }

        public ExportType ExportType { get; }
        public string Sufix { get; }

        public override string ToString() => name;
    }
}
