// Stand-in for the DSkin UI skin library: a grid list. It hosts a DataGridView (virtual mode)
// that shows the rows built from DataSource through the columns' DataPropertyName.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    public class DSkinGridListColumn
    {
        public string Name { get; set; } = "";
        public string Id { get; set; }
        public string DataPropertyName { get; set; }
        public int Width { get; set; } = 100;
        public bool Visible { get; set; } = true;
        public int ShowKind { get; set; }

        /// <summary>The header item; its Text is the header caption (Name when empty).</summary>
        public DuiBaseControl Item { get; } = new DuiBaseControl();

        internal string HeaderText => string.IsNullOrEmpty(Item.Text) ? Name : Item.Text;
    }

    public class DSkinGridListCell
    {
        internal DSkinGridListCell(object value, Control grid)
        {
            Value = value;
            CellControl = new DuiBaseControl { ForeColor = Color.Empty, HostControl = grid };
        }

        public object Value { get; set; }
        public string Text => Value == null || Value is DBNull ? "" : Value.ToString();

        /// <summary>The cell's look: ForeColor and ToolTip are shown by the grid.</summary>
        public DuiBaseControl CellControl { get; }
    }

    public class DSkinGridListCellCollection : DSkin.Common.Collection<DSkinGridListCell>
    {
        public List<DSkinGridListCell> InnerList => (List<DSkinGridListCell>)Items;
    }

    public class DSkinGridListRow
    {
        public DSkinGridListCellCollection Cells { get; } = new DSkinGridListCellCollection();
        public object Tag { get; set; }
    }

    public class DSkinGridListColumnCollection : DSkin.Common.Collection<DSkinGridListColumn>
    {
        internal Action Changed;

        protected override void InsertItem(int index, DSkinGridListColumn item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    /// <summary>Header look settings.</summary>
    public class GridListHeader : DuiBaseControl
    {
        public Color HeaderForeColor { get; set; }
        public Color HoverForeColor { get; set; }
        public Color HoverBackColor { get; set; }
        public Color PressForeColor { get; set; }
        public Color PressBackColor { get; set; }
    }

    public class GridListHeaderStyle
    {
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
    }

    public class GridListColumnHeader
    {
        public GridListHeaderStyle Style { get; } = new GridListHeaderStyle();
    }

    public class GridListInnerListBox
    {
        public DuiScrollBar InnerScrollBar { get; } = new DuiScrollBar();
    }

    public class DSkinGridList : Control, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        private readonly DataGridView grid = new DataGridView();
        private object dataSource;

        public DSkinGridList()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            grid.Dock = DockStyle.Fill;
            grid.VirtualMode = true;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoGenerateColumns = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.BackgroundColor = Color.White;
            grid.BorderStyle = BorderStyle.None;
            grid.CellValueNeeded += (s, e) => e.Value = Cell(e.RowIndex, e.ColumnIndex)?.Text;
            grid.CellFormatting += (s, e) =>
            {
                var c = Cell(e.RowIndex, e.ColumnIndex);
                if (c != null && c.CellControl.ForeColor != Color.Empty) e.CellStyle.ForeColor = c.CellControl.ForeColor;
            };
            grid.CellToolTipTextNeeded += (s, e) => e.ToolTipText = Cell(e.RowIndex, e.ColumnIndex)?.CellControl.ToolTip;
            grid.CellMouseClick += (s, e) => OnMouseClick(new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
            Controls.Add(grid);
            Columns.Changed = Rebuild;
        }

        public DSkinGridListColumnCollection Columns { get; } = new DSkinGridListColumnCollection();
        public List<DSkinGridListRow> Rows { get; } = new List<DSkinGridListRow>();

        /// <summary>A DataTable, DataView or any list of objects; each row takes the columns' DataPropertyName.</summary>
        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; Rebuild(); }
        }

        public void bindData(object data) => DataSource = data;
        public void SetDataSource<T>(IEnumerable<T> data) => DataSource = data;

        public DSkinGridListRow SelectedItem
        {
            get => grid.CurrentRow != null && grid.CurrentRow.Index < Rows.Count ? Rows[grid.CurrentRow.Index] : null;
            set { int i = Rows.IndexOf(value); if (i >= 0 && grid.Columns.Count > 0) grid.CurrentCell = grid[0, i]; else grid.ClearSelection(); }
        }

        public int PageSize { get; set; }

        public bool AllowUserToResizeColumns { get => grid.AllowUserToResizeColumns; set => grid.AllowUserToResizeColumns = value; }
        public bool AllowSorting { get; set; }
        public int RowHeight { get => grid.RowTemplate.Height; set => grid.RowTemplate.Height = value; }
        public int ColumnHeight { get; set; }
        public Font HeaderFont { get; set; }
        public Color HeaderForeColor { get; set; }
        public Color GridLineColor { get => grid.GridColor; set { if (value.A > 0) grid.GridColor = value; } }
        public GridLineShowModes GridLineShowMode { get; set; }
        public Color SingleItemsBackColor { get; set; }
        public Color DoubleItemsBackColor { get; set; }
        public Color HoverItemsBackColor { get; set; }
        public Color SelectedItemsBackColor { get; set; }
        public bool HasHorizontalScrollBar { get; set; }
        public bool EnablePage { get; set; }
        public bool EnabledOrder { get; set; }
        public Borders Borders { get; } = new Borders();
        public DSkinBrush ColumnHeaderBrush { get; set; }
        public DSkinBrush ColumnHeaderHoverBrush { get; set; }
        public DSkinBrush ColumnHeaderPressBrush { get; set; }
        public GridListHeader DisplayHeader { get; } = new GridListHeader();
        public GridListColumnHeader ColumnHeader { get; } = new GridListColumnHeader();
        public GridListColumnHeader Header => ColumnHeader;
        public Color Background { get; set; }
        public DuiBaseControl InnerDuiControl { get; } = new DuiBaseControl();
        public GridListInnerListBox InnerListBox { get; } = new GridListInnerListBox();
        public DuiScrollBar InnerScrollBar => InnerListBox.InnerScrollBar;
        public DuiScrollBar HScrollBar { get; } = new DuiScrollBar();
        public DuiScrollBar VScrollBar => InnerListBox.InnerScrollBar;
        public DuiButton FirstPageButton { get; } = new DuiButton();
        public DuiButton BackPageButton { get; } = new DuiButton();
        public DuiButton NextPageButton { get; } = new DuiButton();
        public DuiButton LastPageButton { get; } = new DuiButton();
        public DuiButton GoPageButton { get; } = new DuiButton();

        private DSkinGridListCell Cell(int row, int col)
        {
            if (row < 0 || row >= Rows.Count || col < 0) return null;
            var cells = Rows[row].Cells;
            return col < cells.Count ? cells[col] : null;
        }

        /// <summary>Builds the shown columns and the rows from DataSource.</summary>
        private void Rebuild()
        {
            grid.RowCount = 0;
            grid.Columns.Clear();
            foreach (var c in Columns)
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = c.Name, HeaderText = c.HeaderText, Width = Math.Max(c.Width, 2), Visible = c.Visible, SortMode = DataGridViewColumnSortMode.NotSortable });
            Rows.Clear();
            foreach (var item in Items(dataSource))
            {
                var row = new DSkinGridListRow { Tag = item };
                foreach (var c in Columns) row.Cells.Add(new DSkinGridListCell(ValueOf(item, c.DataPropertyName), grid));
                Rows.Add(row);
            }
            if (grid.Columns.Count > 0) grid.RowCount = Rows.Count;
            grid.Invalidate();
        }

        private static IEnumerable Items(object source)
        {
            if (source == null || source is string) return new object[0];
            if (source is DataTable t) return t.DefaultView;
            if (source is DataSet ds) return ds.Tables.Count > 0 ? (IEnumerable)ds.Tables[0].DefaultView : new object[0];
            return source as IEnumerable ?? new[] { source };
        }

        private static object ValueOf(object item, string member)
        {
            if (string.IsNullOrEmpty(member) || item == null) return null;
            if (item is DataRowView rv) return rv.Row.Table.Columns.Contains(member) ? rv[member] : null;
            if (item is DataRow dr) return dr.Table.Columns.Contains(member) ? dr[member] : null;
            if (item is IDictionary d) return d.Contains(member) ? d[member] : null;
            var p = TypeDescriptor.GetProperties(item).Find(member, true);
            if (p != null) return p.GetValue(item);
            var f = item.GetType().GetField(member);
            return f?.GetValue(item);
        }
    }
}
