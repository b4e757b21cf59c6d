/*
 * Stacks a description and titled sections vertically, with one styled text view per paragraph,
 * title and item. SetContent stores the text, titles and contents, then builds the views. Section
 * contents are matched to titles by position, and each content entry may be a single string or a
 * list of strings. Calling SetContent again appends new views without removing the earlier ones.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Android.Views;

using NorleVel.Core.MDroid;

namespace ELSATIA.MDroid
{
	public class DescriptionBlock: LinearLayout
	{
		public DescriptionBlock (Context ctx) : base (ctx)
		{
			Orientation = Android.Widget.Orientation.Vertical;
		}

		string m_description;
		List<string> m_titles;
		List<object> m_contents;
		NorleVel.Core.MDroid.TextStyle titleStyle;
		NorleVel.Core.MDroid.TextStyle textStyle;

		public void SetContent (string description, List<string> sectionsTitles, List<object> sectionsContent)
		{
			m_description = description;
			m_titles = sectionsTitles;
			m_contents = sectionsContent;
			CreateUIControls ();
		}

		void CreateUIControls ()
		{
			titleStyle = ViewStyle.NewTextStyle (16, ViewStyle.CustomColor.DarkGray, "fonts/ProximaNova-Bold.otf", TypefaceStyle.Normal);
			textStyle = ViewStyle.NewTextStyle (14, ViewStyle.CustomColor.DarkGray, "fonts/ProximaNova-Light.otf", TypefaceStyle.Normal);

			// A null or empty description adds no main paragraph, but the sections still render.
			if (!string.IsNullOrEmpty (m_description)) {
				AddMainText (m_description);
			}

			// Sections render only when both lists are given. The count variable pairs the title
			// at index i with the content at index i.
			if (m_titles != null && m_contents != null) {
				int count = 0;
				foreach (var title in m_titles) {
					AddSectionTitle (title);
					AddBulletList (m_contents [count]);
					count++;
				}
			}
		}

		void AddMainText (string text)
		{
			var newView = newTextView (textStyle);
			newView.SetPadding (0, 0, 0, 7.Dip ());
			newView.Text = text;
			AddView (newView);
		}

		void AddSectionTitle (string title)
		{
			// An empty title adds no view, but its content at the same index is still rendered.
			if (!string.IsNullOrEmpty (title)) {
				var newView = newTextView (titleStyle);
				newView.SetPadding (0, 10.Dip (), 0, 0);
				newView.Text = title;
				AddView (newView);
			}
		}

		void AddBulletList (object bulletList)
		{
			List<string> list = null;

			// Any entry that is neither a string nor a List<string>, including null, leaves list
			// null, so nothing is added for it.
			if (bulletList is string) {
				list = new List<string> (){ (string)bulletList };
			} else if (bulletList is List<string>) {
				list = (List<string>)bulletList;
			}

			if (list != null) {
				foreach (var it in list) {
					LinearLayout container = this;
					// A single item goes straight into this block without a bullet. With two or
					// more items, each sits in its own horizontal row after a "• " view.
					if (list.Count > 1) {	// add bullet before each element
						container = new LinearLayout (Context);
						container.Orientation = Android.Widget.Orientation.Horizontal;

						var bullet = newTextView (textStyle);
						bullet.Text = "• ";

						AddView (container);
						container.AddView (bullet);
					}

					var newView = newTextView (textStyle);
					newView.Text = it;
					container.AddView(newView);
				}
			}
		}

		float lineSpacingExtra = 5;

		TextView newTextView (NorleVel.Core.MDroid.TextStyle textStyle)
		{
			var text = new TextView (Context);
			text.SetLineSpacing (lineSpacingExtra, 1);
			textStyle.ApplyTo (text);
			return text;
		}
	}
}
