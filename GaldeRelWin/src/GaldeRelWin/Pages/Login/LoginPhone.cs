/*
 * Runs phone sign-in. The load handler fills a country-code grid, and the grid's handlers copy the
 * chosen code into the combo's text. That text is prefixed to the typed number for both the code
 * request and the sign-in. A successful code request starts a one-second timer that counts the
 * request button down before re-enabling it. Sign-in needs both boxes filled and the agreement box
 * checked; on success the profile is reloaded, the owning window is refreshed, a password prompt
 * may follow, and the dialog closes.
 */
using GaldeRel;
using GaldeRel.Actor;
using GaldeRel.Actor.Internal.Core;
using Microsoft.Extensions.Logging;
using Sunny.UI;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GaldeRelWin.Pages.Login
{
    public partial class LoginPhone : UIForm
    {
        /// <summary>
        /// Sends the text-message code, signs in, and holds the Profile that is read after sign-in.
        /// </summary>
        private readonly IAccountActor _accountActor;

        /// <summary>
        /// Only handed on to the password dialog.
        /// </summary>
        private readonly IConfigActor _configActor;

        public LoginPhone(IAccountActor accountActor, IConfigActor configActor)
        {
            InitializeComponent();
            _accountActor = accountActor;
            _configActor = configActor;

            Controls.Add(panellogin);
            // The countdown ends with the dialog.
            FormClosed += (sender, e) => t.Dispose();
            // The handlers and the filter read cells by the "代码" name, so these names must stay in
            // step with the DataTable columns built in LoginInfo_Load.
            gdcode.DataGridView.AddColumn("代码", "代码", 100, DataGridViewContentAlignment.MiddleCenter, true);
            gdcode.DataGridView.AddColumn("名称", "名称", 100, DataGridViewContentAlignment.MiddleCenter, true);

            gdcode.DataGridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

            gdcode.DataGridView.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            gdcode.DataGridView.RowHeadersVisible = false;
            gdcode.DataGridView.AllowUserToAddRows = false;
            gdcode.DataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gdcode.DataGridView.RowHeadersVisible = false;
            gdcode.DataGridView.ReadOnly = true;

            // The double-click, index-change and value-change handlers all copy the row's 代码 cell
            // into gdcode.Text, which getcode_Click and btnOK_Click then read as the calling code.
            gdcode.DataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(DataGridView_CellDoubleClick);
            gdcode.SelectIndexChange += Gdcode_SelectIndexChange;
            gdcode.ShowFilter = true;
            // Typing in the drop-down filters rows by calling code, not by country name.
            gdcode.FilterColumnName = "代码";
            gdcode.ItemSize = new Size(400, 240);
            gdcode.DataGridView.AutoSize = true;
            gdcode.ValueChanged += Gdcode_ValueChanged;
            gdcode.DataGridView.Style = Sunny.UI.UIStyle.Custom;
            gdcode.DataGridView.StyleCustomMode = true;

            gdcode.DataGridView.GridColor = Color.FromArgb(107, 134, 194);
            gdcode.DataGridView.StripeEvenColor = Color.GhostWhite;
            gdcode.DataGridView.StripeOddColor = Color.FromArgb(206, 211, 227);
        }

        private async void LoginInfo_Load(object sender, EventArgs e)
        {
            var dt = new DataTable();
            dt.Columns.Add("名称");
            dt.Columns.Add("代码");
            // Each key goes into the 名称 column and its value into the 代码 column.
            foreach (var item in CommonHelpere.NationalCodes.Keys)
            {
                dt.Rows.Add(item, CommonHelpere.NationalCodes[item]);
            }
            gdcode.DataGridView.DataSource = dt;

            // Stays disabled until the KeyUp handlers see both the number and the code filled in.
            btnOK.Enabled = false;
        }

        private void Gdcode_ValueChanged(object sender, object value)
        {
            // Falls back to the first row, so the text holds some code whenever rows exist.
            if (gdcode.DataGridView.SelectedIndex < 0)
            {
                gdcode.DataGridView.SelectedIndex = 0;
            }

            if (gdcode.DataGridView.SelectedRows != null && gdcode.DataGridView.SelectedRows.Count > 0)
            {
                // 显示选中内容在文本框中
                var row = gdcode.DataGridView.SelectedRows[0];
                gdcode.Text = row.Cells["代码"].Value.ToString();
            }
            else
            {
                gdcode.Text = "";
            }
        }

        private void DataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header has no row.
            if (e.RowIndex < 0) return;
            var row = gdcode.DataGridView.Rows[e.RowIndex];
            gdcode.Text = row.Cells["代码"].Value.ToString();
        }

        private void Gdcode_SelectIndexChange(object sender, int index)
        {
            var row = gdcode.DataGridView.Rows[index];
            gdcode.Text = row.Cells["代码"].Value.ToString();
        }

        private async void getcode_Click(object sender, EventArgs e)
        {
            //手机号
            if (string.IsNullOrEmpty(txtmobile.Text.Trim()))
            {
                ShowErrorTip("请输入手机号", 1000);
                return;
            }
            try
            {
                getcode.Enabled = false;
                // The code text and the number are joined with no separator, so a code cell of
                // "44" and a number of "7700" give "447700". btnOK_Click builds the same string,
                // so both requests name the same number.
                var mobile = $"{gdcode.Text.Trim()}{txtmobile.Text.Trim()}";
                var result = await _accountActor.MobileLoginSendCodeAsync(mobile);

                if (result.Code == ResultCode.Success)
                {
                    ShowSuccessTip("验证码已发送，请注意查收", 1000);

                    t.Interval = 1000;
                    // Removing the handler before adding it keeps a single handler when the code
                    // is requested again; two handlers would decrement count twice per second.
                    t.Tick -= T_Tick;
                    t.Tick += T_Tick;
                    // Trace: the ticks show 58 down to 0, and the tick that finds count at 0 stops
                    // the timer and restores the caption, about 60 seconds in all.
                    count = 59;
                    t.Start();
                }
                else
                {
                    ShowErrorTip(result.Message, 1000);
                }
            }
            catch (ApiException apiEx)
            {
                ShowErrorTip(apiEx.Message, 1000);
            }
            finally
            {
                // Runs on every path; after a success the countdown has started and keeps the
                // button disabled.
                getcode.Enabled = !t.Enabled;
            }
        }

        private Timer t = new Timer();

        private int count = 60;

        private void T_Tick(object sender, EventArgs e)
        {
            if (count > 0)
            {
                getcode.Enabled = false;
                getcode.Text = (--count).ToString();
            }
            else
            {
                t.Stop();
                getcode.Enabled = true;
                getcode.Text = "获取验证码";
            }
        }

        private void txtmobile_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace reach the box; other keystrokes are swallowed.
            if (e.KeyChar != '\b' && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void txtmobile_KeyUp(object sender, KeyEventArgs e)
        {
            // Same rule as txtcode_KeyUp; both handlers are needed because either box may be
            // edited last.
            btnOK.Enabled = !(string.IsNullOrEmpty(txtmobile.Text.Trim()) || string.IsNullOrEmpty(txtcode.Text.Trim()));
        }

        private void txtcode_KeyUp(object sender, KeyEventArgs e)
        {
            btnOK.Enabled = !(string.IsNullOrEmpty(txtmobile.Text.Trim()) || string.IsNullOrEmpty(txtcode.Text.Trim()));
        }

        private async void btnOK_Click(object sender, EventArgs e)
        {
            // The box starts checked in the designer, so this blocks only a user who clears it.
            if (!chkagree.Checked)
            {
                ShowErrorTip("请先同意并阅读服务协议和隐私政策", 1000);
                return;
            }

            var mobile = $"{gdcode.Text.Trim()}{txtmobile.Text.Trim()}";
            var code = txtcode.Text.Trim();

            var result = await _accountActor.MobileLoginAsync(mobile, code);
            if (result.IsSucceeded)
            {
                //获取vip信息
                await _accountActor.GetProfileAsync(true);
                DialogResult = DialogResult.OK;

                RefreshLogin();

                //提示设置密码
                if (_accountActor.Profile?.Password_set == false)
                {
                    // Shown modally, so Close waits until the password dialog is dismissed.
                    using (var password_set = new PasswordSet(_accountActor, _configActor, true)) password_set.ShowDialog();
                }

                Close();
            }
            else
            {
                ShowErrorTip(result.Message, 1000);
            }
        }

        private void RefreshLogin()
        {
            DialogResult = DialogResult.OK;
            // The main window is found by climbing three Parent levels from the owner. Any other
            // owner type refreshes nothing, though DialogResult is still OK.
            if (Owner is Actor.Resources.UserBaseInfo)
            {
                var par = Owner as Actor.Resources.UserBaseInfo;
                par.ReloadBaseInfo();
                var container = par.Parent.Parent.Parent as MainForm;
                container.RefreshPageUserBaseInfo();
                // Only for this owner type does the main window also switch to tab index 2.
                container.SetTabControIndex(2, "用户信息");
            }
            else if (Owner is Index)
            {
                var par = Owner as Index;
                var container = par.Parent.Parent.Parent as MainForm;
                container.RefreshPageUserBaseInfo();
            }
            else if (Owner is Subscribe)
            {
                var par = Owner as Subscribe;
                var container = par.Parent.Parent.Parent as MainForm;
                container.RefreshPageUserBaseInfo();
            }
        }

        private void likserver_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // UseShellExecute lets the shell open the link in the default browser; with .NET's
            // default of false, Process.Start cannot open a URL.
            Process.Start(new ProcessStartInfo("https://service.example/terms") { UseShellExecute = true });
        }

        private void linkprivite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(new ProcessStartInfo("https://service.example/privacy") { UseShellExecute = true });
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
