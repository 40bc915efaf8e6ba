/*
 * Edits a Person: the constructor builds the XAML layout, then assigns a PersonEditViewModel, and
 * binding-context changes go to the base page's generic handler.
 */
namespace Dradavex.MyBoardGameCollection.Views;

using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Maui.Controls.Xaml;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels;
using Dradavex.MyBoardGameCollection.Views.Base;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PersonEditPage : EditContentPage
{
    /// <summary>
    /// Returns the AdContent element from the XAML, which exists only after InitializeComponent has
    /// run.
    /// </summary>
    public override StackLayout AdLayout => this.AdContent;

    public PersonEditPage() : base()
    {
        this.InitializeComponent();

        // This comes after InitializeComponent so the bindings attach to controls that already
        // exist.
        this.BindingContext = ServiceHelper.GetViewModel<PersonEditViewModel>();
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged<PersonEditViewModel, Person>();
    }
}
