// Stand-in for the recipe API server, which can't be had here. It listens on the URL given as
// its first argument and answers GET /api/recipe/{categoryId} with the recipes of that category
// from recipes.json, read again on each request, in the shape RecipeData reads.
using System.Text.Json.Nodes;

var app = WebApplication.Create();

app.MapGet("/api/recipe/{categoryId:int}", (int categoryId) =>
{
    var recipes = JsonNode.Parse(File.ReadAllText("recipes.json"))!.AsArray();
    var list = recipes.Where(r => (int?)r!["CategoryId"] == categoryId)
        .Select(r => (JsonNode)new JsonObject { ["Recipe"] = r!.DeepClone() });
    return Results.Text(new JsonObject { ["RecipeList"] = new JsonArray(list.ToArray()) }.ToJsonString(), "application/json");
});

app.Run(args[0]);
