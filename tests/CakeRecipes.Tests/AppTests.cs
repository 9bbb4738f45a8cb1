using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Acr.DeviceInfo;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xunit;

namespace CakeRecipes.Tests
{
    // One class, so these tests, which share Constants.RecipeApi and Device.PlatformServices,
    // never run in parallel.
    public class AppTests : IDisposable
    {
        readonly HttpListener server = new HttpListener();
        /// <summary>
        /// JSON sent back to every request; reassigning it affects only requests that arrive later.
        /// </summary>
        string body;
        /// <summary>
        /// Counts requests served, bumped with Interlocked because Serve's continuations can run on
        /// other threads while a test reads it.
        /// </summary>
        int requests;

        public AppTests()
        {
            var port = FreePort();
            server.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.Start();
            Serve();
            Constants.RecipeApi = ServerApi;
            Platform.PlatformServices.Init();
        }

        public void Dispose() => server.Close();

        string ServerApi => server.Prefixes.Single() + "api/recipe/2";

        /// <summary>
        /// Binding port 0 makes the OS pick an unused port, which is then released; nothing holds
        /// it afterwards, so it can serve the listener or, in FailedLoadsKeepTheShownList, an
        /// address where nobody listens.
        /// </summary>
        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Fire-and-forget loop that answers each request with the current body. Dispose closes the
        /// listener, which makes GetContextAsync throw; the filter swallows that only once the
        /// listener has stopped, so other failures are not hidden.
        /// </summary>
        async void Serve()
        {
            try
            {
                while (true)
                {
                    var context = await server.GetContextAsync();
                    Interlocked.Increment(ref requests);
                    var bytes = Encoding.UTF8.GetBytes(body);
                    await context.Response.OutputStream.WriteAsync(bytes);
                    context.Response.Close();
                }
            }
            catch (Exception) when (!server.IsListening)
            {
            }
        }

        static string Body(params string[] names) => JsonConvert.SerializeObject(new RecipeData {
            RecipeList = names.Select(n => new RecipeListDto { Recipe = new RecipeDto {
                ReciepeName = n, ReciepeDescription = n + " desc",
                ImageUrl = (n.StartsWith("http ") ? "http" : "https") + "://img.example/" + n.Length } }).ToList()
        });

        static ListView StartList() =>
            (ListView)(((NavigationPage)new App().MainPage).RootPage as ContentPage).Content;

        static string[] Names(ListView list) =>
            list.ItemsSource.Cast<RecipeListDto>().Select(x => x.Recipe.ReciepeName).ToArray();

        /// <summary>
        /// Polls up to 100 times at 100 ms, about 10 seconds, and returns without failing on a
        /// timeout, so the asserts that follow report a refresh that never ends.
        /// </summary>
        static void WaitForRefresh(ListView list)
        {
            for (int i = 0; i < 100 && list.IsRefreshing; i++)
                Thread.Sleep(100);
        }

        [Fact]
        public void StartShowsValidRecipesAsCells()
        {
            // "http Carrot" gets an http image URL, so only Sponge and Fudge are expected in the
            // list.
            body = Body("Sponge", "http Carrot", "Fudge");

            var list = StartList();

            Assert.Equal(new[] { "Sponge", "Fudge" }, Names(list));
            var cell = (ViewCell)list.ItemTemplate.CreateContent();
            cell.BindingContext = list.ItemsSource.Cast<object>().Last();
            var labels = cell.View.Descendants().OfType<Label>().ToList();
            var image = cell.View.Descendants().OfType<Image>().Single();
            Assert.Equal("Fudge", labels[0].Text);
            Assert.Equal("Fudge desc", labels[1].Text);
            Assert.Equal(new Uri("https://img.example/5"), ((UriImageSource)image.Source).Uri);
            // Expects the image width to be the screen width minus 20, which is 340 with the
            // stub's 360-wide screen.
            Assert.Equal(DeviceInfo.Hardware.ScreenWidth - 20, image.WidthRequest);
        }

        [Fact]
        public void FailedLoadsKeepTheShownList()
        {
            // A port just released with no listener on it, so the load at start fails.
            Constants.RecipeApi = $"http://127.0.0.1:{FreePort()}/api/recipe/2";
            var unreachable = StartList();
            Assert.Empty(Names(unreachable));
            Assert.False(((MainPageViewModel)unreachable.BindingContext).ApiResult);

            Constants.RecipeApi = ServerApi;
            body = Body("Sponge");
            var list = StartList();
            // "{}" carries no RecipeList; the test expects the pull to count as a failed load and
            // leave Sponge shown.
            body = "{}";
            list.BeginRefresh();
            WaitForRefresh(list);

            Assert.False(list.IsRefreshing);
            Assert.Equal(new[] { "Sponge" }, Names(list));
            Assert.False(((MainPageViewModel)list.BindingContext).ApiResult);
        }

        [Fact]
        public void PullReloadsOnceWhilePending()
        {
            body = Body("Sponge");
            var list = StartList();
            body = Body("Fudge", "Drizzle");

            list.BeginRefresh();
            Assert.True(list.IsRefreshing);
            // This second pull comes while the first is still pending; the asserted count of 2,
            // one load at start and one pull, shows it must not start another request.
            list.BeginRefresh();
            WaitForRefresh(list);
            // Extra wait so that a stray third request would have arrived before requests is
            // checked.
            Thread.Sleep(500);

            Assert.False(list.IsRefreshing);
            Assert.Equal(new[] { "Fudge", "Drizzle" }, Names(list));
            Assert.Equal(2, requests);
        }
    }
}
