#:project ../src/Security.csproj
#:property PublishAot=false
// Stand-in for the ABP host: signs in the user args[0] and lists that user's logins.
using System.Security.Principal;
using System.Text.Json;
using Volo.Abp.Identity;

Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(args[0]), null);
var logs = JsonSerializer.Deserialize<IdentitySecurityLogRepository>(Console.OpenStandardInput())!;
Console.WriteLine(JsonSerializer.Serialize(await new IdentitySecurityLogAppService(logs).MyListAsync(new())));
