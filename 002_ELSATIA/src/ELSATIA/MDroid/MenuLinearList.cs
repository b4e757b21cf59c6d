/*
 * Shows the home menu as a linear list. Each index becomes a child cell when the presenter marks
 * it as a sub-category, and a large cell otherwise. A tapped row goes to the presenter as a
 * toggle. The presenter then calls back to show or hide the sub-rows after a row, by animating
 * their heights between 0 and the child-cell height. Hidden rows are set to Gone but stay in the
 * list, so showing them again reuses them by model id.
 */
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.MDroid;
using NorleVel.Core.DeviceAdapter;
using Android.Views.Animations;
using NorleVel.Core;
using NorleVel.Core.Mobile;


namespace ELSATIA.MDroid
{
	public class MenuLinearList : LinearList, IHomeListView
	{
		private MenuListPresenter m_presenter;
		private int animationDuration = 150;

		public MenuLinearList (Context ctx, MenuListPresenter presenter) : base(ctx, presenter)
		{
			m_presenter = presenter;
			CreateUIControls ();
			CellSelected += OnRowSelected;

		}

		private void OnRowSelected (int arg1, IListCell arg2)
		{
			m_presenter.OnRowSelectedOnlyToggle(arg1, arg2);
		}

		void CreateUIControls ()
		{
			ViewStyle.SetDefaultBackground (this);
			VerticalFadingEdgeEnabled = false;
		}

		public override void ReloadData ()
		{
			// Rebuilds one cell for every item the presenter reports.
			CreateCells (m_presenter.GetTotalItemCount ());
		}

		protected override ListCellBase CreateCellAt (int index) 
		{
			ListCellBase cell;
			
			if(m_presenter.EntryIsSubCategory(index))
				 cell = new MenuChildCell (Context);
			else {
                cell = new MenuLargeCell(Context);
				}
			
			return cell;
		}

		#region IHomeListView implementation

		public void AnimateToggleRowsAtIndex (int startingIndex, int elementCount)
		{
	
			// Walks the items just after the toggled row. For example, startingIndex 2 with
			// elementCount 3 visits indices 3, 4 and 5.
			for (int i = startingIndex + 1; i <= elementCount + startingIndex; i++) {
				
				TourismCore.Menu cellMenu = m_presenter.GetItemAt (i);
				// Matches on the menu item's Id so that rows hidden earlier are reused instead of
				// added twice.
				IListCell existingCell = cells.Where(x=>x.ModelId == cellMenu.Id).FirstOrDefault();

				ListCellBase cell;
				if (existingCell == null) 
				{
					cell = GetNewCell(i);
	
					// A new row starts at height 0 and is inserted at its item index, so the
					// animation grows it from nothing.
					cell.LayoutParameters = new Android.Widget.LinearLayout.LayoutParams (ScreenLayout.MATCH_PARENT, 0);
	
					innerList.AddView (cell, i);
					cell.Visibility = ViewStates.Visible;
						
				}
				else
				{
					cell = (ListCellBase) existingCell;
					cell.Visibility = ViewStates.Visible;
				}

			  	   
				// Every row grows to the fixed height of a child cell.
				var a = new DropDownAnimation (cell, MenuChildCell.DefaultHeight.Dip (), true);
				a.Duration = animationDuration;
				cell.StartAnimation (a);
		 
				 
			}
		
			m_presenter.RootPresenter.View.UpdateScrollViewContentSize(elementCount, true);

		}



		public void AnimateHideRowsAtIndex (int startingIndex, int elementCount)
		{
	
			for (int i = 1; i <= elementCount; i++) {
				// Relies on each row's child position in innerList matching its item index.
				var cell = innerList.GetChildAt (startingIndex + i);
				var a = new DropDownAnimation (cell, MenuChildCell.DefaultHeight.Dip (), false);
				a.Duration = animationDuration;
				// Rows become Gone only after they have shrunk. The change is posted to the main
				// thread through DroidMainThread.
				a.AnimationEnd += (object sender, Android.Views.Animations.Animation.AnimationEndEventArgs e) => DroidMainThread.SharedInstance.Invoke (()=>RemoveCellAfterAnimation(cell));
				cell.StartAnimation (a);
			}


		}

		private void RemoveCellAfterAnimation(View cell)
		{
			cell.Visibility = ViewStates.Gone;
		}

		public class DropDownAnimation : Animation
		{

			private int targetHeight;
			private View view;
			private bool down;

			public DropDownAnimation (View view, int targetHeight, bool down)
			{
				this.view = view;
				this.targetHeight = targetHeight;
				this.down = down;
			}

			/// <summary>
			/// Sets the view's height directly on each frame. For example, with a target of 120 px
			/// at interpolatedTime 0.25, a downward animation gives 30 px and an upward one gives
			/// 90 px.
			/// </summary>
			protected override void ApplyTransformation (float interpolatedTime, Android.Views.Animations.Transformation t)
			{

				var newHeight = 0;
				
				if (down)
				    newHeight = (int)(targetHeight * interpolatedTime);
					else
					newHeight = (int)(targetHeight * (1 - interpolatedTime));				
				    
					var p = view.LayoutParameters;
					p.Height = newHeight;
				    view.LayoutParameters = p;
				    view.RequestLayout();

			}

			/// <summary>
			/// Returning true tells the animation framework that the view's size changes while it
			/// runs.
			/// </summary>
			public override bool WillChangeBounds ()
			{
				return true;
			}
		}

		public void AnimateAccessoryView (int cellIndex, bool bringBackToOriginalRotation)
		{
			var cell = innerList.GetChildAt(cellIndex);
			// Only rows that implement IRotativeAccessoryView, such as MenuLargeCell, have an
			// arrow to turn; others and missing children are skipped.
			if (cell != null && cell is IRotativeAccessoryView) {
				var iCellRef = (IRotativeAccessoryView)(cell as IRotativeAccessoryView);
				iCellRef.RotateAccessoryView (bringBackToOriginalRotation);
			}

		}

		public void ScrollToTopList ()
		{
			ScrollTo (0, 0);
		}

		#endregion



		
	}
}
