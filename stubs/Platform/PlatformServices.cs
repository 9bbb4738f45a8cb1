// Stand-in for the phone platform that starts a Xamarin.Forms app, which does not run here.
// It renders nothing: Init() gives Xamarin.Forms its platform services and system resources.
// Only timers, the main thread and the user store do real work; the rest return plain values.
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Platform
{
    public class PlatformServices : IPlatformServices, ISystemResourcesProvider
    {
        public static void Init()
        {
            var services = new PlatformServices();
            Device.PlatformServices = services;
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(services);
        }

        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Task.Delay(interval).ContinueWith(_ =>
            {
                if (callback())
                    StartTimer(interval, callback);
            });
        }

        /// <summary>
        /// Runs the action at once on the calling thread, unlike a phone platform, which queues it
        /// on the UI thread, so work handed here from a background task runs on that task's thread.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();

        public bool IsInvokeRequired => false;

        public IIsolatedStorageFile GetUserStoreForApplication() =>
            new UserStore(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "CakeRecipes")).FullName);

        public string RuntimePlatform => "StandIn";

        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

        public Ticker CreateTicker() => null;

        public Assembly[] GetAssemblies() => new Assembly[0];

        /// <summary>
        /// Returns the input unchanged, where a phone platform returns a hash of it.
        /// </summary>
        public string GetHash(string input) => input;

        public string GetMD5Hash(string input) => input;

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;

        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult<Stream>(null);

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

        public void OpenUriAction(Uri uri)
        {
        }

        public void QuitApplication()
        {
        }

        class UserStore : IIsolatedStorageFile
        {
            readonly string root;

            public UserStore(string root) => this.root = root;

            string Full(string path) => Path.Combine(root, path);

            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) =>
                Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) =>
                OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
                Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }
}
