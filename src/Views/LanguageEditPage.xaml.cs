/*
 * Page for editing a language entry: it takes its view model from the service helper and hands
 * binding-context changes to the base page's generic handler.
 */
namespace Dradavex.MyBoardGameCollection.Views;

public partial class LanguageEditPage : Base.EditContentPage
{
    public override StackLayout AdLayout => this.AdContent;

    public LanguageEditPage()
    {
        InitializeComponent();
        BindingContext = Maui.Helpers.ServiceHelper.GetViewModel<ViewModels.LanguageEditViewModel>();
    }

    protected override void OnBindingContextChanged()
    {
        this.OnBindingContextChanged<ViewModels.LanguageEditViewModel, Models.User.Language>();
    }
}
