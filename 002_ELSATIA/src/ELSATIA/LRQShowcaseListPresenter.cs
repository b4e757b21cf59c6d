/*
 * Lists regions from the model query with their distance from the user, plus a sort selector
 * offering distance or name. InitializeWithView sets up row selection and sorting, subscribes to
 * location updates and asks for one location fix, then loads the regions and applies the current
 * sort. Location updates recompute distances until the list disappears, when the handler is
 * removed. Tapping a row opens a shop place summary flagged as LRQ, and row heights are cached per
 * id through ExpandableListHelper.
 */
using System;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.DeviceAdapter;
using TourismCore;
using System.Collections.Generic;

namespace ELSATIA
{
	/// <summary>
	/// Lists region summaries of type CustomRegionTypeEnum.LRQ (101), sorted by distance or by name.
	/// </summary>
	public class LRQShowcaseListPresenter :  ListPresenterBase<RegionSummary>
	{
		IListView m_listView;
		RegionSummaryList m_list;
		protected UIOption currentSortOption;
		private ExpandableListHelper expandableHelper;

		public LRQShowcaseListPresenter()
		{
			expandableHelper = new ExpandableListHelper();

		}

		public void InitializeWithView(IGenericListView view)
		{
			m_listView = view.List;
			m_listView.RowSelected += (index, cell) => OnRowSelected (index, cell);

			// Sets currentSortOption before LoadRootData, which sorts by it.
			InitializeSortOption(view.SortOptions);
			Services.UserLocator.RegisterHandler(UpdateDistance);
			Services.UserLocator.UpdateLocationOnce();

			m_list = Services.ModelQuery.Region.GetRegionSummariesByType(new int[] { (int)CustomRegionTypeEnum.LRQ });
			LoadRootData();
		}

		public void LoadRootData()
		{
			ModelList = m_list;
			// Distances are refreshed before sorting, so ordering by distance uses current values.
			this.Regions.UpdateDistanceFromUser();
			ApplyCurrentSort();
		}

		protected void ApplyCurrentSort()
		{
			ProcessSorting(currentSortOption);
			m_listView.ReloadData();
		}

		public override void OnListDisappears()
		{
			Services.UserLocator.UnRegisterHandler(UpdateDistance);
		}

		/// <summary>
		/// Only recomputes distances; the list is neither re-sorted nor reloaded here.
		/// </summary>
		void UpdateDistance(Coordinate userCoordinate)
		{
			if (Regions != null)
			{
				Regions.UpdateDistanceFromUser();
			}
		}

		public override void UpdateCell(IListCell cell, int index)
		{
			var regionSummary = GetItemAt(index);
			cell.Title.Text = regionSummary.Title;
			cell.Subtitle1.Text = regionSummary.Summary;
			// The Km flag passed to ConvertDistance is true only when the user's MetricUnit
			// preference is Km.
			cell.Distance.Text = StandardFormat.ConvertDistance(regionSummary.DistanceFromUser, (Services.UserPref.MetricUnit == MetricUnitEnum.Km), Services.GetText);

			if (regionSummary.HasThumbnail)
			{
				cell.Image.SetDataImage(regionSummary.Thumbnail);
			}
			else
			{
				cell.Image.SetFileImage ("Resource/Final/Listing/img-placeholder-shopping.png");
			}
		}

		public string GetTitleTextAtRow(int index)
		{
			var place = GetItemAt(index);
			return place.Title;
		}

		public string GetSummaryTextAtRow(int index)
		{
			var place = GetItemAt(index);
			return place.Summary;
		}

		protected RegionSummaryList Regions
		{
			get { return this.ModelList as RegionSummaryList; }
			set { this.ModelList = value; }
		}

		void OnRowSelected (int index, IListCell cell)
		{
			var placeSummary = GetItemAt(index);
			// The region summary's Id is passed on as the id of a Shop place.
			var newpresenter = new PlaceSummaryPresenter (PlaceTypeEnum.Shop, placeSummary.Id);

			newpresenter.IsLRQ = true;
			Services.ViewFlow.NavigateTo(newpresenter);
		}

		protected List<UIOption> GetSortOptions()
		{
			var list = new List<UIOption>() 
			{ 
				new UIOption() { Id = (int)SortOptionEnum.ByDistance, Text = Services.GetText("SortByDistance"), IsDefault = true},
				new UIOption() { Id = (int)SortOptionEnum.ByName, Text = Services.GetText("SortByName")} 
			};
			return list;
		}

		void InitializeSortOption(IOptionSelector selector)
		{
			var sortOptions = GetSortOptions();
			if (sortOptions != null && selector != null)
			{
				selector.Options = sortOptions;
				currentSortOption = selector.DefaultOption;
				selector.OptionSelected += OnSortOptionSelected;
			}
		}

		void OnSortOptionSelected(UIOption selected)
		{
			currentSortOption = selected;
			ProcessSorting(currentSortOption);
			m_listView.ReloadData();
		}

		/// <summary>
		/// Ids other than ByName and ByDistance leave the order unchanged.
		/// </summary>
		void ProcessSorting(UIOption selected)
		{
			currentSortOption = selected;
			if (selected.Id == (int)SortOptionEnum.ByName)
			{
				Regions.OrderByName();
			}
			else if (selected.Id == (int)SortOptionEnum.ByDistance)
			{
				Regions.OrderByDistance();
			}	
		}

		/// <summary>
		/// A height of -1 means nothing has been recorded yet. In that case the default row height
		/// for rowIndex is stored as the collapsed height and read back, so later calls reuse it
		/// without computing it again.
		/// </summary>
		public float GetHeightForItem(int id, int rowIndex, Func<int, float> CalculateDefaultRowHeight)
		{
			float height = expandableHelper.GetHeightForItem(id);
			if(height == -1){
				expandableHelper.SetHeightForItem(id, false, CalculateDefaultRowHeight(rowIndex));
				height = expandableHelper.GetHeightForItem(id);
			}
			return height;
		}
	}
}
