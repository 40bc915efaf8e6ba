/*
 * Reads typed columns from a DbDataReader and returns the caller's default for database NULL,
 * where the typed getter would otherwise throw.
 */
using System.Data.Common;

namespace Dradavex.MyBoardGameCollection.Extensions
{
    public static class DataExtensions
    {
        public static string Get(this DbDataReader dr, int ordinal, string @default)
        {
            if (dr.IsDBNull(ordinal))
                return @default;
            return dr.GetString(ordinal);
        }

        public static bool Get(this DbDataReader dr, int ordinal, bool @default)
        {
            if (dr.IsDBNull(ordinal))
                return @default;
            return dr.GetBoolean(ordinal);
        }

        public static int Get(this DbDataReader dr, int ordinal, int @default)
        {
            if (dr.IsDBNull(ordinal))
                return @default;
            return dr.GetInt32(ordinal);
        }

    }
}
