/*
 * Builds a StateListDrawable from top-to-bottom gradients for the pressed and enabled states. Set
 * the gradients after CornerRadius, then call ToStateListDrawable. States whose gradient was never
 * set are left out.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Util;

using NorleVel.Core.UIAdapter;

namespace NorleVel.Core.MDroid
{
    public class GradiantStateResourceMap
    {
        internal class Map
        {
            internal int[] State { get; set; }
            internal GradientDrawable Drawable { get; set; }
        }
        
        private List<Map> gradiantMap;
        
        public GradiantStateResourceMap ()
        {
            // StateListDrawable uses the first entry whose states match. If enabled came first, an
            // enabled button being pressed would show the enabled gradient.
            gradiantMap = new List<Map>();
            // Add must be done in this order
            gradiantMap.Add(new Map { State = StateResourceMap.PressedState, Drawable = null });
            gradiantMap.Add(new Map { State = StateResourceMap.EnabledState, Drawable = null});
        }
        
        /// <summary>
        /// Read when each gradient is created, so setting it after SetPressedGradiant or
        /// SetEnabledGradiant doesn't change those gradients.
        /// </summary>
        public int CornerRadius { get; set; }

        public void SetPressedGradiant (int topColor, int bottomColor)
        {
            SetGradiant(StateResourceMap.PressedState, topColor, bottomColor);
        }
        
        public void SetEnabledGradiant (int topColor, int bottomColor)
        {
            SetGradiant(StateResourceMap.EnabledState, topColor, bottomColor);
        }
        
        void SetGradiant(int[] states, int topColor, int bottomColor)
        {
            var gradiant = CreateGradiant(topColor, bottomColor);
            // The match uses array reference equality, so only the StateResourceMap static arrays
            // find an entry. An equal but separate array makes Single throw.
            gradiantMap.Single(x => x.State == states)
                .Drawable = gradiant;
        }
        
        public StateListDrawable ToStateListDrawable ()
        {
            var result = new StateListDrawable();

            foreach(var map in gradiantMap)
            {
                if(map.Drawable != null)
                    result.AddState(map.State, map.Drawable);
            }
            
            return result;
        }
        
        GradientDrawable CreateGradiant (int topColor, int bottomColor)
        {
            var gradiant = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new int[] { topColor, bottomColor });
            gradiant.SetCornerRadius(CornerRadius);
            return gradiant;
        }
    }
}
