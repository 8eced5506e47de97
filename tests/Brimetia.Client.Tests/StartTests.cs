using System.Security.Claims;
using Brimetia.Client.Infrastructure.Authorization;
using Brimetia.Client.Infrastructure.Services;
using Brimetia.Models.Tenants;
using Brimetia.Permissions.Tenant;
using Brimetia.SignIn;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Brimetia.Client.Tests;

public class StartTests : BunitContext
{
    [Fact]
    public void TenantsPage_LinksEachTenantToItsDetails()
    {
        var handler = new FakeHttpHandler();
        // Ids 1 and 3 are not consecutive, so the hrefs prove the links use TenantId and not the
        // row position.
        handler.Answers["GET tenants"] = () => new[] { new TenantResponse { TenantId = 1, Name = "Alder & Finch Legal" }, new TenantResponse { TenantId = 3, Name = "Lone Star Title Co." } };
        Services.AddSingleton<ITenantService>(new TenantService(handler.CreateClient()));

        // The page class has the same name as its namespace, so it must be fully qualified.
        var page = Render<Tenants.Pages.Tenants>();

        page.WaitForAssertion(() => Assert.Equal(["tenants/1/details", "tenants/3/details"], page.FindAll("a").Select(link => link.GetAttribute("href"))));
        // TextContent is decoded, so the & comes through as typed.
        Assert.Equal("Alder & Finch Legal", page.Find("a").TextContent);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public async Task SignedInUser_MeetsThePolicy_AndHoldsTheConfiguredPermissions(bool hasSignInSection)
    {
        // "Permissions:0" is how in-memory configuration writes element 0 of the Permissions
        // array.
        var settings = hasSignInSection
            ? new Dictionary<string, string?> { ["SignIn:Name"] = "Back Office User", ["SignIn:Permissions:0"] = nameof(EditTenantInfo) }
            : [];
        var services = new ServiceCollection()
            .AddLogging()
            .AddSingleton<IConfiguration>(new ConfigurationBuilder().AddInMemoryCollection(settings).Build())
            .AddSingleton(Services.GetRequiredService<Microsoft.AspNetCore.Components.NavigationManager>())
            .AddSignInStandIn()
            .AddAuthorizationCore(options => options.AddPolicy(nameof(IsBrimetiaUser), policy => policy.AddRequirements(new IsBrimetiaUser())))
            .BuildServiceProvider();
        var authenticationStateProvider = services.GetRequiredService<AuthenticationStateProvider>();
        var user = (await authenticationStateProvider.GetAuthenticationStateAsync()).User;
        var userState = new AuthorizedUserStateService(authenticationStateProvider);

        // With no SignIn section the identity has no authentication type, so the policy must fail.
        Assert.Equal(hasSignInSection, (await services.GetRequiredService<IAuthorizationService>().AuthorizeAsync(user, nameof(IsBrimetiaUser))).Succeeded);
        Assert.Equal(hasSignInSection, userState.HasPermission(typeof(EditTenantInfo)));
        // A type with no matching permission claim is never granted.
        Assert.False(userState.HasPermission(typeof(ClaimsPrincipal)));
    }
}
