/*
 * Imports a list of externally identified favorites into the local place and post favorite stores
 * and reports how many were added. Each place is looked up locally and filed under the menu whose
 * attribute ids match one of its attributes or that attribute's parent. An event is added when its
 * post exists locally and is otherwise queued. Queued ids are downloaded one at a time and checked
 * again locally. When the queue is empty, OnImportDone receives the count on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core;
using NorleVel.Core.Mobile;
using TourismCore;
using NorleVel.Core.UIAdapter;

namespace ELSATIA
{
    public class FavoriteManager
    {
        /// <summary>
        /// Number of favorites added by the current import. It is set from the net change in
        /// TotalFavorites after the loop, then raised by one for each event found after its
        /// download.
        /// </summary>
        private int importedCount = 0;
        /// <summary>
        /// Event ids that were not found locally, consumed front first by StartNextPendingQueries.
        /// </summary>
        private List<string> pendingExternalId = new List<string>();
        
        public FavoriteManager()
        {
            Place = FavoriteManagerQuery.NewFavoritePlaceQuery();
            Post = FavoriteManagerQuery.NewFavoritePostQuery();                
        }

        public FavoriteManagerQuery Place { get; private set; }
        public FavoriteManagerQuery Post { get; private set; }

        public Action<int> OnImportDone { get; set; }

        public void ImportPlaces(List<ImportedELSATIAFavorite> favorites)
        {
            var beforeCount = TotalFavorites;
            
            // Only menus tied to at least one attribute can receive a place.
            var possibleMenus = Services.ModelQuery.Common.GetAllMenus().ToEnumerable()
                .Where(x => x.AttributeIds.Count() > 0).ToList();

            foreach (var item in favorites)
            {
               
                if(item.Snippet == FavoriteELSATIASnippetEnum.Event)
                {
                    FlagPostAsFavorite(item.ExternalId, true);
                    Console.WriteLine("event " + item.ExternalId);
                    continue;
                }
                

                var place = TourismCore.Services.ModelQuery.Place.GetPlaceSummariesByExternalIds(
                    new string[] { item.ExternalId }).ToEnumerable().FirstOrDefault();
                if (place == null)
                    continue;

                
                foreach(var attribute in place.Attributes.ToEnumerable())
                {
                    // Attributes without a parent are skipped. For the rest, the attribute's own
                    // id is tried before its parent id.
                    if (attribute.ParentId.HasValue == false)
                        continue;

                    var foundMenu = possibleMenus
                        .Where(x => x.AttributeIds.Contains(attribute.Id)).FirstOrDefault();
                    
                    if(foundMenu != null)
                    {
						Place.AddToFavorite(place.Id, place.Title, (int)foundMenu.Type);
						continue;
                    }

                    foundMenu = possibleMenus
                        .Where(x => x.AttributeIds.Contains(attribute.ParentId.Value)).FirstOrDefault();
                    
                    if(foundMenu != null)
                    {
                        Place.AddToFavorite(place.Id, place.Title, (int)foundMenu.Type);
                        continue;
                    }
                }
            }
            // This is the net change, so it already includes events flagged during the loop. With
            // 5 favorites before and 8 after, the count is 3 before any downloads.
            importedCount = TotalFavorites - beforeCount;
			StartNextPendingQueries();
        }

        public int TotalFavorites
        {
            get { return (int)(Post.GetFavoritesCount() + Place.GetFavoritesCount()); }
        }

        private void FlagPostAsFavorite(string externalId, bool downloadIfMissing)
        {
            //verify if event exists locally
            var post = TourismCore.Services.ModelQuery.Post.GetPostsByExternalIds(new string[] { externalId }).ToEnumerable().FirstOrDefault();
            if (post != null)
            {
                Post.AddToFavorite(post.Id, post.Title, (int)MenuTypeEnum.Event);
                ++importedCount;
            }
            else if(downloadIfMissing)
            {
                pendingExternalId.Add(externalId);
            }
        }

        private void StartNextPendingQueries()
        {
            if (pendingExternalId.Count() > 0)
            {
                var webProxy = Services.NewPostWebProxy();
                var first = pendingExternalId[0];
                pendingExternalId.RemoveAt(0);
				// Both success and failure return to the main thread and move on to the next id,
				// so one failed download does not end the chain.
				webProxy.GetEventAsync(first, 
				    (t) => Services.Device.MainThread.Invoke(()=>OnEventDownloaded(webProxy, t)), 
				    (e) => Services.Device.MainThread.Invoke(StartNextPendingQueries));
            }
            else if(OnImportDone != null)
            {
                Services.Device.MainThread.Invoke(() => OnImportDone(importedCount));
            }
        }

        private void OnEventDownloaded(PostWebServiceProxy proxy, string externalId)
        {
            // Passing false means an event still missing after its download is not queued again,
            // which would otherwise repeat the download indefinitely.
            FlagPostAsFavorite(externalId, false);
            StartNextPendingQueries();
        }
    }
}
