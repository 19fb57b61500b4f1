#pragma warning disable 1591

namespace SytaNia {
	
	
	public partial class Resource {
		
		public partial class Style {
			
			public const int AlertDialog_AppCompat = 2131361933;
			
			public const int AlertDialog_AppCompat_Light = 2131361934;
			
			public const int Animation_AppCompat_Dialog = 2131361935;
			
			public const int Animation_AppCompat_DropDownUp = 2131361936;
			
			public const int Animation_AppCompat_Tooltip = 2131361937;
			
			public const int Animation_Design_BottomSheetDialog = 2131362146;
			
			public const int ApplicationTheme = 2131362292;
			
			public const int ApplicationThemeNoActionBar = 2131362293;
			
			public const int Base_AlertDialog_AppCompat = 2131361938;
			
			public const int Base_AlertDialog_AppCompat_Light = 2131361939;
			
			public const int Base_Animation_AppCompat_Dialog = 2131361940;
			
			public const int Base_Animation_AppCompat_DropDownUp = 2131361941;
			
			public const int Base_Animation_AppCompat_Tooltip = 2131361942;
			
			public const int Base_CardView = 2131361793;
			
			public const int Base_DialogWindowTitle_AppCompat = 2131361943;
			
			public const int Base_DialogWindowTitleBackground_AppCompat = 2131361944;
			
			public const int Base_TextAppearance_AppCompat = 2131361825;
			
			public const int Base_TextAppearance_AppCompat_Body1 = 2131361826;
			
			public const int Base_TextAppearance_AppCompat_Body2 = 2131361827;
			
			public const int Base_TextAppearance_AppCompat_Button = 2131361828;
			
			public const int Base_TextAppearance_AppCompat_Caption = 2131361829;
			
			public const int Base_TextAppearance_AppCompat_Display1 = 2131361830;
			
			public const int Base_TextAppearance_AppCompat_Display2 = 2131361831;
			
			public const int Base_TextAppearance_AppCompat_Display3 = 2131361832;
			
			public const int Base_TextAppearance_AppCompat_Display4 = 2131361833;
			
			public const int Base_TextAppearance_AppCompat_Headline = 2131361834;
			
			public const int Base_TextAppearance_AppCompat_Inverse = 2131361835;
			
			public const int Base_TextAppearance_AppCompat_Large = 2131361836;
			
			public const int Base_TextAppearance_AppCompat_Large_Inverse = 2131361837;
			
			public const int Base_TextAppearance_AppCompat_Light_Widget_PopupMenu_Large = 2131361838;
			
			public const int Base_TextAppearance_AppCompat_Light_Widget_PopupMenu_Small = 2131361839;
			
			public const int Base_TextAppearance_AppCompat_Medium = 2131361840;
			
			public const int Base_TextAppearance_AppCompat_Medium_Inverse = 2131361841;
			
			public const int Base_TextAppearance_AppCompat_Menu = 2131361842;
			
			public const int Base_TextAppearance_AppCompat_SearchResult = 2131361945;
			
			public const int Base_TextAppearance_AppCompat_SearchResult_Subtitle = 2131361843;
			
			public const int Base_TextAppearance_AppCompat_SearchResult_Title = 2131361844;
			
			public const int Base_TextAppearance_AppCompat_Small = 2131361845;
			
			public const int Base_TextAppearance_AppCompat_Small_Inverse = 2131361846;
			
			public const int Base_TextAppearance_AppCompat_Subhead = 2131361847;
			
			public const int Base_TextAppearance_AppCompat_Subhead_Inverse = 2131361946;
			
			public const int Base_TextAppearance_AppCompat_Title = 2131361848;
			
			public const int Base_TextAppearance_AppCompat_Title_Inverse = 2131361947;
			
			public const int Base_TextAppearance_AppCompat_Tooltip = 2131361948;
			
			public const int Base_TextAppearance_AppCompat_Widget_ActionBar_Menu = 2131361916;
			
			public const int Base_TextAppearance_AppCompat_Widget_ActionBar_Subtitle = 2131361849;
			
			public const int Base_TextAppearance_AppCompat_Widget_ActionBar_Subtitle_Inverse = 2131361850;
			
			public const int Base_TextAppearance_AppCompat_Widget_ActionBar_Title = 2131361851;
			
			public const int Base_TextAppearance_AppCompat_Widget_ActionBar_Title_Inverse = 2131361852;
			
			public const int Base_TextAppearance_AppCompat_Widget_ActionMode_Subtitle = 2131361853;
			
			public const int Base_TextAppearance_AppCompat_Widget_ActionMode_Title = 2131361854;
			
			public const int Base_TextAppearance_AppCompat_Widget_Button = 2131361855;
			
			public const int Base_TextAppearance_AppCompat_Widget_Button_Borderless_Colored = 2131361923;
			
			public const int Base_TextAppearance_AppCompat_Widget_Button_Colored = 2131361924;
			
			public const int Base_TextAppearance_AppCompat_Widget_Button_Inverse = 2131361917;
			
			public const int Base_TextAppearance_AppCompat_Widget_DropDownItem = 2131361949;
			
			public const int Base_TextAppearance_AppCompat_Widget_PopupMenu_Header = 2131361856;
			
			public const int Base_TextAppearance_AppCompat_Widget_PopupMenu_Large = 2131361857;
			
			public const int Base_TextAppearance_AppCompat_Widget_PopupMenu_Small = 2131361858;
			
			public const int Base_TextAppearance_AppCompat_Widget_Switch = 2131361859;
			
			public const int Base_TextAppearance_AppCompat_Widget_TextView_SpinnerItem = 2131361860;
			
			public const int Base_TextAppearance_Widget_AppCompat_ExpandedMenu_Item = 2131361950;
			
			public const int Base_TextAppearance_Widget_AppCompat_Toolbar_Subtitle = 2131361861;
			
			public const int Base_TextAppearance_Widget_AppCompat_Toolbar_Title = 2131361862;
			
			public const int Base_Theme_AppCompat = 2131361863;
			
			public const int Base_Theme_AppCompat_CompactMenu = 2131361951;
			
			public const int Base_Theme_AppCompat_Dialog = 2131361864;
			
			public const int Base_Theme_AppCompat_Dialog_Alert = 2131361952;
			
			public const int Base_Theme_AppCompat_Dialog_FixedSize = 2131361953;
			
			public const int Base_Theme_AppCompat_Dialog_MinWidth = 2131361954;
			
			public const int Base_Theme_AppCompat_DialogWhenLarge = 2131361797;
			
			public const int Base_Theme_AppCompat_Light = 2131361865;
			
			public const int Base_Theme_AppCompat_Light_DarkActionBar = 2131361955;
			
			public const int Base_Theme_AppCompat_Light_Dialog = 2131361866;
			
			public const int Base_Theme_AppCompat_Light_Dialog_Alert = 2131361956;
			
			public const int Base_Theme_AppCompat_Light_Dialog_FixedSize = 2131361957;
			
			public const int Base_Theme_AppCompat_Light_Dialog_MinWidth = 2131361958;
			
			public const int Base_Theme_AppCompat_Light_DialogWhenLarge = 2131361798;
			
			public const int Base_Theme_MaterialComponents = 2131362147;
			
			public const int Base_Theme_MaterialComponents_Bridge = 2131362148;
			
			public const int Base_Theme_MaterialComponents_CompactMenu = 2131362149;
			
			public const int Base_Theme_MaterialComponents_Dialog = 2131362150;
			
			public const int Base_Theme_MaterialComponents_Dialog_Alert = 2131362151;
			
			public const int Base_Theme_MaterialComponents_Dialog_FixedSize = 2131362152;
			
			public const int Base_Theme_MaterialComponents_Dialog_MinWidth = 2131362153;
			
			public const int Base_Theme_MaterialComponents_DialogWhenLarge = 2131362140;
			
			public const int Base_Theme_MaterialComponents_Light = 2131362154;
			
			public const int Base_Theme_MaterialComponents_Light_Bridge = 2131362155;
			
			public const int Base_Theme_MaterialComponents_Light_DarkActionBar = 2131362156;
			
			public const int Base_Theme_MaterialComponents_Light_DarkActionBar_Bridge = 2131362157;
			
			public const int Base_Theme_MaterialComponents_Light_Dialog = 2131362158;
			
			public const int Base_Theme_MaterialComponents_Light_Dialog_Alert = 2131362159;
			
			public const int Base_Theme_MaterialComponents_Light_Dialog_FixedSize = 2131362160;
			
			public const int Base_Theme_MaterialComponents_Light_Dialog_MinWidth = 2131362161;
			
			public const int Base_Theme_MaterialComponents_Light_DialogWhenLarge = 2131362141;
			
			public const int Base_ThemeOverlay_AppCompat = 2131361959;
			
			public const int Base_ThemeOverlay_AppCompat_ActionBar = 2131361960;
			
			public const int Base_ThemeOverlay_AppCompat_Dark = 2131361961;
			
			public const int Base_ThemeOverlay_AppCompat_Dark_ActionBar = 2131361962;
			
			public const int Base_ThemeOverlay_AppCompat_Dialog = 2131361867;
			
			public const int Base_ThemeOverlay_AppCompat_Dialog_Alert = 2131361963;
			
			public const int Base_ThemeOverlay_AppCompat_Light = 2131361964;
			
			public const int Base_ThemeOverlay_MaterialComponents_Dialog = 2131362162;
			
			public const int Base_ThemeOverlay_MaterialComponents_Dialog_Alert = 2131362163;
			
			public const int Base_V14_Theme_MaterialComponents = 2131362164;
			
			public const int Base_V14_Theme_MaterialComponents_Bridge = 2131362165;
			
			public const int Base_V14_Theme_MaterialComponents_Dialog = 2131362166;
			
			public const int Base_V14_Theme_MaterialComponents_Light = 2131362167;
			
			public const int Base_V14_Theme_MaterialComponents_Light_Bridge = 2131362168;
			
			public const int Base_V14_Theme_MaterialComponents_Light_DarkActionBar_Bridge = 2131362169;
			
			public const int Base_V14_Theme_MaterialComponents_Light_Dialog = 2131362170;
			
			public const int Base_V14_ThemeOverlay_MaterialComponents_Dialog = 2131362171;
			
			public const int Base_V14_ThemeOverlay_MaterialComponents_Dialog_Alert = 2131362172;
			
			public const int Base_V21_Theme_AppCompat = 2131361868;
			
			public const int Base_V21_Theme_AppCompat_Dialog = 2131361869;
			
			public const int Base_V21_Theme_AppCompat_Light = 2131361870;
			
			public const int Base_V21_Theme_AppCompat_Light_Dialog = 2131361871;
			
			public const int Base_V21_ThemeOverlay_AppCompat_Dialog = 2131361872;
			
			public const int Base_V22_Theme_AppCompat = 2131361914;
			
			public const int Base_V22_Theme_AppCompat_Light = 2131361915;
			
			public const int Base_V23_Theme_AppCompat = 2131361918;
			
			public const int Base_V23_Theme_AppCompat_Light = 2131361919;
			
			public const int Base_V26_Theme_AppCompat = 2131361927;
			
			public const int Base_V26_Theme_AppCompat_Light = 2131361928;
			
			public const int Base_V26_Widget_AppCompat_Toolbar = 2131361929;
			
			public const int Base_V28_Theme_AppCompat = 2131361931;
			
			public const int Base_V28_Theme_AppCompat_Light = 2131361932;
			
			public const int Base_V7_Theme_AppCompat = 2131361965;
			
			public const int Base_V7_Theme_AppCompat_Dialog = 2131361966;
			
			public const int Base_V7_Theme_AppCompat_Light = 2131361967;
			
			public const int Base_V7_Theme_AppCompat_Light_Dialog = 2131361968;
			
			public const int Base_V7_ThemeOverlay_AppCompat_Dialog = 2131361969;
			
			public const int Base_V7_Widget_AppCompat_AutoCompleteTextView = 2131361970;
			
			public const int Base_V7_Widget_AppCompat_EditText = 2131361971;
			
			public const int Base_V7_Widget_AppCompat_Toolbar = 2131361972;
			
			public const int Base_Widget_AppCompat_ActionBar = 2131361973;
			
			public const int Base_Widget_AppCompat_ActionBar_Solid = 2131361974;
			
			public const int Base_Widget_AppCompat_ActionBar_TabBar = 2131361975;
			
			public const int Base_Widget_AppCompat_ActionBar_TabText = 2131361873;
			
			public const int Base_Widget_AppCompat_ActionBar_TabView = 2131361874;
			
			public const int Base_Widget_AppCompat_ActionButton = 2131361875;
			
			public const int Base_Widget_AppCompat_ActionButton_CloseMode = 2131361876;
			
			public const int Base_Widget_AppCompat_ActionButton_Overflow = 2131361877;
			
			public const int Base_Widget_AppCompat_ActionMode = 2131361976;
			
			public const int Base_Widget_AppCompat_ActivityChooserView = 2131361977;
			
			public const int Base_Widget_AppCompat_AutoCompleteTextView = 2131361878;
			
			public const int Base_Widget_AppCompat_Button = 2131361879;
			
			public const int Base_Widget_AppCompat_Button_Borderless = 2131361880;
			
			public const int Base_Widget_AppCompat_Button_Borderless_Colored = 2131361881;
			
			public const int Base_Widget_AppCompat_Button_ButtonBar_AlertDialog = 2131361978;
			
			public const int Base_Widget_AppCompat_Button_Colored = 2131361920;
			
			public const int Base_Widget_AppCompat_Button_Small = 2131361882;
			
			public const int Base_Widget_AppCompat_ButtonBar = 2131361883;
			
			public const int Base_Widget_AppCompat_ButtonBar_AlertDialog = 2131361979;
			
			public const int Base_Widget_AppCompat_CompoundButton_CheckBox = 2131361884;
			
			public const int Base_Widget_AppCompat_CompoundButton_RadioButton = 2131361885;
			
			public const int Base_Widget_AppCompat_CompoundButton_Switch = 2131361980;
			
			public const int Base_Widget_AppCompat_DrawerArrowToggle = 2131361796;
			
			public const int Base_Widget_AppCompat_DrawerArrowToggle_Common = 2131361981;
			
			public const int Base_Widget_AppCompat_DropDownItem_Spinner = 2131361886;
			
			public const int Base_Widget_AppCompat_EditText = 2131361887;
			
			public const int Base_Widget_AppCompat_ImageButton = 2131361888;
			
			public const int Base_Widget_AppCompat_Light_ActionBar = 2131361982;
			
			public const int Base_Widget_AppCompat_Light_ActionBar_Solid = 2131361983;
			
			public const int Base_Widget_AppCompat_Light_ActionBar_TabBar = 2131361984;
			
			public const int Base_Widget_AppCompat_Light_ActionBar_TabText = 2131361889;
			
			public const int Base_Widget_AppCompat_Light_ActionBar_TabText_Inverse = 2131361890;
			
			public const int Base_Widget_AppCompat_Light_ActionBar_TabView = 2131361891;
			
			public const int Base_Widget_AppCompat_Light_PopupMenu = 2131361892;
			
			public const int Base_Widget_AppCompat_Light_PopupMenu_Overflow = 2131361893;
			
			public const int Base_Widget_AppCompat_ListMenuView = 2131361985;
			
			public const int Base_Widget_AppCompat_ListPopupWindow = 2131361894;
			
			public const int Base_Widget_AppCompat_ListView = 2131361895;
			
			public const int Base_Widget_AppCompat_ListView_DropDown = 2131361896;
			
			public const int Base_Widget_AppCompat_ListView_Menu = 2131361897;
			
			public const int Base_Widget_AppCompat_PopupMenu = 2131361898;
			
			public const int Base_Widget_AppCompat_PopupMenu_Overflow = 2131361899;
			
			public const int Base_Widget_AppCompat_PopupWindow = 2131361986;
			
			public const int Base_Widget_AppCompat_ProgressBar = 2131361900;
			
			public const int Base_Widget_AppCompat_ProgressBar_Horizontal = 2131361901;
			
			public const int Base_Widget_AppCompat_RatingBar = 2131361902;
			
			public const int Base_Widget_AppCompat_RatingBar_Indicator = 2131361921;
			
			public const int Base_Widget_AppCompat_RatingBar_Small = 2131361922;
			
			public const int Base_Widget_AppCompat_SearchView = 2131361987;
			
			public const int Base_Widget_AppCompat_SearchView_ActionBar = 2131361988;
			
			public const int Base_Widget_AppCompat_SeekBar = 2131361903;
			
			public const int Base_Widget_AppCompat_SeekBar_Discrete = 2131361989;
			
			public const int Base_Widget_AppCompat_Spinner = 2131361904;
			
			public const int Base_Widget_AppCompat_Spinner_Underlined = 2131361799;
			
			public const int Base_Widget_AppCompat_TextView_SpinnerItem = 2131361905;
			
			public const int Base_Widget_AppCompat_Toolbar = 2131361930;
			
			public const int Base_Widget_AppCompat_Toolbar_Button_Navigation = 2131361906;
			
			public const int Base_Widget_Design_TabLayout = 2131362173;
			
			public const int Base_Widget_MaterialComponents_Chip = 2131362174;
			
			public const int Base_Widget_MaterialComponents_TextInputEditText = 2131362175;
			
			public const int Base_Widget_MaterialComponents_TextInputLayout = 2131362176;
			
			public const int Body1 = 2131362302;
			
			public const int Body1Light = 2131362314;
			
			public const int Body2 = 2131362301;
			
			public const int Body2Light = 2131362313;
			
			public const int Button = 2131362305;
			
			public const int ButtonLight = 2131362317;
			
			public const int Caption = 2131362303;
			
			public const int CaptionLight = 2131362315;
			
			public const int CardView = 2131361792;
			
			public const int CardView_Dark = 2131361794;
			
			public const int CardView_Light = 2131361795;
			
			public const int Display1 = 2131362297;
			
			public const int Display1Light = 2131362309;
			
			public const int Display2 = 2131362296;
			
			public const int Display2Light = 2131362308;
			
			public const int Display3 = 2131362295;
			
			public const int Display3Light = 2131362307;
			
			public const int Display4 = 2131362294;
			
			public const int Display4Light = 2131362306;
			
			public const int HeadLine = 2131362298;
			
			public const int HeadLineLight = 2131362310;
			
			public const int Menu = 2131362304;
			
			public const int MenuLight = 2131362316;
			
			public const int Platform_AppCompat = 2131361907;
			
			public const int Platform_AppCompat_Light = 2131361908;
			
			public const int Platform_MaterialComponents = 2131362177;
			
			public const int Platform_MaterialComponents_Dialog = 2131362178;
			
			public const int Platform_MaterialComponents_Light = 2131362179;
			
			public const int Platform_MaterialComponents_Light_Dialog = 2131362180;
			
			public const int Platform_ThemeOverlay_AppCompat = 2131361909;
			
			public const int Platform_ThemeOverlay_AppCompat_Dark = 2131361910;
			
			public const int Platform_ThemeOverlay_AppCompat_Light = 2131361911;
			
			public const int Platform_V21_AppCompat = 2131361912;
			
			public const int Platform_V21_AppCompat_Light = 2131361913;
			
			public const int Platform_V25_AppCompat = 2131361925;
			
			public const int Platform_V25_AppCompat_Light = 2131361926;
			
			public const int Platform_Widget_AppCompat_Spinner = 2131361990;
			
			public const int RtlOverlay_DialogWindowTitle_AppCompat = 2131361808;
			
			public const int RtlOverlay_Widget_AppCompat_ActionBar_TitleItem = 2131361809;
			
			public const int RtlOverlay_Widget_AppCompat_DialogTitle_Icon = 2131361810;
			
			public const int RtlOverlay_Widget_AppCompat_PopupMenuItem = 2131361811;
			
			public const int RtlOverlay_Widget_AppCompat_PopupMenuItem_InternalGroup = 2131361812;
			
			public const int RtlOverlay_Widget_AppCompat_PopupMenuItem_Shortcut = 2131361813;
			
			public const int RtlOverlay_Widget_AppCompat_PopupMenuItem_SubmenuArrow = 2131361814;
			
			public const int RtlOverlay_Widget_AppCompat_PopupMenuItem_Text = 2131361815;
			
			public const int RtlOverlay_Widget_AppCompat_PopupMenuItem_Title = 2131361816;
			
			public const int RtlOverlay_Widget_AppCompat_Search_DropDown = 2131361817;
			
			public const int RtlOverlay_Widget_AppCompat_Search_DropDown_Icon1 = 2131361818;
			
			public const int RtlOverlay_Widget_AppCompat_Search_DropDown_Icon2 = 2131361819;
			
			public const int RtlOverlay_Widget_AppCompat_Search_DropDown_Query = 2131361820;
			
			public const int RtlOverlay_Widget_AppCompat_Search_DropDown_Text = 2131361821;
			
			public const int RtlOverlay_Widget_AppCompat_SearchView_MagIcon = 2131361822;
			
			public const int RtlUnderlay_Widget_AppCompat_ActionButton = 2131361823;
			
			public const int RtlUnderlay_Widget_AppCompat_ActionButton_Overflow = 2131361824;
			
			public const int Subhead = 2131362300;
			
			public const int SubheadLight = 2131362312;
			
			public const int TextAppearance_AppCompat = 2131361991;
			
			public const int TextAppearance_AppCompat_Body1 = 2131361992;
			
			public const int TextAppearance_AppCompat_Body2 = 2131361993;
			
			public const int TextAppearance_AppCompat_Button = 2131361994;
			
			public const int TextAppearance_AppCompat_Caption = 2131361995;
			
			public const int TextAppearance_AppCompat_Display1 = 2131361996;
			
			public const int TextAppearance_AppCompat_Display2 = 2131361997;
			
			public const int TextAppearance_AppCompat_Display3 = 2131361998;
			
			public const int TextAppearance_AppCompat_Display4 = 2131361999;
			
			public const int TextAppearance_AppCompat_Headline = 2131362000;
			
			public const int TextAppearance_AppCompat_Inverse = 2131362001;
			
			public const int TextAppearance_AppCompat_Large = 2131362002;
			
			public const int TextAppearance_AppCompat_Large_Inverse = 2131362003;
			
			public const int TextAppearance_AppCompat_Light_SearchResult_Subtitle = 2131362004;
			
			public const int TextAppearance_AppCompat_Light_SearchResult_Title = 2131362005;
			
			public const int TextAppearance_AppCompat_Light_Widget_PopupMenu_Large = 2131362006;
			
			public const int TextAppearance_AppCompat_Light_Widget_PopupMenu_Small = 2131362007;
			
			public const int TextAppearance_AppCompat_Medium = 2131362008;
			
			public const int TextAppearance_AppCompat_Medium_Inverse = 2131362009;
			
			public const int TextAppearance_AppCompat_Menu = 2131362010;
			
			public const int TextAppearance_AppCompat_SearchResult_Subtitle = 2131362011;
			
			public const int TextAppearance_AppCompat_SearchResult_Title = 2131362012;
			
			public const int TextAppearance_AppCompat_Small = 2131362013;
			
			public const int TextAppearance_AppCompat_Small_Inverse = 2131362014;
			
			public const int TextAppearance_AppCompat_Subhead = 2131362015;
			
			public const int TextAppearance_AppCompat_Subhead_Inverse = 2131362016;
			
			public const int TextAppearance_AppCompat_Title = 2131362017;
			
			public const int TextAppearance_AppCompat_Title_Inverse = 2131362018;
			
			public const int TextAppearance_AppCompat_Tooltip = 2131361807;
			
			public const int TextAppearance_AppCompat_Widget_ActionBar_Menu = 2131362019;
			
			public const int TextAppearance_AppCompat_Widget_ActionBar_Subtitle = 2131362020;
			
			public const int TextAppearance_AppCompat_Widget_ActionBar_Subtitle_Inverse = 2131362021;
			
			public const int TextAppearance_AppCompat_Widget_ActionBar_Title = 2131362022;
			
			public const int TextAppearance_AppCompat_Widget_ActionBar_Title_Inverse = 2131362023;
			
			public const int TextAppearance_AppCompat_Widget_ActionMode_Subtitle = 2131362024;
			
			public const int TextAppearance_AppCompat_Widget_ActionMode_Subtitle_Inverse = 2131362025;
			
			public const int TextAppearance_AppCompat_Widget_ActionMode_Title = 2131362026;
			
			public const int TextAppearance_AppCompat_Widget_ActionMode_Title_Inverse = 2131362027;
			
			public const int TextAppearance_AppCompat_Widget_Button = 2131362028;
			
			public const int TextAppearance_AppCompat_Widget_Button_Borderless_Colored = 2131362029;
			
			public const int TextAppearance_AppCompat_Widget_Button_Colored = 2131362030;
			
			public const int TextAppearance_AppCompat_Widget_Button_Inverse = 2131362031;
			
			public const int TextAppearance_AppCompat_Widget_DropDownItem = 2131362032;
			
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Header = 2131362033;
			
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Large = 2131362034;
			
			public const int TextAppearance_AppCompat_Widget_PopupMenu_Small = 2131362035;
			
			public const int TextAppearance_AppCompat_Widget_Switch = 2131362036;
			
			public const int TextAppearance_AppCompat_Widget_TextView_SpinnerItem = 2131362037;
			
			public const int TextAppearance_Compat_Notification = 2131362285;
			
			public const int TextAppearance_Compat_Notification_Info = 2131362286;
			
			public const int TextAppearance_Compat_Notification_Info_Media = 2131362134;
			
			public const int TextAppearance_Compat_Notification_Line2 = 2131362291;
			
			public const int TextAppearance_Compat_Notification_Line2_Media = 2131362138;
			
			public const int TextAppearance_Compat_Notification_Media = 2131362135;
			
			public const int TextAppearance_Compat_Notification_Time = 2131362287;
			
			public const int TextAppearance_Compat_Notification_Time_Media = 2131362136;
			
			public const int TextAppearance_Compat_Notification_Title = 2131362288;
			
			public const int TextAppearance_Compat_Notification_Title_Media = 2131362137;
			
			public const int TextAppearance_Design_CollapsingToolbar_Expanded = 2131362181;
			
			public const int TextAppearance_Design_Counter = 2131362182;
			
			public const int TextAppearance_Design_Counter_Overflow = 2131362183;
			
			public const int TextAppearance_Design_Error = 2131362184;
			
			public const int TextAppearance_Design_HelperText = 2131362185;
			
			public const int TextAppearance_Design_Hint = 2131362186;
			
			public const int TextAppearance_Design_Snackbar_Message = 2131362187;
			
			public const int TextAppearance_Design_Tab = 2131362188;
			
			public const int TextAppearance_MaterialComponents_Body1 = 2131362189;
			
			public const int TextAppearance_MaterialComponents_Body2 = 2131362190;
			
			public const int TextAppearance_MaterialComponents_Button = 2131362142;
			
			public const int TextAppearance_MaterialComponents_Caption = 2131362191;
			
			public const int TextAppearance_MaterialComponents_Chip = 2131362192;
			
			public const int TextAppearance_MaterialComponents_Headline1 = 2131362193;
			
			public const int TextAppearance_MaterialComponents_Headline2 = 2131362194;
			
			public const int TextAppearance_MaterialComponents_Headline3 = 2131362195;
			
			public const int TextAppearance_MaterialComponents_Headline4 = 2131362196;
			
			public const int TextAppearance_MaterialComponents_Headline5 = 2131362197;
			
			public const int TextAppearance_MaterialComponents_Headline6 = 2131362143;
			
			public const int TextAppearance_MaterialComponents_Overline = 2131362144;
			
			public const int TextAppearance_MaterialComponents_Subtitle1 = 2131362198;
			
			public const int TextAppearance_MaterialComponents_Subtitle2 = 2131362145;
			
			public const int TextAppearance_MaterialComponents_Tab = 2131362199;
			
			public const int TextAppearance_Widget_AppCompat_ExpandedMenu_Item = 2131362038;
			
			public const int TextAppearance_Widget_AppCompat_Toolbar_Subtitle = 2131362039;
			
			public const int TextAppearance_Widget_AppCompat_Toolbar_Title = 2131362040;
			
			public const int Theme_AppCompat = 2131362041;
			
			public const int Theme_AppCompat_CompactMenu = 2131362042;
			
			public const int Theme_AppCompat_DayNight = 2131361800;
			
			public const int Theme_AppCompat_DayNight_DarkActionBar = 2131361801;
			
			public const int Theme_AppCompat_DayNight_Dialog = 2131361802;
			
			public const int Theme_AppCompat_DayNight_Dialog_Alert = 2131361803;
			
			public const int Theme_AppCompat_DayNight_Dialog_MinWidth = 2131361804;
			
			public const int Theme_AppCompat_DayNight_DialogWhenLarge = 2131361805;
			
			public const int Theme_AppCompat_DayNight_NoActionBar = 2131361806;
			
			public const int Theme_AppCompat_Dialog = 2131362043;
			
			public const int Theme_AppCompat_Dialog_Alert = 2131362044;
			
			public const int Theme_AppCompat_Dialog_MinWidth = 2131362045;
			
			public const int Theme_AppCompat_DialogWhenLarge = 2131362046;
			
			public const int Theme_AppCompat_Light = 2131362047;
			
			public const int Theme_AppCompat_Light_DarkActionBar = 2131362048;
			
			public const int Theme_AppCompat_Light_Dialog = 2131362049;
			
			public const int Theme_AppCompat_Light_Dialog_Alert = 2131362050;
			
			public const int Theme_AppCompat_Light_Dialog_MinWidth = 2131362051;
			
			public const int Theme_AppCompat_Light_DialogWhenLarge = 2131362052;
			
			public const int Theme_AppCompat_Light_NoActionBar = 2131362053;
			
			public const int Theme_AppCompat_NoActionBar = 2131362054;
			
			public const int Theme_Design = 2131362200;
			
			public const int Theme_Design_BottomSheetDialog = 2131362201;
			
			public const int Theme_Design_Light = 2131362202;
			
			public const int Theme_Design_Light_BottomSheetDialog = 2131362203;
			
			public const int Theme_Design_Light_NoActionBar = 2131362204;
			
			public const int Theme_Design_NoActionBar = 2131362205;
			
			public const int Theme_MaterialComponents = 2131362206;
			
			public const int Theme_MaterialComponents_BottomSheetDialog = 2131362207;
			
			public const int Theme_MaterialComponents_Bridge = 2131362208;
			
			public const int Theme_MaterialComponents_CompactMenu = 2131362209;
			
			public const int Theme_MaterialComponents_Dialog = 2131362210;
			
			public const int Theme_MaterialComponents_Dialog_Alert = 2131362211;
			
			public const int Theme_MaterialComponents_Dialog_MinWidth = 2131362212;
			
			public const int Theme_MaterialComponents_DialogWhenLarge = 2131362213;
			
			public const int Theme_MaterialComponents_Light = 2131362214;
			
			public const int Theme_MaterialComponents_Light_BottomSheetDialog = 2131362215;
			
			public const int Theme_MaterialComponents_Light_Bridge = 2131362216;
			
			public const int Theme_MaterialComponents_Light_DarkActionBar = 2131362217;
			
			public const int Theme_MaterialComponents_Light_DarkActionBar_Bridge = 2131362218;
			
			public const int Theme_MaterialComponents_Light_Dialog = 2131362219;
			
			public const int Theme_MaterialComponents_Light_Dialog_Alert = 2131362220;
			
			public const int Theme_MaterialComponents_Light_Dialog_MinWidth = 2131362221;
			
			public const int Theme_MaterialComponents_Light_DialogWhenLarge = 2131362222;
			
			public const int Theme_MaterialComponents_Light_NoActionBar = 2131362223;
			
			public const int Theme_MaterialComponents_Light_NoActionBar_Bridge = 2131362224;
			
			public const int Theme_MaterialComponents_NoActionBar = 2131362225;
			
			public const int Theme_MaterialComponents_NoActionBar_Bridge = 2131362226;
			
			public const int ThemeOverlay_AppCompat = 2131362055;
			
			public const int ThemeOverlay_AppCompat_ActionBar = 2131362056;
			
			public const int ThemeOverlay_AppCompat_Dark = 2131362057;
			
			public const int ThemeOverlay_AppCompat_Dark_ActionBar = 2131362058;
			
			public const int ThemeOverlay_AppCompat_Dialog = 2131362059;
			
			public const int ThemeOverlay_AppCompat_Dialog_Alert = 2131362060;
			
			public const int ThemeOverlay_AppCompat_Light = 2131362061;
			
			public const int ThemeOverlay_MaterialComponents = 2131362227;
			
			public const int ThemeOverlay_MaterialComponents_ActionBar = 2131362228;
			
			public const int ThemeOverlay_MaterialComponents_Dark = 2131362229;
			
			public const int ThemeOverlay_MaterialComponents_Dark_ActionBar = 2131362230;
			
			public const int ThemeOverlay_MaterialComponents_Dialog = 2131362231;
			
			public const int ThemeOverlay_MaterialComponents_Dialog_Alert = 2131362232;
			
			public const int ThemeOverlay_MaterialComponents_Light = 2131362233;
			
			public const int ThemeOverlay_MaterialComponents_TextInputEditText = 2131362234;
			
			public const int ThemeOverlay_MaterialComponents_TextInputEditText_FilledBox = 2131362235;
			
			public const int ThemeOverlay_MaterialComponents_TextInputEditText_FilledBox_Dense = 2131362236;
			
			public const int ThemeOverlay_MaterialComponents_TextInputEditText_OutlinedBox = 2131362237;
			
			public const int ThemeOverlay_MaterialComponents_TextInputEditText_OutlinedBox_Dense = 2131362238;
			
			public const int Title = 2131362299;
			
			public const int TitleLight = 2131362311;
			
			public const int Widget_AppCompat_ActionBar = 2131362062;
			
			public const int Widget_AppCompat_ActionBar_Solid = 2131362063;
			
			public const int Widget_AppCompat_ActionBar_TabBar = 2131362064;
			
			public const int Widget_AppCompat_ActionBar_TabText = 2131362065;
			
			public const int Widget_AppCompat_ActionBar_TabView = 2131362066;
			
			public const int Widget_AppCompat_ActionButton = 2131362067;
			
			public const int Widget_AppCompat_ActionButton_CloseMode = 2131362068;
			
			public const int Widget_AppCompat_ActionButton_Overflow = 2131362069;
			
			public const int Widget_AppCompat_ActionMode = 2131362070;
			
			public const int Widget_AppCompat_ActivityChooserView = 2131362071;
			
			public const int Widget_AppCompat_AutoCompleteTextView = 2131362072;
			
			public const int Widget_AppCompat_Button = 2131362073;
			
			public const int Widget_AppCompat_Button_Borderless = 2131362074;
			
			public const int Widget_AppCompat_Button_Borderless_Colored = 2131362075;
			
			public const int Widget_AppCompat_Button_ButtonBar_AlertDialog = 2131362076;
			
			public const int Widget_AppCompat_Button_Colored = 2131362077;
			
			public const int Widget_AppCompat_Button_Small = 2131362078;
			
			public const int Widget_AppCompat_ButtonBar = 2131362079;
			
			public const int Widget_AppCompat_ButtonBar_AlertDialog = 2131362080;
			
			public const int Widget_AppCompat_CompoundButton_CheckBox = 2131362081;
			
			public const int Widget_AppCompat_CompoundButton_RadioButton = 2131362082;
			
			public const int Widget_AppCompat_CompoundButton_Switch = 2131362083;
			
			public const int Widget_AppCompat_DrawerArrowToggle = 2131362084;
			
			public const int Widget_AppCompat_DropDownItem_Spinner = 2131362085;
			
			public const int Widget_AppCompat_EditText = 2131362086;
			
			public const int Widget_AppCompat_ImageButton = 2131362087;
			
			public const int Widget_AppCompat_Light_ActionBar = 2131362088;
			
			public const int Widget_AppCompat_Light_ActionBar_Solid = 2131362089;
			
			public const int Widget_AppCompat_Light_ActionBar_Solid_Inverse = 2131362090;
			
			public const int Widget_AppCompat_Light_ActionBar_TabBar = 2131362091;
			
			public const int Widget_AppCompat_Light_ActionBar_TabBar_Inverse = 2131362092;
			
			public const int Widget_AppCompat_Light_ActionBar_TabText = 2131362093;
			
			public const int Widget_AppCompat_Light_ActionBar_TabText_Inverse = 2131362094;
			
			public const int Widget_AppCompat_Light_ActionBar_TabView = 2131362095;
			
			public const int Widget_AppCompat_Light_ActionBar_TabView_Inverse = 2131362096;
			
			public const int Widget_AppCompat_Light_ActionButton = 2131362097;
			
			public const int Widget_AppCompat_Light_ActionButton_CloseMode = 2131362098;
			
			public const int Widget_AppCompat_Light_ActionButton_Overflow = 2131362099;
			
			public const int Widget_AppCompat_Light_ActionMode_Inverse = 2131362100;
			
			public const int Widget_AppCompat_Light_ActivityChooserView = 2131362101;
			
			public const int Widget_AppCompat_Light_AutoCompleteTextView = 2131362102;
			
			public const int Widget_AppCompat_Light_DropDownItem_Spinner = 2131362103;
			
			public const int Widget_AppCompat_Light_ListPopupWindow = 2131362104;
			
			public const int Widget_AppCompat_Light_ListView_DropDown = 2131362105;
			
			public const int Widget_AppCompat_Light_PopupMenu = 2131362106;
			
			public const int Widget_AppCompat_Light_PopupMenu_Overflow = 2131362107;
			
			public const int Widget_AppCompat_Light_SearchView = 2131362108;
			
			public const int Widget_AppCompat_Light_Spinner_DropDown_ActionBar = 2131362109;
			
			public const int Widget_AppCompat_ListMenuView = 2131362110;
			
			public const int Widget_AppCompat_ListPopupWindow = 2131362111;
			
			public const int Widget_AppCompat_ListView = 2131362112;
			
			public const int Widget_AppCompat_ListView_DropDown = 2131362113;
			
			public const int Widget_AppCompat_ListView_Menu = 2131362114;
			
			public const int Widget_AppCompat_PopupMenu = 2131362115;
			
			public const int Widget_AppCompat_PopupMenu_Overflow = 2131362116;
			
			public const int Widget_AppCompat_PopupWindow = 2131362117;
			
			public const int Widget_AppCompat_ProgressBar = 2131362118;
			
			public const int Widget_AppCompat_ProgressBar_Horizontal = 2131362119;
			
			public const int Widget_AppCompat_RatingBar = 2131362120;
			
			public const int Widget_AppCompat_RatingBar_Indicator = 2131362121;
			
			public const int Widget_AppCompat_RatingBar_Small = 2131362122;
			
			public const int Widget_AppCompat_SearchView = 2131362123;
			
			public const int Widget_AppCompat_SearchView_ActionBar = 2131362124;
			
			public const int Widget_AppCompat_SeekBar = 2131362125;
			
			public const int Widget_AppCompat_SeekBar_Discrete = 2131362126;
			
			public const int Widget_AppCompat_Spinner = 2131362127;
			
			public const int Widget_AppCompat_Spinner_DropDown = 2131362128;
			
			public const int Widget_AppCompat_Spinner_DropDown_ActionBar = 2131362129;
			
			public const int Widget_AppCompat_Spinner_Underlined = 2131362130;
			
			public const int Widget_AppCompat_TextView_SpinnerItem = 2131362131;
			
			public const int Widget_AppCompat_Toolbar = 2131362132;
			
			public const int Widget_AppCompat_Toolbar_Button_Navigation = 2131362133;
			
			public const int Widget_Compat_NotificationActionContainer = 2131362289;
			
			public const int Widget_Compat_NotificationActionText = 2131362290;
			
			public const int Widget_Design_AppBarLayout = 2131362239;
			
			public const int Widget_Design_BottomNavigationView = 2131362240;
			
			public const int Widget_Design_BottomSheet_Modal = 2131362241;
			
			public const int Widget_Design_CollapsingToolbar = 2131362242;
			
			public const int Widget_Design_FloatingActionButton = 2131362243;
			
			public const int Widget_Design_NavigationView = 2131362244;
			
			public const int Widget_Design_ScrimInsetsFrameLayout = 2131362245;
			
			public const int Widget_Design_Snackbar = 2131362246;
			
			public const int Widget_Design_TabLayout = 2131362139;
			
			public const int Widget_Design_TextInputLayout = 2131362247;
			
			public const int Widget_MaterialComponents_BottomAppBar = 2131362248;
			
			public const int Widget_MaterialComponents_BottomAppBar_Colored = 2131362249;
			
			public const int Widget_MaterialComponents_BottomNavigationView = 2131362250;
			
			public const int Widget_MaterialComponents_BottomNavigationView_Colored = 2131362251;
			
			public const int Widget_MaterialComponents_BottomSheet_Modal = 2131362252;
			
			public const int Widget_MaterialComponents_Button = 2131362253;
			
			public const int Widget_MaterialComponents_Button_Icon = 2131362254;
			
			public const int Widget_MaterialComponents_Button_OutlinedButton = 2131362255;
			
			public const int Widget_MaterialComponents_Button_OutlinedButton_Icon = 2131362256;
			
			public const int Widget_MaterialComponents_Button_TextButton = 2131362257;
			
			public const int Widget_MaterialComponents_Button_TextButton_Dialog = 2131362258;
			
			public const int Widget_MaterialComponents_Button_TextButton_Dialog_Icon = 2131362259;
			
			public const int Widget_MaterialComponents_Button_TextButton_Icon = 2131362260;
			
			public const int Widget_MaterialComponents_Button_UnelevatedButton = 2131362261;
			
			public const int Widget_MaterialComponents_Button_UnelevatedButton_Icon = 2131362262;
			
			public const int Widget_MaterialComponents_CardView = 2131362263;
			
			public const int Widget_MaterialComponents_Chip_Action = 2131362264;
			
			public const int Widget_MaterialComponents_Chip_Choice = 2131362265;
			
			public const int Widget_MaterialComponents_Chip_Entry = 2131362266;
			
			public const int Widget_MaterialComponents_Chip_Filter = 2131362267;
			
			public const int Widget_MaterialComponents_ChipGroup = 2131362268;
			
			public const int Widget_MaterialComponents_FloatingActionButton = 2131362269;
			
			public const int Widget_MaterialComponents_NavigationView = 2131362270;
			
			public const int Widget_MaterialComponents_Snackbar = 2131362271;
			
			public const int Widget_MaterialComponents_Snackbar_FullWidth = 2131362272;
			
			public const int Widget_MaterialComponents_TabLayout = 2131362273;
			
			public const int Widget_MaterialComponents_TabLayout_Colored = 2131362274;
			
			public const int Widget_MaterialComponents_TextInputEditText_FilledBox = 2131362275;
			
			public const int Widget_MaterialComponents_TextInputEditText_FilledBox_Dense = 2131362276;
			
			public const int Widget_MaterialComponents_TextInputEditText_OutlinedBox = 2131362277;
			
			public const int Widget_MaterialComponents_TextInputEditText_OutlinedBox_Dense = 2131362278;
			
			public const int Widget_MaterialComponents_TextInputLayout_FilledBox = 2131362279;
			
			public const int Widget_MaterialComponents_TextInputLayout_FilledBox_Dense = 2131362280;
			
			public const int Widget_MaterialComponents_TextInputLayout_OutlinedBox = 2131362281;
			
			public const int Widget_MaterialComponents_TextInputLayout_OutlinedBox_Dense = 2131362282;
			
			public const int Widget_MaterialComponents_Toolbar = 2131362283;
			
			public const int Widget_Support_CoordinatorLayout = 2131362284;
		}
	}
}
#pragma warning restore 1591
