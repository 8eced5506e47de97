using Brimetia.Client.Helpers;
using Brimetia.Client.Infrastructure.Configuration;
using Brimetia.Client.Infrastructure.Services;
using Brimetia.Client.Picklists.Pages;
using Brimetia.Models.Picklists;
using Brimetia.SignIn;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Brimetia.Client.Tests;

public class PicklistTests : BunitContext
{
    /// <summary>
    /// Answers are keyed by "METHOD path", relative to the client's base address.
    /// </summary>
    private readonly FakeHttpHandler _handler = new();
    private readonly Guid _picklistId = Guid.NewGuid();
    private readonly PicklistDetailsResponse _picklist;

    public PicklistTests()
    {
        _picklist = new() { PicklistId = _picklistId, TenantName = "Cascade Medical Group", PicklistName = "Standard", PicklistNumber = "PL-0003", CreatedDate = new DateTimeOffset(2026, 12, 1, 16, 45, 0, TimeSpan.Zero), NumberOfItems = 4 };
        _handler.Answers[$"GET picklists/{_picklistId}"] = () => _picklist;
        // Loose mode lets the viewer's browser calls return defaults without setup. Strict mode
        // would throw on each call that was not planned.
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddSingleton<IPicklistService>(new PicklistService(_handler.CreateClient()));
        Services.AddSingleton<IBrimetiaConfiguration>(new BrimetiaConfiguration { BrimetiaApiUrl = "http://api.test/api/" });
        Services.AddSingleton<IConfiguration>(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?> { ["SignIn:Name"] = "Back Office User" }).Build());
        Services.AddSignInStandIn();
    }

    [Fact]
    public async Task ReportPage_GivesTheViewerThePicklistsParameters_AndPrintsThroughIt()
    {
        var page = Render<PicklistReport>(parameters => parameters.Add(p => p.PicklistId, _picklistId.ToString()));

        page.WaitForAssertion(() => Assert.Contains("PicklistDetail.trdp", page.Markup));
        // Each row of the viewer's table is one report parameter: the name in th, the value in td.
        var parameters = page.FindAll(".trv-report-viewer tr").ToDictionary(row => row.QuerySelector("th")!.TextContent, row => row.QuerySelector("td")!.TextContent);
        Assert.Equal(_picklistId.ToString(), parameters["PicklistId"]);
        Assert.Equal("Cascade Medical Group", parameters["TenantName"]);
        Assert.Equal("Standard", parameters["PicklistName"]);
        Assert.Equal("PL-0003", parameters["PicklistNumber"]);
        Assert.Equal(DateTimeHelper.GetLocalDateTimeOffsetString(_picklist.CreatedDate), parameters["CreatedDate"]);
        // The picklist's NumberOfItems reaches the report as OriginalNumberOfItems.
        Assert.Equal("4", parameters["OriginalNumberOfItems"]);
        JSInterop.VerifyInvoke("GLOBAL.SetDotNetReference");
        Assert.StartsWith("Bearer ", (string)JSInterop.VerifyInvoke("LoadJQueryInterceptorForReportViewer").Arguments[0]!);

        // Print has to run on the renderer's dispatcher, hence InvokeAsync.
        await page.InvokeAsync(page.Instance.Print);
        JSInterop.VerifyInvoke("print");
    }

    [Fact]
    public void ReportPage_ShowsNotFoundForAnUnknownPicklist()
    {
        // No answer is registered for a fresh id, so the load fails.
        var page = Render<PicklistReport>(parameters => parameters.Add(p => p.PicklistId, Guid.NewGuid().ToString()));

        page.WaitForAssertion(() => Assert.Contains("Picklist not found.", page.Markup));
        Assert.Empty(page.FindAll(".trv-report-viewer"));
    }

    [Fact]
    public void DetailsPage_ShowsThePicklist_AndOpensItsReport()
    {
        var page = Render<PicklistDetails>(parameters => parameters.Add(p => p.PicklistId, _picklistId.ToString()));

        page.WaitForAssertion(() => Assert.Contains("PL-0003", page.Markup));
        Assert.Equal(["Standard", "Cascade Medical Group", DateTimeHelper.GetLocalDateTimeOffsetString(_picklist.CreatedDate), "4"], page.FindAll("dd").Select(value => value.TextContent));

        page.Find("button").Click();
        Assert.EndsWith($"picklist/{_picklistId}/report", Services.GetRequiredService<NavigationManager>().Uri);
    }
}
