/*
 * Serves read-only lookups of identity security log entries, limited to login-related actions,
 * plus a paged listing of the signed-in user's own entries. CreateFilteredQueryAsync builds the
 * shared filter that the base list query and MyListAsync both use. MyListAsync forces the filter
 * to the current user, counts the matches, then sorts, pages and maps them to DTOs, and finally
 * parses each DTO's browser string into client, device and OS families.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UAParser;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Users;

namespace Volo.Abp.Identity;

public class IdentitySecurityLogAppService : ReadOnlyAppService<IdentitySecurityLog, IdentitySecurityLogDto, Guid, IdentitySecurityLogListDto>, IIdentitySecurityLogAppService
{
    private readonly IIdentitySecurityLogRepository _repository;

    public IdentitySecurityLogAppService(IIdentitySecurityLogRepository repository)
        : base(repository)
    {
        _repository = repository;
    }

    protected override async Task<IQueryable<IdentitySecurityLog>> CreateFilteredQueryAsync(IdentitySecurityLogListDto input)
    {
        // Each optional filter applies only when its input is set, and both time bounds are
        // inclusive. The final Where always keeps just the four login action names, so other
        // actions never appear.
        return (await _repository.GetQueryableAsync().ConfigureAwait(false))
            .WhereIf(input.UserId.HasValue, x => x.UserId.Equals(input.UserId!))
            .WhereIf(!input.Identity.IsNullOrWhiteSpace(), x => x.Identity.Equals(input.Identity))
            .WhereIf(input.StartOn.HasValue, x => x.CreationTime >= input.StartOn!.Value)
            .WhereIf(input.EndOn.HasValue, x => x.CreationTime <= input.EndOn!.Value)
            .Where(x => new string[] { "LoginSucceeded","LoginFailed","LoginInvalidUserName","LoginInvalidUserNameOrPassword" }.Contains(x.Action));
    }

    public async Task<PagedResultDto<IdentitySecurityLogDto>> MyListAsync(IdentitySecurityLogListDto input)
    {
        // Replaces any caller-supplied UserId, so results are limited to the signed-in user.
        input.UserId = CurrentUser.GetId();
        var query = await CreateFilteredQueryAsync(input).ConfigureAwait(false);
        // The count is taken before sorting and paging, so totalCount covers all matches rather
        // than one page.
        var totalCount = await AsyncExecuter.CountAsync(query).ConfigureAwait(false);
        var entities = new List<IdentitySecurityLog>();
        var dtos = new List<IdentitySecurityLogDto>();
        var uaParser = Parser.GetDefault();
        // When nothing matches, the entity query is skipped and an empty list with a count of zero
        // is returned.
        if (totalCount > 0)
        {
            query = ApplySorting(query, input);
            query = ApplyPaging(query, input);
            entities = await AsyncExecuter.ToListAsync(query).ConfigureAwait(false);
            dtos = ObjectMapper.Map<List<IdentitySecurityLog>, List<IdentitySecurityLogDto>>(entities);
            foreach (var dto in dtos)
            {
                // Entries without browser info keep their client, device and OS fields unset.
                if (!dto.BrowserInfo.IsNullOrWhiteSpace())
                {
                    var clientInfo = uaParser.Parse(dto.BrowserInfo);
                    dto.ClientUA=clientInfo.UA.Family;
                    dto.ClientDevice = clientInfo.Device.Family;
                    dto.ClientOS=clientInfo.OS.Family;
                }
            }
        }
        return new PagedResultDto<IdentitySecurityLogDto>(totalCount, dtos);
    }
}
