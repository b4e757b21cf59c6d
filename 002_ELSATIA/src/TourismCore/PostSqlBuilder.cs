/*
 * Builds the post queries on BaseSqlBuilder. Most selects start from SelectPostBase, which joins
 * each post to its localized row in the builder's language and keeps only posts whose
 * PublicationDate ticks are at or before now. SelectPostSummaries adds the thumbnail, and
 * SelectPostById adds the detail columns. Other methods pick ids for orphaned or expired posts,
 * post extensions, attribute pairs and schedule rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TourismCore
{
	public class PostSqlBuilder : BaseSqlBuilder
	{
		public PostSqlBuilder (int languageId, int regionId)
			: base (languageId, regionId)
		{ }

		public void SelectOrphanPost()
		{
			// Orphans are posts of type 1 that have no entry in postscheduleentry.
			this
				.Select ("P.PostId")
				.From ("Post P")
				.Where ("P.PostTypeId = 1")
				.Where ("P.PostId not in (select postId from postscheduleentry)");
		}

		public void SelectExpiredPost()
		{
			// Today's date is written as yyyy-MM-dd text, so posts that ended before today match
			// and posts ending today do not.
			this
				.Select ("P.PostId")
				.From ("Post P")
				.Where ("P.EndDate < '{0}'", DateTime.Today.ToString ("yyyy-MM-dd"));
		}

		public void SelectExpiredPostExtension(string inClausePost)
		{
			// The caller supplies the whole condition as text, and it becomes the where clause
			// unchanged.
			this
				.Select ("ExtensionId")
				.From ("PostExtension")
				.Where (inClausePost);
		}

		public void SelectPostExtensions (IEnumerable<int> postIds, bool onlySummaryExtension)
		{
			// EntityId carries the post id and AttributeId is always null, the same column shape
			// as the region version in RegionSqlBuilder.
			this
				.SelectExtensions (onlySummaryExtension)
				.Select ("PE.PostId as EntityId", "null as AttributeId")
				.Join ("PostExtension PE", "PE.ExtensionId = E.ExtensionId")
				.WhereIn ("PE.PostId", postIds);
		}

		public void SelectPostsByType (PostTypeEnum typeId)
		{
			this
				.SelectPostSummaries ()
				.Where ("P.PostTypeId = {0}", (int)typeId)
				.Where ("P.RegionId = {0} or P.RegionId is NULL", this.RegionId);
		}
        public void SelectPostsByDate(DateTime date)
        {
            // Schedule bounds are compared as tick counts, so a post is selected for a date when
            // its entry starts at or before it and ends at or after it.
            this
            .SelectPostSummaries()
            .Join("PostScheduleEntry PS", "PS.PostId = P.PostId")
            .Where("PS.StartDateTime <= {0}", date.Ticks)
            .Where("PS.EndDateTime >= {0}", date.Ticks);
        }

        public void SelectPostsByPlaceId(int placeId, PostTypeEnum typeId)
        {
            this
                .SelectPostSummaries()
                .Join("PostPlace PP", "PP.PostId = P.PostId")
                .Where("P.PostTypeId = {0}", (int)typeId)
                .Where("PP.PlaceId = {0}", placeId);
        }

		public void SelectPostById (int postId)
		{
			this
				.SelectPostBase ()
				.Select ("PL.Detail", "P.Image", "P.Phone", "P.TollFreePhone", "PL.Url", "PL.Note", "P.ExternalId")
				.Where ("P.PostId = {0}", postId);
		}

		public void SelectPostAttributes (IEnumerable<int> postIds)
		{
			// Both aliases sit in one select string, which returns PostId as Id1 and AttributeId
			// as Id2 for each link.
			this
				.Select ("PA.PostId as Id1, PA.AttributeId as Id2")
				.From ("PostAttribute PA")
				.WhereIn ("PA.PostId", postIds);
		}

		public void SelectPostByAttributes (params int[] attributeIds)
		{
			this
				.SelectPostSummaries ()
				.Join ("PostAttribute PA", "PA.PostId = P.PostId")
				.WhereIn ("PA.AttributeId", attributeIds.Select (x => { return x; }));
		}

		public void SelectPostSchedule (IEnumerable<int> postIds)
		{
			this
				.Select ("PS.PostId, PS.StartDateTime as StartTickCount, PS.EndDateTime as EndTickCount")
				.From ("PostScheduleEntry PS")
				.WhereIn ("PS.PostId", postIds);
		}

        public void SelectPostCountById(int id)
        {
            this
            .Select("Count(*) as Count")
            .From("Post")
            .Where("PostId = {0}", id);
        }

		PostSqlBuilder SelectPostSummaries ()
		{
			return
				(PostSqlBuilder)this
				.SelectPostBase ()
				.Select ("P.Thumbnail");
		}

		public void SelectPostSummariesByIds (params int[] ids)
		{
			this
				.SelectPostSummaries ()
				.WhereIn ("P.PostId", ids);
		}

		public void SelectPostSummariesByExternalIds (params string[] externalIds)
		{
			this
				.SelectPostSummaries ()
				.WhereIn ("P.ExternalId", externalIds);
		}

		PostSqlBuilder SelectPostBase ()
		{
			return
				(PostSqlBuilder)this
				.Select ("P.PostId as Id", "P.PostTypeId as InnerType", "PL.Title", "PL.Summary", 
					"P.ImageUrl", "P.[Order]")
				.Select("P.IsCanceled", "P.AttributeCSVList")
				.From ("Post P")
				.Join ("PostLocalize PL", "P.PostId = PL.PostId")
				.Where ("PL.LanguageId = {0}", this.LanguageId)
				.Where ("P.PublicationDate <= {0}", GetNowTicks());
		}
	}
}
