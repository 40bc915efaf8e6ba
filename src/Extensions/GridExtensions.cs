/*
 * Adds a view to a compatibility Grid at a given cell and span in one call, and returns the same
 * view so it can be assigned or configured inline.
 */
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Compatibility;

namespace Dradavex.MyBoardGameCollection.Extensions
{
    public static class GridExtensions
    {
        public static T Add<T>(this Microsoft.Maui.Controls.Compatibility.Grid grid, T view, int row = 0, int column = 0, int rowSpan = 1, int columnSpan = 1) where T : View
        {
            if (view == null)
                throw new ArgumentException("view == null");

            // Row and column 0 are accepted; only negative indices throw.
            if (row < 0)
                throw new ArgumentException("Row <= 0");

            if (column < 0)
                throw new ArgumentException("Column <= 0");

            grid.Children.Add(view);
            Microsoft.Maui.Controls.Compatibility.Grid.SetRow(view, row);
            Microsoft.Maui.Controls.Compatibility.Grid.SetColumn(view, column);

            // A span of 1 or less is not set, which leaves the grid's default span.
            if (rowSpan > 1)
                Microsoft.Maui.Controls.Compatibility.Grid.SetRowSpan(view, rowSpan);

            if (columnSpan > 1)
                Microsoft.Maui.Controls.Compatibility.Grid.SetColumnSpan(view, columnSpan);

            return view;
        }
    }
}
