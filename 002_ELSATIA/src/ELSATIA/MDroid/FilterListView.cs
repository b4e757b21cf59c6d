/*
 * White list without dividers in which every row is a FilterCell. The presenter receives this view
 * only after the constructor has set its look, and it then fills the rows.
 */
using NorleVel.Core.MDroid;
using Android.Content;
using Android.Graphics;

namespace ELSATIA.MDroid
{
    public class FilterListView : ListViewBase
    {
        public FilterListView (Context context, FilterListPresenter presenter) : base(context, presenter)
        {
            this.SetBackgroundColor (Color.White);
            DividerHeight = 0;

            presenter.InitializeWithView (this);
        }

        public override ListCellBase CreateCellView (int position)
        {
            return new FilterCell (Context);
        }
    }
}
