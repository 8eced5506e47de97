// Stand-in for Telerik UI for Blazor (not served here): the enums that the client uses.
namespace Telerik.Blazor;

public enum ButtonType
{
    Button,
    Submit,
    Reset
}

public enum TabPosition
{
    Top,
    Bottom,
    Left,
    Right
}
