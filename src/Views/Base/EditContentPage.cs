using System;
using System.Windows.Input;
using Dradavex.MyBoardGameCollection.Controls;
using Dradavex.MyBoardGameCollection.Models.Base;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace Dradavex.MyBoardGameCollection.Views.Base
{
    public abstract class EditContentPage : BaseContentPage
    {
        /// <summary>
        /// Hacky om deze meth in subclass werkend te krijgen
        /// </summary>
        protected Action onAppearing { get; set; }

        /// <summary>
        /// Wires delete and nav bar handling once per view model; a view model with OnAfterDataLoad
        /// already set is left as it is.
        /// </summary>
        protected void OnBindingContextChanged<TViewModel, TModel>()
           where TViewModel : EditViewModel<TModel>
           where TModel : UserEntity, new()
        {
            base.OnBindingContextChanged();

            object bindingContext = this.BindingContext;
            if (bindingContext is not EditViewModel<TModel> vm)
                return;

            // Only if not assigned already
            if (vm.OnAfterDataLoad != null)
                return;

            // After data load
            vm.OnAfterDataLoad =
                GetAfterDataLoadAction(() => { return vm.Item.IsNew; }, vm.DeleteCommand);

            // On appearing
            this.onAppearing = async () =>
            {
                await vm.InitializeAsync(null);
            };
        }

        /// <summary>
        /// Running the stored action here lets subclasses trigger initialisation even when their
        /// binding context is set after construction.
        /// </summary>
        protected override void OnAppearing()
        {
            //  bij overerven OnBindingContextChanged() vuurt niet af
            //  omdat pas lang na het construeren van deze baseklasse vanuit subclasesse
            //  bindingcontext gezet wordt. Dit werkt echt binnen 1 project, is meer
            //  onderdeel van dit prob: https://github.com/dotnet/runtime/issues/36558
            onAppearing?.Invoke();
            base.OnAppearing();
        }

        protected Action GetAfterDataLoadAction(
           Func<bool> isNew,
           ICommand deleteCommand)
        {
            return () =>
            {
                // The nav bar is hidden for new items and shown for existing ones.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Shell.SetNavBarIsVisible(this, !isNew.Invoke());
                });

                if (!isNew.Invoke())
                {
                    // Adds the delete button only once, even when data is loaded repeatedly.
                    if (this.ToolbarItems.Count == 0)
                        this.ToolbarItems.Add(new GlyphToolbarItem(AppResources.Delete, "\uF1C0", deleteCommand));
                }
            };
        }
    }
}
