/*
 * Shows a sign-in page filling this window and reacts when that page reports a successful sign-in.
 * The page gets the same account, config and app actors the form was given, and calls back into
 * the form through its AfterLogin delegate. On that callback the form marks its result OK,
 * refreshes the main window's user details according to which page owns the dialog, then closes.
 */
using Microsoft.Extensions.DependencyInjection;
using Sunny.UI;
using System;
using System.ComponentModel;
using GaldeRel.Actor;
using GaldeRelWin.Forms.UserControls;

namespace GaldeRelWin.Pages.Login
{
    public class LoginForm : UIForm
    {
        protected readonly IAccountActor _accountActor;
        protected readonly IConfigActor _configActor;
        protected readonly IAppActor app_actor;
        private System.ComponentModel.IContainer components;
        public LoginForm(IAccountActor accountActor, IConfigActor configActor, IAppActor app_actor)
        {
            InitializeComponent();
            this._accountActor = accountActor;
            this._configActor = configActor;
            this.app_actor = app_actor;
            var page = new LoginPage(_accountActor, _configActor, this.app_actor);
            // This delegate is how the page hands control back to the form for the refresh and
            // close.
            page.AfterLogin = afterlogin;
            page.Dock = System.Windows.Forms.DockStyle.Fill;
            base.Controls.Add(page);
        }
        private bool afterlogin()
        {
            // The result is set before Close so a ShowDialog caller receives OK.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            RefreshLogin();
            this.Close();
            return true;
        }
        private void RefreshLogin()
        {
            this.DialogResult = DialogResult.OK;
            // The owner decides the refresh: a UserBaseInfo owner reloads itself, refreshes the
            // MainForm and switches it to tab 2, then returns early, while Index and Subscribe
            // owners only refresh the MainForm's user details.
            if (this.Owner is Actor.Resources.UserBaseInfo)
            {
                var owner = (Actor.Resources.UserBaseInfo)this.Owner;
                owner.ReloadBaseInfo();
                // Reaching the MainForm relies on the owner sitting exactly three Parent levels
                // beneath it.
                var form = owner.Parent.Parent.Parent as MainForm;
                form.RefreshPageUserBaseInfo();
                form.SetTabControIndex(2, "用户信息");
                return;
            }
            if (this.Owner is Index)
            {
                var form = (this.Owner as Index).Parent.Parent.Parent as MainForm;
                form.RefreshPageUserBaseInfo();
            }
            if (this.Owner is Subscribe)
            {
                var form = (this.Owner as Subscribe).Parent.Parent.Parent as MainForm;
                form.RefreshPageUserBaseInfo();
            }
        }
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
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(24, 34, 65);
            this.ClientSize = new System.Drawing.Size(669, 505);
            this.ControlBoxFillHoverColor = System.Drawing.Color.FromArgb(24, 34, 65);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginFrm";
            this.RectColor = System.Drawing.Color.FromArgb(24, 34, 65);
            this.Style = Sunny.UI.UIStyle.Custom;
            this.Text = "登陆";
            this.TitleColor = System.Drawing.Color.FromArgb(24, 34, 65);
            this.ZoomScaleRect = new System.Drawing.Rectangle(15, 15, 800, 450);
            this.ResumeLayout(false);

        }
    }
}
