/*
 * Renders a shipping settings panel: a heading, then a left-positioned tab strip with a FedEx tab
 * and a Sneakernet tab, each hosting a child component that is passed TenantId. On initialization
 * it loads the carrier with a fixed id from the injected service, and that carrier's IsActive flag
 * decides whether the Sneakernet tab is shown. BuildRenderTree hands BuildTabs to the tab strip as
 * child content, and BuildTabs hands each tab its own content builder.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Brimetia.Client.Infrastructure.Services;
using Brimetia.Client.SystemConfig.Shipping.Models;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace Brimetia.Client.Tenants.Shipping.Components;

public class ShippingTab : ComponentBase
{
    /// <summary>
    /// Added as a valueless attribute to the outer div and inlined into the heading and rule
    /// markup, so styles scoped by it match those elements.
    /// </summary>
    private const string ScopeAttribute = "b-irf94znchy";

    [Parameter]
    public int TenantId { get; set; }

    private readonly Guid _sneakernetShippingCarrierId = new("666dc227-7729-417f-bf55-0c2e938ace31");

    [Inject]
    private IShippingCarrierService ShippingCarrierService { get; set; } = default!;

    public ShippingCarrier ShippingCarrier { get; set; } = default!;

    public bool IsSneakernetTabVisible { get; set; } = false;

    protected override async Task OnInitializedAsync()
    {
        // With no service, or no carrier returned, the flag keeps its false default and the
        // Sneakernet tab stays hidden.
        if (ShippingCarrierService is null)
        {
            return;
        }

        ShippingCarrier = await ShippingCarrierService.GetShippingCarrierAsync(_sneakernetShippingCarrierId);
        
        if (ShippingCarrier is null)
        {
            return;
        }

        IsSneakernetTabVisible = ShippingCarrier.IsActive;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "custom-shipping-tab");
        builder.AddAttribute(2, ScopeAttribute);
        builder.AddMarkupContent(3, $"<h1 class=\"custom-shipping-tab-header\" {ScopeAttribute}>Shipping</h1>\r\n    <hr {ScopeAttribute}>\r\n    ");

        builder.OpenComponent<TelerikTabStrip>(4);
        builder.AddAttribute(5, "TabPosition", TabPosition.Left);
        // The fragment defers tab creation until the tab strip renders its child content.
        builder.AddAttribute(6, "ChildContent", new RenderFragment(BuildTabs));
        builder.CloseComponent();

        builder.CloseElement();
    }

    private void BuildTabs(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TabStripTab>(7);
        builder.AddAttribute(8, "Title", "FedEx");
        builder.AddAttribute(9, "ChildContent", new RenderFragment(BuildFedExContent));
        builder.CloseComponent();

        builder.AddMarkupContent(12, "\r\n        ");

        builder.OpenComponent<TabStripTab>(13);
        builder.AddAttribute(14, "Title", "Sneakernet");
        // Read at render time, so the value set after the awaited load takes effect on the
        // re-render that follows initialization.
        builder.AddAttribute(15, "Visible", IsSneakernetTabVisible);
        builder.AddAttribute(16, "ChildContent", new RenderFragment(BuildSneakernetContent));
        builder.CloseComponent();
    }

    private void BuildFedExContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<FedExTab>(10);
        builder.AddAttribute(11, "TenantId", TenantId);
        builder.CloseComponent();
    }

    private void BuildSneakernetContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<SneakernetTab>(17);
        builder.AddAttribute(18, "TenantId", TenantId);
        builder.CloseComponent();
    }
}
