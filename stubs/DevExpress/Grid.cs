// Stand-in for the DevExpress.XtraGrid parts the program uses: a GridControl hosting a
// DataGridView in virtual mode, driven by a GridView that shows the DataSource's rows as
// columns by field name, with display formats, a filter row, cell styles and row events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        private BaseView mainView;
        private object dataSource;
        internal readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill, VirtualMode = true, ReadOnly = true, MultiSelect = false,
            AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, BackgroundColor = SystemColors.Window,
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing,
        };

        public GridControl() { Controls.Add(Grid); }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public object MenuManager { get; set; }

        public BaseView MainView
        {
            get => mainView;
            // Assigning MainView does not load a DataSource set earlier, because only a later
            // DataSource assignment fills a GridView. DevExpress binds a new main view to the
            // grid's current data source.
            set { mainView = value; value.GridControl = this; }
        }

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; (mainView as GridView)?.SetData(value); }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get => gridControl;
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                Attach(value.Grid);
            }
        }

        internal virtual void Attach(DataGridView grid) { }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
    }

    /// <summary>A field of the data rows; every setting is passed on to its DataGridView column.</summary>
    public class GridColumn
    {
        private string caption;
        internal int width = 75;
        private int minWidth = 20;
        private bool visible = true;
        private RepositoryItem columnEdit;
        internal GridView View;
        internal DataGridViewColumn Col;
        internal TextBox Filter;
        internal Type FieldType;

        public GridColumn()
        {
            AppearanceCell.Changed = AppearanceHeader.Changed = Sync;
        }

        public string FieldName { get; set; }
        public string Caption { get => caption ?? FieldName; set { caption = value; Sync(); } }
        /// <summary>As with the original's default auto width, the shown columns share out the grid's width in proportion to Width.</summary>
        public int Width { get => width; set { width = value; Sync(); } }
        public int MinWidth { get => minWidth; set { minWidth = value; Sync(); } }
        public bool Visible { get => visible; set { visible = value; Sync(); } }
        public RepositoryItem ColumnEdit { get => columnEdit; set { columnEdit = value; Sync(); } }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        /// <summary>Place among the shown columns, -1 when hidden.</summary>
        public int VisibleIndex => visible ? View.Columns.Where(c => c.Visible).ToList().IndexOf(this) : -1;

        /// <summary>The cell text: the ColumnEdit's display text, else the value in DisplayFormat.</summary>
        internal string DisplayText(object value)
        {
            if (columnEdit != null) return columnEdit.GetDisplayText(value);
            if (value is IFormattable f && !string.IsNullOrEmpty(DisplayFormat.FormatString))
                return f.ToString(DisplayFormat.FormatString, CultureInfo.CurrentCulture);
            return value?.ToString() ?? "";
        }

        internal void Sync()
        {
            if (Col == null) return;
            Col.HeaderText = caption ?? FieldName;
            Col.MinimumWidth = Math.Max(2, minWidth);
            Col.Visible = visible;
            var code = Type.GetTypeCode(Nullable.GetUnderlyingType(FieldType) ?? FieldType);
            Col.DefaultCellStyle.Alignment = (DataGridViewContentAlignment)AppearanceCell.TextOptions.ToContent(VertAlignment.Center,
                columnEdit == null && code >= TypeCode.SByte && code <= TypeCode.Decimal ? HorzAlignment.Far : HorzAlignment.Near);
            Col.HeaderCell.Style.Alignment = (DataGridViewContentAlignment)AppearanceHeader.TextOptions.ToContent(VertAlignment.Center);
            View.Refresh();
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        public GridColumn this[string fieldName] => Find(c => c.FieldName == fieldName);
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public bool InRow { get; internal set; }
        public int RowHandle { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public object CellValue { get; internal set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public Point Point { get; internal set; }
    }

    public class GridOptionsView
    {
        private readonly GridView view;
        private bool filterRow, indicator = true;

        internal GridOptionsView(GridView view) { this.view = view; }

        /// <summary>
        /// This is stored only, so no group panel is ever drawn. DevExpress shows one above the
        /// column headers while this is true, which is its default.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowAutoFilterRow { get => filterRow; set { filterRow = value; view.SyncAll(); } }
        public bool ShowIndicator { get => indicator; set { indicator = value; view.SyncAll(); } }
    }

    public class GridOptionsBehavior
    {
        /// <summary>
        /// This is stored only, like OptionsColumn.AllowEdit, and the underlying DataGridView is
        /// always read-only. DevExpress lets the user edit cells unless these are false.
        /// </summary>
        public bool Editable { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    /// <summary>
    /// Row handles index the rows left after the filter row's texts (case-insensitive "contains"
    /// on each column's display text).
    /// </summary>
    public class GridView : BaseView
    {
        internal const int RowHeight = 22;
        private DataGridView grid;
        private PropertyDescriptorCollection fields;
        private List<object> all = new List<object>(), rows = new List<object>();

        public GridView() { OptionsView = new GridOptionsView(this); }

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridOptionsView OptionsView { get; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public int RowCount => rows.Count;
        public event RowCellStyleEventHandler RowCellStyle;
        public event EventHandler DoubleClick;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public int FocusedRowHandle
        {
            // With no rows this gives -1, whereas DevExpress gives GridControl.InvalidRowHandle
            // when no row is focused.
            get => grid == null || rows.Count == 0 ? -1 : grid.CurrentCellAddress.Y;
            set
            {
                var col = Columns.FirstOrDefault(c => c.Visible);
                if (value >= 0 && value < rows.Count && col != null) grid.CurrentCell = grid.Rows[value].Cells[col.Col.Index];
            }
        }

        public object GetRowCellValue(int rowHandle, string fieldName) =>
            rowHandle >= 0 && rowHandle < rows.Count ? fields.Find(fieldName, false)?.GetValue(rows[rowHandle]) : null;

        public object GetFocusedRowCellValue(string fieldName) => GetRowCellValue(FocusedRowHandle, fieldName);

        public string GetRowCellDisplayText(int rowHandle, GridColumn column) =>
            column.DisplayText(GetRowCellValue(rowHandle, column.FieldName));

        public GridHitInfo CalcHitInfo(Point point)
        {
            var hit = grid.HitTest(point.X - grid.Left, point.Y - grid.Top);
            bool inRow = hit.RowIndex >= 0 && (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader);
            return new GridHitInfo { InRow = inRow, RowHandle = inRow ? hit.RowIndex : -1 };
        }

        internal override void Attach(DataGridView grid)
        {
            this.grid = grid;
            grid.CellValueNeeded += (s, e) => e.Value = GetRowCellDisplayText(e.RowIndex, (GridColumn)grid.Columns[e.ColumnIndex].Tag);
            grid.CellFormatting += OnCellFormatting;
            grid.CellPainting += OnHeaderPainting;
            // This is raised only for double-clicks on rows, since a RowIndex of -1 is the header
            // row. DevExpress raises DoubleClick for a double-click anywhere in the view.
            grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) DoubleClick?.Invoke(this, EventArgs.Empty); };
            grid.MouseUp += (s, e) =>
            {
                if (e.Button == MouseButtons.Right)
                    PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs { Point = new Point(e.X + grid.Left, e.Y + grid.Top) });
            };
            grid.ColumnWidthChanged += (s, e) =>
            {
                if (Control.MouseButtons == MouseButtons.Left) ((GridColumn)e.Column.Tag).width = e.Column.Width;
                LayoutFilter();
            };
            grid.Scroll += (s, e) => LayoutFilter();
            grid.Resize += (s, e) => FitColumns();
        }

        /// <summary>Takes the rows of the list; a column is made for each public property not yet shown.</summary>
        internal void SetData(object dataSource)
        {
            fields = ListBindingHelper.GetListItemProperties(dataSource);
            all = dataSource is IEnumerable e ? e.Cast<object>().ToList() : new List<object>();
            foreach (PropertyDescriptor p in fields)
            {
                // Every property without a matching column gets one, even when Columns already
                // held some. DevExpress creates columns automatically only when the view has none.
                if (Columns[p.Name] != null) continue;
                var c = new GridColumn { FieldName = p.Name, FieldType = p.PropertyType, View = this };
                // Columns cannot be sorted by clicking their headers here, unlike DevExpress,
                // where a header click sorts by that column by default.
                c.Col = new DataGridViewTextBoxColumn { Tag = c, SortMode = DataGridViewColumnSortMode.NotSortable };
                c.Filter = new TextBox { Visible = false };
                c.Filter.TextChanged += (s, ev) => ApplyFilter();
                grid.Columns.Add(c.Col);
                grid.Controls.Add(c.Filter);
                Columns.Add(c);
                c.Sync();
            }
            ApplyFilter();
        }

        private void ApplyFilter()
        {
            var filters = Columns.Where(c => OptionsView.ShowAutoFilterRow && c.Visible && c.Filter.Text != "").ToList();
            rows = all.Where(r => filters.All(c =>
                c.DisplayText(fields.Find(c.FieldName, false).GetValue(r)).IndexOf(c.Filter.Text, StringComparison.CurrentCultureIgnoreCase) >= 0)).ToList();
            grid.RowCount = 0;
            if (grid.ColumnCount > 0) grid.RowCount = rows.Count;
            FocusedRowHandle = 0;
            Refresh();
        }

        internal void SyncAll()
        {
            if (grid == null) return;
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            grid.ColumnHeadersHeight = OptionsView.ShowAutoFilterRow ? 2 * RowHeight : RowHeight;
            foreach (var c in Columns) c.Sync();
            ApplyFilter();
        }

        internal void Refresh()
        {
            FitColumns();
            grid.Invalidate();
        }

        /// <summary>Sets the shown columns' widths to fill the grid; a column the user resizes keeps its new width as its share.</summary>
        private void FitColumns()
        {
            var shown = Columns.Where(c => c.Visible).ToList();
            int avail = grid.ClientSize.Width - (grid.RowHeadersVisible ? grid.RowHeadersWidth : 0) - 2
                - (grid.Controls.OfType<VScrollBar>().Any(v => v.Visible) ? SystemInformation.VerticalScrollBarWidth : 0);
            int total = Math.Max(1, shown.Sum(c => c.Width));
            foreach (var c in shown) c.Col.Width = Math.Max(c.MinWidth, avail * c.Width / total);
            LayoutFilter();
        }

        /// <summary>The filter row's text boxes sit in the lower half of the column headers.</summary>
        private void LayoutFilter()
        {
            int x = (grid.RowHeadersVisible ? grid.RowHeadersWidth : 0) - grid.HorizontalScrollingOffset + 1;
            foreach (var c in Columns)
            {
                c.Filter.Visible = OptionsView.ShowAutoFilterRow && c.Visible;
                if (!c.Filter.Visible) continue;
                c.Filter.Bounds = new Rectangle(x, RowHeight, c.Col.Width - 1, RowHeight - 1);
                x += c.Col.Width;
            }
        }

        /// <summary>With the filter row the header's caption is drawn in the upper half, above the filter boxes.</summary>
        private void OnHeaderPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1 || e.ColumnIndex < 0 || !OptionsView.ShowAutoFilterRow) return;
            e.PaintBackground(e.CellBounds, false);
            var top = new Rectangle(e.CellBounds.X + 2, e.CellBounds.Y, e.CellBounds.Width - 4, RowHeight);
            var h = ((GridColumn)grid.Columns[e.ColumnIndex].Tag).AppearanceHeader.TextOptions.HAlignment;
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
                | (h == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : h == HorzAlignment.Far ? TextFormatFlags.Right : 0);
            TextRenderer.DrawText(e.Graphics, (string)e.FormattedValue, e.CellStyle.Font, top, e.CellStyle.ForeColor, flags);
            e.Handled = true;
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (RowCellStyle == null || e.RowIndex < 0) return;
            var col = (GridColumn)grid.Columns[e.ColumnIndex].Tag;
            var args = new RowCellStyleEventArgs { RowHandle = e.RowIndex, Column = col, CellValue = GetRowCellValue(e.RowIndex, col.FieldName) };
            RowCellStyle(this, args);
            // Only ForeColor and BackColor from the handler's Appearance are used. The font and
            // the other appearance settings that DevExpress applies to the cell are ignored.
            if (!args.Appearance.ForeColor.IsEmpty) e.CellStyle.ForeColor = args.Appearance.ForeColor;
            if (!args.Appearance.BackColor.IsEmpty) e.CellStyle.BackColor = args.Appearance.BackColor;
        }
    }
}
