/*
 * Collects one resource id or colour per view state (pressed, selected, focused, enabled,
 * disabled) and converts the set entries into a StateListDrawable of drawables or colours, or into
 * a ColorStateList. Each property reads or writes one entry. Unset states are skipped by every
 * conversion. The entries are kept in a fixed priority order because Android picks the first
 * matching state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Util;

using NorleVel.Core.UIAdapter;
using NorleVel.Core.MDroid;

namespace NorleVel.Core.MDroid
{
    public class StateResourceMap
    {
        public static readonly int[] PressedState = { Android.Resource.Attribute.StatePressed };
        public static readonly int[] EnabledState = { Android.Resource.Attribute.StateEnabled };
        /// <summary>
        /// A negative attribute id matches when the state is absent, so this entry means "not
        /// enabled".
        /// </summary>
        public static readonly int[] DisabledState = { -Android.Resource.Attribute.StateEnabled };
        public static readonly int[] SelectedState = { Android.Resource.Attribute.StateSelected };
        public static readonly int[] FocusedState = { Android.Resource.Attribute.StateFocused };

        internal class Map
        {
            internal int[] State { get; set; }
            internal int? Resource { get; set; }
            internal bool IsSet { get { return Resource.HasValue; } }
        }
        
        private List<Map> stateMap;
        
        public StateResourceMap ()
        {
            stateMap = new List<Map>();
            // Add must be done in this order
            stateMap.Add(new Map { State = PressedState });
            stateMap.Add(new Map { State = SelectedState });
            stateMap.Add(new Map { State = FocusedState });
            stateMap.Add(new Map { State = EnabledState });
            stateMap.Add(new Map { State = DisabledState });
        }
        
        public StateListDrawable ToStateListDrawable ()
        {
            var result = new StateListDrawable();

            foreach(var map in stateMap)
            {
                if(map.IsSet)
                    result.AddState(map.State, Application.Context.Resources.GetDrawable(map.Resource.Value));
            }
            
            return result;
        }
        public StateListDrawable ToStateListDrawableColor ()
        {
            var result = new StateListDrawable();

            foreach(var map in stateMap)
            {
                if(map.IsSet)
                    result.AddState(map.State, new ColorDrawable(new Color(map.Resource.Value)));
            }
            
            return result;
        }
        
        public ColorStateList ToColorStateList()
        {
            // Both sequences use the same filter over the same ordered list, so the states and
            // colours stay paired index by index.
            var stateArrays = stateMap.Where(x => x.IsSet).Select(x => x.State);
            var stateColors = stateMap.Where(x => x.IsSet).Select(x => x.Resource.Value);
            
            return new ColorStateList(stateArrays.ToArray(), stateColors.ToArray());
        }

        public int Pressed
        {
            get { return Get(PressedState); }
            set { Set(PressedState, value); }
        }
        public int Enabled
        {
            get { return Get(EnabledState); }
            set { Set(EnabledState, value); }
        }
        public int EnabledOrDisabled
        {
            get { return Enabled; }
            // One value fills both entries, so the background is the same whether the view is
            // enabled or not.
            set { Enabled = value; Disabled = value; }
        }
        public int Disabled
        {
            get { return Get(DisabledState); }
            set { Set(DisabledState, value); }
        }
        public int Selected
        {
            get { return Get(SelectedState); }
            set { Set(SelectedState, value); }
        }
        public int Focused
        {
            get { return Get(FocusedState); }
            set { Set(FocusedState, value); }
        }
        
        void Set(int[] states, int resourceId)
        {
            stateMap.Single(x => x.State == states).Resource = resourceId;
        }
        
        /// <summary>
        /// Reading a state that was never set throws, because Resource.Value is taken from an empty
        /// nullable.
        /// </summary>
        int Get(int[] states)
        {
            return stateMap.Single(x => x.State == states).Resource.Value;
        }
    }
}
