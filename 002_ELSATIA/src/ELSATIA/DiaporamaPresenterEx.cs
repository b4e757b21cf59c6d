/*
 * Slideshow support for a trail. DiaporamaSummaryPresenter serves the trail's places as slides,
 * and DiaporamaPresenter binds any IDiaporamaSource to an IDiaporamaView. The view presenter wires
 * the close and flip buttons. On each slide change it asks the source to load that slide's text,
 * then copies Description, Credit and HasCoordinate into labels and button states. Images load
 * separately through LoadSlideAt, which fetches the place again and starts an image load into the
 * given image view.
 */
using TourismCore;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
	//---------------------------------------------------------------------------------------
	public class DiaporamaSummaryPresenter : IDiaporamaSource
	{
		TrailSummary summary = null;
		TrailPlaceSummaryList places = null;

		public DiaporamaSummaryPresenter(TrailSummary trailSummary)
		{
			summary = trailSummary;
			// The place list is fetched once here; SlidesCount and every index lookup read this
			// list, so the slides stay fixed after construction.
			places = Services.ModelQuery.Place.GetTrailPlaceSummaries(this.summary.Id);
			HasMap = true;
		}

		public PlaceEx CurrentPlace { get; private set; } // for sing and action on place

		public string Description { get; private set; }

		public string Credit { get; private set; }

		public bool HasCoordinate { get; private set; }

		public bool HasMap { get; private set; }

		public int StartAtIndex
		{
			get { return 0; }
		}

		public void LoadSlideTextAt(int index)
		{
			var entry = places.GetItemAt(index);

			// Sets CurrentPlace; Credit, Description and HasCoordinate reflect this place until
			// the next call.
			CurrentPlace = (PlaceEx) Services.ModelQuery.Place.GetPlaceById(entry.Id);

			Credit = CurrentPlace.PhotoCredit;
			Description = CurrentPlace.Title;
			HasCoordinate = !CurrentPlace.Coordinate.IsEmpty();
		}

		public bool HasSlide
		{
			get
			{
				return SlidesCount > 0;
			}
		}

		public void LoadSlideAt(int index, IImage imageView)
		{
			LoadSlideUrl(index, imageView);
		}

		public int SlidesCount
		{
			get { return places.Count; }
		}

		public void LoadSlideUrl(int index, IImage imageView)
		{
			var entry = places.GetItemAt(index);

			var place = (PlaceEx)Services.ModelQuery.Place.GetPlaceById(entry.Id);
			var target = new ImageTarget(imageView);
			var loader = Services.NewImageLoader((string)null, ResourceString.SlideshowFallback, target);
			loader.LoadImageFromURL(place.ImageUrl, true);
		}
	}


	//---------------------------------------------------------------------------------------
	public class DiaporamaPresenter
	{
		IDiaporamaSource source;
		IDiaporamaView view;

		public DiaporamaPresenter(IDiaporamaSource source)
		{
			this.source = source;
		}

		public IDiaporamaSource Source { get { return source; } }

		public void InitializeWithView(IDiaporamaView aView)
		{
			this.view = aView;

			view.CloseButton.Pressed += OnClosePressed;

			if (!Source.HasMap)
			{
				view.FlipToMapButton.Visible = false;
				view.FlipToSlideshowButton.Enabled = false;
			}
			view.FlipToMapButton.Pressed += OnFlipPressed;
			view.FlipToSlideshowButton.Pressed += OnFlipPressed;

			// Shows the starting slide right away, so the labels are filled before the user moves
			// to another slide.
			OnSlideChanged(Source.StartAtIndex);
		}

		void OnClosePressed(IButton obj)
		{
			// Unsubscribes before dismissing so the handler does not stay attached to the closed
			// view's button.
			view.CloseButton.Pressed -= OnClosePressed;
			Services.ViewFlow.DismissModal(true);
		}

		void OnFlipPressed(IButton obj)
		{
			if (view is IDiaporamaMapView)
			{
				(view as IDiaporamaMapView).ToggleMap();
			}
		}

		public void OnSlideChanged(int index)
		{
			// Labels are one-based and zero-padded: index 0 of 7 slides shows "01" and "|07",
			// while 120 slides shows "|120".
			view.CurrentSlideLabel.Text = (index + 1).ToString("00");
			view.SlideCountLabel.Text = "|" + source.SlidesCount.ToString("00");
			// Must run before the reads below, which take the values this call stores on the
			// source.
			Source.LoadSlideTextAt(index);
			view.DescriptionLabel.Text = source.Description;
			view.CreditLabel.Text = source.Credit;
			view.FlipToMapButton.Enabled = source.HasCoordinate;
			view.FlipToSlideshowButton.Enabled = true;
			view.UpdateLayout();
		}
	}
}
