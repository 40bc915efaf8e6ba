/*
 * Configures an entity's DateTime property to be saved in a long column through EF Core's built-in
 * DateTime-to-long value conversion.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Dradavex.MyBoardGameCollection.Extensions
{
    public static class ContextExtensions
    {
        public static void StoreAsTicks<T>(this ModelBuilder modelBuilder, System.Linq.Expressions.Expression<Func<T, DateTime>> property) where T : class
        {
            modelBuilder.Entity<T>().Property(property).HasConversion<long>();
        }
    }
}
