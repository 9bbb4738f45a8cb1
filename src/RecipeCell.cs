/*
 * Builds a list cell that shows a recipe's name, image and description, each bound to a Recipe
 * property of the cell's binding context. The three views are stacked vertically inside a lavender
 * frame, with outer padding. The image width is fixed from the device screen width when the cell
 * is constructed.
 */
using Acr.DeviceInfo;
using Xamarin.Forms;

namespace CakeRecipes
{
    public class RecipeCell : ViewCell
    {
        public RecipeCell() {
            // The image request is the screen width less 20, so a width of 720 gives 700. The
            // outer stack pads 10 on every side.
            int widthOfImage = DeviceInfo.Hardware.ScreenWidth - 20;
            int screenHeight = DeviceInfo.Hardware.ScreenHeight;

            var nameLabel = new Label {
                FontSize = 25, FontAttributes = FontAttributes.Bold,
                FontFamily = Device.OnPlatform("Lobster-Regular", null, null),
            };
            // Binding paths resolve against each list item, so the item needs a Recipe with these
            // members. A path that does not resolve leaves the view empty.
            nameLabel.SetBinding(Label.TextProperty, "Recipe.ReciepeName");

            var image = new Image { WidthRequest = widthOfImage };
            image.SetBinding(Image.SourceProperty, "Recipe.ImageUrl");

            var imageView = new StackLayout {
                Padding = new Thickness(0, 10, 0, 10),
                Children =
                {
                    image
                }    
            };

            var descLabel = new Label
            {
                FontSize = 13
            };
            descLabel.SetBinding(Label.TextProperty, "Recipe.ReciepeDescription");

            var verticalStackLayout = new StackLayout {
                Children = {
                    nameLabel,imageView,descLabel
                },
                Orientation=StackOrientation.Vertical,
            };

            var backgroundFrame = new Frame
            {
                Content = verticalStackLayout,
                OutlineColor=Color.White,
                BackgroundColor=Color.FromRgb(227, 206, 245),
                HorizontalOptions=LayoutOptions.Center,
            };

            var stackLayout = new StackLayout()
            {
                Padding=(10),
                Children =
                {
                    backgroundFrame
                }
            };

            View = stackLayout;
        }
    }
}
