// Resource ids of the purchase side's layouts, strings, colours and drawables.
namespace HandelsRegister.Droid
{
	public partial class Resource
	{
		public partial class Id
		{
			public const int cesLayout = 0x7f0c1000;
			public const int ces_ratingbuttons = 0x7f0c1001;
			public const int companyName = 0x7f0c1002;
			public const int company_location = 0x7f0c1003;
			public const int company_talroria = 0x7f0c1004;
			public const int confirmationDescription = 0x7f0c1005;
			public const int confirmationLayout = 0x7f0c1006;
			public const int confirmationTitle = 0x7f0c1007;
			public const int eensOneensLayout = 0x7f0c1008;
			public const int error_description = 0x7f0c1009;
			public const int error_header = 0x7f0c100a;
			public const int error_layout = 0x7f0c100b;
			public const int fragment_holder = 0x7f0c100c;
			public const int mopinionDismissButton = 0x7f0c100d;
			public const int mopinionFeedbackInput = 0x7f0c100e;
			public const int mopinionFeedbackInputLayout = 0x7f0c100f;
			public const int mopinionFeedbackLabel = 0x7f0c1010;
			public const int mopinionNextButton = 0x7f0c1011;
			public const int mopinionSendButton = 0x7f0c1012;
			public const int mopinionValue1Button = 0x7f0c1013;
			public const int mopinionValue2Button = 0x7f0c1014;
			public const int mopinionValue3Button = 0x7f0c1015;
			public const int mopinionValue4Button = 0x7f0c1016;
			public const int mopinionValue5Button = 0x7f0c1017;
			public const int mopinionValue6Button = 0x7f0c1018;
			public const int mopinionValue7Button = 0x7f0c1019;
			public const int npsLayout = 0x7f0c101a;
			public const int productDelete = 0x7f0c101b;
			public const int productMopinionContainer = 0x7f0c101c;
			public const int productName = 0x7f0c101d;
			public const int productNmi = 0x7f0c101e;
			public const int productOrderList = 0x7f0c101f;
			public const int product_description_separator = 0x7f0c1020;
			public const int product_list = 0x7f0c1021;
			public const int progressBarCompanyDetails = 0x7f0c1022;
			public const int scollview_ces_container = 0x7f0c1023;
			public const int toolbar_title = 0x7f0c1024;
		}

		public partial class Layout
		{
			public const int CompanyDetails_Row_Content = 0x7f0e1000;
			public const int CompanyDetails_Row_Empty = 0x7f0e1001;
			public const int activity_company = 0x7f0e1002;
			public const int activity_product_details = 0x7f0e1003;
			public const int fragment_product_mopinion = 0x7f0e1004;
			public const int itemview_purchases = 0x7f0e1005;
			public const int itemview_purchases_placeholder = 0x7f0e1006;
		}

		public partial class String
		{
			public const int confirmationDescription = 0x7f0e1100;
			public const int confirmationTitle = 0x7f0e1101;
			public const int mopinion_ces_question = 0x7f0e1102;
			public const int mopinion_feedback_label = 0x7f0e1103;
			public const int mopinion_title = 0x7f0e1106;
			public const int non_mailing_indication = 0x7f0e1107;
			public const int product_rating_link = 0x7f0e1108;
			public const int product_toggle_title = 0x7f0e1109;
			public const int products_empty = 0x7f0e110a;
			public const int purchases_placeholder = 0x7f0e110b;
		}

		public partial class Color
		{
			public const int primaryBlue = 0x7f0e1200;
			public const int progress_circle = 0x7f0e1201;
		}

		public partial class Drawable
		{
			public const int button_mopinion_open = 0x7f0e1300;
			public const int icon_min = 0x7f0e1301;
			public const int icon_plus = 0x7f0e1302;
		}
	}
}
