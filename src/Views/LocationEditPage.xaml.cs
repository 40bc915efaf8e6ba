/*
 * Builds the page from compiled XAML, gets its view model through the service helper, and passes
 * binding-context changes to a generic helper typed on that view model and Location.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.Models.User;
using Dradavex.MyBoardGameCollection.ViewModels;
using Dradavex.MyBoardGameCollection.Views.Base;

namespace Dradavex.MyBoardGameCollection.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LocationEditPage : EditContentPage
	{
		/// <summary>
		/// Gives the base page the layout named AdContent in the XAML.
		/// </summary>
		public override StackLayout AdLayout => AdContent;

		public LocationEditPage()
		{
			InitializeComponent();
			BindingContext = ServiceHelper.GetViewModel<LocationEditViewModel>();
		}

		protected override void OnBindingContextChanged()
		{
			this.OnBindingContextChanged<LocationEditViewModel, Location>();
		}
	}
}
