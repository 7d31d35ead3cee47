/*
 * Describes one security-log entry for output: its action, creation time, and raw and parsed
 * client details, with all text fields nullable.
 */
namespace Volo.Abp.Identity;

public class IdentitySecurityLogDto
{
    public string? Action { get; set; }
    public DateTime CreationTime { get; set; }
    public string? BrowserInfo { get; set; }
    public string? ClientUA { get; set; }
    public string? ClientDevice { get; set; }
    public string? ClientOS { get; set; }
}
