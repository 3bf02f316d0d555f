/*
 * Lets the user choose a currency, a subscription plan and a quantity, shows the total, and starts
 * a payment for the signed-in user. Load fills the currency radio group and a parallel list of
 * currency ids. BindData then fetches the plans for the chosen currency, rebuilds the plan tiles
 * and, for a signed-in user, the payment-method radios. Clicking a tile, changing the quantity or
 * switching currency updates the shared selection state (list, currentModel, currentindex,
 * currentpaymodel). The pay button asks for sign-in if needed, calls the subscribe service, and
 * either opens an in-app payment dialog or opens the returned web address in the browser.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Sunny.UI;
using GaldeRel;
using GaldeRelWin.Forms;
using GaldeRelWin.Pages.Login;
using GaldeRel.Actor;
using GaldeRel.Actor.Internal.Core;

namespace GaldeRelWin.Pages
{
    public partial class Subscribe : UIPage
    {
        /// <summary>
        /// Service actors come from the constructor; _accountActor also holds the sign-in state
        /// that decides whether payment methods are shown.
        /// </summary>
        protected readonly IAccountActor _accountActor;

        protected readonly ICommonActor _commonActor;

        protected readonly IConfigActor _configActor;

        /// <summary>
        /// Passed on unchanged to LoginForm and SubscribePayment; this page does not call it
        /// itself.
        /// </summary>
        protected readonly IAppActor app_actor;

        /// <summary>
        /// Currency ids in the same order as paytypegroup items, so paytyapes[SelectedIndex] is the
        /// id of the chosen currency. It stays empty until Load has finished.
        /// </summary>
        private List<long> paytyapes = new List<long>();

        /// <summary>
        /// Plans for the current currency, in the same order as the tiles in flypanel, so a tile's
        /// position equals its plan's index.
        /// </summary>
        private List<SubscriptionModel> list = new List<SubscriptionModel>();

        private List<SubscriptionPaymentModel> paylist = new List<SubscriptionPaymentModel>();

        /// <summary>
        /// The chosen plan, compared by reference in the paint handler; it stays null until the
        /// first BindData completes.
        /// </summary>
        private SubscriptionModel currentModel;

        /// <summary>
        /// Index of currentModel in list. It is kept across currency switches so BindData can try
        /// to reselect the same position.
        /// </summary>
        private int currentindex;

        /// <summary>
        /// The chosen payment method. It stays null until a signed-in user's payment list loads,
        /// and the pay handler stops while it is null.
        /// </summary>
        private SubscriptionPaymentModel currentpaymodel;

        /// <summary>
        /// The payment radios created by Initpaytype, used to keep exactly one checked.
        /// </summary>
        private List<UIRadioButton> payradios = new List<UIRadioButton>();

        public Subscribe(IAccountActor accountActor, ICommonActor commonActor, IConfigActor configActor, IAppActor app_actor)
        {
            InitializeComponent();

            // These sizes replace the much larger designer sizes. The three docked panels add up
            // to the client height: 178 + 138 + 252 = 568.
            panelinfo.Size = new Size(774, 178);
            flypanel.Size = new Size(774, 252);
            uiPanel1.Size = new Size(774, 138);
            panlecontent.Size = new Size(774, 252);
            ClientSize = new Size(774, 568);

            _accountActor = accountActor;
            _commonActor = commonActor;
            _configActor = configActor;
            this.app_actor = app_actor;
            flypanel.FlowDirection = FlowDirection.LeftToRight;
            flypanel.AutoScroll = false;
            flypanel.ZoomScaleDisabled = true;
            flypanel.HorizontalScroll.Visible = false;
            flypanel.VerticalScroll.Visible = false;
            // flypanel is detached here and attached again only by InitFlypanel, once the plan
            // tiles exist.
            panlecontent.Controls.Clear();
        }

        /// <summary>
        /// Runs on page load. It replaces the designer's placeholder currency names with the
        /// server's list and then binds plans for the first currency.
        /// </summary>
        private async void PurchaseFrm_Load(object sender, EventArgs e)
        {
            // Set while paytyapes is still empty. If this raises ValueChanged,
            // paytypegroup_ValueChanged ignores it because of its Count check.
            paytypegroup.SelectedIndex = 0;
            paytypegroup.Padding = new Padding(0, 0, 0, 0);

            var paytyges = (await _commonActor.GetCurrencyListAsync()).Content?.Currencies?.ToList();
            // A failed request leaves the placeholders, and with no ids no plans are asked for.
            if (paytyges == null) return;
            paytypegroup.Items.Clear();
            paytypegroup.Items.AddRange(paytyges.Select(a => a.Name).ToArray());
            // Ids are stored in the same order as the names added above, which keeps the index
            // mapping valid.
            paytyapes = paytyges.Select(a => a.Id.Value).ToList();
            BindData();
        }

        /// <summary>
        /// Reloads the plans for the selected currency in the Basic tier, picks a plan to select
        /// and rebuilds the tiles. It then either builds the payment methods or clears them,
        /// depending on sign-in.
        /// </summary>
        private async void BindData()
        {
            var selectindex = paytypegroup.SelectedIndex;
            var cuid = paytyapes[selectindex];
            var result = await _commonActor.GetSubscriptionSubscriptionListAsync(cuid, VpnTier.Basic);
            // An answer for a currency that is no longer selected is dropped; a failed request
            // keeps the plans shown.
            if (selectindex != paytypegroup.SelectedIndex) return;
            if (!result.IsSucceeded || result.Content?.Subscriptions == null)
            {
                ShowErrorTip(result.Message);
                return;
            }
            list = result.Content.Subscriptions.ToList();
            // The previous position is kept while it is within the list; otherwise the first plan
            // is chosen, or none when the list is empty. For example, with 4 plans, index 3 is
            // kept and index 4 becomes 0.
            currentModel = list.ElementAtOrDefault(currentindex) ?? list.FirstOrDefault();
            // Brings currentindex in line with the plan actually chosen, so the tile highlight and
            // the price agree.
            currentindex = list.IndexOf(currentModel);
            InitFlypanel();
            if (_accountActor.IsLoggedIn)
            {
                await Initpaytype();
            }
            else
            {
                // When signed out, the pay button stays enabled so that clicking it opens the
                // sign-in dialog.
                panelpaytypes.Text = "";
                panelpaytypes.Controls.Clear();
                btnpay.Enabled = true;
            }
        }

        /// <summary>
        /// Fetches the payment methods for the selected currency and builds one panel per method,
        /// each with an icon, a name and a radio. The first method is preselected.
        /// </summary>
        private async Task Initpaytype()
        {
            var selectindex = paytypegroup.SelectedIndex;
            var cuid = paytyapes[selectindex];
            var pres = await _commonActor.GetSubscriptionSubscriptionPaymentListAsync(cuid);
            // An answer for a currency that is no longer selected is dropped.
            if (selectindex != paytypegroup.SelectedIndex) return;
            // With no content, the earlier methods are removed and payment is blocked, so no
            // method of another currency stays chosen.
            if(pres.Content == null)
            {
                currentpaymodel = null;
                btnpay.Enabled = false;
                panelpaytypes.Controls.Clear();
                return;
            }
            paylist = pres.Content.Payments.ToList();
            if (paylist.Count > 0)
            {
                btnpay.Enabled = true;
                panelpaytypes.Text = "";
                flypaytype.Clear();
                payradios.Clear();
                flypaytype.Size = panelpaytypes.Size;
                foreach (var paymodel in paylist)
                {
                    UIPanel panel = new UIPanel();
                    panel.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
                    panel.Location = new Point(25, 7);
                    panel.Margin = new Padding(4, 5, 4, 5);
                    panel.MinimumSize = new Size(1, 1);
                    panel.Size = new Size(220, 49);
                    panel.TabIndex = 3;
                    panel.TextAlignment = ContentAlignment.MiddleCenter;
                    panel.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
                    PictureBox pictureBox1 = new PictureBox();
                    pictureBox1.BackColor = Color.Transparent;
                    // UnionPay is the fallback icon for any code the switch below does not match.
                    pictureBox1.Image = Properties.Resources.Payment_Icon_UnionPay;
                    switch (paymodel.Code)
                    {
                        case "bank_usd":
                            pictureBox1.Image = Properties.Resources.Payment_Icon_UnionPay;
                            break;
                        case "alipay_cny":
                            pictureBox1.Image = Properties.Resources.Payment_Icon_Alipay;
                            break;
                        case "paypal_usd":
                            pictureBox1.Image = Properties.Resources.Payment_Icon_PaypalPay;
                            break;
                        case "paypal_hkd":
                            pictureBox1.Image = Properties.Resources.Payment_Icon_PaypalPay;
                            break;
                    }
                    pictureBox1.Location = new Point(10, 4);
                    pictureBox1.Size = new Size(66, 42);
                    pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
                    pictureBox1.TabIndex = 0;
                    pictureBox1.TabStop = false;
                    UILabel label1 = new UILabel();
                    label1.BackColor = Color.Transparent;
                    label1.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
                    label1.Location = new Point(87, 14);
                    label1.Size = new Size(86, 23);
                    label1.TabIndex = 1;
                    label1.TextAlign = ContentAlignment.MiddleLeft;
                    label1.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
                    label1.Text = paymodel.Name;
                    UIRadioButton uiRadioButton = new UIRadioButton();
                    uiRadioButton.BackColor = Color.Transparent;
                    uiRadioButton.Cursor = Cursors.Hand;
                    uiRadioButton.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
                    uiRadioButton.GroupIndex = 10;
                    uiRadioButton.Location = new Point(160, 8);
                    uiRadioButton.MinimumSize = new Size(1, 1);
                    uiRadioButton.Padding = new Padding(22, 0, 0, 0);
                    uiRadioButton.Size = new Size(35, 29);
                    uiRadioButton.TabIndex = 2;
                    uiRadioButton.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
                    uiRadioButton.ValueChanged += Paylist_ValueChanged;
                    // The radio carries its payment model, so the change handler can read the
                    // choice straight from the sender.
                    uiRadioButton.Tag = paymodel;
                    // Only the first method starts checked, which gives currentpaymodel a value as
                    // soon as the list is shown.
                    if (paylist.IndexOf(paymodel) == 0)
                    {
                        uiRadioButton.Checked = true;
                        currentpaymodel = paymodel;
                    }
                    payradios.Add(uiRadioButton);
                    panel.Controls.Add(uiRadioButton);
                    panel.Controls.Add(label1);
                    panel.Controls.Add(pictureBox1);
                    flypaytype.Add(panel);

                }
                // Added again because the signed-out path in BindData and the empty-list branch
                // below remove flypaytype from panelpaytypes.
                panelpaytypes.Controls.Add(flypaytype);
            }
            else
            {
                // With no methods for this currency, payment is blocked and a hint to switch
                // currency is shown.
                btnpay.Enabled = false;
                panelpaytypes.Controls.Clear();
                panelpaytypes.Text = "当前币种暂无可用支付方式，请尝试切换其他币种";
            }
        }

        /// <summary>
        /// Keeps a single payment radio checked and records its model. Unchecking the others may
        /// call this handler again, but it does nothing then because that sender is not checked.
        /// </summary>
        private void Paylist_ValueChanged(object sender, bool value)
        {
            var rb = sender as UIRadioButton;
            if (rb.Checked)
            {
                foreach (var item in payradios)
                {
                    if (item != rb)
                    {
                        item.Checked = false;
                    }
                }
                currentpaymodel = rb.Tag as SubscriptionPaymentModel;
            }
        }

        /// <summary>
        /// Rebuilds one tile per plan in list order, then refreshes the total and the highlight. It
        /// relies on BindData having set currentModel first.
        /// </summary>
        private void InitFlypanel()
        {
            flypanel.Clear();
            for (var i = 0; i < list.Count; i++)
            {
                flypanel.Add(PruchaseControl(list[i]));
            }
            panlecontent.Controls.Clear();
            panlecontent.Controls.Add(flypanel);
            setlblprice();
            UpdateFlypanel();
        }

        /// <summary>
        /// Highlights the tile whose position equals currentindex with a full border and opaque
        /// fill. All other tiles get no border and alpha 200. FromArgb keeps the RGB values, so
        /// repeated calls only change the alpha.
        /// </summary>
        private void UpdateFlypanel()
        {
            if (flypanel.Controls.Count == 0) return;

            foreach (Control ctr in flypanel.Panel.Controls)
            {

                if (ctr is UIPanel uip)
                {
                    if (flypanel.Panel.Controls.IndexOf(ctr) == currentindex)
                    {
                        uip.RectSides = ToolStripStatusLabelBorderSides.All;
                        uip.FillColor = Color.FromArgb(255, uip.FillColor);
                        uip.FillColor2 = Color.FromArgb(255, uip.FillColor2);
                    }
                    else
                    {
                        uip.RectSides = ToolStripStatusLabelBorderSides.None;
                        uip.FillColor = Color.FromArgb(200, uip.FillColor);
                        uip.FillColor2 = Color.FromArgb(200, uip.FillColor2);
                    }
                }

            }
        }


        /// <summary>
        /// Ignores changes made before Load has filled paytyapes, since BindData indexes that list.
        /// </summary>
        private void paytypegroup_ValueChanged(object sender, int index, string text)
        {
            if (paytyapes.Count > 0)
            {
                BindData();
            }
        }


        /// <summary>
        /// Builds an empty plan tile; its text is drawn in UiPanel3_Paint. Three tiles fit per row:
        /// 774 / 3 - 10 = 248 wide and 252 / 3 = 84 high. The Tag holds the plan for the paint and
        /// click handlers.
        /// </summary>
        private UIPanel PruchaseControl(SubscriptionModel subEntity)
        {
            UIPanel panel = new UIPanel();
            panel.Font = new Font("Microsoft YaHei", 12F, FontStyle.Regular, GraphicsUnit.Point, 134);
            panel.Location = new Point(49, 23);
            panel.Margin = new Padding(4, 5, 4, 5);
            panel.MinimumSize = new Size(1, 1);
            panel.Name = "uiPanel3";
            panel.Size = new Size(flypanel.Size.Width / 3 - 10, flypanel.Size.Height / 3);
            panel.TabIndex = 3;
            panel.TextAlignment = ContentAlignment.MiddleCenter;
            panel.ZoomScaleRect = new Rectangle(0, 0, 0, 0);
            panel.RectSides = ToolStripStatusLabelBorderSides.None;
            panel.RectSize = 1;
            panel.StyleCustomMode = true;
            panel.Radius = 5;
            panel.Tag = subEntity;
            panel.Paint += UiPanel3_Paint;
            panel.Click += new System.EventHandler(Select_Click);
            return panel;
        }

        /// <summary>
        /// Draws the tile in two halves: the plan name on top and the price per period below. The
        /// selected plan gets darker colours and an outer border.
        /// </summary>
        private void UiPanel3_Paint(object sender, PaintEventArgs e)
        {
            var sub = (SubscriptionModel)((UIPanel)sender).Tag;
            Graphics g = e.Graphics;
            // Laid out over the whole tile, whatever part of it is being repainted.
            var bounds = ((UIPanel)sender).ClientRectangle;

            using StringFormat format = new StringFormat();
            using SolidBrush text_brush = new SolidBrush(Color.White);
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            g.FillRectangle(currentModel == sub ? Color.FromArgb(41, 51, 86) : Color.FromArgb(107, 134, 194), new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height / 2));
            g.DrawString(sub.Name, this.Font, text_brush, new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height / 2), format);
            g.FillRectangle(currentModel == sub ? Color.FromArgb(0, 205, 205) : Color.FromArgb(122, 197, 205), new Rectangle(bounds.X + 1, bounds.Y + bounds.Height / 2, bounds.Width - 2, bounds.Height / 2 - 1));
            var symbol = "";
            var selectindex = paytypegroup.SelectedIndex;
            var cuid = paytyapes[selectindex];
            // Currency ids other than USD, CNY and HKD get no symbol.
            switch (cuid)
            {
                case (long)Currency.USD:
                    symbol = "US$";
                    break;
                case (long)Currency.CNY:
                    symbol = "￥";
                    break;
                case (long)Currency.HKD:
                    symbol = "HK$";
                    break;
            }
            var timestr = "天";
            // Chooses the period word. Day with a count of 7 shows as week; Month with 3 or 6
            // shows as quarter or half year; otherwise the plain unit is used. For example, Month
            // with count 3 and price 30 in CNY is drawn as "￥30/季".
            switch (sub.Period)
            {
                case VpnPeriod.Day:
                    timestr = "天";
                    if (sub.Period_count == 7) { timestr = "周"; }
                    break;
                case VpnPeriod.Month:
                    timestr = "月";
                    if (sub.Period_count == 3) { timestr = "季"; }
                    else if (sub.Period_count == 6) { timestr = "半年"; }
                    break;
                case VpnPeriod.Year:
                    timestr = "年";
                    break;
            }
            g.DrawString($"{symbol}{sub.Price}/{timestr}", this.Font, text_brush, new Rectangle(bounds.X, bounds.Y + bounds.Height / 2, bounds.Width, bounds.Height / 2), format);
            if (currentModel == sub)
                g.DrawRectangle(Color.FromArgb(107, 134, 194), new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height), false, 3f);
        }


        /// <summary>
        /// Makes the clicked tile's plan the current one and updates the total and the highlight.
        /// </summary>
        private void Select_Click(object sender, EventArgs e)
        {
            var panel = (sender as UIPanel);
            currentModel = panel.Tag as SubscriptionModel;
            currentindex = list.IndexOf(currentModel);
            setlblprice();
            UpdateFlypanel();
        }

        /// <summary>
        /// Total = currency symbol + plan price × quantity; for example, price 15 in USD with
        /// quantity 3 gives "US$45". It needs currentModel and paytyapes to be set.
        /// </summary>
        private void setlblprice()
        {
            var symbol = "";
            var selectindex = paytypegroup.SelectedIndex;
            var cuid = paytyapes[selectindex];
            switch (cuid)
            {
                case (long)Currency.USD:
                    symbol = "US$";
                    break;
                case (long)Currency.CNY:
                    symbol = "￥";
                    break;
                case (long)Currency.HKD:
                    symbol = "HK$";
                    break;
            }
            lblprice.Text = symbol + (currentModel?.Price * txtcount.Value).ToString();
        }

        /// <summary>
        /// Does nothing before the plans have loaded. Values below 1 are reset to 1, which may
        /// raise this event again before the total is recomputed.
        /// </summary>
        private void txtcount_ValueChanged(object sender, int value)
        {
            if (currentModel == null)
            {
                return;
            }
            if (value < 1)
            {
                txtcount.Value = 1;
            }
            setlblprice();
        }

        /// <summary>
        /// Makes sure the user is signed in, asks the service to create the subscription, then
        /// handles the payment receipt it returns.
        /// </summary>
        private async void btnpay_Click(object sender, EventArgs e)
        {
            if (!_accountActor.IsLoggedIn)
            {
                using LoginForm form = new LoginForm(_accountActor, _configActor, app_actor);
                form.Owner = this;
                if (form.ShowDialog() != DialogResult.OK) return;
                // The payment list is loaded before the check below reads the chosen method.
                await Initpaytype();
            }
            if(currentModel == null|| currentpaymodel == null) 
            { return; }
            // Sends the plan id, the quantity and the chosen method's Method and Channel.
            var res = await _accountActor.SubscriptionSubscribeAsync(currentModel.Id.Value, txtcount.Value, currentpaymodel.Method, currentpaymodel.Channel);
            if (!res.IsSucceeded)
            {
                ShowErrorTip(res.Message);
                return;          
            }
            var data = res.Content.Receipt;
            if(data == null)
            {
                ShowErrorTip("获取支付通道失败，请稍后再试");
                return;
            }
            switch (data.Type)
            {
                // These receipt types are handled inside the app by SubscribePayment, which gets
                // the raw receipt content. Tag lets the dialog reach this page.
                case PaymentReceiptType.WAP_URL:
                case PaymentReceiptType.WECHAT_OFFLINE:
                case PaymentReceiptType.SUBSCRIPTION_PLANS_USDT:
                    using (SubscribePayment payment = new SubscribePayment(data.Type.Value, data.Content, currentpaymodel.Channel, _accountActor, app_actor))
                    {
                        payment.Tag = this;
                        payment.ShowDialog();
                    }
                    break;

                default:
                    // Any other receipt must be an absolute http or https address, so only web
                    // addresses are handed to the shell.
                    if (!Uri.TryCreate(data.Content, UriKind.Absolute, out var payUri)
                        || (payUri.Scheme != Uri.UriSchemeHttp && payUri.Scheme != Uri.UriSchemeHttps))
                    {
                        ShowErrorTip("获取支付通道失败，请稍后再试");
                        return;
                    }
                    // UseShellExecute opens the address with the system's default handler, usually
                    // the browser.
                    System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = payUri.AbsoluteUri, UseShellExecute = true });
                    break;
            }
        }
    }
}
