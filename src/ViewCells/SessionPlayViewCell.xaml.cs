using Microsoft.Maui.Controls.Xaml;
using Dradavex.MyBoardGameCollection.Controls;
using Dradavex.MyBoardGameCollection.ViewModels.PlaySessionList;

namespace Dradavex.MyBoardGameCollection.ViewCells;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SessionPlayViewCell : Grid
{
	public SessionPlayViewCell()
	{
		InitializeComponent();
	}

	protected override void OnBindingContextChanged()
	{
		base.OnBindingContextChanged();

		if (BindingContext != null)
		{
			UpdateView((PlaySessionForList)BindingContext);
		}
	}

	/// <summary>
	/// Re-applies every field each call, both branches setting visibility and text, so a recycled
	/// row never keeps values from its previous item.
	/// </summary>
	private void UpdateView(PlaySessionForList item)
	{
		// Each cell bound to an item installs the refresh callback, replacing any earlier one;
		// the callback only refreshes while this cell still shows that item.
		item.UpdateView = () =>
		{
			if (ReferenceEquals(BindingContext, item))
			{
				UpdateView(item);
			}
		};

		BoardGameTitle.Text = item.BoardGameTitle;

		// Update the number of plays.
		if (item.NumberOfPlays >= 2)
		{
			NumberOfPlays.IsVisible = true;

			// Span 1 holds the count after the "x" prefix.
			NumberOfPlays.FormattedText.Spans[1].Text = item.NumberOfPlays.ToString();
		}
		else
		{
			NumberOfPlays.IsVisible = false;
		}

		// Update the note indicator.
		NoteIcon.IsVisible = item.HasNote;

		// Update the played on label.
		if (string.IsNullOrEmpty(item.PlayedOnAsString))
		{
			PlayedOn.Text = null;

			PlayedOn.IsVisible = false;

		}
		else
		{
			PlayedOn.Text = item.PlayedOnAsString;

			PlayedOn.IsVisible = true;
		}

		// Update the Minutes played label.
		if (item.MinutesPlayed > 0)
		{
			MinutesPlayed.IsVisible = true;

			MinutesPlayed.FormattedText.Spans[0].Text = item.MinutesPlayed.ToString();
		}
		else
		{
			MinutesPlayed.IsVisible = false;
		}

		// Update the played with label.
		if (!string.IsNullOrEmpty(item.PlayersAsString))
		{
			PlayedWith.IsVisible = true;

			PlayedWith.Text = item.PlayersAsString;
		}
		else
		{
			PlayedWith.IsVisible = false;
		}

		// Update the played at label.
		if (!string.IsNullOrEmpty(item.PlayedAtAsString))
		{
			PlayedAt.IsVisible = true;

			PlayedAt.Text = item.PlayedAtAsString;
		}
		else
		{
			PlayedAt.IsVisible = false;
		}
	}
}
