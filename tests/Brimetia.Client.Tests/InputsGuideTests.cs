using Brimetia.Client.StyleGuide;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Brimetia.Client.Tests;

public class InputsGuideTests : BunitContext
{
    private void UseEnvironment(string? environment)
    {
        // Each test registers its own configuration, and the page decides what to render from its
        // "Environment" value.
        Services.AddSingleton<IConfiguration>(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?> { ["Environment"] = environment }).Build());
    }

    [Fact]
    public void DevPage_TypingReachesEveryTextBox_AndTickingChangesTheLabels()
    {
        UseEnvironment("dev");
        var page = Render<InputsGuide>();
        Assert.Equal("3", page.Find("select option[selected]").GetAttribute("value"));

        page.Find("input.k-textbox").Input("typed");
        Assert.All(page.FindAll("input.k-textbox"), textBox => Assert.Equal("typed", textBox.GetAttribute("value")));
        // Two of the text boxes are disabled, yet they still show the typed value.
        Assert.Equal(2, page.FindAll("input.k-textbox[disabled]").Count);

        page.Find("input[type=checkbox]").Change(true);
        Assert.Equal(["Selected", "Selected"], page.FindAll("label[for=myCheckBox]").Select(label => label.TextContent));
    }

    [Fact]
    public void ProductionPage_IsEmpty()
    {
        UseEnvironment("Production");

        // Outside dev the page renders nothing but whitespace.
        Assert.Empty(Render<InputsGuide>().Markup.Trim());
    }
}
