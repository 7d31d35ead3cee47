/*
 * Tests the own-list call on an in-memory repository of three entries, two belonging to the
 * signed-in user and one to another user.
 */
#:project ../src/Security.csproj
#:package xunit.v3@3.2.2
#:property PublishAot=false
using System.Security.Principal;
using Xunit;

namespace Volo.Abp.Identity;

public class SecurityLogTests
{
    [Fact]
    public async Task MyListAsync_lists_only_the_users_own_logins()
    {
        var user = Guid.NewGuid();
        // CurrentUser.GetId parses this name as a Guid and throws AbpException when it does not
        // parse.
        Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity($"{user}"), null);
        var logs = new IdentitySecurityLogRepository
        {
            new(user, "Web", "LoginSucceeded", default, "Chrome/120.0"),
            new(user, "Web", "Logout", default, null),
            new(Guid.NewGuid(), "Web", "LoginSucceeded", default, null),
        };
        var result = await new IdentitySecurityLogAppService(logs).MyListAsync(new());
        Assert.Equal("Chrome", Assert.Single(result.Items).ClientUA);
    }
}
