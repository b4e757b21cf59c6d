/*
 * Holds one event post, loaded by id as PostEx, and an optional region. Both ids go into a
 * RestoreState so the screen can be rebuilt through RestoreFromState. A map presenter is made on
 * first use and fed by GetPlaces, which keeps only the post's anonymous places. The parameterless
 * constructor leaves post and RestoreState null until RestoreFromState or the Post setter fills
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using TourismCore;

namespace ELSATIA
{
    public class EventDetailPresenter : IStateRestorable
    {
        private PostEx m_post;
        private RegionEx m_region;
        private ELSATIAPlaceMapPresenter innerMapPresenter;

        public EventDetailPresenter(int postId)
        {
            Initialize(postId);
        }

        public EventDetailPresenter(int postId, Region region)
        {
            // Set before Initialize, which saves RegionIdKey only when m_region is non-null; a
            // region that is not a RegionEx casts to null and no region id is kept.
            m_region = region as RegionEx;
            Initialize(postId);
        }

        public EventDetailPresenter()
        {
        }

        public ELSATIAPlaceMapPresenter MapPresenter
        {
            get
            {
                if(innerMapPresenter == null)
                {
                    // Made on first read; later reads return the same instance, with place
                    // selection routed to OnPlaceSelected and the disclosure hidden.
                    innerMapPresenter = new ELSATIAPlaceMapPresenter(GetPlaces);
                    innerMapPresenter.DisplayDisclosure = false;
                    innerMapPresenter.DisplayDetailView = OnPlaceSelected;
                }
                return innerMapPresenter;
            }
        }

        public static readonly string PostIdKey = "PostIdKey";
        public static readonly string RegionIdKey = "RegionIdKey";

        void Initialize(int id)
        {
			m_post = Services.ModelQuery.Post.GetPostById(id) as PostEx;

            // Each call puts a new RestoreState in place that holds the post id and, when a region
            // is known, the region id.
            RestoreState = new RestoreState();
            RestoreState.SetState(PostIdKey, id);
            if (m_region != null)
            {
                RestoreState.SetState(RegionIdKey, m_region.Id);   
            }
        }

        public void InitializeWithView(IPostDetailView view)
        {
            
        }

        public int PlacesCount
        {
            // Reads PostEx.AnonymousPlaces, which loads and caches the places on first use, so
            // m_post must be set first.
            get { return m_post.AnonymousPlaces.Count; }
        }

        public IEnumerable<IMapable> GetPlaces()
        {
            if (m_post.AnonymousPlaces != null)
            {
                // Wraps the post's places of anonymous type in a PlaceSummaryListEx and turns them
                // into map items.
                var list = new PlaceSummaryListEx(m_post.Places.ToEnumerable().Where(x => x.Type == PlaceTypeEnum.Anonymous).ToList());
                return list.ToMapable();
            }
            return null;
        }

        void OnPlaceSelected(int id)
        {
        }

        public PostEx Post
        {
            get { return m_post; }
            set { m_post = value; }
        }
        public RegionEx Region
        {
            get { return m_region; }
            set { m_region = value; }
        }

        public void RestoreFromState(RestoreState state)
        {

            // The region is read back first so that Initialize, which checks m_region, saves the
            // region id again in the new state.
            var regionId = state.ReadInt(RegionIdKey);
            m_region = Services.ModelQuery.Region.GetRegionById(regionId) as RegionEx;
            Initialize(state.ReadInt(PostIdKey));
        }

        public RestoreState RestoreState { get; private set; }
        public List<string> RestoreKeys
        {
            get
            {
                return new List<string>
                {
                    PostIdKey,
                    RegionIdKey
                };
            }
        }
    }
}
