/*
 * Unit tests of DataManipulation's text helpers and of its ValidateApiData filter, each run on a
 * fresh instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace CakeRecipes.Tests
{
    public class DataManipulationTests
    {
        readonly DataManipulation dm = new DataManipulation();

        [Fact]
        public void TextHelpers()
        {
            Assert.Equal("Cake Mix", dm.CleanInputData("Cake™ Mix®"));
            Assert.Equal("Mix." + Environment.NewLine + "Bake.", dm.InsertNewLines("Mix. Bake."));
            Assert.Equal("", dm.ConvertMinutesToHour(0));
            // 135 minutes is 2 whole hours with 15 minutes left over.
            Assert.Equal("2 hours 15 minutes", dm.ConvertMinutesToHour(135));
        }

        [Fact]
        public void ValidateApiDataKeepsRecipesWithHttpsImagesInOrder()
        {
            RecipeListDto Entry(string name, string url) =>
                new RecipeListDto { Recipe = new RecipeDto { ReciepeName = name, ImageUrl = url } };
            // Of these five entries, one has no Recipe, one has a null URL and one has an http
            // URL; only the https ones, a and d, are expected to remain, in input order.
            var data = new List<RecipeListDto> {
                Entry("a", "https://x/a.jpg"), new RecipeListDto(), Entry("b", null),
                Entry("c", "http://x/c.jpg"), Entry("d", "https://x/d.jpg"),
            };

            var kept = dm.ValidateApiData(data).Select(x => x.Recipe.ReciepeName);

            Assert.Equal(new[] { "a", "d" }, kept);
        }
    }
}
