/*
 * Text and list helpers for recipe data. They strip trademark and registered signs, put each
 * sentence on its own line, keep only API entries whose image address contains https, and format a
 * minute count as hours and minutes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CakeRecipes
{
    public class DataManipulation
    {
        #region Constructors and Destructors

        public DataManipulation()
        {
        }
        #endregion

        public string CleanInputData(string data)
        {
            data = data.Replace("™", string.Empty);
            data = data.Replace("®", string.Empty);

            return data;
        }

        public string InsertNewLines(string data)
        {
            // Each period followed by a space becomes a period plus a newline, so "Mix. Bake."
            // turns into "Mix." and "Bake." on separate lines, and the space is dropped.
            data = data.Replace(". ", string.Format(".{0}", Environment.NewLine));

            return data;
        }

        public List<RecipeListDto> ValidateApiData(List<RecipeListDto> data)
        {
            // Ensure the onlt images that work are displayed
            data = data.Where(x => x.Recipe != null && x.Recipe.ImageUrl != null && x.Recipe.ImageUrl.Contains("https")).ToList();

            return data;
        }

        public string ConvertMinutesToHour(int minutes)
        {
            if (minutes == 0)
                return string.Empty;

            // Zero gives an empty string, 135 gives "2 hours 15 minutes", and 45 gives "0 hours 45
            // minutes".
            int totalHours = minutes / 60;
            int totalMins = minutes % 60;

            string time = string.Format("{0} hours {1} minutes", totalHours, totalMins);

            return time;
        }
    }
}
