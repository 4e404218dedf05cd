#pragma warning disable 1591

namespace HandelsRegister.Droid {
	
	
	public partial class Resource {
		
		public partial class Id {
			
			// aapt resource value: 0x7f0a000a
			public const int about_app_cta = 2131361802;
			
			// aapt resource value: 0x7f0a000b
			public const int about_toolbar = 2131361803;
			
			// aapt resource value: 0x7f0a000c
			public const int about_toolbar_title = 2131361804;
			
			// aapt resource value: 0x7f0a000d
			public const int accessibility_action_clickable_span = 2131361805;
			
			// aapt resource value: 0x7f0a000e
			public const int accessibility_custom_action_0 = 2131361806;
			
			// aapt resource value: 0x7f0a000f
			public const int accessibility_custom_action_1 = 2131361807;
			
			// aapt resource value: 0x7f0a0010
			public const int accessibility_custom_action_10 = 2131361808;
			
			// aapt resource value: 0x7f0a0011
			public const int accessibility_custom_action_11 = 2131361809;
			
			// aapt resource value: 0x7f0a0012
			public const int accessibility_custom_action_12 = 2131361810;
			
			// aapt resource value: 0x7f0a0013
			public const int accessibility_custom_action_13 = 2131361811;
			
			// aapt resource value: 0x7f0a0014
			public const int accessibility_custom_action_14 = 2131361812;
			
			// aapt resource value: 0x7f0a0015
			public const int accessibility_custom_action_15 = 2131361813;
			
			// aapt resource value: 0x7f0a0016
			public const int accessibility_custom_action_16 = 2131361814;
			
			// aapt resource value: 0x7f0a0017
			public const int accessibility_custom_action_17 = 2131361815;
			
			// aapt resource value: 0x7f0a0018
			public const int accessibility_custom_action_18 = 2131361816;
			
			// aapt resource value: 0x7f0a0019
			public const int accessibility_custom_action_19 = 2131361817;
			
			// aapt resource value: 0x7f0a001a
			public const int accessibility_custom_action_2 = 2131361818;
			
			// aapt resource value: 0x7f0a001b
			public const int accessibility_custom_action_20 = 2131361819;
			
			// aapt resource value: 0x7f0a001c
			public const int accessibility_custom_action_21 = 2131361820;
			
			// aapt resource value: 0x7f0a001d
			public const int accessibility_custom_action_22 = 2131361821;
			
			// aapt resource value: 0x7f0a001e
			public const int accessibility_custom_action_23 = 2131361822;
			
			// aapt resource value: 0x7f0a001f
			public const int accessibility_custom_action_24 = 2131361823;
			
			// aapt resource value: 0x7f0a0020
			public const int accessibility_custom_action_25 = 2131361824;
			
			// aapt resource value: 0x7f0a0021
			public const int accessibility_custom_action_26 = 2131361825;
			
			// aapt resource value: 0x7f0a0022
			public const int accessibility_custom_action_27 = 2131361826;
			
			// aapt resource value: 0x7f0a0023
			public const int accessibility_custom_action_28 = 2131361827;
			
			// aapt resource value: 0x7f0a0024
			public const int accessibility_custom_action_29 = 2131361828;
			
			// aapt resource value: 0x7f0a0025
			public const int accessibility_custom_action_3 = 2131361829;
			
			// aapt resource value: 0x7f0a0026
			public const int accessibility_custom_action_30 = 2131361830;
			
			// aapt resource value: 0x7f0a0027
			public const int accessibility_custom_action_31 = 2131361831;
			
			// aapt resource value: 0x7f0a0028
			public const int accessibility_custom_action_4 = 2131361832;
			
			// aapt resource value: 0x7f0a0029
			public const int accessibility_custom_action_5 = 2131361833;
			
			// aapt resource value: 0x7f0a002a
			public const int accessibility_custom_action_6 = 2131361834;
			
			// aapt resource value: 0x7f0a002b
			public const int accessibility_custom_action_7 = 2131361835;
			
			// aapt resource value: 0x7f0a002c
			public const int accessibility_custom_action_8 = 2131361836;
			
			// aapt resource value: 0x7f0a002d
			public const int accessibility_custom_action_9 = 2131361837;
			
			// aapt resource value: 0x7f0a002e
			public const int action0 = 2131361838;
			
			// aapt resource value: 0x7f0a0040
			public const int actions = 2131361856;
			
			// aapt resource value: 0x7f0a002f
			public const int action_bar = 2131361839;
			
			// aapt resource value: 0x7f0a0030
			public const int action_bar_activity_content = 2131361840;
			
			// aapt resource value: 0x7f0a0031
			public const int action_bar_container = 2131361841;
			
			// aapt resource value: 0x7f0a0032
			public const int action_bar_root = 2131361842;
			
			// aapt resource value: 0x7f0a0033
			public const int action_bar_spinner = 2131361843;
			
			// aapt resource value: 0x7f0a0034
			public const int action_bar_subtitle = 2131361844;
			
			// aapt resource value: 0x7f0a0035
			public const int action_bar_title = 2131361845;
			
			// aapt resource value: 0x7f0a0036
			public const int action_container = 2131361846;
			
			// aapt resource value: 0x7f0a0037
			public const int action_context_bar = 2131361847;
			
			// aapt resource value: 0x7f0a0038
			public const int action_divider = 2131361848;
			
			// aapt resource value: 0x7f0a0039
			public const int action_image = 2131361849;
			
			// aapt resource value: 0x7f0a003a
			public const int action_menu_divider = 2131361850;
			
			// aapt resource value: 0x7f0a003b
			public const int action_menu_presenter = 2131361851;
			
			// aapt resource value: 0x7f0a003c
			public const int action_mode_bar = 2131361852;
			
			// aapt resource value: 0x7f0a003d
			public const int action_mode_bar_stub = 2131361853;
			
			// aapt resource value: 0x7f0a003e
			public const int action_mode_close_button = 2131361854;
			
			// aapt resource value: 0x7f0a003f
			public const int action_text = 2131361855;
			
			// aapt resource value: 0x7f0a0041
			public const int activity_chooser_view_content = 2131361857;
			
			// aapt resource value: 0x7f0a0042
			public const int @add = 2131361858;
			
			// aapt resource value: 0x7f0a0043
			public const int adjust_height = 2131361859;
			
			// aapt resource value: 0x7f0a0044
			public const int adjust_width = 2131361860;
			
			// aapt resource value: 0x7f0a0045
			public const int alertTitle = 2131361861;
			
			// aapt resource value: 0x7f0a0046
			public const int all = 2131361862;
			
			// aapt resource value: 0x7f0a0000
			public const int ALT = 2131361792;
			
			// aapt resource value: 0x7f0a0047
			public const int always = 2131361863;
			
			// aapt resource value: 0x7f0a0048
			public const int amu_text = 2131361864;
			
			// aapt resource value: 0x7f0a0049
			public const int appBar = 2131361865;
			
			// aapt resource value: 0x7f0a004a
			public const int app_version_name = 2131361866;
			
			// aapt resource value: 0x7f0a004b
			public const int @async = 2131361867;
			
			// aapt resource value: 0x7f0a004c
			public const int auto = 2131361868;
			
			// aapt resource value: 0x7f0a004d
			public const int bb_bottom_bar_background_overlay = 2131361869;
			
			// aapt resource value: 0x7f0a004e
			public const int bb_bottom_bar_background_view = 2131361870;
			
			// aapt resource value: 0x7f0a004f
			public const int bb_bottom_bar_icon = 2131361871;
			
			// aapt resource value: 0x7f0a0050
			public const int bb_bottom_bar_item_container = 2131361872;
			
			// aapt resource value: 0x7f0a0051
			public const int bb_bottom_bar_outer_container = 2131361873;
			
			// aapt resource value: 0x7f0a0052
			public const int bb_bottom_bar_shadow = 2131361874;
			
			// aapt resource value: 0x7f0a0053
			public const int bb_bottom_bar_title = 2131361875;
			
			// aapt resource value: 0x7f0a0054
			public const int bb_tablet_right_border = 2131361876;
			
			// aapt resource value: 0x7f0a0055
			public const int bb_user_content_container = 2131361877;
			
			// aapt resource value: 0x7f0a0056
			public const int beginning = 2131361878;
			
			// aapt resource value: 0x7f0a0057
			public const int blocking = 2131361879;
			
			// aapt resource value: 0x7f0a0058
			public const int bottom = 2131361880;
			
			// aapt resource value: 0x7f0a0059
			public const int bottomBarInformation = 2131361881;
			
			// aapt resource value: 0x7f0a005a
			public const int bottomBarPurchasedProducts = 2131361882;
			
			// aapt resource value: 0x7f0a005b
			public const int bottomBarSearch = 2131361883;
			
			// aapt resource value: 0x7f0a005c
			public const int bottomtab_navarea = 2131361884;
			
			// aapt resource value: 0x7f0a005d
			public const int bottomtab_tabbar = 2131361885;
			
			// aapt resource value: 0x7f0a005e
			public const int browser_actions_header_text = 2131361886;
			
			// aapt resource value: 0x7f0a0061
			public const int browser_actions_menu_items = 2131361889;
			
			// aapt resource value: 0x7f0a005f
			public const int browser_actions_menu_item_icon = 2131361887;
			
			// aapt resource value: 0x7f0a0060
			public const int browser_actions_menu_item_text = 2131361888;
			
			// aapt resource value: 0x7f0a0062
			public const int browser_actions_menu_view = 2131361890;
			
			// aapt resource value: 0x7f0a0063
			public const int btn_dialog_legal_confirm = 2131361891;
			
			// aapt resource value: 0x7f0a0064
			public const int buttonPanel = 2131361892;
			
			// aapt resource value: 0x7f0a0065
			public const int button_dismiss = 2131361893;
			
			// aapt resource value: 0x7f0a0066
			public const int button_search_with_filters = 2131361894;
			
			// aapt resource value: 0x7f0a0067
			public const int cancel_action = 2131361895;
			
			// aapt resource value: 0x7f0a0068
			public const int cardView1 = 2131361896;
			
			// aapt resource value: 0x7f0a0069
			public const int cardView2 = 2131361897;
			
			// aapt resource value: 0x7f0a006a
			public const int center = 2131361898;
			
			// aapt resource value: 0x7f0a006b
			public const int center_horizontal = 2131361899;
			
			// aapt resource value: 0x7f0a006c
			public const int center_vertical = 2131361900;
			
			// aapt resource value: 0x7f0a006d
			public const int cesRatingButtons = 2131361901;
			
			// aapt resource value: 0x7f0a006e
			public const int ces_layout = 2131361902;
			
			// aapt resource value: 0x7f0a006f
			public const int checkbox = 2131361903;
			
			// aapt resource value: 0x7f0a0070
			public const int @checked = 2131361904;
			
			// aapt resource value: 0x7f0a0071
			public const int chronometer = 2131361905;
			
			// aapt resource value: 0x7f0a0072
			public const int clip_horizontal = 2131361906;
			
			// aapt resource value: 0x7f0a0073
			public const int clip_vertical = 2131361907;
			
			// aapt resource value: 0x7f0a0074
			public const int close_filters_button = 2131361908;
			
			// aapt resource value: 0x7f0a0075
			public const int collapseActionView = 2131361909;
			
			// aapt resource value: 0x7f0a0076
			public const int company_details_address = 2131361910;
			
			// aapt resource value: 0x7f0a0077
			public const int company_details_company_talroria = 2131361911;
			
			// aapt resource value: 0x7f0a0078
			public const int company_details_location = 2131361912;
			
			// aapt resource value: 0x7f0a0079
			public const int company_details_name = 2131361913;
			
			// aapt resource value: 0x7f0a007a
			public const int company_details_nmi = 2131361914;
			
			// aapt resource value: 0x7f0a007b
			public const int company_details_progress = 2131361915;
			
			// aapt resource value: 0x7f0a007c
			public const int company_details_recyclerview = 2131361916;
			
			// aapt resource value: 0x7f0a0002
			public const int ConfirmationDescription = 2131361794;
			
			// aapt resource value: 0x7f0a0003
			public const int ConfirmationTitle = 2131361795;
			
			// aapt resource value: 0x7f0a007e
			public const int confirmation_layout = 2131361918;
			
			// aapt resource value: 0x7f0a007d
			public const int confirmButton = 2131361917;
			
			// aapt resource value: 0x7f0a007f
			public const int contact_toolbar = 2131361919;
			
			// aapt resource value: 0x7f0a0080
			public const int contact_toolbar_title = 2131361920;
			
			// aapt resource value: 0x7f0a0081
			public const int container = 2131361921;
			
			// aapt resource value: 0x7f0a0082
			public const int content = 2131361922;
			
			// aapt resource value: 0x7f0a0083
			public const int contentPanel = 2131361923;
			
			// aapt resource value: 0x7f0a0084
			public const int coordinator = 2131361924;
			
			// aapt resource value: 0x7f0a0001
			public const int CTRL = 2131361793;
			
			// aapt resource value: 0x7f0a0085
			public const int custom = 2131361925;
			
			// aapt resource value: 0x7f0a0086
			public const int customPanel = 2131361926;
			
			// aapt resource value: 0x7f0a0087
			public const int dark = 2131361927;
			
			// aapt resource value: 0x7f0a0088
			public const int decor_content_parent = 2131361928;
			
			// aapt resource value: 0x7f0a0089
			public const int default_activity_button = 2131361929;
			
			// aapt resource value: 0x7f0a008a
			public const int design_bottom_sheet = 2131361930;
			
			// aapt resource value: 0x7f0a008b
			public const int design_menu_item_action_area = 2131361931;
			
			// aapt resource value: 0x7f0a008c
			public const int design_menu_item_action_area_stub = 2131361932;
			
			// aapt resource value: 0x7f0a008d
			public const int design_menu_item_text = 2131361933;
			
			// aapt resource value: 0x7f0a008e
			public const int design_navigation_view = 2131361934;
			
			// aapt resource value: 0x7f0a008f
			public const int dialog_button = 2131361935;
			
			// aapt resource value: 0x7f0a0090
			public const int disableHome = 2131361936;
			
			// aapt resource value: 0x7f0a0091
			public const int dismissButton = 2131361937;
			
			// aapt resource value: 0x7f0a0092
			public const int edit_query = 2131361938;
			
			// aapt resource value: 0x7f0a0093
			public const int eensOneens = 2131361939;
			
			// aapt resource value: 0x7f0a0094
			public const int end = 2131361940;
			
			// aapt resource value: 0x7f0a0095
			public const int end_padder = 2131361941;
			
			// aapt resource value: 0x7f0a0096
			public const int enterAlways = 2131361942;
			
			// aapt resource value: 0x7f0a0097
			public const int enterAlwaysCollapsed = 2131361943;
			
			// aapt resource value: 0x7f0a0098
			public const int exitUntilCollapsed = 2131361944;
			
			// aapt resource value: 0x7f0a009a
			public const int expanded_menu = 2131361946;
			
			// aapt resource value: 0x7f0a0099
			public const int expand_activities_button = 2131361945;
			
			// aapt resource value: 0x7f0a009b
			public const int feedbackInput = 2131361947;
			
			// aapt resource value: 0x7f0a009c
			public const int feedbackInputLayout = 2131361948;
			
			// aapt resource value: 0x7f0a009d
			public const int feedbackLabel = 2131361949;
			
			// aapt resource value: 0x7f0a009e
			public const int feedbackNextButton = 2131361950;
			
			// aapt resource value: 0x7f0a009f
			public const int feedbackSendButton = 2131361951;
			
			// aapt resource value: 0x7f0a00a0
			public const int feedbackValue1Button = 2131361952;
			
			// aapt resource value: 0x7f0a00a1
			public const int feedbackValue2Button = 2131361953;
			
			// aapt resource value: 0x7f0a00a2
			public const int feedbackValue3Button = 2131361954;
			
			// aapt resource value: 0x7f0a00a3
			public const int feedbackValue4Button = 2131361955;
			
			// aapt resource value: 0x7f0a00a4
			public const int feedbackValue5Button = 2131361956;
			
			// aapt resource value: 0x7f0a00a5
			public const int feedbackValue6Button = 2131361957;
			
			// aapt resource value: 0x7f0a00a6
			public const int feedbackValue7Button = 2131361958;
			
			// aapt resource value: 0x7f0a00a7
			public const int feedback_container = 2131361959;
			
			// aapt resource value: 0x7f0a00a8
			public const int feedback_explanation = 2131361960;
			
			// aapt resource value: 0x7f0a00a9
			public const int feedback_frame = 2131361961;
			
			// aapt resource value: 0x7f0a00aa
			public const int feedback_mail = 2131361962;
			
			// aapt resource value: 0x7f0a00ab
			public const int feedback_name = 2131361963;
			
			// aapt resource value: 0x7f0a00ac
			public const int feedback_send = 2131361964;
			
			// aapt resource value: 0x7f0a00ad
			public const int feedback_toolbar = 2131361965;
			
			// aapt resource value: 0x7f0a00ae
			public const int feedback_toolbar_title = 2131361966;
			
			// aapt resource value: 0x7f0a00af
			public const int fill = 2131361967;
			
			// aapt resource value: 0x7f0a00b2
			public const int filled = 2131361970;
			
			// aapt resource value: 0x7f0a00b0
			public const int fill_horizontal = 2131361968;
			
			// aapt resource value: 0x7f0a00b1
			public const int fill_vertical = 2131361969;
			
			// aapt resource value: 0x7f0a00b4
			public const int filters = 2131361972;
			
			// aapt resource value: 0x7f0a00b5
			public const int filters_body = 2131361973;
			
			// aapt resource value: 0x7f0a00b6
			public const int filters_header = 2131361974;
			
			// aapt resource value: 0x7f0a00b3
			public const int filter_summary_label = 2131361971;
			
			// aapt resource value: 0x7f0a00b7
			public const int @fixed = 2131361975;
			
			// aapt resource value: 0x7f0a00b8
			public const int flyoutcontent_appbar = 2131361976;
			
			// aapt resource value: 0x7f0a00b9
			public const int flyoutcontent_recycler = 2131361977;
			
			// aapt resource value: 0x7f0a00ba
			public const int forever = 2131361978;
			
			// aapt resource value: 0x7f0a00bb
			public const int fragment_container_view_tag = 2131361979;
			
			// aapt resource value: 0x7f0a00bc
			public const int frameLayout1 = 2131361980;
			
			// aapt resource value: 0x7f0a0004
			public const int FUNCTION = 2131361796;
			
			// aapt resource value: 0x7f0a00bd
			public const int ghost_view = 2131361981;
			
			// aapt resource value: 0x7f0a00be
			public const int group_divider = 2131361982;
			
			// aapt resource value: 0x7f0a00bf
			public const int home = 2131361983;
			
			// aapt resource value: 0x7f0a00c0
			public const int homeAsUp = 2131361984;
			
			// aapt resource value: 0x7f0a00c1
			public const int home_background = 2131361985;
			
			// aapt resource value: 0x7f0a00c2
			public const int home_free_purchases = 2131361986;
			
			// aapt resource value: 0x7f0a00c3
			public const int home_free_purchases_layout = 2131361987;
			
			// aapt resource value: 0x7f0a00c4
			public const int home_neuzen_image_view = 2131361988;
			
			// aapt resource value: 0x7f0a00c5
			public const int home_purchase = 2131361989;
			
			// aapt resource value: 0x7f0a00c6
			public const int home_search = 2131361990;
			
			// aapt resource value: 0x7f0a00c7
			public const int hybrid = 2131361991;
			
			// aapt resource value: 0x7f0a00ca
			public const int icon = 2131361994;
			
			// aapt resource value: 0x7f0a00cb
			public const int icon_group = 2131361995;
			
			// aapt resource value: 0x7f0a00cc
			public const int icon_only = 2131361996;
			
			// aapt resource value: 0x7f0a00c8
			public const int ic_cross_sized = 2131361992;
			
			// aapt resource value: 0x7f0a00c9
			public const int ic_send_sized = 2131361993;
			
			// aapt resource value: 0x7f0a00cd
			public const int ifRoom = 2131361997;
			
			// aapt resource value: 0x7f0a00ce
			public const int image = 2131361998;
			
			// aapt resource value: 0x7f0a00cf
			public const int imageView = 2131361999;
			
			// aapt resource value: 0x7f0a00d0
			public const int imageView1 = 2131362000;
			
			// aapt resource value: 0x7f0a00d1
			public const int imageView2 = 2131362001;
			
			// aapt resource value: 0x7f0a00d2
			public const int info = 2131362002;
			
			// aapt resource value: 0x7f0a00d3
			public const int infoListView = 2131362003;
			
			// aapt resource value: 0x7f0a00d4
			public const int info_item_image = 2131362004;
			
			// aapt resource value: 0x7f0a00d5
			public const int info_item_text = 2131362005;
			
			// aapt resource value: 0x7f0a00d6
			public const int info_recyclerview = 2131362006;
			
			// aapt resource value: 0x7f0a00d7
			public const int italic = 2131362007;
			
			// aapt resource value: 0x7f0a00d9
			public const int itemText = 2131362009;
			
			// aapt resource value: 0x7f0a00d8
			public const int itemIcon = 2131362008;
			
			// aapt resource value: 0x7f0a00da
			public const int item_block_title = 2131362010;
			
			// aapt resource value: 0x7f0a00db
			public const int item_block_value = 2131362011;
			
			// aapt resource value: 0x7f0a00dc
			public const int item_search_address = 2131362012;
			
			// aapt resource value: 0x7f0a00dd
			public const int item_search_branch_main = 2131362013;
			
			// aapt resource value: 0x7f0a00de
			public const int item_search_branch_other = 2131362014;
			
			// aapt resource value: 0x7f0a00df
			public const int item_search_talroria = 2131362015;
			
			// aapt resource value: 0x7f0a00e0
			public const int item_search_name = 2131362016;
			
			// aapt resource value: 0x7f0a00e1
			public const int item_section_title = 2131362017;
			
			// aapt resource value: 0x7f0a00e2
			public const int item_touch_helper_previous_elevation = 2131362018;
			
			// aapt resource value: 0x7f0a00e3
			public const int labeled = 2131362019;
			
			// aapt resource value: 0x7f0a00e4
			public const int largeLabel = 2131362020;
			
			// aapt resource value: 0x7f0a00e5
			public const int left = 2131362021;
			
			// aapt resource value: 0x7f0a00e6
			public const int light = 2131362022;
			
			// aapt resource value: 0x7f0a00e7
			public const int line1 = 2131362023;
			
			// aapt resource value: 0x7f0a00e8
			public const int line3 = 2131362024;
			
			// aapt resource value: 0x7f0a00e9
			public const int linearLayout1 = 2131362025;
			
			// aapt resource value: 0x7f0a00ea
			public const int linearLayout2 = 2131362026;
			
			// aapt resource value: 0x7f0a00eb
			public const int linearLayout3 = 2131362027;
			
			// aapt resource value: 0x7f0a00ec
			public const int listMode = 2131362028;
			
			// aapt resource value: 0x7f0a00ed
			public const int list_item = 2131362029;
			
			// aapt resource value: 0x7f0a00ee
			public const int main_appbar = 2131362030;
			
			// aapt resource value: 0x7f0a00ef
			public const int main_tablayout = 2131362031;
			
			// aapt resource value: 0x7f0a00f2
			public const int main_container = 2131362034;
			
			// aapt resource value: 0x7f0a00f0
			public const int main_toolbar = 2131362032;
			
			// aapt resource value: 0x7f0a00f4
			public const int main_toolbar_title = 2131362036;
			
			// aapt resource value: 0x7f0a00f1
			public const int main_viewpager = 2131362033;
			
			// aapt resource value: 0x7f0a00f5
			public const int masked = 2131362037;
			
			// aapt resource value: 0x7f0a00f6
			public const int media_actions = 2131362038;
			
			// aapt resource value: 0x7f0a00f7
			public const int media_controller_compat_view_tag = 2131362039;
			
			// aapt resource value: 0x7f0a00f8
			public const int message = 2131362040;
			
			// aapt resource value: 0x7f0a0005
			public const int META = 2131361797;
			
			// aapt resource value: 0x7f0a00f9
			public const int middle = 2131362041;
			
			// aapt resource value: 0x7f0a00fa
			public const int mijneenmanszaak_toolbar = 2131362042;
			
			// aapt resource value: 0x7f0a00fb
			public const int mini = 2131362043;
			
			// aapt resource value: 0x7f0a00fd
			public const int mopinionCardview = 2131362045;
			
			// aapt resource value: 0x7f0a00fc
			public const int mopinionCESquestion = 2131362044;
			
			// aapt resource value: 0x7f0a00fe
			public const int mopinionNpsValue0Button = 2131362046;
			
			// aapt resource value: 0x7f0a00ff
			public const int mopinionNpsValue10Button = 2131362047;
			
			// aapt resource value: 0x7f0a0100
			public const int mopinionNpsValue1Button = 2131362048;
			
			// aapt resource value: 0x7f0a0101
			public const int mopinionNpsValue2Button = 2131362049;
			
			// aapt resource value: 0x7f0a0102
			public const int mopinionNpsValue3Button = 2131362050;
			
			// aapt resource value: 0x7f0a0103
			public const int mopinionNpsValue4Button = 2131362051;
			
			// aapt resource value: 0x7f0a0104
			public const int mopinionNpsValue5Button = 2131362052;
			
			// aapt resource value: 0x7f0a0105
			public const int mopinionNpsValue6Button = 2131362053;
			
			// aapt resource value: 0x7f0a0106
			public const int mopinionNpsValue7Button = 2131362054;
			
			// aapt resource value: 0x7f0a0107
			public const int mopinionNpsValue8Button = 2131362055;
			
			// aapt resource value: 0x7f0a0108
			public const int mopinionNpsValue9Button = 2131362056;
			
			// aapt resource value: 0x7f0a0109
			public const int mopinionOverlay = 2131362057;
			
			// aapt resource value: 0x7f0a010a
			public const int mopinionTitle = 2131362058;
			
			// aapt resource value: 0x7f0a010b
			public const int mopinion_rating1 = 2131362059;
			
			// aapt resource value: 0x7f0a010c
			public const int mopinion_rating2 = 2131362060;
			
			// aapt resource value: 0x7f0a010d
			public const int mopinion_rating3 = 2131362061;
			
			// aapt resource value: 0x7f0a010e
			public const int mopinion_rating4 = 2131362062;
			
			// aapt resource value: 0x7f0a010f
			public const int mopinion_rating5 = 2131362063;
			
			// aapt resource value: 0x7f0a0110
			public const int mopinion_send = 2131362064;
			
			// aapt resource value: 0x7f0a0111
			public const int mopinion_toelichting = 2131362065;
			
			// aapt resource value: 0x7f0a0112
			public const int mopinion_toelichting_hint = 2131362066;
			
			// aapt resource value: 0x7f0a0113
			public const int more_info_cta = 2131362067;
			
			// aapt resource value: 0x7f0a0114
			public const int more_info_toolbar = 2131362068;
			
			// aapt resource value: 0x7f0a0115
			public const int mtrl_child_content_container = 2131362069;
			
			// aapt resource value: 0x7f0a0116
			public const int mtrl_internal_children_alpha_tag = 2131362070;
			
			// aapt resource value: 0x7f0a0117
			public const int multiply = 2131362071;
			
			// aapt resource value: 0x7f0a0118
			public const int navigation_header_container = 2131362072;
			
			// aapt resource value: 0x7f0a0119
			public const int network_error_layout = 2131362073;
			
			// aapt resource value: 0x7f0a011a
			public const int network_error_message = 2131362074;
			
			// aapt resource value: 0x7f0a011b
			public const int network_error_title = 2131362075;
			
			// aapt resource value: 0x7f0a011c
			public const int network_spinner_layout = 2131362076;
			
			// aapt resource value: 0x7f0a011d
			public const int network_spinner_title = 2131362077;
			
			// aapt resource value: 0x7f0a011e
			public const int never = 2131362078;
			
			// aapt resource value: 0x7f0a011f
			public const int noProductsTextView = 2131362079;
			
			// aapt resource value: 0x7f0a0120
			public const int none = 2131362080;
			
			// aapt resource value: 0x7f0a0121
			public const int normal = 2131362081;
			
			// aapt resource value: 0x7f0a0122
			public const int notification_background = 2131362082;
			
			// aapt resource value: 0x7f0a0123
			public const int notification_main_column = 2131362083;
			
			// aapt resource value: 0x7f0a0124
			public const int notification_main_column_container = 2131362084;
			
			// aapt resource value: 0x7f0a0125
			public const int nps_layout = 2131362085;
			
			// aapt resource value: 0x7f0a0126
			public const int off = 2131362086;
			
			// aapt resource value: 0x7f0a0127
			public const int on = 2131362087;
			
			// aapt resource value: 0x7f0a0128
			public const int onboarding_finish = 2131362088;
			
			// aapt resource value: 0x7f0a0129
			public const int onboarding_skip = 2131362089;
			
			// aapt resource value: 0x7f0a012a
			public const int onboarding_tabs = 2131362090;
			
			// aapt resource value: 0x7f0a012b
			public const int onboarding_viewpager = 2131362091;
			
			// aapt resource value: 0x7f0a012c
			public const int open_feedback = 2131362092;
			
			// aapt resource value: 0x7f0a012d
			public const int open_filters_button = 2131362093;
			
			// aapt resource value: 0x7f0a012e
			public const int open_mijneenmanszaak = 2131362094;
			
			// aapt resource value: 0x7f0a012f
			public const int open_mijneenmanszaak_info = 2131362095;
			
			// aapt resource value: 0x7f0a0130
			public const int open_vraag = 2131362096;
			
			// aapt resource value: 0x7f0a0131
			public const int our_other_products_link = 2131362097;
			
			// aapt resource value: 0x7f0a0132
			public const int our_other_products_toolbar = 2131362098;
			
			// aapt resource value: 0x7f0a0133
			public const int outline = 2131362099;
			
			// aapt resource value: 0x7f0a0134
			public const int parallax = 2131362100;
			
			// aapt resource value: 0x7f0a0135
			public const int parentPanel = 2131362101;
			
			// aapt resource value: 0x7f0a0136
			public const int parent_matrix = 2131362102;
			
			// aapt resource value: 0x7f0a0137
			public const int pin = 2131362103;
			
			// aapt resource value: 0x7f0a0138
			public const int product_company_name = 2131362104;
			
			// aapt resource value: 0x7f0a0139
			public const int product_container = 2131362105;
			
			// aapt resource value: 0x7f0a013a
			public const int product_delete = 2131362106;
			
			// aapt resource value: 0x7f0a013b
			public const int product_description = 2131362107;
			
			// aapt resource value: 0x7f0a013c
			public const int product_description_long = 2131362108;
			
			// aapt resource value: 0x7f0a013d
			public const int product_description_seperator = 2131362109;
			
			// aapt resource value: 0x7f0a013e
			public const int product_mopinion_container = 2131362110;
			
			// aapt resource value: 0x7f0a013f
			public const int product_name = 2131362111;
			
			// aapt resource value: 0x7f0a0140
			public const int product_nmi = 2131362112;
			
			// aapt resource value: 0x7f0a0141
			public const int product_purchase = 2131362113;
			
			// aapt resource value: 0x7f0a0142
			public const int product_recyclerview = 2131362114;
			
			// aapt resource value: 0x7f0a0143
			public const int product_toggle_container = 2131362115;
			
			// aapt resource value: 0x7f0a0144
			public const int product_toggle_icon = 2131362116;
			
			// aapt resource value: 0x7f0a0145
			public const int product_toggle_title = 2131362117;
			
			// aapt resource value: 0x7f0a0146
			public const int product_toolbar = 2131362118;
			
			// aapt resource value: 0x7f0a0147
			public const int product_toolbar_title = 2131362119;
			
			// aapt resource value: 0x7f0a0148
			public const int progressBar = 2131362120;
			
			// aapt resource value: 0x7f0a0149
			public const int progressBar1 = 2131362121;
			
			// aapt resource value: 0x7f0a014a
			public const int progress_circular = 2131362122;
			
			// aapt resource value: 0x7f0a014b
			public const int progress_horizontal = 2131362123;
			
			// aapt resource value: 0x7f0a014f
			public const int purchased_free_container = 2131362127;
			
			// aapt resource value: 0x7f0a0150
			public const int purchased_free_left = 2131362128;
			
			// aapt resource value: 0x7f0a0151
			public const int purchased_recyclerview = 2131362129;
			
			// aapt resource value: 0x7f0a014c
			public const int purchase_item_date = 2131362124;
			
			// aapt resource value: 0x7f0a014d
			public const int purchase_item_name = 2131362125;
			
			// aapt resource value: 0x7f0a014e
			public const int purchase_item_product = 2131362126;
			
			// aapt resource value: 0x7f0a0152
			public const int radio = 2131362130;
			
			// aapt resource value: 0x7f0a0153
			public const int ratingButtons = 2131362131;
			
			// aapt resource value: 0x7f0a0154
			public const int relativeLayout1 = 2131362132;
			
			// aapt resource value: 0x7f0a0006
			public const int RemovePurhasedProducts = 2131361798;
			
			// aapt resource value: 0x7f0a0155
			public const int right = 2131362133;
			
			// aapt resource value: 0x7f0a0156
			public const int right_icon = 2131362134;
			
			// aapt resource value: 0x7f0a0157
			public const int right_side = 2131362135;
			
			// aapt resource value: 0x7f0a0158
			public const int satellite = 2131362136;
			
			// aapt resource value: 0x7f0a0159
			public const int save_image_matrix = 2131362137;
			
			// aapt resource value: 0x7f0a015a
			public const int save_non_transition_alpha = 2131362138;
			
			// aapt resource value: 0x7f0a015b
			public const int save_scale_type = 2131362139;
			
			// aapt resource value: 0x7f0a015c
			public const int screen = 2131362140;
			
			// aapt resource value: 0x7f0a015d
			public const int scroll = 2131362141;
			
			// aapt resource value: 0x7f0a0161
			public const int scrollable = 2131362145;
			
			// aapt resource value: 0x7f0a015e
			public const int scrollIndicatorDown = 2131362142;
			
			// aapt resource value: 0x7f0a015f
			public const int scrollIndicatorUp = 2131362143;
			
			// aapt resource value: 0x7f0a0160
			public const int scrollView = 2131362144;
			
			// aapt resource value: 0x7f0a0162
			public const int scrollview_ces_container = 2131362146;
			
			// aapt resource value: 0x7f0a0163
			public const int searchCarouselItem = 2131362147;
			
			// aapt resource value: 0x7f0a0164
			public const int searchCarouselItem_branchType = 2131362148;
			
			// aapt resource value: 0x7f0a0165
			public const int searchCarouselItem_companyAddress = 2131362149;
			
			// aapt resource value: 0x7f0a0166
			public const int searchCarouselItem_companyName = 2131362150;
			
			// aapt resource value: 0x7f0a0167
			public const int searchCarouselItem_itemNumber = 2131362151;
			
			// aapt resource value: 0x7f0a0168
			public const int searchCarouselItem_registrationNumber = 2131362152;
			
			// aapt resource value: 0x7f0a0169
			public const int search_badge = 2131362153;
			
			// aapt resource value: 0x7f0a016a
			public const int search_bar = 2131362154;
			
			// aapt resource value: 0x7f0a016b
			public const int search_button = 2131362155;
			
			// aapt resource value: 0x7f0a016c
			public const int search_clearText = 2131362156;
			
			// aapt resource value: 0x7f0a016d
			public const int search_close_btn = 2131362157;
			
			// aapt resource value: 0x7f0a016e
			public const int search_edit_frame = 2131362158;
			
			// aapt resource value: 0x7f0a016f
			public const int search_filter_warning = 2131362159;
			
			// aapt resource value: 0x7f0a0170
			public const int search_go_btn = 2131362160;
			
			// aapt resource value: 0x7f0a0171
			public const int search_input = 2131362161;
			
			// aapt resource value: 0x7f0a0172
			public const int search_mag_icon = 2131362162;
			
			// aapt resource value: 0x7f0a0173
			public const int search_plate = 2131362163;
			
			// aapt resource value: 0x7f0a0174
			public const int search_query_layout = 2131362164;
			
			// aapt resource value: 0x7f0a0175
			public const int search_recyclerview = 2131362165;
			
			// aapt resource value: 0x7f0a0176
			public const int search_resultList_layout = 2131362166;
			
			// aapt resource value: 0x7f0a0177
			public const int search_resultMap_carouselViewPager = 2131362167;
			
			// aapt resource value: 0x7f0a0178
			public const int search_resultMap_layout = 2131362168;
			
			// aapt resource value: 0x7f0a0179
			public const int search_resultMap_progress = 2131362169;
			
			// aapt resource value: 0x7f0a017a
			public const int search_results = 2131362170;
			
			// aapt resource value: 0x7f0a017b
			public const int search_seperator = 2131362171;
			
			// aapt resource value: 0x7f0a017c
			public const int search_src_text = 2131362172;
			
			// aapt resource value: 0x7f0a017d
			public const int search_tip = 2131362173;
			
			// aapt resource value: 0x7f0a017e
			public const int search_toggleMap = 2131362174;
			
			// aapt resource value: 0x7f0a017f
			public const int search_voice_btn = 2131362175;
			
			// aapt resource value: 0x7f0a0181
			public const int selected = 2131362177;
			
			// aapt resource value: 0x7f0a0180
			public const int select_dialog_listview = 2131362176;
			
			// aapt resource value: 0x7f0a0009
			public const int SharePurhasedProducts = 2131361801;
			
			// aapt resource value: 0x7f0a0182
			public const int shellcontent_appbar = 2131362178;
			
			// aapt resource value: 0x7f0a0183
			public const int shellcontent_toolbar = 2131362179;
			
			// aapt resource value: 0x7f0a0007
			public const int SHIFT = 2131361799;
			
			// aapt resource value: 0x7f0a0184
			public const int shortcut = 2131362180;
			
			// aapt resource value: 0x7f0a0185
			public const int showCustom = 2131362181;
			
			// aapt resource value: 0x7f0a0186
			public const int showHome = 2131362182;
			
			// aapt resource value: 0x7f0a0187
			public const int showTitle = 2131362183;
			
			// aapt resource value: 0x7f0a0188
			public const int smallLabel = 2131362184;
			
			// aapt resource value: 0x7f0a0189
			public const int snackbar_action = 2131362185;
			
			// aapt resource value: 0x7f0a018a
			public const int snackbar_text = 2131362186;
			
			// aapt resource value: 0x7f0a018b
			public const int snap = 2131362187;
			
			// aapt resource value: 0x7f0a018c
			public const int snapMargins = 2131362188;
			
			// aapt resource value: 0x7f0a018d
			public const int spacer = 2131362189;
			
			// aapt resource value: 0x7f0a018e
			public const int special_effects_controller_view_tag = 2131362190;
			
			// aapt resource value: 0x7f0a018f
			public const int split_action_bar = 2131362191;
			
			// aapt resource value: 0x7f0a0190
			public const int src_atop = 2131362192;
			
			// aapt resource value: 0x7f0a0191
			public const int src_in = 2131362193;
			
			// aapt resource value: 0x7f0a0192
			public const int src_over = 2131362194;
			
			// aapt resource value: 0x7f0a0193
			public const int standard = 2131362195;
			
			// aapt resource value: 0x7f0a0194
			public const int start = 2131362196;
			
			// aapt resource value: 0x7f0a0195
			public const int status_bar_latest_event_content = 2131362197;
			
			// aapt resource value: 0x7f0a0196
			public const int stretch = 2131362198;
			
			// aapt resource value: 0x7f0a0197
			public const int submenuarrow = 2131362199;
			
			// aapt resource value: 0x7f0a0198
			public const int submit_area = 2131362200;
			
			// aapt resource value: 0x7f0a019b
			public const int switchs_nevenvestigingen = 2131362203;
			
			// aapt resource value: 0x7f0a0199
			public const int switch_hoofdvestigingen = 2131362201;
			
			// aapt resource value: 0x7f0a019a
			public const int switch_rechtspersonen = 2131362202;
			
			// aapt resource value: 0x7f0a0008
			public const int SYM = 2131361800;
			
			// aapt resource value: 0x7f0a019e
			public const int tabbar = 2131362206;
			
			// aapt resource value: 0x7f0a019f
			public const int tabbar_button_more = 2131362207;
			
			// aapt resource value: 0x7f0a01a0
			public const int tabbar_button_more_ic = 2131362208;
			
			// aapt resource value: 0x7f0a01a1
			public const int tabbar_button_more_label = 2131362209;
			
			// aapt resource value: 0x7f0a01a2
			public const int tabbar_button_products = 2131362210;
			
			// aapt resource value: 0x7f0a01a3
			public const int tabbar_button_products_ic = 2131362211;
			
			// aapt resource value: 0x7f0a01a4
			public const int tabbar_button_products_label = 2131362212;
			
			// aapt resource value: 0x7f0a01a5
			public const int tabbar_button_search = 2131362213;
			
			// aapt resource value: 0x7f0a01a6
			public const int tabbar_button_search_ic = 2131362214;
			
			// aapt resource value: 0x7f0a01a7
			public const int tabbar_button_search_label = 2131362215;
			
			// aapt resource value: 0x7f0a019c
			public const int tabLayout = 2131362204;
			
			// aapt resource value: 0x7f0a019d
			public const int tabMode = 2131362205;
			
			// aapt resource value: 0x7f0a01a8
			public const int tag_accessibility_actions = 2131362216;
			
			// aapt resource value: 0x7f0a01a9
			public const int tag_accessibility_clickable_spans = 2131362217;
			
			// aapt resource value: 0x7f0a01aa
			public const int tag_accessibility_heading = 2131362218;
			
			// aapt resource value: 0x7f0a01ab
			public const int tag_accessibility_pane_title = 2131362219;
			
			// aapt resource value: 0x7f0a01ac
			public const int tag_on_apply_window_listener = 2131362220;
			
			// aapt resource value: 0x7f0a01ad
			public const int tag_on_receive_content_listener = 2131362221;
			
			// aapt resource value: 0x7f0a01ae
			public const int tag_on_receive_content_mime_types = 2131362222;
			
			// aapt resource value: 0x7f0a01af
			public const int tag_screen_reader_focusable = 2131362223;
			
			// aapt resource value: 0x7f0a01b0
			public const int tag_state_description = 2131362224;
			
			// aapt resource value: 0x7f0a01b1
			public const int tag_transition_group = 2131362225;
			
			// aapt resource value: 0x7f0a01b2
			public const int tag_unhandled_key_event_manager = 2131362226;
			
			// aapt resource value: 0x7f0a01b3
			public const int tag_unhandled_key_listeners = 2131362227;
			
			// aapt resource value: 0x7f0a01b4
			public const int tag_window_insets_animation_callback = 2131362228;
			
			// aapt resource value: 0x7f0a01b5
			public const int terrain = 2131362229;
			
			// aapt resource value: 0x7f0a01b6
			public const int text = 2131362230;
			
			// aapt resource value: 0x7f0a01b7
			public const int text2 = 2131362231;
			
			// aapt resource value: 0x7f0a01c1
			public const int textinput_counter = 2131362241;
			
			// aapt resource value: 0x7f0a01c2
			public const int textinput_error = 2131362242;
			
			// aapt resource value: 0x7f0a01c3
			public const int textinput_helper_text = 2131362243;
			
			// aapt resource value: 0x7f0a01b8
			public const int textSpacerNoButtons = 2131362232;
			
			// aapt resource value: 0x7f0a01b9
			public const int textSpacerNoTitle = 2131362233;
			
			// aapt resource value: 0x7f0a01ba
			public const int textStart = 2131362234;
			
			// aapt resource value: 0x7f0a01bb
			public const int textView = 2131362235;
			
			// aapt resource value: 0x7f0a01bc
			public const int textView1 = 2131362236;
			
			// aapt resource value: 0x7f0a01bd
			public const int textView2 = 2131362237;
			
			// aapt resource value: 0x7f0a01be
			public const int textView3 = 2131362238;
			
			// aapt resource value: 0x7f0a01bf
			public const int textView4 = 2131362239;
			
			// aapt resource value: 0x7f0a01c0
			public const int text_input_password_toggle = 2131362240;
			
			// aapt resource value: 0x7f0a01c4
			public const int time = 2131362244;
			
			// aapt resource value: 0x7f0a01c5
			public const int title = 2131362245;
			
			// aapt resource value: 0x7f0a01c6
			public const int titleDividerNoCustom = 2131362246;
			
			// aapt resource value: 0x7f0a01c7
			public const int title_template = 2131362247;
			
			// aapt resource value: 0x7f0a01c8
			public const int toelichting_label = 2131362248;
			
			// aapt resource value: 0x7f0a01c9
			public const int top = 2131362249;
			
			// aapt resource value: 0x7f0a01ca
			public const int topPanel = 2131362250;
			
			// aapt resource value: 0x7f0a01cb
			public const int touch_outside = 2131362251;
			
			// aapt resource value: 0x7f0a01cc
			public const int transition_current_scene = 2131362252;
			
			// aapt resource value: 0x7f0a01cd
			public const int transition_layout_save = 2131362253;
			
			// aapt resource value: 0x7f0a01ce
			public const int transition_position = 2131362254;
			
			// aapt resource value: 0x7f0a01cf
			public const int transition_scene_layoutid_cache = 2131362255;
			
			// aapt resource value: 0x7f0a01d0
			public const int transition_transform = 2131362256;
			
			// aapt resource value: 0x7f0a01d1
			public const int @unchecked = 2131362257;
			
			// aapt resource value: 0x7f0a01d2
			public const int uniform = 2131362258;
			
			// aapt resource value: 0x7f0a01d3
			public const int unlabeled = 2131362259;
			
			// aapt resource value: 0x7f0a01d4
			public const int up = 2131362260;
			
			// aapt resource value: 0x7f0a01d5
			public const int useLogo = 2131362261;
			
			// aapt resource value: 0x7f0a01d6
			public const int view1 = 2131362262;
			
			// aapt resource value: 0x7f0a01db
			public const int viewpager = 2131362267;
			
			// aapt resource value: 0x7f0a01d7
			public const int view_offset_helper = 2131362263;
			
			// aapt resource value: 0x7f0a01d8
			public const int view_tree_lifecycle_owner = 2131362264;
			
			// aapt resource value: 0x7f0a01d9
			public const int view_tree_saved_state_registry_owner = 2131362265;
			
			// aapt resource value: 0x7f0a01da
			public const int view_tree_view_model_store_owner = 2131362266;
			
			// aapt resource value: 0x7f0a01dc
			public const int visible = 2131362268;
			
			// aapt resource value: 0x7f0a01dd
			public const int visible_removing_fragment_view_tag = 2131362269;
			
			// aapt resource value: 0x7f0a01de
			public const int webView = 2131362270;
			
			// aapt resource value: 0x7f0a01e0
			public const int webview = 2131362272;
			
			// aapt resource value: 0x7f0a01df
			public const int webViewProgress = 2131362271;
			
			// aapt resource value: 0x7f0a01e1
			public const int wide = 2131362273;
			
			// aapt resource value: 0x7f0a01e2
			public const int window = 2131362274;
			
			// aapt resource value: 0x7f0a01e3
			public const int withText = 2131362275;
			
			// aapt resource value: 0x7f0a01e4
			public const int wrap_content = 2131362276;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Integer {
			
			// aapt resource value: 0x7f0b0000
			public const int abc_config_activityDefaultDur = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int abc_config_activityShortDur = 2131427329;
			
			// aapt resource value: 0x7f0b0002
			public const int app_bar_elevation_anim_duration = 2131427330;
			
			// aapt resource value: 0x7f0b0003
			public const int bottom_sheet_slide_duration = 2131427331;
			
			// aapt resource value: 0x7f0b0004
			public const int cancel_button_image_alpha = 2131427332;
			
			// aapt resource value: 0x7f0b0005
			public const int config_tooltipAnimTime = 2131427333;
			
			// aapt resource value: 0x7f0b0006
			public const int design_snackbar_text_max_lines = 2131427334;
			
			// aapt resource value: 0x7f0b0007
			public const int design_tab_indicator_anim_duration_ms = 2131427335;
			
			// aapt resource value: 0x7f0b0008
			public const int google_play_services_version = 2131427336;
			
			// aapt resource value: 0x7f0b0009
			public const int hide_password_duration = 2131427337;
			
			// aapt resource value: 0x7f0b000a
			public const int mtrl_btn_anim_delay_ms = 2131427338;
			
			// aapt resource value: 0x7f0b000b
			public const int mtrl_btn_anim_duration_ms = 2131427339;
			
			// aapt resource value: 0x7f0b000c
			public const int mtrl_chip_anim_duration = 2131427340;
			
			// aapt resource value: 0x7f0b000d
			public const int mtrl_tab_indicator_anim_duration_ms = 2131427341;
			
			// aapt resource value: 0x7f0b000e
			public const int show_password_duration = 2131427342;
			
			// aapt resource value: 0x7f0b000f
			public const int status_bar_notification_info_maxnum = 2131427343;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public partial class Interpolator {
			
			// aapt resource value: 0x7f0c0000
			public const int btn_checkbox_checked_mtrl_animation_interpolator_0 = 2131492864;
			
			// aapt resource value: 0x7f0c0001
			public const int btn_checkbox_checked_mtrl_animation_interpolator_1 = 2131492865;
			
			// aapt resource value: 0x7f0c0002
			public const int btn_checkbox_unchecked_mtrl_animation_interpolator_0 = 2131492866;
			
			// aapt resource value: 0x7f0c0003
			public const int btn_checkbox_unchecked_mtrl_animation_interpolator_1 = 2131492867;
			
			// aapt resource value: 0x7f0c0004
			public const int btn_radio_to_off_mtrl_animation_interpolator_0 = 2131492868;
			
			// aapt resource value: 0x7f0c0005
			public const int btn_radio_to_on_mtrl_animation_interpolator_0 = 2131492869;
			
			// aapt resource value: 0x7f0c0006
			public const int fast_out_slow_in = 2131492870;
			
			// aapt resource value: 0x7f0c0007
			public const int mtrl_fast_out_linear_in = 2131492871;
			
			// aapt resource value: 0x7f0c0008
			public const int mtrl_fast_out_slow_in = 2131492872;
			
			// aapt resource value: 0x7f0c0009
			public const int mtrl_linear = 2131492873;
			
			// aapt resource value: 0x7f0c000a
			public const int mtrl_linear_out_slow_in = 2131492874;
			
			static Interpolator() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Interpolator() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f0d0000
			public const int abc_action_bar_title_item = 2131558400;
			
			// aapt resource value: 0x7f0d0001
			public const int abc_action_bar_up_container = 2131558401;
			
			// aapt resource value: 0x7f0d0002
			public const int abc_action_menu_item_layout = 2131558402;
			
			// aapt resource value: 0x7f0d0003
			public const int abc_action_menu_layout = 2131558403;
			
			// aapt resource value: 0x7f0d0004
			public const int abc_action_mode_bar = 2131558404;
			
			// aapt resource value: 0x7f0d0005
			public const int abc_action_mode_close_item_material = 2131558405;
			
			// aapt resource value: 0x7f0d0006
			public const int abc_activity_chooser_view = 2131558406;
			
			// aapt resource value: 0x7f0d0007
			public const int abc_activity_chooser_view_list_item = 2131558407;
			
			// aapt resource value: 0x7f0d0008
			public const int abc_alert_dialog_button_bar_material = 2131558408;
			
			// aapt resource value: 0x7f0d0009
			public const int abc_alert_dialog_material = 2131558409;
			
			// aapt resource value: 0x7f0d000a
			public const int abc_alert_dialog_title_material = 2131558410;
			
			// aapt resource value: 0x7f0d000b
			public const int abc_cascading_menu_item_layout = 2131558411;
			
			// aapt resource value: 0x7f0d000c
			public const int abc_dialog_title_material = 2131558412;
			
			// aapt resource value: 0x7f0d000d
			public const int abc_expanded_menu_layout = 2131558413;
			
			// aapt resource value: 0x7f0d000e
			public const int abc_list_menu_item_checkbox = 2131558414;
			
			// aapt resource value: 0x7f0d000f
			public const int abc_list_menu_item_icon = 2131558415;
			
			// aapt resource value: 0x7f0d0010
			public const int abc_list_menu_item_layout = 2131558416;
			
			// aapt resource value: 0x7f0d0011
			public const int abc_list_menu_item_radio = 2131558417;
			
			// aapt resource value: 0x7f0d0012
			public const int abc_popup_menu_header_item_layout = 2131558418;
			
			// aapt resource value: 0x7f0d0013
			public const int abc_popup_menu_item_layout = 2131558419;
			
			// aapt resource value: 0x7f0d0014
			public const int abc_screen_content_include = 2131558420;
			
			// aapt resource value: 0x7f0d0015
			public const int abc_screen_simple = 2131558421;
			
			// aapt resource value: 0x7f0d0016
			public const int abc_screen_simple_overlay_action_mode = 2131558422;
			
			// aapt resource value: 0x7f0d0017
			public const int abc_screen_toolbar = 2131558423;
			
			// aapt resource value: 0x7f0d0018
			public const int abc_search_dropdown_item_icons_2line = 2131558424;
			
			// aapt resource value: 0x7f0d0019
			public const int abc_search_view = 2131558425;
			
			// aapt resource value: 0x7f0d001a
			public const int abc_select_dialog_material = 2131558426;
			
			// aapt resource value: 0x7f0d001b
			public const int abc_tooltip = 2131558427;
			
			// aapt resource value: 0x7f0d001c
			public const int AboutApp = 2131558428;
			
			// aapt resource value: 0x7f0d001d
			public const int amu_info_window = 2131558429;
			
			// aapt resource value: 0x7f0d001e
			public const int amu_text_bubble = 2131558430;
			
			// aapt resource value: 0x7f0d001f
			public const int amu_webview = 2131558431;
			
			// aapt resource value: 0x7f0d0020
			public const int bb_bottom_bar_item_container = 2131558432;
			
			// aapt resource value: 0x7f0d0021
			public const int bb_bottom_bar_item_container_tablet = 2131558433;
			
			// aapt resource value: 0x7f0d0022
			public const int bb_bottom_bar_item_fixed = 2131558434;
			
			// aapt resource value: 0x7f0d0023
			public const int bb_bottom_bar_item_fixed_tablet = 2131558435;
			
			// aapt resource value: 0x7f0d0024
			public const int bb_bottom_bar_item_shifting = 2131558436;
			
			// aapt resource value: 0x7f0d0025
			public const int BottomTabLayout = 2131558437;
			
			// aapt resource value: 0x7f0d0026
			public const int browser_actions_context_menu_page = 2131558438;
			
			// aapt resource value: 0x7f0d0027
			public const int browser_actions_context_menu_row = 2131558439;
			
			// aapt resource value: 0x7f0d0028
			public const int Company = 2131558440;
			
			// aapt resource value: 0x7f0d0029
			public const int CompanyDetails = 2131558441;
			
			// aapt resource value: 0x7f0d002a
			public const int CompanyDetailsItem = 2131558442;
			
			// aapt resource value: 0x7f0d002b
			public const int CompanyDetailsItemEmpty = 2131558443;
			
			// aapt resource value: 0x7f0d002c
			public const int CompanyList = 2131558444;
			
			// aapt resource value: 0x7f0d002d
			public const int CompanyListItem = 2131558445;
			
			// aapt resource value: 0x7f0d002e
			public const int CompanyListItemEmpty = 2131558446;
			
			// aapt resource value: 0x7f0d002f
			public const int CompanyListMapCarouselItem = 2131558447;
			
			// aapt resource value: 0x7f0d0030
			public const int ContactChoiceActivity = 2131558448;
			
			// aapt resource value: 0x7f0d0031
			public const int custom_dialog = 2131558449;
			
			// aapt resource value: 0x7f0d0032
			public const int design_bottom_navigation_item = 2131558450;
			
			// aapt resource value: 0x7f0d0033
			public const int design_bottom_sheet_dialog = 2131558451;
			
			// aapt resource value: 0x7f0d0034
			public const int design_layout_snackbar = 2131558452;
			
			// aapt resource value: 0x7f0d0035
			public const int design_layout_snackbar_include = 2131558453;
			
			// aapt resource value: 0x7f0d0036
			public const int design_layout_tab_icon = 2131558454;
			
			// aapt resource value: 0x7f0d0037
			public const int design_layout_tab_text = 2131558455;
			
			// aapt resource value: 0x7f0d0038
			public const int design_menu_item_action_area = 2131558456;
			
			// aapt resource value: 0x7f0d0039
			public const int design_navigation_item = 2131558457;
			
			// aapt resource value: 0x7f0d003a
			public const int design_navigation_item_header = 2131558458;
			
			// aapt resource value: 0x7f0d003b
			public const int design_navigation_item_separator = 2131558459;
			
			// aapt resource value: 0x7f0d003c
			public const int design_navigation_item_subheader = 2131558460;
			
			// aapt resource value: 0x7f0d003d
			public const int design_navigation_menu = 2131558461;
			
			// aapt resource value: 0x7f0d003e
			public const int design_navigation_menu_item = 2131558462;
			
			// aapt resource value: 0x7f0d003f
			public const int design_text_input_password_icon = 2131558463;
			
			// aapt resource value: 0x7f0d0040
			public const int Feedback = 2131558464;
			
			// aapt resource value: 0x7f0d0041
			public const int FeedbackFragment = 2131558465;
			
			// aapt resource value: 0x7f0d0042
			public const int FlyoutContent = 2131558466;
			
			// aapt resource value: 0x7f0d0043
			public const int Home = 2131558467;
			
			// aapt resource value: 0x7f0d0044
			public const int Information = 2131558468;
			
			// aapt resource value: 0x7f0d0045
			public const int InformationItem = 2131558469;
			
			// aapt resource value: 0x7f0d0046
			public const int InformationView = 2131558470;
			
			// aapt resource value: 0x7f0d0047
			public const int InformationViewItem = 2131558471;
			
			// aapt resource value: 0x7f0d0048
			public const int LegalDialog = 2131558472;
			
			// aapt resource value: 0x7f0d0049
			public const int Main = 2131558473;
			
			// aapt resource value: 0x7f0d004a
			public const int MijnEenmanszaakActivity = 2131558474;
			
			// aapt resource value: 0x7f0d004b
			public const int MopinionFeedback = 2131558475;
			
			// aapt resource value: 0x7f0d004c
			public const int MoreInfoActivity = 2131558476;
			
			// aapt resource value: 0x7f0d004d
			public const int mtrl_layout_snackbar = 2131558477;
			
			// aapt resource value: 0x7f0d004e
			public const int mtrl_layout_snackbar_include = 2131558478;
			
			// aapt resource value: 0x7f0d004f
			public const int notification_action = 2131558479;
			
			// aapt resource value: 0x7f0d0050
			public const int notification_action_tombstone = 2131558480;
			
			// aapt resource value: 0x7f0d0051
			public const int notification_media_action = 2131558481;
			
			// aapt resource value: 0x7f0d0052
			public const int notification_media_cancel_action = 2131558482;
			
			// aapt resource value: 0x7f0d0053
			public const int notification_template_big_media = 2131558483;
			
			// aapt resource value: 0x7f0d0054
			public const int notification_template_big_media_custom = 2131558484;
			
			// aapt resource value: 0x7f0d0055
			public const int notification_template_big_media_narrow = 2131558485;
			
			// aapt resource value: 0x7f0d0056
			public const int notification_template_big_media_narrow_custom = 2131558486;
			
			// aapt resource value: 0x7f0d0057
			public const int notification_template_custom_big = 2131558487;
			
			// aapt resource value: 0x7f0d0058
			public const int notification_template_icon_group = 2131558488;
			
			// aapt resource value: 0x7f0d0059
			public const int notification_template_lines_media = 2131558489;
			
			// aapt resource value: 0x7f0d005a
			public const int notification_template_media = 2131558490;
			
			// aapt resource value: 0x7f0d005b
			public const int notification_template_media_custom = 2131558491;
			
			// aapt resource value: 0x7f0d005c
			public const int notification_template_part_chronometer = 2131558492;
			
			// aapt resource value: 0x7f0d005d
			public const int notification_template_part_time = 2131558493;
			
			// aapt resource value: 0x7f0d005e
			public const int Onboarding = 2131558494;
			
			// aapt resource value: 0x7f0d005f
			public const int OnboardingDialog = 2131558495;
			
			// aapt resource value: 0x7f0d0060
			public const int OnboardingPurchases = 2131558496;
			
			// aapt resource value: 0x7f0d0061
			public const int OnboardingSlide = 2131558497;
			
			// aapt resource value: 0x7f0d0062
			public const int OnboardingStart = 2131558498;
			
			// aapt resource value: 0x7f0d0063
			public const int OurOtherProductsActivity = 2131558499;
			
			// aapt resource value: 0x7f0d0064
			public const int Product = 2131558500;
			
			// aapt resource value: 0x7f0d0065
			public const int ProductMopinion = 2131558501;
			
			// aapt resource value: 0x7f0d0066
			public const int ProductOrderItemBlock = 2131558502;
			
			// aapt resource value: 0x7f0d0067
			public const int ProductOrderItemSection = 2131558503;
			
			// aapt resource value: 0x7f0d0068
			public const int ProductOrderSeperator = 2131558504;
			
			// aapt resource value: 0x7f0d0069
			public const int Purchased = 2131558505;
			
			// aapt resource value: 0x7f0d006a
			public const int PurchaseItem = 2131558506;
			
			// aapt resource value: 0x7f0d006b
			public const int PurchaseItemEmpty = 2131558507;
			
			// aapt resource value: 0x7f0d006c
			public const int RootLayout = 2131558508;
			
			// aapt resource value: 0x7f0d006d
			public const int select_dialog_item_material = 2131558509;
			
			// aapt resource value: 0x7f0d006e
			public const int select_dialog_multichoice_material = 2131558510;
			
			// aapt resource value: 0x7f0d006f
			public const int select_dialog_singlechoice_material = 2131558511;
			
			// aapt resource value: 0x7f0d0070
			public const int ShellContent = 2131558512;
			
			// aapt resource value: 0x7f0d0071
			public const int support_simple_spinner_dropdown_item = 2131558513;
			
			// aapt resource value: 0x7f0d0072
			public const int WebView = 2131558514;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class Menu {
			
			// aapt resource value: 0x7f0e0000
			public const int BottomNavigationBar = 2131623936;
			
			// aapt resource value: 0x7f0e0001
			public const int PurchasedProductOverflowMenu = 2131623937;
			
			static Menu() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Menu() {
			}
		}
		
		public partial class Mipmap {
			
			// aapt resource value: 0x7f0f0000
			public const int ic_launcher = 2131689472;
			
			// aapt resource value: 0x7f0f0001
			public const int ic_launcher_round = 2131689473;
			
			static Mipmap() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap() {
			}
		}
	}
}
#pragma warning restore 1591
