// Stand-in for the integration webhook service and the script composer service: it keeps and prints every POST, and GET / lists them.
#:sdk Microsoft.NET.Sdk.Web
#:property PublishAot=false

using System.Text.Json;

var app = WebApplication.Create(args);
var kept = new List<object>();

app.MapPost("/{**path}", async (HttpRequest request) =>
{
    var post = new
    {
        path = request.Path.Value,
        lid = request.Headers["lid"].ToString(),
        gid = request.Headers["gid"].ToString(),
        body = await request.ReadFromJsonAsync<JsonElement>()
    };
    lock (kept) kept.Add(post);
    Console.WriteLine(JsonSerializer.Serialize(post));
});
app.MapGet("/", () => { lock (kept) return kept.ToList(); });

app.Run();
