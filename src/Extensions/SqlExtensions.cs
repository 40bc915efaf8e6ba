/*
 * Runs SQL held by a SqlBuilder through EF Core, either as entity queries or commands, or as raw
 * readers mapped row by row. In the reader paths, each builder parameter becomes a command
 * parameter named @p0, @p1 and so on. The SQL text is then filled in by string.Format, so it uses
 * {0}-style placeholders, which EF Core's raw SQL methods also accept.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Dradavex.MyBoardGameCollection.Data.Objects;

namespace Dradavex.MyBoardGameCollection.Extensions
{
    public static class SqlExtensions
    {
        public static string ToLikeParameter(this string likeParameter)
        {
            // Wraps the value for a contains match: "cat" becomes "%cat%".
            return "%" + likeParameter + "%";
        }

        public static IQueryable<T> FromSqlBuilder<T>(this DbSet<T> dbSet, SqlBuilder sqlBuilder) where T : class, new()
        {
            return dbSet.FromSqlRaw(sqlBuilder.Sql, sqlBuilder.Parameters.ToArray());
        }

        public static async Task<int> ExecuteSqlBuilderAsync(this DbContext dbContext, SqlBuilder sqlBuilder)
        {
            return await dbContext.Database.ExecuteSqlRawAsync(sqlBuilder.Sql, sqlBuilder.Parameters.ToArray());
        }

        /// <summary>
        /// Returns the mapped first row only, or default when there are no rows; the builder
        /// parameters are attached to this command.
        /// </summary>
        public static async Task<T> ExecuteSqlBuilderAsync<T>(this DbContext dbContext, SqlBuilder sqlBuilder, System.Func<DbDataReader, T> map)
        {
            using (var command = dbContext.Database.GetDbConnection().CreateCommand())
            {
                // Example: "SELECT Name FROM T WHERE Id = {0}" with one parameter becomes "...
                // WHERE Id = @p0". Literal braces in the SQL must be doubled for string.Format.
                command.CommandText = string.Format(sqlBuilder.Sql, ConvertToParameterArray(command, sqlBuilder.Parameters));
                command.CommandType = CommandType.Text;
                dbContext.Database.OpenConnection();
                using (var dr = await command.ExecuteReaderAsync())
                {
                    while (dr.Read())
                    {
                        var item = map(dr);
                        return item;
                    }
                }
            }

            return default(T);
        }

        private static object[] ConvertToParameterArray(DbCommand command, List<object> parameters)
        {
            // Adds each parameter to the command as a side effect, so it must be called on the
            // command that runs the SQL; null values are bound as DBNull.
            return parameters.Select((x, i) => 
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = x ?? DBNull.Value;
                command.Parameters.Add(parameter);
                return (object)parameter.ParameterName;
            }).ToArray();
        }

        public static async Task<List<T>> ExecuteSqlBuilderListAsync<T>(this DbContext dbContext, SqlBuilder sqlBuilder, System.Func<DbDataReader, T> map)
        {
            using (var command = dbContext.Database.GetDbConnection().CreateCommand())
            {
                string sql = string.Format(sqlBuilder.Sql, ConvertToParameterArray(command, sqlBuilder.Parameters));
                command.CommandText = sql;
                command.CommandType = CommandType.Text;
                // A command made from the underlying connection needs that connection open before
                // ExecuteReaderAsync.
                dbContext.Database.OpenConnection();
                using (var dr = await command.ExecuteReaderAsync())
                {
                    var list = new List<T>();
                    while (dr.Read())
                    {
                        // Every row is mapped; with no rows the list is empty, not null.
                        list.Add(map(dr));
                    }
                    return list;
                }
            }
        }
    }
}
