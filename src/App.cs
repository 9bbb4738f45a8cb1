/*
 * Starts the app with a navigation stack whose first page is MainPage; the lifecycle hooks do
 * nothing.
 */
using Xamarin.Forms;

namespace CakeRecipes
{
	public class App : Application
	{
		public App()
		{
			// The root page of your application
			MainPage = new NavigationPage(new MainPage());
		}

		protected override void OnStart()
		{
		}

		protected override void OnSleep()
		{
		}

		protected override void OnResume()
		{
		}
	}
}
