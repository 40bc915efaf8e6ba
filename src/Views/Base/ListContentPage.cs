/*
 * Base for list pages that places the add and refresh actions by platform: a floating action
 * button on Android, toolbar items elsewhere.
 */
using System;
using Dradavex.MyBoardGameCollection.Controls;
using Dradavex.MyBoardGameCollection.Resources.Strings;
using Dradavex.MyBoardGameCollection.ViewModels;
using Dradavex.MyBoardGameCollection.ViewModels.Base;
using Dradavex.MyBoardGameCollection.ViewModels.Base.Objects;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;

namespace Dradavex.MyBoardGameCollection.Views.Base
{
    public abstract class ListContentPage : BaseContentPage
    {
        protected abstract FloatingActionButtonView Fab
        {
            get;
        }

        /// <summary>
        /// Subclasses call this with their own types. It stops after base.OnAppearing when the
        /// binding context is not TViewModel, or when toolbar items already exist, so repeated
        /// appearances add no duplicates.
        /// </summary>
        protected void OnAppearing<TViewModel, TModel>()
          where TViewModel : ListViewModel<TModel>
          where TModel : ForListModel, new()
        {
            base.OnAppearing();

            if (this.BindingContext is not TViewModel vm)
                return;

            // iOS/Win has them in header bcs not enough space in footer
            if (this.ToolbarItems.Count > 0)
                return;

            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                this.Fab.IsVisible = true;
            }
            else
            {
                // Non-Android platforms other than iOS get both Refresh and Add; iOS gets only
                // Add.
                if (DeviceInfo.Platform != DevicePlatform.iOS)
                    this.ToolbarItems.Add(new GlyphToolbarItem(AppResources.Refresh?.ToUpperInvariant(), "\uF450", vm.RefreshCommand));
                this.ToolbarItems.Add(new GlyphToolbarItem(AppResources.Add?.ToUpperInvariant(), "\uF415", vm.AddCommand));

                Fab.IsVisible = false;
            }
        }
    }
}
