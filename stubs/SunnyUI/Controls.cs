/* Stand-in for the Sunny.UI control library, which the package registry here does not serve:
 * the controls the program's pages use, each derived from the closest System.Windows.Forms
 * control so that WinForms does the work. Properties that only style a control are stored;
 * fill colours are applied as BackColor. Written from what the program's files call and set. */
using System.Collections.ObjectModel;

namespace Sunny.UI;

public delegate void UIBoolValueChangedEventHandler(object sender, bool value);
public delegate void UIIntValueChangedEventHandler(object sender, int value);
public delegate void UIItemValueChangedEventHandler(object sender, int index, string text);

/// <summary>Which corners are rounded; only stored.</summary>
public enum UICornerRadiusSides { None }

public class UILabel : Label
{
    public UIStyle Style { get; set; }
    public bool StyleCustomMode { get; set; }
    public Rectangle ZoomScaleRect { get; set; }
}

public class UISymbolLabel : UILabel
{
    private int symbol;
    private Color symbolColor;

    public int Symbol { get => symbol; set { symbol = value; Invalidate(); } }
    public int SymbolSize { get; set; } = 24;
    public Color SymbolColor { get => symbolColor; set { symbolColor = value; Invalidate(); } }
    public int Radius { get; set; }

    /// <summary>Draws Symbol, a FontAwesome 4.7 code point, centred when there is no text, else in the left padding, as Sunny.UI does.</summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (Symbol <= 0 || Symbol > 0xFFFF) return;
        var bounds = string.IsNullOrEmpty(Text) ? ClientRectangle : new Rectangle(0, 0, Padding.Left, Height);
        using var font = new Font("FontAwesome", SymbolSize, GraphicsUnit.Pixel);
        TextRenderer.DrawText(e.Graphics, ((char)Symbol).ToString(), font, bounds, SymbolColor,
            TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
    }
}

public class UILinkLabel : LinkLabel
{
    public UIStyle Style { get; set; }
    public bool StyleCustomMode { get; set; }
    public Rectangle ZoomScaleRect { get; set; }
}

public class UIButton : Button
{
    public UIButton()
    {
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        FlatStyle = FlatStyle.Flat;
        BackColor = Color.FromArgb(80, 160, 255);
        ForeColor = Color.White;
    }

    public Color FillColor { get => BackColor; set => BackColor = value; }
    public Color FillColor2 { get; set; }
    public Color FillDisableColor { get; set; }
    public Color FillHoverColor { get; set; }
    public Color FillPressColor { get; set; }
    public Color FillSelectedColor { get; set; }
    public Color RectColor { get => FlatAppearance.BorderColor; set => FlatAppearance.BorderColor = value; }
    public Color RectDisableColor { get; set; }
    public Color RectHoverColor { get; set; }
    public Color RectPressColor { get; set; }
    public Color RectSelectedColor { get; set; }
    public int RectSize { get; set; }
    public ToolStripStatusLabelBorderSides RectSides { get; set; }
    public Color ForeDisableColor { get; set; }
    public Font? TipsFont { get; set; }
    public int Radius { get; set; }
    public UIStyle Style { get; set; }
    public bool StyleCustomMode { get; set; }
    public Rectangle ZoomScaleRect { get; set; }

    /// <summary>Paints as Sunny.UI paints its own buttons: the fill, the border and the text centred over the whole button (Mono's Button draws no text that doesn't fit its inner area).</summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        e.Graphics.Clear(BackColor.A == 255 || Parent == null ? BackColor : Parent.BackColor);
        using (var pen = new Pen(RectColor)) e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : Color.Gray,
            TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
    }
}

public class UISymbolButton : UIButton
{
    public int Symbol { get; set; }
    public Color SymbolColor { get; set; }
    public Color SymbolDisableColor { get; set; }
    public Color SymbolHoverColor { get; set; }
    public Color SymbolPressColor { get; set; }
    public Color SymbolSelectedColor { get; set; }
    public int CircleRectWidth { get; set; }
}

/// <summary>A panel that also draws its Text (aligned by TextAlignment) and the border sides in RectSides.</summary>
public class UIPanel : Panel
{
    private ToolStripStatusLabelBorderSides rectSides = ToolStripStatusLabelBorderSides.All;
    private ContentAlignment textAlignment = ContentAlignment.MiddleCenter;
    private Color rectColor = Color.FromArgb(80, 160, 255);

    public UIPanel()
    {
        SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
        DoubleBuffered = true;
    }

    [System.ComponentModel.Browsable(true)]
    public override string Text { get => base.Text; set { base.Text = value; Invalidate(); } }
    public Color FillColor { get => BackColor; set => BackColor = value; }
    public Color FillColor2 { get; set; }
    public Color RectColor { get => rectColor; set { rectColor = value; Invalidate(); } }
    public ToolStripStatusLabelBorderSides RectSides { get => rectSides; set { rectSides = value; Invalidate(); } }
    public ContentAlignment TextAlignment { get => textAlignment; set { textAlignment = value; Invalidate(); } }
    public int RectSize { get; set; } = 1;
    public int Radius { get; set; }
    public UIStyle Style { get; set; }
    public bool StyleCustomMode { get; set; }
    public Rectangle ZoomScaleRect { get; set; }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (!string.IsNullOrEmpty(Text))
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, Align.Flags(TextAlignment) | TextFormatFlags.WordBreak);
        Align.DrawSides(e.Graphics, ClientRectangle, RectSides, RectColor, Math.Max(1, RectSize));
    }
}

public class UIGroupBox : GroupBox
{
    public UIGroupBox() => SetStyle(ControlStyles.SupportsTransparentBackColor, true);
    public Color FillColor { get => BackColor; set => BackColor = value; }
    public Color FillColor2 { get; set; }
    public Color RectColor { get; set; }
    public ToolStripStatusLabelBorderSides RectSides { get; set; }
    public ContentAlignment TextAlignment { get; set; }
    public UIStyle Style { get; set; }
    public bool StyleCustomMode { get; set; }
    public Rectangle ZoomScaleRect { get; set; }
}

/// <summary>A flow panel: Add and Clear act on its own controls, and Panel is the panel itself.</summary>
public class UIFlowLayoutPanel : FlowLayoutPanel
{
    public UIFlowLayoutPanel() => SetStyle(ControlStyles.SupportsTransparentBackColor, true);
    public FlowLayoutPanel Panel => this;
    public void Add(Control control) => Controls.Add(control);
    public void Clear() => Controls.Clear();
    public Color FillColor { get => BackColor; set => BackColor = value; }
    public Color FillColor2 { get; set; }
    public Color RectColor { get; set; }
    public ToolStripStatusLabelBorderSides RectSides { get; set; }
    public Color ScrollBarColor { get; set; }
    public bool ShowText { get; set; }
    public ContentAlignment TextAlignment { get; set; }
    public int Radius { get; set; }
    public UICornerRadiusSides RadiusSides { get; set; }
    public bool ZoomScaleDisabled { get; set; }
    public UIStyle Style { get; set; }
    public bool StyleCustomMode { get; set; }
    public Rectangle ZoomScaleRect { get; set; }
}

/// <summary>A text box with an optional side button (ShowButton, ButtonClick); key and text events come from the inner box.</summary>
public class UITextBox : Panel
{
    private readonly TextBox box = new TextBox { BorderStyle = BorderStyle.None, Dock = DockStyle.Fill };
    private readonly Button button = new Button { Dock = DockStyle.Right, Width = 29, Visible = false, Text = "•", FlatStyle = FlatStyle.Flat, TabStop = false };
    private readonly Label watermark = new Label { Dock = DockStyle.Fill, ForeColor = Color.Gray, Visible = false };

    public UITextBox()
    {
        BorderStyle = BorderStyle.FixedSingle;
        Padding = new Padding(4);
        Controls.Add(box);
        Controls.Add(button);
        Controls.Add(watermark);
        watermark.BringToFront();
        watermark.Click += (s, e) => box.Focus();
        button.Click += (s, e) => ButtonClick?.Invoke(this, e);
        box.TextChanged += (s, e) => { ShowWatermark(); OnTextChanged(e); };
        box.KeyDown += (s, e) => OnKeyDown(e);
        box.KeyUp += (s, e) => OnKeyUp(e);
        box.KeyPress += (s, e) => OnKeyPress(e);
    }

    public event EventHandler? ButtonClick;

    [System.ComponentModel.Browsable(true)]
    public override string Text { get => box.Text; set => box.Text = value ?? ""; }
    public char PasswordChar { get => box.PasswordChar; set => box.PasswordChar = value; }
    public int MaxLength { get => box.MaxLength; set => box.MaxLength = value; }
    public bool ShowButton { get => button.Visible; set => button.Visible = value; }
    public int ButtonWidth { get => button.Width; set => button.Width = value; }
    public Color ButtonFillColor { get => button.BackColor; set => button.BackColor = value; }
    public Color ButtonFillHoverColor { get; set; }
    public Color ButtonFillPressColor { get; set; }
    public int ButtonSymbol { get; set; }
    public int ButtonSymbolSize { get; set; }
    public Color FillColor { get => box.BackColor; set { box.BackColor = value; BackColor = value; watermark.BackColor = value; } }
    public Color RectColor { get; set; }
    public Color ScrollBarColor { get; set; }
    public bool ShowText { get; set; }
    public int Symbol { get; set; }
    public Color SymbolColor { get; set; }
    public string Watermark { get => watermark.Text; set { watermark.Text = value; ShowWatermark(); } }
    public UIStyle Style { get; set; }
    public bool StyleCustomMode { get; set; }
    public Rectangle ZoomScaleRect { get; set; }

    public ContentAlignment TextAlignment
    {
        get => Align.ToContent(box.TextAlign);
        set => box.TextAlign = Align.ToHorizontal(value);
    }

    protected override void OnGotFocus(EventArgs e)
    {
        base.OnGotFocus(e);
        box.Focus();
    }

    /// <summary>The watermark, greyed, stands in the box while it is empty; a click on it goes to the box.</summary>
    private void ShowWatermark() => watermark.Visible = box.Text.Length == 0 && watermark.Text.Length > 0;
}

public class UIRichTextBox : RichTextBox
{
    public Color FillColor { get => BackColor; set => BackColor = value; }
    public Color RectColor { get; set; }
    public Color ScrollBarColor { get; set; }
    public ContentAlignment TextAlignment { get; set; }
    public bool ShowText { get; set; }
    public UIStyle Style { get; set; }
    public bool StyleCustomMode { get; set; }
    public Rectangle ZoomScaleRect { get; set; }
}

public class UICheckBox : CheckBox
{
    public event UIBoolValueChangedEventHandler? ValueChanged;
    public UIStyle Style { get; set; }
    public Rectangle ZoomScaleRect { get; set; }
    // Sunny.UI draws its box in this padding; only stored, so that WinForms' box is not pushed out of a small control.
    public new Padding Padding { get; set; }

    protected override void OnCheckedChanged(EventArgs e)
    {
        base.OnCheckedChanged(e);
        ValueChanged?.Invoke(this, Checked);
    }
}

public class UIRadioButton : RadioButton
{
    public event UIBoolValueChangedEventHandler? ValueChanged;
    public int GroupIndex { get; set; }
    public UIStyle Style { get; set; }
    public Rectangle ZoomScaleRect { get; set; }

    protected override void OnCheckedChanged(EventArgs e)
    {
        base.OnCheckedChanged(e);
        ValueChanged?.Invoke(this, Checked);
    }
}

/// <summary>A panel holding an up-down box for whole numbers; ValueChanged passes the new value.</summary>
public class UIIntegerUpDown : Panel
{
    private readonly NumericUpDown box = new NumericUpDown { Dock = DockStyle.Fill, Minimum = int.MinValue, Maximum = int.MaxValue, TextAlign = HorizontalAlignment.Center };

    public UIIntegerUpDown()
    {
        Controls.Add(box);
        box.ValueChanged += (s, e) => ValueChanged?.Invoke(this, Value);
    }

    public event UIIntValueChangedEventHandler? ValueChanged;
    public int Value { get => (int)box.Value; set => box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, value)); }
    public int Minimum { get => (int)box.Minimum; set => box.Minimum = value; }
    public Color FillColor { get => box.BackColor; set { box.BackColor = value; BackColor = value; } }
    public Color FillColor2 { get; set; }
    public Color RectColor { get; set; }
    public bool ShowText { get; set; }
    public ContentAlignment TextAlignment { get; set; }
    public UIStyle Style { get; set; }
    public bool StyleCustomMode { get; set; }
    public Rectangle ZoomScaleRect { get; set; }
}

/// <summary>
/// A group of radio buttons made from Items, laid out in ColumnCount columns of ItemSize cells
/// inside the padding. SelectedIndex is kept when the items are replaced; setting it to another
/// value, or clicking an item, raises ValueChanged.
/// </summary>
public class UIRadioButtonGroupEx : Panel
{
    private readonly List<RadioButton> buttons = new List<RadioButton>();
    private int selectedIndex = -1;
    private bool updating;

    public UIRadioButtonGroupEx()
    {
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        Items = new ItemCollection(this);
    }

    public event UIItemValueChangedEventHandler? ValueChanged;
    public ItemCollection Items { get; }
    public int ColumnCount { get; set; } = 1;
    public Size ItemSize { get; set; } = new Size(150, 35);
    public Color FillColor { get => BackColor; set => BackColor = value; }
    public Color FillColor2 { get; set; }
    public Color ForeDisableColor { get; set; }
    public Color RectColor { get; set; }
    public ContentAlignment TextAlignment { get; set; }
    public UIStyle Style { get; set; }
    public bool StyleCustomMode { get; set; }
    public Rectangle ZoomScaleRect { get; set; }

    public int SelectedIndex
    {
        get => selectedIndex < Items.Count ? selectedIndex : -1;
        set
        {
            if (value == selectedIndex) return;
            selectedIndex = value;
            Check();
            if (value >= 0 && value < Items.Count) ValueChanged?.Invoke(this, value, Items[value]?.ToString() ?? "");
        }
    }

    private void Check()
    {
        updating = true;
        for (int i = 0; i < buttons.Count; i++) buttons[i].Checked = i == selectedIndex;
        updating = false;
    }

    private void Rebuild()
    {
        foreach (var b in buttons) { Controls.Remove(b); b.Dispose(); }
        buttons.Clear();
        int columns = Math.Max(1, ColumnCount);
        // Tall enough for the text, however small the item size is.
        var size = new Size(ItemSize.Width, Math.Max(ItemSize.Height, Font.Height + 6));
        for (int i = 0; i < Items.Count; i++)
        {
            int index = i;
            var b = new RadioButton
            {
                Text = Items[i]?.ToString(), AutoCheck = false, Size = size,
                Location = new Point(Padding.Left + i % columns * size.Width, Padding.Top + i / columns * size.Height),
            };
            b.Click += (s, e) => { if (!updating) SelectedIndex = index; };
            buttons.Add(b);
            Controls.Add(b);
        }
        Check();
    }

    /// <summary>The item list; every change rebuilds the radio buttons.</summary>
    public sealed class ItemCollection : Collection<object>
    {
        private readonly UIRadioButtonGroupEx owner;
        private bool bulk;

        internal ItemCollection(UIRadioButtonGroupEx owner) => this.owner = owner;

        public void AddRange(IEnumerable<object> items)
        {
            bulk = true;
            try { foreach (var item in items) Add(item); }
            finally { bulk = false; }
            owner.Rebuild();
        }

        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); Changed(); }
        protected override void SetItem(int index, object item) { base.SetItem(index, item); Changed(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed(); }
        protected override void ClearItems() { base.ClearItems(); Changed(); }
        private void Changed() { if (!bulk) owner.Rebuild(); }
    }
}

/// <summary>A label whose text scrolls from right to left once Start is called.</summary>
public class UIScrollingText : Label
{
    private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
    private int offset;

    public UIScrollingText()
    {
        DoubleBuffered = true;
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        timer.Tick += (s, e) => Step();
    }

    public int Interval { get => timer.Interval; set => timer.Interval = Math.Max(1, value); }
    public Color FillColor { get => BackColor; set => BackColor = value; }
    public Color FillDisableColor { get; set; }
    public Color RectColor { get; set; }
    public UIStyle Style { get; set; }
    public Rectangle ZoomScaleRect { get; set; }
    public void Start() { offset = 0; timer.Start(); }

    private void Step()
    {
        int textWidth = TextRenderer.MeasureText(Text, Font).Width;
        offset += 5;
        if (offset > Width + textWidth) offset = 0;
        Invalidate();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        e.Graphics.Clear(BackColor);
        var r = new Rectangle(Width - offset, 0, TextRenderer.MeasureText(Text, Font).Width + 10, Height);
        TextRenderer.DrawText(e.Graphics, Text, Font, r, ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing) timer.Dispose();
        base.Dispose(disposing);
    }
}

/// <summary>A round badge showing its text (Icon = Text).</summary>
public class UIAvatar : Label
{
    public UIAvatar()
    {
        TextAlign = ContentAlignment.MiddleCenter;
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
    }

    public enum UIIcon { Text }

    public UIIcon Icon { get; set; }
    public Color FillColor { get => BackColor; set => BackColor = value; }
    public int Radius { get; set; }
    public UIStyle Style { get; set; }
    public bool StyleCustomMode { get; set; }
    public Rectangle ZoomScaleRect { get; set; }
}

/// <summary>A picture box showing its (possibly animated) image, zoomed.</summary>
public class UIGifAvatar : PictureBox
{
    public UIGifAvatar()
    {
        SizeMode = PictureBoxSizeMode.Zoom;
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
    }

    public bool Active { get; set; }
    public int AvatarSize { get; set; }
    public Color FillColor { get => BackColor; set => BackColor = value; }
    public Color RectColor { get; set; }
    public UIStyle Style { get; set; }
    public bool StyleCustomMode { get; set; }
    public Rectangle ZoomScaleRect { get; set; }
}

public class UIContextMenuStrip : ContextMenuStrip
{
    public bool StyleCustomMode { get; set; }
    public Rectangle ZoomScaleRect { get; set; }
}

/// <summary>Holds the style settings of a window; only stored.</summary>
public class UIStyleManager : System.ComponentModel.Component
{
    public UIStyleManager(System.ComponentModel.IContainer container) => container.Add(this);
    public bool DPIScale { get; set; }
}

internal static class Align
{
    internal static TextFormatFlags Flags(ContentAlignment a)
    {
        var f = TextFormatFlags.VerticalCenter;
        if (((int)a & 0x007) != 0) f = TextFormatFlags.Top;
        else if (((int)a & 0x700) != 0) f = TextFormatFlags.Bottom;
        if (((int)a & 0x111) != 0) return f | TextFormatFlags.Left;
        if (((int)a & 0x444) != 0) return f | TextFormatFlags.Right;
        return f | TextFormatFlags.HorizontalCenter;
    }

    internal static HorizontalAlignment ToHorizontal(ContentAlignment a) =>
        ((int)a & 0x111) != 0 ? HorizontalAlignment.Left : ((int)a & 0x444) != 0 ? HorizontalAlignment.Right : HorizontalAlignment.Center;

    internal static ContentAlignment ToContent(HorizontalAlignment h) =>
        h == HorizontalAlignment.Left ? ContentAlignment.MiddleLeft : h == HorizontalAlignment.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;

    internal static void DrawSides(Graphics g, Rectangle r, ToolStripStatusLabelBorderSides sides, Color color, int width)
    {
        if (sides == ToolStripStatusLabelBorderSides.None) return;
        using var pen = new Pen(color, width);
        int x2 = r.Right - 1, y2 = r.Bottom - 1;
        if ((sides & ToolStripStatusLabelBorderSides.Left) != 0) g.DrawLine(pen, r.Left, r.Top, r.Left, y2);
        if ((sides & ToolStripStatusLabelBorderSides.Top) != 0) g.DrawLine(pen, r.Left, r.Top, x2, r.Top);
        if ((sides & ToolStripStatusLabelBorderSides.Right) != 0) g.DrawLine(pen, x2, r.Top, x2, y2);
        if ((sides & ToolStripStatusLabelBorderSides.Bottom) != 0) g.DrawLine(pen, r.Left, y2, x2, y2);
    }
}
