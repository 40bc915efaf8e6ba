/*
 * Syncfusion list view that sizes each item to its content height, uses the FocusColor resource
 * for the selection background, and exposes a bindable SelectedItemChangedCommand. Each time its
 * size changes, it recomputes how many grid columns fit its width.
 */
using Microsoft.Maui;
using Syncfusion.Maui.ListView;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Windows.Input;

namespace Dradavex.MyBoardGameCollection.Controls
{
    public class ListViewEx : SfListView
    {
        int _previousSpan;

        public static readonly BindableProperty SelectedItemChangedCommandProperty = BindableProperty.Create(nameof(SelectedItemChangedCommand),
                                                                                    typeof(ICommand),
                                                                                    typeof(ListViewEx),
                                                                                    null,
                                                                                    BindingMode.OneWay,
                                                                                    null,
                                                                                    HandleSelectedItemChangedCommandChanged);
        
        static void HandleSelectedItemChangedCommandChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (bindable is ListViewEx control)
                control.SelectedItemChangedCommand = newvalue as ICommand;
        }
        public ICommand SelectedItemChangedCommand
        {
            get => (ICommand)GetValue(SelectedItemChangedCommandProperty);
            set => SetValue(SelectedItemChangedCommandProperty, value);
        }
        

        public ListViewEx()
        {
            AutoFitMode = AutoFitMode.Height;
            SelectionBackground = (Brush)ResourceHelper.Get<Color>("FocusColor");
            SizeChanged += (sender, e) => CalculateLayoutManager();
        }

        private void CalculateLayoutManager()
        {
            Helper.LogDebug("ListViewEx.CalculateLayoutManager");
            // Fits one column per 350 units of width, never fewer than one. Example: width 800
            // gives 1 + (450 / 350) = 2 columns and 1100 gives 3, while any width of 350 or less,
            // including an unmeasured negative width, gives 1.
            var width = Width;
            var boxWidth = 350;
            var columns = 1;
            width -= boxWidth;

            if (width > 0)
                columns += (int)(width / boxWidth);

            // _previousSpan starts at 0, so the first call always sets a layout; later calls
            // replace ItemsLayout only when the column count actually changes, avoiding a new
            // layout on every resize.
            if (columns == _previousSpan)
                return;

            _previousSpan = columns;
            ItemsLayout = new GridLayout { SpanCount = columns };
        }
    }
}
