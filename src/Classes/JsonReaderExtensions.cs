/*
 * Advances a Newtonsoft JsonReader by one token, throwing ArgumentNullException for a null reader
 * and a JsonSerializationException with path details when input ends.
 */
using System.Diagnostics.CodeAnalysis;

namespace WebApi_Cfg.Classes
{
internal static class JsonReaderExtensions
{
    public static void ReadAndAssert([NotNull] this Newtonsoft.Json.JsonReader? reader)
    {
        if (reader == null)
        {
            throw new ArgumentNullException(nameof(reader));
        }

        if (!reader.Read())
        {
            throw JsonSerializationExceptionHelper.Create(reader, "Unexpected end when reading JSON.");
        }
    }
}
}
