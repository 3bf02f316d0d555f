/*
 * The payment dialog for an in-app receipt: the receipt's content as a payment QR code, drawn with
 * the channel's icon, and as text. Closing it reloads the profile, so a paid plan would show.
 */
using Sunny.UI;
using GaldeRel.Actor;
using GaldeRel.Actor.Internal.Core;

namespace GaldeRelWin.Forms
{
    /// <summary>
    /// Creates and lays out its two controls in the constructor, so the dialog is ready to show as
    /// soon as it has been constructed.
    /// </summary>
    public class SubscribePayment : UIForm
    {
        protected readonly IAccountActor _accountActor;
        protected readonly IAppActor app_actor;

        /// <summary>
        /// A null content becomes a QR code of an empty string and leaves the label empty. The
        /// channel value is passed unchanged to the QR-code builder.
        /// </summary>
        public SubscribePayment(PaymentReceiptType type, string? content, long? channel, IAccountActor accountActor, IAppActor app_actor)
        {
            _accountActor = accountActor;
            this.app_actor = app_actor;

            Text = "扫码支付";
            BackColor = Color.FromArgb(24, 34, 65);
            ClientSize = new Size(420, 520);
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            var picture = new PictureBox
            {
                Location = new Point(35, 50),
                Size = new Size(350, 350),
                SizeMode = PictureBoxSizeMode.Zoom,
                Image = Image.FromStream(app_actor.GetQrCodeAsDataImageForPayment(content ?? string.Empty, channel)),
            };
            var label = new UILabel
            {
                Text = content,
                UseMnemonic = false,
                Location = new Point(20, 410),
                Size = new Size(380, 90),
                ForeColor = Color.FromArgb(107, 134, 194),
                Font = new Font("Microsoft YaHei", 10F, FontStyle.Regular, GraphicsUnit.Point, 134),
            };
            Controls.Add(picture);
            Controls.Add(label);
            FormClosed += SubscribePayment_FormClosed;
        }

        /// <summary>
        /// The handler returns to the caller at its first await, so closing the dialog is not held
        /// up by the forced profile request.
        /// </summary>
        private async void SubscribePayment_FormClosed(object sender, FormClosedEventArgs e)
        {
            await _accountActor.GetProfileAsync(true);
        }
    }
}
