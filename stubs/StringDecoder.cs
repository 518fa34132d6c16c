// Stand-in for the program's hidden-string decoder. It decodes nothing: it returns the id's
// decimal digits, so the same id always gives the same text and no hidden string is revealed.
using System.Globalization;

public static class StringDecoder
{
    public static string GetString(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
