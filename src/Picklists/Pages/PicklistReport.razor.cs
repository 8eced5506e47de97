/*
 * Shows a report for one picklist in a report viewer and lets page script trigger printing. On
 * initialisation it loads the picklist details, but only when the route id parses as a GUID, and
 * gives script a .NET reference to this page. On each parameter set it gets an access token and
 * passes it to script as a Bearer header value. It then builds the report service URL and report
 * parameters from the loaded details. The viewer shows only when the URL, token, report source and
 * details are all present, and disposal clears the script reference before releasing it.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.JSInterop;
using Brimetia.Client.Helpers;
using Brimetia.Client.Infrastructure.Configuration;
using Brimetia.Client.Infrastructure.Services;
using Brimetia.Models.Picklists;
using Telerik.ReportViewer.Blazor;

namespace Brimetia.Client.Picklists.Pages;

[Authorize(Policy = "IsBrimetiaUser")]
[Route("/picklist/{PicklistId}/report")]
public partial class PicklistReport : IAsyncDisposable
{
    [Parameter]
    public string PicklistId { get; set; }

    [Inject]
    private NavigationManager NavigationManager { get; set; }

    [Inject]
    private IBrimetiaConfiguration BrimetiaConfiguration { get; set; }

    [Inject]
    private IAccessTokenProvider TokenProvider { get; set; }

    [Inject]
    private IPicklistService PicklistService { get; set; }

    [Inject]
    private IJSRuntime JSRuntime { get; set; }

    private ReportViewer ReportViewerRef { get; set; }

    private DotNetObjectReference<PicklistReport> dotNetReference;

    private string ServiceUrl { get; set; }

    private string AuthToken { get; set; }

    private ReportSourceOptions ReportSourceOptions { get; set; } = null;

    /// <summary>
    /// Single-select and multi-select report parameters both use combo box editors.
    /// </summary>
    private ParametersOptions ParametersOptions { get; set; } = new()
    {
        Editors = new()
        {
            MultiSelect = EditorType.ComboBox,
            SingleSelect = EditorType.ComboBox,
        }
    };

    public PicklistDetailsResponse PicklistDetails { get; set; }

    public bool IsLoading { get; set; } = true;

    const string reportName = "PicklistDetail.trdp";
    const string templatePath = "templates/telerikReportViewerTemplate-17.1.23.718.html";

    protected override async Task OnInitializedAsync()
    {
        try
        {
            IsLoading = true;

            // A PicklistId that is not a GUID leaves PicklistDetails null, so the page shows
            // "Picklist not found.".
            PicklistDetails = Guid.TryParse(PicklistId, out var picklistId)
                ? await PicklistService.GetPicklistDetailsAsync(picklistId)
                : null;

            // Script uses this reference to call the JSInvokable Print on this instance.
            dotNetReference = DotNetObjectReference.Create(this);
            await JSRuntime.InvokeVoidAsync("GLOBAL.SetDotNetReference", dotNetReference);
        }
        finally
        {
            // The finally block clears IsLoading even if the details call or the script call
            // throws.
            IsLoading = false;
        }
    }

    protected override async Task OnParametersSetAsync()
    {
        await SetAuthToken();

        // The URL is plain concatenation, so a base of "X/" gives "X/reports".
        ServiceUrl = $"{BrimetiaConfiguration.BrimetiaApiUrl}reports";

        // Blazor runs this after the first OnInitializedAsync, so details are already loaded.
        // Missing details become empty strings, so every report parameter is always present.
        ReportSourceOptions = new ReportSourceOptions()
        {
            Report = reportName,
            Parameters = new Dictionary<string, object>
            {
                { "PicklistId", PicklistId },
                { "TenantName", PicklistDetails?.TenantName ?? string.Empty },
                { "PicklistName", PicklistDetails?.PicklistName ?? string.Empty },
                { "PicklistNumber", PicklistDetails?.PicklistNumber ?? string.Empty },
                { "CreatedDate", DateTimeHelper.GetLocalDateTimeOffsetString(PicklistDetails?.CreatedDate) ?? string.Empty },
                { "OriginalNumberOfItems", PicklistDetails?.NumberOfItems.ToString() ?? string.Empty },
            }
        };
    }

    private async Task SetAuthToken()
    {
        var tokenResult = await TokenProvider.RequestAccessToken();

        // When no token is obtained, AuthToken keeps its previous value, which is null on first
        // load, and ShowReportViewer returns false.
        if (tokenResult.TryGetToken(out var token))
        {
            AuthToken = token.Value;

            await JSRuntime.InvokeVoidAsync("LoadJQueryInterceptorForReportViewer", $"Bearer {AuthToken}");
        }
    }

    private bool ShowReportViewer()
    {
        return !string.IsNullOrWhiteSpace(ServiceUrl)
            && !string.IsNullOrWhiteSpace(AuthToken)
            && ReportSourceOptions != null
            && PicklistDetails != null;
    }

    [JSInvokable]
    public async Task Print()
    {
        // Script may call this before the viewer renders or when no picklist was found, and the
        // call then does nothing.
        if (PicklistDetails == null || ReportViewerRef == null)
            return;

        await ReportViewerRef.Commands.Print.ExecuteAsync();
    }

    public async ValueTask DisposeAsync()
    {
        // Script stops calling Print on this page once it is gone.
        await JSRuntime.InvokeVoidAsync("GLOBAL.SetDotNetReference", null);
        // The null check covers initialisation that failed before the reference was created.
        dotNetReference?.Dispose();
    }

    private void GoBackToPicklistDetail()
    {
        // The relative path resolves against the app base URI, adding a history entry without a
        // full reload.
        NavigationManager.NavigateTo($"picklist/{this.PicklistId}/details", false, false);
    }
}
