/*
 * Grid that takes its row and column layout as comma-separated strings and a tap command as a
 * bindable property. Setting Rows or Columns replaces the whole definition collection by parsing
 * each entry as "*", a weighted star such as "2*", "Auto" in any letter case, or an absolute size.
 * Setting TappedCommand swaps the grid's gesture recognizers for a single tap recognizer bound to
 * it.
 */
using System.Globalization;
using System.Windows.Input;

namespace Dradavex.MyBoardGameCollection.Controls;

public class GridEx : Microsoft.Maui.Controls.Compatibility.Grid
{
    public static readonly BindableProperty TappedCommandProperty =
            BindableProperty.Create(
                nameof(TappedCommand),
                typeof(ICommand),
                typeof(GridEx),
                null,
                Microsoft.Maui.Controls.BindingMode.OneWay,
                propertyChanged: HandleTappedCommandChanged);

    private static void HandleTappedCommandChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        if(bindable is GridEx me)
        {
            me.TappedCommand = newvalue as ICommand;
            // Clearing first keeps a single tap recognizer when the command changes, but it also
            // removes any other recognizer added to this grid; a null command still adds a
            // recognizer, with no command.
            me.GestureRecognizers.Clear();
            me.GestureRecognizers.Add(new TapGestureRecognizer { Command = me.TappedCommand });
        }
    }

    public ICommand TappedCommand
    {
        get => (ICommand)GetValue(TappedCommandProperty);
        set => SetValue(TappedCommandProperty, value);
    }

    private string _rows;
    public string Rows
    {
        get => _rows;
        set
        {
            // Each set rebuilds every row definition at once; a null value throws on Split.
            // Example: "Auto, 2*, 40, *" gives an Auto row, a star row of weight 2, a 40-unit row
            // and a star row of weight 1.
            _rows = value;
            UpdateRowDefinitions();
        }
    }

    private string _columns;
    public string Columns
    {

        get => _columns;
        set
        {
            _columns = value;
            UpdateColumnDefinitions();
        }
    }

    public GridEx()
    {
        InputTransparent = false;        
        CascadeInputTransparent = true;
    }

    private void UpdateColumnDefinitions()
    {
        ColumnDefinitions = new ColumnDefinitionCollection();
        foreach (var i in _columns.Split(','))
        {
            // Only truly empty entries, as between the commas in "1,,2", are skipped; the check
            // runs before Trim, so an entry of only spaces reaches Double.Parse as an empty string
            // and throws FormatException.
            if(string.IsNullOrEmpty(i))
            {
                continue;
            }

            var str = i.Trim();

            if (str == "*")
            {
                ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            }
            else if (str.EndsWith("*"))
            {
                // The weight is parsed with the invariant culture, so "1.5*" always uses a dot as
                // the decimal separator; text that is not a number throws
                // FormatException.
                ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(double.Parse(str.Replace("*", ""), CultureInfo.InvariantCulture), GridUnitType.Star) });
            }
            else if (str.Equals("Auto", StringComparison.OrdinalIgnoreCase))
            {
                ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            }
            else
            {
                // Plain sizes go through Double.Parse with the current culture, unlike star
                // weights, so their decimal separator depends on device settings.
                ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(Double.Parse(str)) });
            }

        }
    }
   

    private void UpdateRowDefinitions()
    {
        RowDefinitions = new RowDefinitionCollection();
        foreach(var i in _rows.Split(','))
        {
            if(string.IsNullOrEmpty(i))
            {
                continue;
            }

            var str = i.Trim();
            
            if (str == "*")
            {
                RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            }
            else if (str.EndsWith("*"))
            {
                RowDefinitions.Add(new RowDefinition { Height = new GridLength (double.Parse(str.Replace("*", ""), CultureInfo.InvariantCulture), GridUnitType.Star) });
            }
            else if(str.Equals("Auto", StringComparison.OrdinalIgnoreCase))
            {
                RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            else
            {
                RowDefinitions.Add(new RowDefinition { Height = new GridLength (Double.Parse(str)) });
            }

        }
    }
}
