/* Stand-in for the NetSparkleUpdater packages (core, Ed25519 checker and WinForms UI), which the
 * package registry here does not serve. Written from what the program's MainForm calls: it reads
 * a Sparkle-style appcast, compares the newest version in it with the program's own version and
 * reports the result; it downloads and runs no installer. Each check is written to standard
 * output ("[update] ..."). */
using System.ComponentModel;
using System.Drawing;
using System.Net.Http;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using NetSparkleUpdater.Enums;
using NetSparkleUpdater.SignatureVerifiers;
using NetSparkleUpdater.UI.WinForms;

namespace NetSparkleUpdater.Enums
{
    public enum UpdateStatus { UpdateAvailable, UpdateNotAvailable }

    public enum SecurityMode { OnlyVerifySoftwareDownloads }
}

namespace NetSparkleUpdater.SignatureVerifiers
{
    /// <summary>Holds the signature settings; nothing is downloaded, so nothing is verified.</summary>
    public class Ed25519Checker
    {
        public Ed25519Checker(SecurityMode mode, string publicKey, string publicKeyFile)
        {
            SecurityMode = mode;
            PublicKey = publicKey;
            PublicKeyFile = publicKeyFile;
        }

        internal SecurityMode SecurityMode { get; }
        internal string PublicKey { get; }
        internal string PublicKeyFile { get; }
    }
}

namespace NetSparkleUpdater.UI.WinForms
{
    /// <summary>Makes the update window, with the application's icon.</summary>
    public class UIFactory
    {
        private readonly Icon? icon;

        public UIFactory(Icon? applicationIcon) => icon = applicationIcon;

        internal Form CreateUpdateWindow(string message)
        {
            var form = new Form
            {
                Text = "软件更新", Icon = icon, ShowIcon = icon != null, StartPosition = FormStartPosition.CenterScreen,
                FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false,
                ClientSize = new Size(360, 130),
            };
            var close = new Button { Text = "关闭", DialogResult = DialogResult.Cancel, Size = new Size(90, 30), Location = new Point(255, 88) };
            close.Click += (s, e) => form.Close();
            form.Controls.Add(new Label { Text = message, Location = new Point(15, 20), Size = new Size(330, 55) });
            form.Controls.Add(close);
            form.CancelButton = close;
            return form;
        }
    }
}

namespace NetSparkleUpdater
{
    /// <summary>The result of a check: UpdateAvailable when the appcast names a version above the installed one.</summary>
    public class UpdateInfo
    {
        internal UpdateInfo(UpdateStatus status, Version? latest)
        {
            Status = status;
            Latest = latest;
        }

        public UpdateStatus Status { get; }
        internal Version? Latest { get; }
    }

    /// <summary>
    /// Checks the appcast at the address given to the constructor. The installed version is the
    /// entry assembly's informational version (or its assembly version).
    /// </summary>
    public class SparkleUpdater
    {
        private static readonly XNamespace SparkleNs = "http://www.andymatuschak.org/xml-namespaces/sparkle";
        private static readonly TimeSpan LoopInterval = TimeSpan.FromHours(1);
        private readonly string appcastUrl;
        private System.Threading.Timer? loop;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SparkleUpdater(string appcastUrl, Ed25519Checker signatureVerifier)
        {
            this.appcastUrl = appcastUrl;
            SignatureVerifier = signatureVerifier;
            // The program that builds the updater is the one being updated.
            program = Assembly.GetCallingAssembly();
        }

        private readonly Assembly program;

        internal Ed25519Checker SignatureVerifier { get; }
        public UIFactory? UIFactory { get; set; }
        public bool RelaunchAfterUpdate { get; set; }
        public string? CustomInstallerArguments { get; set; }

#pragma warning disable CS0067 // raised before an installer starts; this stand-in starts none
        public event CancelEventHandler? PreparingToExit;
#pragma warning restore CS0067

        /// <summary>Checks quietly every hour, the first time at once when doInitialCheckNow.</summary>
        public void StartLoop(bool doInitialCheckNow)
        {
            loop?.Dispose();
            loop = new System.Threading.Timer(_ => _ = CheckForUpdatesQuietly(),
                null, doInitialCheckNow ? TimeSpan.Zero : LoopInterval, LoopInterval);
        }

        /// <summary>Reads the appcast and compares its newest version with the installed one; shows nothing.</summary>
        public async Task<UpdateInfo> CheckForUpdatesQuietly()
        {
            var installed = InstalledVersion();
            Version? latest;
            try
            {
                latest = NewestVersion(await FetchAppcast().ConfigureAwait(false));
            }
            catch (Exception ex)
            {
                Console.WriteLine($"[update] could not read {appcastUrl}: {ex.Message}");
                return new UpdateInfo(UpdateStatus.UpdateNotAvailable, null);
            }
            var status = latest != null && latest > installed ? UpdateStatus.UpdateAvailable : UpdateStatus.UpdateNotAvailable;
            Console.WriteLine($"[update] newest {Show(latest)}, installed {Show(installed)}: {status}");
            return new UpdateInfo(status, latest);
        }

        /// <summary>Checks, then shows the result in a window made by UIFactory.</summary>
        public void CheckForUpdatesAtUserRequest() => _ = ShowResultAsync();

        private async Task ShowResultAsync()
        {
            try
            {
                var info = await CheckForUpdatesQuietly();
                var installed = Show(InstalledVersion());
                string message = info.Status == UpdateStatus.UpdateAvailable
                    ? $"发现新版本 {Show(info.Latest)} (当前 {installed})"
                    : $"当前已是最新版本 ({installed})";
                Console.WriteLine($"[update] {message}");
                (UIFactory ?? new UIFactory(null)).CreateUpdateWindow(message).Show();
            }
            catch (Exception ex)
            {
                Console.WriteLine($"[update] check failed: {ex.Message}");
            }
        }

        private async Task<string> FetchAppcast()
        {
            var uri = new Uri(appcastUrl);
            if (uri.IsFile) return File.ReadAllText(uri.LocalPath);
            using var client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
            return await client.GetStringAsync(uri).ConfigureAwait(false);
        }

        /// <summary>The highest version over the items' enclosure sparkle:version attributes or sparkle:version elements.</summary>
        internal static Version? NewestVersion(string appcast)
        {
            Version? newest = null;
            foreach (var item in XDocument.Parse(appcast).Descendants("item"))
            {
                var text = (string?)item.Element("enclosure")?.Attribute(SparkleNs + "version")
                           ?? (string?)item.Element(SparkleNs + "version");
                var version = Parse(text);
                if (version != null && (newest == null || version > newest)) newest = version;
            }
            return newest;
        }

        internal Version InstalledVersion()
        {
            var assembly = program;
            var informational = assembly?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;
            return Parse(informational) ?? Parse(assembly?.GetName().Version?.ToString()) ?? new Version(0, 0, 0, 0);
        }

        /// <summary>Reads "1.2.3" (also "v1.2.3", "1.2.3-beta+abc"), with missing parts as 0.</summary>
        private static Version? Parse(string? text)
        {
            if (string.IsNullOrWhiteSpace(text)) return null;
            var core = text!.Trim().TrimStart('v', 'V').Split('-', '+')[0];
            if (!Version.TryParse(core.Contains('.') ? core : core + ".0", out var v)) return null;
            return new Version(v.Major, v.Minor, Math.Max(v.Build, 0), Math.Max(v.Revision, 0));
        }

        private static string Show(Version? v) =>
            v == null ? "?" : v.Revision > 0 ? v.ToString() : v.ToString(3);
    }
}
