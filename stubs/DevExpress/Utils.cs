// Stand-in for the DevExpress.Utils and DevExpress.LookAndFeel parts the program uses
// (appearance objects, alignments, display formats, skin name), built on System.Drawing.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>
    /// Appearance settings that report each change through Changed; ToContent maps alignments to a
    /// ContentAlignment bit (Bottom, Far: 1 &lt;&lt; 10, BottomRight). Setting BackColor, ForeColor
    /// or Font here leaves the Use options false, unlike DevExpress, which turns them on.
    /// </summary>
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum FormatType { None, Numeric, DateTime, Custom }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    /// <summary>Colours, font and alignment; every change calls Changed so the owner can apply it.</summary>
    public class AppearanceObject
    {
        private Color backColor, foreColor;
        private Font font;
        internal Action Changed;

        public AppearanceObject()
        {
            TextOptions = new TextOptions(this);
            Options = new AppearanceOptions();
        }

        public TextOptions TextOptions { get; }
        public AppearanceOptions Options { get; }
        public Color BackColor { get => backColor; set { backColor = value; OnChanged(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; OnChanged(); } }
        public Font Font { get => font; set { font = value; OnChanged(); } }

        internal void OnChanged() => Changed?.Invoke();
    }

    public class TextOptions
    {
        private readonly AppearanceObject owner;
        private HorzAlignment h;
        private VertAlignment v;

        internal TextOptions(AppearanceObject owner) { this.owner = owner; }

        public HorzAlignment HAlignment { get => h; set { h = value; owner.OnChanged(); } }
        public VertAlignment VAlignment { get => v; set { v = value; owner.OnChanged(); } }

        internal ContentAlignment ToContent(VertAlignment vDefault, HorzAlignment hDefault = HorzAlignment.Near)
        {
            var vert = v == VertAlignment.Default ? vDefault : v;
            var horz = h == HorzAlignment.Default ? hDefault : h;
            int row = vert == VertAlignment.Bottom ? 2 : vert == VertAlignment.Center ? 1 : 0;
            int col = horz == HorzAlignment.Far ? 2 : horz == HorzAlignment.Center ? 1 : 0;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
    }
}
