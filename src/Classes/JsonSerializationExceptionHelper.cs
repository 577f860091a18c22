/*
 * Builds a JsonSerializationException whose message is the formatted text followed by the reader's
 * path and, when the reader exposes them, its line and position.
 */
using System.Globalization;

namespace WebApi_Cfg.Classes
{
internal static class JsonSerializationExceptionHelper
{
    public static Newtonsoft.Json.JsonSerializationException Create(this Newtonsoft.Json.JsonReader? reader, string format, params object[] args)
    {
        Newtonsoft.Json.IJsonLineInfo? lineInfo = reader as Newtonsoft.Json.IJsonLineInfo;
        string? path = reader?.Path;

        string message = string.Format(CultureInfo.InvariantCulture, format, args);
        // don't appened LineInfo if message ends with a new line.
        if (!message.EndsWith(Environment.NewLine, StringComparison.Ordinal))
        {
            // Trimming first keeps the added period and space from stacking on trailing
            // whitespace.
            message = message.Trim();

            if (!message.EndsWith('.'))
            {
                message += ".";
            }

            message += " ";
        }

        message += string.Format(CultureInfo.InvariantCulture, "Path '{0}'", path);

        if (lineInfo != null && lineInfo.HasLineInfo())
        {
            message += string.Format(CultureInfo.InvariantCulture, ", line {0}, position {1}", lineInfo.LineNumber, lineInfo.LinePosition);
        }

        message += ".";

        return new Newtonsoft.Json.JsonSerializationException(message);
    }
}
}
