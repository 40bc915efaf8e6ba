/*
 * MAUI page code-behind typed to ToolListViewModel through its generic base page, which it gives a
 * layout for ads.
 */
using Microsoft.Maui.Controls;
using Dradavex.MyBoardGameCollection.Maui.Views.Base;
using Dradavex.MyBoardGameCollection.ViewModels;

namespace Dradavex.MyBoardGameCollection.Views
{
    public partial class ToolListPage : MbgcContentPage<ToolListViewModel>
    {
        /// <summary>
        /// Hands the base page the AdContent layout.
        /// </summary>
        public override StackLayout AdLayout => AdContent;

        public ToolListPage()
        {            
            // Builds the XAML-defined content; AdLayout only has a layout to return after this
            // runs.
            InitializeComponent();            
        }
    }
}
