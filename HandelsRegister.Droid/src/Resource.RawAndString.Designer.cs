#pragma warning disable 1591

namespace HandelsRegister.Droid {
	
	public partial class Resource
	{
		
		public partial class Raw
		{
			
			// aapt resource value: 0x7f100000
			public const int amu_ballon_gx_prefix = 2131755008;
			
			// aapt resource value: 0x7f100001
			public const int amu_basic_folder = 2131755009;
			
			// aapt resource value: 0x7f100002
			public const int amu_basic_placemark = 2131755010;
			
			// aapt resource value: 0x7f100003
			public const int amu_cdata = 2131755011;
			
			// aapt resource value: 0x7f100004
			public const int amu_default_balloon = 2131755012;
			
			// aapt resource value: 0x7f100005
			public const int amu_document_nest = 2131755013;
			
			// aapt resource value: 0x7f100006
			public const int amu_draw_order_ground_overlay = 2131755014;
			
			// aapt resource value: 0x7f100007
			public const int amu_extended_data = 2131755015;
			
			// aapt resource value: 0x7f100008
			public const int amu_ground_overlay = 2131755016;
			
			// aapt resource value: 0x7f100009
			public const int amu_ground_overlay_color = 2131755017;
			
			// aapt resource value: 0x7f10000a
			public const int amu_inline_style = 2131755018;
			
			// aapt resource value: 0x7f10000b
			public const int amu_multigeometry_placemarks = 2131755019;
			
			// aapt resource value: 0x7f10000c
			public const int amu_multiple_placemarks = 2131755020;
			
			// aapt resource value: 0x7f10000d
			public const int amu_nested_folders = 2131755021;
			
			// aapt resource value: 0x7f10000e
			public const int amu_nested_multigeometry = 2131755022;
			
			// aapt resource value: 0x7f10000f
			public const int amu_poly_style_boolean_alpha = 2131755023;
			
			// aapt resource value: 0x7f100010
			public const int amu_poly_style_boolean_numeric = 2131755024;
			
			// aapt resource value: 0x7f100011
			public const int amu_unknwown_folder = 2131755025;
			
			// aapt resource value: 0x7f100012
			public const int amu_unsupported = 2131755026;
			
			// aapt resource value: 0x7f100013
			public const int amu_visibility_ground_overlay = 2131755027;
			
			static Raw()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw()
			{
			}
		}
		
		public partial class String
		{
			
			// aapt resource value: 0x7f110000
			public const int abc_action_bar_home_description = 2131820544;
			
			// aapt resource value: 0x7f110001
			public const int abc_action_bar_up_description = 2131820545;
			
			// aapt resource value: 0x7f110002
			public const int abc_action_menu_overflow_description = 2131820546;
			
			// aapt resource value: 0x7f110003
			public const int abc_action_mode_done = 2131820547;
			
			// aapt resource value: 0x7f110005
			public const int abc_activitychooserview_choose_application = 2131820549;
			
			// aapt resource value: 0x7f110004
			public const int abc_activity_chooser_view_see_all = 2131820548;
			
			// aapt resource value: 0x7f110006
			public const int abc_capital_off = 2131820550;
			
			// aapt resource value: 0x7f110007
			public const int abc_capital_on = 2131820551;
			
			// aapt resource value: 0x7f110008
			public const int abc_menu_alt_shortcut_label = 2131820552;
			
			// aapt resource value: 0x7f110009
			public const int abc_menu_ctrl_shortcut_label = 2131820553;
			
			// aapt resource value: 0x7f11000a
			public const int abc_menu_delete_shortcut_label = 2131820554;
			
			// aapt resource value: 0x7f11000b
			public const int abc_menu_enter_shortcut_label = 2131820555;
			
			// aapt resource value: 0x7f11000c
			public const int abc_menu_function_shortcut_label = 2131820556;
			
			// aapt resource value: 0x7f11000d
			public const int abc_menu_meta_shortcut_label = 2131820557;
			
			// aapt resource value: 0x7f11000e
			public const int abc_menu_shift_shortcut_label = 2131820558;
			
			// aapt resource value: 0x7f11000f
			public const int abc_menu_space_shortcut_label = 2131820559;
			
			// aapt resource value: 0x7f110010
			public const int abc_menu_sym_shortcut_label = 2131820560;
			
			// aapt resource value: 0x7f110011
			public const int abc_prepend_shortcut_label = 2131820561;
			
			// aapt resource value: 0x7f110013
			public const int abc_searchview_description_clear = 2131820563;
			
			// aapt resource value: 0x7f110014
			public const int abc_searchview_description_query = 2131820564;
			
			// aapt resource value: 0x7f110015
			public const int abc_searchview_description_search = 2131820565;
			
			// aapt resource value: 0x7f110016
			public const int abc_searchview_description_submit = 2131820566;
			
			// aapt resource value: 0x7f110017
			public const int abc_searchview_description_voice = 2131820567;
			
			// aapt resource value: 0x7f110012
			public const int abc_search_hint = 2131820562;
			
			// aapt resource value: 0x7f110018
			public const int abc_shareactionprovider_share_with = 2131820568;
			
			// aapt resource value: 0x7f110019
			public const int abc_shareactionprovider_share_with_application = 2131820569;
			
			// aapt resource value: 0x7f11001a
			public const int abc_toolbar_collapse_description = 2131820570;
			
			// aapt resource value: 0x7f11001b
			public const int about_app_cta = 2131820571;
			
			// aapt resource value: 0x7f11001c
			public const int about_app_cta_description = 2131820572;
			
			// aapt resource value: 0x7f11001d
			public const int about_app_section_1_header = 2131820573;
			
			// aapt resource value: 0x7f11001e
			public const int about_app_section_1_text = 2131820574;
			
			// aapt resource value: 0x7f11001f
			public const int about_app_section_2_header = 2131820575;
			
			// aapt resource value: 0x7f110020
			public const int about_app_section_2_text = 2131820576;
			
			// aapt resource value: 0x7f110021
			public const int app_name = 2131820577;
			
			// aapt resource value: 0x7f110022
			public const int appbar_scrolling_view_behavior = 2131820578;
			
			// aapt resource value: 0x7f110023
			public const int bottom_sheet_behavior = 2131820579;
			
			// aapt resource value: 0x7f110024
			public const int cancel_filter = 2131820580;
			
			// aapt resource value: 0x7f110025
			public const int character_counter_content_description = 2131820581;
			
			// aapt resource value: 0x7f110026
			public const int character_counter_pattern = 2131820582;
			
			// aapt resource value: 0x7f110028
			public const int common_google_play_services_enable_button = 2131820584;
			
			// aapt resource value: 0x7f110029
			public const int common_google_play_services_enable_text = 2131820585;
			
			// aapt resource value: 0x7f11002a
			public const int common_google_play_services_enable_title = 2131820586;
			
			// aapt resource value: 0x7f11002b
			public const int common_google_play_services_install_button = 2131820587;
			
			// aapt resource value: 0x7f11002c
			public const int common_google_play_services_install_text = 2131820588;
			
			// aapt resource value: 0x7f11002d
			public const int common_google_play_services_install_title = 2131820589;
			
			// aapt resource value: 0x7f11002e
			public const int common_google_play_services_notification_channel_name = 2131820590;
			
			// aapt resource value: 0x7f11002f
			public const int common_google_play_services_notification_ticker = 2131820591;
			
			// aapt resource value: 0x7f110030
			public const int common_google_play_services_unknown_issue = 2131820592;
			
			// aapt resource value: 0x7f110031
			public const int common_google_play_services_unsupported_text = 2131820593;
			
			// aapt resource value: 0x7f110032
			public const int common_google_play_services_update_button = 2131820594;
			
			// aapt resource value: 0x7f110033
			public const int common_google_play_services_update_text = 2131820595;
			
			// aapt resource value: 0x7f110034
			public const int common_google_play_services_update_title = 2131820596;
			
			// aapt resource value: 0x7f110035
			public const int common_google_play_services_updating_text = 2131820597;
			
			// aapt resource value: 0x7f110036
			public const int common_google_play_services_wear_update_text = 2131820598;
			
			// aapt resource value: 0x7f110037
			public const int common_open_on_phone = 2131820599;
			
			// aapt resource value: 0x7f110038
			public const int common_signin_button_text = 2131820600;
			
			// aapt resource value: 0x7f110039
			public const int common_signin_button_text_long = 2131820601;
			
			// aapt resource value: 0x7f11003a
			public const int company_details_nmi = 2131820602;
			
			// aapt resource value: 0x7f11003b
			public const int company_details_product_description = 2131820603;
			
			// aapt resource value: 0x7f11003c
			public const int company_details_product_description_long = 2131820604;
			
			// aapt resource value: 0x7f11003d
			public const int company_list_hint = 2131820605;
			
			// aapt resource value: 0x7f11003e
			public const int company_list_tip = 2131820606;
			
			// aapt resource value: 0x7f110027
			public const int com_crashlytics_android_build_id = 2131820583;
			
			// aapt resource value: 0x7f11003f
			public const int contact_feedback_button = 2131820607;
			
			// aapt resource value: 0x7f110040
			public const int contact_feedback_explanation = 2131820608;
			
			// aapt resource value: 0x7f110041
			public const int contact_feedback_header = 2131820609;
			
			// aapt resource value: 0x7f110042
			public const int contact_feedback_sent_confirmation = 2131820610;
			
			// aapt resource value: 0x7f110043
			public const int contact_vraag_button = 2131820611;
			
			// aapt resource value: 0x7f110044
			public const int contact_vraag_explanation = 2131820612;
			
			// aapt resource value: 0x7f110045
			public const int contact_vraag_header = 2131820613;
			
			// aapt resource value: 0x7f110046
			public const int copy_toast_msg = 2131820614;
			
			// aapt resource value: 0x7f110047
			public const int default_web_client_id = 2131820615;
			
			// aapt resource value: 0x7f110048
			public const int fab_transformation_scrim_behavior = 2131820616;
			
			// aapt resource value: 0x7f110049
			public const int fab_transformation_sheet_behavior = 2131820617;
			
			// aapt resource value: 0x7f11004a
			public const int fallback_menu_item_copy_link = 2131820618;
			
			// aapt resource value: 0x7f11004b
			public const int fallback_menu_item_open_in_browser = 2131820619;
			
			// aapt resource value: 0x7f11004c
			public const int fallback_menu_item_share_link = 2131820620;
			
			// aapt resource value: 0x7f11004d
			public const int feedback_explanation = 2131820621;
			
			// aapt resource value: 0x7f11004e
			public const int feedback_header = 2131820622;
			
			// aapt resource value: 0x7f11004f
			public const int feedback_mail = 2131820623;
			
			// aapt resource value: 0x7f110050
			public const int feedback_name = 2131820624;
			
			// aapt resource value: 0x7f110051
			public const int feedback_send = 2131820625;
			
			// aapt resource value: 0x7f110052
			public const int filter = 2131820626;
			
			// aapt resource value: 0x7f110053
			public const int firebase_database_url = 2131820627;
			
			// aapt resource value: 0x7f110054
			public const int gcm_defaultSenderId = 2131820628;
			
			// aapt resource value: 0x7f110055
			public const int google_api_key = 2131820629;
			
			// aapt resource value: 0x7f110056
			public const int google_app_id = 2131820630;
			
			// aapt resource value: 0x7f110057
			public const int google_crash_reporting_api_key = 2131820631;
			
			// aapt resource value: 0x7f110058
			public const int google_storage_bucket = 2131820632;
			
			// aapt resource value: 0x7f110059
			public const int hide_bottom_view_on_scroll_behavior = 2131820633;
			
			// aapt resource value: 0x7f11005a
			public const int home_purchases = 2131820634;
			
			// aapt resource value: 0x7f11005b
			public const int home_search = 2131820635;
			
			// aapt resource value: 0x7f11005c
			public const int link_faqs = 2131820636;
			
			// aapt resource value: 0x7f11005d
			public const int link_market = 2131820637;
			
			// aapt resource value: 0x7f11005e
			public const int link_other_products = 2131820638;
			
			// aapt resource value: 0x7f11005f
			public const int linkmopinion = 2131820639;
			
			// aapt resource value: 0x7f110060
			public const int mijn_eenmanszaak_digid_login = 2131820640;
			
			// aapt resource value: 0x7f110061
			public const int mijn_eenmanszaak_digid_more_info = 2131820641;
			
			// aapt resource value: 0x7f110062
			public const int mijn_eenmanszaak_digid_more_info_link = 2131820642;
			
			// aapt resource value: 0x7f110063
			public const int mijn_eenmanszaak_exiting_app = 2131820643;
			
			// aapt resource value: 0x7f110064
			public const int mijn_eenmanszaak_textblock_1 = 2131820644;
			
			// aapt resource value: 0x7f110065
			public const int mijn_eenmanszaak_textblock_2 = 2131820645;
			
			// aapt resource value: 0x7f110066
			public const int mijn_eenmanszaak_textblock_3 = 2131820646;
			
			// aapt resource value: 0x7f110067
			public const int mopinion_ces_confirmation_beschrijving = 2131820647;
			
			// aapt resource value: 0x7f110068
			public const int mopinion_ces_confirmation_titel = 2131820648;
			
			// aapt resource value: 0x7f110069
			public const int mopinion_ces_helemaal_eens = 2131820649;
			
			// aapt resource value: 0x7f11006a
			public const int mopinion_ces_helemaal_oneens = 2131820650;
			
			// aapt resource value: 0x7f11006b
			public const int mopinion_ces_onwaarschijnlijk = 2131820651;
			
			// aapt resource value: 0x7f11006c
			public const int mopinion_ces_titel = 2131820652;
			
			// aapt resource value: 0x7f11006d
			public const int mopinion_ces_toelichting = 2131820653;
			
			// aapt resource value: 0x7f11006e
			public const int mopinion_ces_uitvraag = 2131820654;
			
			// aapt resource value: 0x7f11006f
			public const int mopinion_ces_waarschijnlijk = 2131820655;
			
			// aapt resource value: 0x7f110070
			public const int mopinion_next = 2131820656;
			
			// aapt resource value: 0x7f110071
			public const int mopinion_nps_uitvraag = 2131820657;
			
			// aapt resource value: 0x7f110072
			public const int mopinion_rating_label = 2131820658;
			
			// aapt resource value: 0x7f110073
			public const int mopinion_send = 2131820659;
			
			// aapt resource value: 0x7f110074
			public const int mopinion_toelichting_contact = 2131820660;
			
			// aapt resource value: 0x7f110075
			public const int mopinion_toelichting_hint = 2131820661;
			
			// aapt resource value: 0x7f110076
			public const int mopinion_toelichting_label_1_2 = 2131820662;
			
			// aapt resource value: 0x7f110077
			public const int mopinion_toelichting_label_3 = 2131820663;
			
			// aapt resource value: 0x7f110078
			public const int mopinion_toelichting_label_4_5 = 2131820664;
			
			// aapt resource value: 0x7f110079
			public const int more_info_cta = 2131820665;
			
			// aapt resource value: 0x7f11007a
			public const int more_info_cta_description = 2131820666;
			
			// aapt resource value: 0x7f11007b
			public const int more_info_intro = 2131820667;
			
			// aapt resource value: 0x7f11007c
			public const int more_info_title = 2131820668;
			
			// aapt resource value: 0x7f11007d
			public const int more_page_title = 2131820669;
			
			// aapt resource value: 0x7f11007e
			public const int mtrl_chip_close_icon_content_description = 2131820670;
			
			// aapt resource value: 0x7f11007f
			public const int onboarding_map_1 = 2131820671;
			
			// aapt resource value: 0x7f110080
			public const int onboarding_map_2 = 2131820672;
			
			// aapt resource value: 0x7f110081
			public const int onboarding_map_ok = 2131820673;
			
			// aapt resource value: 0x7f110082
			public const int onboarding_map_title = 2131820674;
			
			// aapt resource value: 0x7f110083
			public const int onboarding_purchases_all = 2131820675;
			
			// aapt resource value: 0x7f110084
			public const int onboarding_purchases_free = 2131820676;
			
			// aapt resource value: 0x7f110085
			public const int onboarding_purchases_title = 2131820677;
			
			// aapt resource value: 0x7f110086
			public const int onboarding_start_always = 2131820678;
			
			// aapt resource value: 0x7f110087
			public const int onboarding_start_company_info = 2131820679;
			
			// aapt resource value: 0x7f110088
			public const int onboarding_start_free_products = 2131820680;
			
			// aapt resource value: 0x7f110089
			public const int onboarding_start_title = 2131820681;
			
			// aapt resource value: 0x7f11008a
			public const int our_other_products_cta = 2131820682;
			
			// aapt resource value: 0x7f11008b
			public const int our_other_products_cta_description = 2131820683;
			
			// aapt resource value: 0x7f11008c
			public const int our_other_products_intro = 2131820684;
			
			// aapt resource value: 0x7f11008d
			public const int our_other_products_title = 2131820685;
			
			// aapt resource value: 0x7f11008e
			public const int password_toggle_content_description = 2131820686;
			
			// aapt resource value: 0x7f11008f
			public const int path_password_eye = 2131820687;
			
			// aapt resource value: 0x7f110090
			public const int path_password_eye_mask_strike_through = 2131820688;
			
			// aapt resource value: 0x7f110091
			public const int path_password_eye_mask_visible = 2131820689;
			
			// aapt resource value: 0x7f110092
			public const int path_password_strike_through = 2131820690;
			
			// aapt resource value: 0x7f110093
			public const int product_choose_email = 2131820691;
			
			// aapt resource value: 0x7f110094
			public const int product_share = 2131820692;
			
			// aapt resource value: 0x7f110095
			public const int project_id = 2131820693;
			
			// aapt resource value: 0x7f110096
			public const int search_menu_title = 2131820694;
			
			// aapt resource value: 0x7f110097
			public const int show_results = 2131820695;
			
			// aapt resource value: 0x7f110098
			public const int status_bar_notification_info_overflow = 2131820696;
			
			static String()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591
