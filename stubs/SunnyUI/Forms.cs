/* Stand-in for the Sunny.UI control library, which the package registry here does not serve:
 * the window types (UIForm, UIPage, UIEditForm), the message helpers and the short-lived tips.
 * Written from what the program's files call; tips and questions are also written to standard
 * output ("[tip] ...", "[ask] ...", "[message] ...") so that a run can be read. */
namespace Sunny.UI;

/// <summary>The look the program picks for a control; only stored.</summary>
public enum UIStyle { Custom }

/// <summary>A plain Form with the style properties the program sets and the tip and question helpers.</summary>
public class UIForm : Form
{
    public UIForm()
    {
        StartPosition = FormStartPosition.CenterScreen;
    }

    public UIStyle Style { get; set; }
    public Color RectColor { get; set; }
    public Color TitleColor { get; set; }
    public bool ShowTitle { get; set; } = true;
    public bool AllowShowTitle { get; set; } = true;
    public bool StyleCustomMode { get; set; }
    public Color ControlBoxFillHoverColor { get; set; }
    public Rectangle ZoomScaleRect { get; set; }

    private Form? owner;

    /// <summary>Mono's ShowDialog replaces the Owner set before it with the active window, so the Owner the program set is kept here.</summary>
    public new Form? Owner { get => owner; set => base.Owner = owner = value; }

    public void ShowSuccessTip(string text, int delay = 1000, bool floating = true) => UITip.Show(this, "success", text, delay, Color.FromArgb(40, 150, 80));
    public void ShowErrorTip(string text, int delay = 1000, bool floating = true) => UITip.Show(this, "error", text, delay, Color.FromArgb(200, 60, 60));
    public void ShowInfoTip(string text, int delay = 1000, bool floating = true) => UITip.Show(this, "info", text, delay, Color.FromArgb(60, 100, 170));
    public void ShowErrorNotifier(string text) => UITip.Show(this, "notifier error", text, 2000, Color.FromArgb(200, 60, 60));

    /// <summary>Asks a yes-or-no question in a modal box; true for yes.</summary>
    public bool ShowAskDialog(string message)
    {
        Console.WriteLine($"[ask] {message}");
        var owner = TopLevelControl is Form top && top.Visible ? top : null;
        bool yes = MessageBox.Show(owner, message, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        Console.WriteLine($"[ask] answer: {(yes ? "yes" : "no")}");
        return yes;
    }
}

/// <summary>
/// A page hosted in a UIHeaderAsideMainFrame: not top level, borderless, docked into its tab page.
/// While hosted, Load is raised only by the frame, each time the page is selected, and Deactivate
/// only when the page is left; a page that is not hosted raises them as a plain form does.
/// </summary>
public class UIPage : UIForm
{
    public UIPage()
    {
        TopLevel = false;
        FormBorderStyle = FormBorderStyle.None;
        Dock = DockStyle.Fill;
    }

    internal UIHeaderAsideMainFrame? Frame { get; set; }
    internal int PageIndex { get; set; }

    public new event EventHandler? Load;
    public new event EventHandler? Deactivate;

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        if (Frame == null) Load?.Invoke(this, e);
    }

    protected override void OnDeactivate(EventArgs e)
    {
        base.OnDeactivate(e);
        if (Frame == null) Deactivate?.Invoke(this, e);
    }

    internal void RaiseLoad() => Load?.Invoke(this, EventArgs.Empty);
    internal void RaiseDeactivate() => Deactivate?.Invoke(this, EventArgs.Empty);
}

/// <summary>A dialog with a bottom button panel holding OK and Cancel; the caller wires their clicks.</summary>
public class UIEditForm : UIForm
{
    protected UIPanel pnlBtm;
    protected UIButton btnOK;
    protected UIButton btnCancel;

    public UIEditForm()
    {
        pnlBtm = new UIPanel { Dock = DockStyle.Bottom, Height = 55 };
        btnOK = new UIButton { Text = "确定", Size = new Size(92, 35), Anchor = AnchorStyles.Top | AnchorStyles.Right };
        btnCancel = new UIButton { Text = "取消", Size = new Size(92, 35), Anchor = AnchorStyles.Top | AnchorStyles.Right };
        pnlBtm.Controls.Add(btnOK);
        pnlBtm.Controls.Add(btnCancel);
        pnlBtm.Resize += (s, e) =>
        {
            btnCancel.Location = new Point(pnlBtm.Width - btnCancel.Width - 15, 10);
            btnOK.Location = new Point(btnCancel.Left - btnOK.Width - 10, 10);
        };
        Controls.Add(pnlBtm);
        AcceptButton = btnOK;
    }
}

/// <summary>Modal message box.</summary>
public static class UIMessageBox
{
    public static void Show(string text, string title, UIStyle style)
    {
        Console.WriteLine($"[message] {title}: {text}");
        MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }
}

/// <summary>Shows a short-lived borderless window over the owner's window and closes it with a timer.</summary>
internal static class UITip
{
    internal static void Show(Control owner, string kind, string text, int delay, Color back)
    {
        Console.WriteLine($"[tip] {kind}: {text}");
        try
        {
            if (owner.IsHandleCreated && owner.InvokeRequired)
                owner.BeginInvoke(new Action(() => Open(owner, text, delay, back)));
            else
                Open(owner, text, delay, back);
        }
        catch (Exception ex)
        {
            Console.WriteLine($"[tip] could not show the tip window: {ex.Message}");
        }
    }

    private static void Open(Control owner, string text, int delay, Color back)
    {
        var tip = new TipWindow { BackColor = back };
        tip.Controls.Add(new Label
        {
            Text = text, AutoSize = true, ForeColor = Color.White, Padding = new Padding(14, 10, 14, 10),
            Font = owner.Font,
        });
        var top = owner.TopLevelControl as Form;
        var area = top != null && top.Visible ? top.Bounds : Screen.PrimaryScreen?.WorkingArea ?? new Rectangle(0, 0, 800, 600);
        var size = tip.GetPreferredSize(Size.Empty);
        tip.Location = new Point(area.Left + (area.Width - size.Width) / 2, area.Top + (area.Height - size.Height) / 2);
        var timer = new System.Windows.Forms.Timer { Interval = Math.Max(delay, 100) };
        // Disposed rather than closed: a modal dialog opened meanwhile disables the tip, and a
        // disabled window is not closed.
        timer.Tick += (s, e) => { timer.Dispose(); tip.Dispose(); };
        tip.Show();
        timer.Start();
    }

    private sealed class TipWindow : Form
    {
        public TipWindow()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }

        protected override bool ShowWithoutActivation => true;
    }
}
