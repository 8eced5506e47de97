using Microsoft.AspNetCore.Components.Authorization;

namespace Brimetia.Client.Infrastructure.Authorization;

public class AuthorizedUserStateService : IAuthorizedUserStateService
{
    private Task<AuthenticationState> _authenticationState;

    public AuthorizedUserStateService(AuthenticationStateProvider authenticationStateProvider)
    {
        _authenticationState = authenticationStateProvider.GetAuthenticationStateAsync();
        authenticationStateProvider.AuthenticationStateChanged += state => _authenticationState = state;
    }

    /// <summary>
    /// Pages ask while they render, after the router has waited for the user, so a user not yet
    /// known holds no permission.
    /// </summary>
    public bool HasPermission(Type permission)
    {
        return _authenticationState.IsCompletedSuccessfully
            && _authenticationState.Result.User.HasClaim("permission", permission.Name);
    }
}
