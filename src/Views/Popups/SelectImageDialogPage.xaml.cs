/*
 * Builds an image-selection popup whose view model is resolved through ServiceHelper, receives the
 * static selection callback and becomes the binding context.
 */
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;
using Dradavex.MyBoardGameCollection.Views.Base;
using Image = Dradavex.MyBoardGameCollection.Views.Popups.SelectImage.Objects.Image;

namespace Dradavex.MyBoardGameCollection.Views.Popups;

public partial class SelectImageDialogPage : BasePopupPage
{
    public static Action<Image> OnImageSelected { get; set; }

    public SelectImageDialogPage()
    {
        InitializeComponent();

        var viewModel = ServiceHelper.GetViewModel<SelectImagePopupViewModel>();
        // The callback is read once here, so it must be set before the page is constructed;
        // reassigning it afterwards does not reach this view model.
        viewModel.OnImageSelected = OnImageSelected;
        BindingContext = viewModel;
    }
}
