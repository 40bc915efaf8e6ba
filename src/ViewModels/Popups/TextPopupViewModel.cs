/*
 * Popup that shows a titled text, with commands to close it and to open the text in a web
 * translator. OnNavigatedTo reads the navigation parameters: the title is upper-cased,
 * show-translate defaults to true, and a texts array is sorted and joined by newlines. If that
 * join is empty, the single text parameter is used instead.
 */
using System.Windows.Input;

namespace Dradavex.MyBoardGameCollection.ViewModels.Popups
{
    public class TextPopupViewModel : Base.ViewModelBase
    {
        public string Title { get => GetValue<string>(); set => SetValue(value); }
        public string Text { get => GetValue<string>(); set => SetValue(value); }
        public bool ShowTranslate { get => GetValue<bool>(); set => SetValue(value); }

        public ICommand ClosePopupCommand => GetCommand(async () =>
        {
            await NavigationService.GoBackAsync();
        });

        public ICommand TranslateCommand => GetCommand(async () =>
        {
            // Only the length of the text is tracked, with 0 for null or empty text, never the
            // text itself.
            TrackEvent("TextPopup.OpenGoogleTranslate", new Dictionary<string, string> {
            { "text-length", !string.IsNullOrEmpty(Text) ? Text.Length.ToString() : "0" }
        });
            await Helper.OpenWebTranslate(Text);
        });


        public TextPopupViewModel(Maui.Navigation.INavigationService navigationService) : base(navigationService)
        {
        }

        public override void OnNavigatedTo(Maui.Navigation.INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            Title = GetParameterValue<string>(parameters, "title")?.ToUpperInvariant();
            ShowTranslate = GetParameterValue<bool>(parameters, "show-translate", true);

            var texts = GetParameterValue<string[]>(parameters, "texts", new string[] { }).ToList();
            // Ordinal sort compares character codes, so capitals come first: ["b","A","a"] joins
            // to "A\na\nb".
            texts.Sort(string.CompareOrdinal);
            var value = string.Join("\n", texts);

            // Also empty when texts holds nothing but empty strings.
            if (string.IsNullOrEmpty(value))
            {
                value = GetParameterValue<string>(parameters, "text");
            }

            Text = value;
        }
    }
}
