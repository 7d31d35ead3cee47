/*
 * Extends the inherited paging and sorting request with optional filters by user, by identity and
 * by a start and end time.
 */
using Volo.Abp.Application.Dtos;

namespace Volo.Abp.Identity;

public class IdentitySecurityLogListDto : PagedAndSortedResultRequestDto
{
    public Guid? UserId { get; set; }
    public string? Identity { get; set; }
    public DateTime? StartOn { get; set; }
    public DateTime? EndOn { get; set; }
}
