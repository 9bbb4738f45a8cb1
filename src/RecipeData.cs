/*
 * Top-level shape the API JSON is deserialized into; its list stays null unless the JSON or a
 * caller sets it.
 */
using System.Collections.Generic;

namespace CakeRecipes
{
    public class RecipeData
    {
        #region Properties

        public List<RecipeListDto> RecipeList { get; set; }

        #endregion Properties

        #region Constructors and Destructors

        public RecipeData()
        {
        }

        #endregion Constructors and Destructors
    }
}
