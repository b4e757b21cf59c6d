/*
 * List view contract that reloads data, fetches cells by IndexPath, scrolls to items, and raises
 * separate selection events for normal and search rows.
 */
using NorleVel.Core.Mobile;
using System;

namespace NorleVel.Core.UIAdapter
{
    public interface IListView
    {
        string Title { set; }

        IListCell GetCell(IndexPath indexPath);

        IListCell GetVisibleCell(Func<IListCell, bool> predicate);

        void ReloadData();

        void ShowItemAtIndexPath(IndexPath position);

        event Action<int, IListCell> RowSelected;

        event Action<int, IListCell> SearchRowSelected;

        void DismissView();
    }
}
