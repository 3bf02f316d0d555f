namespace GaldeRelWin.Pages.User
{
    partial class PromotionPlan
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBox1;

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
            uiPanel1 = new Sunny.UI.UIPanel();
            panelplan = new Sunny.UI.UIPanel();
            uiLabel4 = new Sunny.UI.UILabel();
            btncopy = new Sunny.UI.UIButton();
            linkplan = new Sunny.UI.UILinkLabel();
            uiLabel3 = new Sunny.UI.UILabel();
            uiLabel2 = new Sunny.UI.UILabel();
            uiLabel1 = new Sunny.UI.UILabel();
            pictureBox1 = new PictureBox();
            groupreward = new Sunny.UI.UIGroupBox();
            flypanel = new Sunny.UI.UIFlowLayoutPanel();
            uiPanel1.SuspendLayout();
            panelplan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            groupreward.SuspendLayout();
            SuspendLayout();
            // 
            // uiPanel1
            // 
            uiPanel1.Controls.Add(panelplan);
            uiPanel1.Controls.Add(uiLabel2);
            uiPanel1.Controls.Add(uiLabel1);
            uiPanel1.Controls.Add(pictureBox1);
            uiPanel1.Dock = DockStyle.Top;
            uiPanel1.FillColor = Color.FromArgb(24, 34, 65);
            uiPanel1.FillColor2 = Color.FromArgb(24, 34, 65);
            uiPanel1.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiPanel1.ForeColor = Color.White;
            uiPanel1.Location = new Point(0, 0);
            uiPanel1.Margin = new Padding(4, 5, 4, 5);
            uiPanel1.MinimumSize = new Size(1, 1);
            uiPanel1.Name = "uiPanel1";
            uiPanel1.RectColor = Color.FromArgb(107, 134, 194);
            uiPanel1.RectSides = ToolStripStatusLabelBorderSides.None;
            uiPanel1.Size = new Size(2111, 203);
            uiPanel1.Style = Sunny.UI.UIStyle.Custom;
            uiPanel1.TabIndex = 1;
            uiPanel1.Text = null;
            uiPanel1.TextAlignment = ContentAlignment.MiddleCenter;
            uiPanel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // panelplan
            // 
            panelplan.Controls.Add(uiLabel4);
            panelplan.Controls.Add(btncopy);
            panelplan.Controls.Add(linkplan);
            panelplan.Controls.Add(uiLabel3);
            panelplan.FillColor = Color.FromArgb(24, 34, 65);
            panelplan.FillColor2 = Color.FromArgb(24, 34, 65);
            panelplan.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            panelplan.ForeColor = Color.White;
            panelplan.Location = new Point(325, 130);
            panelplan.Margin = new Padding(4, 5, 4, 5);
            panelplan.MinimumSize = new Size(1, 1);
            panelplan.Name = "panelplan";
            panelplan.RectSides = ToolStripStatusLabelBorderSides.None;
            panelplan.Size = new Size(436, 65);
            panelplan.Style = Sunny.UI.UIStyle.Custom;
            panelplan.StyleCustomMode = true;
            panelplan.TabIndex = 3;
            panelplan.Text = null;
            panelplan.TextAlignment = ContentAlignment.MiddleCenter;
            panelplan.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel4
            // 
            uiLabel4.Font = new Font("Microsoft YaHei", 10F, FontStyle.Regular, GraphicsUnit.Point);
            uiLabel4.ForeColor = Color.White;
            uiLabel4.Location = new Point(228, 38);
            uiLabel4.Name = "uiLabel4";
            uiLabel4.Size = new Size(204, 23);
            uiLabel4.Style = Sunny.UI.UIStyle.Custom;
            uiLabel4.StyleCustomMode = true;
            uiLabel4.TabIndex = 3;
            uiLabel4.Text = "已推广人数：0人";
            uiLabel4.TextAlign = ContentAlignment.MiddleRight;
            uiLabel4.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // btncopy
            // 
            btncopy.Cursor = Cursors.Hand;
            btncopy.FillColor = Color.FromArgb(41, 51, 86);
            btncopy.FillColor2 = Color.FromArgb(41, 51, 86);
            btncopy.FillHoverColor = Color.FromArgb(41, 51, 86);
            btncopy.FillPressColor = Color.FromArgb(41, 51, 86);
            btncopy.FillSelectedColor = Color.FromArgb(41, 51, 86);
            btncopy.Font = new Font("Microsoft YaHei", 10F, FontStyle.Regular, GraphicsUnit.Point);
            btncopy.Location = new Point(22, 38);
            btncopy.MinimumSize = new Size(1, 1);
            btncopy.Name = "btncopy";
            btncopy.Radius = 20;
            btncopy.RectColor = Color.FromArgb(41, 51, 86);
            btncopy.RectHoverColor = Color.FromArgb(41, 51, 86);
            btncopy.RectPressColor = Color.FromArgb(41, 51, 86);
            btncopy.RectSelectedColor = Color.FromArgb(41, 51, 86);
            btncopy.Size = new Size(124, 24);
            btncopy.Style = Sunny.UI.UIStyle.Custom;
            btncopy.StyleCustomMode = true;
            btncopy.TabIndex = 2;
            btncopy.Text = "点击复制链接";
            btncopy.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btncopy.Click += btncopy_Click;
            // 
            // linkplan
            // 
            linkplan.ActiveLinkColor = Color.FromArgb(0, 192, 192);
            linkplan.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            linkplan.ForeColor = Color.White;
            linkplan.LinkBehavior = LinkBehavior.AlwaysUnderline;
            linkplan.LinkColor = Color.FromArgb(107, 134, 194);
            linkplan.Location = new Point(83, 5);
            linkplan.Name = "linkplan";
            linkplan.Size = new Size(349, 23);
            linkplan.Style = Sunny.UI.UIStyle.Custom;
            linkplan.StyleCustomMode = true;
            linkplan.TabIndex = 1;
            linkplan.VisitedLinkColor = Color.FromArgb(230, 80, 80);
            linkplan.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            linkplan.Click += linkplan_Click;
            // 
            // uiLabel3
            // 
            uiLabel3.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiLabel3.ForeColor = Color.White;
            uiLabel3.Location = new Point(3, 2);
            uiLabel3.Name = "uiLabel3";
            uiLabel3.Size = new Size(92, 23);
            uiLabel3.Style = Sunny.UI.UIStyle.Custom;
            uiLabel3.StyleCustomMode = true;
            uiLabel3.TabIndex = 0;
            uiLabel3.Text = "推广链接：";
            uiLabel3.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel2
            // 
            uiLabel2.Font = new Font("Microsoft YaHei", 10F, FontStyle.Regular, GraphicsUnit.Point);
            uiLabel2.ForeColor = Color.White;
            uiLabel2.Location = new Point(325, 39);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.Size = new Size(437, 84);
            uiLabel2.Style = Sunny.UI.UIStyle.Custom;
            uiLabel2.StyleCustomMode = true;
            uiLabel2.TabIndex = 2;
            uiLabel2.Text = "2021年上线纸巾，拥有1100万用户，品牌口碑保障，星途节点遍布6大洲20个国家和40个城市，星途提供150条高速回国路线，星途支持Android/Windows/Mac各种设备，推广您的唯一的专属链接，无需任何技术和素材准备";
            uiLabel2.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel1
            // 
            uiLabel1.Font = new Font("Microsoft YaHei", 14F, FontStyle.Bold, GraphicsUnit.Point);
            uiLabel1.ForeColor = Color.White;
            uiLabel1.Location = new Point(320, 9);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Size = new Size(116, 32);
            uiLabel1.Style = Sunny.UI.UIStyle.Custom;
            uiLabel1.StyleCustomMode = true;
            uiLabel1.TabIndex = 1;
            uiLabel1.Text = "一起赚时长";
            uiLabel1.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // pictureBox1
            // 
            pictureBox1.Image = Properties.Resources.Intro_001;
            pictureBox1.Location = new Point(2, 4);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(314, 197);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // groupreward
            // 
            groupreward.Controls.Add(flypanel);
            groupreward.Dock = DockStyle.Fill;
            groupreward.FillColor = Color.FromArgb(24, 34, 65);
            groupreward.FillColor2 = Color.FromArgb(24, 34, 65);
            groupreward.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            groupreward.ForeColor = Color.White;
            groupreward.Location = new Point(0, 203);
            groupreward.Margin = new Padding(4, 5, 4, 5);
            groupreward.MinimumSize = new Size(1, 1);
            groupreward.Name = "groupreward";
            groupreward.Padding = new Padding(0, 32, 0, 0);
            groupreward.RectSides = ToolStripStatusLabelBorderSides.None;
            groupreward.Size = new Size(2111, 1041);
            groupreward.Style = Sunny.UI.UIStyle.Custom;
            groupreward.StyleCustomMode = true;
            groupreward.TabIndex = 2;
            groupreward.Text = "积分商店";
            groupreward.TextAlignment = ContentAlignment.MiddleCenter;
            groupreward.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // flypanel
            // 
            flypanel.FillColor = Color.FromArgb(24, 34, 65);
            flypanel.FillColor2 = Color.FromArgb(24, 34, 65);
            flypanel.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            flypanel.Location = new Point(4, 24);
            flypanel.Margin = new Padding(4, 5, 4, 5);
            flypanel.MinimumSize = new Size(1, 1);
            flypanel.Name = "flypanel";
            flypanel.Padding = new Padding(2);
            flypanel.RectColor = Color.FromArgb(107, 134, 194);
            flypanel.RectSides = ToolStripStatusLabelBorderSides.None;
            flypanel.ScrollBarColor = Color.FromArgb(107, 134, 194);
            flypanel.ShowText = false;
            flypanel.Size = new Size(766, 336);
            flypanel.Style = Sunny.UI.UIStyle.Custom;
            flypanel.StyleCustomMode = true;
            flypanel.TabIndex = 0;
            flypanel.Text = null;
            flypanel.TextAlignment = ContentAlignment.MiddleCenter;
            flypanel.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // PromotionPlan
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(24, 34, 65);
            ClientSize = new Size(2111, 1244);
            Controls.Add(groupreward);
            Controls.Add(uiPanel1);
            Name = "PromotionPlan";
            RectColor = Color.FromArgb(173, 178, 181);
            Style = Sunny.UI.UIStyle.Custom;
            StyleCustomMode = true;
            Text = "推广计划";
            Load += PromotionPlan_Load;
            uiPanel1.ResumeLayout(false);
            uiPanel1.PerformLayout();
            panelplan.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            groupreward.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
        private Sunny.UI.UIPanel uiPanel1;
        private Sunny.UI.UIPanel panelplan;
        private Sunny.UI.UILinkLabel linkplan;
        private Sunny.UI.UILabel uiLabel3;
        private Sunny.UI.UILabel uiLabel2;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UILabel uiLabel4;
        private Sunny.UI.UIButton btncopy;
        private Sunny.UI.UIGroupBox groupreward;
        private Sunny.UI.UIFlowLayoutPanel flypanel;
    }
}
