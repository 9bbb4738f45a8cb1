using Xamarin.Forms;

namespace CakeRecipes
{
    public class MainPage : ContentPage
    {
        public MainPage() {
            BindingContext = new MainPageViewModel();

            var listView = new ListView {
                ItemTemplate = new DataTemplate(typeof(RecipeCell)),
                HasUnevenRows = true,
                IsPullToRefreshEnabled = true,
            };
            listView.SetBinding(ListView.ItemsSourceProperty, "RecipeList");
            listView.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            // OneWay: a pull sets IsRefreshing before it runs the command, and TwoWay would
            // write IsBusy first, so the command would return without reloading.
            listView.SetBinding(ListView.IsRefreshingProperty, "IsBusy", BindingMode.OneWay);

            Content = listView;
        }
    }
}
