/*
 * Wraps string.Format as an extension; the public one-argument overload forwards to the private
 * params overload as a single-element array.
 */
namespace WebApi_Cfg.Classes
{
internal static class StringUtils
{
    public static string FormatWith(this string format, IFormatProvider provider, object arg0)
    {
        return format.FormatWith(provider, [arg0]);
    }

    private static string FormatWith(this string format, IFormatProvider provider, params object[] args)
    {
        return string.Format(provider, format, args);
    }
}
}
