/*
 * Declares the security-log application service contract as an interface with no members.
 */
namespace Volo.Abp.Identity;

public interface IIdentitySecurityLogAppService;
