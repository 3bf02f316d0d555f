namespace GaldeRelWin.Forms
{
    partial class ConfirmFrom
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btnclsoe = new Sunny.UI.UILinkLabel();
            btnconfirm = new Sunny.UI.UILinkLabel();
            paneltitle = new Sunny.UI.UIPanel();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            uiLabel1 = new Sunny.UI.UILabel();
            uiLabel2 = new Sunny.UI.UILabel();
            paneltitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // btnclsoe
            // 
            btnclsoe.ActiveLinkColor = System.Drawing.Color.FromArgb(220, 155, 40);
            btnclsoe.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            btnclsoe.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            btnclsoe.Location = new System.Drawing.Point(243, 156);
            btnclsoe.Name = "btnclsoe";
            btnclsoe.Size = new System.Drawing.Size(50, 23);
            btnclsoe.TabIndex = 0;
            btnclsoe.TabStop = true;
            btnclsoe.Text = "取消";
            btnclsoe.VisitedLinkColor = System.Drawing.Color.FromArgb(230, 80, 80);
            btnclsoe.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            btnclsoe.Click += btnclsoe_Click;
            // 
            // btnconfirm
            // 
            btnconfirm.ActiveLinkColor = System.Drawing.Color.FromArgb(220, 155, 40);
            btnconfirm.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            btnconfirm.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            btnconfirm.Location = new System.Drawing.Point(311, 156);
            btnconfirm.Name = "btnconfirm";
            btnconfirm.Size = new System.Drawing.Size(50, 23);
            btnconfirm.TabIndex = 0;
            btnconfirm.TabStop = true;
            btnconfirm.Text = "升级";
            btnconfirm.VisitedLinkColor = System.Drawing.Color.FromArgb(230, 80, 80);
            btnconfirm.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            btnconfirm.Click += btnconfirm_Click;
            // 
            // paneltitle
            // 
            paneltitle.Controls.Add(uiLabel1);
            paneltitle.Controls.Add(pictureBox1);
            paneltitle.Dock = System.Windows.Forms.DockStyle.Top;
            paneltitle.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            paneltitle.Location = new System.Drawing.Point(0, 0);
            paneltitle.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            paneltitle.MinimumSize = new System.Drawing.Size(1, 1);
            paneltitle.Name = "paneltitle";
            paneltitle.RectSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.None;
            paneltitle.Size = new System.Drawing.Size(417, 64);
            paneltitle.TabIndex = 1;
            paneltitle.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            paneltitle.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // pictureBox1
            // 
            pictureBox1.Image = GaldeRelWin.Properties.Resources.logo;
            pictureBox1.Location = new System.Drawing.Point(32, 6);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(109, 50);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // uiLabel1
            // 
            uiLabel1.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiLabel1.Location = new System.Drawing.Point(148, 9);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Size = new System.Drawing.Size(122, 43);
            uiLabel1.TabIndex = 1;
            uiLabel1.Text = "升级订阅";
            uiLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            uiLabel1.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // uiLabel2
            // 
            uiLabel2.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            uiLabel2.Location = new System.Drawing.Point(32, 69);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.Size = new System.Drawing.Size(329, 72);
            uiLabel2.TabIndex = 2;
            uiLabel2.Text = "您选择了一个需订阅的服务器,升级订阅可以立即连接！";
            uiLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            uiLabel2.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // ConfirmFrom
            // 
            AllowShowTitle = false;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(417, 198);
            Controls.Add(uiLabel2);
            Controls.Add(paneltitle);
            Controls.Add(btnconfirm);
            Controls.Add(btnclsoe);
            Name = "ConfirmFrom";
            Padding = new System.Windows.Forms.Padding(0);
            RectColor = System.Drawing.Color.Transparent;
            ShowTitle = false;
            Style = Sunny.UI.UIStyle.Custom;
            Text = "ConfirmFrom";
            ZoomScaleRect = new System.Drawing.Rectangle(15, 15, 800, 450);
            paneltitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
        }

        private Sunny.UI.UILinkLabel btnclsoe;
        private Sunny.UI.UILinkLabel btnconfirm;
        private Sunny.UI.UIPanel paneltitle;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Sunny.UI.UILabel uiLabel1;
        private Sunny.UI.UILabel uiLabel2;
    }
}
