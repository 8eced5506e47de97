// Stand-in for Telerik Reporting's Blazor viewer (not served here): the options and commands that the client uses.
using Microsoft.JSInterop;

namespace Telerik.ReportViewer.Blazor;

public enum ViewMode { Interactive, PrintPreview }

public enum PageMode { SinglePage, ContinuousScroll }

public enum ScaleMode { FitPageWidth, FitPage, Specific }

public enum EditorType { ListView, ComboBox }

public class SendEmailOptions
{
    public bool Enabled { get; set; }
}

public class ReportSourceOptions
{
    public string? Report { get; set; }
    public Dictionary<string, object> Parameters { get; set; } = [];
}

public class EditorsOptions
{
    public EditorType MultiSelect { get; set; }
    public EditorType SingleSelect { get; set; }
}

public class ParametersOptions
{
    public EditorsOptions Editors { get; set; } = new();
}

public class ReportViewerCommands(IJSRuntime jsRuntime)
{
    public ReportViewerCommand Print { get; } = new(jsRuntime, "print");
}

public class ReportViewerCommand(IJSRuntime jsRuntime, string browserFunction)
{
    public async Task ExecuteAsync() => await jsRuntime.InvokeVoidAsync(browserFunction);
}
