/*
 * Code-behind for the collection edit page: it builds the XAML view, takes its view model from the
 * service helper, and requests a detail-type interstitial ad when the page appears.
 */
namespace Dradavex.MyBoardGameCollection.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class CollectionEditPage : Views.Base.EditContentPage
{
    public override StackLayout AdLayout => AdContent;

    public CollectionEditPage()
    {
        InitializeComponent();

        BindingContext = Maui.Helpers.ServiceHelper.GetViewModel<ViewModels.CollectionEditViewModel>();
    }

    protected override void OnBindingContextChanged()
    {
        OnBindingContextChanged<ViewModels.CollectionEditViewModel, Models.User.Collection>();
    }
    protected override void OnAppearing()
    {
        base.OnAppearing();

        // This runs on every appearance, so returning to the page requests the ad again.
        Maui.App.Ads.ShowInterstitial(Objects.AdDirector.AdType.Detail);
    }
}
