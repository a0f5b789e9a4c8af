// Stand-in for the DevExpress.XtraBars parts the program uses (bar manager with a tool bar,
// ribbon with pages, groups and item buttons, status bar), built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    /// <summary>A command; each place that shows it gets a button that raises ItemClick.</summary>
    public class BarItem : Component
    {
        private readonly List<Button> buttons = new List<Button>();
        private BarItemVisibility visibility;

        public string Caption { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int ImageIndexDisabled { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public int LargeImageIndexDisabled { get; set; } = -1;
        public Image LargeGlyph { get; set; }
        public int LargeWidth { get; set; }
        public int SmallWithTextWidth { get; set; }
        public int SmallWithoutTextWidth { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public event ItemClickEventHandler ItemClick;

        /// <summary>Never hides the item's buttons; a call from another thread is passed to the UI thread.</summary>
        public BarItemVisibility Visibility
        {
            get => visibility;
            set
            {
                // OnlyInCustomizing items stay visible here, unlike DevExpress, which shows them
                // only while the bars are customized; only Never hides a button.
                visibility = value;
                foreach (var b in buttons)
                {
                    Action show = () => b.Visible = value != BarItemVisibility.Never;
                    var host = b.Parent ?? b;
                    if (host.InvokeRequired) host.BeginInvoke(show); else show();
                }
            }
        }

        internal Button NewButton(Image image, ItemClickEventHandler also)
        {
            var b = new Button { Text = Caption, Image = image, Tag = this, FlatStyle = FlatStyle.Flat, Visible = visibility != BarItemVisibility.Never };
            b.FlatAppearance.BorderSize = 0;
            b.Click += (s, e) =>
            {
                var args = new ItemClickEventArgs(this);
                ItemClick?.Invoke(this, args);
                also?.Invoke(this, args);
            };
            buttons.Add(b);
            return b;
        }
    }

    public class BarButtonItem : BarItem { }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class OptionsBar
    {
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
        public OptionsBar OptionsBar { get; } = new OptionsBar();
        public string Text { get; set; }
    }

    public class BarDockControl : Panel { }

    /// <summary>On EndInit puts each bar's buttons in the form's dock control on the bar's side.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container) { container.Add(this); }

        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public Control Form { get; set; }
        public ImageList Images { get; set; }
        public Bar MainMenu { get; set; }
        public int MaxItemId { get; set; }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit()
        {
            // Bars and their links become buttons once, at EndInit. Unlike DevExpress, bars or
            // links added later never appear, and DockRow, DockCol, MainMenu and PaintStyle are
            // ignored.
            foreach (var bar in Bars)
            {
                var strip = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
                foreach (var link in bar.LinksPersistInfo)
                {
                    // Only ImageIndex is read; ImageIndexDisabled is ignored, whereas DevExpress
                    // would show that image for a disabled item.
                    var i = link.Item.ImageIndex;
                    var image = Images != null && i >= 0 && i < Images.Images.Count ? Images.Images[i] : null;
                    var b = link.Item.NewButton(image, null);
                    b.AutoSize = true;
                    b.TextImageRelation = TextImageRelation.ImageBeforeText;
                    b.Margin = new Padding(1);
                    strip.Controls.Add(b);
                }
                var side = bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : bar.DockStyle == BarDockStyle.Left ? DockStyle.Left
                    : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
                var dock = DockControls.FirstOrDefault(d => d.Dock == side);
                if (dock != null) dock.Controls.Add(strip);
                else { strip.Dock = side; strip.Height = 28; Form.Controls.Add(strip); }
            }
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }

    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }

    public class RibbonPage
    {
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class RibbonPageGroup
    {
        public List<BarItem> ItemLinks { get; } = new List<BarItem>();
        public string Name { get; set; }
        public string Text { get; set; }
        public bool AllowTextClipping { get; set; }
    }

    public class RibbonStatusBar : Panel
    {
        public RibbonStatusBar() { Dock = DockStyle.Bottom; Height = 24; }
        public RibbonControl Ribbon { get; set; }
    }

    /// <summary>
    /// Docked at the top: an application button and the selected page's name, under them the
    /// page's groups side by side, each a row of large item buttons over the group's caption.
    /// </summary>
    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly Button appButton = new Button { Text = "≡", Bounds = new Rectangle(2, 2, 40, 24) };
        private readonly Label pageLabel = new Label { Bounds = new Rectangle(48, 6, 300, 18) };
        private readonly List<(RibbonPageGroup group, Label caption, List<Button> buttons)> shown = new List<(RibbonPageGroup, Label, List<Button>)>();

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 145;
            pageLabel.Font = new Font(Font, FontStyle.Bold);
            appButton.Click += (s, e) => ApplicationButtonClick?.Invoke(this, EventArgs.Empty);
            Controls.Add(appButton);
            Controls.Add(pageLabel);
        }

        /// <summary>
        /// ApplicationButtonText is stored but never shown; the button shows a fixed glyph or the
        /// ApplicationIcon.
        /// </summary>
        public string ApplicationButtonText { get; set; }
        public Bitmap ApplicationIcon { get; set; }
        public BarItem ExpandCollapseItem { get; } = new BarButtonItem();
        public ImageList Images { get; set; }
        public ImageList LargeImages { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        public int MaxItemId { get; set; }
        public List<RibbonPage> Pages { get; } = new List<RibbonPage>();
        public RibbonPage SelectedPage { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public event EventHandler ApplicationButtonClick;
        public event ItemClickEventHandler ItemClick;

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit()
        {
            if (ApplicationIcon != null)
            {
                appButton.BackgroundImage = ApplicationIcon;
                appButton.BackgroundImageLayout = ImageLayout.Zoom;
            }
            // Only the selected page, or else the first, is built, with no page tabs, unlike
            // DevExpress, where the user switches pages; setting SelectedPage later changes
            // nothing on screen.
            var page = SelectedPage ?? Pages.FirstOrDefault();
            if (page == null) return;
            pageLabel.Text = page.Text;
            foreach (var g in page.Groups)
            {
                var caption = new Label { Text = g.Text, TextAlign = ContentAlignment.MiddleCenter, BackColor = SystemColors.ControlLight };
                // Ribbon buttons take only LargeGlyph. LargeImageIndex with LargeImages and
                // RibbonStyle are ignored, so every item is drawn large even where DevExpress
                // would draw a small one.
                var buttons = g.ItemLinks.Select(i => i.NewButton(i.LargeGlyph, (s, e) => ItemClick?.Invoke(this, e))).ToList();
                foreach (var b in buttons)
                {
                    b.TextImageRelation = TextImageRelation.ImageAboveText;
                    b.VisibleChanged += (s, e) => PerformLayout();
                    Controls.Add(b);
                }
                Controls.Add(caption);
                shown.Add((g, caption, buttons));
            }
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int x = 4, top = 30, h = Math.Max(40, Height - top - 24);
            foreach (var (group, caption, buttons) in shown)
            {
                int left = x;
                foreach (var b in buttons)
                {
                    var item = (BarItem)b.Tag;
                    if (item.Visibility == BarItemVisibility.Never) continue;
                    int w = item.LargeWidth > 0 ? item.LargeWidth : 80;
                    b.Bounds = new Rectangle(x, top, w, h);
                    x += w + 2;
                }
                x = Math.Max(x, left + TextRenderer.MeasureText(group.Text ?? "", caption.Font).Width + 8);
                caption.Bounds = new Rectangle(left, top + h + 2, x - left, 18);
                x += 8;
            }
        }
    }
}
