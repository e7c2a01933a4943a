namespace Obsalin
{
    /// <summary>The program's string-hiding calls: nothing is decoded, each returns its text as given.</summary>
    public static class Module1
    {
        public static string SERT(string text, int key)
        {
            return text;
        }
    }

    public static class Const
    {
        public static string id(string text)
        {
            return text;
        }
    }
}
