/*
 * Defines three void delegate types: one takes a string, one a SuggestionEnum value, one an int.
 */
namespace Obrotia.WashAndGo
{
    public delegate void DisplayPluginInvoker(string pluginID);

    public delegate void EasyCleanInvoker(Obrotia.PluginsFramework.UI.SuggestionEnum suggestionEnum);

    public delegate void TaskLinkInvoker(int taskIndex);
}
