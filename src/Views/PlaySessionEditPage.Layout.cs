/*
 * Builds the play-session edit page in code. A root grid holds the form above a bottom ad area.
 * The form has cancel and save buttons, a loading indicator, and a scrolling eleven-row form that
 * is hidden while loading. Controls bind to the view model, mostly under Item, and player rows
 * come from LoadPlayerTemplate. Helpers place views in grid cells, translate text and look up
 * resources.
 */
namespace Dradavex.MyBoardGameCollection.Views;

using Controls;
using Extensions;
using Microsoft.Maui;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls;
using Newtonsoft.Json.Linq;
using ViewModels.PlaySessionObjects;
using Syncfusion.Maui.Buttons;
using Syncfusion.Maui.Inputs;
using ViewModels;

public partial class PlaySessionEditPage : Base.EditContentPage
{
	private PlaySessionEditPage parentPage;
	/// <summary>
	/// An empty layout in the root grid's auto-sized bottom row, so it takes no height until
	/// children are added.
	/// </summary>
	private StackLayout AdContent;

	public PlaySessionEditPage(PlaySessionEditViewModel viewModel) : this()
	{
		BindingContext = viewModel;
	}

	private void InitializeComponent()
	{
		parentPage = this;
		// The player rows find the page under this name (PlaySessionEditPage.3.xaml.cs).
		Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(this, new Microsoft.Maui.Controls.Internals.NameScope());
		Microsoft.Maui.Controls.Internals.NameScope.GetNameScope(this).RegisterName("parentPage", this);
		AdContent = new StackLayout();

		SetBinding(TitleProperty, new Binding("PageTitle"));
		SetValue(BackgroundProperty, GetStaticResource("Background"));

		var rootGrid = new Grid
		{
			RowDefinitions = { new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto) },
			RowSpacing = 0
		};

		var mainGrid = new Grid
		{
			RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star) },
			ColumnDefinitions = { new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Star) },
			ColumnSpacing = 0
		};

		var cancelButton = new SfButton { Style = (Style)GetStaticResource("edit-action-buttons-cancel") };
		Grid.SetColumn(cancelButton, 0);
		cancelButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowActionButtons", BindingMode.OneWay));
		cancelButton.SetValue(SfButton.TextProperty, Translate(new TranslatePascalExtension { Text = "Cancel" }));
		cancelButton.SetBinding(SfButton.CommandProperty, new Binding("CloseCommand", BindingMode.OneTime));
		mainGrid.Children.Add(cancelButton);

		var saveButton = new SfButton { Style = (Style)GetStaticResource("edit-action-buttons-accept") };
		Grid.SetColumn(saveButton, 1);
		saveButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShowActionButtons", BindingMode.OneWay));
		saveButton.SetValue(SfButton.TextProperty, Translate(new TranslatePascalExtension { Text = "Add" }));
		saveButton.SetBinding(SfButton.CommandProperty, new Binding("SaveCommand", BindingMode.OneTime));
		mainGrid.Children.Add(saveButton);

		var loadingIndicator = new ActivityIndicator();
		Grid.SetRow(loadingIndicator, 1);
		Grid.SetColumn(loadingIndicator, 0);
		Grid.SetColumnSpan(loadingIndicator, 2);
		loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsLoading", BindingMode.OneWay));
		loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoading", BindingMode.OneWay));
		mainGrid.Children.Add(loadingIndicator);

		var scrollView = new ScrollView();
		Grid.SetRow(scrollView, 1);
		Grid.SetColumn(scrollView, 0);
		Grid.SetColumnSpan(scrollView, 2);

		var contentGrid = new Grid
		{
			ColumnDefinitions =
			{
				new ColumnDefinition(new GridLength(9, GridUnitType.Star)),
				new ColumnDefinition(new GridLength(3, GridUnitType.Star)),
				new ColumnDefinition(new GridLength(6, GridUnitType.Star))
			},
			RowSpacing = 0,
			ColumnSpacing = 8,
			Margin = new Thickness(16, 8, 16, 8)
		};
		for (var row = 0; row < 11; row++)
		{
			contentGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
		}
		contentGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoading", BindingMode.OneWay, (IValueConverter)GetStaticResource("InverseBoolConverter")));

		contentGrid.Children.Add(CreateHeaderLabel("Game", 0, 0, 2));

		var boardGameAutocomplete = new SfAutocomplete
		{
			Style = (Style)GetStaticResource("edit-autocomplete"),
			DisplayMemberPath = "Name",
			ShowSuggestionsOnFocus = false,
			MinimumPrefixCharacters = 1
		};
		SetGridPosition(boardGameAutocomplete, 1, 0, 2);
		boardGameAutocomplete.SetBinding(SfAutocomplete.ItemsSourceProperty, new Binding("SupportingData.BoardGames", BindingMode.OneWay));
		boardGameAutocomplete.SetBinding(SfAutocomplete.SelectedItemProperty, new Binding("Item.SelectedBoardGame", BindingMode.TwoWay));
		boardGameAutocomplete.SetBinding(SfAutocomplete.TextProperty, new Binding("Item.BoardGameName", BindingMode.TwoWay));
		contentGrid.Children.Add(boardGameAutocomplete);

		contentGrid.Children.Add(CreateHeaderLabel("NumberOfPlays", 0, 2, 1));

		var numberOfPlaysEntry = new SfNumericEntry
		{
			Style = (Style)GetStaticResource("edit-numericupdown"),
			UpDownPlacementMode = NumericEntryUpDownPlacementMode.InlineVertical,
			SmallChange = 1
		};
		SetGridPosition(numberOfPlaysEntry, 1, 2, 1);
		numberOfPlaysEntry.SetBinding(SfNumericEntry.ValueProperty, new Binding("Item.NumberOfPlays", BindingMode.TwoWay));
		contentGrid.Children.Add(numberOfPlaysEntry);

		contentGrid.Children.Add(CreateHeaderLabel("Location", 2, 0, 1));

		var locationAutocomplete = new SfAutocomplete
		{
			Style = (Style)GetStaticResource("edit-autocomplete"),
			DisplayMemberPath = "Name"
		};
		SetGridPosition(locationAutocomplete, 3, 0, 1);
		locationAutocomplete.SetBinding(SfAutocomplete.ItemsSourceProperty, new Binding("SupportingData.Locations", BindingMode.OneWay));
		locationAutocomplete.SetBinding(SfAutocomplete.SelectedItemProperty, new Binding("Item.SelectedLocation", BindingMode.TwoWay));
		locationAutocomplete.SetBinding(SfAutocomplete.TextProperty, new Binding("Item.LocationName", BindingMode.TwoWay));
		contentGrid.Children.Add(locationAutocomplete);

		var finishedLabel = CreateHeaderLabel("Finished", 2, 1, 1);
		finishedLabel.HorizontalOptions = LayoutOptions.Center;
		contentGrid.Children.Add(finishedLabel);

		var finishedCheckBox = new CheckBox
		{
			Style = (Style)GetStaticResource("edit-checkbox"),
			HorizontalOptions = LayoutOptions.Center
		};
		SetGridPosition(finishedCheckBox, 3, 1, 1);
		finishedCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("Item.HasFinished", BindingMode.TwoWay));
		contentGrid.Children.Add(finishedCheckBox);

		contentGrid.Children.Add(CreateHeaderLabel("PlaytimeMin", 2, 2, 1));

		var minutesPlayedEntry = new SfNumericEntry
		{
			Style = (Style)GetStaticResource("edit-numericupdown"),
			UpDownPlacementMode = NumericEntryUpDownPlacementMode.InlineVertical,
			SmallChange = 5
		};
		SetGridPosition(minutesPlayedEntry, 3, 2, 1);
		minutesPlayedEntry.SetBinding(SfNumericEntry.ValueProperty, new Binding("Item.MinutesPlayed", BindingMode.TwoWay));
		contentGrid.Children.Add(minutesPlayedEntry);

		contentGrid.Children.Add(CreateHeaderLabel("PlayedOn", 4, 0, 3));

		var playedOnLayout = new StackLayout
		{
			Orientation = StackOrientation.Horizontal,
			Spacing = 1
		};
		SetGridPosition(playedOnLayout, 5, 0, 3);

		var playedOnDatePicker = new DatePicker
		{
			Style = (Style)GetStaticResource("edit-datepicker"),
			Format = "D"
		};
		SetGridPosition(playedOnDatePicker, 5, 0, 2);
		playedOnDatePicker.SetBinding(DatePicker.DateProperty, new Binding("Item.PlayedOnDate", BindingMode.TwoWay));
		playedOnLayout.Children.Add(playedOnDatePicker);

		var playedOnTimePicker = new TimePicker { Style = (Style)GetStaticResource("edit-timepicker") };
		SetGridPosition(playedOnTimePicker, 5, 2, 1);
		playedOnTimePicker.SetBinding(TimePicker.TimeProperty, new Binding("Item.PlayedOnTime", BindingMode.TwoWay));
		playedOnLayout.Children.Add(playedOnTimePicker);

		contentGrid.Children.Add(playedOnLayout);

		contentGrid.Children.Add(CreateHeaderLabel("Notes", 6, 0, 3));

		var notesEditor = new Editor { Style = (Style)GetStaticResource("edit-editor") };
		SetGridPosition(notesEditor, 7, 0, 3);
		notesEditor.SetBinding(Editor.TextProperty, new Binding("Item.Notes", BindingMode.TwoWay));
		contentGrid.Children.Add(notesEditor);

		var playersLabel = CreateHeaderLabel("Players", 8, 0, 3);
		playersLabel.Padding = new Thickness(0, 8, 0, 0);
		contentGrid.Children.Add(playersLabel);

		var playersLayout = new StackLayout { Spacing = 0 };
		SetGridPosition(playersLayout, 9, 0, 3);
		playersLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Item.PlaySessionPlayers", BindingMode.TwoWay));
		BindableLayout.SetItemTemplate(playersLayout, new DataTemplate(LoadPlayerTemplate));
		contentGrid.Children.Add(playersLayout);

		var addPlayerButton = new Button
		{
			Style = (Style)GetStaticResource("button"),
			FontSize = (double)GetStaticResource("FontSizeTiny"),
			Margin = new Thickness(0, 8, 0, 8)
		};
		SetGridPosition(addPlayerButton, 10, 0, 3);
		addPlayerButton.SetValue(Button.TextProperty, Translate(new TranslateExtension { Text = "AddPlayer" }));
		addPlayerButton.SetBinding(Button.CommandProperty, new Binding("AddPlayerCommand", BindingMode.OneTime));
		contentGrid.Children.Add(addPlayerButton);

		scrollView.Content = contentGrid;
		mainGrid.Children.Add(scrollView);
		rootGrid.Children.Add(mainGrid);

		Grid.SetRow(AdContent, 1);
		rootGrid.Children.Add(AdContent);

		Content = rootGrid;
	}

	/// <summary>
	/// Headers use the upper-case translation extension, while the buttons use the Pascal-case and
	/// plain ones.
	/// </summary>
	private Label CreateHeaderLabel(string textKey, int row, int column, int columnSpan)
	{
		var label = new Label { Style = (Style)GetStaticResource("text-header") };
		SetGridPosition(label, row, column, columnSpan);
		label.SetValue(Label.TextProperty, Translate(new TranslateUpperExtension { Text = textKey }));
		return label;
	}

	/// <summary>
	/// Places a view in a Grid cell; the span counts columns from the start column.
	/// </summary>
	private static void SetGridPosition(BindableObject view, int row, int column, int columnSpan)
	{
		Grid.SetRow(view, row);
		Grid.SetColumn(view, column);
		Grid.SetColumnSpan(view, columnSpan);
	}

	/// <summary>
	/// Calls ProvideValue with a null service provider, so these markup extensions must not need
	/// the provider.
	/// </summary>
	private static object Translate(Microsoft.Maui.Controls.Xaml.IMarkupExtension extension)
	{
		return extension.ProvideValue(null);
	}

	/// <summary>
	/// Looks in the page's own resource dictionary first, then in the application's. A key found in
	/// neither makes the application indexer throw, so every style, converter and font size named
	/// in the layout must exist there.
	/// </summary>
	private object GetStaticResource(string key)
	{
		if (this.Resources != null && this.Resources.TryGetValue(key, out var value))
		{
			return value;
		}

		return Application.Current.Resources[key];
	}
}
