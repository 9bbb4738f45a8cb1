/*
 * Plain data shape for one recipe as it comes from the API, with name, description, ingredients,
 * steps, time, image, video and category fields.
 */
namespace CakeRecipes
{
    public class RecipeDto
    {
        #region Properties

        public int ReciepeId { get; set; }

        /// <summary>
        /// The nullable numbers let JSON values that are missing stay null instead of becoming
        /// zero.
        /// </summary>
        public int? CategoryId { get; set; }

        public string ReciepeName { get; set; }

        public string ReciepeDescription { get; set; }

        public string IngredientsNeeded { get; set; }

        public string ReciepeSteps { get; set; }

        public int? TimeTaken { get; set; }

        /// <summary>
        /// ValidateApiData drops the whole recipe unless this is non-null and contains "https".
        /// </summary>
        public string ImageUrl { get; set; }

        public int? ImageWidth { get; set; }

        public int? ImageHeight { get; set; }

        public string YoutubeUrl { get; set; }

        public string CategoryName { get; set; }
        #endregion Properties

        #region Constructors and Destructors

        public RecipeDto()
        {
        }

        #endregion Constructors and Destructors
    }
}
