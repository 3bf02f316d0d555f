using Sunny.UI;

namespace Actor.Resources
{
    partial class UserBaseInfo
    {

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            panellogin = new UIPanel();
            pannelinfo = new UIPanel();
            linkpassword = new UILinkLabel();
            picturevip = new PictureBox();
            btnlogout = new UIButton();
            uiLabel3 = new UILabel();
            uiLabel2 = new UILabel();
            lblexpertdate = new UILabel();
            lblvip = new UILabel();
            lblaccount = new UILabel();
            uiLabel1 = new UILabel();
            pannelinfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picturevip).BeginInit();
            SuspendLayout();
            // 
            // panellogin
            // 
            panellogin.BackColor = Color.FromArgb(24, 34, 65);
            panellogin.Dock = DockStyle.Fill;
            panellogin.FillColor = Color.FromArgb(24, 34, 65);
            panellogin.FillColor2 = Color.FromArgb(24, 34, 65);
            panellogin.Font = new Font("Microsoft YaHei", 12F);
            panellogin.Location = new Point(0, 0);
            panellogin.Margin = new Padding(4, 5, 4, 5);
            panellogin.MinimumSize = new Size(1, 1);
            panellogin.Name = "panellogin";
            panellogin.RectColor = Color.FromArgb(107, 134, 194);
            panellogin.Size = new Size(774, 568);
            panellogin.Style = UIStyle.Custom;
            panellogin.StyleCustomMode = true;
            panellogin.TabIndex = 0;
            panellogin.Text = null;
            panellogin.TextAlignment = ContentAlignment.MiddleCenter;
            panellogin.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            panellogin.Click += btnlogin_Click;
            // 
            // pannelinfo
            // 
            pannelinfo.BackColor = Color.FromArgb(24, 34, 65);
            pannelinfo.Controls.Add(linkpassword);
            pannelinfo.Controls.Add(picturevip);
            pannelinfo.Controls.Add(btnlogout);
            pannelinfo.Controls.Add(uiLabel3);
            pannelinfo.Controls.Add(uiLabel2);
            pannelinfo.Controls.Add(lblexpertdate);
            pannelinfo.Controls.Add(lblvip);
            pannelinfo.Controls.Add(lblaccount);
            pannelinfo.Controls.Add(uiLabel1);
            pannelinfo.Dock = DockStyle.Fill;
            pannelinfo.FillColor = Color.FromArgb(24, 34, 65);
            pannelinfo.FillColor2 = Color.FromArgb(24, 34, 65);
            pannelinfo.Font = new Font("Microsoft YaHei", 12F);
            pannelinfo.Location = new Point(0, 0);
            pannelinfo.Margin = new Padding(4, 5, 4, 5);
            pannelinfo.MinimumSize = new Size(1, 1);
            pannelinfo.Name = "pannelinfo";
            pannelinfo.RectColor = Color.FromArgb(173, 178, 181);
            pannelinfo.Size = new Size(2111, 1244);
            pannelinfo.Style = UIStyle.Custom;
            pannelinfo.StyleCustomMode = true;
            pannelinfo.TabIndex = 0;
            pannelinfo.Text = null;
            pannelinfo.TextAlignment = ContentAlignment.MiddleCenter;
            pannelinfo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // linkpassword
            // 
            linkpassword.ActiveLinkColor = Color.FromArgb(220, 155, 40);
            linkpassword.Font = new Font("Microsoft YaHei", 12F);
            linkpassword.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            linkpassword.Location = new Point(72, 152);
            linkpassword.Name = "linkpassword";
            linkpassword.Size = new Size(74, 23);
            linkpassword.Style = UIStyle.Custom;
            linkpassword.TabIndex = 3;
            linkpassword.TabStop = true;
            linkpassword.Text = "修改密码";
            linkpassword.TextAlign = ContentAlignment.MiddleCenter;
            linkpassword.VisitedLinkColor = Color.FromArgb(230, 80, 80);
            linkpassword.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            linkpassword.Click += linkpassword_Click;
            // 
            // picturevip
            // 
            picturevip.Image = GaldeRelWin.Properties.Resources.VIP;
            picturevip.Location = new Point(245, 92);
            picturevip.Name = "picturevip";
            picturevip.Size = new Size(16, 13);
            picturevip.SizeMode = PictureBoxSizeMode.AutoSize;
            picturevip.TabIndex = 2;
            picturevip.TabStop = false;
            // 
            // btnlogout
            // 
            btnlogout.Cursor = Cursors.Hand;
            btnlogout.FillColor = Color.FromArgb(107, 134, 194);
            btnlogout.FillColor2 = Color.FromArgb(107, 134, 194);
            btnlogout.FillHoverColor = Color.FromArgb(107, 134, 194);
            btnlogout.FillPressColor = Color.FromArgb(107, 134, 194);
            btnlogout.FillSelectedColor = Color.FromArgb(107, 134, 194);
            btnlogout.Font = new Font("Microsoft YaHei", 12F);
            btnlogout.Location = new Point(76, 183);
            btnlogout.MinimumSize = new Size(1, 1);
            btnlogout.Name = "btnlogout";
            btnlogout.RectColor = Color.FromArgb(107, 134, 194);
            btnlogout.RectHoverColor = Color.FromArgb(107, 134, 194);
            btnlogout.RectPressColor = Color.FromArgb(107, 134, 194);
            btnlogout.RectSelectedColor = Color.FromArgb(107, 134, 194);
            btnlogout.Size = new Size(100, 35);
            btnlogout.Style = UIStyle.Custom;
            btnlogout.StyleCustomMode = true;
            btnlogout.TabIndex = 1;
            btnlogout.Text = "退出登陆";
            btnlogout.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnlogout.Click += btnlogout_Click;
            // 
            // uiLabel3
            // 
            uiLabel3.Font = new Font("Microsoft YaHei", 12F);
            uiLabel3.ForeColor = Color.White;
            uiLabel3.Location = new Point(72, 120);
            uiLabel3.Name = "uiLabel3";
            uiLabel3.Size = new Size(74, 23);
            uiLabel3.Style = UIStyle.Custom;
            uiLabel3.StyleCustomMode = true;
            uiLabel3.TabIndex = 0;
            uiLabel3.Text = "到期时间";
            uiLabel3.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel2
            // 
            uiLabel2.Font = new Font("Microsoft YaHei", 12F);
            uiLabel2.ForeColor = Color.White;
            uiLabel2.Location = new Point(72, 84);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.Size = new Size(74, 23);
            uiLabel2.Style = UIStyle.Custom;
            uiLabel2.StyleCustomMode = true;
            uiLabel2.TabIndex = 0;
            uiLabel2.Text = "会员等级";
            uiLabel2.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lblexpertdate
            // 
            lblexpertdate.Font = new Font("Microsoft YaHei", 12F);
            lblexpertdate.ForeColor = Color.White;
            lblexpertdate.Location = new Point(166, 120);
            lblexpertdate.Name = "lblexpertdate";
            lblexpertdate.Size = new Size(194, 23);
            lblexpertdate.Style = UIStyle.Custom;
            lblexpertdate.StyleCustomMode = true;
            lblexpertdate.TabIndex = 0;
            lblexpertdate.TextAlign = ContentAlignment.MiddleLeft;
            lblexpertdate.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lblvip
            // 
            lblvip.Font = new Font("Microsoft YaHei", 12F);
            lblvip.ForeColor = Color.White;
            lblvip.Location = new Point(166, 84);
            lblvip.Name = "lblvip";
            lblvip.Size = new Size(80, 23);
            lblvip.Style = UIStyle.Custom;
            lblvip.StyleCustomMode = true;
            lblvip.TabIndex = 0;
            lblvip.Text = "普通会员";
            lblvip.TextAlign = ContentAlignment.MiddleLeft;
            lblvip.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // lblaccount
            // 
            lblaccount.Font = new Font("Microsoft YaHei", 12F);
            lblaccount.ForeColor = Color.White;
            lblaccount.Location = new Point(166, 43);
            lblaccount.Name = "lblaccount";
            lblaccount.Size = new Size(537, 23);
            lblaccount.Style = UIStyle.Custom;
            lblaccount.StyleCustomMode = true;
            lblaccount.TabIndex = 0;
            lblaccount.TextAlign = ContentAlignment.MiddleLeft;
            lblaccount.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel1
            // 
            uiLabel1.Font = new Font("Microsoft YaHei", 12F);
            uiLabel1.ForeColor = Color.White;
            uiLabel1.Location = new Point(72, 43);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Size = new Size(74, 23);
            uiLabel1.Style = UIStyle.Custom;
            uiLabel1.StyleCustomMode = true;
            uiLabel1.TabIndex = 0;
            uiLabel1.Text = "会员账号";
            uiLabel1.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // UserBaseInfo
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(2111, 1244);
            Controls.Add(pannelinfo);
            Name = "UserBaseInfo";
            RectColor = Color.FromArgb(173, 178, 181);
            Style = UIStyle.Custom;
            Text = "用户信息";
            Load += UserBaseInfo_Load;
            pannelinfo.ResumeLayout(false);
            pannelinfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picturevip).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private UIPanel panellogin;
        private UIPanel pannelinfo;
        private UIButton btnlogout;
        private UILabel uiLabel2;
        private UILabel uiLabel1;
        private UILabel lblexpertdate;
        private UILabel lblvip;
        private UILabel lblaccount;
        private UILabel uiLabel3;
        private PictureBox picturevip;
        private UILinkLabel linkpassword;
    }
}
