/*
 * Shows a referral and points-shop page: on load it asks the account service whether a user is
 * signed in, fills in the referral link and point balance from the affiliate information, then
 * fetches the reward list and builds one voucher card per reward. The balance field and the reward
 * list are shared state, and initflypanel reads the balance to enable or disable each redeem
 * button, so the balance must be refreshed before the cards are rebuilt. A successful redemption
 * reloads the profile, the balance and the rewards in that order, then rebuilds the cards. Each
 * card's picture paints its period label from the reward kept in its Tag.
 */
using System.Diagnostics;
using Sunny.UI;
using GaldeRel;
using GaldeRel.Actor;
using GaldeRel.Actor.Internal.Core;


namespace GaldeRelWin.Pages.User;
public partial class PromotionPlan : UIPage
{
    IAccountActor _account;
    ICommonActor _commonActor;
    public PromotionPlan(
        IAccountActor account,
        ICommonActor commonActor)
    {
        InitializeComponent();
        _account = account;
        _commonActor = commonActor;
    }

    private void linkplan_Click(object sender, EventArgs e)
    {
        // UseShellExecute is needed so the URL opens in the default browser; without it,
        // Process.Start treats the text as an executable path.
        Process.Start(new ProcessStartInfo(linkplan.Text ?? "") { UseShellExecute = true });
    }

    private void btncopy_Click(object sender, EventArgs e)
    {
        // The copy button sits inside panelplan, which the load handler hides when no one is
        // signed in, so this runs only after the link text has been set.
        Clipboard.SetText(linkplan.Text);
        ShowSuccessTip("已复制到剪切板");
    }

    List<RewardModel> rewardModels = new List<RewardModel>();
    /// <summary>
    /// Whole-number balance that initflypanel compares against each reward price, rounded down so
    /// that it never exceeds the credit; it stays 0 while signed out.
    /// </summary>
    double points;
    private async void PromotionPlan_Load(object sender, EventArgs e)
    {
        if (_account.IsLoggedIn)
        {
            panelplan.Visible = true;
            var infos = await _commonActor.GetAffiliateInformationAsync(true);
            // A failed request keeps the balance held.
            points = infos.Content?.Platform_credit ?? points;
            // Rounds down, so a credit of 12.3 shows as 12 and does not enable a reward priced 13.
            points = Math.Floor(points);
            groupreward.Text = $"积分商店 当前积分: {points}";
            linkplan.Text = $"https://promo.example/login?referer={_account.Profile.Id}";
        } else
        {
            panelplan.Visible = false;
            groupreward.Text = "积分商店";
        }
        // The reward list loads even when signed out; with points at 0, only rewards priced 0 or
        // less get an enabled button.
        var ret = await _commonActor.GetAffiliateRewardListAsync(true);
        rewardModels = ret.Content?.Rewards?.ToList() ?? rewardModels;
        initflypanel();



    }

    private void initflypanel()
    {
        // Removes the previous cards so that a rebuild after a redemption does not duplicate them.
        flypanel.Clear();
        if (rewardModels.Count<=0) return;
        foreach (var item in rewardModels)
        {
            PictureBox pictureBox1 = new PictureBox();
            UILabel lbltitle = new UILabel();
            UILabel lblpoint = new UILabel();
            UIButton btnchange = new UIButton();
            UIPanel uiPanel1 = new UIPanel();
            // 
            // pictureBox1
            // 
            pictureBox1.BackColor = Color.FromArgb(41, 51, 86);
            pictureBox1.Image = Properties.Resources.Coupon01;
            pictureBox1.Location = new Point(13, 15);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(96, 62);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 0;
            // Holds the reward so PictureBox1_Paint can draw its subscription period.
            pictureBox1.Tag = item;
            pictureBox1.TabStop = false;
            pictureBox1.Paint += PictureBox1_Paint;

            lbltitle.Location = new Point(115, 12);
            lbltitle.Name = "lbltitle";
            lbltitle.Size = new Size(191, 23);
            lbltitle.BackColor = Color.FromArgb(41, 51, 86);
            lbltitle.ForeColor = Color.White;
            lbltitle.StyleCustomMode = true;
            lbltitle.TabIndex = 1;
            lbltitle.TextAlign = ContentAlignment.MiddleLeft;
            lbltitle.Text = item.Name;
            // 
            // lblpoint
            // 
            lblpoint.ForeColor = Color.Turquoise;
            lblpoint.Name = "lblpoint";
            lblpoint.BackColor = Color.FromArgb(41, 51, 86);
            lblpoint.Location = new Point(115, 52);
            lblpoint.Size = new Size(86, 23);
            lblpoint.Style = UIStyle.Custom;
            lblpoint.StyleCustomMode = true;
            lblpoint.TabIndex = 1;
            lblpoint.Text = $"{item.Price}积分";
            lblpoint.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnchange
            // 
            btnchange.Location = new Point(221, 51);
            btnchange.MinimumSize = new Size(1, 1);
            btnchange.BackColor = Color.FromArgb(41, 51, 86);
            btnchange.FillColor = Color.FromArgb(107, 134, 194);
            btnchange.RectColor = Color.FromArgb(107, 134, 194);
            btnchange.Name = "btnchange";
            btnchange.StyleCustomMode = true;
            btnchange.Radius = 20;
            btnchange.Size = new Size(85, 26);
            btnchange.TabIndex = 2;
            btnchange.Text = "立即兑换";
            // A balance of 13 against a price of 10 enables the button, while a price of 15
            // disables it.
            btnchange.Enabled = (points >= item.Price) ;
            btnchange.Click += Btnchange_Click;
            // All buttons share one click handler, which reads the reward back from this Tag.
            btnchange.Tag = item;
            // 
            // uiPanel1
            // 
            uiPanel1.Controls.Add(pictureBox1);
            uiPanel1.Controls.Add(btnchange);
            uiPanel1.Controls.Add(lbltitle);
            uiPanel1.Controls.Add(lblpoint);
            uiPanel1.Name = "uiPanel1";
            uiPanel1.FillColor = Color.FromArgb(41, 51, 86);
            uiPanel1.RectColor = Color.FromArgb(107, 134, 194);
            uiPanel1.StyleCustomMode = true;
            // Fits two cards per row: with the designer width of 766, each card is 373 wide. The
            // size is read only when the cards are built.
            uiPanel1.Size = new Size(flypanel.Size.Width / 2 - 10, 100);
            uiPanel1.TabIndex = 3;
            uiPanel1.TextAlignment = ContentAlignment.MiddleCenter;
            uiPanel1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);

            flypanel.Add(uiPanel1);
        }
    }

    private async void Btnchange_Click(object? sender, EventArgs e)
    {
        RewardModel model = (RewardModel)(sender as UIButton).Tag;
        // Redeems one unit of the reward tied to the clicked button.
        var ret = await _account.AffiliateRedeemAsync(model.Id.Value, 1);
        if (ret.IsSucceeded)
        {
            ShowSuccessTip("兑换成功");
            // The profile is refreshed before the balance, so the account data is current when the
            // affiliate information is read again.
            await _account.GetProfileAsync(true);
            var infos = await _commonActor.GetAffiliateInformationAsync(true);
            points = infos.Content?.Platform_credit ?? points;
            points = Math.Floor(points);
            groupreward.Text = $"积分商店 当前积分: {points}";

            var ret2 = await _commonActor.GetAffiliateRewardListAsync(true);
            rewardModels = ret2.Content?.Rewards?.ToList() ?? rewardModels;
            // Rebuilding after the balance update makes each button reflect the new balance, and
            // buttons for rewards that are no longer affordable become disabled.
            initflypanel();
        }
        else
        {
            ShowErrorTip(ret.Message);
        }

    }

    private void PictureBox1_Paint(object? sender, PaintEventArgs e)
    {
        var rewardModel = (RewardModel)(sender as PictureBox).Tag;
        // Draws the voucher image over the whole picture, whatever part of it is being repainted,
        // then three centred lines at offsets 0, 20 and 40. Each line is 30 tall and 20 narrower
        // than the picture.
        var bounds = (sender as PictureBox).ClientRectangle;
        ImageEx.DrawTransparentImage(e.Graphics, 255, GaldeRelWin.Properties.Resources.Coupon01, bounds);
        using Font font = new Font("Microsoft YaHei", 8, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
        using StringFormat format = new StringFormat();
        using SolidBrush text_brush = new SolidBrush(Color.White);

        format.Alignment = StringAlignment.Center;
        Rectangle rectangle1 = new Rectangle(new Point(bounds.X, bounds.Y), new Size(bounds.Width - 20, 30));
        Rectangle rectangle2 = new Rectangle(new Point(bounds.X, bounds.Y + 20), new Size(bounds.Width - 20, 30));
        Rectangle rectangle3 = new Rectangle(new Point(bounds.X, bounds.Y + 40), new Size(bounds.Width - 20, 30));
        e.Graphics.DrawString("CALLAVIK VPN", font, text_brush, rectangle1, format);
        e.Graphics.DrawString(getperidname(rewardModel), font, text_brush, rectangle2, format);
        e.Graphics.DrawString("VIP加时券", font, text_brush, rectangle3, format);

    }

    /// <summary>
    /// Returns true only after a successful redemption. It rejects a signed-out user, or a balance
    /// below the price, before calling the service: a balance of 8 against a price of 10 shows a
    /// notifier and returns false. On success it refreshes the balance and rebuilds the cards.
    /// </summary>
    async Task<bool> callback(RewardModel rewardModel)
    {
        if (_account.IsLoggedIn == false) { return false; }
        if(points < rewardModel.Price)
        {
            ShowErrorNotifier("积分不足！");
            return false;
        }
        var ret = await _account.AffiliateRedeemAsync(rewardModel.Id.Value, 1);
        if (ret.Code == ResultCode.Success)
        {
            var infos = await _commonActor.GetAffiliateInformationAsync(true);
            this.points = infos.Content?.Platform_credit ?? points;
            points = Math.Floor(points);
            initflypanel();
            return true;
        }
        else
        {
            ShowErrorNotifier(ret.Message);
            return false;
        }
    }

    /// <summary>
    /// Turns a reward's period and count into a label. A Day period with a count of 7 reads as a
    /// week, and Month counts of 1, 3 and 6 map to month, quarter and half year. Any other Month
    /// count returns an empty string, and the Hour and Year labels ignore the count.
    /// </summary>
    private string getperidname(RewardModel _model)
    {
        string str = "";
        switch (_model.Subscription_period.Value)
        {
            case VpnPeriod.Hour:
                str = "1小时";
                break;
            case VpnPeriod.Day:
                str = "1天";
                if (_model.Subscription_period_count == 7)
                {
                    str = "1周";
                }
                break;
            case VpnPeriod.Month:
                if (_model.Subscription_period_count == 1)
                {
                    str = "1月";
                }
                else if (_model.Subscription_period_count == 3)
                {
                    str = "1季";
                }
                else if (_model.Subscription_period_count == 6)
                {
                    str = "半年";
                }
                break;
            case VpnPeriod.Year:
                str = "1年";
                break;
        }
        return str;

    }
}
