// Runs the library's three jobs against INTEGRATION_URL, which serves both services (the stand-in in stubs/ does).
#:project ../src/GARVANIA.Shared.csproj
#:property PublishAot=false

using Core.Interfaces;
using GARVANIA.Shared;
using GARVANIA.Shared.v1.Interfaces;
using GARVANIA.Shared.v1.Services;

// Taken once, so the republish call and the printed message show the same instant, one hour from
// now in UTC.
var triggerAt = DateTime.UtcNow.AddHours(1);
await Integration.UpdateParameters("lid-1", "gid-1", new Parameters(10, "eu"));
Console.WriteLine("Sent the parameters of gid-1 for lid-1");
await Integration.Republish("lid-1", "gid-1", triggerAt);
Console.WriteLine($"Asked to republish gid-1 at {triggerAt:O}");

// If INTEGRATION_URL is unset, the Uri constructor throws on the null value.
var client = new HttpClient { BaseAddress = new Uri(Environment.GetEnvironmentVariable("INTEGRATION_URL")!) };
new ScriptComposerClient("lid-1", client).Publish(new Script("gid-1", "say hello"));
Console.WriteLine("Published the script of gid-1");

/// <summary>
/// Both records implement the library's empty marker interfaces only so they can be passed to
/// UpdateParameters and Publish.
/// </summary>
record Parameters(int Discount, string Region) : IUpdateFilter;
record Script(string Gid, string Body) : IScriptData;
