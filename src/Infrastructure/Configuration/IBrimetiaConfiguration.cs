namespace Brimetia.Client.Infrastructure.Configuration;

public interface IBrimetiaConfiguration
{
    /// <summary>
    /// The back-end's base URL; it ends with "/" so that relative paths join it.
    /// </summary>
    string BrimetiaApiUrl { get; }
}
