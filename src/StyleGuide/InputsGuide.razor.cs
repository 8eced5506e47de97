/*
 * Renders a style-guide page of Telerik input controls: text boxes, fieldset-wrapped text boxes, a
 * combo box, radio groups and check boxes, each shown enabled and then disabled. It renders them
 * only when the configured environment resolves to "dev". OnInitialized runs first: it derives
 * CurrentEnvironment from configuration and seeds the combo box selection, and BuildRenderTree
 * then checks that value. Helper methods emit one control each inside their own region. Controls
 * of the same kind bind to one shared field, so a change made in the enabled copy shows in its
 * disabled twin on the next render.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Configuration;
using Telerik.Blazor.Components;

namespace Brimetia.Client.StyleGuide;

/// <summary>
/// Builds its whole output in BuildRenderTree, so every element, attribute and scope marker is
/// added explicitly with hand-picked sequence numbers.
/// </summary>
[Route("/inputs-style-guide")]
public class InputsGuide : ComponentBase
{
    /// <summary>
    /// Scope attribute name added to every plain element and inline markup tag so the component's
    /// scoped CSS rules match them.
    /// </summary>
    private const string CssScope = "b-t090dxahz1";

    /// <summary>
    /// Supplied by dependency injection before OnInitialized runs; only its "Environment" key is
    /// read.
    /// </summary>
    [Inject]
    public IConfiguration Configuration { get; set; } = null!;

    /// <summary>
    /// Shared by all four text boxes, so text typed into an enabled box appears in every box on
    /// re-render; it starts null, leaving the placeholder visible.
    /// </summary>
    private string? TextBoxValue { get; set; }
    /// <summary>
    /// Shared by both check boxes and drives the label text, e.g. true shows "Selected".
    /// </summary>
    private bool isSelected { get; set; }
    /// <summary>
    /// Combo box value; OnInitialized sets it to 3, so the combo first shows "item 3".
    /// </summary>
    private int selectedValue { get; set; }

    private TelerikRadioGroup<GenderModel, int?>? RadioGroupRef { get; set; }

    /// <summary>
    /// Sequence numbers at this level are fixed literals per call site so Blazor's diff can match
    /// frames between renders; they must not be computed or reordered.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // String.Equals here is ordinal and case-sensitive; returning before OpenElement leaves
        // the tree empty rather than half-built.
        if (!CurrentEnvironment.Equals("dev"))
        {
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "inputs-guide-container");
        builder.AddAttribute(2, CssScope);

        builder.AddMarkupContent(3, $"<h6 {CssScope}>Inputs Text</h6>\n");
        // Each helper call takes one sequence number here and numbers its own frames from zero
        // inside a region, so repeated calls don't collide.
        AddTextBox(builder, 4, true);
        builder.AddMarkupContent(5, "\n");
        AddTextBox(builder, 6, false);
        builder.AddMarkupContent(7, $"\n<hr {CssScope}>\n<h6 {CssScope}>Inputs Text with field set </h6>\n");

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "input-fieldset-container");
        builder.AddAttribute(10, CssScope);

        builder.OpenElement(11, "fieldset");
        builder.AddAttribute(12, "id", "test");
        builder.AddAttribute(13, "class", "fieldset-element");
        builder.AddAttribute(14, CssScope);
        builder.AddMarkupContent(15, $"<legend {CssScope}>Label</legend>\n");
        AddTextBox(builder, 16, true);
        // Closes the first fieldset; the second one is a sibling inside the same container div.
        builder.CloseElement();

        builder.AddMarkupContent(17, "\n");

        builder.OpenElement(18, "fieldset");
        builder.AddAttribute(19, "class", "fieldset-element");
        builder.AddAttribute(20, CssScope);
        builder.AddMarkupContent(21, $"<legend {CssScope}>Label</legend>\n");
        AddTextBox(builder, 22, false);
        builder.CloseElement();

        // Closes the input-fieldset-container div opened above both fieldsets.
        builder.CloseElement();

        builder.AddMarkupContent(23, $"\n<hr {CssScope}>\n<h6 {CssScope}>Combo Box</h6>\n");

        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "input-combobox");
        builder.AddAttribute(26, CssScope);
        builder.OpenElement(27, "fieldset");
        builder.AddAttribute(28, "class", "fieldset-element");
        builder.AddAttribute(29, CssScope);
        builder.AddMarkupContent(30, $"<legend {CssScope}>State</legend>\n");
        builder.OpenComponent<TelerikComboBox<MyDdlModel, int>>(31);
        builder.AddAttribute(32, "Data", myComboData);
        builder.AddAttribute(33, "TextField", "MyTextField");
        builder.AddAttribute(34, "ValueField", "MyValueField");
        builder.AddAttribute(35, "Placeholder", "Select State...");
        builder.AddAttribute(36, "Filterable", true);
        // Value, ValueChanged and ValueExpression together give two-way binding: the callback
        // stores the picked int in selectedValue, and because this is its receiver the page
        // re-renders with the new value.
        builder.AddAttribute(37, "Value", selectedValue);
        builder.AddAttribute(38, "ValueChanged", EventCallback.Factory.Create<int>(this, value => selectedValue = value));
        builder.AddAttribute(39, "ValueExpression", (Expression<Func<int>>)(() => selectedValue));
        // The settings fragment is a separate render fragment with its own sequence space, so its
        // numbering restarts at 0.
        builder.AddAttribute(40, "ComboBoxSettings", (RenderFragment)(settings =>
        {
            settings.OpenComponent<ComboBoxPopupSettings>(0);
            settings.AddAttribute(1, "Height", "auto");
            settings.CloseComponent();
        }));
        builder.CloseComponent();
        // Closes the fieldset, then the input-combobox div.
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(41, $"\n<hr {CssScope}>\n<h6 {CssScope}>Radio button</h6>\n");

        builder.OpenElement(42, "div");
        builder.AddAttribute(43, "class", "radio-group-container");
        builder.AddAttribute(44, CssScope);
        AddRadioGroup(builder, 45, true);
        builder.CloseElement();

        builder.AddMarkupContent(46, "\n");

        builder.OpenElement(47, "div");
        builder.AddAttribute(48, CssScope);
        AddRadioGroup(builder, 49, false);
        builder.CloseElement();

        builder.AddMarkupContent(50, $"\n<br {CssScope}>\n<hr {CssScope}>\n<h6 {CssScope}>Check Box </h6>\n");

        // Check boxes sit directly in the outer container without a wrapper div.
        AddCheckBox(builder, 51, true);
        builder.AddMarkupContent(52, "\n");

        AddCheckBox(builder, 53, false);

        // Closes the outer inputs-guide-container div from the start of the method.
        builder.CloseElement();
    }

    /// <summary>
    /// Adds one outline, "lg"-rounded text box bound to TextBoxValue; Enabled=false is added only
    /// for the disabled copy, otherwise the attribute is omitted and the control's default applies.
    /// </summary>
    private void AddTextBox(RenderTreeBuilder builder, int sequence, bool enabled)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikTextBox>(0);
        if (!enabled)
        {
            builder.AddAttribute(1, "Enabled", false);
        }
        builder.AddAttribute(2, "PlaceHolder", "This is placeholder");
        builder.AddAttribute(3, "FillMode", "outline");
        builder.AddAttribute(4, "Class", "textbox-default");
        builder.AddAttribute(5, "Rounded", "lg");
        builder.AddAttribute(6, "Value", TextBoxValue);
        builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<string>(this, value => TextBoxValue = value));
        // The null-forgiving operator only satisfies the expression's string type; TextBoxValue
        // itself may still be null.
        builder.AddAttribute(8, "ValueExpression", (Expression<Func<string>>)(() => TextBoxValue!));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Adds one radio group listing GenderOptions, using GenderId as value and GenderText as label,
    /// bound to the shared ChosenGender.
    /// </summary>
    private void AddRadioGroup(RenderTreeBuilder builder, int sequence, bool enabled)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikRadioGroup<GenderModel, int>>(0);
        if (!enabled)
        {
            builder.AddAttribute(1, "Enabled", false);
        }
        builder.AddAttribute(2, "Class", "radio-group-default");
        builder.AddAttribute(3, "Data", GenderOptions);
        builder.AddAttribute(4, "ValueField", "GenderId");
        builder.AddAttribute(5, "TextField", "GenderText");
        builder.AddAttribute(6, "Value", ChosenGender);
        builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<int>(this, value => ChosenGender = value));
        builder.AddAttribute(8, "ValueExpression", (Expression<Func<int>>)(() => ChosenGender));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Adds a check box plus a label whose for attribute targets the "myCheckBox" id and whose text
    /// follows isSelected.
    /// </summary>
    private void AddCheckBox(RenderTreeBuilder builder, int sequence, bool enabled)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikCheckBox<bool>>(0);
        if (!enabled)
        {
            builder.AddAttribute(1, "Enabled", false);
        }
        builder.AddAttribute(2, "Id", "myCheckBox");
        builder.AddAttribute(3, "Value", isSelected);
        builder.AddAttribute(4, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => isSelected = value));
        builder.AddAttribute(5, "ValueExpression", (Expression<Func<bool>>)(() => isSelected));
        builder.CloseComponent();
        builder.AddMarkupContent(6, "\n");
        builder.OpenElement(7, "label");
        builder.AddAttribute(8, "for", "myCheckBox");
        builder.AddAttribute(9, CssScope);
        builder.AddContent(10, isSelected ? "Selected" : "Not selected");
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// A null configuration or missing key yields "dev". "stage", "support" or "production" in any
    /// casing keep the original string, so "Production" stays "Production" and BuildRenderTree
    /// renders nothing. Any other value, including "DEV", becomes "dev".
    /// </summary>
    protected override void OnInitialized()
    {
        string? configEnv = Configuration?["Environment"];
        selectedValue = 3;

        CurrentEnvironment = configEnv?.ToLower() switch
        {
            "stage" => configEnv,
            "support" => configEnv,
            "production" => configEnv,
            _ => "dev"
        };
    }

    private void OnClickHandler()
    {
        Console.WriteLine("Click!");
    }

    /// <summary>
    /// Defaults to "dev" until OnInitialized replaces it; BuildRenderTree reads it to decide
    /// whether anything renders.
    /// </summary>
    public string CurrentEnvironment { get; set; } = "dev";

    IEnumerable<MyDdlModel> myDdlData = Enumerable.Range(1, 20)
        .Select(x => new MyDdlModel
        {
            MyTextField = "item " + x,
            MyValueField = x
        });

    /// <summary>
    /// Deferred LINQ query: each enumeration builds fresh MyDdlModel objects with values 1 to 20
    /// and texts "item 1" to "item 20".
    /// </summary>
    IEnumerable<MyDdlModel> myComboData = Enumerable.Range(1, 20)
        .Select(x => new MyDdlModel
        {
            MyTextField = "item " + x,
            MyValueField = x
        });

    /// <summary>
    /// Starts at 1, preselecting "Female" in both radio groups.
    /// </summary>
    private int ChosenGender { get; set; } = 1;

    private List<GenderModel> GenderOptions { get; set; } = new List<GenderModel>()
    {   
        new()
        {
            GenderId = 1,
            GenderText = "Female"
        },
        new()
        {
            GenderId = 2,
            GenderText = "Male"
        },
        new()
        {
            GenderId = 3,
            GenderText = "Other"
        },
        new()
        {
            GenderId = 4,
            GenderText = "Prefer not to say"
        }
    };

    /// <summary>
    /// Row type for the combo box; its property names are passed as strings in TextField and
    /// ValueField, so renaming one means changing those strings too.
    /// </summary>
    public class MyDdlModel
    {
        public int MyValueField { get; set; }
        public string MyTextField { get; set; }
    }

    /// <summary>
    /// Row type for the radio groups; like MyDdlModel, its property names are referenced by string
    /// in AddRadioGroup.
    /// </summary>
    public class GenderModel
    {
        public int GenderId { get; set; }
        public string GenderText { get; set; }
    }
}
