/*
 * Shows an optional date as a tappable text field: tapping the control opens a date prompt, and a
 * clear glyph resets the value to null. Both paths then run SelectedValueChangedCommand with a
 * null parameter. The grid has a star column for the label and clear glyph and an auto column for
 * the calendar glyph. Every change to SelectedValue or to the command goes through a
 * property-changed callback, which refreshes the label text and the clear glyph's visibility via
 * UpdateUI.
 */
using System.Windows.Input;
using Controls.UserDialogs.Maui;
using Microsoft.Maui.Graphics;
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Maui.Extensions;
using Dradavex.MyBoardGameCollection.Resources.Strings;

namespace Dradavex.MyBoardGameCollection.Controls;

public class DateControl : GridEx
{
    /// <summary>
    /// Set while the date prompt is awaited, so a second tap does not open another prompt.
    /// </summary>
    private bool _isDialogOpen;
    private readonly LabelEx _lbl;
    private readonly Glyph _clearIcon;
    private readonly Glyph _calendarIcon;

    public static readonly BindableProperty SelectedValueChangedCommandProperty =
        BindableProperty.Create(
            nameof(SelectedValueChangedCommand),
            typeof(ICommand),
            typeof(DateControl),
            null,
            propertyChanged: HandleSelectedValueChangedCommandChanged);

    public static readonly BindableProperty SelectedValueProperty =
        BindableProperty.Create(
            nameof(SelectedValue),
            typeof(DateTime?),
            typeof(DateControl),
            null,
            propertyChanged: HandleSelectedValueChanged);
    
    /// <summary>
    /// Assigns the new value back through the wrapper, raises PropertyChanged under the wrapper's
    /// name and refreshes the visuals.
    /// </summary>
    private static void HandleSelectedValueChangedCommandChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        var control = (DateControl)bindable;
        control.SelectedValueChangedCommand = (ICommand)newvalue;
        control.OnPropertyChanged(nameof(SelectedValueChangedCommand));
        control.UpdateUI();
    }
    
    public ICommand SelectedValueChangedCommand
    {
        get => (ICommand)GetValue(SelectedValueChangedCommandProperty);
        set => SetValue(SelectedValueChangedCommandProperty, value);
    }
    
    /// <summary>
    /// Follows the same sequence as the command callback; the label text comes from
    /// Helper.ConvertDateToUIString, which receives null when no date is set.
    /// </summary>
    private static void HandleSelectedValueChanged(BindableObject bindable, object oldvalue, object newvalue)
    {
        var control = (DateControl)bindable;
        control.SelectedValue = (DateTime?)newvalue;
        control.OnPropertyChanged(nameof(SelectedValue));
        control.UpdateUI();
    }
    
    public DateTime? SelectedValue
    {
        get => (DateTime?)GetValue(SelectedValueProperty);
        set => SetValue(SelectedValueProperty, value);
    }
    
    public DateControl()
    {
        ColumnSpacing = 0;
        
        RowDefinitions = new RowDefinitionCollection
        {
            new RowDefinition { Height = GridLength.Star },
        };
        
        ColumnDefinitions = new ColumnDefinitionCollection
        {
            new ColumnDefinition { Width = GridLength.Star },
            new ColumnDefinition { Width = GridLength.Auto },
        };

        TappedCommand = new Command(async () =>
        {
            await ShowDateSelection();
        });

        // On WinUI the black background shows through the 1-unit padding around a white fill
        // spanning the grid, giving the field a thin black border.
        if (DeviceInfo.Platform == DevicePlatform.WinUI)
        {
            Background = Colors.Black;
            Padding = new Thickness(1);
            
            // Add white background
            Children.Add(new ContentView
            {
                Background = Colors.White,
                VerticalOptions = LayoutOptions.FillAndExpand
            }, 0, 2, 0, 1);
        }
        
        Children.Add(_lbl = new LabelEx
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            VerticalTextAlignment = TextAlignment.Center,
            Margin = new Thickness(8, 0, 0 ,0),
        });
        
        // Added without a column, the clear glyph shares column 0 with the label and sits at its
        // right end; it stays hidden while SelectedValue is null.
        Children.Add(_clearIcon = new Glyph
        {
            GlyphName = "\uF156",
            GlyphColor = ResourceHelper.Get<Color>("TextTertiaryColor"),
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            GlyphSize = 14,
            TappedCommand = new Command(() =>
            {
                SelectedValue = null;
                SelectedValueChangedCommand?.Execute(null);
            }),
            Margin = new Thickness(0, 0, 4, 0),
        });
        
        // A 1-unit-high line at the bottom of column 0 draws an underline beneath the text.
        if (DeviceInfo.Platform != DevicePlatform.UWP)
        {
            Children.Add(new ContentView
            {
                HeightRequest = 1,
                Background = ResourceHelper.Get<Color>("TextTertiaryColor"),
                VerticalOptions = LayoutOptions.End
            });
        }

        // InputTransparent lets taps on the calendar glyph fall through to the control, so they
        // open the prompt.
        Children.Add(_calendarIcon = new Glyph
        {
            GlyphName = "屢",
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Margin = new Thickness(0, 0, 4, 0),
            InputTransparent = true,
        }, 1, 0);

        UpdateUI();
    }

    private async Task ShowDateSelection()
    {
        if (_isDialogOpen)
        {
            return;
        }

        try
        {
            _isDialogOpen = true;
            // The current value seeds the prompt; a cancelled prompt leaves SelectedValue
            // unchanged and does not run the command.
            var result = await UserDialogs.Instance.DatePromptAsync(AppResources.SelectDate, SelectedValue);
            
            if (result.Ok)
            {
                SelectedValue = result.SelectedDate;
                SelectedValueChangedCommand?.Execute(null);
            }
        }
        finally
        {
            // Reset in finally so that a prompt which throws does not block later taps.
            _isDialogOpen = false;
        }
    }

    private void UpdateUI()
    {
        if (_clearIcon != null)
        {
            if (SelectedValue == null)
            {
                _clearIcon.IsVisible = false;
            }
            else
            {
                _clearIcon.IsVisible = true;
            }
        }

        if (_lbl != null)
        {
            _lbl.Text = Helper.ConvertDateToUIString(SelectedValue);
        }
    }
}
