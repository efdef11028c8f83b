// Stand-in for the program's lookup of its hidden strings. Nothing here decodes them:
// each string is returned exactly as it is written in the code.
namespace App.Model
{
    internal static class TextLookup
    {
        public static string je(string text)
        {
            return text;
        }
    }
}
