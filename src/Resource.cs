#pragma warning disable 1591

namespace SytaNia {
	public partial class Resource {
		public partial class Id {
			// aapt resource value: 0x7f090039
			public const int ALT = 2131296313;

			// aapt resource value: 0x7f09009e
			public const int BaseScreenContent = 2131296414;

			// aapt resource value: 0x7f09009f
			public const int BaseScreenContextMenu = 2131296415;

			// aapt resource value: 0x7f09009d
			public const int BaseScreenDrawerLayout = 2131296413;

			// aapt resource value: 0x7f09003a
			public const int CTRL = 2131296314;

			// aapt resource value: 0x7f0900b3
			public const int ErrorLogItemBody = 2131296435;

			// aapt resource value: 0x7f0900b2
			public const int ErrorLogItemTitle = 2131296434;

			// aapt resource value: 0x7f0900b1
			public const int ErrorLogItemType = 2131296433;

			// aapt resource value: 0x7f0900b4
			public const int ErrorLogRecyclerView = 2131296436;

			// aapt resource value: 0x7f09003b
			public const int FUNCTION = 2131296315;

			// aapt resource value: 0x7f0900b5
			public const int LogPager = 2131296437;

			// aapt resource value: 0x7f0900b6
			public const int LogTabLayout = 2131296438;

			// aapt resource value: 0x7f09003c
			public const int META = 2131296316;

			// aapt resource value: 0x7f090132
			public const int MenuViewLoadConfig = 2131296562;

			// aapt resource value: 0x7f090134
			public const int MenuViewLog = 2131296564;

			// aapt resource value: 0x7f090135
			public const int MenuViewLogLevel = 2131296565;

			// aapt resource value: 0x7f090133
			public const int MenuViewSaveConfig = 2131296563;

			// aapt resource value: 0x7f090131
			public const int MenuViewSendDatabase = 2131296561;

			// aapt resource value: 0x7f090130
			public const int MenuViewSendLog = 2131296560;

			// aapt resource value: 0x7f09003d
			public const int SHIFT = 2131296317;

			// aapt resource value: 0x7f09003e
			public const int SYM = 2131296318;

			// aapt resource value: 0x7f090125
			public const int SettingTabLayout = 2131296549;

			// aapt resource value: 0x7f0900cb
			public const int SettingsContainer = 2131296459;

			// aapt resource value: 0x7f0900fc
			public const int SettingsDeviceAddressWidth = 2131296508;

			// aapt resource value: 0x7f0900ec
			public const int SettingsDeviceApiKey = 2131296492;

			// aapt resource value: 0x7f0900eb
			public const int SettingsDeviceApiKeyLayout = 2131296491;

			// aapt resource value: 0x7f0900f0
			public const int SettingsDeviceConnection = 2131296496;

			// aapt resource value: 0x7f0900ef
			public const int SettingsDeviceConnectionLayout = 2131296495;

			// aapt resource value: 0x7f0900ea
			public const int SettingsDeviceEnvironment = 2131296490;

			// aapt resource value: 0x7f0900e9
			public const int SettingsDeviceEnvironmentLayout = 2131296489;

			// aapt resource value: 0x7f0900e8
			public const int SettingsDeviceHostAddress = 2131296488;

			// aapt resource value: 0x7f0900e7
			public const int SettingsDeviceHostAddressLayout = 2131296487;

			// aapt resource value: 0x7f0900cd
			public const int SettingsDeviceIpAddress = 2131296461;

			// aapt resource value: 0x7f0900cc
			public const int SettingsDeviceIpAddressLayout = 2131296460;

			// aapt resource value: 0x7f0900f2
			public const int SettingsDeviceKeyIdentifier = 2131296498;

			// aapt resource value: 0x7f0900f1
			public const int SettingsDeviceKeyIdentifierLayout = 2131296497;

			// aapt resource value: 0x7f0900cf
			public const int SettingsDeviceMainPort = 2131296463;

			// aapt resource value: 0x7f0900ce
			public const int SettingsDeviceMainPortLayout = 2131296462;

			// aapt resource value: 0x7f0900d6
			public const int SettingsDeviceMerchantId = 2131296470;

			// aapt resource value: 0x7f0900d5
			public const int SettingsDeviceMerchantIdLayout = 2131296469;

			// aapt resource value: 0x7f0900e6
			public const int SettingsDevicePassword = 2131296486;

			// aapt resource value: 0x7f0900e5
			public const int SettingsDevicePasswordLayout = 2131296485;

			// aapt resource value: 0x7f090102
			public const int SettingsDevicePrintWidth = 2131296514;

			// aapt resource value: 0x7f090101
			public const int SettingsDevicePrintWidthLayout = 2131296513;

			// aapt resource value: 0x7f0900fb
			public const int SettingsDevicePrinterAddressLayout = 2131296507;

			// aapt resource value: 0x7f0900da
			public const int SettingsDeviceReceiptLineWidth = 2131296474;

			// aapt resource value: 0x7f0900d9
			public const int SettingsDeviceReceiptLineWidthLayout = 2131296473;

			// aapt resource value: 0x7f0900ee
			public const int SettingsDeviceSaleId = 2131296494;

			// aapt resource value: 0x7f0900ed
			public const int SettingsDeviceSaleIdLayout = 2131296493;

			// aapt resource value: 0x7f0900d1
			public const int SettingsDeviceSecondaryPort = 2131296465;

			// aapt resource value: 0x7f0900d0
			public const int SettingsDeviceSecondaryPortLayout = 2131296464;

			// aapt resource value: 0x7f0900e4
			public const int SettingsDeviceSerialNumber = 2131296484;

			// aapt resource value: 0x7f0900e3
			public const int SettingsDeviceSerialNumberLayout = 2131296483;

			// aapt resource value: 0x7f0900e2
			public const int SettingsDeviceSoftwareManufacturer = 2131296482;

			// aapt resource value: 0x7f0900e1
			public const int SettingsDeviceSoftwareManufacturerLayout = 2131296481;

			// aapt resource value: 0x7f0900e0
			public const int SettingsDeviceSoftwareName = 2131296480;

			// aapt resource value: 0x7f0900df
			public const int SettingsDeviceSoftwareNameLayout = 2131296479;

			// aapt resource value: 0x7f0900de
			public const int SettingsDeviceSoftwareVersion = 2131296478;

			// aapt resource value: 0x7f0900dd
			public const int SettingsDeviceSoftwareVersionLayout = 2131296477;

			// aapt resource value: 0x7f0900d8
			public const int SettingsDeviceTerminalId = 2131296472;

			// aapt resource value: 0x7f0900d7
			public const int SettingsDeviceTerminalIdLayout = 2131296471;

			// aapt resource value: 0x7f0900d3
			public const int SettingsDeviceTimeout = 2131296467;

			// aapt resource value: 0x7f0900d2
			public const int SettingsDeviceTimeoutLayout = 2131296466;

			// aapt resource value: 0x7f0900d4
			public const int SettingsDeviceUseEncryption = 2131296468;

			// aapt resource value: 0x7f0900dc
			public const int SettingsDeviceUserFieldOnReceipt = 2131296476;

			// aapt resource value: 0x7f0900db
			public const int SettingsDeviceUserFieldOnReceiptLayout = 2131296475;

			// aapt resource value: 0x7f0900f4
			public const int SettingsDeviceVersion = 2131296500;

			// aapt resource value: 0x7f0900f3
			public const int SettingsDeviceVersionLayout = 2131296499;

			// aapt resource value: 0x7f09010d
			public const int SettingsHttp = 2131296525;

			// aapt resource value: 0x7f09010c
			public const int SettingsHttpRadioGroup = 2131296524;

			// aapt resource value: 0x7f09010e
			public const int SettingsHttps = 2131296526;

			// aapt resource value: 0x7f090120
			public const int SettingsLoggs = 2131296544;

			// aapt resource value: 0x7f09011b
			public const int SettingsLogin = 2131296539;

			// aapt resource value: 0x7f09011f
			public const int SettingsOther = 2131296543;

			// aapt resource value: 0x7f090124
			public const int SettingsPager = 2131296548;

			// aapt resource value: 0x7f09011d
			public const int SettingsPassword = 2131296541;

			// aapt resource value: 0x7f090103
			public const int SettingsPrintAllInEnd = 2131296515;

			// aapt resource value: 0x7f090104
			public const int SettingsRadioGroupUrl = 2131296516;

			// aapt resource value: 0x7f0900f5
			public const int SettingsRegister = 2131296501;

			// aapt resource value: 0x7f09011e
			public const int SettingsRunPOS = 2131296542;

			// aapt resource value: 0x7f090121
			public const int SettingsScreenLogLevelSpinner = 2131296545;

			// aapt resource value: 0x7f0900ca
			public const int SettingsSelectExternalAccessorySpinner = 2131296458;

			// aapt resource value: 0x7f0900fa
			public const int SettingsSelectPrinterBluetoothSpinner = 2131296506;

			// aapt resource value: 0x7f0900f9
			public const int SettingsSelectPrinterBluetoothSpinnerTitle = 2131296505;

			// aapt resource value: 0x7f090100
			public const int SettingsSelectPrinterLanguageSpinner = 2131296512;

			// aapt resource value: 0x7f0900ff
			public const int SettingsSelectPrinterLanguageSpinnerTitle = 2131296511;

			// aapt resource value: 0x7f0900fe
			public const int SettingsSelectPrinterModelSpinner = 2131296510;

			// aapt resource value: 0x7f0900fd
			public const int SettingsSelectPrinterModelSpinnerTitle = 2131296509;

			// aapt resource value: 0x7f0900f8
			public const int SettingsSelectPrinterSpinner = 2131296504;

			// aapt resource value: 0x7f09010b
			public const int SettingsSimplifiedUrlCopy = 2131296523;

			// aapt resource value: 0x7f090109
			public const int SettingsSimplifiedUrlLayout = 2131296521;

			// aapt resource value: 0x7f09010a
			public const int SettingsSimplifiedUrlText = 2131296522;

			// aapt resource value: 0x7f0900f7
			public const int SettingsTestConnection = 2131296503;

			// aapt resource value: 0x7f0900f6
			public const int SettingsUnregister = 2131296502;

			// aapt resource value: 0x7f090108
			public const int SettingsUrl = 2131296520;

			// aapt resource value: 0x7f090116
			public const int SettingsUrlCompany = 2131296534;

			// aapt resource value: 0x7f090115
			public const int SettingsUrlCompanyText = 2131296533;

			// aapt resource value: 0x7f090110
			public const int SettingsUrlComputerName = 2131296528;

			// aapt resource value: 0x7f09010f
			public const int SettingsUrlComputerNameText = 2131296527;

			// aapt resource value: 0x7f090105
			public const int SettingsUrlNormalUrl = 2131296517;

			// aapt resource value: 0x7f090118
			public const int SettingsUrlPage = 2131296536;

			// aapt resource value: 0x7f090117
			public const int SettingsUrlPageText = 2131296535;

			// aapt resource value: 0x7f090112
			public const int SettingsUrlPort = 2131296530;

			// aapt resource value: 0x7f090111
			public const int SettingsUrlPortText = 2131296529;

			// aapt resource value: 0x7f090106
			public const int SettingsUrlSimplifiedUrl = 2131296518;

			// aapt resource value: 0x7f09011a
			public const int SettingsUrlTenant = 2131296538;

			// aapt resource value: 0x7f090119
			public const int SettingsUrlTenantText = 2131296537;

			// aapt resource value: 0x7f090107
			public const int SettingsUrlText = 2131296519;

			// aapt resource value: 0x7f090114
			public const int SettingsUrlWebService = 2131296532;

			// aapt resource value: 0x7f090113
			public const int SettingsUrlWebServiceText = 2131296531;

			// aapt resource value: 0x7f09011c
			public const int SettingsUsername = 2131296540;

			// aapt resource value: 0x7f090123
			public const int SettingsVersion = 2131296547;

			// aapt resource value: 0x7f090122
			public const int SettingscheckboxLandscapeMode = 2131296546;

			// aapt resource value: 0x7f09012a
			public const int WebViewScreenDescription = 2131296554;

			// aapt resource value: 0x7f090129
			public const int WebViewScreenErrorCode = 2131296553;

			// aapt resource value: 0x7f090127
			public const int WebViewScreenNotLoading = 2131296551;

			// aapt resource value: 0x7f090128
			public const int WebViewScreenNotLoadingUrl = 2131296552;

			// aapt resource value: 0x7f09012c
			public const int WebViewScreenProgressBar = 2131296556;

			// aapt resource value: 0x7f09012b
			public const int WebViewScreenReload = 2131296555;

			// aapt resource value: 0x7f090126
			public const int WebViewScreenWebView = 2131296550;

			// aapt resource value: 0x7f0900ba
			public const int action0 = 2131296442;

			// aapt resource value: 0x7f09008d
			public const int action_bar = 2131296397;

			// aapt resource value: 0x7f090001
			public const int action_bar_activity_content = 2131296257;

			// aapt resource value: 0x7f09008c
			public const int action_bar_container = 2131296396;

			// aapt resource value: 0x7f090088
			public const int action_bar_root = 2131296392;

			// aapt resource value: 0x7f090002
			public const int action_bar_spinner = 2131296258;

			// aapt resource value: 0x7f09006a
			public const int action_bar_subtitle = 2131296362;

			// aapt resource value: 0x7f090069
			public const int action_bar_title = 2131296361;

			// aapt resource value: 0x7f0900b7
			public const int action_container = 2131296439;

			// aapt resource value: 0x7f09008e
			public const int action_context_bar = 2131296398;

			// aapt resource value: 0x7f0900be
			public const int action_divider = 2131296446;

			// aapt resource value: 0x7f0900b8
			public const int action_image = 2131296440;

			// aapt resource value: 0x7f090003
			public const int action_menu_divider = 2131296259;

			// aapt resource value: 0x7f090004
			public const int action_menu_presenter = 2131296260;

			// aapt resource value: 0x7f09008a
			public const int action_mode_bar = 2131296394;

			// aapt resource value: 0x7f090089
			public const int action_mode_bar_stub = 2131296393;

			// aapt resource value: 0x7f09006b
			public const int action_mode_close_button = 2131296363;

			// aapt resource value: 0x7f0900b9
			public const int action_text = 2131296441;

			// aapt resource value: 0x7f0900c7
			public const int actions = 2131296455;

			// aapt resource value: 0x7f09006c
			public const int activity_chooser_view_content = 2131296364;

			// aapt resource value: 0x7f09002e
			public const int @add = 2131296302;

			// aapt resource value: 0x7f09007f
			public const int alertTitle = 2131296383;

			// aapt resource value: 0x7f090064
			public const int all = 2131296356;

			// aapt resource value: 0x7f09003f
			public const int always = 2131296319;

			// aapt resource value: 0x7f090065
			public const int @async = 2131296357;

			// aapt resource value: 0x7f09004d
			public const int auto = 2131296333;

			// aapt resource value: 0x7f090036
			public const int beginning = 2131296310;

			// aapt resource value: 0x7f090066
			public const int blocking = 2131296358;

			// aapt resource value: 0x7f090044
			public const int bottom = 2131296324;

			// aapt resource value: 0x7f0900a1
			public const int browser_actions_header_text = 2131296417;

			// aapt resource value: 0x7f0900a3
			public const int browser_actions_menu_item_icon = 2131296419;

			// aapt resource value: 0x7f0900a4
			public const int browser_actions_menu_item_text = 2131296420;

			// aapt resource value: 0x7f0900a2
			public const int browser_actions_menu_items = 2131296418;

			// aapt resource value: 0x7f0900a0
			public const int browser_actions_menu_view = 2131296416;

			// aapt resource value: 0x7f090072
			public const int buttonPanel = 2131296370;

			// aapt resource value: 0x7f0900bb
			public const int cancel_action = 2131296443;

			// aapt resource value: 0x7f09004c
			public const int center = 2131296332;

			// aapt resource value: 0x7f090051
			public const int center_horizontal = 2131296337;

			// aapt resource value: 0x7f090052
			public const int center_vertical = 2131296338;

			// aapt resource value: 0x7f090086
			public const int checkbox = 2131296390;

			// aapt resource value: 0x7f0900c3
			public const int chronometer = 2131296451;

			// aapt resource value: 0x7f090061
			public const int clip_horizontal = 2131296353;

			// aapt resource value: 0x7f090062
			public const int clip_vertical = 2131296354;

			// aapt resource value: 0x7f090040
			public const int collapseActionView = 2131296320;

			// aapt resource value: 0x7f0900a7
			public const int container = 2131296423;

			// aapt resource value: 0x7f090082
			public const int content = 2131296386;

			// aapt resource value: 0x7f09012d
			public const int contentFrame = 2131296557;

			// aapt resource value: 0x7f090075
			public const int contentPanel = 2131296373;

			// aapt resource value: 0x7f0900a8
			public const int coordinator = 2131296424;

			// aapt resource value: 0x7f09007c
			public const int custom = 2131296380;

			// aapt resource value: 0x7f09007b
			public const int customPanel = 2131296379;

			// aapt resource value: 0x7f09008b
			public const int decor_content_parent = 2131296395;

			// aapt resource value: 0x7f09006f
			public const int default_activity_button = 2131296367;

			// aapt resource value: 0x7f0900aa
			public const int design_bottom_sheet = 2131296426;

			// aapt resource value: 0x7f0900af
			public const int design_menu_item_action_area = 2131296431;

			// aapt resource value: 0x7f0900ae
			public const int design_menu_item_action_area_stub = 2131296430;

			// aapt resource value: 0x7f0900ad
			public const int design_menu_item_text = 2131296429;

			// aapt resource value: 0x7f0900ac
			public const int design_navigation_view = 2131296428;

			// aapt resource value: 0x7f090027
			public const int disableHome = 2131296295;

			// aapt resource value: 0x7f09008f
			public const int edit_query = 2131296399;

			// aapt resource value: 0x7f090037
			public const int end = 2131296311;

			// aapt resource value: 0x7f0900c9
			public const int end_padder = 2131296457;

			// aapt resource value: 0x7f090046
			public const int enterAlways = 2131296326;

			// aapt resource value: 0x7f090047
			public const int enterAlwaysCollapsed = 2131296327;

			// aapt resource value: 0x7f090048
			public const int exitUntilCollapsed = 2131296328;

			// aapt resource value: 0x7f09006d
			public const int expand_activities_button = 2131296365;

			// aapt resource value: 0x7f090085
			public const int expanded_menu = 2131296389;

			// aapt resource value: 0x7f09005e
			public const int fill = 2131296350;

			// aapt resource value: 0x7f090063
			public const int fill_horizontal = 2131296355;

			// aapt resource value: 0x7f090053
			public const int fill_vertical = 2131296339;

			// aapt resource value: 0x7f09005f
			public const int filled = 2131296351;

			// aapt resource value: 0x7f09005c
			public const int @fixed = 2131296348;

			// aapt resource value: 0x7f090067
			public const int forever = 2131296359;

			// aapt resource value: 0x7f09000a
			public const int ghost_view = 2131296266;

			// aapt resource value: 0x7f090081
			public const int group_divider = 2131296385;

			// aapt resource value: 0x7f090005
			public const int home = 2131296261;

			// aapt resource value: 0x7f090028
			public const int homeAsUp = 2131296296;

			// aapt resource value: 0x7f090071
			public const int icon = 2131296369;

			// aapt resource value: 0x7f0900c8
			public const int icon_group = 2131296456;

			// aapt resource value: 0x7f090041
			public const int ifRoom = 2131296321;

			// aapt resource value: 0x7f09006e
			public const int image = 2131296366;

			// aapt resource value: 0x7f0900c4
			public const int info = 2131296452;

			// aapt resource value: 0x7f090068
			public const int italic = 2131296360;

			// aapt resource value: 0x7f090000
			public const int item_touch_helper_previous_elevation = 2131296256;

			// aapt resource value: 0x7f09004e
			public const int labeled = 2131296334;

			// aapt resource value: 0x7f0900a6
			public const int largeLabel = 2131296422;

			// aapt resource value: 0x7f090054
			public const int left = 2131296340;

			// aapt resource value: 0x7f09001c
			public const int line1 = 2131296284;

			// aapt resource value: 0x7f09001d
			public const int line3 = 2131296285;

			// aapt resource value: 0x7f090024
			public const int listMode = 2131296292;

			// aapt resource value: 0x7f090070
			public const int list_item = 2131296368;

			// aapt resource value: 0x7f09012f
			public const int masked = 2131296559;

			// aapt resource value: 0x7f0900bd
			public const int media_actions = 2131296445;

			// aapt resource value: 0x7f09009c
			public const int message = 2131296412;

			// aapt resource value: 0x7f090038
			public const int middle = 2131296312;

			// aapt resource value: 0x7f090059
			public const int mini = 2131296345;

			// aapt resource value: 0x7f090014
			public const int mtrl_child_content_container = 2131296276;

			// aapt resource value: 0x7f090015
			public const int mtrl_internal_children_alpha_tag = 2131296277;

			// aapt resource value: 0x7f09002f
			public const int multiply = 2131296303;

			// aapt resource value: 0x7f0900ab
			public const int navigation_header_container = 2131296427;

			// aapt resource value: 0x7f090042
			public const int never = 2131296322;

			// aapt resource value: 0x7f090029
			public const int none = 2131296297;

			// aapt resource value: 0x7f090025
			public const int normal = 2131296293;

			// aapt resource value: 0x7f0900c6
			public const int notification_background = 2131296454;

			// aapt resource value: 0x7f0900c0
			public const int notification_main_column = 2131296448;

			// aapt resource value: 0x7f0900bf
			public const int notification_main_column_container = 2131296447;

			// aapt resource value: 0x7f090060
			public const int outline = 2131296352;

			// aapt resource value: 0x7f090057
			public const int parallax = 2131296343;

			// aapt resource value: 0x7f090074
			public const int parentPanel = 2131296372;

			// aapt resource value: 0x7f09000b
			public const int parent_matrix = 2131296267;

			// aapt resource value: 0x7f090058
			public const int pin = 2131296344;

			// aapt resource value: 0x7f090006
			public const int progress_circular = 2131296262;

			// aapt resource value: 0x7f090007
			public const int progress_horizontal = 2131296263;

			// aapt resource value: 0x7f090087
			public const int radio = 2131296391;

			// aapt resource value: 0x7f090055
			public const int right = 2131296341;

			// aapt resource value: 0x7f0900c5
			public const int right_icon = 2131296453;

			// aapt resource value: 0x7f0900c1
			public const int right_side = 2131296449;

			// aapt resource value: 0x7f09000c
			public const int save_image_matrix = 2131296268;

			// aapt resource value: 0x7f09000d
			public const int save_non_transition_alpha = 2131296269;

			// aapt resource value: 0x7f09000e
			public const int save_scale_type = 2131296270;

			// aapt resource value: 0x7f090030
			public const int screen = 2131296304;

			// aapt resource value: 0x7f090049
			public const int scroll = 2131296329;

			// aapt resource value: 0x7f09007a
			public const int scrollIndicatorDown = 2131296378;

			// aapt resource value: 0x7f090076
			public const int scrollIndicatorUp = 2131296374;

			// aapt resource value: 0x7f090077
			public const int scrollView = 2131296375;

			// aapt resource value: 0x7f09005d
			public const int scrollable = 2131296349;

			// aapt resource value: 0x7f090091
			public const int search_badge = 2131296401;

			// aapt resource value: 0x7f090090
			public const int search_bar = 2131296400;

			// aapt resource value: 0x7f090092
			public const int search_button = 2131296402;

			// aapt resource value: 0x7f090097
			public const int search_close_btn = 2131296407;

			// aapt resource value: 0x7f090093
			public const int search_edit_frame = 2131296403;

			// aapt resource value: 0x7f090099
			public const int search_go_btn = 2131296409;

			// aapt resource value: 0x7f090094
			public const int search_mag_icon = 2131296404;

			// aapt resource value: 0x7f090095
			public const int search_plate = 2131296405;

			// aapt resource value: 0x7f090096
			public const int search_src_text = 2131296406;

			// aapt resource value: 0x7f09009a
			public const int search_voice_btn = 2131296410;

			// aapt resource value: 0x7f09009b
			public const int select_dialog_listview = 2131296411;

			// aapt resource value: 0x7f09004f
			public const int selected = 2131296335;

			// aapt resource value: 0x7f090083
			public const int shortcut = 2131296387;

			// aapt resource value: 0x7f09002a
			public const int showCustom = 2131296298;

			// aapt resource value: 0x7f09002b
			public const int showHome = 2131296299;

			// aapt resource value: 0x7f09002c
			public const int showTitle = 2131296300;

			// aapt resource value: 0x7f0900a5
			public const int smallLabel = 2131296421;

			// aapt resource value: 0x7f090016
			public const int snackbar_action = 2131296278;

			// aapt resource value: 0x7f090017
			public const int snackbar_text = 2131296279;

			// aapt resource value: 0x7f09004a
			public const int snap = 2131296330;

			// aapt resource value: 0x7f09004b
			public const int snapMargins = 2131296331;

			// aapt resource value: 0x7f090073
			public const int spacer = 2131296371;

			// aapt resource value: 0x7f090008
			public const int split_action_bar = 2131296264;

			// aapt resource value: 0x7f090031
			public const int src_atop = 2131296305;

			// aapt resource value: 0x7f090032
			public const int src_in = 2131296306;

			// aapt resource value: 0x7f090033
			public const int src_over = 2131296307;

			// aapt resource value: 0x7f090056
			public const int start = 2131296342;

			// aapt resource value: 0x7f0900bc
			public const int status_bar_latest_event_content = 2131296444;

			// aapt resource value: 0x7f09005b
			public const int stretch = 2131296347;

			// aapt resource value: 0x7f090084
			public const int submenuarrow = 2131296388;

			// aapt resource value: 0x7f090098
			public const int submit_area = 2131296408;

			// aapt resource value: 0x7f090026
			public const int tabMode = 2131296294;

			// aapt resource value: 0x7f09001e
			public const int tag_transition_group = 2131296286;

			// aapt resource value: 0x7f09001f
			public const int tag_unhandled_key_event_manager = 2131296287;

			// aapt resource value: 0x7f090020
			public const int tag_unhandled_key_listeners = 2131296288;

			// aapt resource value: 0x7f090021
			public const int text = 2131296289;

			// aapt resource value: 0x7f090022
			public const int text2 = 2131296290;

			// aapt resource value: 0x7f090079
			public const int textSpacerNoButtons = 2131296377;

			// aapt resource value: 0x7f090078
			public const int textSpacerNoTitle = 2131296376;

			// aapt resource value: 0x7f09005a
			public const int textStart = 2131296346;

			// aapt resource value: 0x7f0900b0
			public const int text_input_password_toggle = 2131296432;

			// aapt resource value: 0x7f090018
			public const int textinput_counter = 2131296280;

			// aapt resource value: 0x7f090019
			public const int textinput_error = 2131296281;

			// aapt resource value: 0x7f09001a
			public const int textinput_helper_text = 2131296282;

			// aapt resource value: 0x7f0900c2
			public const int time = 2131296450;

			// aapt resource value: 0x7f090023
			public const int title = 2131296291;

			// aapt resource value: 0x7f090080
			public const int titleDividerNoCustom = 2131296384;

			// aapt resource value: 0x7f09007e
			public const int title_template = 2131296382;

			// aapt resource value: 0x7f090045
			public const int top = 2131296325;

			// aapt resource value: 0x7f09007d
			public const int topPanel = 2131296381;

			// aapt resource value: 0x7f0900a9
			public const int touch_outside = 2131296425;

			// aapt resource value: 0x7f09000f
			public const int transition_current_scene = 2131296271;

			// aapt resource value: 0x7f090010
			public const int transition_layout_save = 2131296272;

			// aapt resource value: 0x7f090011
			public const int transition_position = 2131296273;

			// aapt resource value: 0x7f090012
			public const int transition_scene_layoutid_cache = 2131296274;

			// aapt resource value: 0x7f090013
			public const int transition_transform = 2131296275;

			// aapt resource value: 0x7f090034
			public const int uniform = 2131296308;

			// aapt resource value: 0x7f090050
			public const int unlabeled = 2131296336;

			// aapt resource value: 0x7f090009
			public const int up = 2131296265;

			// aapt resource value: 0x7f09002d
			public const int useLogo = 2131296301;

			// aapt resource value: 0x7f09001b
			public const int view_offset_helper = 2131296283;

			// aapt resource value: 0x7f09012e
			public const int visible = 2131296558;

			// aapt resource value: 0x7f090043
			public const int withText = 2131296323;

			// aapt resource value: 0x7f090035
			public const int wrap_content = 2131296309;

			// aapt resource value: 0x7f090136
			public const int web_view = 2131296566;

			// aapt resource value: 0x7f090137
			public const int progress_bar = 2131296567;

			// aapt resource value: 0x7f090138
			public const int url_failed_layout = 2131296568;

			// aapt resource value: 0x7f090139
			public const int url_failed_url = 2131296569;

			// aapt resource value: 0x7f09013a
			public const int url_failed_errorcode = 2131296570;

			// aapt resource value: 0x7f09013b
			public const int url_failed_description = 2131296571;

			// aapt resource value: 0x7f09013c
			public const int reload_button = 2131296572;

			// aapt resource value: 0x7f09013d
			public const int pager = 2131296573;

			// aapt resource value: 0x7f09013e
			public const int tabs = 2131296574;

			// aapt resource value: 0x7f09013f
			public const int recycler_view = 2131296575;

			// aapt resource value: 0x7f090140
			public const int log_item_type = 2131296576;

			// aapt resource value: 0x7f090141
			public const int log_item_title = 2131296577;

			// aapt resource value: 0x7f090142
			public const int log_item_body = 2131296578;

			// aapt resource value: 0x7f090143
			public const int viewpager = 2131296579;

			// aapt resource value: 0x7f090144
			public const int tabLayout = 2131296580;

			// aapt resource value: 0x7f090145
			public const int settings_container = 2131296581;

			// aapt resource value: 0x7f090146
			public const int menu_send_log_text = 2131296582;

			// aapt resource value: 0x7f090147
			public const int menu_send_database = 2131296583;

			// aapt resource value: 0x7f090148
			public const int loglevel = 2131296584;

			// aapt resource value: 0x7f090149
			public const int settings_errorlog = 2131296585;

			// aapt resource value: 0x7f09014a
			public const int settings_export = 2131296586;

			// aapt resource value: 0x7f09014b
			public const int settings_import = 2131296587;

			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Id()
			{
			}
		}

		public partial class Integer {

			// aapt resource value: 0x7f0e0000
			public const int abc_config_activityDefaultDur = 2131623936;

			// aapt resource value: 0x7f0e0001
			public const int abc_config_activityShortDur = 2131623937;

			// aapt resource value: 0x7f0e0005
			public const int app_bar_elevation_anim_duration = 2131623941;

			// aapt resource value: 0x7f0e0006
			public const int bottom_sheet_slide_duration = 2131623942;

			// aapt resource value: 0x7f0e0002
			public const int cancel_button_image_alpha = 2131623938;

			// aapt resource value: 0x7f0e0003
			public const int config_tooltipAnimTime = 2131623939;

			// aapt resource value: 0x7f0e0004
			public const int design_snackbar_text_max_lines = 2131623940;

			// aapt resource value: 0x7f0e0007
			public const int design_tab_indicator_anim_duration_ms = 2131623943;

			// aapt resource value: 0x7f0e0008
			public const int hide_password_duration = 2131623944;

			// aapt resource value: 0x7f0e0009
			public const int mtrl_btn_anim_delay_ms = 2131623945;

			// aapt resource value: 0x7f0e000a
			public const int mtrl_btn_anim_duration_ms = 2131623946;

			// aapt resource value: 0x7f0e000b
			public const int mtrl_chip_anim_duration = 2131623947;

			// aapt resource value: 0x7f0e000c
			public const int mtrl_tab_indicator_anim_duration_ms = 2131623948;

			// aapt resource value: 0x7f0e000d
			public const int show_password_duration = 2131623949;

			// aapt resource value: 0x7f0e000e
			public const int status_bar_notification_info_maxnum = 2131623950;

			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Integer()
			{
			}
		}

		public partial class Interpolator {

			// aapt resource value: 0x7f060000
			public const int mtrl_fast_out_linear_in = 2131099648;

			// aapt resource value: 0x7f060001
			public const int mtrl_fast_out_slow_in = 2131099649;

			// aapt resource value: 0x7f060002
			public const int mtrl_linear = 2131099650;

			// aapt resource value: 0x7f060003
			public const int mtrl_linear_out_slow_in = 2131099651;

			static Interpolator()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Interpolator()
			{
			}
		}

		public partial class Layout {
			// aapt resource value: 0x7f030000
			public const int abc_action_bar_title_item = 2130903040;

			// aapt resource value: 0x7f030001
			public const int abc_action_bar_up_container = 2130903041;

			// aapt resource value: 0x7f030002
			public const int abc_action_menu_item_layout = 2130903042;

			// aapt resource value: 0x7f030003
			public const int abc_action_menu_layout = 2130903043;

			// aapt resource value: 0x7f030004
			public const int abc_action_mode_bar = 2130903044;

			// aapt resource value: 0x7f030005
			public const int abc_action_mode_close_item_material = 2130903045;

			// aapt resource value: 0x7f030006
			public const int abc_activity_chooser_view = 2130903046;

			// aapt resource value: 0x7f030007
			public const int abc_activity_chooser_view_list_item = 2130903047;

			// aapt resource value: 0x7f030008
			public const int abc_alert_dialog_button_bar_material = 2130903048;

			// aapt resource value: 0x7f030009
			public const int abc_alert_dialog_material = 2130903049;

			// aapt resource value: 0x7f03000a
			public const int abc_alert_dialog_title_material = 2130903050;

			// aapt resource value: 0x7f03000b
			public const int abc_cascading_menu_item_layout = 2130903051;

			// aapt resource value: 0x7f03000c
			public const int abc_dialog_title_material = 2130903052;

			// aapt resource value: 0x7f03000d
			public const int abc_expanded_menu_layout = 2130903053;

			// aapt resource value: 0x7f03000e
			public const int abc_list_menu_item_checkbox = 2130903054;

			// aapt resource value: 0x7f03000f
			public const int abc_list_menu_item_icon = 2130903055;

			// aapt resource value: 0x7f030010
			public const int abc_list_menu_item_layout = 2130903056;

			// aapt resource value: 0x7f030011
			public const int abc_list_menu_item_radio = 2130903057;

			// aapt resource value: 0x7f030012
			public const int abc_popup_menu_header_item_layout = 2130903058;

			// aapt resource value: 0x7f030013
			public const int abc_popup_menu_item_layout = 2130903059;

			// aapt resource value: 0x7f030014
			public const int abc_screen_content_include = 2130903060;

			// aapt resource value: 0x7f030015
			public const int abc_screen_simple = 2130903061;

			// aapt resource value: 0x7f030016
			public const int abc_screen_simple_overlay_action_mode = 2130903062;

			// aapt resource value: 0x7f030017
			public const int abc_screen_toolbar = 2130903063;

			// aapt resource value: 0x7f030018
			public const int abc_search_dropdown_item_icons_2line = 2130903064;

			// aapt resource value: 0x7f030019
			public const int abc_search_view = 2130903065;

			// aapt resource value: 0x7f03001a
			public const int abc_select_dialog_material = 2130903066;

			// aapt resource value: 0x7f03001b
			public const int abc_tooltip = 2130903067;

			// aapt resource value: 0x7f03001c
			public const int BaseContextMenuScreen = 2130903068;

			// aapt resource value: 0x7f03001d
			public const int BaseScreen = 2130903069;

			// aapt resource value: 0x7f03001e
			public const int browser_actions_context_menu_page = 2130903070;

			// aapt resource value: 0x7f03001f
			public const int browser_actions_context_menu_row = 2130903071;

			// aapt resource value: 0x7f030020
			public const int design_bottom_navigation_item = 2130903072;

			// aapt resource value: 0x7f030021
			public const int design_bottom_sheet_dialog = 2130903073;

			// aapt resource value: 0x7f030022
			public const int design_layout_snackbar = 2130903074;

			// aapt resource value: 0x7f030023
			public const int design_layout_snackbar_include = 2130903075;

			// aapt resource value: 0x7f030024
			public const int design_layout_tab_icon = 2130903076;

			// aapt resource value: 0x7f030025
			public const int design_layout_tab_text = 2130903077;

			// aapt resource value: 0x7f030026
			public const int design_menu_item_action_area = 2130903078;

			// aapt resource value: 0x7f030027
			public const int design_navigation_item = 2130903079;

			// aapt resource value: 0x7f030028
			public const int design_navigation_item_header = 2130903080;

			// aapt resource value: 0x7f030029
			public const int design_navigation_item_separator = 2130903081;

			// aapt resource value: 0x7f03002a
			public const int design_navigation_item_subheader = 2130903082;

			// aapt resource value: 0x7f03002b
			public const int design_navigation_menu = 2130903083;

			// aapt resource value: 0x7f03002c
			public const int design_navigation_menu_item = 2130903084;

			// aapt resource value: 0x7f03002d
			public const int design_text_input_password_icon = 2130903085;

			// aapt resource value: 0x7f03002e
			public const int ErrorLogItem = 2130903086;

			// aapt resource value: 0x7f03002f
			public const int ErrorLogScreen = 2130903087;

			// aapt resource value: 0x7f030030
			public const int LogScreen = 2130903088;

			// aapt resource value: 0x7f030031
			public const int mtrl_layout_snackbar = 2130903089;

			// aapt resource value: 0x7f030032
			public const int mtrl_layout_snackbar_include = 2130903090;

			// aapt resource value: 0x7f030033
			public const int notification_action = 2130903091;

			// aapt resource value: 0x7f030034
			public const int notification_action_tombstone = 2130903092;

			// aapt resource value: 0x7f030035
			public const int notification_media_action = 2130903093;

			// aapt resource value: 0x7f030036
			public const int notification_media_cancel_action = 2130903094;

			// aapt resource value: 0x7f030037
			public const int notification_template_big_media = 2130903095;

			// aapt resource value: 0x7f030038
			public const int notification_template_big_media_custom = 2130903096;

			// aapt resource value: 0x7f030039
			public const int notification_template_big_media_narrow = 2130903097;

			// aapt resource value: 0x7f03003a
			public const int notification_template_big_media_narrow_custom = 2130903098;

			// aapt resource value: 0x7f03003b
			public const int notification_template_custom_big = 2130903099;

			// aapt resource value: 0x7f03003c
			public const int notification_template_icon_group = 2130903100;

			// aapt resource value: 0x7f03003d
			public const int notification_template_lines_media = 2130903101;

			// aapt resource value: 0x7f03003e
			public const int notification_template_media = 2130903102;

			// aapt resource value: 0x7f03003f
			public const int notification_template_media_custom = 2130903103;

			// aapt resource value: 0x7f030040
			public const int notification_template_part_chronometer = 2130903104;

			// aapt resource value: 0x7f030041
			public const int notification_template_part_time = 2130903105;

			// aapt resource value: 0x7f030042
			public const int select_dialog_item_material = 2130903106;

			// aapt resource value: 0x7f030043
			public const int select_dialog_multichoice_material = 2130903107;

			// aapt resource value: 0x7f030044
			public const int select_dialog_singlechoice_material = 2130903108;

			// aapt resource value: 0x7f030045
			public const int SettingsExternalAccessoryScreen = 2130903109;

			// aapt resource value: 0x7f030046
			public const int SettingsGeneralScreen = 2130903110;

			// aapt resource value: 0x7f030047
			public const int SettingsScreen = 2130903111;

			// aapt resource value: 0x7f030048
			public const int support_simple_spinner_dropdown_item = 2130903112;

			// aapt resource value: 0x7f030049
			public const int WebViewScreen = 2130903113;

			// aapt resource value: 0x7f03004a
			public const int zxingscanneractivitylayout = 2130903114;

			// aapt resource value: 0x7f03004b
			public const int zxingscannerfragmentlayout = 2130903115;

			// aapt resource value: 0x7f03004c
			public const int webview_activity = 2130903116;

			// aapt resource value: 0x7f03004d
			public const int ErrorLogLayout = 2130903117;

			// aapt resource value: 0x7f03004e
			public const int LogFragmentLayout = 2130903118;

			// aapt resource value: 0x7f03004f
			public const int LogItemLayout = 2130903119;

			// aapt resource value: 0x7f030050
			public const int Settings = 2130903120;

			// aapt resource value: 0x7f030051
			public const int settings_activity = 2130903121;

			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Layout()
			{
			}
		}

		public partial class Menu {

			// aapt resource value: 0x7f0f0000
			public const int ErrorLogMenu = 2131689472;

			// aapt resource value: 0x7f0f0001
			public const int LoginMenu = 2131689473;

			// aapt resource value: 0x7f0f0002
			public const int LogLevelMenu = 2131689474;

			// aapt resource value: 0x7f0f0003
			public const int error_log_menu = 2131689475;

			// aapt resource value: 0x7f0f0004
			public const int log_level_menu = 2131689476;

			// aapt resource value: 0x7f0f0005
			public const int settings_toolbar = 2131689477;

			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Menu()
			{
			}
		}

		public partial class String {

			// aapt resource value: 0x7f0c0038
			public const int ApplicationName = 2131492920;

			// aapt resource value: 0x7f0c003f
			public const int Cancel = 2131492927;

			// aapt resource value: 0x7f0c0062
			public const int ChooseFile = 2131492962;

			// aapt resource value: 0x7f0c003b
			public const int Error = 2131492923;

			// aapt resource value: 0x7f0c0037
			public const int Hello = 2131492919;

			// aapt resource value: 0x7f0c005d
			public const int Http = 2131492957;

			// aapt resource value: 0x7f0c005e
			public const int Https = 2131492958;

			// aapt resource value: 0x7f0c003d
			public const int Info = 2131492925;

			// aapt resource value: 0x7f0c0040
			public const int LoadConfig = 2131492928;

			// aapt resource value: 0x7f0c00ad
			public const int LogApp = 2131493037;

			// aapt resource value: 0x7f0c00ab
			public const int LogCouldNotLoad = 2131493035;

			// aapt resource value: 0x7f0c00ac
			public const int LogCouldNotSend = 2131493036;

			// aapt resource value: 0x7f0c00ae
			public const int LogExternalAccessory = 2131493038;

			// aapt resource value: 0x7f0c00b0
			public const int MenuErrorLog = 2131493040;

			// aapt resource value: 0x7f0c00aa
			public const int MenuLog = 2131493034;

			// aapt resource value: 0x7f0c00b2
			public const int MenuSaveErrorLog = 2131493042;

			// aapt resource value: 0x7f0c00b4
			public const int MenuSendDatabase = 2131493044;

			// aapt resource value: 0x7f0c00b1
			public const int MenuSendErrorLog = 2131493041;

			// aapt resource value: 0x7f0c00b3
			public const int MenuSendLog = 2131493043;

			// aapt resource value: 0x7f0c003e
			public const int Ok = 2131492926;

			// aapt resource value: 0x7f0c0041
			public const int SaveConfig = 2131492929;

			// aapt resource value: 0x7f0c00a9
			public const int Settings = 2131493033;

			// aapt resource value: 0x7f0c0076
			public const int SettingsAltaPay = 2131492982;

			// aapt resource value: 0x7f0c0085
			public const int SettingsApiKey = 2131492997;

			// aapt resource value: 0x7f0c009b
			public const int SettingsBixolonSppSeries = 2131493019;

			// aapt resource value: 0x7f0c0046
			public const int SettingsBuild = 2131492934;

			// aapt resource value: 0x7f0c008b
			public const int SettingsCheckChangeError = 2131493003;

			// aapt resource value: 0x7f0c0087
			public const int SettingsConnection = 2131492999;

			// aapt resource value: 0x7f0c00a1
			public const int SettingsDemo = 2131493025;

			// aapt resource value: 0x7f0c0089
			public const int SettingsDeviceVersion = 2131493001;

			// aapt resource value: 0x7f0c0043
			public const int SettingsDevices = 2131492931;

			// aapt resource value: 0x7f0c0084
			public const int SettingsEnvironment = 2131492996;

			// aapt resource value: 0x7f0c009f
			public const int SettingsEpsonEposBluetooth = 2131493023;

			// aapt resource value: 0x7f0c00a0
			public const int SettingsEpsonEposNetwork = 2131493024;

			// aapt resource value: 0x7f0c005b
			public const int SettingsErrorInComputerName = 2131492955;

			// aapt resource value: 0x7f0c005c
			public const int SettingsErrorInWebServiceInstance = 2131492956;

			// aapt resource value: 0x7f0c0042
			public const int SettingsGeneralSettings = 2131492930;

			// aapt resource value: 0x7f0c0083
			public const int SettingsHostAddress = 2131492995;

			// aapt resource value: 0x7f0c005a
			public const int SettingsHttpSpinnerText = 2131492954;

			// aapt resource value: 0x7f0c0078
			public const int SettingsIPAddress = 2131492984;

			// aapt resource value: 0x7f0c0077
			public const int SettingsInvalidInput = 2131492983;

			// aapt resource value: 0x7f0c0088
			public const int SettingsKeyIdentifier = 2131493000;

			// aapt resource value: 0x7f0c0065
			public const int SettingsLoadConfig = 2131492965;

			// aapt resource value: 0x7f0c0067
			public const int SettingsLoadFollowingSettings = 2131492967;

			// aapt resource value: 0x7f0c0063
			public const int SettingsLoadFromConfig = 2131492963;

			// aapt resource value: 0x7f0c00af
			public const int SettingsLogLevel = 2131493039;

			// aapt resource value: 0x7f0c0060
			public const int SettingsLoggs = 2131492960;

			// aapt resource value: 0x7f0c004c
			public const int SettingsLogin = 2131492940;

			// aapt resource value: 0x7f0c007c
			public const int SettingsMerchantId = 2131492988;

			// aapt resource value: 0x7f0c009a
			public const int SettingsNavPrintingStation = 2131493018;

			// aapt resource value: 0x7f0c0064
			public const int SettingsNoConfigFileFound = 2131492964;

			// aapt resource value: 0x7f0c005f
			public const int SettingsOther = 2131492959;

			// aapt resource value: 0x7f0c004b
			public const int SettingsPassword = 2131492939;

			// aapt resource value: 0x7f0c0074
			public const int SettingsPayEx = 2131492980;

			// aapt resource value: 0x7f0c009e
			public const int SettingsPedPrint = 2131493022;

			// aapt resource value: 0x7f0c0070
			public const int SettingsPedSettings = 2131492976;

			// aapt resource value: 0x7f0c0079
			public const int SettingsPort = 2131492985;

			// aapt resource value: 0x7f0c00a7
			public const int SettingsPrintNetworkAddressInvalid = 2131493031;

			// aapt resource value: 0x7f0c00a2
			public const int SettingsPrintReceiptsAfterPost = 2131493026;

			// aapt resource value: 0x7f0c00a6
			public const int SettingsPrintWidth = 2131493030;

			// aapt resource value: 0x7f0c00a8
			public const int SettingsPrintWidthMustBeANumber = 2131493032;

			// aapt resource value: 0x7f0c00a3
			public const int SettingsPrinterIPAddress = 2131493027;

			// aapt resource value: 0x7f0c00a5
			public const int SettingsPrinterLanguage = 2131493029;

			// aapt resource value: 0x7f0c00a4
			public const int SettingsPrinterModel = 2131493028;

			// aapt resource value: 0x7f0c0097
			public const int SettingsPrinterSettings = 2131493015;

			// aapt resource value: 0x7f0c007d
			public const int SettingsReceiptLineWidth = 2131492989;

			// aapt resource value: 0x7f0c008c
			public const int SettingsRegister = 2131493004;

			// aapt resource value: 0x7f0c0090
			public const int SettingsRegisterSuccess = 2131493008;

			// aapt resource value: 0x7f0c0091
			public const int SettingsRegisterUnsuccessful = 2131493009;

			// aapt resource value: 0x7f0c0044
			public const int SettingsRunPOS = 2131492932;

			// aapt resource value: 0x7f0c0086
			public const int SettingsSaleId = 2131492998;

			// aapt resource value: 0x7f0c007a
			public const int SettingsSecondaryPort = 2131492986;

			// aapt resource value: 0x7f0c0071
			public const int SettingsSelectPedDevice = 2131492977;

			// aapt resource value: 0x7f0c0098
			public const int SettingsSelectPrinter = 2131493016;

			// aapt resource value: 0x7f0c0099
			public const int SettingsSelectPrinterBluetooth = 2131493017;

			// aapt resource value: 0x7f0c0082
			public const int SettingsSerialNumber = 2131492994;

			// aapt resource value: 0x7f0c0066
			public const int SettingsSerializationError = 2131492966;

			// aapt resource value: 0x7f0c0081
			public const int SettingsSoftwareManufacturer = 2131492993;

			// aapt resource value: 0x7f0c0080
			public const int SettingsSoftwareName = 2131492992;

			// aapt resource value: 0x7f0c007f
			public const int SettingsSoftwareVersion = 2131492991;

			// aapt resource value: 0x7f0c0096
			public const int SettingsTerminalId = 2131493014;

			// aapt resource value: 0x7f0c008e
			public const int SettingsTestConnection = 2131493006;

			// aapt resource value: 0x7f0c0095
			public const int SettingsTestConnectionFailure = 2131493013;

			// aapt resource value: 0x7f0c0094
			public const int SettingsTestConnectionSuccessful = 2131493012;

			// aapt resource value: 0x7f0c007b
			public const int SettingsTimeout = 2131492987;

			// aapt resource value: 0x7f0c0072
			public const int SettingsUnintegrated = 2131492978;

			// aapt resource value: 0x7f0c008d
			public const int SettingsUnregister = 2131493005;

			// aapt resource value: 0x7f0c0092
			public const int SettingsUnregisterSuccess = 2131493010;

			// aapt resource value: 0x7f0c0093
			public const int SettingsUnregisterUnsuccessful = 2131493011;

			// aapt resource value: 0x7f0c008f
			public const int SettingsUnregisteringDevice = 2131493007;

			// aapt resource value: 0x7f0c0048
			public const int SettingsUrl = 2131492936;

			// aapt resource value: 0x7f0c0057
			public const int SettingsUrlCompanyText = 2131492951;

			// aapt resource value: 0x7f0c0051
			public const int SettingsUrlComputerNamePlaceholder = 2131492945;

			// aapt resource value: 0x7f0c0050
			public const int SettingsUrlComputerNameText = 2131492944;

			// aapt resource value: 0x7f0c0061
			public const int SettingsUrlCopiedToClipboard = 2131492961;

			// aapt resource value: 0x7f0c004e
			public const int SettingsUrlNormalUrl = 2131492942;

			// aapt resource value: 0x7f0c0059
			public const int SettingsUrlPagePlaceholder = 2131492953;

			// aapt resource value: 0x7f0c0056
			public const int SettingsUrlPageText = 2131492950;

			// aapt resource value: 0x7f0c0049
			public const int SettingsUrlPlaceholder = 2131492937;

			// aapt resource value: 0x7f0c0053
			public const int SettingsUrlPortPlaceholder = 2131492947;

			// aapt resource value: 0x7f0c0052
			public const int SettingsUrlPortText = 2131492946;

			// aapt resource value: 0x7f0c0047
			public const int SettingsUrlSettings = 2131492935;

			// aapt resource value: 0x7f0c004f
			public const int SettingsUrlSimplifiedUrl = 2131492943;

			// aapt resource value: 0x7f0c0058
			public const int SettingsUrlTenantText = 2131492952;

			// aapt resource value: 0x7f0c0055
			public const int SettingsUrlWebServicePlaceholder = 2131492949;

			// aapt resource value: 0x7f0c0054
			public const int SettingsUrlWebServiceText = 2131492948;

			// aapt resource value: 0x7f0c008a
			public const int SettingsUseEcryption = 2131493002;

			// aapt resource value: 0x7f0c007e
			public const int SettingsUserFieldOnReceipt = 2131492990;

			// aapt resource value: 0x7f0c004a
			public const int SettingsUsername = 2131492938;

			// aapt resource value: 0x7f0c0075
			public const int SettingsValitor = 2131492981;

			// aapt resource value: 0x7f0c0073
			public const int SettingsVerifonePoint = 2131492979;

			// aapt resource value: 0x7f0c0045
			public const int SettingsVersion = 2131492933;

			// aapt resource value: 0x7f0c009d
			public const int SettingsZebraLinkOS = 2131493021;

			// aapt resource value: 0x7f0c009c
			public const int SettingsZq110 = 2131493020;

			// aapt resource value: 0x7f0c004d
			public const int SettingscheckboxLandscapeMode = 2131492941;

			// aapt resource value: 0x7f0c0068
			public const int SplashAppCanotRunWithoutPermissions = 2131492968;

			// aapt resource value: 0x7f0c0069
			public const int SplashPleaseEnablePermissions = 2131492969;

			// aapt resource value: 0x7f0c003c
			public const int Warning = 2131492924;

			// aapt resource value: 0x7f0c006f
			public const int WebViewScreenClickBackAgain = 2131492975;

			// aapt resource value: 0x7f0c006d
			public const int WebViewScreenDescriptionTitle = 2131492973;

			// aapt resource value: 0x7f0c006c
			public const int WebViewScreenErrorCodeTitle = 2131492972;

			// aapt resource value: 0x7f0c006a
			public const int WebViewScreenNotLoadingHeader = 2131492970;

			// aapt resource value: 0x7f0c006b
			public const int WebViewScreenNotLoadingUrlTitle = 2131492971;

			// aapt resource value: 0x7f0c006e
			public const int WebViewScreenRetry = 2131492974;

			// aapt resource value: 0x7f0c0000
			public const int abc_action_bar_home_description = 2131492864;

			// aapt resource value: 0x7f0c0001
			public const int abc_action_bar_up_description = 2131492865;

			// aapt resource value: 0x7f0c0002
			public const int abc_action_menu_overflow_description = 2131492866;

			// aapt resource value: 0x7f0c0003
			public const int abc_action_mode_done = 2131492867;

			// aapt resource value: 0x7f0c0004
			public const int abc_activity_chooser_view_see_all = 2131492868;

			// aapt resource value: 0x7f0c0005
			public const int abc_activitychooserview_choose_application = 2131492869;

			// aapt resource value: 0x7f0c0006
			public const int abc_capital_off = 2131492870;

			// aapt resource value: 0x7f0c0007
			public const int abc_capital_on = 2131492871;

			// aapt resource value: 0x7f0c001c
			public const int abc_font_family_body_1_material = 2131492892;

			// aapt resource value: 0x7f0c001d
			public const int abc_font_family_body_2_material = 2131492893;

			// aapt resource value: 0x7f0c001e
			public const int abc_font_family_button_material = 2131492894;

			// aapt resource value: 0x7f0c001f
			public const int abc_font_family_caption_material = 2131492895;

			// aapt resource value: 0x7f0c0020
			public const int abc_font_family_display_1_material = 2131492896;

			// aapt resource value: 0x7f0c0021
			public const int abc_font_family_display_2_material = 2131492897;

			// aapt resource value: 0x7f0c0022
			public const int abc_font_family_display_3_material = 2131492898;

			// aapt resource value: 0x7f0c0023
			public const int abc_font_family_display_4_material = 2131492899;

			// aapt resource value: 0x7f0c0024
			public const int abc_font_family_headline_material = 2131492900;

			// aapt resource value: 0x7f0c0025
			public const int abc_font_family_menu_material = 2131492901;

			// aapt resource value: 0x7f0c0026
			public const int abc_font_family_subhead_material = 2131492902;

			// aapt resource value: 0x7f0c0027
			public const int abc_font_family_title_material = 2131492903;

			// aapt resource value: 0x7f0c0008
			public const int abc_menu_alt_shortcut_label = 2131492872;

			// aapt resource value: 0x7f0c0009
			public const int abc_menu_ctrl_shortcut_label = 2131492873;

			// aapt resource value: 0x7f0c000a
			public const int abc_menu_delete_shortcut_label = 2131492874;

			// aapt resource value: 0x7f0c000b
			public const int abc_menu_enter_shortcut_label = 2131492875;

			// aapt resource value: 0x7f0c000c
			public const int abc_menu_function_shortcut_label = 2131492876;

			// aapt resource value: 0x7f0c000d
			public const int abc_menu_meta_shortcut_label = 2131492877;

			// aapt resource value: 0x7f0c000e
			public const int abc_menu_shift_shortcut_label = 2131492878;

			// aapt resource value: 0x7f0c000f
			public const int abc_menu_space_shortcut_label = 2131492879;

			// aapt resource value: 0x7f0c0010
			public const int abc_menu_sym_shortcut_label = 2131492880;

			// aapt resource value: 0x7f0c0011
			public const int abc_prepend_shortcut_label = 2131492881;

			// aapt resource value: 0x7f0c0012
			public const int abc_search_hint = 2131492882;

			// aapt resource value: 0x7f0c0013
			public const int abc_searchview_description_clear = 2131492883;

			// aapt resource value: 0x7f0c0014
			public const int abc_searchview_description_query = 2131492884;

			// aapt resource value: 0x7f0c0015
			public const int abc_searchview_description_search = 2131492885;

			// aapt resource value: 0x7f0c0016
			public const int abc_searchview_description_submit = 2131492886;

			// aapt resource value: 0x7f0c0017
			public const int abc_searchview_description_voice = 2131492887;

			// aapt resource value: 0x7f0c0018
			public const int abc_shareactionprovider_share_with = 2131492888;

			// aapt resource value: 0x7f0c0019
			public const int abc_shareactionprovider_share_with_application = 2131492889;

			// aapt resource value: 0x7f0c001a
			public const int abc_toolbar_collapse_description = 2131492890;

			// aapt resource value: 0x7f0c003a
			public const int app_name = 2131492922;

			// aapt resource value: 0x7f0c0028
			public const int appbar_scrolling_view_behavior = 2131492904;

			// aapt resource value: 0x7f0c0029
			public const int bottom_sheet_behavior = 2131492905;

			// aapt resource value: 0x7f0c002a
			public const int character_counter_content_description = 2131492906;

			// aapt resource value: 0x7f0c002b
			public const int character_counter_pattern = 2131492907;

			// aapt resource value: 0x7f0c002c
			public const int fab_transformation_scrim_behavior = 2131492908;

			// aapt resource value: 0x7f0c002d
			public const int fab_transformation_sheet_behavior = 2131492909;

			// aapt resource value: 0x7f0c0039
			public const int hello = 2131492921;

			// aapt resource value: 0x7f0c002e
			public const int hide_bottom_view_on_scroll_behavior = 2131492910;

			// aapt resource value: 0x7f0c0036
			public const int library_name = 2131492918;

			// aapt resource value: 0x7f0c002f
			public const int mtrl_chip_close_icon_content_description = 2131492911;

			// aapt resource value: 0x7f0c0030
			public const int password_toggle_content_description = 2131492912;

			// aapt resource value: 0x7f0c0031
			public const int path_password_eye = 2131492913;

			// aapt resource value: 0x7f0c0032
			public const int path_password_eye_mask_strike_through = 2131492914;

			// aapt resource value: 0x7f0c0033
			public const int path_password_eye_mask_visible = 2131492915;

			// aapt resource value: 0x7f0c0034
			public const int path_password_strike_through = 2131492916;

			// aapt resource value: 0x7f0c001b
			public const int search_menu_title = 2131492891;

			// aapt resource value: 0x7f0c0035
			public const int status_bar_notification_info_overflow = 2131492917;

			// aapt resource value: 0x7f0c00b5
			public const int basic = 2131493045;

			// aapt resource value: 0x7f0c00b6
			public const int melvedex = 2131493046;

			// aapt resource value: 0x7f0c00b7
			public const int ok = 2131493047;

			// aapt resource value: 0x7f0c00b8
			public const int logerror = 2131493048;

			// aapt resource value: 0x7f0c00b9
			public const int loglevel_err = 2131493049;

			// aapt resource value: 0x7f0c00ba
			public const int loglevel_warning = 2131493050;

			// aapt resource value: 0x7f0c00bb
			public const int loglevel_info = 2131493051;

			// aapt resource value: 0x7f0c00bc
			public const int configErrorSelected = 2131493052;

			// aapt resource value: 0x7f0c00bd
			public const int configMissingMessage = 2131493053;

			// aapt resource value: 0x7f0c00be
			public const int configAccept = 2131493054;

			// aapt resource value: 0x7f0c00bf
			public const int configChoose = 2131493055;

			// aapt resource value: 0x7f0c00c0
			public const int configConfirmation = 2131493056;

			// aapt resource value: 0x7f0c00c1
			public const int Url = 2131493057;

			// aapt resource value: 0x7f0c00c2
			public const int configEft = 2131493058;

			// aapt resource value: 0x7f0c00c3
			public const int configPrinter = 2131493059;

			// aapt resource value: 0x7f0c00c4
			public const int configFound = 2131493060;

			// aapt resource value: 0x7f0c00c5
			public const int configRefuse = 2131493061;

			// aapt resource value: 0x7f0c00c6
			public const int PermissionRequestMessage = 2131493062;

			// aapt resource value: 0x7f0c00c7
			public const int PermissionGoToSettingsMessage = 2131493063;

			// aapt resource value: 0x7f0c00c8
			public const int GeneralSettings = 2131493064;

			// aapt resource value: 0x7f0c00c9
			public const int ExternalAccessorySettings = 2131493065;

			// aapt resource value: 0x7f0c00ca
			public const int tooltip_back_press = 2131493066;

			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591
