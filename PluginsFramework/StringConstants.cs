/*
 * Holds the application title used as the main and upgrade window captions.
 */
namespace Obrotia.Info
{
    public static class StringConstants
    {
        public const string ApplicationTitle = "WashAndGo";
    }
}
