/*
 * Builds the statistics popup from its compiled XAML, then binds it to a StatisticsPopupViewModel
 * obtained through ServiceHelper rather than created directly.
 */
using Microsoft.Maui.Controls.Xaml;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels.Popups;

namespace Dradavex.MyBoardGameCollection.Views.Popups;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class StatisticsPopupPage
{
    public StatisticsPopupPage()
    {
        InitializeComponent();
        BindingContext = ServiceHelper.GetViewModel<StatisticsPopupViewModel>();
    }
}
