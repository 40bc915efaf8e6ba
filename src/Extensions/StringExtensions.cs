using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Dradavex.MyBoardGameCollection.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Example: "Ticket to Ride!" gives "ticket-to-ride"; the result is cut to at most 45
        /// characters before spaces become hyphens.
        /// </summary>
        public static string GenerateSlug(this string phrase)
        {
            string str = phrase.RemoveAccent().ToLower();
            // invalid chars           
            str = Regex.Replace(str, @"[^a-z0-9\s-]", "");
            // convert multiple spaces into one space   
            str = Regex.Replace(str, @"\s+", " ").Trim();
            // cut and trim 
            str = str.Substring(0, str.Length <= 45 ? str.Length : 45).Trim();
            str = Regex.Replace(str, @"\s", "-"); // hyphens   
            return str;
        }

        public static string RemoveAccent(this string txt)
        {
            // Letters with no mapping in this encoding become '?', which the slug filter then
            // drops. The code-page encodings must be registered on .NET before they can be named.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            byte[] bytes = Encoding.GetEncoding("Cyrillic").GetBytes(txt);
            return Encoding.ASCII.GetString(bytes);
        }

        public static string AsUrlParameter(this string urlParameter)
        {
            if (string.IsNullOrEmpty(urlParameter))
                return "";
            // Spaces end up as '+' in query style, e.g. "a b" gives "a+b".
            return Uri.EscapeDataString(urlParameter).Replace("%20", "+");
        }

        public static string AsUrlParameterDouble(this string urlParameter)
        {
            if (string.IsNullOrEmpty(urlParameter))
                return "";
            return Uri.EscapeUriString(Uri.EscapeUriString(urlParameter));
        }

        /// <summary>
        /// Only upper-cases the first character; the rest is kept as given, and null or empty is
        /// returned unchanged.
        /// </summary>
        public static string ToCamelCase(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }

            s = char.ToUpperInvariant(s[0]) + s.Substring(1);
            return s;
        }
    }
}
