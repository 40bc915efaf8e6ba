/*
 * Acts as a tabbed root page that swaps each tab's icon between an active and an inactive glyph
 * and copies the selected page's view model title into its own title. OnCurrentPageChanged resets
 * the last selected tab, or every tab on the first change, then marks the new one active.
 * OnAppearing refreshes all icons and the title, and on its first run loads ads based on app
 * state.
 */
using System;
using Dradavex.MyBoardGameCollection.Interfaces;
using Dradavex.MyBoardGameCollection.Maui.Helpers;
using Dradavex.MyBoardGameCollection.ViewModels.Base;

namespace Dradavex.MyBoardGameCollection.Views;
#nullable disable
public partial class MainPage : TabbedPage
{
	/// <summary>
	/// Null until the first tab change, which is why that change resets every tab.
	/// </summary>
	Page _previousPage;
	/// <summary>
	/// Limits the ad loading in OnAppearing to the first appearance of this instance.
	/// </summary>
	bool _hasRun;
	public MainPage()
	{
		try
		{
			InitializeComponent();
		}
		catch(Exception ex)
		{
			Helper.LogDebug(ex);
			throw;
		}
	}
	#region Helpers
	ImageSource GetIconImageSource(string glyphName)
	{
		// Stays null on platforms other than iOS and WinUI.
		Color color = null;
		if (DeviceInfo.Platform == DevicePlatform.iOS)
		{
			color = Colors.White;
		}
		else if (DeviceInfo.Platform == DevicePlatform.WinUI)
		{
			color = Colors.White;
		}
        double size = 24d;
		if (DeviceInfo.Platform == DevicePlatform.WinUI)
		{
            size = 48d;
        }
		return Helper.GetFontImageSource(glyphName, color, size);
	}
	void SetPageIcon(Page page, bool isActive)
	{
		if (page is NavigationPage navPage)
		{
			// Copies the wrapped page's icon up, since the tab shows the NavigationPage's own
			// icon.
			SetPageIcon(navPage.CurrentPage, isActive);
			navPage.IconImageSource = navPage.CurrentPage.IconImageSource;
		}
		else if (page is BoardGameSearchPage searchPage)
		{
			searchPage.IconImageSource = GetIconImageSource(isActive ? "凌" : "稜");
		}
		else if (page is BoardGameListPage listPage)
		{
			listPage.IconImageSource = GetIconImageSource(isActive ? "﹎" : "﹏");
		}
		else if (page is PlaySessionListPage sessionPage)
		{
			sessionPage.IconImageSource = GetIconImageSource(isActive ? "\uF40C" : "\uF40D");
		}
		else if (page is ToolListPage toolPage)
		{
			toolPage.IconImageSource = GetIconImageSource(isActive ? "嶺" : "怜");
		}
		else if (page is MoreListPage morePage)
		{
			morePage.IconImageSource = GetIconImageSource(isActive ? "\uF7C2" : "ﭩ");
		}
	}
	void OnCurrentPageChanged(object sender, EventArgs e)
	{
		try
		{
			if (_previousPage == null)
			{
				foreach (Page page in Children)
				{
					SetPageIcon(page, false);
				}
			}
			else
			{
				SetPageIcon(_previousPage, false);
			}
			SetPageIcon(CurrentPage, true);
			NavigationPage navPage = CurrentPage as NavigationPage;
			// For a NavigationPage the view model comes from its top page.
			ViewModelBase vm = (navPage != null ? navPage.CurrentPage.BindingContext : CurrentPage.BindingContext) as ViewModelBase;
			if (vm is not null)
			{
				if (vm is ITitle title)
				{
					Title = title?.Title;
					// Replaced on each selection; the title is set on the main thread whatever
					// thread raises the update.
					title.OnTitleUpdated = (updatedTitle) =>
					{
						Device.BeginInvokeOnMainThread(() =>
						{
							Title = updatedTitle;
                        });

                    };
                }
				vm.OnNavigatedTo(null);
			}
			_previousPage = CurrentPage;
		}
		catch(Exception ex)
		{
            // Errors are logged and reported, not rethrown, so tab switching continues.
            Helper.LogDebug(ex);
            Helpers.AnalyticsHelper.SendCrash(ex);
        }
	}
    #endregion
    #region OverrideMethods
    protected override void OnAppearing()
    {
        base.OnAppearing();
		foreach(Page item in Children)
		{
            SetPageIcon(item, item == CurrentPage);
        }
		// Reads CurrentPage's own binding context, without unwrapping a NavigationPage.
		ViewModelBase vm = CurrentPage.BindingContext as ViewModelBase;
		if (vm is not null)
		{
			Title = (vm as ITitle)?.Title;
		}
		if (_hasRun == false)
		{
			_hasRun = true;
			if (Maui.App.Ads.ShowAds())
			{
				ServiceHelper.GetService<Interfaces.IAd>().LoadInterstitialAd();
			}
			if (Maui.App.HasBoughtPremium == false)
			{
				ServiceHelper.GetService<Interfaces.IAd>().LoadRewardAd();
			}

        }
    }
    #endregion
}
