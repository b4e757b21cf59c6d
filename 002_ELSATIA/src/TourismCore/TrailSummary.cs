/*
 * Defines trail models and their list wrappers: a summary and a fuller detail record for a trail,
 * places tied to a trail by TrailId, and ModelList subclasses that order them by SortKey. Trail
 * places override ListTitle to put the station in front of the title, and a place list can be
 * re-wrapped as a PlaceSummaryList.
 */
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.Mobile;

namespace TourismCore
{
	/// <summary>
	/// 観光ルートの概要情報
	/// </summary>
	public class TrailSummary
	{
		public int Id { get; set; }
		public byte[] Thumbnail { get; set; }
		public string Title { get; set; }
		public string Summary { get; set; }
        public int SortKey { get; set; }

		/// <summary>
		/// 観光ルートにサムネイルがあるかを示す
		/// </summary>
		/// <value><c>true</c> サムネイル有り, <c>false</c> サムネイルがnullであるか長さが0</value>
		public bool HasThumbnail { get { return (Thumbnail != null) && (Thumbnail.Length > 0); } }
	}

	/// <summary>
	/// The constructor copies the input with ToList, so later changes to the source sequence do not
	/// affect the list.
	/// </summary>
	public class TrailSummaryList : ModelList<TrailSummary>
	{
		public TrailSummaryList(IEnumerable<TrailSummary> trails) : base(trails.ToList())
		{
		}

		/// <summary>
		/// 観光ルート表示順で順序付けする
		/// </summary>
		public void OrderByTrailOrder()
		{
			OrderBy(x => x.SortKey);
		}
	}

    /// <summary>
    /// Adds the full image and detail text; HasThumbnail still looks only at Thumbnail.
    /// </summary>
    public class Trail : TrailSummary
    {
        public byte[] Image { get; set; }
        public string Detail { get; set; }
    }

    /// <summary>
    /// 概要的正在地情報
    /// </summary>
    public class TrailPlaceSummary : PlaceSummary
    {
        public int TrailId { get; set; }
        public int SortKey { get; set; }
        /// <summary>
        /// Used as the prefix in ListTitle: Station "North Gate" and Title "Old Bridge" give "North
        /// Gate - Old Bridge", and a null Station gives " - Old Bridge".
        /// </summary>
        public string Station { get; set; }

        /// <summary>
        /// PlaceSummaryListで使用する見出し
        /// </summary>
        /// <value>見出し</value>
        public override string ListTitle { get { return string.Format("{0} - {1}", Station, Title ); } }
    }

    /// <summary>
    /// Representes TrailPlaceSummaries
    /// </summary>
    public class TrailPlaceSummaryList : ModelList<TrailPlaceSummary>
    {
        public TrailPlaceSummaryList(IEnumerable<TrailPlaceSummary> trailPlaces) : base(trailPlaces.ToList())
        {
        }
        /// <summary>
        /// 地域内表示順位で順序付けする
        /// </summary>
        public void OrderByPlaceOrder()
        {
            OrderBy(x => x.SortKey);
        }

        /// <summary>
        /// PlaceSummaryListに変換
        /// </summary>
        /// <returns>変換したリスト</returns>
        public PlaceSummaryList ToPlaceSummaryList()
        {
            // The cast keeps the same objects, so the ListTitle override still applies inside the
            // PlaceSummaryList.
            var places = new PlaceSummaryList(models.Cast<PlaceSummary>());
            return places;
        }
    }

    /// <summary>
    /// 概要的正在地情報
    /// </summary>
    public class TrailPlace : Place
    {
        /// <summary>
        /// Used in ListTitle in the same way as for TrailPlaceSummary.
        /// </summary>
        public string Station { get; set; }

        /// <summary>
        /// PlaceSummaryListで使用する見出し
        /// </summary>
        /// <value>見出し</value>
        public override string ListTitle { get { return string.Format("{0} - {1}", Station, Title ); } }
    }
}
