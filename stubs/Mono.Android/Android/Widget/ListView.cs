// Stand-in for the adapter views of Android.Widget in Mono.Android: a ListView holds one child per row, made by its adapter's GetView.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
	public interface IListAdapter : IJavaObject
	{
		int Count { get; }
		long GetItemId (int position);
		int GetItemViewType (int position);
		View GetView (int position, View convertView, ViewGroup parent);
		bool IsEnabled (int position);
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		internal event Action DataSetChanged;

		public abstract int Count { get; }
		public virtual int ViewTypeCount => 1;
		public abstract Java.Lang.Object GetItem (int position);
		public abstract long GetItemId (int position);
		public abstract View GetView (int position, View convertView, ViewGroup parent);
		public virtual int GetItemViewType (int position) => 0;
		public virtual bool AreAllItemsEnabled () => true;
		public virtual bool IsEnabled (int position) => true;
		public virtual void NotifyDataSetChanged () { DataSetChanged?.Invoke (); }
	}

	public abstract class AdapterView : ViewGroup
	{
		public AdapterView (Context context) : base (context) { }

		public event EventHandler<ItemClickEventArgs> ItemClick;
		public int FirstVisiblePosition { get; protected set; }

		public virtual bool PerformItemClick (View view, int position, long id)
		{
			if (ItemClick == null)
				return false;
			ItemClick (this, new ItemClickEventArgs (this, view, position, id));
			return true;
		}

		protected override void OnLayout (bool changed, int l, int t, int r, int b) { }

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs (AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; private set; }
			public View View { get; private set; }
			public int Position { get; private set; }
			public long Id { get; private set; }
		}
	}

	public abstract class AbsListView : AdapterView
	{
		public AbsListView (Context context) : base (context) { }
		public Color CacheColorHint { get; set; }

		public new class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
		}
	}

	public class ListView : AbsListView
	{
		IListAdapter adapter;
		readonly List<int> rowTypes = new List<int> ();

		public ListView (Context context) : base (context) { }

		public Drawable Divider { get; set; }
		public int DividerHeight { get; set; }

		public IListAdapter Adapter {
			get { return adapter; }
			set {
				if (adapter is BaseAdapter old)
					old.DataSetChanged -= Populate;
				adapter = value;
				if (adapter is BaseAdapter b)
					b.DataSetChanged += Populate;
				Populate ();
			}
		}

		/// <summary>
		/// SetSelectionFromTop ignores y and only records the position, while Android also offsets
		/// that row y pixels from the top.
		/// </summary>
		public virtual void SetSelectionFromTop (int position, int y) { FirstVisiblePosition = position; }

		// One child per row; a row's old view goes back to the adapter when its view type is unchanged.
		void Populate ()
		{
			// Android builds views only for visible rows and reuses any scrapped view of the same
			// type; here every row gets a child and reuse goes by position.
			var old = new List<View> ();
			for (int i = 0; i < ChildCount; i++)
				old.Add (GetChildAt (i));
			var oldTypes = new List<int> (rowTypes);
			RemoveAllViews ();
			rowTypes.Clear ();
			int count = adapter?.Count ?? 0;
			for (int i = 0; i < count; i++) {
				int type = adapter.GetItemViewType (i);
				var convert = i < old.Count && oldTypes [i] == type ? old [i] : null;
				rowTypes.Add (type);
				AddView (adapter.GetView (i, convert, this));
			}
			if (FirstVisiblePosition >= count)
				FirstVisiblePosition = 0;
		}

		// A tap on a row: enabled rows report an item click.
		public override bool PerformItemClick (View view, int position, long id)
			=> adapter != null && adapter.IsEnabled (position) && base.PerformItemClick (view, position, id);
	}
}
