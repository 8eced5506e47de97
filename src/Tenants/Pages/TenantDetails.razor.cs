/*
 * Shows one tenant's details page. On initialization it fetches the tenant through ITenantService,
 * flattens the response into a TenantDetailsModel with formatted phone numbers and addresses, and
 * then renders a header grid and a strip of per-tenant tabs. The render tree is built by hand:
 * BuildRenderTree hands fixed ranges of sequence numbers to helper methods, and each helper uses a
 * known block of numbers after its starting value. Two flags choose which address the header
 * shows. The edit dialog and the Contacts tab both call back into LoadDataAsync, so the header is
 * refreshed after an edit.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Brimetia.Client.Infrastructure.Authorization;
using Brimetia.Client.Infrastructure.Services;
using Brimetia.Client.Shared.Components;
using Brimetia.Client.Tenants.Components.Dialogs;
using Brimetia.Client.Tenants.Contacts.Components;
using Brimetia.Client.Tenants.Misc.Components;
using Brimetia.Client.Tenants.Models;
using Brimetia.Client.Tenants.Owners.Components;
using Brimetia.Client.Tenants.Picklist.Components;
using Brimetia.Client.Tenants.Shipping.Components;
using Brimetia.Models.Tenants;
using Brimetia.Permissions.Tenant;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using static Brimetia.Client.Helpers.Formatters;

namespace Brimetia.Client.Tenants.Pages
{
	/// <summary>
	/// Only users who meet the policy named IsBrimetiaUser can reach the page, and the :int route
	/// constraint means a URL whose tenant segment is not an integer does not match this page.
	/// </summary>
	[Authorize(Policy = nameof(IsBrimetiaUser))]
    [Route("/tenants/{TenantId:int}/details")]
    public class TenantDetails : ComponentBase
    {
        /// <summary>
        /// Added as a value-less attribute to each element this component emits, so rules in the
        /// component's scoped stylesheet match those elements and no others.
        /// </summary>
        private const string CssScope = "b-05uw71k3xk";

        /// <summary>
        /// Bound from the {TenantId} route segment, and passed down to most of the tabs.
        /// </summary>
        [Parameter] public int TenantId { get; set; }
        /// <summary>
        /// Together with IsBillingAddressSelected, this selects the address shown in row 3 of the
        /// header. The show methods always set exactly one of the pair to true. If both were false,
        /// the address cell would render an empty div.
        /// </summary>
        [Parameter] public bool IsPrimaryAddressSelected { get; set; } = true;
        [Parameter] public bool IsBillingAddressSelected { get; set; } = false;
        [Inject] NavigationManager NavigationManager { get; set; }
        [Inject] ITenantService TenantService { get; set; }

        /// <summary>
        /// Stays null until a load succeeds. While it is null, the content area shows NoDataText
        /// and the edit dialog is never rendered.
        /// </summary>
        private TenantDetailsModel? TenantDetailsModel = null;
        /// <summary>
        /// The dialog is rendered only while this is true and a model has been loaded.
        /// </summary>
        public bool IsDialogVisible { get; set; } = false;
        [Inject] private IAuthorizedUserStateService AuthorizedUserStateService { get; set; } = null!;
        /// <summary>
        /// Assigned by the component reference capture in BuildTabs. It is therefore null until the
        /// Contacts tab has rendered at least once.
        /// </summary>
        private ContactsTab ContactsTab { get; set; }

        // lifecycle method run after the component instance loads
        protected override async Task OnInitializedAsync()
        {
            // The page always starts on the primary address, whatever values were supplied for
            // these parameters.
            IsPrimaryAddressSelected = true;
            IsBillingAddressSelected = false;
            await LoadDataAsync();
            StateHasChanged();
        }

        /// <summary>
        /// Rebuilds the whole model from a fresh service call. If the service is missing or returns
        /// null, the method returns early and the previous model, if any, stays on screen. Because
        /// it is also the Contacts tab's ReloadHeader callback, the EventCallback re-renders this
        /// page after each call.
        /// </summary>
        private async Task LoadDataAsync()
        {
            if (TenantService == null)
                return;

            TenantDetailsResponse? tenantDetails = await TenantService.GetTenantDetailsAsync(TenantId);

            if (tenantDetails == null)
                return;

            // The model holds display-ready strings. Phone is always passed through
            // FormatPhoneNumber, but fax is formatted only when it is not blank; a blank fax
            // becomes an empty string.
            TenantDetailsModel = new TenantDetailsModel
            {
                TenantId = tenantDetails.TenantId,
                Name = tenantDetails.Name,
                PhoneNumber = FormatPhoneNumber(tenantDetails.PhoneNumber),
                FaxNumber = !string.IsNullOrWhiteSpace(tenantDetails.FaxNumber) ? FormatPhoneNumber(tenantDetails.FaxNumber) : string.Empty,

                PrimaryAddress = BuildPrimaryAddress(tenantDetails),

                BillingAddress = BuildBillingAddress(tenantDetails),

                Contact = BuildContact(tenantDetails)
            };
        }

        /// <summary>
        /// Always returns a model, never null. A missing contact yields empty strings, so the
        /// render code can read Name, PhoneNumber and Email without checking for a missing contact.
        /// </summary>
        private static TenantDetailsContactModel BuildContact(TenantDetailsResponse tenantDetails)
        {
            return new TenantDetailsContactModel
            {
                Name = tenantDetails?.Contact != null ? tenantDetails.Contact.Name : string.Empty,
                PhoneNumber = tenantDetails?.Contact != null ? FormatPhoneNumber(tenantDetails.Contact.PhoneNumber) : string.Empty,
                Email = tenantDetails?.Contact != null ? tenantDetails.Contact.Email : string.Empty,
            };
        }

        /// <summary>
        /// A missing billing address yields an AddressId of default and empty strings for every
        /// text field. StateId is also empty when the address exists but has no State. The city is
        /// passed through FormatCityDisplay only when an address is present.
        /// </summary>
        private static TenantDetailsAddressModel BuildBillingAddress(TenantDetailsResponse tenantDetails)
        {
            return new TenantDetailsAddressModel
            {
                AddressId = tenantDetails?.BillingAddress != null ? tenantDetails.BillingAddress.AddressId : default,
                AddressLine1 = tenantDetails?.BillingAddress != null ? tenantDetails.BillingAddress.AddressLine1 : string.Empty,
                AddressLine2 = tenantDetails?.BillingAddress != null ? tenantDetails.BillingAddress.AddressLine2 : string.Empty,
                City = tenantDetails?.BillingAddress != null ? FormatCityDisplay(tenantDetails.BillingAddress.City) : string.Empty,
                StateId = tenantDetails?.BillingAddress != null && tenantDetails.BillingAddress.State != null ? tenantDetails.BillingAddress.State.StateId : string.Empty,
                PostalCode = tenantDetails?.BillingAddress != null ? tenantDetails.BillingAddress.PostalCode : string.Empty
            };
        }

        /// <summary>
        /// Same mapping as BuildBillingAddress, applied to PrimaryAddress: a missing address gives
        /// default/empty fields, and a missing State gives an empty StateId.
        /// </summary>
        private static TenantDetailsAddressModel BuildPrimaryAddress(TenantDetailsResponse tenantDetails)
        {
            return new TenantDetailsAddressModel
            {
                AddressId = tenantDetails?.PrimaryAddress != null ? tenantDetails.PrimaryAddress.AddressId : default,
                AddressLine1 = tenantDetails?.PrimaryAddress != null ? tenantDetails.PrimaryAddress.AddressLine1 : string.Empty,
                AddressLine2 = tenantDetails?.PrimaryAddress != null ? tenantDetails.PrimaryAddress.AddressLine2 : string.Empty,
                City = tenantDetails?.PrimaryAddress != null ? FormatCityDisplay(tenantDetails.PrimaryAddress.City) : string.Empty,
                StateId = tenantDetails?.PrimaryAddress != null && tenantDetails.PrimaryAddress.State != null ? tenantDetails.PrimaryAddress.State.StateId : string.Empty,
                PostalCode = tenantDetails?.PrimaryAddress != null ? tenantDetails.PrimaryAddress.PostalCode : string.Empty
            };
        }

        /// <summary>
        /// Returns to the tenant list, the target of the "All Tenants" header button.
        /// </summary>
        private void GoToTenants()
        {
            NavigationManager?.NavigateTo("/tenants");
        }

        /// <summary>
        /// Invoked through an EventCallback, so the page re-renders after the flags change and the
        /// Address button's selected style moves with them.
        /// </summary>
        private void ShowAddress()
        {
            IsPrimaryAddressSelected = true;
            IsBillingAddressSelected = false;
        }

        private void ShowBillingAddress()
        {
            IsPrimaryAddressSelected = false;
            IsBillingAddressSelected = true;
        }

        /// <summary>
        /// Only sets the flag. The re-render triggered by the click's EventCallback is what adds
        /// EditTenantDialog to the tree.
        /// </summary>
        private void OnClickEditTenantButton()
        {
            IsDialogVisible = true;
        }

        /// <summary>
        /// Called by EditTenantDialog after a save. The header model is reloaded first, then the
        /// Contacts grid through the captured ContactsTab reference, and then a render is requested
        /// so both show the new data.
        /// </summary>
        private async Task ReloadDetails()
        {
            await LoadDataAsync();
            await ContactsTab.LoadContactsPageAsync();
            StateHasChanged();
        }

        /// <summary>
        /// Clearing the flag removes EditTenantDialog from the render tree on the next render.
        /// </summary>
        private void CloseDialog()
        {
            IsDialogVisible = false;
            StateHasChanged();
        }

        /// <summary>
        /// Blazor diffs render trees by sequence number, so each call site keeps a constant number
        /// that is never reused within the same frame list. Gaps such as 20 → 38 → 44 → 205 are the
        /// ranges used by the helper methods this method passes in. The top header with the back
        /// button always renders, while the content area shows either the grid and tabs or
        /// NoDataText.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "page-fixed-header page-actions-header custom-tenant-details-header");
            builder.AddAttribute(2, CssScope);
            builder.OpenComponent<TelerikButton>(3);
            builder.AddAttribute(4, "ButtonType", ButtonType.Button);
            builder.AddAttribute(5, "Rounded", "full");
            builder.AddAttribute(6, "Icon", "chevron-left");
            builder.AddAttribute(7, "Class", "custom-all-tenants-button");
            builder.AddAttribute(8, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, GoToTenants));
            // The button's label is static markup, so a single sequence number covers it.
            builder.AddAttribute(9, "ChildContent", (RenderFragment)(content =>
                content.AddMarkupContent(10, "\r\n        All Tenants\r\n    ")));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(11, "\r\n");

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "page-scrollable-content custom-tenant-details");
            builder.AddAttribute(14, CssScope);
            if (TenantDetailsModel != null)
            {
                builder.OpenElement(15, "div");
                builder.AddAttribute(16, "class", "page-fixed-header custom-header");
                builder.AddAttribute(17, CssScope);
                builder.OpenComponent<TelerikGridLayout>(18);
                builder.AddAttribute(19, "RowSpacing", "0.125rem;");
                // The method groups are cast to RenderFragment and rendered by TelerikGridLayout.
                // BuildHeaderColumns uses 21–36, BuildHeaderRows uses 39–43 and BuildHeaderItems
                // uses 45–204, which is why the next attribute numbers are 38 and 44.
                builder.AddAttribute(20, "GridLayoutColumns", (RenderFragment)BuildHeaderColumns);
                builder.AddAttribute(38, "GridLayoutRows", (RenderFragment)BuildHeaderRows);
                builder.AddAttribute(44, "GridLayoutItems", (RenderFragment)BuildHeaderItems);
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(205, "\r\n        ");

                builder.OpenComponent<TelerikTabStrip>(206);
                builder.AddAttribute(207, "Class", "page-scrollable-content tenant-details-tabstrip");
                builder.AddAttribute(208, "TabPosition", TabPosition.Top);
                builder.AddAttribute(209, "ChildContent", (RenderFragment)BuildTabs);
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<NoDataText>(252);
                builder.CloseComponent();
            }
            builder.CloseElement();

            // The dialog is placed after the content div and is opened only when a model exists,
            // because it needs TenantDetailsModel.TenantId.
            if (IsDialogVisible && TenantDetailsModel != null)
            {
                builder.OpenComponent<EditTenantDialog>(253);
                builder.AddAttribute(254, "ReloadDetailsCallBack", EventCallback.Factory.Create(this, ReloadDetails));
                builder.AddAttribute(255, "CloseCallback", EventCallback.Factory.Create(this, CloseDialog));
                builder.AddAttribute(256, "IsDialogVisible", IsDialogVisible);
                builder.AddAttribute(257, "TenantId", TenantDetailsModel.TenantId);
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// There are six columns, and their widths sum to 100% (15 + 4×20 + 5). The tenant name
        /// spans columns 1–5 and the edit button sits in column 6.
        /// </summary>
        private static void BuildHeaderColumns(RenderTreeBuilder builder)
        {
            AddColumn(builder, 21, "15%");
            builder.AddMarkupContent(23, "\r\n                    ");
            AddColumn(builder, 24, "20%");
            builder.AddMarkupContent(26, "\r\n                    ");
            AddColumn(builder, 27, "20%");
            builder.AddMarkupContent(29, "\r\n                    ");
            AddColumn(builder, 30, "20%");
            builder.AddMarkupContent(32, "\r\n                    ");
            AddColumn(builder, 33, "20%");
            builder.AddMarkupContent(35, "\r\n                    ");
            AddColumn(builder, 36, "5%");
        }

        /// <summary>
        /// Uses sequence and sequence + 1. Callers therefore step by three, such as 21, 24 and 27,
        /// leaving the middle number for the whitespace markup between columns.
        /// </summary>
        private static void AddColumn(RenderTreeBuilder builder, int sequence, string width)
        {
            builder.OpenComponent<GridLayoutColumn>(sequence);
            builder.AddAttribute(sequence + 1, "Width", width);
            builder.CloseComponent();
        }

        /// <summary>
        /// There are three rows: row 1 holds the name and edit button, row 2 the subtitles and row
        /// 3 the matching values.
        /// </summary>
        private static void BuildHeaderRows(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridLayoutRow>(39);
            builder.CloseComponent();
            builder.AddMarkupContent(40, "\r\n                    ");
            builder.OpenComponent<GridLayoutRow>(41);
            builder.CloseComponent();
            builder.AddMarkupContent(42, "\r\n                    ");
            builder.OpenComponent<GridLayoutRow>(43);
            builder.CloseComponent();
        }

        /// <summary>
        /// Row 1 has the name, spanning five columns, and the edit button. Row 2 has five subtitles
        /// and row 3 has five values, both added in the same order: ID, phone, fax, address,
        /// contact. Keeping the two lists in step keeps each value paired with its subtitle.
        /// </summary>
        private void BuildHeaderItems(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridLayoutItem>(45);
            builder.AddAttribute(46, "Row", 1);
            builder.AddAttribute(47, "ColumnSpan", 5);
            builder.AddAttribute(48, "Column", 1);
            builder.AddAttribute(49, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(50, "div");
                content.AddAttribute(51, "class", "custom-tenant-name");
                content.AddAttribute(52, CssScope);
                content.OpenElement(53, "label");
                content.AddAttribute(54, CssScope);
                content.AddContent(55, TenantDetailsModel?.Name);
                content.CloseElement();
                content.CloseElement();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(56, "\r\n                    ");

            builder.OpenComponent<GridLayoutItem>(57);
            builder.AddAttribute(58, "Row", 1);
            builder.AddAttribute(59, "Column", 6);
            builder.AddAttribute(60, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(61, "div");
                content.AddAttribute(62, "class", "custom-edit-tenant-button-position");
                content.AddAttribute(63, CssScope);
                content.OpenComponent<TelerikButton>(64);
                content.AddAttribute(65, "Rounded", "full");
                content.AddAttribute(66, "Icon", "pencil");
                content.AddAttribute(67, "Class", "custom-edit-tenant-button");
                content.AddAttribute(68, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnClickEditTenantButton));
                // The button is enabled only when the current user holds the EditTenantInfo
                // permission. The check runs again on every render of the header.
                content.AddAttribute(69, "Enabled", AuthorizedUserStateService.HasPermission(typeof(EditTenantInfo)));
                content.CloseComponent();
                content.CloseElement();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(70, "\r\n                    ");

            // AddRowItem uses sequence through sequence + 2 (71–73), so the subtitle fragment
            // starts at 74. The following items step by five for the same reason.
            AddRowItem(builder, 71, 2, content => AddSubtitle(content, 74, "Vanguard ID"));
            builder.AddMarkupContent(75, "\r\n                    ");
            AddRowItem(builder, 76, 2, content => AddSubtitle(content, 79, "Phone"));
            builder.AddMarkupContent(80, "\r\n                    ");
            AddRowItem(builder, 81, 2, content => AddSubtitle(content, 84, "Fax"));
            builder.AddMarkupContent(85, "\r\n                    ");
            // The item wrapper uses 86–88, and BuildAddressSwitch uses 89–105 inside it.
            AddRowItem(builder, 86, 2, BuildAddressSwitch);
            builder.AddMarkupContent(106, "\r\n                    ");
            AddRowItem(builder, 107, 2, content => AddSubtitle(content, 110, "Primary Contact"));
            builder.AddMarkupContent(111, "\r\n                    ");

            // AddLabelCell uses five numbers (115–119), so the next markup is at 120. TenantId is
            // an int and is passed as object to AddLabelCell.
            AddRowItem(builder, 112, 3, content => AddLabelCell(content, 115, TenantDetailsModel?.TenantId));
            builder.AddMarkupContent(120, "\r\n                    ");
            AddRowItem(builder, 121, 3, content => AddLabelCell(content, 124, TenantDetailsModel?.PhoneNumber));
            builder.AddMarkupContent(129, "\r\n                    ");
            AddRowItem(builder, 130, 3, content => AddLabelCell(content, 133, TenantDetailsModel?.FaxNumber));
            builder.AddMarkupContent(138, "\r\n                    ");
            AddRowItem(builder, 139, 3, content =>
            {
                content.OpenElement(142, "div");
                content.AddAttribute(143, CssScope);
                // The primary address takes precedence. The billing address is shown only when the
                // primary flag is false and the billing flag is true, and with both flags false
                // the div stays empty.
                if (IsPrimaryAddressSelected)
                {
                    // AddAddress uses sequence through sequence + 18, so the primary block uses
                    // 144–162 and the billing block can start at 163.
                    AddAddress(content, 144, TenantDetailsModel?.PrimaryAddress);
                }
                else if (IsBillingAddressSelected)
                {
                    AddAddress(content, 163, TenantDetailsModel?.BillingAddress);
                }
                content.CloseElement();
            });
            builder.AddMarkupContent(182, "\r\n                    ");
            AddRowItem(builder, 183, 3, content =>
            {
                content.OpenElement(186, "div");
                content.AddAttribute(187, CssScope);
                // The name, phone and email label cells each use five numbers (188–192, 194–198
                // and 200–204), and the whitespace markup sits between them at 193 and 199.
                AddLabelCell(content, 188, TenantDetailsModel?.Contact?.Name);
                content.AddMarkupContent(193, "\r\n                            ");
                AddLabelCell(content, 194, TenantDetailsModel?.Contact?.PhoneNumber);
                content.AddMarkupContent(199, "\r\n                            ");
                AddLabelCell(content, 200, TenantDetailsModel?.Contact?.Email);
                content.CloseElement();
            });
        }

        /// <summary>
        /// Two link-style buttons act as a toggle. Each button's CSS class reflects its own flag,
        /// and each click handler sets the flags so only its address is selected.
        /// </summary>
        private void BuildAddressSwitch(RenderTreeBuilder builder)
        {
            builder.OpenElement(89, "div");
            builder.AddAttribute(90, CssScope);
            builder.OpenComponent<TelerikButton>(91);
            builder.AddAttribute(92, "ButtonType", ButtonType.Button);
            builder.AddAttribute(93, "FillMode", "link");
            builder.AddAttribute(94, "Class", IsPrimaryAddressSelected ? "custom-tenant-subtitle-button-selected" : "custom-tenant-subtitle-button-not-selected");
            builder.AddAttribute(95, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowAddress));
            builder.AddAttribute(96, "ChildContent", (RenderFragment)(content =>
                content.AddMarkupContent(97, "\r\n                                Address\r\n                            ")));
            builder.CloseComponent();
            builder.AddMarkupContent(98, "\r\n                            ");
            builder.OpenComponent<TelerikButton>(99);
            builder.AddAttribute(100, "ButtonType", ButtonType.Button);
            builder.AddAttribute(101, "FillMode", "link");
            builder.AddAttribute(102, "Class", IsBillingAddressSelected ? "custom-tenant-subtitle-button-selected" : "custom-tenant-subtitle-button-not-selected");
            builder.AddAttribute(103, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ShowBillingAddress));
            builder.AddAttribute(104, "ChildContent", (RenderFragment)(content =>
                content.AddMarkupContent(105, "\r\n                                Billing Address\r\n                            ")));
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Wraps any fragment in a GridLayoutItem that is given only a Row. Uses sequence through
        /// sequence + 2.
        /// </summary>
        private static void AddRowItem(RenderTreeBuilder builder, int sequence, int row, RenderFragment content)
        {
            builder.OpenComponent<GridLayoutItem>(sequence);
            builder.AddAttribute(sequence + 1, "Row", row);
            builder.AddAttribute(sequence + 2, "ChildContent", content);
            builder.CloseComponent();
        }

        /// <summary>
        /// Emits the whole subtitle as one markup string with a single sequence number. The scope
        /// attribute is written inline because raw markup cannot take separate AddAttribute calls.
        /// </summary>
        private static void AddSubtitle(RenderTreeBuilder builder, int sequence, string title)
        {
            builder.AddMarkupContent(sequence, "<div class=\"custom-tenant-subtitle\" " + CssScope + ">\r\n                            " + title + "\r\n                        </div>");
        }

        /// <summary>
        /// Renders a label inside a div, each carrying the scope attribute, and uses sequence
        /// through sequence + 4. Callers must leave that five-number gap before their next
        /// sequence.
        /// </summary>
        private static void AddLabelCell(RenderTreeBuilder builder, int sequence, object? value)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, CssScope);
            builder.OpenElement(sequence + 2, "label");
            builder.AddAttribute(sequence + 3, CssScope);
            builder.AddContent(sequence + 4, value);
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Renders a bare label with the scope attribute and uses sequence through sequence + 2.
        /// AddAddress uses it to place the city, state and postal code inside one shared div.
        /// </summary>
        private static void AddLabel(RenderTreeBuilder builder, int sequence, string? value)
        {
            builder.OpenElement(sequence, "label");
            builder.AddAttribute(sequence + 1, CssScope);
            builder.AddContent(sequence + 2, value);
            builder.CloseElement();
        }

        /// <summary>
        /// Renders the first address line as its own cell, then a div holding the city, state and
        /// postal code labels. Uses sequence through sequence + 18. A null address renders the same
        /// elements with empty content.
        /// </summary>
        private static void AddAddress(RenderTreeBuilder builder, int sequence, TenantDetailsAddressModel? address)
        {
            AddLabelCell(builder, sequence, address?.AddressLine1);
            builder.AddMarkupContent(sequence + 5, "\r\n                                ");
            builder.OpenElement(sequence + 6, "div");
            builder.AddAttribute(sequence + 7, CssScope);
            AddLabel(builder, sequence + 8, address?.City);
            builder.AddMarkupContent(sequence + 11, "\r\n                                    ");
            AddLabel(builder, sequence + 12, address?.StateId);
            builder.AddMarkupContent(sequence + 15, "\r\n                                    ");
            AddLabel(builder, sequence + 16, address?.PostalCode);
            builder.CloseElement();
        }

        /// <summary>
        /// Builds the tab strip's tabs. Contacts, Picklists, Shipping and Owner receive the route's
        /// TenantId, while Misc is opened without parameters.
        /// </summary>
        private void BuildTabs(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TabStripTab>(210);
            builder.AddAttribute(211, "Title", "Contacts");
            builder.AddAttribute(212, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<ContactsTab>(213);
                content.AddAttribute(214, "TenantId", TenantId);
                // Lets the Contacts tab refresh the page header after changing contacts. The
                // EventCallback re-renders this page once LoadDataAsync completes.
                content.AddAttribute(215, "ReloadHeader", EventCallback.Factory.Create(this, LoadDataAsync));
                // Stores the rendered ContactsTab instance so ReloadDetails can ask it to reload
                // its page of contacts.
                content.AddComponentReferenceCapture(216, value => ContactsTab = (ContactsTab)value);
                content.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(217, "\r\n            ");

            builder.OpenComponent<TabStripTab>(218);
            builder.AddAttribute(219, "Title", "Picklists");
            builder.AddAttribute(220, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<PickListTab>(221);
                content.AddAttribute(222, "TenantId", TenantId);
                content.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(223, "\r\n            ");

            builder.OpenComponent<TabStripTab>(224);
            builder.AddAttribute(225, "Title", "Shipping");
            builder.AddAttribute(226, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<ShippingTab>(227);
                content.AddAttribute(228, "TenantId", TenantId);
                content.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(229, "\r\n            ");

            builder.OpenComponent<TabStripTab>(230);
            builder.AddAttribute(231, "Title", "Misc");
            builder.AddAttribute(232, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MiscTab>(233);
                content.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(234, "\r\n            ");

            builder.OpenComponent<TabStripTab>(235);
            builder.AddAttribute(236, "Title", "Owner");
            builder.AddAttribute(237, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<OwnerTab>(238);
                content.AddAttribute(239, "TenantId", TenantId);
                content.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(240, "\r\n            ");

            builder.OpenComponent<TabStripTab>(241);
            builder.AddAttribute(242, "Title", "Records");
            // The Records and Documents tabs are added with Visible set to false, so they are not
            // shown in the tab strip.
            builder.AddAttribute(243, "Visible", false);
            builder.AddAttribute(244, "ChildContent", (RenderFragment)(content =>
                content.AddMarkupContent(245, "\r\n                Records tab content.\r\n            ")));
            builder.CloseComponent();
            builder.AddMarkupContent(246, "\r\n            ");

            builder.OpenComponent<TabStripTab>(247);
            builder.AddAttribute(248, "Title", "Documents");
            builder.AddAttribute(249, "Visible", false);
            builder.AddAttribute(250, "ChildContent", (RenderFragment)(content =>
                content.AddMarkupContent(251, "\r\n                Documents tab content.\r\n            ")));
            builder.CloseComponent();
        }
    }
}
