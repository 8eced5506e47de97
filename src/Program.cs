/*
 * Starts the WebAssembly client: it mounts App on the #app element, binds configuration into one
 * BrimetiaConfiguration, and sets up sign-in, the IsBrimetiaUser policy and the permission check.
 * It then registers each back-end service as a typed HttpClient. Every registration has to come
 * before Build, since services cannot be added to a built host.
 */
using Brimetia.Client;
using Brimetia.Client.Infrastructure.Authorization;
using Brimetia.Client.Infrastructure.Configuration;
using Brimetia.Client.Infrastructure.Services;
using Brimetia.SignIn;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;

var builder = WebAssemblyHostBuilder.CreateDefault(args);
builder.RootComponents.Add<App>("#app");

// One instance serves both dependency injection and the local function below, which captures it.
var brimetiaConfiguration = new BrimetiaConfiguration();
// Binds root-level keys, so the URL comes from a top-level BrimetiaApiUrl setting. If that setting
// is missing, the empty default stays, and new Uri throws UriFormatException when a service's
// client is created.
builder.Configuration.Bind(brimetiaConfiguration);
builder.Services.AddSingleton<IBrimetiaConfiguration>(brimetiaConfiguration);

builder.Services.AddSignInStandIn();
// IsBrimetiaUser is its own handler, so the pass-through handler that AddAuthorizationCore
// registers runs it, and no separate handler registration is needed.
builder.Services.AddAuthorizationCore(options =>
    options.AddPolicy(nameof(IsBrimetiaUser), policy => policy.AddRequirements(new IsBrimetiaUser())));
// In WebAssembly a scoped service lives as long as the app, so its subscription to authentication
// changes lasts that long too.
builder.Services.AddScoped<IAuthorizedUserStateService, AuthorizedUserStateService>();

AddBrimetiaApiClient<IProcessingService, ProcessingService>();
AddBrimetiaApiClient<IRecordReleaseService, RecordReleaseService>();
AddBrimetiaApiClient<IRecordService, RecordService>();
AddBrimetiaApiClient<IReleasesToBatchService, ReleasesToBatchService>();
AddBrimetiaApiClient<IRoleService, RoleService>();
AddBrimetiaApiClient<IPicklistService, PicklistService>();
AddBrimetiaApiClient<ITenantService, TenantService>();
AddBrimetiaApiClient<IShippingCarrierService, ShippingCarrierService>();

await builder.Build().RunAsync();

// Each service gets an HttpClient on the back-end's URL that sends the signed-in user's token.
void AddBrimetiaApiClient<TClient, TImplementation>() where TClient : class where TImplementation : class, TClient
{
    // Without ConfigureHandler, AuthorizationMessageHandler throws on every request. With it, a
    // token is attached only to requests whose URL falls under the API URL, and a token that
    // cannot be obtained raises AccessTokenNotAvailableException.
    builder.Services.AddHttpClient<TClient, TImplementation>(client => client.BaseAddress = new Uri(brimetiaConfiguration.BrimetiaApiUrl))
        .AddHttpMessageHandler(services => new AuthorizationMessageHandler(services.GetRequiredService<IAccessTokenProvider>(), services.GetRequiredService<NavigationManager>())
            .ConfigureHandler([brimetiaConfiguration.BrimetiaApiUrl]));
}
