using Microsoft.AspNetCore.Authorization;

namespace Brimetia.Client.Infrastructure.Authorization;

/// <summary>
/// The requirement of the IsBrimetiaUser policy and its own handler: met by a signed-in user.
/// </summary>
public class IsBrimetiaUser : AuthorizationHandler<IsBrimetiaUser>, IAuthorizationRequirement
{
    protected override Task HandleRequirementAsync(AuthorizationHandlerContext context, IsBrimetiaUser requirement)
    {
        if (context.User.Identity?.IsAuthenticated == true)
        {
            context.Succeed(requirement);
        }

        return Task.CompletedTask;
    }
}
