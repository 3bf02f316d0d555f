namespace GaldeRelWin.Pages.Login
{
    partial class LoginEmail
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

        #region Windows Form Designer generated code
         
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.getcode = new Sunny.UI.UIButton();
            this.label4 = new System.Windows.Forms.Label();
            this.txtcode = new Sunny.UI.UITextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtmobile = new Sunny.UI.UITextBox();
            this.linkprivite = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.likserver = new System.Windows.Forms.LinkLabel();
            this.panellogin = new Sunny.UI.UIPanel();
            this.chkagree = new Sunny.UI.UICheckBox();
            this.panelbutton = new Sunny.UI.UIPanel();
            this.btncancel = new Sunny.UI.UIButton();
            this.btnOK = new Sunny.UI.UIButton();
            this.uiLabel4 = new Sunny.UI.UILabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panellogin.SuspendLayout();
            this.panelbutton.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::GaldeRelWin.Properties.Resources.logo;
            this.pictureBox1.Location = new System.Drawing.Point(243, 19);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(184, 80);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 29;
            this.pictureBox1.TabStop = false;
            // 
            // getcode
            // 
            this.getcode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.getcode.FillHoverColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.getcode.FillColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.getcode.FillColor2 = System.Drawing.Color.FromArgb(107, 134, 194);
            this.getcode.FillPressColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.getcode.FillSelectedColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.getcode.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.getcode.Location = new System.Drawing.Point(447, 263);
            this.getcode.MinimumSize = new System.Drawing.Size(1, 1);
            this.getcode.Name = "getcode";
            this.getcode.Radius = 0;
            this.getcode.RectColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.getcode.RectHoverColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.getcode.RectPressColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.getcode.RectSelectedColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.getcode.Size = new System.Drawing.Size(88, 40);
            this.getcode.Style = Sunny.UI.UIStyle.Custom;
            this.getcode.StyleCustomMode = true;
            this.getcode.TabIndex = 37;
            this.getcode.Text = "获取验证码";
            this.getcode.TipsFont = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.getcode.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.getcode.Click += new System.EventHandler(this.getcode_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft YaHei", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(210, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(258, 35);
            this.label4.TabIndex = 28;
            this.label4.Text = "欢迎来到海归加速器";
            // 
            // txtcode
            // 
            this.txtcode.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtcode.FillColor = System.Drawing.Color.WhiteSmoke;
            this.txtcode.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txtcode.ForeColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.txtcode.Location = new System.Drawing.Point(216, 263);
            this.txtcode.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtcode.MaxLength = 6;
            this.txtcode.MinimumSize = new System.Drawing.Size(1, 16);
            this.txtcode.Name = "txtcode";
            this.txtcode.RectColor = System.Drawing.Color.FromArgb(173, 178, 181);
            this.txtcode.ScrollBarColor = System.Drawing.Color.FromArgb(110, 134, 210);
            this.txtcode.ShowText = false;
            this.txtcode.Size = new System.Drawing.Size(232, 40);
            this.txtcode.Style = Sunny.UI.UIStyle.Custom;
            this.txtcode.StyleCustomMode = true;
            this.txtcode.Symbol = 126;
            this.txtcode.SymbolColor = System.Drawing.Color.FromArgb(110, 134, 210);
            this.txtcode.TabIndex = 31;
            this.txtcode.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtcode.Watermark = "请输入验证码";
            this.txtcode.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.txtcode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtcode_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(401, 318);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 21);
            this.label2.TabIndex = 35;
            this.label2.Text = "和";
            // 
            // txtmobile
            // 
            this.txtmobile.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtmobile.FillColor = System.Drawing.Color.WhiteSmoke;
            this.txtmobile.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.txtmobile.ForeColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.txtmobile.Location = new System.Drawing.Point(216, 203);
            this.txtmobile.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.txtmobile.MinimumSize = new System.Drawing.Size(1, 16);
            this.txtmobile.Name = "txtmobile";
            this.txtmobile.RectColor = System.Drawing.Color.FromArgb(173, 178, 181);
            this.txtmobile.ScrollBarColor = System.Drawing.Color.FromArgb(173, 178, 181);
            this.txtmobile.ShowText = false;
            this.txtmobile.Size = new System.Drawing.Size(286, 40);
            this.txtmobile.Style = Sunny.UI.UIStyle.Custom;
            this.txtmobile.StyleCustomMode = true;
            this.txtmobile.Symbol = 57355;
            this.txtmobile.SymbolColor = System.Drawing.Color.FromArgb(110, 134, 210);
            this.txtmobile.TabIndex = 30;
            this.txtmobile.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.txtmobile.Watermark = "请输入邮箱";
            this.txtmobile.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.txtmobile.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtmobile_KeyUp);
            this.txtmobile.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtmobile_KeyPress);
            // 
            // linkprivite
            // 
            this.linkprivite.AutoSize = true;
            this.linkprivite.BackColor = System.Drawing.Color.Transparent;
            this.linkprivite.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkprivite.LinkColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.linkprivite.Location = new System.Drawing.Point(416, 318);
            this.linkprivite.Name = "linkprivite";
            this.linkprivite.Size = new System.Drawing.Size(106, 21);
            this.linkprivite.TabIndex = 33;
            this.linkprivite.TabStop = true;
            this.linkprivite.Text = "《隐私政策》";
            this.linkprivite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkprivite_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(189, 318);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 21);
            this.label1.TabIndex = 36;
            this.label1.Text = "我已阅读并同意";
            // 
            // likserver
            // 
            this.likserver.AutoSize = true;
            this.likserver.BackColor = System.Drawing.Color.Transparent;
            this.likserver.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.likserver.LinkColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.likserver.Location = new System.Drawing.Point(307, 318);
            this.likserver.Name = "likserver";
            this.likserver.Size = new System.Drawing.Size(106, 21);
            this.likserver.TabIndex = 34;
            this.likserver.TabStop = true;
            this.likserver.Text = "《服务条款》";
            this.likserver.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.likserver_LinkClicked);
            // 
            // panellogin
            // 
            this.panellogin.BackColor = System.Drawing.Color.FromArgb(24, 34, 65);
            this.panellogin.Controls.Add(this.label2);
            this.panellogin.Controls.Add(this.chkagree);
            this.panellogin.Controls.Add(this.pictureBox1);
            this.panellogin.Controls.Add(this.likserver);
            this.panellogin.Controls.Add(this.getcode);
            this.panellogin.Controls.Add(this.label1);
            this.panellogin.Controls.Add(this.label4);
            this.panellogin.Controls.Add(this.txtcode);
            this.panellogin.Controls.Add(this.txtmobile);
            this.panellogin.Controls.Add(this.linkprivite);
            this.panellogin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panellogin.FillColor = System.Drawing.Color.FromArgb(24, 34, 65);
            this.panellogin.FillColor2 = System.Drawing.Color.FromArgb(24, 34, 65);
            this.panellogin.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.panellogin.Location = new System.Drawing.Point(0, 35);
            this.panellogin.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panellogin.MinimumSize = new System.Drawing.Size(1, 1);
            this.panellogin.Name = "panellogin";
            this.panellogin.RectColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.panellogin.Size = new System.Drawing.Size(669, 416);
            this.panellogin.Style = Sunny.UI.UIStyle.Custom;
            this.panellogin.TabIndex = 38;
            this.panellogin.Text = null;
            this.panellogin.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.panellogin.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // chkagree
            // 
            this.chkagree.Checked = true;
            this.chkagree.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkagree.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.chkagree.Location = new System.Drawing.Point(162, 315);
            this.chkagree.MinimumSize = new System.Drawing.Size(1, 1);
            this.chkagree.Name = "chkagree";
            this.chkagree.Padding = new System.Windows.Forms.Padding(22, 0, 0, 0);
            this.chkagree.Size = new System.Drawing.Size(29, 29);
            this.chkagree.Style = Sunny.UI.UIStyle.Custom;
            this.chkagree.TabIndex = 38;
            this.chkagree.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // panelbutton
            // 
            this.panelbutton.Controls.Add(this.btncancel);
            this.panelbutton.Controls.Add(this.btnOK);
            this.panelbutton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelbutton.FillColor = System.Drawing.Color.FromArgb(24, 34, 65);
            this.panelbutton.FillColor2 = System.Drawing.Color.FromArgb(24, 34, 65);
            this.panelbutton.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.panelbutton.Location = new System.Drawing.Point(0, 451);
            this.panelbutton.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.panelbutton.MinimumSize = new System.Drawing.Size(1, 1);
            this.panelbutton.Name = "panelbutton";
            this.panelbutton.RectColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.panelbutton.Size = new System.Drawing.Size(669, 54);
            this.panelbutton.Style = Sunny.UI.UIStyle.Custom;
            this.panelbutton.TabIndex = 39;
            this.panelbutton.Text = null;
            this.panelbutton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.panelbutton.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // btncancel
            // 
            this.btncancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btncancel.FillColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.btncancel.FillColor2 = System.Drawing.Color.FromArgb(107, 134, 194);
            this.btncancel.FillHoverColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.btncancel.FillPressColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.btncancel.FillSelectedColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.btncancel.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btncancel.Location = new System.Drawing.Point(420, 8);
            this.btncancel.MinimumSize = new System.Drawing.Size(1, 1);
            this.btncancel.Name = "btncancel";
            this.btncancel.RectColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.btncancel.RectHoverColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.btncancel.RectPressColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.btncancel.RectSelectedColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.btncancel.Size = new System.Drawing.Size(100, 35);
            this.btncancel.Style = Sunny.UI.UIStyle.Custom;
            this.btncancel.StyleCustomMode = true;
            this.btncancel.TabIndex = 0;
            this.btncancel.Text = "取消";
            this.btncancel.TipsFont = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btncancel.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.btncancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.FillHoverColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.btnOK.FillColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.btnOK.FillColor2 = System.Drawing.Color.FromArgb(107, 134, 194);
            this.btnOK.FillPressColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.btnOK.FillSelectedColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.btnOK.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnOK.Location = new System.Drawing.Point(294, 8);
            this.btnOK.MinimumSize = new System.Drawing.Size(1, 1);
            this.btnOK.Name = "btnOK";
            this.btnOK.RectColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.btnOK.RectHoverColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.btnOK.RectPressColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.btnOK.RectSelectedColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.btnOK.Size = new System.Drawing.Size(100, 35);
            this.btnOK.Style = Sunny.UI.UIStyle.Custom;
            this.btnOK.StyleCustomMode = true;
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确认";
            this.btnOK.TipsFont = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.btnOK.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // uiLabel4
            // 
            this.uiLabel4.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.uiLabel4.ForeColor = System.Drawing.Color.White;
            this.uiLabel4.Location = new System.Drawing.Point(211, 107);
            this.uiLabel4.Name = "uiLabel4";
            this.uiLabel4.Size = new System.Drawing.Size(253, 23);
            this.uiLabel4.Style = Sunny.UI.UIStyle.Custom;
            this.uiLabel4.StyleCustomMode = true;
            this.uiLabel4.TabIndex = 6;
            this.uiLabel4.Text = "手机app扫码登陆，点击图片刷新";
            this.uiLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.uiLabel4.ZoomScaleRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            // 
            // LoginEmail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(24, 34, 65);
            this.ClientSize = new System.Drawing.Size(669, 505);
            this.Controls.Add(this.panellogin);
            this.Controls.Add(this.panelbutton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginEmail";
            this.RectColor = System.Drawing.Color.FromArgb(107, 134, 194);
            this.Style = Sunny.UI.UIStyle.Custom;
            this.Text = "";
            this.TitleColor = System.Drawing.Color.FromArgb(24, 34, 65);
            this.ZoomScaleRect = new System.Drawing.Rectangle(15, 15, 800, 450);
            this.Load += new System.EventHandler(this.LoginInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panellogin.ResumeLayout(false);
            this.panellogin.PerformLayout();
            this.panelbutton.ResumeLayout(false);
            this.ResumeLayout(false);


        }

        #endregion
        private System.Windows.Forms.PictureBox pictureBox1;
        private Sunny.UI.UIButton getcode;
        private System.Windows.Forms.Label label4;
        private Sunny.UI.UITextBox txtcode;
        private System.Windows.Forms.Label label2;
        private Sunny.UI.UITextBox txtmobile;
        private System.Windows.Forms.LinkLabel linkprivite;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel likserver;
        private Sunny.UI.UIPanel panellogin;
        private Sunny.UI.UIPanel panelbutton;
        private Sunny.UI.UIButton btncancel;
        private Sunny.UI.UIButton btnOK;
        private Sunny.UI.UICheckBox chkagree;
        private Sunny.UI.UILabel uiLabel4;
    }
}
