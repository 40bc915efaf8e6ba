using Microsoft.Maui.Controls;
using Mopups.Pages;
using Mopups.Services;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Maui.Navigation
{
    /// <summary>
    /// Navigation service that works with the standard content pages and popup pages
    /// Pages are routed to with the strings constants in the AppShell class
    /// </summary>
    public class INavigationService
    {
        /// ----------------------------------------------------------------
        /// <summary>
        /// Goes back one step in the navigation stack for the content page or the popup page
        /// 
        /// INavigationResult returned in the Task containing a success or failure
        /// </summary>
        /// <returns></returns>
        /// ----------------------------------------------------------------
        public async System.Threading.Tasks.Task<INavigationResult> GoBackAsync()
        {
            // An open popup takes precedence over the Shell page when going back, so the popup is
            // closed first.
            if (MopupService.Instance.PopupStack.Any(x => x is BasePopupPage))
            {
                // An empty parameter set is passed in so that the popup's view models still get
                // their navigated-from and navigated-to calls.
                await GoBackAsync(new INavigationParameters());
            }
            else
            {
                await Shell.Current.GoToAsync("..");
            }
            return new INavigationResult();
        }

        /// ----------------------------------------------------------------
        /// <summary>
        /// Goes back one step in the navigation stack for the content page or the popup page with a set INavigationParameters object.
        /// 
        /// INavigationResult returned in the Task containing a success or failure
        /// </summary>
        /// <param name="parameters">Parameters being passed</param>
        /// <returns></returns>
        /// ----------------------------------------------------------------
        public async System.Threading.Tasks.Task<INavigationResult> GoBackAsync(INavigationParameters parameters)
        {
            // A null parameter set is sent to the no-parameter overload, which goes back with an
            // empty set when a popup is open.
            if (parameters == null)
            {
                await GoBackAsync();
            }
            else if(MopupService.Instance.PopupStack.Any(x => x is BasePopupPage))
            {
                // Only the topmost BasePopupPage is told it is being left, and other popup types
                // on the stack are skipped.
                var popupVm = ((MopupService.Instance.PopupStack.LastOrDefault(x => x is BasePopupPage) as BasePopupPage)?.BindingContext as ViewModelBase);
                if(popupVm != null)
                {
                    popupVm.OnNavigatedFrom(parameters);
                }

                // The top of the stack is popped, and this can be a popup that is not a
                // BasePopupPage.
                await MopupService.Instance.PopAsync();

                // The stack is checked again after the pop, so the parameters reach whatever is
                // now in front, whether another popup or the Shell page beneath.
                if(MopupService.Instance.PopupStack.Any(x => x is BasePopupPage))
                {
                    var popupVmAfter = ((MopupService.Instance.PopupStack.LastOrDefault(x => x is BasePopupPage) as BasePopupPage)?.BindingContext as ViewModelBase);
                    if(popupVmAfter != null)
                    {
                        popupVmAfter.OnNavigatedTo(parameters);
                    }
                }
                else
                {
                    var vm = (Shell.Current.CurrentPage.BindingContext as ViewModelBase);
                    if(vm != null)
                    {
                        vm.OnNavigatedTo(parameters);
                    }
                }
            }
            else
            {
                // The view model is captured before navigating, because CurrentPage changes after
                // GoToAsync.
                var currentVm = (Shell.Current.CurrentPage.BindingContext as ViewModelBase);
                if(currentVm != null)
                {
                    currentVm.OnNavigatedFrom(parameters);
                }

#pragma warning disable CS8620
                // The dictionary is handed to Shell as query parameters as well as to
                // OnNavigatedTo afterwards.
                await Shell.Current.GoToAsync("..", parameters);
#pragma warning restore CS8620

                var newVm = (Shell.Current.CurrentPage.BindingContext as ViewModelBase);
                if(newVm != null)
                {
                    newVm.OnNavigatedTo(parameters);
                }
            }
            return new INavigationResult();
        }

        /// ----------------------------------------------------------------
        /// <summary>
        /// Navigates to a content page or popup page with the string specified in the AppShell class.
        /// </summary>
        /// <param name="navigationTarget">AppShell strings for address of the page</param>
        /// <returns>NavigationResult object with success or failure</returns>
        /// ----------------------------------------------------------------
        public async System.Threading.Tasks.Task<INavigationResult> NavigateAsync(string navigationTarget)
        {
            // Routes whose names end in "PopupPage" are treated as popups, so a popup route has to
            // follow this naming.
            if (navigationTarget.EndsWith("PopupPage"))
            {
                // If the route does not build a BasePopupPage, a null goes to PushAsync.
                var popupPage = (Routing.GetOrCreateContent(navigationTarget) as BasePopupPage);
                await MopupService.Instance.PushAsync(popupPage);
            }
            else
            {
                await Shell.Current.GoToAsync(navigationTarget);
            }
            return new INavigationResult();
        }

        /// ----------------------------------------------------------------
        /// <summary>
        /// Navigates to a content page or popup page with the string specified in the AppShell class
        /// Sends a INavigationParameters with the page navigating to
        /// </summary>
        /// <param name="navigationTarget">AppShell strings for address of the page</param>
        /// <param name="parameters">Parameters to pass as a INavigationParameters object</param>
        /// <returns>NavigationResult object with success or failure</returns>
        /// ----------------------------------------------------------------
        public async System.Threading.Tasks.Task<INavigationResult> NavigateAsync(string navigationTarget, INavigationParameters parameters)
        {
            if (parameters == null)
            {
                // A null parameter set is the same as navigating with no parameters.
                await NavigateAsync(navigationTarget);
            }
            else if (navigationTarget.EndsWith("PopupPage"))
            {
                var vm = Routing.GetOrCreateContent(navigationTarget);
                var popupPage = vm as BasePopupPage;
                // The parameters are set on the page before it is pushed, so they are in place
                // when the popup appears.
                popupPage!.NavigationParameters = parameters;
                
                // A popup of the same type that is already open is not pushed a second time, but
                // its NavigationParameters have still been replaced.
                if (!MopupService.Instance.PopupStack.Any(x => x.GetType() == popupPage.GetType()))
                {
                    await MopupService.Instance.PushAsync(popupPage);
                }
            }
            else
            {
                await Shell.Current.GoToAsync(navigationTarget, parameters);
            }
            return new INavigationResult();
        }
    }
}
