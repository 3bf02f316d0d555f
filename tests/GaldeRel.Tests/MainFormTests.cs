/*
 * Checks the main window as a whole. It covers the title and home page content after load, tab
 * switching from the side menu and the header, tray menu actions and minimising, and the sign-in
 * refresh at start. It also checks whether the update window appears, depending on the feed
 * version posted to the stub server. Each test runs in RunUi, so open forms are closed and console
 * output is restored when the test ends.
 */
using GaldeRel.Actor;
using GaldeRelWin.Pages;
using Sunny.UI;

namespace GaldeRel.Tests
{
    public class MainFormTests : MainFormTestBase
    {
        [Fact]
        public void The_main_window_shows_the_version_the_location_and_the_scrolling_announcements()
        {
            RunUi(async () =>
            {
                await ShowMainFormAsync();

                // The title carries the version followed by an opening parenthesis; nothing after
                // that is checked.
                Assert.StartsWith("海归Returnees 1.0.0 (", MainForm.Text);
                var index = Page<Index>();
                await UiThread.WaitFor(() => Field<UILabel>(index, "lbllocation").Text.Contains("127.0.0.1"));
                await UiThread.WaitFor(() => Field<UIScrollingText>(index, "marquee").Text.Contains("欢迎使用"));
                await UiThread.WaitFor(() => Field<UISymbolButton>(index, "btnmodelchoose").Text == "全局模式");
            });
        }

        [Fact]
        public void Each_side_menu_page_opens_and_the_header_switches_groups()
        {
            RunUi(async () =>
            {
                await ShowMainFormAsync();

                // Group 2 holds three pages; each page is selected by its text within its group.
                foreach (var (group, page) in new[] { (0, "网络加速"), (1, "订阅"), (2, "用户信息"), (2, "公告"), (2, "推广计划") })
                {
                    MainForm.SetTabControIndex(group, page);
                    Assert.Equal(page, MainForm.MainTabControl.SelectedTab.Text);
                }

                // Choosing a header index selects the first page of that group.
                MainForm.Header.SelectedIndex = 1;
                Assert.Equal("订阅", MainForm.MainTabControl.SelectedTab.Text);
                MainForm.Header.SelectedIndex = 0;
                Assert.Equal("网络加速", MainForm.MainTabControl.SelectedTab.Text);
            });
        }

        [Fact]
        public void The_tray_menu_shows_hides_tells_the_version_and_exits_and_minimising_hides()
        {
            RunUi(async () =>
            {
                await ShowMainFormAsync();

                Click(MainForm, "tsmihide_Click");
                Assert.False(MainForm.Visible);
                Click(MainForm, "tsmishow_Click");
                Assert.True(MainForm.Visible);

                // Asked again now and then, in case the window manager was not yet ready.
                for (int i = 0; MainForm.Visible && i < 200; i++)
                {
                    // Minimising is requested again every 30 passes (about every 3 seconds) for up
                    // to 200 passes (about 20 seconds), until the window hides.
                    if (i % 30 == 0) MainForm.WindowState = FormWindowState.Minimized;
                    await Task.Delay(100);
                }
                Assert.False(MainForm.Visible);
                Click(MainForm, "tsmishow_Click");
                await UiThread.WaitFor(() => MainForm.Visible);

                // Run through BeginInvoke because the About handler shows a modal message box,
                // which would block this step.
                MainForm.BeginInvoke(new Action(() => Click(MainForm, "关于ToolStripMenuItem_Click")));
                await UiThread.WaitFor(() => Output.Contains("[message] 关于: 1.0.0"));
                (await OpenedAsync<Form>(i => i.Text == "关于")).Close();

                Click(MainForm, "tsmiexit_Click");
                await UiThread.WaitFor(() => !MainForm.Visible);
            });
        }

        [Fact]
        public void A_stored_sign_in_is_refreshed_at_start()
        {
            RunUi(async () =>
            {
                await SignInAsync();
                MainForm.Show();
                await UiThread.WaitFor(() => Output.Contains("[tip] success: 登录刷新成功！"));
            });
        }

        [Fact]
        public void A_failed_refresh_at_start_asks_to_sign_in_again()
        {
            RunUi(async () =>
            {
                await SignInAsync();
                // After the reset, refreshing the stored sign-in is expected to fail, which opens
                // the login form.
                StubServer.Reset();
                MainForm.Show();
                var login = await OpenedAsync<GaldeRelWin.Pages.Login.LoginForm>();
                Assert.Contains("[tip] error: 登录刷新失败，请重新登录！", Output);
                login.Close();
            });
        }

        [Fact]
        public void An_equal_feed_version_brings_up_no_updater_window()
        {
            RunUi(async () =>
            {
                await ShowMainFormAsync();
                // Gives a late updater window time to appear before checking that none did.
                await Task.Delay(500);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), i => i.Text == "软件更新");
            });
        }

        [Fact]
        public void A_newer_feed_version_brings_up_the_updater_window()
        {
            // Posted before the window is shown, so the load's update check already sees version
            // 1.2.0.
            StubServer.Post("/stub/feed-version", new { version = "1.2.0" });
            RunUi(async () =>
            {
                MainForm.Show();
                await OpenedAsync<Form>(i => i.Text == "软件更新");
                Assert.Contains("1.2.0", Output);
            });
        }
    }
}
