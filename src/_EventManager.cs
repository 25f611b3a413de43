using System;

/// <summary>
/// The static events that buttons and gameplay scripts raise and the UI managers handle; each
/// starts with an empty handler so raising it with no listener does nothing.
/// </summary>
public static class _EventManager
{
    public static Action Next = delegate { };
    public static Action MoreApps = delegate { };
    public static Action RateUs = delegate { };
    public static Action Yes = delegate { };
    public static Action No = delegate { };
    public static Action GameCompleted = delegate { };
    public static Action GameFailed = delegate { };
    public static Action AlertMessageShow = delegate { };
}
