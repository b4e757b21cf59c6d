#pragma warning disable 1591

namespace ELSATIA.MDroid {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
		}
		
		public class Animation {
			
			// aapt resource value: 0x7f040000
			public const int button_pressed = 2130968576;
			
			// aapt resource value: 0x7f040001
			public const int button_released = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int popup_hide = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int popup_show = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int rotate_90_left = 2130968580;
			
			// aapt resource value: 0x7f040005
			public const int rotate_90_right = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int slide_from_left_in = 2130968582;
			
			// aapt resource value: 0x7f040007
			public const int slide_from_left_out = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int slide_from_right_in = 2130968584;
			
			// aapt resource value: 0x7f040009
			public const int slide_from_right_out = 2130968585;
			
			// aapt resource value: 0x7f04000a
			public const int filter_button_animdown = 2130968586;
			
			// aapt resource value: 0x7f04000b
			public const int filter_button_animup = 2130968587;
			
			// aapt resource value: 0x7f04000c
			public const int rotate_clockwise = 2130968588;
			
			// aapt resource value: 0x7f04000d
			public const int rotate_counter_clockwise = 2130968589;
			
			// aapt resource value: 0x7f04000e
			public const int slide_in_left = 2130968590;
			
			// aapt resource value: 0x7f04000f
			public const int slide_in_right = 2130968591;
			
			// aapt resource value: 0x7f040010
			public const int slide_out_left = 2130968592;
			
			// aapt resource value: 0x7f040011
			public const int slide_out_right = 2130968593;
			
			static Animation() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation() {
			}
		}
		
		public class Attribute {
			
			// aapt resource value: 0x7f010010
			public const int ambientEnabled = 2130771984;
			
			// aapt resource value: 0x7f010011
			public const int buttonSize = 2130771985;
			
			// aapt resource value: 0x7f010001
			public const int cameraBearing = 2130771969;
			
			// aapt resource value: 0x7f010002
			public const int cameraTargetLat = 2130771970;
			
			// aapt resource value: 0x7f010003
			public const int cameraTargetLng = 2130771971;
			
			// aapt resource value: 0x7f010004
			public const int cameraTilt = 2130771972;
			
			// aapt resource value: 0x7f010005
			public const int cameraZoom = 2130771973;
			
			// aapt resource value: 0x7f010016
			public const int circleCrop = 2130771990;
			
			// aapt resource value: 0x7f010012
			public const int colorScheme = 2130771986;
			
			// aapt resource value: 0x7f010015
			public const int imageAspectRatio = 2130771989;
			
			// aapt resource value: 0x7f010014
			public const int imageAspectRatioAdjust = 2130771988;
			
			// aapt resource value: 0x7f010006
			public const int liteMode = 2130771974;
			
			// aapt resource value: 0x7f010000
			public const int mapType = 2130771968;
			
			// aapt resource value: 0x7f010013
			public const int scopeUris = 2130771987;
			
			// aapt resource value: 0x7f010007
			public const int uiCompass = 2130771975;
			
			// aapt resource value: 0x7f01000f
			public const int uiMapToolbar = 2130771983;
			
			// aapt resource value: 0x7f010008
			public const int uiRotateGestures = 2130771976;
			
			// aapt resource value: 0x7f010009
			public const int uiScrollGestures = 2130771977;
			
			// aapt resource value: 0x7f01000a
			public const int uiTiltGestures = 2130771978;
			
			// aapt resource value: 0x7f01000b
			public const int uiZoomControls = 2130771979;
			
			// aapt resource value: 0x7f01000c
			public const int uiZoomGestures = 2130771980;
			
			// aapt resource value: 0x7f01000d
			public const int useViewLifecycle = 2130771981;
			
			// aapt resource value: 0x7f01000e
			public const int zOrderOnTop = 2130771982;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Color {
			
			// aapt resource value: 0x7f060008
			public const int common_action_bar_splitter = 2131099656;
			
			// aapt resource value: 0x7f060011
			public const int common_google_signin_btn_text_dark = 2131099665;
			
			// aapt resource value: 0x7f060009
			public const int common_google_signin_btn_text_dark_default = 2131099657;
			
			// aapt resource value: 0x7f06000b
			public const int common_google_signin_btn_text_dark_disabled = 2131099659;
			
			// aapt resource value: 0x7f06000c
			public const int common_google_signin_btn_text_dark_focused = 2131099660;
			
			// aapt resource value: 0x7f06000a
			public const int common_google_signin_btn_text_dark_pressed = 2131099658;
			
			// aapt resource value: 0x7f060012
			public const int common_google_signin_btn_text_light = 2131099666;
			
			// aapt resource value: 0x7f06000d
			public const int common_google_signin_btn_text_light_default = 2131099661;
			
			// aapt resource value: 0x7f06000f
			public const int common_google_signin_btn_text_light_disabled = 2131099663;
			
			// aapt resource value: 0x7f060010
			public const int common_google_signin_btn_text_light_focused = 2131099664;
			
			// aapt resource value: 0x7f06000e
			public const int common_google_signin_btn_text_light_pressed = 2131099662;
			
			// aapt resource value: 0x7f060013
			public const int common_plus_signin_btn_text_dark = 2131099667;
			
			// aapt resource value: 0x7f060000
			public const int common_plus_signin_btn_text_dark_default = 2131099648;
			
			// aapt resource value: 0x7f060002
			public const int common_plus_signin_btn_text_dark_disabled = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int common_plus_signin_btn_text_dark_focused = 2131099651;
			
			// aapt resource value: 0x7f060001
			public const int common_plus_signin_btn_text_dark_pressed = 2131099649;
			
			// aapt resource value: 0x7f060014
			public const int common_plus_signin_btn_text_light = 2131099668;
			
			// aapt resource value: 0x7f060004
			public const int common_plus_signin_btn_text_light_default = 2131099652;
			
			// aapt resource value: 0x7f060006
			public const int common_plus_signin_btn_text_light_disabled = 2131099654;
			
			// aapt resource value: 0x7f060007
			public const int common_plus_signin_btn_text_light_focused = 2131099655;
			
			// aapt resource value: 0x7f060005
			public const int common_plus_signin_btn_text_light_pressed = 2131099653;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int about_logo_amalgame = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int about_logo_canada = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int about_logo_capitale_nationale = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int about_logo_cld = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int about_logo_cote_beaupre = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int about_logo_ile_orleans = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int about_logo_jacques_cartier = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int about_logo_gardanex_large = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int about_logo_gardanex_medium = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int about_logo_elsatia_large_en = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int about_logo_elsatia_large_fr = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int about_logo_elsatia_medium_en = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int about_logo_elsatia_medium_fr = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int about_logo_portneuf = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int about_logo_quebec = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int about_logo_ville_quebec = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int about_mail = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int button_orange = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int button_orange_selected = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int button_white_border = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int cell_disclosure = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int cell_disclosure_left = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int checkbox_off = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int checkbox_on = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int comment_icon_cell_off = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int comment_icon_cell_on = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int comment_icon_large_off = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int comment_icon_large_on = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int common_full_open_on_phone = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int common_google_signin_btn_icon_dark = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int common_google_signin_btn_icon_dark_disabled = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int common_google_signin_btn_icon_dark_focused = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int common_google_signin_btn_icon_dark_normal = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int common_google_signin_btn_icon_dark_pressed = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int common_google_signin_btn_icon_light = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int common_google_signin_btn_icon_light_disabled = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int common_google_signin_btn_icon_light_focused = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int common_google_signin_btn_icon_light_normal = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int common_google_signin_btn_icon_light_pressed = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int common_google_signin_btn_text_dark = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int common_google_signin_btn_text_dark_disabled = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int common_google_signin_btn_text_dark_focused = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int common_google_signin_btn_text_dark_normal = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int common_google_signin_btn_text_dark_pressed = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int common_google_signin_btn_text_light = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int common_google_signin_btn_text_light_disabled = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int common_google_signin_btn_text_light_focused = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int common_google_signin_btn_text_light_normal = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int common_google_signin_btn_text_light_pressed = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int common_ic_googleplayservices = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int common_plus_signin_btn_icon_dark = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int common_plus_signin_btn_icon_dark_disabled = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int common_plus_signin_btn_icon_dark_focused = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int common_plus_signin_btn_icon_dark_normal = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int common_plus_signin_btn_icon_dark_pressed = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int common_plus_signin_btn_icon_light = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int common_plus_signin_btn_icon_light_disabled = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int common_plus_signin_btn_icon_light_focused = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int common_plus_signin_btn_icon_light_normal = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int common_plus_signin_btn_icon_light_pressed = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int common_plus_signin_btn_text_dark = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int common_plus_signin_btn_text_dark_disabled = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int common_plus_signin_btn_text_dark_focused = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int common_plus_signin_btn_text_dark_normal = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int common_plus_signin_btn_text_dark_pressed = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int common_plus_signin_btn_text_light = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int common_plus_signin_btn_text_light_disabled = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int common_plus_signin_btn_text_light_focused = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int common_plus_signin_btn_text_light_normal = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int common_plus_signin_btn_text_light_pressed = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int event_cancel_en = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int event_cancel_fr = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int favorites_button_delete = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int filter_count_bkg = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int icon = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int icon_action_call = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int icon_action_directions = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int icon_action_website = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int icon_dollars_large_off = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int icon_dollars_large_on = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int icon_dollars_off = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int icon_dollars_on = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int icon_download = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int icon_nav_back = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int icon_nav_favorites = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int icon_nav_home = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int icon_nav_import_fav = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int icon_nav_next = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int icon_nav_previous = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int icon_nav_refresh = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int icon_nav_search = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int icon_star_large_off = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int icon_star_large_on = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int icon_star_off = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int icon_star_on = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int icon_sun_large_off = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int icon_sun_large_on = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int icon_sun_off = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int icon_sun_on = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int icone_download = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int image_download = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int inputbox_bkg = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int inputbox_noborder_bkg = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int larger_photo_icon = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int list_disclosure_checkmark = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int list_header_lrq = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int list_header_must_see = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int list_placeholder_about = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int list_placeholder_activities = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int list_placeholder_contact = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int list_placeholder_events = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int list_placeholder_explore = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int list_placeholder_gastronomy = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int list_placeholder_images = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int list_placeholder_infos = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int list_placeholder_lodging = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int list_placeholder_shopping = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int map_bkg_annotation = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int map_disclosure = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int map_marker_camera = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int map_marker_hidden = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int map_marker_poi = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int map_pin_default = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int map_pin_userLocation = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int mask_roundcorner = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int menu_apropos_blanc = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int menu_apropos_bleu = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int menu_attrait_blanc = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int menu_attrait_bleu = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int menu_decouverte_blanc = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int menu_decouverte_bleu = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int menu_event_blanc = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int menu_event_bleu = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int menu_fav_blanc = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int menu_fav_bleu = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int menu_header_elsatia_en = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int menu_header_elsatia_fr = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int menu_hebergement_blanc = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int menu_hebergement_bleu = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int menu_icon_favorites = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int menu_image_blanc = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int menu_image_bleu = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int menu_info_blanc = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int menu_info_bleu = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int menu_magasin_blanc = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int menu_magasin_bleu = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int menu_overlay_content = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int menu_parent_disclosure = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int menu_resto_blanc = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int menu_resto_bleu = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int menu_setting_blanc = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int menu_setting_bleu = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int menu_social_blanc = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int menu_social_bleu = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public const int page_control_dot_off = 2130837658;
			
			// aapt resource value: 0x7f02009b
			public const int page_control_dot_on = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public const int pin_bleu = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public const int pin_orange = 2130837661;
			
			// aapt resource value: 0x7f02009e
			public const int prompt = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public const int roundedList_bkg = 2130837663;
			
			// aapt resource value: 0x7f0200a0
			public const int roundedList_bkg_pressed = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public const int roundedListBottomCell = 2130837665;
			
			// aapt resource value: 0x7f0200a2
			public const int roundedListBottomCellSelected = 2130837666;
			
			// aapt resource value: 0x7f0200a3
			public const int roundedListMiddleCell = 2130837667;
			
			// aapt resource value: 0x7f0200a4
			public const int roundedListMiddleCellSelected = 2130837668;
			
			// aapt resource value: 0x7f0200a5
			public const int roundedListTopCell = 2130837669;
			
			// aapt resource value: 0x7f0200a6
			public const int roundedListTopCellSelected = 2130837670;
			
			// aapt resource value: 0x7f0200a7
			public const int slider_bkg_off = 2130837671;
			
			// aapt resource value: 0x7f0200a8
			public const int slider_bkg_on = 2130837672;
			
			// aapt resource value: 0x7f0200a9
			public const int slider_thumb = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public const int slideshow_icon_close = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public const int slideshow_icon_show_image = 2130837675;
			
			// aapt resource value: 0x7f0200ac
			public const int slideshow_icon_show_map = 2130837676;
			
			// aapt resource value: 0x7f0200ad
			public const int sort_vertical_line = 2130837677;
			
			// aapt resource value: 0x7f0200ae
			public const int splash = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public const int splash_summer = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public const int splash_winter = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public const int tab_comment = 2130837681;
			
			// aapt resource value: 0x7f0200b2
			public const int tab_info = 2130837682;
			
			// aapt resource value: 0x7f0200b3
			public const int tab_list = 2130837683;
			
			// aapt resource value: 0x7f0200b4
			public const int tab_map = 2130837684;
			
			// aapt resource value: 0x7f0200b5
			public const int tabbar_bkg_off = 2130837685;
			
			// aapt resource value: 0x7f0200b6
			public const int tabbar_bkg_on = 2130837686;
			
			// aapt resource value: 0x7f0200b7
			public const int tabbar_icon_about_credits = 2130837687;
			
			// aapt resource value: 0x7f0200b8
			public const int tabbar_icon_about_info = 2130837688;
			
			// aapt resource value: 0x7f0200b9
			public const int tabbar_icon_about_support = 2130837689;
			
			// aapt resource value: 0x7f0200ba
			public const int wheel_bg = 2130837690;
			
			// aapt resource value: 0x7f0200bb
			public const int wheel_val = 2130837691;
			
			// aapt resource value: 0x7f0200bc
			public const int about = 2130837692;
			
			// aapt resource value: 0x7f0200bd
			public const int about_amalgame_logo = 2130837693;
			
			// aapt resource value: 0x7f0200be
			public const int about_capital_desk_logo = 2130837694;
			
			// aapt resource value: 0x7f0200bf
			public const int about_cio_logo = 2130837695;
			
			// aapt resource value: 0x7f0200c0
			public const int about_cld_logo = 2130837696;
			
			// aapt resource value: 0x7f0200c1
			public const int about_elsatia_logo = 2130837697;
			
			// aapt resource value: 0x7f0200c2
			public const int about_elsatia_logo_en = 2130837698;
			
			// aapt resource value: 0x7f0200c3
			public const int about_gardanex_logo = 2130837699;
			
			// aapt resource value: 0x7f0200c4
			public const int about_leb_logo = 2130837700;
			
			// aapt resource value: 0x7f0200c5
			public const int about_ministre_logo = 2130837701;
			
			// aapt resource value: 0x7f0200c6
			public const int about_mtq_logo = 2130837702;
			
			// aapt resource value: 0x7f0200c7
			public const int about_pdp_logo = 2130837703;
			
			// aapt resource value: 0x7f0200c8
			public const int about_pic_logo = 2130837704;
			
			// aapt resource value: 0x7f0200c9
			public const int about_support_btn = 2130837705;
			
			// aapt resource value: 0x7f0200ca
			public const int about_velrivio_logo = 2130837706;
			
			// aapt resource value: 0x7f0200cb
			public const int about_ville_logo = 2130837707;
			
			// aapt resource value: 0x7f0200cc
			public const int action_button_list = 2130837708;
			
			// aapt resource value: 0x7f0200cd
			public const int action_button_map = 2130837709;
			
			// aapt resource value: 0x7f0200ce
			public const int arrow_right = 2130837710;
			
			// aapt resource value: 0x7f0200cf
			public const int arrowAccessory = 2130837711;
			
			// aapt resource value: 0x7f0200d0
			public const int AverageRatingStarGray = 2130837712;
			
			// aapt resource value: 0x7f0200d1
			public const int AverageRatingStarYellow = 2130837713;
			
			// aapt resource value: 0x7f0200d2
			public const int background_color = 2130837714;
			
			// aapt resource value: 0x7f0200d3
			public const int black_arrow_drawable = 2130837715;
			
			// aapt resource value: 0x7f0200d4
			public const int Bt_back = 2130837716;
			
			// aapt resource value: 0x7f0200d5
			public const int btn_close = 2130837717;
			
			// aapt resource value: 0x7f0200d6
			public const int btn_map = 2130837718;
			
			// aapt resource value: 0x7f0200d7
			public const int btn_slideshow = 2130837719;
			
			// aapt resource value: 0x7f0200d8
			public const int btnFavorite = 2130837720;
			
			// aapt resource value: 0x7f0200d9
			public const int btnFavoriteSelected = 2130837721;
			
			// aapt resource value: 0x7f0200da
			public const int button_red = 2130837722;
			
			// aapt resource value: 0x7f0200db
			public const int CheckBoxChecked = 2130837723;
			
			// aapt resource value: 0x7f0200dc
			public const int CheckBoxUnchecked = 2130837724;
			
			// aapt resource value: 0x7f0200dd
			public const int checkmark = 2130837725;
			
			// aapt resource value: 0x7f0200de
			public const int CheckOff = 2130837726;
			
			// aapt resource value: 0x7f0200df
			public const int CheckOn = 2130837727;
			
			// aapt resource value: 0x7f0200e0
			public const int circle_gray = 2130837728;
			
			// aapt resource value: 0x7f0200e1
			public const int circle_light = 2130837729;
			
			// aapt resource value: 0x7f0200e2
			public const int closesearchbutton = 2130837730;
			
			// aapt resource value: 0x7f0200e3
			public const int credits = 2130837731;
			
			// aapt resource value: 0x7f0200e4
			public const int deleteButton = 2130837732;
			
			// aapt resource value: 0x7f0200e5
			public const int DesclosureIndicatorN = 2130837733;
			
			// aapt resource value: 0x7f0200e6
			public const int detailScheduleButton = 2130837734;
			
			// aapt resource value: 0x7f0200e7
			public const int detailScheduleButtonTap = 2130837735;
			
			// aapt resource value: 0x7f0200e8
			public const int disclosure = 2130837736;
			
			// aapt resource value: 0x7f0200e9
			public const int ELSATIAIcon_Info = 2130837737;
			
			// aapt resource value: 0x7f0200ea
			public const int filledstar = 2130837738;
			
			// aapt resource value: 0x7f0200eb
			public const int filter_check_selected = 2130837739;
			
			// aapt resource value: 0x7f0200ec
			public const int filter_check_unselected = 2130837740;
			
			// aapt resource value: 0x7f0200ed
			public const int filter_count_rounded_corners = 2130837741;
			
			// aapt resource value: 0x7f0200ee
			public const int filter_range_slider_dot = 2130837742;
			
			// aapt resource value: 0x7f0200ef
			public const int filter_star_selected = 2130837743;
			
			// aapt resource value: 0x7f0200f0
			public const int filter_star_unselected = 2130837744;
			
			// aapt resource value: 0x7f0200f1
			public const int filter_sum_divider = 2130837745;
			
			// aapt resource value: 0x7f0200f2
			public const int fmDetailFavoriteOff = 2130837746;
			
			// aapt resource value: 0x7f0200f3
			public const int FooterTopLogo = 2130837747;
			
			// aapt resource value: 0x7f0200f4
			public const int FooterTopLogoES = 2130837748;
			
			// aapt resource value: 0x7f0200f5
			public const int forward = 2130837749;
			
			// aapt resource value: 0x7f0200f6
			public const int GreyButton = 2130837750;
			
			// aapt resource value: 0x7f0200f7
			public const int help = 2130837751;
			
			// aapt resource value: 0x7f0200f8
			public const int icon_call = 2130837752;
			
			// aapt resource value: 0x7f0200f9
			public const int icon_disclosure = 2130837753;
			
			// aapt resource value: 0x7f0200fa
			public const int icon_navigate = 2130837754;
			
			// aapt resource value: 0x7f0200fb
			public const int icon_slider_zoom = 2130837755;
			
			// aapt resource value: 0x7f0200fc
			public const int icon_slideshowplay = 2130837756;
			
			// aapt resource value: 0x7f0200fd
			public const int icon_website = 2130837757;
			
			// aapt resource value: 0x7f0200fe
			public const int img_cancel_en = 2130837758;
			
			// aapt resource value: 0x7f0200ff
			public const int img_cancel_fr = 2130837759;
			
			// aapt resource value: 0x7f020100
			public const int img_lgpbitacora = 2130837760;
			
			// aapt resource value: 0x7f020101
			public const int img_pin = 2130837761;
			
			// aapt resource value: 0x7f020102
			public const int img_placeholder_about = 2130837762;
			
			// aapt resource value: 0x7f020103
			public const int img_placeholder_activities = 2130837763;
			
			// aapt resource value: 0x7f020104
			public const int img_placeholder_contact = 2130837764;
			
			// aapt resource value: 0x7f020105
			public const int img_placeholder_events = 2130837765;
			
			// aapt resource value: 0x7f020106
			public const int img_placeholder_explore = 2130837766;
			
			// aapt resource value: 0x7f020107
			public const int img_placeholder_gastronomy = 2130837767;
			
			// aapt resource value: 0x7f020108
			public const int img_placeholder_images = 2130837768;
			
			// aapt resource value: 0x7f020109
			public const int img_placeholder_infos = 2130837769;
			
			// aapt resource value: 0x7f02010a
			public const int img_placeholder_lodging = 2130837770;
			
			// aapt resource value: 0x7f02010b
			public const int img_placeholder_shopping = 2130837771;
			
			// aapt resource value: 0x7f02010c
			public const int img_star_sel = 2130837772;
			
			// aapt resource value: 0x7f02010d
			public const int img_star_unsel = 2130837773;
			
			// aapt resource value: 0x7f02010e
			public const int img_sun_sel = 2130837774;
			
			// aapt resource value: 0x7f02010f
			public const int img_sun_unsel = 2130837775;
			
			// aapt resource value: 0x7f020110
			public const int item_image_background = 2130837776;
			
			// aapt resource value: 0x7f020111
			public const int LeftArrowOrange = 2130837777;
			
			// aapt resource value: 0x7f020112
			public const int ListViewArrow = 2130837778;
			
			// aapt resource value: 0x7f020113
			public const int ListViewCheck = 2130837779;
			
			// aapt resource value: 0x7f020114
			public const int loading_box = 2130837780;
			
			// aapt resource value: 0x7f020115
			public const int loading_box_click = 2130837781;
			
			// aapt resource value: 0x7f020116
			public const int login_background = 2130837782;
			
			// aapt resource value: 0x7f020117
			public const int mag_glass_icon = 2130837783;
			
			// aapt resource value: 0x7f020118
			public const int mail_Icon = 2130837784;
			
			// aapt resource value: 0x7f020119
			public const int mainButton = 2130837785;
			
			// aapt resource value: 0x7f02011a
			public const int mustseefooter = 2130837786;
			
			// aapt resource value: 0x7f02011b
			public const int points = 2130837787;
			
			// aapt resource value: 0x7f02011c
			public const int points_large = 2130837788;
			
			// aapt resource value: 0x7f02011d
			public const int points_selected = 2130837789;
			
			// aapt resource value: 0x7f02011e
			public const int points_selected_large = 2130837790;
			
			// aapt resource value: 0x7f02011f
			public const int prompt_icon = 2130837791;
			
			// aapt resource value: 0x7f020120
			public const int quicklinksarrow = 2130837792;
			
			// aapt resource value: 0x7f020121
			public const int RangeSliderBack = 2130837793;
			
			// aapt resource value: 0x7f020122
			public const int rating_selected = 2130837794;
			
			// aapt resource value: 0x7f020123
			public const int rating_unselected = 2130837795;
			
			// aapt resource value: 0x7f020124
			public const int refresh = 2130837796;
			
			// aapt resource value: 0x7f020125
			public const int right_arrow = 2130837797;
			
			// aapt resource value: 0x7f020126
			public const int RightArrowOrange = 2130837798;
			
			// aapt resource value: 0x7f020127
			public const int rounded_corners_white_10 = 2130837799;
			
			// aapt resource value: 0x7f020128
			public const int rounded_list_alone = 2130837800;
			
			// aapt resource value: 0x7f020129
			public const int rounded_list_alone_pressed = 2130837801;
			
			// aapt resource value: 0x7f02012a
			public const int rounded_list_top = 2130837802;
			
			// aapt resource value: 0x7f02012b
			public const int rounded_list_top_pressed = 2130837803;
			
			// aapt resource value: 0x7f02012c
			public const int searchButton = 2130837804;
			
			// aapt resource value: 0x7f02012d
			public const int setting_box_bottom = 2130837805;
			
			// aapt resource value: 0x7f02012e
			public const int setting_box_bottom_click = 2130837806;
			
			// aapt resource value: 0x7f02012f
			public const int setting_box_middle = 2130837807;
			
			// aapt resource value: 0x7f020130
			public const int setting_box_middle_click = 2130837808;
			
			// aapt resource value: 0x7f020131
			public const int setting_box_top = 2130837809;
			
			// aapt resource value: 0x7f020132
			public const int setting_box_top_click = 2130837810;
			
			// aapt resource value: 0x7f020133
			public const int star = 2130837811;
			
			// aapt resource value: 0x7f020134
			public const int star_outline = 2130837812;
			
			// aapt resource value: 0x7f020135
			public const int tab_list_icon = 2130837813;
			
			// aapt resource value: 0x7f020136
			public const int tab_map_icon = 2130837814;
			
			// aapt resource value: 0x7f020137
			public const int tab_reviews = 2130837815;
			
			// aapt resource value: 0x7f020138
			public const int tab_selected = 2130837816;
			
			// aapt resource value: 0x7f020139
			public const int tab_unselected = 2130837817;
			
			// aapt resource value: 0x7f02013a
			public const int tabbar_list = 2130837818;
			
			// aapt resource value: 0x7f02013b
			public const int textBoxLarge = 2130837819;
			
			// aapt resource value: 0x7f02013c
			public const int textBoxLargeBorder = 2130837820;
			
			// aapt resource value: 0x7f02013d
			public const int to_tortezo_logo = 2130837821;
			
			// aapt resource value: 0x7f02013e
			public const int to_tortezo_logo_en = 2130837822;
			
			// aapt resource value: 0x7f02013f
			public const int unfilledstar = 2130837823;
			
			// aapt resource value: 0x7f020140
			public const int img_fallback_en = 2130837824;
			
			// aapt resource value: 0x7f020141
			public const int img_fallback_fr = 2130837825;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f0a000b
			public const int adjust_height = 2131361803;
			
			// aapt resource value: 0x7f0a000c
			public const int adjust_width = 2131361804;
			
			// aapt resource value: 0x7f0a0008
			public const int auto = 2131361800;
			
			// aapt resource value: 0x7f0a0009
			public const int dark = 2131361801;
			
			// aapt resource value: 0x7f0a0000
			public const int hybrid = 2131361792;
			
			// aapt resource value: 0x7f0a0005
			public const int icon_only = 2131361797;
			
			// aapt resource value: 0x7f0a0013
			public const int imageButtonDisclosure = 2131361811;
			
			// aapt resource value: 0x7f0a000d
			public const int imageViewBackground = 2131361805;
			
			// aapt resource value: 0x7f0a000f
			public const int imageViewThumbnail = 2131361807;
			
			// aapt resource value: 0x7f0a000a
			public const int light = 2131361802;
			
			// aapt resource value: 0x7f0a0010
			public const int linearLayout1 = 2131361808;
			
			// aapt resource value: 0x7f0a000e
			public const int linearLayout2 = 2131361806;
			
			// aapt resource value: 0x7f0a0001
			public const int none = 2131361793;
			
			// aapt resource value: 0x7f0a0002
			public const int normal = 2131361794;
			
			// aapt resource value: 0x7f0a0003
			public const int satellite = 2131361795;
			
			// aapt resource value: 0x7f0a0006
			public const int standard = 2131361798;
			
			// aapt resource value: 0x7f0a0004
			public const int terrain = 2131361796;
			
			// aapt resource value: 0x7f0a0012
			public const int textViewSubtitle = 2131361810;
			
			// aapt resource value: 0x7f0a0011
			public const int textViewTitle = 2131361809;
			
			// aapt resource value: 0x7f0a0007
			public const int wide = 2131361799;
			
			// aapt resource value: 0x7f0a0014
			public const int btnDisclosure = 2131361812;
			
			// aapt resource value: 0x7f0a0015
			public const int imgBackground = 2131361813;
			
			// aapt resource value: 0x7f0a0016
			public const int viewSubtitle = 2131361814;
			
			// aapt resource value: 0x7f0a0017
			public const int viewThumbnail = 2131361815;
			
			// aapt resource value: 0x7f0a0018
			public const int viewTitle = 2131361816;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Integer {
			
			// aapt resource value: 0x7f080000
			public const int google_play_services_version = 2131230720;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public const int MapCalloutLayout = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int CustomAppMapCrallout = 2130903041;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class Raw {
			
			// aapt resource value: 0x7f050000
			public const int gtm_analytics = 2131034112;
			
			static Raw() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f07001d
			public const int auth_google_play_services_client_facebook_display_name = 2131165213;
			
			// aapt resource value: 0x7f07001c
			public const int auth_google_play_services_client_google_display_name = 2131165212;
			
			// aapt resource value: 0x7f070015
			public const int common_google_play_services_api_unavailable_text = 2131165205;
			
			// aapt resource value: 0x7f070007
			public const int common_google_play_services_enable_button = 2131165191;
			
			// aapt resource value: 0x7f070006
			public const int common_google_play_services_enable_text = 2131165190;
			
			// aapt resource value: 0x7f070005
			public const int common_google_play_services_enable_title = 2131165189;
			
			// aapt resource value: 0x7f070004
			public const int common_google_play_services_install_button = 2131165188;
			
			// aapt resource value: 0x7f070002
			public const int common_google_play_services_install_text_phone = 2131165186;
			
			// aapt resource value: 0x7f070003
			public const int common_google_play_services_install_text_tablet = 2131165187;
			
			// aapt resource value: 0x7f070001
			public const int common_google_play_services_install_title = 2131165185;
			
			// aapt resource value: 0x7f070010
			public const int common_google_play_services_invalid_account_text = 2131165200;
			
			// aapt resource value: 0x7f07000f
			public const int common_google_play_services_invalid_account_title = 2131165199;
			
			// aapt resource value: 0x7f07000e
			public const int common_google_play_services_network_error_text = 2131165198;
			
			// aapt resource value: 0x7f07000d
			public const int common_google_play_services_network_error_title = 2131165197;
			
			// aapt resource value: 0x7f070000
			public const int common_google_play_services_notification_ticker = 2131165184;
			
			// aapt resource value: 0x7f070019
			public const int common_google_play_services_restricted_profile_text = 2131165209;
			
			// aapt resource value: 0x7f070018
			public const int common_google_play_services_restricted_profile_title = 2131165208;
			
			// aapt resource value: 0x7f070017
			public const int common_google_play_services_sign_in_failed_text = 2131165207;
			
			// aapt resource value: 0x7f070016
			public const int common_google_play_services_sign_in_failed_title = 2131165206;
			
			// aapt resource value: 0x7f07001e
			public const int common_google_play_services_unknown_issue = 2131165214;
			
			// aapt resource value: 0x7f070012
			public const int common_google_play_services_unsupported_text = 2131165202;
			
			// aapt resource value: 0x7f070011
			public const int common_google_play_services_unsupported_title = 2131165201;
			
			// aapt resource value: 0x7f070013
			public const int common_google_play_services_update_button = 2131165203;
			
			// aapt resource value: 0x7f070009
			public const int common_google_play_services_update_text = 2131165193;
			
			// aapt resource value: 0x7f070008
			public const int common_google_play_services_update_title = 2131165192;
			
			// aapt resource value: 0x7f07000c
			public const int common_google_play_services_updating_text = 2131165196;
			
			// aapt resource value: 0x7f07000b
			public const int common_google_play_services_updating_title = 2131165195;
			
			// aapt resource value: 0x7f07000a
			public const int common_google_play_services_wear_update_text = 2131165194;
			
			// aapt resource value: 0x7f070014
			public const int common_open_on_phone = 2131165204;
			
			// aapt resource value: 0x7f07001a
			public const int common_signin_button_text = 2131165210;
			
			// aapt resource value: 0x7f07001b
			public const int common_signin_button_text_long = 2131165211;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Style {
			
			// aapt resource value: 0x7f090001
			public const int AnimationPopup = 2131296257;
			
			// aapt resource value: 0x7f090000
			public const int Theme_Splash = 2131296256;
			
			// aapt resource value: 0x7f090002
			public const int FilterViewAnimation = 2131296258;
			
			// aapt resource value: 0x7f090003
			public const int PickerPopupAnimation = 2131296259;
			
			// aapt resource value: 0x7f090004
			public const int PopUpAnimation = 2131296260;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public class Styleable {
			
			public static int[] LoadingImageView = new int[] {
					2130771988,
					2130771989,
					2130771990};
			
			// aapt resource value: 2
			public const int LoadingImageView_circleCrop = 2;
			
			// aapt resource value: 1
			public const int LoadingImageView_imageAspectRatio = 1;
			
			// aapt resource value: 0
			public const int LoadingImageView_imageAspectRatioAdjust = 0;
			
			public static int[] MapAttrs = new int[] {
					2130771968,
					2130771969,
					2130771970,
					2130771971,
					2130771972,
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771978,
					2130771979,
					2130771980,
					2130771981,
					2130771982,
					2130771983,
					2130771984};
			
			// aapt resource value: 16
			public const int MapAttrs_ambientEnabled = 16;
			
			// aapt resource value: 1
			public const int MapAttrs_cameraBearing = 1;
			
			// aapt resource value: 2
			public const int MapAttrs_cameraTargetLat = 2;
			
			// aapt resource value: 3
			public const int MapAttrs_cameraTargetLng = 3;
			
			// aapt resource value: 4
			public const int MapAttrs_cameraTilt = 4;
			
			// aapt resource value: 5
			public const int MapAttrs_cameraZoom = 5;
			
			// aapt resource value: 6
			public const int MapAttrs_liteMode = 6;
			
			// aapt resource value: 0
			public const int MapAttrs_mapType = 0;
			
			// aapt resource value: 7
			public const int MapAttrs_uiCompass = 7;
			
			// aapt resource value: 15
			public const int MapAttrs_uiMapToolbar = 15;
			
			// aapt resource value: 8
			public const int MapAttrs_uiRotateGestures = 8;
			
			// aapt resource value: 9
			public const int MapAttrs_uiScrollGestures = 9;
			
			// aapt resource value: 10
			public const int MapAttrs_uiTiltGestures = 10;
			
			// aapt resource value: 11
			public const int MapAttrs_uiZoomControls = 11;
			
			// aapt resource value: 12
			public const int MapAttrs_uiZoomGestures = 12;
			
			// aapt resource value: 13
			public const int MapAttrs_useViewLifecycle = 13;
			
			// aapt resource value: 14
			public const int MapAttrs_zOrderOnTop = 14;
			
			public static int[] SignInButton = new int[] {
					2130771985,
					2130771986,
					2130771987};
			
			// aapt resource value: 0
			public const int SignInButton_buttonSize = 0;
			
			// aapt resource value: 1
			public const int SignInButton_colorScheme = 1;
			
			// aapt resource value: 2
			public const int SignInButton_scopeUris = 2;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
