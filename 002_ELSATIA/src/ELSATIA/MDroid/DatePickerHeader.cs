/*
 * Shows a 40 dp bar with a date button between two arrow buttons, letting the user step one day
 * back or forward or pick a date from a popup. Every change goes through the SelectedItem setter,
 * which rewrites the button text, enables or disables the arrows against the first and last
 * ValueItems, and then raises ValueSelected. The arrow and date handlers cast SelectedItem.Value
 * to DateTime, so ValueItems (ordered, holding DateTime values) and SelectedItem must be set
 * before the user touches the bar. HandleBackKey lets the host close the popup on back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using NorleVel.Core;
using NorleVel.Core.UIAdapter;
using NorleVel.Core.MDroid;

namespace ELSATIA.MDroid {
    public class DatePickerHeader : RelativeLayout, IValuePicker{

        public event Action<IValuePicker, ValuePickerItem> ValueSelected;

        /// <summary>
        /// Anchor view the popup is shown against in OnDateClick.
        /// </summary>
        View parentView;

        ImageButton leftButton;
        Button dateButton;
        ImageButton rightButton;

        ValuePickerItem selectedItem;
        DateTimePickerView valuePicker;

        PickerPopup popup;

        public DatePickerHeader(Context ctx, View parentView) : base(ctx) {

            this.parentView = parentView;
            SetBackgroundColor(ViewStyle.CustomColor.DarkGray);
            // Full parent width and a fixed 40 dp height.
            LayoutParameters = new RelativeLayout.LayoutParams(ScreenLayout.MATCH_PARENT, 40.Dip());

            CreateUIControls();
            // UpdateLayout positions the buttons that CreateUIControls creates, so it must run
            // second.
            UpdateLayout();
        }

        /// <summary>
        /// Returns true when the back press was used to close an open popup, and false so the
        /// caller can handle it.
        /// </summary>
        public bool HandleBackKey(){
            if(popup.IsShowing){
                popup.Close();
                return true;
            }else{
                return false;
            }
        }

        void CreateUIControls(){
            // The same drawable is used for the normal and pressed states, so the arrow does not
            // change look when pressed.
            leftButton = CreateNavButton( Resource.Drawable.LeftArrowOrange, Resource.Drawable.LeftArrowOrange);  
            leftButton.Click += OnLeftClick;

            rightButton = CreateNavButton(Resource.Drawable.RightArrowOrange, Resource.Drawable.RightArrowOrange);
            rightButton.Click += OnRightClick;

            dateButton = new Button(Context);
            dateButton.LayoutParameters = new RelativeLayout.LayoutParams(150.Dip(), 30.Dip());
            dateButton.Click += OnDateClick;
            dateButton.SetMaxHeight(30.Dip());
            dateButton.SetBackgroundResource(Resource.Drawable.GreyButton);
            dateButton.SetIncludeFontPadding(false);
            dateButton.SetPadding(dateButton.PaddingLeft, 5.Dip(), dateButton.PaddingRight, 5.Dip());
            ViewStyle.SetDatePicker(dateButton);

            // The picker and popup are built once and reused on each date tap.
            valuePicker = new DateTimePickerView(Context, Resource.Drawable.CheckOn, Resource.Drawable.CheckOff);
            popup = new PickerPopup(Context, valuePicker);
            popup.AnimationResource = Resource.Style.PickerPopupAnimation;
            // Only OK is wired, so the selection changes only through OnPopupOkSelected and any
            // other dismissal leaves it as it was.
            popup.OkSelected += OnPopupOkSelected;
            popup.AddButtons(CreatePopupButton(TourismCore.Services.GetText("SysOK"), ViewStyle.CustomColor.Orange),  CreatePopupButton(TourismCore.Services.GetText("SysCancel"), ViewStyle.CustomColor.DarkGray));

        }

        void OnPopupOkSelected(){
            // Reads the picker's date at the moment OK is pressed and routes it through the
            // setter, so text, arrows and listeners all update.
            SelectedItem = NewPickerItem(valuePicker.Date);
        }

        private ValuePickerItem NewPickerItem(DateTime date){
            // The display text uses the localized "EventDatePickerFormat" pattern, looked up on
            // each call.
            return new ValuePickerItem(date, date.ToString (TourismCore.Services.GetText("EventDatePickerFormat")));
        }

        private Button CreatePopupButton(string text, Color background){
            // Colors are cast to int as state values, and the pressed state is orange for both
            // buttons.
            StateResourceMap resourceMap = new StateResourceMap{ Enabled = (int) background, Pressed = (int) ViewStyle.CustomColor.Orange};

            Button button = new Button(Context);
            button.Text = text;
            button.SetTextColor(Color.White);
            button.SetBackgroundDrawable(resourceMap.ToStateListDrawableColor());
            button.SetMinHeight(40.Dip());
            return button;
        }

        void OnRightClick(object sender, EventArgs e){
            // AddDays keeps the time of day. This arrow is enabled only while the selected day is
            // before the last item's day, so the step stays within range.
            DateTime nextDay = ((DateTime) SelectedItem.Value).AddDays(1);
            SelectedItem = NewPickerItem(nextDay);
        }

        void OnLeftClick(object sender, EventArgs e){
            DateTime previousDay = ((DateTime) SelectedItem.Value).AddDays(-1);
            SelectedItem = NewPickerItem(previousDay);
        }

        void OnDateClick(object sender, EventArgs e){
            // Seeds the picker with the current selection, and treats the first item as the
            // minimum and the last item as the maximum.
            valuePicker.Date        = (DateTime) SelectedItem.Value;
            valuePicker.MinDate     = (DateTime) ValueItems.First().Value;
            valuePicker.MaxDate     = (DateTime) ValueItems.Last().Value;
            popup.Show(parentView);
            Action relayout = () => valuePicker.RequestLayout();
            ELSATIAApplication.DoAndroid2_1RequestLayoutPatch(relayout);

        }

        private ImageButton CreateNavButton(int normalId, int selectedId){
                StateResourceMap rMap = new StateResourceMap{ Enabled = normalId, Pressed = selectedId};
                ImageButton btn = new ImageButton(Context);
                btn.SetMaxHeight(40.Dip());
                btn.SetBackgroundColor(Color.Transparent);
                btn.SetImageDrawable(rMap.ToStateListDrawable());
                return btn;
        }

        /// <summary>
        /// The date button is centered, with each arrow placed 15 units to its side.
        /// </summary>
        void UpdateLayout(){
            this.Center(dateButton);
            this.CenterLeftOf(leftButton, dateButton, 15);
            this.CenterRightOf (rightButton, dateButton, 15);
        }

        private void UpdateDate(){
            if(SelectedItem != null){
                dateButton.Text = SelectedItem.Text;
            }else{
                dateButton.Text = string.Empty;
            }

        }

        private void UpdateControlState(){

            if(ValueItems != null && ValueItems.Count > 0){
                // Only the .Date parts are compared. For example, a selection at 18:00 on the same
                // day as a last item at 09:00 still disables the right arrow.
                leftButton.Enabled  = ((DateTime) selectedItem.Value).Date > ((DateTime) ValueItems.First().Value).Date;
                rightButton.Enabled = ((DateTime) selectedItem.Value).Date < ((DateTime) ValueItems.Last().Value).Date;
            }else{
                // With no items, both arrows are disabled.
                leftButton.Enabled = false;
                rightButton.Enabled = false;
            }

        }

            //IValuePicker Impl

        public List<ValuePickerItem> ValueItems { get; set; }

        public int SelectedIndex { 
            get {
                return 0;
            }
            set {
            }
        }

        public ValuePickerItem SelectedItem {
            get {
                return selectedItem;
            }
            set{
                selectedItem = value;
                // The text and arrow state are updated before the event is raised, so listeners
                // see the refreshed bar.
                dateButton.Text = SelectedItem.Text;
                UpdateControlState();
                // The null check skips raising the event when there are no subscribers.
                if(ValueSelected != null){
                    ValueSelected(this, SelectedItem);
                }
            }
        }

    }
}
