/*
 * A base callout view for a map annotation. Subclasses build its child views in InitializeLayout,
 * and the setters here then fill those views with a title, subtitle, thumbnail and optional
 * disclosure button. The title takes two lines when there is no subtitle. Images load through a
 * per-view DroidAdapterCollection, and disclosure taps surface as DisclosureClick.
 */
using System;
using Android.Content;
using Android.Views.Animations;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.Mobile;

namespace NorleVel.Core.MDroid
{
	public abstract class MapAnnotationCalloutView : RelativeLayout, IMapAnnotationView
	{
		protected DroidAdapterCollection Adapters { get; private set; }
		protected abstract void InitializeLayout (Context context);
		public abstract void UpdateLayout ();
		
		public event Action DisclosureClick;
		
		public MapAnnotationCalloutView (Context context, int bottomOffset) : base (context)
		{
			Adapters = new DroidAdapterCollection ();
			
			// InitializeLayout must assign Disclosure and the other views before the next lines
			// use them. It runs from this base constructor, before any subclass constructor body.
			InitializeLayout (context);
			
			Disclosure.Click += HandleDisclosureClick;
			Disclosure.Visibility = ViewStates.Gone;
			
			UpdateLayout ();
		}
		
		protected RelativeLayout BackgroundLayout { get; set; }
		protected RelativeLayout BaseLayout { get; set; }
		protected ImageView BackgroundImage { get; set; }
		protected ImageView Thumbnail { get; set; }
		protected ImageButton Disclosure { get; set; }
		protected TextView SubtitleView { get; set; }
		protected TextView TitleView { get; set; }
		
		void HandleDisclosureClick (object sender, EventArgs e)
		{
			if (DisclosureClick == null)
				return;
			DisclosureClick ();
		}

		#region IMapAnnotationView implementation

		/// <summary>
		/// x becomes the top padding and y the bottom padding. Left and right stay 0.
		/// </summary>
		public virtual void SetOffset (int x, int y)
		{
			SetPadding (0, x, 0, y);
		}
		#endregion
		#region IMapable implementation
		
		public IMapable CurrentMapable { get; set; }

		
		public int GetId ()
		{
			// With no mapable attached, -1 stands in for an id.
			if (CurrentMapable == null)
				return -1;
			return CurrentMapable.Id;
		}
		#endregion
		/// <summary>
		/// A blank subtitle lets the title use two lines. Otherwise the title is kept to a single
		/// line.
		/// </summary>
		private void UpdateTitleLines()
		{
			if (string.IsNullOrWhiteSpace(SubtitleView.Text))
			{
				TitleView.SetSingleLine(false);
				TitleView.SetLines (2);
			}else{
				TitleView.SetSingleLine(true);
				TitleView.SetLines (1);
			}
		}

		public void SetTitle (string title)
		{
			TitleView.Text = title;
			UpdateTitleLines ();
		}

		public void SetSubtitle (string subTitle)
		{
			SubtitleView.Visibility = string.IsNullOrWhiteSpace (subTitle) ? ViewStates.Gone : ViewStates.Visible;
			SubtitleView.Text = subTitle;
			UpdateTitleLines ();
		}

		public void SetImage (byte[] imageData)
		{
			Adapters.GetImage (Thumbnail).SetDataImage (imageData);
		}
		
		public void SetImage (string imageName)
		{
			Adapters.GetImage (Thumbnail).SetFileImage (imageName);
		}

		public void SetDisclosureButtonImage (string imageName)
		{
			Adapters.GetImage (Disclosure).SetFileImage (imageName);
			// A null or blank image name hides the button, so DisclosureClick cannot be raised.
			Disclosure.Visibility = string.IsNullOrWhiteSpace (imageName) ? ViewStates.Gone : ViewStates.Visible;
		}

		public void SetPinColor (MapAnnotationPinColorEnum color)
		{
		}

		public IImage GetImage ()
		{
			return Adapters.GetImage (Thumbnail);
		}
	}    
}
