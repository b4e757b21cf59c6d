/*
 * Plain data holders for one block of reviews: Comments pairs a CommentHeader of aggregate figures
 * and links with a list of single Comment entries, and none of these types does anything beyond
 * storing its properties.
 */
using System;
using System.Collections.Generic;

namespace TourismCore
{
    public class Comments
    {
        public Comments()
        {
            // Both members start out non-null, so a new Comments can be filled through
            // CommentList.Add and read through Header without null checks, though the public
            // setters can still replace either with null.
            Header = new CommentHeader();
            CommentList = new List<Comment>();
        }

        public CommentHeader Header { get; set; }

        public List<Comment> CommentList { get; set; }
    }

    public class CommentHeader
    {
        public int AverageRating { get; set; }

        public string RatingImageName { get; set; }

        public int TotalReviewsCount { get; set; }

        public string ProviderReviewListUrl { get; set; }

        public string ProviderWriteReviewUrl { get; set; }
    }

    public class Comment
    {
        public CommentProviderEnum Provider { get; set; }

        public int Id { get; set; }

        public string ProviderId { get; set; }

        public string Title { get; set; }

        public DateTime Date { get; set; }

        public string Summary { get; set; }

        public string Description { get; set; }

        public string Author { get; set; }

        public string AuthorEmail { get; set; }

        public string AuthorCity { get; set; }

        public int Rating { get; set; }

        public byte[] RatingImage { get; set; }

        public string RatingImageName { get; set; }
    }
}
