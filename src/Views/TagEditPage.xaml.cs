/*
 * Code-behind for a tag editor that keeps two color pickers in step with the view model's tag: any
 * view model property change copies the tag's text and background colors into the pickers, and
 * each picker change writes the chosen color back to the tag as a hex string.
 */
using Dradavex.MyBoardGameCollection.Extensions;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views;

public partial class TagEditPage : EditContentPage
{
    public override StackLayout AdLayout => AdContent;

    public TagEditViewModel ViewModel { get; private set; }

    public TagEditPage()
    {
        InitializeComponent();
        // Assigning the binding context here runs OnBindingContextChanged, which wires up the
        // picker sync.
        BindingContext = ServiceHelper.GetViewModel<TagEditViewModel>();
    }

    protected override void OnBindingContextChanged()
    {
        // Aufruf der Basismethode (für den generischen Editor)
        OnBindingContextChanged<TagEditViewModel, Tag>();

        if (BindingContext is TagEditViewModel vm)
        {
            vm.PropertyChanged += Vm_PropertyChanged;
            UpdateUI(vm);
            // Stored after the first refresh; Vm_PropertyChanged and both picker handlers read
            // this property rather than their sender.
            ViewModel = vm;
        }
    }

    private void UpdateUI(TagEditViewModel vm)
    {
        if (vm?.Item != null)
        {
            ForegroundPicker.PickedColor = vm.Item.TextColor;
            BackgroundPicker.PickedColor = vm.Item.Background;
        }
    }

    private void Vm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Every property change, whatever its name, refreshes both pickers.
        UpdateUI(ViewModel);
    }

    private void ForegroundPicker_PickedColorChanged(object sender, global::Maui.ColorPicker.PickedColorChangedEventArgs e)
    {
        if (ViewModel?.Item != null)
        {
            // Nothing is written while no tag is loaded.
            ViewModel.Item.TextColorAsHex = e.NewPickedColorValue.GetHexString();
        }
    }

    private void BackgroundPicker_PickedColorChanged(object sender, global::Maui.ColorPicker.PickedColorChangedEventArgs e)
    {
        if (ViewModel?.Item != null)
        {
            ViewModel.Item.BackgroundColorAsHex = e.NewPickedColorValue.GetHexString();
        }
    }
}
