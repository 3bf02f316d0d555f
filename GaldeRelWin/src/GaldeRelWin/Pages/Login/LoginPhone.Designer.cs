using Sunny.UI;
using System.Drawing;
using System.Windows.Forms;

namespace GaldeRelWin.Pages.Login
{
    partial class LoginPhone
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true to dispose managed resources, false otherwise.</param>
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
            getcode = new UIButton();
            label4 = new Label();
            txtcode = new UITextBox();
            label2 = new Label();
            txtmobile = new UITextBox();
            linkprivite = new LinkLabel();
            gdcode = new UIComboDataGridView();
            label1 = new Label();
            likserver = new LinkLabel();
            panellogin = new UIPanel();
            chkagree = new UICheckBox();
            pictureBox1 = new PictureBox();
            panelbutton = new UIPanel();
            btncancel = new UIButton();
            btnOK = new UIButton();
            uiLabel4 = new UILabel();
            panellogin.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            panelbutton.SuspendLayout();
            SuspendLayout();
            // 
            // getcode
            // 
            getcode.Cursor = Cursors.Hand;
            getcode.FillColor = Color.FromArgb(107, 134, 194);
            getcode.FillColor2 = Color.FromArgb(107, 134, 194);
            getcode.FillHoverColor = Color.FromArgb(107, 134, 194);
            getcode.FillPressColor = Color.FromArgb(107, 134, 194);
            getcode.FillSelectedColor = Color.FromArgb(107, 134, 194);
            getcode.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            getcode.Location = new Point(447, 263);
            getcode.MinimumSize = new Size(1, 1);
            getcode.Name = "getcode";
            getcode.Radius = 0;
            getcode.RectColor = Color.FromArgb(107, 134, 194);
            getcode.RectHoverColor = Color.FromArgb(107, 134, 194);
            getcode.RectPressColor = Color.FromArgb(107, 134, 194);
            getcode.RectSelectedColor = Color.FromArgb(107, 134, 194);
            getcode.Size = new Size(88, 40);
            getcode.Style = Sunny.UI.UIStyle.Custom;
            getcode.StyleCustomMode = true;
            getcode.TabIndex = 37;
            getcode.Text = "获取验证码";
            getcode.TipsFont = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            getcode.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            getcode.Click += getcode_Click;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = Color.Transparent;
            label4.Font = new Font("Microsoft YaHei", 20F, FontStyle.Regular, GraphicsUnit.Point, 134);
            label4.ForeColor = Color.White;
            label4.Location = new Point(210, 102);
            label4.Name = "label4";
            label4.Size = new Size(258, 35);
            label4.TabIndex = 28;
            label4.Text = "欢迎来到海归加速器";
            // 
            // txtcode
            // 
            txtcode.Cursor = Cursors.IBeam;
            txtcode.FillColor = Color.WhiteSmoke;
            txtcode.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtcode.ForeColor = Color.FromArgb(107, 134, 194);
            txtcode.Location = new Point(216, 263);
            txtcode.Margin = new Padding(4, 5, 4, 5);
            txtcode.MaxLength = 6;
            txtcode.MinimumSize = new Size(1, 16);
            txtcode.Name = "txtcode";
            txtcode.RectColor = Color.FromArgb(173, 178, 181);
            txtcode.ScrollBarColor = Color.FromArgb(110, 134, 210);
            txtcode.ShowText = false;
            txtcode.Size = new Size(232, 40);
            txtcode.Style = Sunny.UI.UIStyle.Custom;
            txtcode.StyleCustomMode = true;
            txtcode.Symbol = 126;
            txtcode.SymbolColor = Color.FromArgb(110, 134, 210);
            txtcode.TabIndex = 31;
            txtcode.TextAlignment = ContentAlignment.MiddleLeft;
            txtcode.Watermark = "请输入验证码";
            txtcode.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            txtcode.KeyUp += txtcode_KeyUp;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = Color.Transparent;
            label2.ForeColor = Color.White;
            label2.Location = new Point(401, 318);
            label2.Name = "label2";
            label2.Size = new Size(26, 21);
            label2.TabIndex = 35;
            label2.Text = "和";
            // 
            // txtmobile
            // 
            txtmobile.Cursor = Cursors.IBeam;
            txtmobile.FillColor = Color.WhiteSmoke;
            txtmobile.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtmobile.ForeColor = Color.FromArgb(107, 134, 194);
            txtmobile.Location = new Point(216, 203);
            txtmobile.Margin = new Padding(4, 5, 4, 5);
            txtmobile.MinimumSize = new Size(1, 16);
            txtmobile.Name = "txtmobile";
            txtmobile.RectColor = Color.FromArgb(173, 178, 181);
            txtmobile.ScrollBarColor = Color.FromArgb(173, 178, 181);
            txtmobile.ShowText = false;
            txtmobile.Size = new Size(286, 40);
            txtmobile.Style = Sunny.UI.UIStyle.Custom;
            txtmobile.StyleCustomMode = true;
            txtmobile.Symbol = 57355;
            txtmobile.SymbolColor = Color.FromArgb(110, 134, 210);
            txtmobile.TabIndex = 30;
            txtmobile.TextAlignment = ContentAlignment.MiddleLeft;
            txtmobile.Watermark = "请输入手机号";
            txtmobile.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            txtmobile.KeyUp += txtmobile_KeyUp;
            txtmobile.KeyPress += txtmobile_KeyPress;
            // 
            // linkprivite
            // 
            linkprivite.AutoSize = true;
            linkprivite.BackColor = Color.Transparent;
            linkprivite.LinkBehavior = LinkBehavior.NeverUnderline;
            linkprivite.LinkColor = Color.FromArgb(107, 134, 194);
            linkprivite.Location = new Point(416, 318);
            linkprivite.Name = "linkprivite";
            linkprivite.Size = new Size(106, 21);
            linkprivite.TabIndex = 33;
            linkprivite.TabStop = true;
            linkprivite.Text = "《隐私政策》";
            linkprivite.LinkClicked += linkprivite_LinkClicked;
            // 
            // gdcode
            // 
            gdcode.DropDownStyle = UIDropDownStyle.DropDownList;
            gdcode.FillColor = Color.WhiteSmoke;
            gdcode.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            gdcode.ForeColor = Color.FromArgb(107, 134, 194);
            gdcode.ItemSize = new Size(250, 240);
            gdcode.Location = new Point(216, 152);
            gdcode.Margin = new Padding(4, 5, 4, 5);
            gdcode.MinimumSize = new Size(63, 0);
            gdcode.Name = "gdcode";
            gdcode.Padding = new Padding(0, 0, 30, 2);
            gdcode.RectColor = Color.FromArgb(173, 178, 181);
            gdcode.Size = new Size(83, 40);
            gdcode.Style = Sunny.UI.UIStyle.Custom;
            gdcode.StyleCustomMode = true;
            gdcode.TabIndex = 32;
            gdcode.TextAlignment = ContentAlignment.MiddleLeft;
            gdcode.Watermark = "";
            gdcode.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = Color.Transparent;
            label1.ForeColor = Color.White;
            label1.Location = new Point(189, 318);
            label1.Name = "label1";
            label1.Size = new Size(122, 21);
            label1.TabIndex = 36;
            label1.Text = "我已阅读并同意";
            // 
            // likserver
            // 
            likserver.AutoSize = true;
            likserver.BackColor = Color.Transparent;
            likserver.LinkBehavior = LinkBehavior.NeverUnderline;
            likserver.LinkColor = Color.FromArgb(107, 134, 194);
            likserver.Location = new Point(307, 318);
            likserver.Name = "likserver";
            likserver.Size = new Size(106, 21);
            likserver.TabIndex = 34;
            likserver.TabStop = true;
            likserver.Text = "《服务条款》";
            likserver.LinkClicked += likserver_LinkClicked;
            // 
            // panellogin
            // 
            panellogin.BackColor = Color.FromArgb(24, 34, 65);
            panellogin.Controls.Add(label2);
            panellogin.Controls.Add(chkagree);
            panellogin.Controls.Add(pictureBox1);
            panellogin.Controls.Add(likserver);
            panellogin.Controls.Add(getcode);
            panellogin.Controls.Add(label1);
            panellogin.Controls.Add(label4);
            panellogin.Controls.Add(gdcode);
            panellogin.Controls.Add(txtcode);
            panellogin.Controls.Add(txtmobile);
            panellogin.Controls.Add(linkprivite);
            panellogin.Dock = DockStyle.Fill;
            panellogin.FillColor = Color.FromArgb(24, 34, 65);
            panellogin.FillColor2 = Color.FromArgb(24, 34, 65);
            panellogin.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            panellogin.Location = new Point(0, 35);
            panellogin.Margin = new Padding(4, 5, 4, 5);
            panellogin.MinimumSize = new Size(1, 1);
            panellogin.Name = "panellogin";
            panellogin.RectColor = Color.FromArgb(107, 134, 194);
            panellogin.Size = new Size(669, 416);
            panellogin.Style = Sunny.UI.UIStyle.Custom;
            panellogin.TabIndex = 38;
            panellogin.Text = null;
            panellogin.TextAlignment = ContentAlignment.MiddleCenter;
            panellogin.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // chkagree
            // 
            chkagree.Checked = true;
            chkagree.Cursor = Cursors.Hand;
            chkagree.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            chkagree.Location = new Point(162, 315);
            chkagree.MinimumSize = new Size(1, 1);
            chkagree.Name = "chkagree";
            chkagree.Padding = new Padding(22, 0, 0, 0);
            chkagree.Size = new Size(29, 29);
            chkagree.Style = Sunny.UI.UIStyle.Custom;
            chkagree.TabIndex = 38;
            chkagree.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Image = Properties.Resources.logo;
            pictureBox1.Location = new Point(243, 19);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(184, 80);
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 29;
            pictureBox1.TabStop = false;
            // 
            // panelbutton
            // 
            panelbutton.Controls.Add(btncancel);
            panelbutton.Controls.Add(btnOK);
            panelbutton.Dock = DockStyle.Bottom;
            panelbutton.FillColor = Color.FromArgb(24, 34, 65);
            panelbutton.FillColor2 = Color.FromArgb(24, 34, 65);
            panelbutton.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            panelbutton.Location = new Point(0, 451);
            panelbutton.Margin = new Padding(4, 5, 4, 5);
            panelbutton.MinimumSize = new Size(1, 1);
            panelbutton.Name = "panelbutton";
            panelbutton.RectColor = Color.FromArgb(107, 134, 194);
            panelbutton.Size = new Size(669, 54);
            panelbutton.Style = Sunny.UI.UIStyle.Custom;
            panelbutton.TabIndex = 39;
            panelbutton.Text = null;
            panelbutton.TextAlignment = ContentAlignment.MiddleCenter;
            panelbutton.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // btncancel
            // 
            btncancel.Cursor = Cursors.Hand;
            btncancel.FillColor = Color.FromArgb(107, 134, 194);
            btncancel.FillColor2 = Color.FromArgb(107, 134, 194);
            btncancel.FillHoverColor = Color.FromArgb(107, 134, 194);
            btncancel.FillPressColor = Color.FromArgb(107, 134, 194);
            btncancel.FillSelectedColor = Color.FromArgb(107, 134, 194);
            btncancel.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btncancel.Location = new Point(420, 8);
            btncancel.MinimumSize = new Size(1, 1);
            btncancel.Name = "btncancel";
            btncancel.RectColor = Color.FromArgb(107, 134, 194);
            btncancel.RectHoverColor = Color.FromArgb(107, 134, 194);
            btncancel.RectPressColor = Color.FromArgb(107, 134, 194);
            btncancel.RectSelectedColor = Color.FromArgb(107, 134, 194);
            btncancel.Size = new Size(100, 35);
            btncancel.Style = Sunny.UI.UIStyle.Custom;
            btncancel.StyleCustomMode = true;
            btncancel.TabIndex = 0;
            btncancel.Text = "取消";
            btncancel.TipsFont = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btncancel.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btncancel.Click += btnCancel_Click;
            // 
            // btnOK
            // 
            btnOK.Cursor = Cursors.Hand;
            btnOK.FillColor = Color.FromArgb(107, 134, 194);
            btnOK.FillColor2 = Color.FromArgb(107, 134, 194);
            btnOK.FillHoverColor = Color.FromArgb(107, 134, 194);
            btnOK.FillPressColor = Color.FromArgb(107, 134, 194);
            btnOK.FillSelectedColor = Color.FromArgb(107, 134, 194);
            btnOK.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnOK.Location = new Point(294, 8);
            btnOK.MinimumSize = new Size(1, 1);
            btnOK.Name = "btnOK";
            btnOK.RectColor = Color.FromArgb(107, 134, 194);
            btnOK.RectHoverColor = Color.FromArgb(107, 134, 194);
            btnOK.RectPressColor = Color.FromArgb(107, 134, 194);
            btnOK.RectSelectedColor = Color.FromArgb(107, 134, 194);
            btnOK.Size = new Size(100, 35);
            btnOK.Style = Sunny.UI.UIStyle.Custom;
            btnOK.StyleCustomMode = true;
            btnOK.TabIndex = 0;
            btnOK.Text = "确认";
            btnOK.TipsFont = new Font("Microsoft YaHei", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            btnOK.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnOK.Click += btnOK_Click;
            // 
            // uiLabel4
            // 
            uiLabel4.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            uiLabel4.ForeColor = Color.White;
            uiLabel4.Location = new Point(211, 107);
            uiLabel4.Name = "uiLabel4";
            uiLabel4.Size = new Size(253, 23);
            uiLabel4.Style = Sunny.UI.UIStyle.Custom;
            uiLabel4.StyleCustomMode = true;
            uiLabel4.TabIndex = 6;
            uiLabel4.Text = "手机app扫码登陆，点击图片刷新";
            uiLabel4.TextAlign = ContentAlignment.MiddleCenter;
            uiLabel4.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // LoginPhone
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(24, 34, 65);
            ClientSize = new Size(669, 505);
            Controls.Add(panellogin);
            Controls.Add(panelbutton);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LoginInfo";
            RectColor = Color.FromArgb(107, 134, 194);
            Style = Sunny.UI.UIStyle.Custom;
            Text = "";
            TitleColor = Color.FromArgb(24, 34, 65);
            ZoomScaleRect = new Rectangle(15, 15, 800, 450);
            Load += LoginInfo_Load;
            panellogin.ResumeLayout(false);
            panellogin.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            panelbutton.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private UIButton btncancel;
        private UIButton btnOK;
        private Label label4;
        private LinkLabel linkprivite;
        private LinkLabel likserver;
        private PictureBox pictureBox1;
        private UIComboDataGridView gdcode;
        private UITextBox txtcode;
        private UITextBox txtmobile;
        private Label label2;
        private Label label1;
        private UILabel uiLabel4;
        private UIButton getcode;
        private UIPanel panellogin;
        private UICheckBox chkagree;
        private UIPanel panelbutton;
    }
}
