/*
 * Strips HTML tags from a string, keeping only the tags whose names were passed to the
 * constructor. Clean runs one regex over the text, and ReplaceTagMatch decides each match in turn.
 * A tag with an event-like word is dropped, accepted tags are kept verbatim, br tags become
 * BreakLineReplacement, and the rest are removed. Text outside the matches is left as is.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace NorleVel.Core.Data
{
	public class HtmlCleaner
	{
        private IEnumerable<string> acceptedTags;

		public HtmlCleaner(params string[] acceptedTags)
		{
			this.acceptedTags = acceptedTags;
			this.BreakLineReplacement = string.Empty;
		}

		public string BreakLineReplacement { get; set; }

		public string Clean(string htmlString)
		{
			if (string.IsNullOrEmpty(htmlString))
			{
				return htmlString;
			}

            // Lazy match from a '<' to the nearest '>', across line breaks.
            var regexExpression = @"<(.|\n)*?>";
			var cleanHtmlValue = Regex.Replace(htmlString, regexExpression, ReplaceTagMatch);
			return cleanHtmlValue;
		}

		private string ReplaceTagMatch(Match match)
		{
			var currentTag = match.Captures[0].Value;

			// This runs before the accepted-tag check, so an allowed tag such as <a> is still
			// removed whole when any word in it begins with 'on'.
			if (TagContainsEvent(currentTag))
			{
				return string.Empty;
			}

			if (IsAcceptedTag(currentTag))
			{
				return currentTag;
			}

			if (AreTagEquals(currentTag, "br"))
			{
				return BreakLineReplacement;
			}
			
			return string.Empty;
		}

		private bool TagContainsEvent(string tag)
		{
			return Regex.IsMatch(tag, @"\b(on.*)", RegexOptions.IgnoreCase);
		}

		private bool IsAcceptedTag(string tag)
		{
            foreach (var tagName in acceptedTags)
			{
				if (AreTagEquals(tag, tagName))
				{
					return true;
				}
			}

			return false;
		}

		public static bool AreTagEquals(string tagExpression, string tagName)
		{
            var start = string.Format(@"^<{0}(\s|/|>)", tagName);
            // Matches closing tags; self-closing forms like <br/> are matched by the start pattern.
            var finish = string.Format(@"^</{0}>", tagName);
			var regularExpression = string.Format("{0}|{1}", start, finish);

			return Regex.IsMatch(tagExpression, regularExpression, RegexOptions.IgnoreCase);
		}
	}
}
