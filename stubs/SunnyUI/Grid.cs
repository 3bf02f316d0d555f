/* Stand-in for the Sunny.UI control library, which the package registry here does not serve:
 * the data grid (a DataGridView with AddColumn and SelectedIndex) and the combo box that drops
 * down such a grid with a filter box. Written from what the program's files call and set. */
using System.Data;
using System.Text.RegularExpressions;

namespace Sunny.UI;

public delegate void UIObjectValueChangedEventHandler(object sender, object value);
public delegate void UISelectIndexChangeEventHandler(object sender, int index);

/// <summary>How the combo's text box behaves; DropDownList makes it read-only.</summary>
public enum UIDropDownStyle { DropDownList }

public class UIDataGridView : DataGridView
{
    public UIStyle Style { get; set; }
    public bool StyleCustomMode { get; set; }
    public Color RectColor { get; set; }
    public Color ScrollBarBackColor { get; set; }
    public Color ScrollBarColor { get; set; }
    public Color ScrollBarRectColor { get; set; }
    public Rectangle ZoomScaleRect { get; set; }
    public Color StripeEvenColor { get => RowsDefaultCellStyle.BackColor; set => RowsDefaultCellStyle.BackColor = value; }
    public Color StripeOddColor { get => AlternatingRowsDefaultCellStyle.BackColor; set => AlternatingRowsDefaultCellStyle.BackColor = value; }

    /// <summary>Adds a text column bound to dataPropertyName (also its Name); from then on columns are not generated.</summary>
    public DataGridViewColumn AddColumn(string columnName, string dataPropertyName, int fillWeight = 100,
        DataGridViewContentAlignment alignment = DataGridViewContentAlignment.MiddleCenter, bool readOnly = true)
    {
        AutoGenerateColumns = false;
        var column = new DataGridViewTextBoxColumn
        {
            HeaderText = columnName, Name = dataPropertyName, DataPropertyName = dataPropertyName,
            FillWeight = Math.Max(1, fillWeight), ReadOnly = readOnly,
        };
        column.DefaultCellStyle.Alignment = alignment;
        Columns.Add(column);
        return column;
    }

    /// <summary>Index of the selected (or current) row, -1 for none; setting selects that row.</summary>
    public int SelectedIndex
    {
        get => SelectedRows.Count > 0 ? SelectedRows[0].Index : CurrentCell?.RowIndex ?? -1;
        set
        {
            ClearSelection();
            if (value < 0 || value >= Rows.Count || !Rows[value].Visible)
            {
                if (value < 0 && CurrentCell != null) CurrentCell = null;
                return;
            }
            var row = Rows[value];
            var cell = row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
            if (cell != null) CurrentCell = cell;
            row.Selected = true;
        }
    }
}

/// <summary>
/// A combo box whose drop-down shows DataGridView (with a filter box over FilterColumnName when
/// ShowFilter). Double-clicking a row, or pressing Enter on it, picks it: SelectIndexChange gets
/// the row index, ValueChanged the row's bound item, and the drop-down closes.
/// </summary>
public class UIComboDataGridView : Panel
{
    private readonly TextBox box = new TextBox { BorderStyle = BorderStyle.None, Dock = DockStyle.Fill };
    private readonly Button dropButton = new Button { Dock = DockStyle.Right, Width = 28, Text = "▼", FlatStyle = FlatStyle.Flat, TabStop = false };
    private readonly TextBox filter = new TextBox { Dock = DockStyle.Top };
    private readonly DropDownWindow dropDown = new DropDownWindow();
    private UIDropDownStyle dropDownStyle;

    public UIComboDataGridView()
    {
        BorderStyle = BorderStyle.FixedSingle;
        Controls.Add(box);
        Controls.Add(dropButton);
        DataGridView = new UIDataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        dropDown.Controls.Add(DataGridView);
        dropDown.Controls.Add(filter);
        dropButton.Click += (s, e) => ShowDropDown();
        box.Click += (s, e) => { if (box.ReadOnly) ShowDropDown(); };
        box.TextChanged += (s, e) => OnTextChanged(e);
        filter.TextChanged += (s, e) => ApplyFilter(filter.Text);
        DataGridView.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Pick(e.RowIndex); };
        DataGridView.KeyDown += (s, e) =>
        {
            if (e.KeyCode == Keys.Enter && DataGridView.CurrentCell != null) { e.Handled = true; Pick(DataGridView.CurrentCell.RowIndex); }
            else if (e.KeyCode == Keys.Escape) dropDown.Hide();
        };
    }

    public event UIObjectValueChangedEventHandler? ValueChanged;
    public event UISelectIndexChangeEventHandler? SelectIndexChange;

    public UIDataGridView DataGridView { get; }
    public bool ShowFilter { get; set; }
    public string FilterColumnName { get; set; } = "";
    public Size ItemSize { get; set; } = new Size(300, 240);
    // Sunny.UI draws its drop-down arrow in this padding; only stored, so the button sits at the right edge and the text gets the rest.
    public new Padding Padding { get; set; }
    public UIDropDownStyle DropDownStyle { get => dropDownStyle; set { dropDownStyle = value; box.ReadOnly = value == UIDropDownStyle.DropDownList; } }

    [System.ComponentModel.Browsable(true)]
    public override string Text { get => box.Text; set => box.Text = value ?? ""; }
    public Color FillColor { get => box.BackColor; set { box.BackColor = value; BackColor = value; } }
    public Color RectColor { get; set; }
    public ContentAlignment TextAlignment { get => Align.ToContent(box.TextAlign); set => box.TextAlign = Align.ToHorizontal(value); }
    public string Watermark { get; set; } = "";
    public UIStyle Style { get; set; }
    public bool StyleCustomMode { get; set; }
    public Rectangle ZoomScaleRect { get; set; }

    private void ShowDropDown()
    {
        filter.Visible = ShowFilter;
        filter.Text = "";
        dropDown.Size = ItemSize;
        dropDown.Location = PointToScreen(new Point(0, Height));
        var owner = FindForm();
        if (owner != null && owner.TopLevel && !dropDown.Visible) dropDown.Show(owner);
        else dropDown.Show();
        (ShowFilter ? (Control)filter : DataGridView).Focus();
    }

    private void Pick(int rowIndex)
    {
        if (rowIndex < 0 || rowIndex >= DataGridView.Rows.Count) return;
        DataGridView.SelectedIndex = rowIndex;
        var row = DataGridView.Rows[rowIndex];
        SelectIndexChange?.Invoke(this, rowIndex);
        ValueChanged?.Invoke(this, row.DataBoundItem ?? row);
        dropDown.Hide();
    }

    /// <summary>Keeps the rows whose FilterColumnName cell contains the text.</summary>
    private void ApplyFilter(string text)
    {
        if (FilterColumnName.Length == 0) return;
        var view = DataGridView.DataSource is DataTable table ? table.DefaultView : DataGridView.DataSource as System.ComponentModel.IBindingListView;
        if (view != null)
        {
            string like = Regex.Replace(text.Replace("'", "''"), @"[\[\]\*%]", "[$0]");
            view.Filter = text.Length == 0 ? "" : $"CONVERT([{FilterColumnName}], 'System.String') LIKE '%{like}%'";
            return;
        }
        if (DataGridView.DataSource != null || !DataGridView.Columns.Contains(FilterColumnName)) return;
        DataGridView.CurrentCell = null;
        foreach (DataGridViewRow row in DataGridView.Rows)
            row.Visible = (row.Cells[FilterColumnName].Value?.ToString() ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing) dropDown.Dispose();
        base.Dispose(disposing);
    }

    private sealed class DropDownWindow : Form
    {
        public DropDownWindow()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            Hide();
        }
    }
}
