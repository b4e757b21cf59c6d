/*
 * Shows a vertical stack of single-line italic labels, one per string in a list. Labels are
 * created on demand and kept for reuse: assigning a new list only grows the stack, then rewrites
 * the text of every existing label.
 */
using System;
using Android.Graphics;
using Android.Widget;
using Android.Content;
using System.Collections.Generic;
using Android.Views;

namespace ELSATIA.MDroid
{
    public class FilterLabel : LinearLayout
    {
        private List<TextView> Labels;
        public const int FontSize = 11;
        public int BottomRightOffset = 0;
        List<String> textList = new List<string>();

        public FilterLabel(Context ctx):base(ctx) {
            Orientation = Orientation.Vertical;
            Labels = new List<TextView> ();
        }

        public int ProjectedHeight {
            // Twelve units per line plus one extra line, so two strings give 12 * 3 = 36.
            get{ return 12 * (TextList.Count + 1);
            }
        }

        public List<String> TextList {
            get { return textList; }
            set {
                textList = value;
                // A null assignment is stored as an empty list, so the getter and ProjectedHeight
                // never see null.
                if (textList == null)
                    textList = new List<string> ();

                // Labels are never removed; with three labels and a one-item list, the first label
                // shows the item and the other two get null text.
                if (textList.Count > Labels.Count) {
                    do {
                        CreateLabel ();
                    } while(textList.Count>Labels.Count);
                }

                for (var i = 0; i < Labels.Count; i++) {
                    if(i<textList.Count)		
                        Labels [i].Text = textList [i];
                    else
                        Labels [i].Text = null;
                }
            }
        }

        void CreateUILayout() {
        }

        void CreateLabel ()
        {
            var lbl = new TextView (Context) { 
                LayoutParameters=new ViewGroup.LayoutParams (WindowManagerLayoutParams.MatchParent, WindowManagerLayoutParams.WrapContent),
            };

            ViewStyle.NewTextStyle (FontSize, ViewStyle.CustomColor.DarkGray, "fonts/ProximaNova-Light.otf", TypefaceStyle.Italic).ApplyTo (lbl);

            lbl.SetTextSize (Android.Util.ComplexUnitType.Dip, FontSize);
            lbl.SetSingleLine (true);
            // Disable padding at top and at bottom of each TextView
            lbl.SetIncludeFontPadding (false);
            AddView (lbl);
            Labels.Add (lbl);
        }
    }
}
