/*
 * Drives the subscription, notice and promotion pages of the main form inside a UI-thread
 * scenario, reaching their controls and handlers by member name, and checks what the server's
 * seeded data makes them show. Each test opens its page through a helper that waits until the
 * page's asynchronous load has filled the controls, then calls handlers directly as the user's
 * clicks would. HtmlErrorServer is swapped in around one step to make a request fail while the
 * page stays open. Signing in first decides whether payment methods and promotion details appear.
 */
using GaldeRel.Actor;
using GaldeRel.Actor.Internal.Core;
using GaldeRelWin.Forms;
using GaldeRelWin.Pages;
using GaldeRelWin.Pages.User;
using Sunny.UI;

namespace GaldeRel.Tests
{
    public class SubscriptionPagesTests : MainFormTestBase
    {
        /// <summary>
        /// Switching to tab 1 starts the page's load. Waiting for three currencies and a non-empty
        /// price means both the currency list and a first plan price have arrived before a test
        /// touches them.
        /// </summary>
        private async Task<Subscribe> OpenSubscribeAsync()
        {
            await ShowMainFormAsync();
            MainForm.SetTabControIndex(1, "订阅");
            var page = Page<Subscribe>();
            await UiThread.WaitFor(() => Field<List<long>>(page, "paytyapes").Count == 3 && Field<UILabel>(page, "lblprice").Text != "");
            return page;
        }

        /// <summary>
        /// The radio index is looked up from the currency's numeric value in the page's own list,
        /// so the order of paytyapes, not of the enum, decides which button is chosen; the
        /// ValueChanged handler is then called directly to trigger the reload.
        /// </summary>
        private static void ChooseCurrency(Subscribe page, Currency currency)
        {
            Field<UIRadioButtonGroupEx>(page, "paytypegroup").SelectedIndex = Field<List<long>>(page, "paytyapes").IndexOf((long)currency);
            Call(page, "paytypegroup_ValueChanged", page, 0, "");
        }

        [Fact]
        public void Plans_follow_the_currency_a_tile_click_selects_and_the_quantity_multiplies_the_total()
        {
            RunUi(async () =>
            {
                var page = await OpenSubscribeAsync();
                // The labels follow the order of the page's currency list.
                Assert.Equal(new[] { "美元", "人民币", "港币" }, Field<UIRadioButtonGroupEx>(page, "paytypegroup").Items.Cast<object>().Select(i => i.ToString()));

                ChooseCurrency(page, Currency.HKD);
                // The prefix only changes once the HKD plans have arrived, so reading the tiles
                // before this could pick up the previous currency's plans.
                await UiThread.WaitFor(() => Field<UILabel>(page, "lblprice").Text.StartsWith("HK$"));
                var tiles = Field<UIFlowLayoutPanel>(page, "flypanel").Panel.Controls.OfType<UIPanel>().ToList();
                var plan = (SubscriptionModel)tiles[1].Tag;
                Call(page, "Select_Click", tiles[1], EventArgs.Empty);
                Assert.Same(plan, Field<SubscriptionModel>(page, "currentModel"));
                Assert.Equal("HK$" + plan.Price, Field<UILabel>(page, "lblprice").Text);

                var count = Field<UIIntegerUpDown>(page, "txtcount");
                // With a plan price of 30, a quantity of 3 shows HK$90.
                count.Value = 3;
                Assert.Equal("HK$" + plan.Price * 3, Field<UILabel>(page, "lblprice").Text);
                // The quantity reads 1 afterwards, so it cannot go below 1.
                count.Value = 0;
                Assert.Equal(1, count.Value);

                // The last plan stays chosen in another currency.
                Call(page, "Select_Click", tiles[3], EventArgs.Empty);
                ChooseCurrency(page, Currency.USD);
                await UiThread.WaitFor(() => Field<UILabel>(page, "lblprice").Text.StartsWith("US$"));
                Assert.Equal(3, Field<int>(page, "currentindex"));

                // A failed plan request shows its message and keeps the plans shown.
                using (new HtmlErrorServer())
                {
                    ChooseCurrency(page, Currency.CNY);
                    await UiThread.WaitFor(() => Output.Contains("[tip] error: 请求失败"));
                }
                Assert.StartsWith("US$", Field<UILabel>(page, "lblprice").Text);
            });
        }

        [Fact]
        public void Signed_in_the_currencys_payment_methods_show_and_a_currency_without_any_disables_paying()
        {
            RunUi(async () =>
            {
                await SignInAsync();
                var page = await OpenSubscribeAsync();
                ChooseCurrency(page, Currency.USD);
                // Signed in, USD has two payment methods and bank_usd is the one selected.
                await UiThread.WaitFor(() => Field<SubscriptionPaymentModel?>(page, "currentpaymodel")?.Code == "bank_usd");
                Assert.Equal(2, Field<List<SubscriptionPaymentModel>>(page, "paylist").Count);

                ChooseCurrency(page, Currency.HKD);
                // The seeded data has no HKD payment method, so the pay button turns off and the
                // panel explains why.
                await UiThread.WaitFor(() => !Field<UIButton>(page, "btnpay").Enabled);
                Assert.Equal("当前币种暂无可用支付方式，请尝试切换其他币种", Field<UIPanel>(page, "panelpaytypes").Text);
            });
        }

        [Fact]
        public void Paying_in_app_opens_the_payment_qr_code_for_an_unpaid_order()
        {
            RunUi(async () =>
            {
                await SignInAsync();
                var page = await OpenSubscribeAsync();
                ChooseCurrency(page, Currency.CNY);
                await UiThread.WaitFor(() => Field<SubscriptionPaymentModel?>(page, "currentpaymodel")?.Code == "alipay_cny");

                // ClickLater is used rather than Click, so the test can go on to await the payment
                // form the click opens.
                ClickLater(page, "btnpay_Click");
                var payment = await OpenedAsync<SubscribePayment>();

                Assert.NotNull(payment.Controls.OfType<PictureBox>().Single().Image);
                Assert.StartsWith("stub-pay://order/", payment.Controls.OfType<UILabel>().Single().Text);
                payment.Close();
                await UiThread.WaitFor(() => !payment.Visible);
                // Closing the QR form without paying leaves the order unpaid, so the plan stays
                // Free.
                Assert.Equal(VpnTier.Free, Get<IAccountActor>().Profile!.Vpn!.Plan);
            });
        }

        [Fact]
        public void The_notice_page_lists_the_announcements_and_opens_one()
        {
            RunUi(async () =>
            {
                await ShowMainFormAsync();
                var index = Page<Index>();
                // The marquee fills once the announcements have loaded, so the click only happens
                // after that.
                await UiThread.WaitFor(() => Field<UIScrollingText>(index, "marquee").Text != "");
                Click(index, "marquee_Click");
                Assert.Equal("公告", MainForm.MainTabControl.SelectedTab.Text);
                var notice = Page<Notice>();
                var grid = Field<UIDataGridView>(notice, "gridnotice");
                await UiThread.WaitFor(() => grid.Rows.Count == 3);

                // The cell click is posted to the UI context rather than called inline, so the
                // scenario reaches OpenedAsync while the handler opens the detail form.
                SynchronizationContext.Current!.Post(_ => Call(notice, "gridnotice_CellClick", grid, new DataGridViewCellEventArgs(0, 0)), null);
                var detail = await OpenedAsync<NoticeDetail>();
                Assert.Equal(grid.Rows[0].Cells[0].Value, Field<UILabel>(detail, "lbltitle").Text);
                Assert.Equal(grid.Rows[0].Cells[1].Value, Field<UILabel>(detail, "lbltime").Text);
                Assert.NotEmpty(Field<UIRichTextBox>(detail, "lblcontent").Text);
                detail.Close();
            });
        }

        /// <summary>
        /// Each tile in flypanel holds its own redeem button, so flattening the tiles gives one
        /// button per reward card.
        /// </summary>
        private static List<UIButton> RedeemButtons(PromotionPlan page) =>
            Field<UIFlowLayoutPanel>(page, "flypanel").Panel.Controls.Cast<Control>().SelectMany(i => i.Controls.OfType<UIButton>()).ToList();

        private async Task<PromotionPlan> OpenPromotionAsync()
        {
            await SignInAsync();
            await ShowMainFormAsync();
            MainForm.SetTabControIndex(2, "推广计划");
            var page = Page<PromotionPlan>();
            await UiThread.WaitFor(() => RedeemButtons(page).Count == 3);
            return page;
        }

        [Fact]
        public void The_promotion_page_shows_the_link_and_points_and_redeems_a_card()
        {
            RunUi(async () =>
            {
                var page = await OpenPromotionAsync();
                Assert.Equal($"https://promo.example/login?referer={Get<IAccountActor>().Profile!.Id}", Field<UILinkLabel>(page, "linkplan").Text);
                Assert.Equal("积分商店 当前积分: 500", Field<UIGroupBox>(page, "groupreward").Text);
                // With 500 points, the first two cards can be redeemed and the third is disabled.
                Assert.Equal(new[] { true, true, false }, RedeemButtons(page).Select(i => i.Enabled));

                Click(page, "btncopy_Click");
                Assert.Equal(Field<UILinkLabel>(page, "linkplan").Text, Clipboard.GetText());

                // Redeeming the first card takes the points from 500 to 400 and raises the plan to
                // Basic.
                Call(page, "Btnchange_Click", RedeemButtons(page)[0], EventArgs.Empty);
                await UiThread.WaitFor(() => Field<UIGroupBox>(page, "groupreward").Text == "积分商店 当前积分: 400");
                Assert.Equal(VpnTier.Basic, Get<IAccountActor>().Profile!.Vpn!.Plan);
            });
        }

        [Fact]
        public void A_redeem_the_server_refuses_shows_its_message_and_signed_out_the_cards_still_show()
        {
            RunUi(async () =>
            {
                var page = await OpenPromotionAsync();
                var card = RedeemButtons(page)[1];
                // Redeeming the second card through the actor first spends points, so the page's
                // own redeem of the same card is refused with 积分不足.
                await Get<IAccountActor>().AffiliateRedeemAsync(((RewardModel)card.Tag).Id!.Value);

                Call(page, "Btnchange_Click", card, EventArgs.Empty);
                await UiThread.WaitFor(() => Output.Contains("[tip] error: 操作失败"));
                Assert.Contains("积分不足", Output);

                await Get<IAccountActor>().LogoutAsync();
                // Moving to another tab and back makes the page load again after logout. Signed
                // out, the link panel is hidden and the title drops the points, yet all three
                // cards still show.
                MainForm.SetTabControIndex(2, "公告");
                MainForm.SetTabControIndex(2, "推广计划");
                await UiThread.WaitFor(() => !Field<UIPanel>(page, "panelplan").Visible && Field<UIGroupBox>(page, "groupreward").Text == "积分商店");
                Assert.Equal(3, RedeemButtons(page).Count);
            });
        }
    }
}
