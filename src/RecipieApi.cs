/*
 * Fetches recipe JSON over HTTP, blocking on each async step, deserializes it into RecipeData,
 * filters it through ValidateApiData, and stores the filtered list in the caller's RecipeData. It
 * returns true only for a non-empty list; any exception gives false with data untouched.
 */
using System.Linq;
using System.Net.Http;

namespace CakeRecipes
{
    using Newtonsoft.Json;

    public class RecipieApi
    {
        #region Constructors and Destructors

        public RecipieApi()
        {
        }
        
        #endregion

        #region Public Methods and Operators

        public bool CallApi(string apiLink, ref RecipeData data)
        {
            bool result = false;

            try
            {
                using (var client = new HttpClient())
                {
                    client.BaseAddress = new System.Uri(apiLink);
                    using (var response = client.GetAsync(client.BaseAddress).Result)
                    {
                        // A non-success status throws here, and the catch turns that into a false
                        // result.
                        response.EnsureSuccessStatusCode();

                        var dataRetrieved = response.Content.ReadAsStringAsync().Result;

                        var recipeData = JsonConvert.DeserializeObject<RecipeData>(dataRetrieved);

                        // An empty list returns false, but a non-empty list that filters down to
                        // zero items still returns true.
                        if (recipeData.RecipeList.Count() != 0)
                        {
                            DataManipulation dm = new DataManipulation();
                            var newData = dm.ValidateApiData(recipeData.RecipeList);

                            data.RecipeList = newData;

                            result = true;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                var message = ex.Message;
            }

            return result;
        }
        #endregion
    }
}
