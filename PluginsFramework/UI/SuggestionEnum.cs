namespace Obrotia.PluginsFramework.UI
{
    /// <summary>
    /// The suggestions a quick clean can be started for.
    /// </summary>
    public enum SuggestionEnum
    {
    }
}
