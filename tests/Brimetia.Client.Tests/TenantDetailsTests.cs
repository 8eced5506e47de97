using System.Net;
using System.Security.Claims;
using Brimetia.Client.Helpers;
using Brimetia.Client.Infrastructure.Authorization;
using Brimetia.Client.Infrastructure.Services;
using Brimetia.Client.SystemConfig.Shipping.Models;
using Brimetia.Client.Tenants.Components.Dialogs;
using Brimetia.Client.Tenants.Pages;
using Brimetia.Client.Tenants.Shipping.Components;
using Brimetia.Models.Tenants;
using Microsoft.Extensions.DependencyInjection;

namespace Brimetia.Client.Tests;

public class TenantDetailsTests : BunitContext
{
    private readonly FakeHttpHandler _handler = new();
    /// <summary>
    /// Ten bare digits, to be shown as "(303) 555-0150".
    /// </summary>
    private readonly ContactResponse _maya = new() { ContactId = Guid.NewGuid(), Name = "Maya Ortiz", PhoneNumber = "3035550150", IsPrimary = true };
    private readonly ContactResponse _glen = new() { ContactId = Guid.NewGuid(), Name = "Glen Park", PhoneNumber = "303-555-0151" };
    private readonly TenantDetailsResponse _tenant;

    public TenantDetailsTests()
    {
        _tenant = new TenantDetailsResponse
        {
            TenantId = 1,
            Name = "Alder & Finch Legal",
            PhoneNumber = "303.555.0142",
            FaxNumber = " ",
            PrimaryAddress = new AddressResponse { AddressLine1 = "1200 Larimer St", City = "DENVER", State = new StateResponse { StateId = "CO" }, PostalCode = "80204" },
            BillingAddress = new AddressResponse { AddressLine1 = "PO Box 4410", City = "boulder", PostalCode = "80306" },
            Contact = _maya
        };
        _handler.Answers["GET tenants/1"] = () => _tenant;
        _handler.Answers["GET tenants/1/contacts"] = () => new[] { _maya, _glen };
        Services.AddSingleton<ITenantService>(new TenantService(_handler.CreateClient()));
        Services.AddSingleton<IShippingCarrierService>(new ShippingCarrierService(_handler.CreateClient()));
        // The real service reads the authorization state that bUnit's AddAuthorization sets.
        Services.AddScoped<IAuthorizedUserStateService, AuthorizedUserStateService>();
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Page_ShowsTheTenantFormatted_SwitchesAddress_AndEnablesEditByPermission(bool hasEditPermission)
    {
        var authorization = AddAuthorization();
        authorization.SetAuthorized("Back Office User");
        if (hasEditPermission)
        {
            authorization.SetClaims(new Claim("permission", "EditTenantInfo"));
        }

        var page = Render<TenantDetails>(parameters => parameters.Add(p => p.TenantId, 1));

        page.WaitForAssertion(() => Assert.Contains("(303) 555-0142", page.Markup));
        var labels = page.FindAll("label").Select(label => label.TextContent).ToList();
        // Order: name, id, phone, fax, address line, city, state, postal code, contact name,
        // contact phone.
        Assert.Equal(["Alder & Finch Legal", "1", "(303) 555-0142", "", "1200 Larimer St", "Denver", "CO", "80204", "Maya Ortiz", "(303) 555-0150"], labels.Take(10));
        // Without EditTenantInfo the edit button is disabled.
        Assert.Equal(!hasEditPermission, page.Find(".custom-edit-tenant-button").HasAttribute("disabled"));

        page.FindAll("button").Single(button => button.TextContent.Trim() == "Billing Address").Click();
        Assert.Contains("PO Box 4410", page.Markup);
        Assert.DoesNotContain("1200 Larimer St", page.Markup);
    }

    [Fact]
    public void ContactsTab_MakingAContactPrimary_ChangesTheHeaderContact()
    {
        AddAuthorization().SetAuthorized("Back Office User");
        // The PUT changes the shared objects, so the reload after it returns Glen as primary.
        // Without this the header would still show Maya.
        _handler.Answers[$"PUT tenants/1/contacts/{_glen.ContactId}/primary"] = () =>
        {
            (_maya.IsPrimary, _glen.IsPrimary, _tenant.Contact) = (false, true, _glen);
            return HttpStatusCode.OK;
        };
        var page = Render<TenantDetails>(parameters => parameters.Add(p => p.TenantId, 1));
        page.WaitForAssertion(() => Assert.Contains("Make primary", page.Markup));

        page.FindAll("button").Single(button => button.TextContent == "Make primary").Click();

        // Index 8 is the header's contact name, as the label order above shows.
        page.WaitForAssertion(() => Assert.Equal("Glen Park", page.FindAll(".custom-header label")[8].TextContent));
        // After the swap only Maya has the button, since the primary contact gets none.
        Assert.Equal("Make primary", page.FindAll(".contacts-table button").Single().TextContent);
    }

    [Fact]
    public void EditTenantDialog_SavesAndCloses_OrShowsTheRefusalAndStaysOpen()
    {
        var calls = new List<string>();
        _handler.Answers["PUT tenants/1"] = () => HttpStatusCode.BadRequest;
        var dialog = Render<EditTenantDialog>(parameters => parameters
            .Add(p => p.TenantId, 1)
            .Add(p => p.IsDialogVisible, true)
            .Add(p => p.ReloadDetailsCallBack, () => calls.Add("reload"))
            .Add(p => p.CloseCallback, () => calls.Add("close")));
        dialog.WaitForAssertion(() => Assert.Equal("Alder & Finch Legal", dialog.Find("input").GetAttribute("value")));

        // Clears the name, and the BadRequest answer makes the save fail with a message while both
        // callbacks stay uncalled.
        dialog.Find("input").Input("");
        dialog.FindAll("button").Single(button => button.TextContent == "Save").Click();
        dialog.WaitForAssertion(() => Assert.Contains("Tenant not saved.", dialog.Markup));
        Assert.Empty(calls);

        _handler.Answers["PUT tenants/1"] = () => HttpStatusCode.OK;
        dialog.Find("input").Input("Alder Finch LLP");
        dialog.FindAll("button").Single(button => button.TextContent == "Save").Click();
        // Reload must run before close.
        dialog.WaitForAssertion(() => Assert.Equal(["reload", "close"], calls));
        Assert.DoesNotContain("Tenant not saved.", dialog.Markup);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ShippingTab_ShowsSneakernetOnlyWhileTheCarrierIsActive(bool isActive)
    {
        // The tab looks up this carrier by this fixed id.
        _handler.Answers["GET shipping-carriers/666dc227-7729-417f-bf55-0c2e938ace31"] = () => new ShippingCarrier { Name = "Sneakernet", IsActive = isActive };

        var tab = Render<ShippingTab>(parameters => parameters.Add(p => p.TenantId, 1));

        // FedEx is always listed. Sneakernet appears only while its carrier is active.
        tab.WaitForAssertion(() => Assert.Equal(isActive ? ["FedEx", "Sneakernet"] : ["FedEx"], tab.FindAll(".k-tabstrip-items li").Select(item => item.TextContent)));
    }

    [Theory]
    [InlineData("(555) 123 4567", "(555) 123-4567")]
    [InlineData("1-555-123-4567", "1-555-123-4567")]
    [InlineData(null, null)]
    public void FormatPhoneNumber_FormatsTenDigitsOnly(string? phoneNumber, string? expected)
    {
        Assert.Equal(expected, Formatters.FormatPhoneNumber(phoneNumber));
    }
}
