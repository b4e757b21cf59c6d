/*
 * Abstract list row that creates a fixed set of child views in its constructor. These are a
 * thumbnail, title, two subtitles, distance text, a state image and a disclosure image. It then
 * calls the subclass's InitializeLayout to arrange them. The IListCell properties expose those
 * views through the cell's DroidAdapterCollection as IImage and ILabel. A subclass-provided delete
 * button reports clicks through OnDeletedCallback, and SetDeleteLayout swaps it with the
 * disclosure image.
 */
using System;
using Android.Widget;
using Android.Content;
using Android.Views;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{
	public abstract class ListCellBase : RelativeLayout, IListCell
	{
		/// <summary>
		/// Never created here; a subclass assigns it in InitializeLayout. The null check in
		/// SetDeleteLayout covers cells without one.
		/// </summary>
		protected ImageButton deleteButton;

		protected abstract void InitializeLayout ();
		public ListCellBase (Context context) : base (context)
		{
			Adapters = new DroidAdapterCollection();
			Thumbnail = new ImageView(Context);
			TextTitle = new TextView (Context);
			TextSubTitle1 = new TextView (Context);
			TextSubTitle2 = new TextView (Context);
			TextDistance = new TextView (Context);
			ImageState1 = new ImageView (Context);
			DisclosureImage = new ImageView (Context);
			// Runs from the base constructor, before any derived constructor body. So
			// InitializeLayout can use the views created above, but not fields the subclass sets
			// in its own constructor.
			InitializeLayout ();

		}

		protected DroidAdapterCollection Adapters{get; private set;}
		public ImageView Thumbnail { get; set; }
		public ImageView ImageState1 { get; set; }
		public TextView TextTitle { get; set; }
		public TextView TextSubTitle1 { get; set; }
		public TextView TextSubTitle2 { get; set; }
		public TextView TextDistance { get; set; }
		public ImageView DisclosureImage { get; set; }

		public virtual string GetCellIdentifier ()
		{
			return string.Empty;
		}

		public Action<ListCellBase> OnDeletedCallback { get; set; }

		/// <summary>
		/// Meant as the delete button's click handler. It forwards this cell to OnDeletedCallback
		/// if one is set.
		/// </summary>
		protected void OnDeleteClick (object sender, EventArgs e)
		{
			if (OnDeletedCallback != null)
				OnDeletedCallback (this);
		}

		#region IListCell implementation

		/// <summary>
		/// The two views are shown in opposite states. In delete mode the delete button is visible
		/// and the disclosure image hidden; otherwise the reverse.
		/// </summary>
		public void SetDeleteLayout (bool isDeleteLayout)
		{
			if (deleteButton != null)
				deleteButton.Visibility = UIAdapterHelper.ToVisibleState (isDeleteLayout);
			if (DisclosureImage != null)
				DisclosureImage.Visibility = UIAdapterHelper.ToVisibleState (!isDeleteLayout);
		}

		public void SetBackgroundColor (string hexString)
		{
		}

		public virtual void AdjustLayout ()
		{
		}

		public int ModelId { get; set; }

		public IImage Image {
			get { return Adapters.GetImage (Thumbnail); }
		}

		public ILabel Title {
			get { return Adapters.GetLabel (TextTitle); }
		}

		public ILabel Subtitle1 {
			get { return Adapters.GetLabel (TextSubTitle1); }
		}

		public ILabel Subtitle2 {
			get { return Adapters.GetLabel (TextSubTitle2); }
		}

		public ILabel Distance {
			get { return Adapters.GetLabel (TextDistance); }
		}

		public IImage StateImage1 {
			get { return Adapters.GetImage (ImageState1); }
		}

		public IImage Disclosure {
			get { return Adapters.GetImage (DisclosureImage); }
		}

		#endregion


	}
}
