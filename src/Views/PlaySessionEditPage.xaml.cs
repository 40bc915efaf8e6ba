/*
 * Edit page for a play session that takes its view model from the service helper and, once bound,
 * gives that model an after-load action built from the item's new-state and delete command.
 */
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views;

public partial class PlaySessionEditPage : EditContentPage
{
    public override StackLayout AdLayout => AdContent;

    public PlaySessionEditPage()
    {
        InitializeComponent();
        BindingContext = ServiceHelper.GetViewModel<PlaySessionEditViewModel>();
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        if (BindingContext is not PlaySessionEditViewModel vm)
        {
            return;
        }

        // An existing action is kept, so repeated binding-context changes never replace it.
        if (vm.OnAfterDataLoad is not null)
        {
            return;
        }
        
        // The lambda reads vm.Item when invoked, after loading, not now.
        vm.OnAfterDataLoad = this.GetAfterDataLoadAction(
            isNew: () => vm.Item.IsNew,
            deleteCommand: vm.DeleteCommand);
    }
}
