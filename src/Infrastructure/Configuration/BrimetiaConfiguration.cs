/*
 * Holds the back-end URL with a setter; Program binds configuration into it and registers it as
 * IBrimetiaConfiguration.
 */
namespace Brimetia.Client.Infrastructure.Configuration;

public class BrimetiaConfiguration : IBrimetiaConfiguration
{
    public string BrimetiaApiUrl { get; set; } = string.Empty;
}
