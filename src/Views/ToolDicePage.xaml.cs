/*
 * Dice tool page that builds its XAML layout, takes a ToolDiceViewModel from ServiceHelper as its
 * binding context, and gives AdContent to the base page as its ad layout.
 */
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views;


public partial class ToolDicePage : BaseContentPage
{
    public override StackLayout AdLayout => AdContent;

    public ToolDicePage()
    {
        InitializeComponent();

        BindingContext = ServiceHelper.GetViewModel<ToolDiceViewModel>();
    }
}
