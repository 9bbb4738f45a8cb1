/*
 * Holds app-wide mutable static state: shared recipe data that starts as null, the screen width
 * and height, and the recipe API address.
 */
using Xamarin.Forms;

namespace CakeRecipes
{
    public static class Constants
    {
        #region Public Properties

        public static RecipeData Data = null;

        public static int ScreenWidth { get; set; }

        public static int Screenheight { get; set; }
        #endregion

        #region constants
        public static string RecipeApi = "http://recipes-api.example/api/recipe/2";

        #endregion

    }
}
