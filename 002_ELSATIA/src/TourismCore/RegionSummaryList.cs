using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.Mobile;

namespace TourismCore
{
	/// <summary>
	/// 地域一覧
	/// </summary>
	public class RegionSummaryList : ModelList<RegionSummary>
	{
		public RegionSummaryList(IEnumerable<RegionSummary> regions) : base(regions.ToList())
		{
		}

		/// <summary>
		/// идентификатор指定で地域を取得する
		/// </summary>
		/// <returns>地域情報</returns>
		/// <param name="id">идентификатор</param>
		public RegionSummary GetById(int id)
		{
			// SingleOrDefault returns null when no region has this id and throws if two regions
			// share it, so ids must be unique within the list.
			return models.SingleOrDefault(x => x.Id == id);
		}

		/// <summary>
		/// 地域名で順序付けする
		/// </summary>
		public void OrderByName()
		{
			OrderBy(x => x.Title);
		}
        /// <summary>
        /// 地域の表示順で順序付けする
        /// </summary>
        public void OrderByRegionOrder()
        {
            OrderBy(x => x.SortKey);
        }

		/// <summary>
		/// 拡張プロパティのキー順に並び替え
		/// </summary>
		/// <param name="keySelector">拡張プロパティのキー</param>
		/// <typeparam name="TKey">拡張プロパティの型</typeparam>
		public void OrderByExtension<TKey>(Func<RegionSummary, TKey> keySelector)
		{
			OrderBy(keySelector);
		}

		/// <summary>
		/// Regionを現在地からの距離で順位付けする
		/// </summary>
		public void OrderByDistance()
		{
			// Regions at the same distance, for example those without a known distance, keep a
			// stable order by list title.
			var ordered = models.OrderBy(x => x.DistanceFromUserForSort)
				.ThenBy(x => x.ListTitle);
			UpdateSingleGroup(ordered);
		}

		/// <summary>
		/// 地域の最新の現在地情報を更新する
		/// </summary>
		public void UpdateDistanceFromUser()
		{
			// Uses the locator's last user location, so call this before OrderByDistance or the
			// sort uses stale distances.
			MapableMath.UpdateDistanceFromUser(ToMapable(), Services.UserLocator.UserLocation);
		}

		/// <summary>
		/// Converts to mapable.
		/// </summary>
		/// <returns>The mapable list</returns>
		public IEnumerable<IMapable> ToMapable()
		{
			// Every RegionSummary in the list must implement IMapable, otherwise Cast throws while
			// the result is enumerated.
			return models.Cast<IMapable>();
		}
	}
}
