using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;
using GaldeRelWin.Forms.UserControls;

namespace GaldeRelWin.Pages
{
    partial class Subscribe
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
            panelinfo = new UIPanel();
            paytypegroup = new UIRadioButtonGroupEx();
            lblprice = new UILabel();
            uiLabel5 = new UILabel();
            txtcount = new UIIntegerUpDown();
            uiLabel1 = new UILabel();
            pictureBox1 = new PictureBox();
            uiLabel4 = new UILabel();
            uiLabel3 = new UILabel();
            uiLabel2 = new UILabel();
            pictureBox3 = new PictureBox();
            pictureBox2 = new PictureBox();
            btnpay = new UIButton();
            panelpaytypes = new UIPanel();
            flypaytype = new UIFlowLayoutPanel();
            flypanel = new UIFlowLayoutPanel();
            uiPanel1 = new UIPanel();
            uiGroupBox1 = new UIGroupBox();
            panlecontent = new UIPanel();
            panelinfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            panelpaytypes.SuspendLayout();
            uiPanel1.SuspendLayout();
            uiGroupBox1.SuspendLayout();
            panlecontent.SuspendLayout();
            SuspendLayout();
            // 
            // panelinfo
            // 
            panelinfo.Controls.Add(paytypegroup);
            panelinfo.Controls.Add(lblprice);
            panelinfo.Controls.Add(uiLabel5);
            panelinfo.Controls.Add(txtcount);
            panelinfo.Controls.Add(uiLabel1);
            panelinfo.Controls.Add(pictureBox1);
            panelinfo.Controls.Add(uiLabel4);
            panelinfo.Controls.Add(uiLabel3);
            panelinfo.Controls.Add(uiLabel2);
            panelinfo.Controls.Add(pictureBox3);
            panelinfo.Controls.Add(pictureBox2);
            panelinfo.Dock = DockStyle.Top;
            panelinfo.FillColor = Color.FromArgb(24, 34, 65);
            panelinfo.FillColor2 = Color.FromArgb(24, 34, 65);
            panelinfo.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            panelinfo.Location = new Point(0, 0);
            panelinfo.Margin = new Padding(4, 5, 4, 5);
            panelinfo.MinimumSize = new Size(1, 1);
            panelinfo.Name = "panelinfo";
            panelinfo.Radius = 0;
            panelinfo.RectColor = Color.FromArgb(107, 134, 194);
            panelinfo.Size = new Size(2111, 178);
            panelinfo.Style = UIStyle.Custom;
            panelinfo.StyleCustomMode = true;
            panelinfo.TabIndex = 0;
            panelinfo.Text = null;
            panelinfo.TextAlignment = ContentAlignment.MiddleCenter;
            panelinfo.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // paytypegroup
            // 
            paytypegroup.BackColor = Color.Transparent;
            paytypegroup.ColumnCount = 3;
            paytypegroup.FillColor = Color.FromArgb(24, 34, 65);
            paytypegroup.FillColor2 = Color.FromArgb(24, 34, 65);
            paytypegroup.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            paytypegroup.ForeColor = Color.White;
            paytypegroup.ForeDisableColor = Color.White;
            paytypegroup.Items.AddRange(new object[] { "美元", "人民币", "港元" });
            paytypegroup.ItemSize = new Size(100, 16);
            paytypegroup.Location = new Point(13, 116);
            paytypegroup.Margin = new Padding(4, 5, 4, 5);
            paytypegroup.MinimumSize = new Size(1, 1);
            paytypegroup.Name = "paytypegroup";
            paytypegroup.Padding = new Padding(0, 32, 0, 0);
            paytypegroup.RectColor = Color.FromArgb(107, 134, 194);
            paytypegroup.Size = new Size(304, 52);
            paytypegroup.Style = UIStyle.Custom;
            paytypegroup.StyleCustomMode = true;
            paytypegroup.TabIndex = 2;
            paytypegroup.Text = null;
            paytypegroup.TextAlignment = ContentAlignment.MiddleCenter;
            paytypegroup.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            paytypegroup.ValueChanged += paytypegroup_ValueChanged;
            // 
            // lblprice
            // 
            lblprice.BackColor = Color.FromArgb(24, 34, 65);
            lblprice.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            lblprice.ForeColor = Color.FromArgb(0, 192, 192);
            lblprice.Location = new Point(601, 137);
            lblprice.Name = "lblprice";
            lblprice.Size = new Size(129, 23);
            lblprice.Style = UIStyle.Custom;
            lblprice.StyleCustomMode = true;
            lblprice.TabIndex = 0;
            lblprice.TextAlign = ContentAlignment.MiddleLeft;
            lblprice.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel5
            // 
            uiLabel5.BackColor = Color.FromArgb(24, 34, 65);
            uiLabel5.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiLabel5.ForeColor = Color.White;
            uiLabel5.Location = new Point(511, 141);
            uiLabel5.Name = "uiLabel5";
            uiLabel5.Size = new Size(79, 23);
            uiLabel5.Style = UIStyle.Custom;
            uiLabel5.StyleCustomMode = true;
            uiLabel5.TabIndex = 0;
            uiLabel5.Text = "应付金额";
            uiLabel5.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel5.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // txtcount
            // 
            txtcount.BackColor = Color.FromArgb(24, 34, 65);
            txtcount.FillColor = Color.FromArgb(24, 34, 65);
            txtcount.FillColor2 = Color.FromArgb(24, 34, 65);
            txtcount.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            txtcount.ForeColor = Color.FromArgb(107, 134, 194);
            txtcount.Location = new Point(394, 136);
            txtcount.Margin = new Padding(4, 5, 4, 5);
            txtcount.Minimum = 1;
            txtcount.MinimumSize = new Size(100, 0);
            txtcount.Name = "txtcount";
            txtcount.RectColor = Color.FromArgb(107, 134, 194);
            txtcount.ShowText = false;
            txtcount.Size = new Size(100, 29);
            txtcount.Style = UIStyle.Custom;
            txtcount.StyleCustomMode = true;
            txtcount.TabIndex = 1;
            txtcount.Text = "uiIntegerUpDown1";
            txtcount.TextAlignment = ContentAlignment.MiddleCenter;
            txtcount.Value = 1;
            txtcount.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            txtcount.ValueChanged += txtcount_ValueChanged;
            // 
            // uiLabel1
            // 
            uiLabel1.BackColor = Color.FromArgb(24, 34, 65);
            uiLabel1.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiLabel1.ForeColor = Color.FromArgb(107, 134, 194);
            uiLabel1.Location = new Point(56, 78);
            uiLabel1.Name = "uiLabel1";
            uiLabel1.Size = new Size(200, 23);
            uiLabel1.Style = UIStyle.Custom;
            uiLabel1.StyleCustomMode = true;
            uiLabel1.TabIndex = 1;
            uiLabel1.Text = "国内加速 100+专属路线";
            uiLabel1.TextAlign = ContentAlignment.MiddleCenter;
            uiLabel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.FromArgb(24, 34, 65);
            pictureBox1.Image = Properties.Resources.Advertising001;
            pictureBox1.Location = new Point(92, 15);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(119, 58);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // uiLabel4
            // 
            uiLabel4.BackColor = Color.FromArgb(24, 34, 65);
            uiLabel4.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiLabel4.ForeColor = Color.White;
            uiLabel4.Location = new Point(335, 137);
            uiLabel4.Name = "uiLabel4";
            uiLabel4.Size = new Size(43, 23);
            uiLabel4.Style = UIStyle.Custom;
            uiLabel4.StyleCustomMode = true;
            uiLabel4.TabIndex = 0;
            uiLabel4.Text = "数量";
            uiLabel4.TextAlign = ContentAlignment.MiddleLeft;
            uiLabel4.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel3
            // 
            uiLabel3.BackColor = Color.FromArgb(24, 34, 65);
            uiLabel3.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiLabel3.ForeColor = Color.FromArgb(107, 134, 194);
            uiLabel3.Location = new Point(548, 76);
            uiLabel3.Name = "uiLabel3";
            uiLabel3.Size = new Size(200, 23);
            uiLabel3.Style = UIStyle.Custom;
            uiLabel3.StyleCustomMode = true;
            uiLabel3.TabIndex = 1;
            uiLabel3.Text = "游戏加速 专线加速低延迟";
            uiLabel3.TextAlign = ContentAlignment.MiddleCenter;
            uiLabel3.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiLabel2
            // 
            uiLabel2.BackColor = Color.FromArgb(24, 34, 65);
            uiLabel2.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiLabel2.ForeColor = Color.FromArgb(107, 134, 194);
            uiLabel2.Location = new Point(308, 78);
            uiLabel2.Name = "uiLabel2";
            uiLabel2.Size = new Size(150, 23);
            uiLabel2.Style = UIStyle.Custom;
            uiLabel2.StyleCustomMode = true;
            uiLabel2.TabIndex = 1;
            uiLabel2.Text = "国内视频 音乐加速";
            uiLabel2.TextAlign = ContentAlignment.MiddleCenter;
            uiLabel2.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // pictureBox3
            // 
            pictureBox3.BackColor = Color.FromArgb(24, 34, 65);
            pictureBox3.Image = Properties.Resources.Advertising003;
            pictureBox3.Location = new Point(566, 15);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new Size(142, 58);
            pictureBox3.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox3.TabIndex = 0;
            pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            pictureBox2.BackColor = Color.FromArgb(24, 34, 65);
            pictureBox2.Image = Properties.Resources.Advertising002;
            pictureBox2.Location = new Point(312, 15);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(135, 58);
            pictureBox2.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox2.TabIndex = 0;
            pictureBox2.TabStop = false;
            // 
            // btnpay
            // 
            btnpay.BackColor = Color.FromArgb(24, 34, 65);
            btnpay.Cursor = Cursors.Hand;
            btnpay.Enabled = false;
            btnpay.FillColor = Color.FromArgb(41, 51, 86);
            btnpay.FillColor2 = Color.FromArgb(41, 51, 86);
            btnpay.FillHoverColor = Color.FromArgb(41, 51, 86);
            btnpay.FillPressColor = Color.FromArgb(41, 51, 86);
            btnpay.FillSelectedColor = Color.FromArgb(41, 51, 86);
            btnpay.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            btnpay.Location = new Point(648, 20);
            btnpay.MinimumSize = new Size(1, 1);
            btnpay.Name = "btnpay";
            btnpay.RectColor = Color.FromArgb(41, 51, 86);
            btnpay.RectDisableColor = Color.White;
            btnpay.RectHoverColor = Color.FromArgb(41, 51, 86);
            btnpay.RectPressColor = Color.FromArgb(41, 51, 86);
            btnpay.RectSelectedColor = Color.FromArgb(41, 51, 86);
            btnpay.Size = new Size(100, 35);
            btnpay.Style = UIStyle.Custom;
            btnpay.StyleCustomMode = true;
            btnpay.TabIndex = 3;
            btnpay.Text = "立即支付";
            btnpay.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            btnpay.Click += btnpay_Click;
            // 
            // panelpaytypes
            // 
            panelpaytypes.BackColor = Color.FromArgb(24, 34, 65);
            panelpaytypes.Controls.Add(flypaytype);
            panelpaytypes.Dock = DockStyle.Fill;
            panelpaytypes.FillColor = Color.FromArgb(24, 34, 65);
            panelpaytypes.FillColor2 = Color.FromArgb(24, 34, 65);
            panelpaytypes.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            panelpaytypes.ForeColor = Color.White;
            panelpaytypes.Location = new Point(0, 32);
            panelpaytypes.Margin = new Padding(4, 5, 4, 5);
            panelpaytypes.MinimumSize = new Size(1, 1);
            panelpaytypes.Name = "panelpaytypes";
            panelpaytypes.RectColor = Color.FromArgb(173, 178, 181);
            panelpaytypes.RectSides = ToolStripStatusLabelBorderSides.None;
            panelpaytypes.Size = new Size(623, 96);
            panelpaytypes.Style = UIStyle.Custom;
            panelpaytypes.StyleCustomMode = true;
            panelpaytypes.TabIndex = 2;
            panelpaytypes.Text = "当前币种暂无可用支付方式，请尝试切换其他币种";
            panelpaytypes.TextAlignment = ContentAlignment.TopCenter;
            panelpaytypes.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // flypaytype
            // 
            flypaytype.Dock = DockStyle.Fill;
            flypaytype.FillColor = Color.FromArgb(24, 34, 65);
            flypaytype.FillColor2 = Color.FromArgb(24, 34, 65);
            flypaytype.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            flypaytype.Location = new Point(0, 0);
            flypaytype.Margin = new Padding(4, 5, 4, 5);
            flypaytype.MinimumSize = new Size(1, 1);
            flypaytype.Name = "flypaytype";
            flypaytype.Padding = new Padding(2);
            flypaytype.RectColor = Color.FromArgb(107, 134, 194);
            flypaytype.RectSides = ToolStripStatusLabelBorderSides.None;
            flypaytype.ShowText = false;
            flypaytype.Size = new Size(623, 96);
            flypaytype.Style = UIStyle.Custom;
            flypaytype.StyleCustomMode = true;
            flypaytype.TabIndex = 0;
            flypaytype.Text = null;
            flypaytype.TextAlignment = ContentAlignment.MiddleCenter;
            flypaytype.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // flypanel
            // 
            flypanel.AutoSize = true;
            flypanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            flypanel.BackColor = Color.FromArgb(24, 34, 65);
            flypanel.Dock = DockStyle.Fill;
            flypanel.FillColor = Color.FromArgb(24, 34, 65);
            flypanel.FillColor2 = Color.FromArgb(24, 34, 65);
            flypanel.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            flypanel.Location = new Point(0, 0);
            flypanel.Margin = new Padding(4, 5, 4, 5);
            flypanel.MinimumSize = new Size(1, 1);
            flypanel.Name = "flypanel";
            flypanel.Padding = new Padding(2);
            flypanel.Radius = 0;
            flypanel.RadiusSides = UICornerRadiusSides.None;
            flypanel.RectColor = Color.FromArgb(107, 134, 194);
            flypanel.RectSides = ToolStripStatusLabelBorderSides.Left | ToolStripStatusLabelBorderSides.Right;
            flypanel.ScrollBarColor = Color.FromArgb(173, 178, 181);
            flypanel.ShowText = false;
            flypanel.Size = new Size(2111, 928);
            flypanel.Style = UIStyle.Custom;
            flypanel.StyleCustomMode = true;
            flypanel.TabIndex = 4;
            flypanel.Text = null;
            flypanel.TextAlignment = ContentAlignment.MiddleCenter;
            flypanel.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiPanel1
            // 
            uiPanel1.Controls.Add(uiGroupBox1);
            uiPanel1.Controls.Add(btnpay);
            uiPanel1.Dock = DockStyle.Bottom;
            uiPanel1.FillColor = Color.FromArgb(24, 34, 65);
            uiPanel1.FillColor2 = Color.FromArgb(24, 34, 65);
            uiPanel1.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiPanel1.Location = new Point(0, 1106);
            uiPanel1.Margin = new Padding(4, 5, 4, 5);
            uiPanel1.MinimumSize = new Size(1, 1);
            uiPanel1.Name = "uiPanel1";
            uiPanel1.RectColor = Color.FromArgb(107, 134, 194);
            uiPanel1.Size = new Size(2111, 138);
            uiPanel1.Style = UIStyle.Custom;
            uiPanel1.StyleCustomMode = true;
            uiPanel1.TabIndex = 6;
            uiPanel1.Text = null;
            uiPanel1.TextAlignment = ContentAlignment.MiddleCenter;
            uiPanel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // uiGroupBox1
            // 
            uiGroupBox1.Controls.Add(panelpaytypes);
            uiGroupBox1.FillColor = Color.FromArgb(24, 34, 65);
            uiGroupBox1.FillColor2 = Color.FromArgb(24, 34, 65);
            uiGroupBox1.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            uiGroupBox1.ForeColor = Color.White;
            uiGroupBox1.Location = new Point(4, 5);
            uiGroupBox1.Margin = new Padding(5);
            uiGroupBox1.MinimumSize = new Size(1, 1);
            uiGroupBox1.Name = "uiGroupBox1";
            uiGroupBox1.Padding = new Padding(0, 32, 0, 0);
            uiGroupBox1.RectColor = Color.FromArgb(107, 134, 194);
            uiGroupBox1.RectSides = ToolStripStatusLabelBorderSides.None;
            uiGroupBox1.Size = new Size(623, 128);
            uiGroupBox1.Style = UIStyle.Custom;
            uiGroupBox1.StyleCustomMode = true;
            uiGroupBox1.TabIndex = 5;
            uiGroupBox1.Text = "支付方式";
            uiGroupBox1.TextAlignment = ContentAlignment.MiddleCenter;
            uiGroupBox1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // panlecontent
            // 
            panlecontent.Controls.Add(flypanel);
            panlecontent.Dock = DockStyle.Fill;
            panlecontent.FillColor = Color.FromArgb(24, 34, 65);
            panlecontent.FillColor2 = Color.FromArgb(24, 34, 65);
            panlecontent.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point);
            panlecontent.Location = new Point(0, 178);
            panlecontent.Margin = new Padding(4, 5, 4, 5);
            panlecontent.MinimumSize = new Size(1, 1);
            panlecontent.Name = "panlecontent";
            panlecontent.RectColor = Color.FromArgb(107, 134, 194);
            panlecontent.Size = new Size(2111, 928);
            panlecontent.Style = UIStyle.Custom;
            panlecontent.StyleCustomMode = true;
            panlecontent.TabIndex = 7;
            panlecontent.Text = null;
            panlecontent.TextAlignment = ContentAlignment.MiddleCenter;
            panlecontent.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            // 
            // Subscribe
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(2111, 1244);
            Controls.Add(panlecontent);
            Controls.Add(uiPanel1);
            Controls.Add(panelinfo);
            Name = "Subscribe";
            RectColor = Color.FromArgb(173, 178, 181);
            Style = UIStyle.Custom;
            Text = "订阅";
            Load += PurchaseFrm_Load;
            panelinfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox3).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            panelpaytypes.ResumeLayout(false);
            uiPanel1.ResumeLayout(false);
            uiGroupBox1.ResumeLayout(false);
            panlecontent.ResumeLayout(false);
            panlecontent.PerformLayout();
            ResumeLayout(false);
        }

        private UIPanel panelinfo;
        private UILabel uiLabel3;
        private UILabel uiLabel2;
        private UILabel uiLabel1;
        private PictureBox pictureBox3;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private UIFlowLayoutPanel flypanel;
        private UIIntegerUpDown txtcount;
        private UILabel uiLabel4;
        private UILabel lblprice;
        private UILabel uiLabel5;
        private UIButton btnpay;
        private UIPanel panelpaytypes;
        private UIPanel uiPanel1;
        private UIGroupBox uiGroupBox1;
        private UIFlowLayoutPanel flypaytype;
        private UIPanel panlecontent;
        private UIRadioButtonGroupEx paytypegroup;
    }
}
