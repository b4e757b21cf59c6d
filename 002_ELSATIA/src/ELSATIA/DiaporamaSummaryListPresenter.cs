/*
 * Lists trail summaries as slideshow entries under a menu header and opens a slideshow for the
 * tapped trail. InitializeWithView stores the view, hooks row selection, queries all trails and
 * sets the header title and icon from the menu. It then copies the list into the base ModelList
 * and reloads the view. Selecting a row needs an internet connection; without one an alert is
 * shown instead of navigating.
 */
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.DeviceAdapter;
using TourismCore;
using NorleVel.Core;

namespace ELSATIA
{
	//---------------------------------------------------------------------------------------
	public class DiaporamaSummaryListPresenter : ListPresenterBase<TrailSummary>
	{
		//---------------------------------------------------------------------------------------
		public DiaporamaSummaryListPresenter(MenuEx menu)
		{
			this.menu = menu;
		}

		//---------------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------------

		IOTQListViewWithHeader m_listView = null;
		TrailSummaryList m_list = null;
		MenuEx menu;

		//---------------------------------------------------------------------------------------
		public void InitializeWithView(IOTQListViewWithHeader view)
		{
			m_listView = view;
			m_listView.RowSelected += OnRowSelected;

			m_list = Services.ModelQuery.Place.GetTrailSummaries();

			m_listView.TitleLabel.Text = menu.Title;
			m_listView.SetIcon(MenuListPresenter.GetWhiteImageFullName(menu));
			m_listView.AdjustLayout();

			// Must come after m_list is set, since it copies that list into ModelList.
			LoadRootData();
		}

		public void LoadRootData()
		{
			ModelList = (ModelList<TrailSummary>)m_list;
			m_listView.ReloadData();
		}

		//---------------------------------------------------------------------------------------
		public override void UpdateCell(IListCell cell, int index)
		{
			TrailSummary trail = GetItemAt(index);
			// Embedded thumbnail data is used when present; otherwise the cell gets a file image
			// from GetImagePlaceHolderFile.
			if (trail.HasThumbnail)
			{
				cell.Image.SetDataImage(trail.Thumbnail);
			}
			else
			{
				cell.Image.SetFileImage(GetImagePlaceHolderFile(trail));
			}
			cell.Title.Text = trail.Title;
			cell.Distance.Text = string.Empty;
		}

		protected string GetImagePlaceHolderFile(TrailSummary entry)
		{
			return null;
		}

		//---------------------------------------------------------------------------------------
		protected TrailSummaryList Trails
		{
			// Cast with as, so a ModelList of another type reads as null.
			get { return ModelList as TrailSummaryList; }
			set { ModelList = value;  }
		}
		#region event


		void OnRowSelected(int index, IListCell cell)
		{
			if (Services.Network.IsInternetAvailable)
			{
				// The chosen trail is wrapped in a summary presenter, which queries the trail's
				// places at once. That presenter is then wrapped in a DiaporamaPresenter for
				// navigation.
				currentTrail = Trails.GetItemAt(index);
				
				var  diaporamaSummaryPresenter = new DiaporamaSummaryPresenter(currentTrail);

				var diaporamaPresentor = new DiaporamaPresenter(diaporamaSummaryPresenter);
				Services.ViewFlow.NavigateTo(diaporamaPresentor);
			}
			else
			{
				IAlertView alert = Services.Device.NewAlert();
				alert.Show(Services.GetText("MsgConnectionRequiredForSlideshow"));
			}
		}

		TrailSummary currentTrail;
		#endregion
	}
}
