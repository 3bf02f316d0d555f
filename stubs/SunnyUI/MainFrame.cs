/* Stand-in for the Sunny.UI control library, which the package registry here does not serve:
 * the main window with a header menu on top, a side menu on the left and the pages in a tab
 * control. Written from what the program's MainForm and pages call. */
namespace Sunny.UI;

/// <summary>Raised by the header menu: the item's text, its position and the page index of its group.</summary>
public delegate void UIMenuItemClickEventHandler(string itemText, int menuIndex, int pageIndex);

/// <summary>
/// Main window: Header on top, Aside on the left and MainTabControl filling the rest. AddPage
/// puts a page into its own tab page under an index; selecting a page through the side menu (or
/// its tab) shows it and raises its Load each time, and raises Deactivate on the page left.
/// </summary>
public class UIHeaderAsideMainFrame : UIForm
{
    private readonly Dictionary<int, UIPage> pages = new Dictionary<int, UIPage>();
    private UIPage? current;
    private bool loaded, switching;

    public UIHeaderAsideMainFrame()
    {
        MainTabControl = new TabControl();
        Aside = new UIAsideMenu(this) { Width = 250 };
        Header = new UIHeaderMenu(this) { Height = 110 };
        MainTabControl.SelectedIndexChanged += (s, e) =>
        {
            if (loaded && !switching && MainTabControl.SelectedTab?.Tag is UIPage page && page != current)
                Aside.SelectPage(page.PageIndex);
        };
        Controls.Add(MainTabControl);
        Controls.Add(Aside);
        Controls.Add(Header);
    }

    public UIHeaderMenu Header { get; }
    public UIAsideMenu Aside { get; }
    public TabControl MainTabControl { get; }

    /// <summary>Adds the page under the given index, or under the next free index when none is given.</summary>
    public UIPage AddPage(UIPage page, int pageIndex = int.MinValue)
    {
        if (pageIndex == int.MinValue) pageIndex = pages.Count == 0 ? 1 : pages.Keys.Max() + 1;
        pages.Add(pageIndex, page);
        page.PageIndex = pageIndex;
        page.Frame = this;
        var tab = new TabPage(page.Text) { Tag = page };
        page.TextChanged += (s, e) => tab.Text = page.Text;
        tab.Controls.Add(page);
        switching = true;
        try { MainTabControl.TabPages.Add(tab); }
        finally { switching = false; }
        return page;
    }

    /// <summary>Shows the page under the index and raises its Load; false when there is none.</summary>
    internal bool ShowPage(int pageIndex)
    {
        if (!pages.TryGetValue(pageIndex, out var page)) return false;
        var previous = current;
        current = page;
        if (previous != null && previous != page) previous.RaiseDeactivate();
        switching = true;
        try { MainTabControl.SelectedTab = (TabPage)page.Parent!; }
        finally { switching = false; }
        page.Show();
        page.BringToFront();
        page.RaiseLoad();
        return true;
    }

    protected override void OnLoad(EventArgs e)
    {
        loaded = true;
        if (current == null && Aside.Nodes.Count > 0) Aside.SelectedNode = Aside.Nodes[0];
        base.OnLoad(e);
    }

    protected override void OnLayout(LayoutEventArgs levent)
    {
        base.OnLayout(levent);
        var r = ClientRectangle;
        Header.SetBounds(0, 0, r.Width, Header.Height);
        Aside.SetBounds(0, Header.Bottom, Aside.Width, Math.Max(0, r.Height - Header.Height));
        MainTabControl.SetBounds(Aside.Right, Header.Bottom, Math.Max(0, r.Width - Aside.Width), Math.Max(0, r.Height - Header.Height));
    }
}

/// <summary>
/// The header: a panel whose Nodes are drawn as menu items in a strip along its bottom edge.
/// Clicking item i, or setting SelectedIndex to i, raises MenuItemClick with the page index of the
/// i-th side-menu group; with no handler the frame's side menu selects that group itself.
/// </summary>
public class UIHeaderMenu : Panel
{
    private const int ItemWidth = 120;
    private readonly UIHeaderAsideMainFrame frame;
    private readonly TreeView store = new TreeView();
    private readonly Strip strip;
    private int selectedIndex;

    internal UIHeaderMenu(UIHeaderAsideMainFrame frame)
    {
        this.frame = frame;
        strip = new Strip(this) { Dock = DockStyle.Bottom, Height = 36 };
        Controls.Add(strip);
    }

    public TreeNodeCollection Nodes => store.Nodes;
    public UIStyle Style { get; set; }
    public event UIMenuItemClickEventHandler? MenuItemClick;

    public int SelectedIndex
    {
        get => selectedIndex;
        set
        {
            if (value < 0 || value >= Nodes.Count) return;
            selectedIndex = value;
            strip.Invalidate();
            int pageIndex = value < frame.Aside.Nodes.Count && frame.Aside.Nodes[value].Tag is int i ? i : -1;
            if (MenuItemClick != null) MenuItemClick(Nodes[value].Text, value, pageIndex);
            else frame.Aside.SelectPage(pageIndex);
        }
    }

    /// <summary>Marks the item without raising MenuItemClick (the side menu moved to another group).</summary>
    internal void Mark(int index)
    {
        selectedIndex = index;
        strip.Invalidate();
    }

    protected override void OnControlAdded(ControlEventArgs e)
    {
        base.OnControlAdded(e);
        // The strip is docked first (last in the collection), so a filling control leaves it room.
        if (e.Control != strip) strip.SendToBack();
    }

    private sealed class Strip : Control
    {
        private readonly UIHeaderMenu menu;

        public Strip(UIHeaderMenu menu)
        {
            this.menu = menu;
            DoubleBuffered = true;
            BackColor = Color.FromArgb(24, 34, 65);
            ForeColor = Color.FromArgb(107, 134, 194);
            Cursor = Cursors.Hand;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < menu.Nodes.Count; i++)
            {
                var r = new Rectangle(i * ItemWidth, 0, ItemWidth, Height);
                bool selected = i == menu.selectedIndex;
                if (selected) e.Graphics.FillRectangle(Color.FromArgb(41, 51, 86), r);
                TextRenderer.DrawText(e.Graphics, menu.Nodes[i].Text, Font, r, selected ? Color.White : ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int i = e.X / ItemWidth;
            if (i < menu.Nodes.Count) menu.SelectedIndex = i;
        }
    }
}

/// <summary>
/// The side menu: one group node per header item (CreateNode) with one child node per page
/// (CreateChildNode). Selecting a group selects its first child; selecting a child, also by
/// assigning SelectedNode again, shows that child's page.
/// </summary>
public class UIAsideMenu : TreeView
{
    private readonly UIHeaderAsideMainFrame frame;
    private bool assigning;

    internal UIAsideMenu(UIHeaderAsideMainFrame frame)
    {
        this.frame = frame;
        HideSelection = false;
        FullRowSelect = true;
        ItemHeight = 40;
        BackColor = Color.FromArgb(24, 34, 65);
        ForeColor = Color.White;
        BorderStyle = BorderStyle.None;
        DrawMode = TreeViewDrawMode.OwnerDrawText;
    }

    public Color SelectedColor { get; set; } = Color.FromArgb(41, 51, 86);
    public Color SelectedForeColor { get; set; } = Color.White;

    protected override void OnDrawNode(DrawTreeNodeEventArgs e)
    {
        if (e.Node == null || e.Bounds.IsEmpty) return;
        bool selected = (e.State & TreeNodeStates.Selected) != 0;
        var back = selected ? SelectedColor : e.Node.BackColor.IsEmpty ? BackColor : e.Node.BackColor;
        var fore = selected ? SelectedForeColor : e.Node.ForeColor.IsEmpty ? ForeColor : e.Node.ForeColor;
        e.Graphics.FillRectangle(back, new Rectangle(e.Bounds.X - 3, e.Bounds.Y - 1, Width - e.Bounds.X + 3, e.Bounds.Height + 1));
        TextRenderer.DrawText(e.Graphics, e.Node.Text, Font, e.Bounds.Location + new Size(2, (e.Bounds.Height - Font.Height) / 2), fore);
    }

    public TreeNode CreateNode(string text, int symbol, int symbolSize, int pageIndex)
    {
        var node = Nodes.Add(text);
        node.Tag = pageIndex;
        return node;
    }

    public TreeNode CreateChildNode(TreeNode parent, UIPage page)
    {
        var node = parent.Nodes.Add(page.Text);
        node.Tag = page.PageIndex;
        parent.Expand();
        return node;
    }

    /// <summary>Selects the node (group or page) registered under the page index.</summary>
    public void SelectPage(int pageIndex)
    {
        var node = Find(Nodes, pageIndex);
        if (node != null) SelectedNode = node;
    }

    public new TreeNode? SelectedNode
    {
        get => base.SelectedNode;
        set
        {
            assigning = true;
            try { base.SelectedNode = value; }
            finally { assigning = false; }
            if (value != null) Activate(value);
        }
    }

    protected override void OnAfterSelect(TreeViewEventArgs e)
    {
        base.OnAfterSelect(e);
        if (!assigning && e.Node != null) Activate(e.Node);
    }

    private void Activate(TreeNode node)
    {
        var group = node;
        while (group.Parent != null) group = group.Parent;
        frame.Header.Mark(group.Index);
        if (node.Tag is int index && frame.ShowPage(index)) return;
        if (node.Nodes.Count > 0)
        {
            node.Expand();
            SelectedNode = node.Nodes[0];
        }
    }

    private static TreeNode? Find(TreeNodeCollection nodes, int pageIndex)
    {
        foreach (TreeNode n in nodes)
        {
            if (n.Tag is int i && i == pageIndex) return n;
            var found = Find(n.Nodes, pageIndex);
            if (found != null) return found;
        }
        return null;
    }
}
