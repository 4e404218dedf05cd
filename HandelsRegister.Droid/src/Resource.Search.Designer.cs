// Resource ids of the search side's layouts, strings, arrays, colours and drawables.
namespace HandelsRegister.Droid
{
	public partial class Resource
	{
		public partial class Id
		{
			public const int CompanyList_NetworkErrorLayout = 0x7f0b0100;
			public const int CompanyList_NetworkErrorMessage = 0x7f0b0101;
			public const int CompanyList_NetworkErrorTitle = 0x7f0b0102;
			public const int CompanyList_QueryLayout = 0x7f0b0103;
			public const int CompanyList_ResultCount = 0x7f0b0104;
			public const int CompanyList_ResultListLayout_RecyclerView = 0x7f0b0105;
			public const int CompanyList_ResultListLayout_SwipeRefreshLayout = 0x7f0b0106;
			public const int CompanyList_ResultListLayout_TipLayout = 0x7f0b0107;
			public const int CompanyList_ResultMapLayout = 0x7f0b0108;
			public const int CompanyList_ResultMapLayout_CarouselViewPager = 0x7f0b0109;
			public const int CompanyList_ResultMapLayout_SwipeRefreshLayout = 0x7f0b010a;
			public const int CompanyList_btn_Clear = 0x7f0b010b;
			public const int CompanyList_btn_ToggleMap = 0x7f0b010c;
			public const int CompanyList_filtersBodyLayout = 0x7f0b010d;
			public const int CompanyList_filtersBodyLayout_SearchWithFiltersButton = 0x7f0b010e;
			public const int CompanyList_filtersButtonClosed = 0x7f0b010f;
			public const int CompanyList_filtersButtonOpen = 0x7f0b0110;
			public const int CompanyList_filtersSectionLayout = 0x7f0b0111;
			public const int CompanyList_filtersSectionLayout_FilterSummaryLabel = 0x7f0b0112;
			public const int CompanyList_filtersWarningLayout = 0x7f0b0113;
			public const int CompanyList_input_Search = 0x7f0b0114;
			public const int CompanyList_search_Result_Seperator = 0x7f0b0115;
			public const int CompanyList_switchHoofdvestigingen = 0x7f0b0116;
			public const int CompanyList_switchNevenvestigingen = 0x7f0b0117;
			public const int CompanyList_switchRechtspersonen = 0x7f0b0118;
			public const int about_app_link = 0x7f0b0119;
			public const int about_version_name = 0x7f0b011a;
			public const int branch_type = 0x7f0b011b;
			public const int carousel_item = 0x7f0b011c;
			public const int company_address = 0x7f0b011d;
			public const int company_name = 0x7f0b011e;
			public const int eenmanszaak_button_bestuurslink = 0x7f0b011f;
			public const int eenmanszaak_button_bestuurslink_info = 0x7f0b0120;
			public const int explanation_edit_text = 0x7f0b0121;
			public const int externalAppsSource = 0x7f0b0122;
			public const int infoList = 0x7f0b0123;
			public const int item_holder = 0x7f0b0124;
			public const int item_number = 0x7f0b0125;
			public const int mail_edit_text = 0x7f0b0126;
			public const int name_edit_text = 0x7f0b0127;
			public const int networkErrorLayout = 0x7f0b0128;
			public const int networkErrorMessage = 0x7f0b0129;
			public const int networkErrorTitle = 0x7f0b012a;
			public const int networkSpinnerLayout = 0x7f0b012b;
			public const int no_connection_layout = 0x7f0b012c;
			public const int no_connection_message = 0x7f0b012d;
			public const int no_connection_title = 0x7f0b012e;
			public const int open_feedback_choice = 0x7f0b012f;
			public const int open_vraag_choice = 0x7f0b0130;
			public const int rating1 = 0x7f0b0131;
			public const int rating2 = 0x7f0b0132;
			public const int rating3 = 0x7f0b0133;
			public const int rating4 = 0x7f0b0134;
			public const int rating5 = 0x7f0b0135;
			public const int registration_number = 0x7f0b0136;
			public const int send_button = 0x7f0b0137;
			public const int toelichtingEditText = 0x7f0b0138;
			public const int toelichtingHintLabel = 0x7f0b0139;
			public const int toelichtingLabel = 0x7f0b013a;
			public const int toelichtingSendButton = 0x7f0b013b;
			public const int toolbar = 0x7f0b013c;
			public const int toolbarTitle = 0x7f0b013d;
			public const int toolbar_subtitle = 0x7f0b013e;
			public const int viaTalroriaSource = 0x7f0b013f;
		}

		public partial class Layout
		{
			public const int activity_about = 0x7f0d0100;
			public const int activity_contact_choice = 0x7f0d0101;
			public const int activity_feedback = 0x7f0d0102;
			public const int activity_mijn_eenmanszaak = 0x7f0d0103;
			public const int activity_mopinion_feedback = 0x7f0d0104;
			public const int activity_more_info = 0x7f0d0105;
			public const int activity_our_other_products = 0x7f0d0106;
			public const int fragment_company_list_map_view_carousel_item = 0x7f0d0107;
			public const int fragment_feedback = 0x7f0d0108;
			public const int fragment_information = 0x7f0d0109;
			public const int list = 0x7f0d010a;
		}

		public partial class String
		{
			public const int HPFeedbackDialogConfirm = 0x7f0d0200;
			public const int InfoAndSupport = 0x7f0d0201;
			public const int TALRORIA_App_PlayStore = 0x7f0d0202;
			public const int about_url = 0x7f0d0203;
			public const int mopinion_feedback_description = 0x7f0d0204;
			public const int mopinion_feedback_description_high = 0x7f0d0205;
			public const int mopinion_feedback_description_low = 0x7f0d0206;
			public const int more_info_via_de_talroria_link = 0x7f0d0207;
			public const int our_other_products_link = 0x7f0d0208;
		}

		public partial class Array
		{
			public const int feedback_options = 0x7f0d0300;
			public const int information_array = 0x7f0d0301;
		}

		public partial class Color
		{
			public const int colorPrimaryLight = 0x7f0d0400;
			public const int grayscale_navigation_bar = 0x7f0d0401;
		}

		public partial class Drawable
		{
			public const int ic_map_white_24dp = 0x7f0d0500;
			public const int icon_advice_nav = 0x7f0d0501;
			public const int icon_information = 0x7f0d0502;
			public const int icon_kvkapp = 0x7f0d0503;
			public const int icon_own_company = 0x7f0d0504;
			public const int icon_products = 0x7f0d0505;
			public const int icon_rate_nav = 0x7f0d0506;
			public const int map_marker_cluster = 0x7f0d0507;
			public const int map_marker_deselected = 0x7f0d0508;
			public const int map_marker_selected = 0x7f0d0509;
			public const int navigation_list_outline = 0x7f0d050a;
		}
	}
}
