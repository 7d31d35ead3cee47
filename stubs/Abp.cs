// Stand-in for ABP types that src/ calls: no registry here serves them.
using System.Linq.Dynamic.Core;
using Mapster;
using Volo.Abp.Application.Dtos;

namespace Volo.Abp.Application.Dtos
{
    public record PagedResultDto<T>(long TotalCount, List<T> Items);

    public class PagedAndSortedResultRequestDto
    {
        public int SkipCount { get; set; }
        public int MaxResultCount { get; set; } = 10;
        /// <summary>
        /// This stub defaults to newest-first sorting by creation time, whereas ABP leaves Sorting
        /// null.
        /// </summary>
        public string Sorting { get; set; } = "CreationTime desc";
    }
}

namespace Volo.Abp.Users
{
    public static class CurrentUser
    {
        public static Guid GetId() => Guid.TryParse(Thread.CurrentPrincipal?.Identity?.Name, out var id) ? id : throw new AbpException("Not signed in");
    }
}

namespace Volo.Abp.Application.Services
{
    public abstract class ReadOnlyAppService<TEntity, TEntityDto, TKey, TGetListInput>
        where TGetListInput : PagedAndSortedResultRequestDto
    {
        /// <summary>
        /// This stub discards the repository, whereas ABP stores it as the service's repository.
        /// </summary>
        protected ReadOnlyAppService(object repository) { }
        protected abstract Task<IQueryable<TEntity>> CreateFilteredQueryAsync(TGetListInput input);
        /// <summary>
        /// ABP sorts by Sorting only when it is not blank.
        /// </summary>
        protected IQueryable<TEntity> ApplySorting(IQueryable<TEntity> query, TGetListInput input) => query.OrderBy(input.Sorting);
        protected IQueryable<TEntity> ApplyPaging(IQueryable<TEntity> query, TGetListInput input) => query.PageBy(input.SkipCount, input.MaxResultCount);
    }

    public static class AsyncExecuter
    {
        public static Task<int> CountAsync<T>(IQueryable<T> query) => Task.FromResult(query.Count());
        public static Task<List<T>> ToListAsync<T>(IQueryable<T> query) => Task.FromResult(query.ToList());
    }

    public static class ObjectMapper
    {
        public static TDestination Map<TSource, TDestination>(TSource source) => source.Adapt<TDestination>();
    }
}

namespace Volo.Abp.Identity
{
    public record IdentitySecurityLog(Guid? UserId, string Identity, string Action, DateTime CreationTime, string? BrowserInfo);

    public interface IIdentitySecurityLogRepository
    {
        Task<IQueryable<IdentitySecurityLog>> GetQueryableAsync();
    }

    public class IdentitySecurityLogRepository : List<IdentitySecurityLog>, IIdentitySecurityLogRepository
    {
        public Task<IQueryable<IdentitySecurityLog>> GetQueryableAsync() => Task.FromResult(this.AsQueryable());
    }
}
