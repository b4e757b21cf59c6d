/*
 * A vertical list of cells made by subclasses through CreateCellAt, with 1dp separators between
 * them and a position-based background on each cell. CreateCells rebuilds everything, and each
 * cell click is reported through CellSelected with the cell's index in the internal list.
 */
using System;
using Android.Views.Animations;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Graphics;
using System.Collections.Generic;
using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{
	public abstract class RoundedList : LinearLayout
	{
		#region Events

		public event Action<int, IListCell> CellSelected;

		#endregion

		#region Constructors

		public RoundedList(Android.Content.Context ctx) : base(ctx)
		{
			this.Orientation = Android.Widget.Orientation.Vertical;
			this.SeparatorColor = global::Android.Graphics.Color.Black;
		}
			
		#endregion

		#region Public fields

		public Color SeparatorColor { get; set; }

		#endregion

		#region Public methods

		public void SetBorderResource(int resourceId, int borderWidth)
		{
			this.SetBackgroundResource(resourceId);
			this.SetPadding(borderWidth.Dip(), borderWidth.Dip(), borderWidth.Dip(), borderWidth.Dip());
		}
			
		/// <summary>
		/// Create cells.
		/// </summary>
		/// <param name="count">Count.</param>
		public void CreateCells(int count)
		{   
			this.RemoveAllViews();
			// The cell list mirrors only the cells, not the separators, so its indexes match those
			// given to CreateCellAt.
			cells.Clear();

			for (int i = 0; i < count; i++)
			{
				var cell = CreateCellAt(i);
				cell.Click += OnCellClick;
				cells.Add(cell);

				// A single cell is styled Alone. For three cells the children are Top, separator,
				// Middle, separator, Bottom. A count of zero leaves the list empty.
				if (count == 1)
				{
					cell.UpdateStyle(ChildType.Alone);
					this.AddView(cell);
					break;
				}
				if (i == 0)
				{
					cell.UpdateStyle(ChildType.Top);
					this.AddView(cell);
				}
				else 
				{	
					AddSeparator();
					if (i == count - 1)
					{
						cell.UpdateStyle(ChildType.Bottom);
					}
					else
					{
						cell.UpdateStyle(ChildType.Middle);
					}
					this.AddView(cell);
				}
			}
		}

		/// <summary>
		/// Get cells count.
		/// </summary>
		/// <value>The count of cells.</value>
		public int CellCount
		{
			get
			{
				return cells.Count;
			}
		}
		#endregion

		#region Private methods

		void OnCellClick(object sender, EventArgs e)
		{
			if (CellSelected != null)
			{
				var cell = sender as RoundedListCell;
				// IndexOf searches the cell list, so separators never shift the reported index.
				this.CellSelected(cells.IndexOf(cell), cell);
			}
		}
			
		/// <summary>
		/// Gets the cell at.
		/// </summary>
		/// <returns>The cell at.</returns>
		/// <param name="index">Index.</param>
		public RoundedListCell GetCellAt(int index)
		{
			if (index < 0 || index >= cells.Count)
			{
				// Out-of-range indexes return null instead of throwing.
				return null;
			}

			return cells[index];
		}

		void AddSeparator()
		{
			this.AddView(CreateSeparator());
		}
			
		/// <summary>
		/// Creates the separator.
		/// </summary>
		/// <returns>The separator.</returns>
		protected virtual View CreateSeparator()
		{
			var separator = new View(Context);
			separator.SetBackgroundColor(this.SeparatorColor);
			separator.LayoutParameters = new ViewGroup.LayoutParams(LayoutParams.MatchParent, 1.Dip());
			return separator;
		}
		#endregion
			
		#region Abstract methods

		protected abstract RoundedListCell CreateCellAt(int index);

		#endregion

		/// <summary>
		/// Tells each cell where it sits, which RoundedListCell uses to choose its background pair.
		/// </summary>
		public enum ChildType
		{
			Top = 1,
			Middle = 2,
			Bottom = 3,
			Alone = 4
		}

		#region Private fields

		private List<RoundedListCell> cells = new List<RoundedListCell>();

		#endregion
	}
}
