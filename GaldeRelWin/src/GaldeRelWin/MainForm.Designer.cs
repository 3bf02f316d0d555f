namespace GaldeRelWin
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private PictureBox pictureBox1;
        private Sunny.UI.UIStyleManager StyleManager;
        private NotifyIcon notifyIcon1;
        private Sunny.UI.UIContextMenuStrip menuitems;
        private ToolStripMenuItem 显示ToolStripMenuItem;
        private ToolStripMenuItem 隐藏ToolStripMenuItem;
        private ToolStripMenuItem 主页ToolStripMenuItem;
        private ToolStripMenuItem 关于ToolStripMenuItem;
        private ToolStripMenuItem 退出ToolStripMenuItem;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            TreeNode treeNode = new TreeNode("首页");
            TreeNode treeNode2 = new TreeNode("订阅");
            TreeNode treeNode3 = new TreeNode("我的");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            StyleManager = new Sunny.UI.UIStyleManager(components);
            notifyIcon1 = new NotifyIcon(components);
            menuitems = new Sunny.UI.UIContextMenuStrip();
            显示ToolStripMenuItem = new ToolStripMenuItem();
            隐藏ToolStripMenuItem = new ToolStripMenuItem();
            主页ToolStripMenuItem = new ToolStripMenuItem();
            关于ToolStripMenuItem = new ToolStripMenuItem();
            pictureBox1 = new PictureBox();
            退出ToolStripMenuItem = new ToolStripMenuItem();
            Header.SuspendLayout();
            menuitems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // Aside
            // 
            Aside.LineColor = Color.Black;
            Aside.Location = new Point(0, 152);
            Aside.SelectedColor = Color.FromArgb(32, 43, 78);
            Aside.SelectedForeColor = Color.White;
            Aside.Size = new Size(250, 568);
            // 
            // Header
            // 
            Header.Controls.Add(pictureBox1);
            treeNode.ImageIndex = 1;
            treeNode.Name = "首页";
            treeNode.Text = "首页";
            treeNode2.Name = "订阅";
            treeNode2.Text = "订阅";
            treeNode3.Name = "我的";
            treeNode3.Text = "我的";
            Header.Nodes.AddRange(new TreeNode[] { treeNode, treeNode2, treeNode3 });
            Header.Size = new Size(1026, 117);
            Header.Style = Sunny.UI.UIStyle.Custom;
            Header.MenuItemClick += Header_MenuItemClick;
            // 
            // StyleManager
            // 
            StyleManager.DPIScale = true;
            // 
            // notifyIcon1
            // 
            notifyIcon1.ContextMenuStrip = menuitems;
            notifyIcon1.Icon = (Icon)resources.GetObject("notifyIcon1.Icon");
            notifyIcon1.Text = "海归Returnees";
            notifyIcon1.Visible = true;
            notifyIcon1.MouseDoubleClick += notifyIcon1_MouseDoubleClick;
            // 
            // menuitems
            // 
            menuitems.BackColor = Color.FromArgb(24, 34, 65);
            menuitems.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            menuitems.Items.AddRange(new ToolStripItem[] { 显示ToolStripMenuItem, 隐藏ToolStripMenuItem, 主页ToolStripMenuItem, 关于ToolStripMenuItem, 退出ToolStripMenuItem });
            menuitems.Name = "uiContextMenuStrip2";
            menuitems.Size = new Size(113, 134);
            menuitems.StyleCustomMode = true;
            menuitems.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // 显示ToolStripMenuItem
            // 
            显示ToolStripMenuItem.BackColor = Color.FromArgb(41, 51, 86);
            显示ToolStripMenuItem.ForeColor = Color.FromArgb(107, 134, 194);
            显示ToolStripMenuItem.Name = "显示ToolStripMenuItem";
            显示ToolStripMenuItem.Size = new Size(112, 26);
            显示ToolStripMenuItem.Text = "显示";
            显示ToolStripMenuItem.Click += tsmishow_Click;
            显示ToolStripMenuItem.MouseLeave += 显示ToolStripMenuItem_MouseLeave;
            显示ToolStripMenuItem.MouseHover += 显示ToolStripMenuItem_MouseHover;
            // 
            // 隐藏ToolStripMenuItem
            // 
            隐藏ToolStripMenuItem.BackColor = Color.FromArgb(41, 51, 86);
            隐藏ToolStripMenuItem.ForeColor = Color.FromArgb(107, 134, 194);
            隐藏ToolStripMenuItem.Name = "隐藏ToolStripMenuItem";
            隐藏ToolStripMenuItem.Size = new Size(112, 26);
            隐藏ToolStripMenuItem.Text = "隐藏";
            隐藏ToolStripMenuItem.Click += tsmihide_Click;
            隐藏ToolStripMenuItem.MouseLeave += 显示ToolStripMenuItem_MouseLeave;
            隐藏ToolStripMenuItem.MouseHover += 显示ToolStripMenuItem_MouseHover;
            // 
            // 主页ToolStripMenuItem
            // 
            主页ToolStripMenuItem.BackColor = Color.FromArgb(41, 51, 86);
            主页ToolStripMenuItem.ForeColor = Color.FromArgb(107, 134, 194);
            主页ToolStripMenuItem.Name = "主页ToolStripMenuItem";
            主页ToolStripMenuItem.Size = new Size(112, 26);
            主页ToolStripMenuItem.Text = "主页";
            主页ToolStripMenuItem.Click += 主页ToolStripMenuItem_Click;
            主页ToolStripMenuItem.MouseLeave += 显示ToolStripMenuItem_MouseLeave;
            主页ToolStripMenuItem.MouseHover += 显示ToolStripMenuItem_MouseHover;
            // 
            // 关于ToolStripMenuItem
            // 
            关于ToolStripMenuItem.BackColor = Color.FromArgb(41, 51, 86);
            关于ToolStripMenuItem.ForeColor = Color.FromArgb(107, 134, 194);
            关于ToolStripMenuItem.ImageAlign = ContentAlignment.MiddleLeft;
            关于ToolStripMenuItem.Name = "关于ToolStripMenuItem";
            关于ToolStripMenuItem.Size = new Size(112, 26);
            关于ToolStripMenuItem.Text = "关于";
            关于ToolStripMenuItem.Click += 关于ToolStripMenuItem_Click;
            关于ToolStripMenuItem.MouseLeave += 显示ToolStripMenuItem_MouseLeave;
            关于ToolStripMenuItem.MouseHover += 显示ToolStripMenuItem_MouseHover;
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.FromArgb(24, 34, 65);
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.Image = Properties.Resources.Banner001;
            pictureBox1.Location = new Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(1026, 117);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // 退出ToolStripMenuItem
            // 
            退出ToolStripMenuItem.BackColor = Color.FromArgb(41, 51, 86);
            退出ToolStripMenuItem.ForeColor = Color.FromArgb(107, 134, 194);
            退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            退出ToolStripMenuItem.Size = new Size(112, 26);
            退出ToolStripMenuItem.Text = "退出";
            退出ToolStripMenuItem.Click += tsmiexit_Click;
            退出ToolStripMenuItem.MouseLeave += 显示ToolStripMenuItem_MouseLeave;
            退出ToolStripMenuItem.MouseHover += 显示ToolStripMenuItem_MouseHover;
            // 
            // MainFrm
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(24, 34, 65);
            ClientSize = new Size(1026, 720);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "MainFrm";
            RectColor = Color.FromArgb(107, 134, 194);
            Style = Sunny.UI.UIStyle.Custom;
            Text = "海归";
            TitleColor = Color.FromArgb(24, 34, 65);
            Load += MainFrm_Load;
            SizeChanged += MainFrm_SizeChanged;
            Controls.SetChildIndex(Header, 0);
            Controls.SetChildIndex(Aside, 0);
            Header.ResumeLayout(false);
            Header.PerformLayout();
            menuitems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);

        }

        #endregion
    }
}
