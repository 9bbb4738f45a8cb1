// Does the host's part that a phone's platform does: starts App over the stand-in platform,
// prints the rows of MainPage's list as RecipeCell shows them, pulls to refresh and prints them again.
using System;
using System.Linq;
using System.Threading;
using CakeRecipes;
using Xamarin.Forms;

Constants.RecipeApi = args[0];
Platform.PlatformServices.Init();

var app = new App();
var list = (ListView)(((NavigationPage)app.MainPage).RootPage as ContentPage).Content;
Print(list);

list.BeginRefresh();
var deadline = DateTime.Now.AddSeconds(10);
while (list.IsRefreshing && DateTime.Now < deadline)
    Thread.Sleep(100);
Console.WriteLine("After the pull:");
Print(list);

static void Print(ListView list)
{
    foreach (var item in list.ItemsSource)
    {
        var cell = (ViewCell)list.ItemTemplate.CreateContent();
        cell.BindingContext = item;
        var labels = cell.View.Descendants().OfType<Label>().ToList();
        var image = cell.View.Descendants().OfType<Image>().Single();
        Console.WriteLine($"{labels[0].Text} | {((UriImageSource)image.Source).Uri} | {labels[1].Text}");
    }
}
