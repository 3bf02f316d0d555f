#nullable enable
/*
 * The strongly typed access to the images in Resources.resx.
 */
using System.Globalization;
using System.Resources;

namespace GaldeRelWin.Properties
{
    internal static class Resources
    {
        private static ResourceManager? resource_manager;

        internal static ResourceManager ResourceManager => resource_manager ??= new ResourceManager("GaldeRelWin.Properties.Resources", typeof(Resources).Assembly);

        internal static CultureInfo? Culture { get; set; }

        internal static Bitmap Advertising001 => (Bitmap)ResourceManager.GetObject("Advertising001", Culture)!;

        internal static Bitmap Advertising002 => (Bitmap)ResourceManager.GetObject("Advertising002", Culture)!;

        internal static Bitmap Advertising003 => (Bitmap)ResourceManager.GetObject("Advertising003", Culture)!;

        internal static Bitmap Banner001 => (Bitmap)ResourceManager.GetObject("Banner001", Culture)!;

        internal static Bitmap Coupon01 => (Bitmap)ResourceManager.GetObject("Coupon01", Culture)!;

        internal static Bitmap Intro_001 => (Bitmap)ResourceManager.GetObject("Intro_001", Culture)!;

        internal static Bitmap Payment_Icon_Alipay => (Bitmap)ResourceManager.GetObject("Payment_Icon_Alipay", Culture)!;

        internal static Bitmap Payment_Icon_PaypalPay => (Bitmap)ResourceManager.GetObject("Payment_Icon_PaypalPay", Culture)!;

        internal static Bitmap Payment_Icon_UnionPay => (Bitmap)ResourceManager.GetObject("Payment_Icon_UnionPay", Culture)!;

        // The three signal icons (SignalWeak, SignalWell, normarlsigal) are one Bitmap each: the region grid sets them as cell values while formatting, and a new Bitmap each time would repaint the row without end.
        private static Bitmap? signal_weak;

        internal static Bitmap SignalWeak => signal_weak ??= (Bitmap)ResourceManager.GetObject("SignalWeak", Culture)!;

        private static Bitmap? signal_well;

        internal static Bitmap SignalWell => signal_well ??= (Bitmap)ResourceManager.GetObject("SignalWell", Culture)!;

        internal static Bitmap StatusIconConnect => (Bitmap)ResourceManager.GetObject("StatusIconConnect", Culture)!;

        internal static Bitmap StatusIconConnected => (Bitmap)ResourceManager.GetObject("StatusIconConnected", Culture)!;

        internal static Bitmap StatusIconConnecting => (Bitmap)ResourceManager.GetObject("StatusIconConnecting", Culture)!;

        internal static Bitmap StatusIconDisConnecting => (Bitmap)ResourceManager.GetObject("StatusIconDisConnecting", Culture)!;

        internal static Bitmap VIP => (Bitmap)ResourceManager.GetObject("VIP", Culture)!;

        internal static Bitmap logo => (Bitmap)ResourceManager.GetObject("logo", Culture)!;

        private static Bitmap? normal_signal;

        internal static Bitmap normarlsigal => normal_signal ??= (Bitmap)ResourceManager.GetObject("normarlsigal", Culture)!;
    }
}
