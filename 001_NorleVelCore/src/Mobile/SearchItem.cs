/*
 * Scores a piece of text against search words. SetSearchText lowercases the text, strips accents
 * and splits it into words. UpdateScore then counts prefix and substring hits of each search word
 * in those words.
 */
using System;
using System.Collections.Generic;
using NorleVel.Core.Data;
using System.Linq;

namespace NorleVel.Core.Mobile
{
    public class SearchItem
    {
		/// <summary>
		/// Empty until SetSearchText runs, so an unset item always scores 0.
		/// </summary>
		IEnumerable<string> TextWords = new string[0];

        public SearchItem()
        {

        }


		public object ModelInstance { get; set; }


        public string Text { get; private set; }


        public int MatchScore { get; private set; }


        public void SetSearchText(string text)
        {
            Text = text;
            TextWords = PrepareTextForSearch(text);
        }


		/// <summary>
		/// Each search word adds 5 for each text word it starts and 1 for each it only contains.
		/// Example: "ca" against "cat scat" gives 5 + 1 = 6.
		/// </summary>
		public void UpdateScore(IEnumerable<string> searchWords)
		{
            MatchScore = 0;
            foreach (var searchWord in searchWords)
            {
                foreach (var keyword in TextWords)
                {
                    if (keyword.StartsWith(searchWord))
                    {
                        MatchScore += 5;
                    }
                    else if (keyword.Contains(searchWord))
                    {
                        MatchScore++;
                    }
                }
            }
	    }


		/// <summary>
		/// Only single spaces split words, and the empty pieces between repeated spaces are
		/// dropped.
		/// </summary>
		public static IEnumerable<string> PrepareTextForSearch(string text)
		{
			text = StringFormatter.RemoveAccent (text).ToLowerInvariant ();
			return text.Split (new char[]{ ' ' }).Where (x => x.Length > 0);
		}
    }
}
