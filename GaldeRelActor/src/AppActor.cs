/*
 * Supplies app-level state and helpers to the UI: a cached app configuration, per-announcement
 * read flags, an update check, and QR code images. Configuration and read flags are loaded lazily
 * from the config actor into instance fields on first use and written back on each change, so
 * after the first load each instance works from its own copy. Announcement and download lists come
 * from the common actor, and a failed or empty fetch makes the checks report nothing. QR codes are
 * rendered with ZXing onto a SkiaSharp bitmap, optionally with a payment icon drawn at the centre,
 * and returned as a PNG stream or a data URI.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.Extensions.FileProviders;
using SkiaSharp;
using System.IO;
using System.Collections.Generic;
using ZXing.QrCode;
using ZXing.SkiaSharp;

using GaldeRel.Actor.Internal.Core;
using ZXing.QrCode.Internal;

namespace GaldeRel.Actor
{
    public class AppActor : IAppActor
    {
        /// <summary>
        /// Embedded image streams opened once per process by the static constructor and shared by
        /// every instance; the payment icons are rewound and locked before each read.
        /// </summary>
        private static Stream Icon;
        private static Stream IconPaymentAliPay;
        private static Stream IconPaymentWePay;
        private static Stream IconPaymentUnionPay;
        private static Stream IconPaymentPaypalPay;

        protected readonly IAppConfigActor config_actor;
        protected readonly ICommonActor common_actor;

        /// <summary>
        /// Cached copy of the stored configuration; null until GetAppConfigAsync or
        /// SetAppConfigAsync first runs.
        /// </summary>
        protected AppConfig? app_config;
        /// <summary>
        /// Cached map from announcement id to read flag, stored under the announcements_read key;
        /// null until a method first loads it, after which the stored value is not read again.
        /// </summary>
        protected IDictionary<long, bool>? announcements_read_dic;

        static AppActor()
        {
            // Each name must match a resource embedded in the executing assembly, or
            // CreateReadStream throws and the type cannot initialize.
            EmbeddedFileProvider resource = new EmbeddedFileProvider(Assembly.GetExecutingAssembly());
            AppActor.Icon = resource.GetFileInfo("Resource.QrCode.Icon.png").CreateReadStream();
            AppActor.IconPaymentAliPay = resource.GetFileInfo("Resource.QrCode.Payment.AliPay.png").CreateReadStream();
            AppActor.IconPaymentWePay = resource.GetFileInfo("Resource.QrCode.Payment.WePay.png").CreateReadStream();
            AppActor.IconPaymentUnionPay = resource.GetFileInfo("Resource.QrCode.Payment.UnionPay.png").CreateReadStream();
            AppActor.IconPaymentPaypalPay = resource.GetFileInfo("Resource.QrCode.Payment.PaypalPay.png").CreateReadStream();
        }

        public AppActor(IAppConfigActor config_actor, ICommonActor common_actor)
        {
            this.config_actor = config_actor;
            this.common_actor = common_actor;
        }

        public bool CheckPlatformServiceInstalled()
        {
            return true;
        }

        public async ValueTask InstallPlatformServiceAsync()
        {
        }

        /// <summary>
        /// Returns the cached config when present. Otherwise it loads the stored one, or creates
        /// and saves a default with only a support link set, then caches it.
        /// </summary>
        public async ValueTask<AppConfig> GetAppConfigAsync()
        {
            if (this.app_config != null)
            {
                return this.app_config;
            }

            AppConfig? config = await this.config_actor.GetAsync<AppConfig>("app_config");
            if (config == null)
            {
                config = new AppConfig
                {
                    SupportLink = "https://support.callavik.example/livechat?mode=popout"
                };
                await this.SetAppConfigAsync(config);
            }
            this.app_config = config;

            return config;
        }

        /// <summary>
        /// The cache is updated before the write, so this instance sees the new value even while
        /// saving is awaited.
        /// </summary>
        public async ValueTask SetAppConfigAsync(AppConfig config)
        {
            this.app_config = config;
            await this.config_actor.SetAsync("app_config", config);
        }

        /// <summary>
        /// True when at least one announcement with a non-null id is missing from the read map or
        /// marked false. Example: announcements 5 and 7 with the map {5: true} return true on
        /// reaching 7. Items with a null id are ignored, and a failed fetch returns false.
        /// </summary>
        public async ValueTask<bool> GetHasAnnouncementUnreadAsync()
        {
            // get recent announcements
            Result<RecentListResponseModel> result = await this.common_actor.GetAnnouncementRecentListAsync(false);
            if (!result.IsSucceeded || result.Content == null || result.Content.Announcements == null)
            {
                return false;
            }

            RecentListResponseModel announcements = result.Content;

            // check read
            if (this.announcements_read_dic == null)
            {
                this.announcements_read_dic = await this.config_actor.GetAsync<IDictionary<long, bool>>("announcements_read");
                // Nothing stored yet means no announcement has been read, so this returns true
                // without looking at the list, and the cache stays null.
                if (this.announcements_read_dic == null)
                {
                    return true;
                }
            }

            // check unread
            foreach (AnnouncementModel item in announcements.Announcements)
            {
                if (item.Id != null)
                {
                    if (this.announcements_read_dic.ContainsKey(item.Id.Value))
                    {
                        if (this.announcements_read_dic[item.Id.Value])
                        {
                            continue;
                        }
                    }

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Loads the read map, or creates an empty one, and writes it back before returning, so the
        /// first call stores an empty map. The caller receives the cached instance itself, so
        /// changes to it alter what the other methods see.
        /// </summary>
        public async ValueTask<IDictionary<long, bool>> GetAnnouncementReadDicAsync()
        {
            if (this.announcements_read_dic == null)
            {
                this.announcements_read_dic = await this.config_actor.GetAsync<IDictionary<long, bool>>("announcements_read");
                if (this.announcements_read_dic == null)
                {
                    this.announcements_read_dic = new Dictionary<long, bool>();
                }
            }

            await this.config_actor.SetAsync("announcements_read", this.announcements_read_dic);
            return this.announcements_read_dic;
        }

        public async ValueTask<bool> GetAnnouncementReadAsync(long id)
        {
            if (this.announcements_read_dic == null)
            {
                this.announcements_read_dic = await this.config_actor.GetAsync<IDictionary<long, bool>>("announcements_read");
                if (this.announcements_read_dic == null)
                {
                    return false;
                }
            }
            // An id missing from the map counts as unread, the same as one stored as false.
            return this.announcements_read_dic.ContainsKey(id) && this.announcements_read_dic[id];
        }

        /// <summary>
        /// Marks every id in the current recent list as read and saves once; a failed fetch leaves
        /// both the map and the store untouched.
        /// </summary>
        public async ValueTask SetAnnouncementReadAllAsync()
        {
            // get recent announcements
            Result<RecentListResponseModel> result = await this.common_actor.GetAnnouncementRecentListAsync(false);
            if (!result.IsSucceeded || result.Content == null || result.Content.Announcements == null)
            {
                return;
            }

            RecentListResponseModel announcements = result.Content;

            // load
            if (this.announcements_read_dic == null)
            {
                this.announcements_read_dic = await this.config_actor.GetAsync<IDictionary<long, bool>>("announcements_read");
                if (this.announcements_read_dic == null)
                {
                    this.announcements_read_dic = new Dictionary<long, bool>();
                }
            }

            // mark
            foreach (AnnouncementModel item in announcements.Announcements)
            {
                if (item.Id != null)
                {
                    this.announcements_read_dic[item.Id.Value] = true;
                }
            }

            // save
            await this.config_actor.SetAsync("announcements_read", this.announcements_read_dic);
        }

        /// <summary>
        /// Marks one id as read, whether or not it appears in any fetched list, and saves the whole
        /// map.
        /// </summary>
        public async ValueTask SetAnnouncementReadAsync(long id)
        {
            if (this.announcements_read_dic == null)
            {
                this.announcements_read_dic = await this.config_actor.GetAsync<IDictionary<long, bool>>("announcements_read");
                if (this.announcements_read_dic == null)
                {
                    this.announcements_read_dic = new Dictionary<long, bool>();
                }
            }

            this.announcements_read_dic[id] = true;
            await this.config_actor.SetAsync("announcements_read", this.announcements_read_dic);
        }

        /// <summary>
        /// Returns whether a newer Server-type download exists, with the current and remote version
        /// strings when it does, or (false, null, null) otherwise. Only the first Server entry is
        /// compared, and a remote version that fails TryParse counts as no update.
        /// AppConstants.Version must parse as a Version, since Parse throws otherwise.
        /// </summary>
        public async ValueTask<(bool, string?, string?)> GetHasUpdateAsync()
        {
            // get download list
            Result<DownloadListResponseModel> result = await this.common_actor.GetDownloadListAsync(false);
            if (!result.IsSucceeded || result.Content == null || result.Content.Downloads == null)
            {
                return (false, null, null);
            }

            DownloadListResponseModel response = result.Content;
            DownloadModel? remote_version = response.Downloads?.Where(
                    i => i.Type == ClientType.Server)
                .FirstOrDefault();
            if (remote_version != null && remote_version.Version != null)
            {
                await this.GetAppConfigAsync();
                // Compared part by part as numbers, so 1.10.0 is newer than 1.9.0.
                if (System.Version.TryParse(remote_version.Version, out System.Version? remote) && remote > System.Version.Parse(AppConstants.Version))
                {
                    return (true, AppConstants.Version, remote_version.Version);
                }
            }

            // no available new version
            return (false, null, null);
        }

        /// <summary>
        /// The internal stream is a MemoryStream rewound to the start, so CopyTo takes the whole
        /// PNG; the result is a data URI usable as an image source.
        /// </summary>
        public string GetQrCodeAsDataImageBase64(string content)
        {
            Stream stream = this.GetQrCodeAsDataImageBase64Internal(content);
            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return $"data:image/png;base64,{Convert.ToBase64String(ms.ToArray())}";
            }
        }

        /// <summary>
        /// Each known channel number selects one of the shared icon streams, such as 201 for
        /// IconPaymentAliPay. A null or unlisted number leaves no icon and gives a plain code.
        /// </summary>
        public string GetQrCodeAsDataImageBase64ForPayment(string content, long? channel = null)
        {
            Stream? the_icon = null;
            if (channel != null)
            {
                switch (channel)
                {
                    case 101:
                        the_icon = AppActor.IconPaymentUnionPay;
                        break;

                    case 201:
                        the_icon = AppActor.IconPaymentAliPay;
                        break;

                    case 202:
                        the_icon = AppActor.IconPaymentWePay;
                        break;

                    case 301:
                        the_icon = AppActor.IconPaymentPaypalPay;
                        break;
                }
            }
            Stream stream = this.GetQrCodeAsDataImageBase64Internal(content, the_icon);
            using (MemoryStream ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return $"data:image/png;base64,{Convert.ToBase64String(ms.ToArray())}";
            }
        }

        /// <summary>
        /// The returned stream is positioned at 0 and belongs to the caller, who disposes it.
        /// </summary>
        public Stream GetQrCodeAsDataImage(string content)
        {
            return this.GetQrCodeAsDataImageBase64Internal(content);
        }

        /// <summary>
        /// Uses the same channel-to-icon mapping as the data-URI variant but returns the PNG stream
        /// directly.
        /// </summary>
        public Stream GetQrCodeAsDataImageForPayment(string content, long? channel = null)
        {
            Stream? the_icon = null;
            if (channel != null)
            {
                switch (channel)
                {
                    case 101:
                        the_icon = AppActor.IconPaymentUnionPay;
                        break;

                    case 201:
                        the_icon = AppActor.IconPaymentAliPay;
                        break;

                    case 202:
                        the_icon = AppActor.IconPaymentWePay;
                        break;

                    case 301:
                        the_icon = AppActor.IconPaymentPaypalPay;
                        break;
                }
            }
            return this.GetQrCodeAsDataImageBase64Internal(content, the_icon);
        }

        public bool IsDebug()
        {
            return false;
        }

        /// <summary>
        /// Renders a 350 by 350 code with no margin in fixed foreground and background colours,
        /// using error correction level H so the code can still be read with its centre covered by
        /// an icon. The icon keeps its own size and is centred using integer division: a 100 by 100
        /// icon on the 350 bitmap is drawn at (125, 125).
        /// </summary>
        protected Stream GetQrCodeAsDataImageBase64Internal(string content, Stream? channel_stream = null)
        {
            BarcodeWriter barcode_writer = new BarcodeWriter()
            {
                Format = ZXing.BarcodeFormat.QR_CODE, Options = new QrCodeEncodingOptions()
                {
                    DisableECI = false, CharacterSet = "UTF-8", ErrorCorrection = ErrorCorrectionLevel.H,
                    Height = 350, Width = 350, Margin = 0, PureBarcode = true
                },
                Renderer = new ZXing.SkiaSharp.Rendering.SKBitmapRenderer
                {
                    Foreground = new SKColor(107, 134, 194),
                    Background = new SKColor(11, 19, 43),
                },
            };

            using (SKBitmap bitmap = barcode_writer.Write(content))
            {
                // The channel icons are shared streams, so one code at a time reads each.
                if (channel_stream != null)
                lock (channel_stream)
                {
                    // Rewinds because an earlier render left the shared stream at its end; a
                    // stream that cannot seek is read from its current position.
                    if (channel_stream.CanSeek)
                    {
                        channel_stream.Seek(0, SeekOrigin.Begin);
                    }
                    // Passing false keeps SKManagedStream from disposing the shared static stream
                    // when it is itself disposed.
                    using (SKBitmap channel_bitmap = SKBitmap.Decode(new SKManagedStream(channel_stream, false)))
                    {
                        using (SKImage channel_image = SKImage.FromBitmap(channel_bitmap))
                        {
                            using (SKCanvas canvas = new SKCanvas(bitmap))
                            {
                                canvas.DrawImage(channel_image,
                                    new SKPoint((bitmap.Width - channel_image.Width) / 2,
                                        (bitmap.Height - channel_image.Height) / 2));
                            }
                        }
                    }
                }
                // Not disposed here because it is the return value; it is rewound after writing so
                // readers start at the first byte.
                MemoryStream stream = new MemoryStream();
                using (SKImage image = SKImage.FromBitmap(bitmap))
                using (SKData data = image.Encode(SKEncodedImageFormat.Png, 80))
                {
                    data.SaveTo(stream);
                }
                stream.Seek(0, SeekOrigin.Begin);

                return stream;
            }
        }
    }
}
