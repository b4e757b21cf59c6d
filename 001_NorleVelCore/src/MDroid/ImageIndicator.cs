using System;
using Android.Graphics.Drawables;
using Android.Views.Animations;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Graphics;
using Android.Content;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{
	/// <summary>
	/// Row of images where each index can show a "selected" top image or an "unselected" bottom
	/// image; both sets are built up front and only visibility changes afterwards.
	/// </summary>
	public class ImageIndicator : LinearLayout, IImageIndicatorPicker
	{
		public int ItemCount = 00;
		public bool ShowUnselected = true;
		public bool HighlightOnlyOneImage = false;
		private bool rightToLeft = false;
		private bool selectable = false;

		private int m_selectedImage = 0;
		private int m_unselectedImage = 0;

		private int[] m_activeNumbers;
		private int m_margin = 0;

		public int ImageHeight = 10;
		public int ImageWidth = 10;

		private List<ImageView> m_bottomViews;
		private List<ImageView> m_topViews;


		public ImageIndicator(Context ctx):base(ctx)
		{
			this.Orientation = Android.Widget.Orientation.Horizontal;   
		}
			

		/// <summary>
		/// Rebuilds only when the count changes, so Margin, image size and image resources set
		/// after the first build take effect only on the next differing count.
		/// </summary>
		public void BuildLayout(int itemCount)
		{
			if (ItemCount != itemCount)
			{
				ItemCount = itemCount;
				m_bottomViews = new List<ImageView>();
				m_topViews = new List<ImageView>();

				this.RemoveAllViews();

				// Each index adds its bottom view, then its top view, so the row holds two
				// children per index with only one of the pair visible at a time.
				for (int i = 0; i< ItemCount; ++i)
				{
					var btmView = NewImageView(UnselectedImage, i);
					m_bottomViews.Add(btmView);
					if (ShowUnselected)
						btmView.Visibility = ViewStates.Visible;
					else
						btmView.Visibility = ViewStates.Gone;

					var topView = NewImageView(SelectedImage, i);
					m_topViews.Add(topView);
					topView.Visibility = ViewStates.Gone;
				}

			}
		}

		private ImageView NewImageView(int image, int pos)
		{
			var imageView = new ImageView(this.Context);
			imageView.SetImageResource(image);
			imageView.SetScaleType(ImageView.ScaleType.FitCenter);

			LayoutParams layoutParams = new LinearLayout.LayoutParams(ImageWidth.Dip(),ImageHeight.Dip());
			// The margin is split evenly between left and right, so two neighbouring images are
			// separated by the full margin.
			layoutParams.SetMargins(m_margin.Dip()/2 ,0, m_margin.Dip()/2, 0);

			// Position is captured per view; with RightToLeft a tap reports the mirrored index,
			// matching how ActiveIndexes maps indexes to views.
			imageView.Click += (sender, e) => HandleTouchDown(sender, RightToLeft ? ItemCount - pos - 1 : pos);

			imageView.LayoutParameters = layoutParams;

			this.AddView(imageView);

			return imageView;
		}

		/// <summary>
		/// Active list indexes
		/// </summary>
		public int[] ActiveIndexes
		{
			get { return m_activeNumbers; }
			set
			{   
				// Reference comparison only: the same array instance is ignored, but an equal new
				// array is applied again.
				if (m_activeNumbers == value)
					return;
				
				if (value.Length > 0)
				{  
					// Bounds allow a value equal to ItemCount; such a value matches no index in
					// the loop and is silently dropped from the stored result.
					if (value.Min() >= 0 && value.Max() <= ItemCount)
					{
						List<int> activeList = new List<int>();

						for (int i = 0; i < ItemCount; ++i)
						{
							int pos = i;
							// With RightToLeft, index 0 lights the last image; for 5 items, index
							// 1 maps to view 3.
							if (RightToLeft)
							{
								pos = ItemCount - i - 1;
							}

							if (value.Contains(i))
							{
								m_topViews[pos].Visibility = ViewStates.Visible;
							}
							else
							{
								m_topViews[pos].Visibility = ViewStates.Gone;
							}

							if (!value.Contains(i) && ShowUnselected)
							{
								m_bottomViews[pos].Visibility = ViewStates.Visible;
							}
							else
							{
								m_bottomViews[pos].Visibility = ViewStates.Gone;
							}

							if (value.Contains(i))
							{
								activeList.Add(i);
							}
						}

						m_activeNumbers = activeList.ToArray();

					}
					else
					{
						throw new Exception("Not in range value provided");
					}
				}
				else
				{
					// An empty array clears the selection and shows every unselected image, even
					// when ShowUnselected is false.
					List<int> activeList = new List<int>();

					for (int i = 0; i < ItemCount; ++i)
					{
						int pos = i;
						m_topViews[pos].Visibility = ViewStates.Gone;
						m_bottomViews[pos].Visibility = ViewStates.Visible;
					}

					m_activeNumbers = activeList.ToArray();
				}
			}
		}

		/// <summary>
		/// Active indexes
		/// </summary>
		public int ActiveIndex 
		{
			get
			{
				// Returns the highest active index in either direction, or
				// -1 before any selection; an empty selection gives 0, not -1.
				if (m_activeNumbers != null)
				{
					if (RightToLeft)
					{
						return m_activeNumbers.LastOrDefault();
					}
					else
					{
						return m_activeNumbers.LastOrDefault();
					}
				}
				return -1;
			}
			set
			{
				List<int> activeList = new List<int>();

				if (!HighlightOnlyOneImage)
				{   
					// Fills every index from 0 up to the value, as in a rating; setting 2
					// activates 0, 1 and 2. A negative value yields an empty selection.
					for (int i = 0; i <= value; i++)
					{
						activeList.Add(i);
					}
				}
				else
					activeList.Add(value);

				ActiveIndexes = activeList.ToArray();
			}
		}

		public int Margin
		{
			set
			{
				this.m_margin = value;
			}
		}

		/// <summary>
		/// Handle touch event for offer rate indicator. Touches for each image to change score. 
		/// To be able to change the score you must initialize the indicator with true value for selectable property
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="pos">Position.</param>
		private void HandleTouchDown(object sender, int pos)
		{
			// Taps are ignored unless Selectable is true.
			if (selectable)
			{
				this.ActiveIndex = pos;
			}
		}

		/// <summary>
		/// Rate indicator could be changed by tap on image if this property has true value
		/// </summary>
		/// <value><c>true</c> if selectable; otherwise, <c>false</c>.</value>
		public bool Selectable
		{
			get
			{
				return selectable;
			}
			set
			{
				selectable = value;
			}
		}

		/// <summary>
		/// Right to left property to indicate that indicator should fill from right to left
		/// </summary>
		/// <value><c>true</c> if right to left; otherwise, <c>false</c>.</value>
		public bool RightToLeft
		{
			get
			{
				return rightToLeft;
			}
			set
			{
				rightToLeft = value;
			}
		}

		/// <summary>
		/// Image selected image
		/// </summary>
		/// <value>The selected image.</value>
		public int SelectedImage
		{
			get
			{ 
				return m_selectedImage;
			}
			set 
			{ 
				m_selectedImage = value;
			}
		}

		/// <summary>
		/// The image unselected
		/// </summary>
		/// <value>The unselected image.</value>
		public int UnselectedImage
		{
			get 
			{
				return m_unselectedImage;
			}
			set 
			{ 
				m_unselectedImage = value;
			}
		}

		/// <summary>
		/// Gets the curent selected value
		/// </summary>
		/// <returns>The value.</returns>
		public int GetValue()
		{
			return this.ActiveIndex;
		}

		/// <summary>
		/// Gets the selected values
		/// </summary>
		/// <returns>The values.</returns>
		public int[] GetValues()
		{
			return this.ActiveIndexes;
		}
	}
}
