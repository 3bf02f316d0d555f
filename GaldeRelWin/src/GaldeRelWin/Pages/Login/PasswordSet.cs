/*
 * A modal form that collects an optional old password, a new password and its confirmation, checks
 * them in order, then sends them to the account actor. The constructor's isfirst flag hides the
 * old-password box and skips the old-password checks. Any failed check or failed save shows an
 * error tip and leaves the form open. On success, AfterSet runs and then the form closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;
using GaldeRel;
using GaldeRel.Actor;


namespace GaldeRelWin.Pages.Login
{
    public class PasswordSet : UIEditForm
    {
        private readonly IAccountActor _accountActor;
        private readonly IConfigActor _configActor;

        /// <summary>
        /// Set once in the constructor; when true, btnOK_Click skips both old-password checks.
        /// </summary>
        private bool _isfirst;

        /// <summary>
        /// Invoked after a successful save and before Close; its bool result is ignored.
        /// </summary>
        public Func<bool>? AfterSet { get; set; }

        public PasswordSet(IAccountActor accountActor, IConfigActor configActor,bool isfirst=false)
        {
            InitializeComponent();
            _accountActor = accountActor;
            _configActor = configActor;
            _isfirst = isfirst;
            txtoldpass.Visible = !isfirst;
        }

        /// <summary>
        /// All three boxes share this handler, and sender picks the box, so each box keeps its own
        /// mask state. A PasswordChar of '\0' shows the text plainly.
        /// </summary>
        private void txtpassword_ButtonClick(object sender, EventArgs e)
        {
            UITextBox txt = (UITextBox)sender;
            if (txt.ButtonSymbol == 61552)
            {
                txt.ButtonSymbol = 61550;
                txt.PasswordChar = '\0';
            }
            else
            {
                txt.ButtonSymbol = 61552;
                txt.PasswordChar = '*';
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private async void btnOK_Click(object sender, EventArgs e)
        {
            var  oldPassword = txtoldpass.Text;
            var password = txtpassword.Text;
            // An empty old password becomes null, so first-time setup sends null to
            // ChangePasswordAsync.
            if (oldPassword == string.Empty)
            {
                oldPassword = null;
            }
            if (!_isfirst)
            {
                if (string.IsNullOrEmpty(oldPassword))
                {
                    ShowErrorTip("旧密码不能为空");
                    return;
                }

                // This is reached only with a non-empty old password; for example, old "abc" and
                // new "abc" stop here.
                if (password == oldPassword)
                {
                    ShowErrorTip("新密码和旧密码不能一致");
                    return;
                }
            }

            if (string.IsNullOrEmpty(password))
            {
                ShowErrorTip("新密码不能为空");
                return;
            }

            if (password != txtconfirmpassword.Text)
            {
                ShowErrorTip("两次新密码输入不一致");
                return;
            }
            

            // On failure, the service's Code and Message are shown in the tip.
            var result = await _accountActor.ChangePasswordAsync(oldPassword,password);
            if (!result.IsSucceeded)
            {
                ShowErrorTip($"设置/修改密码失败：{result.Code} {result.Message}");
                return;
            }

            ShowInfoTip("密码修改成功");
            AfterSet?.Invoke();
            Close();
        }


        #region Windows Forms Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        private void InitializeComponent()
{
            txtconfirmpassword = new Sunny.UI.UITextBox();
            txtpassword = new Sunny.UI.UITextBox();
            txtoldpass = new Sunny.UI.UITextBox();
            pnlBtm.SuspendLayout();
            SuspendLayout();
            // 
            // pnlBtm
            // 
            pnlBtm.FillColor = Color.FromArgb(24, 34, 65);
            pnlBtm.FillColor2 = Color.FromArgb(24, 34, 65);
            pnlBtm.Location = new Point(1, 244);
            pnlBtm.RectColor = Color.FromArgb(24, 34, 65);
            pnlBtm.Size = new Size(453, 55);
            pnlBtm.Style = UIStyle.Custom;
            // 
            // btnCancel
            // 
            btnCancel.FillColor = Color.FromArgb(107, 134, 194);
            btnCancel.FillColor2 = Color.FromArgb(107, 134, 194);
            btnCancel.FillHoverColor = Color.FromArgb(107, 134, 194);
            btnCancel.FillPressColor = Color.FromArgb(107, 134, 194);
            btnCancel.FillSelectedColor = Color.FromArgb(107, 134, 194);
            btnCancel.Location = new Point(262, 12);
            btnCancel.RectColor = Color.FromArgb(107, 134, 194);
            btnCancel.RectHoverColor = Color.FromArgb(107, 134, 194);
            btnCancel.RectPressColor = Color.FromArgb(107, 134, 194);
            btnCancel.RectSelectedColor = Color.FromArgb(107, 134, 194);
            btnCancel.Style = UIStyle.Custom;
            btnCancel.StyleCustomMode = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOK
            // 
            btnOK.FillColor = Color.FromArgb(107, 134, 194);
            btnOK.FillColor2 = Color.FromArgb(107, 134, 194);
            btnOK.FillHoverColor = Color.FromArgb(107, 134, 194);
            btnOK.FillPressColor = Color.FromArgb(107, 134, 194);
            btnOK.FillSelectedColor = Color.FromArgb(107, 134, 194);
            btnOK.Location = new Point(119, 12);
            btnOK.RectColor = Color.FromArgb(107, 134, 194);
            btnOK.RectHoverColor = Color.FromArgb(107, 134, 194);
            btnOK.RectPressColor = Color.FromArgb(107, 134, 194);
            btnOK.RectSelectedColor = Color.FromArgb(107, 134, 194);
            btnOK.Style = UIStyle.Custom;
            btnOK.StyleCustomMode = true;
            btnOK.Click += btnOK_Click;
            // 
            // txtconfirmpassword
            // 
            txtconfirmpassword.ButtonFillColor = Color.FromArgb(107, 134, 194);
            txtconfirmpassword.ButtonFillHoverColor = Color.FromArgb(107, 134, 194);
            txtconfirmpassword.ButtonFillPressColor = Color.FromArgb(41, 51, 86);
            txtconfirmpassword.ButtonSymbol = 61552;
            txtconfirmpassword.ButtonSymbolSize = 30;
            txtconfirmpassword.ButtonWidth = 35;
            txtconfirmpassword.Cursor = Cursors.IBeam;
            txtconfirmpassword.FillColor = Color.WhiteSmoke;
            txtconfirmpassword.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtconfirmpassword.ForeColor = Color.FromArgb(107, 134, 194);
            txtconfirmpassword.Location = new Point(97, 171);
            txtconfirmpassword.Margin = new Padding(4, 5, 4, 5);
            txtconfirmpassword.MinimumSize = new Size(1, 16);
            txtconfirmpassword.Name = "txtconfirmpassword";
            txtconfirmpassword.PasswordChar = '*';
            txtconfirmpassword.RectColor = Color.FromArgb(173, 178, 181);
            txtconfirmpassword.ScrollBarColor = Color.FromArgb(173, 178, 181);
            txtconfirmpassword.ShowButton = true;
            txtconfirmpassword.ShowText = false;
            txtconfirmpassword.Size = new Size(306, 40);
            txtconfirmpassword.Style = UIStyle.Custom;
            txtconfirmpassword.StyleCustomMode = true;
            txtconfirmpassword.Symbol = 61475;
            txtconfirmpassword.SymbolColor = Color.FromArgb(110, 134, 210);
            txtconfirmpassword.TabIndex = 34;
            txtconfirmpassword.TextAlignment = ContentAlignment.MiddleLeft;
            txtconfirmpassword.Watermark = "请再次输入新密码";
            txtconfirmpassword.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            txtconfirmpassword.ButtonClick += txtpassword_ButtonClick;
            // 
            // txtpassword
            // 
            txtpassword.ButtonFillColor = Color.FromArgb(107, 134, 194);
            txtpassword.ButtonFillHoverColor = Color.FromArgb(107, 134, 194);
            txtpassword.ButtonFillPressColor = Color.FromArgb(41, 51, 86);
            txtpassword.ButtonSymbol = 61552;
            txtpassword.ButtonSymbolSize = 30;
            txtpassword.ButtonWidth = 35;
            txtpassword.Cursor = Cursors.IBeam;
            txtpassword.FillColor = Color.WhiteSmoke;
            txtpassword.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtpassword.ForeColor = Color.FromArgb(107, 134, 194);
            txtpassword.Location = new Point(97, 111);
            txtpassword.Margin = new Padding(4, 5, 4, 5);
            txtpassword.MinimumSize = new Size(1, 16);
            txtpassword.Name = "txtpassword";
            txtpassword.PasswordChar = '*';
            txtpassword.RectColor = Color.FromArgb(173, 178, 181);
            txtpassword.ScrollBarColor = Color.FromArgb(173, 178, 181);
            txtpassword.ShowButton = true;
            txtpassword.ShowText = false;
            txtpassword.Size = new Size(306, 40);
            txtpassword.Style = UIStyle.Custom;
            txtpassword.StyleCustomMode = true;
            txtpassword.Symbol = 61475;
            txtpassword.SymbolColor = Color.FromArgb(110, 134, 210);
            txtpassword.TabIndex = 34;
            txtpassword.TextAlignment = ContentAlignment.MiddleLeft;
            txtpassword.Watermark = "请输入新密码";
            txtpassword.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            txtpassword.ButtonClick += txtpassword_ButtonClick;
            // 
            // txtoldpass
            // 
            txtoldpass.ButtonFillColor = Color.FromArgb(107, 134, 194);
            txtoldpass.ButtonFillHoverColor = Color.FromArgb(107, 134, 194);
            txtoldpass.ButtonFillPressColor = Color.FromArgb(41, 51, 86);
            txtoldpass.ButtonSymbol = 61552;
            txtoldpass.ButtonSymbolSize = 30;
            txtoldpass.ButtonWidth = 35;
            txtoldpass.Cursor = Cursors.IBeam;
            txtoldpass.FillColor = Color.WhiteSmoke;
            txtoldpass.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            txtoldpass.ForeColor = Color.FromArgb(107, 134, 194);
            txtoldpass.Location = new Point(97, 54);
            txtoldpass.Margin = new Padding(4, 5, 4, 5);
            txtoldpass.MinimumSize = new Size(1, 16);
            txtoldpass.Name = "txtoldpass";
            txtoldpass.PasswordChar = '*';
            txtoldpass.RectColor = Color.FromArgb(173, 178, 181);
            txtoldpass.ScrollBarColor = Color.FromArgb(173, 178, 181);
            txtoldpass.ShowButton = true;
            txtoldpass.ShowText = false;
            txtoldpass.Size = new Size(306, 40);
            txtoldpass.Style = UIStyle.Custom;
            txtoldpass.StyleCustomMode = true;
            txtoldpass.Symbol = 61475;
            txtoldpass.SymbolColor = Color.FromArgb(110, 134, 210);
            txtoldpass.TabIndex = 34;
            txtoldpass.TextAlignment = ContentAlignment.MiddleLeft;
            txtoldpass.Watermark = "请输入旧密码";
            txtoldpass.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            txtoldpass.ButtonClick += txtpassword_ButtonClick;
            // 
            // PasswordSet
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(24, 34, 65);
            ClientSize = new Size(455, 302);
            ControlBoxFillHoverColor = Color.FromArgb(24, 34, 65);
            Controls.Add(txtoldpass);
            Controls.Add(txtpassword);
            Controls.Add(txtconfirmpassword);
            Name = "PasswordSet";
            RectColor = Color.FromArgb(24, 34, 65);
            Style = UIStyle.Custom;
            StyleCustomMode = true;
            Text = "密码设置";
            TitleColor = Color.FromArgb(24, 34, 65);
            ZoomScaleRect = new Rectangle(15, 15, 800, 450);
            Controls.SetChildIndex(txtconfirmpassword, 0);
            Controls.SetChildIndex(txtpassword, 0);
            Controls.SetChildIndex(txtoldpass, 0);
            Controls.SetChildIndex(pnlBtm, 0);
            pnlBtm.ResumeLayout(false);
            ResumeLayout(false);
        }


        private Sunny.UI.UITextBox txtconfirmpassword;
        private Sunny.UI.UITextBox txtpassword;
        private Sunny.UI.UITextBox txtoldpass;

        #endregion
    }
}
