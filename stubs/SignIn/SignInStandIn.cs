// Stand-in for the sign-in service: signs in the user named in the "SignIn" configuration section
// (Name, Permissions) and hands out an access token for that user; with no such section nobody is
// signed in and no token is given.
using System.Security.Claims;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Brimetia.SignIn;

public class SignInStandIn(IConfiguration configuration, NavigationManager navigationManager) : AuthenticationStateProvider, IAccessTokenProvider
{
    private readonly IConfigurationSection _user = configuration.GetSection("SignIn");
    private readonly AccessToken _token = new() { Value = Guid.NewGuid().ToString("N"), Expires = DateTimeOffset.MaxValue };

    private bool IsSignedIn => !string.IsNullOrWhiteSpace(_user["Name"]);

    public override Task<AuthenticationState> GetAuthenticationStateAsync()
    {
        var identity = new ClaimsIdentity();
        if (IsSignedIn)
        {
            var claims = _user.GetSection("Permissions").GetChildren().Select(permission => new Claim("permission", permission.Value ?? string.Empty));
            identity = new ClaimsIdentity(claims.Prepend(new Claim(ClaimTypes.Name, _user["Name"]!)), "SignIn");
        }
        return Task.FromResult(new AuthenticationState(new ClaimsPrincipal(identity)));
    }

    public ValueTask<AccessTokenResult> RequestAccessToken() => RequestAccessToken(new AccessTokenRequestOptions());

    /// <summary>
    /// Options are ignored here, so every request gets the same token whatever scopes it names; the
    /// library's provider requests a token for the scopes given.
    /// </summary>
    public ValueTask<AccessTokenResult> RequestAccessToken(AccessTokenRequestOptions options)
    {
        var status = IsSignedIn ? AccessTokenResultStatus.Success : AccessTokenResultStatus.RequiresRedirect;
        return ValueTask.FromResult(new AccessTokenResult(status, IsSignedIn ? _token : null!, navigationManager.BaseUri, null));
    }
}

public static class SignInStandInServiceCollectionExtensions
{
    public static IServiceCollection AddSignInStandIn(this IServiceCollection services)
    {
        services.AddScoped<SignInStandIn>();
        services.AddScoped<AuthenticationStateProvider>(provider => provider.GetRequiredService<SignInStandIn>());
        services.AddScoped<IAccessTokenProvider>(provider => provider.GetRequiredService<SignInStandIn>());
        return services;
    }
}
