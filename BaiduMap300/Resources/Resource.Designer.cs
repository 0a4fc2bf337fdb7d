#pragma warning disable 1591

namespace RALVENEX.Baidumapsdk.demo {
	
	
	/// <summary>
	///  Class containing all the designer generated resources.
	///  The Xamarin.Android designer updates the file replacing strings and updating
	///  Resource ids, removing resource entres that are no longer used.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
			global::IJavaObjectEx.Resource.String.library_name = 2130968576;
		}
		
		public partial class Attribute {
			
			// aapt resource value: 0x7f010001
			public const int labelPosition = 2130771969;
			
			// aapt resource value: 0x7f010000
			public const int showText = 2130771968;
			
			static Attribute() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int arrow_down = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int arrow_left = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int arrow_left_normal = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int arrow_left_press = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int arrow_up = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int back = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int Back_right = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int Back_Top = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int backpress = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int bg_edittext = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int bg_edittext_focused = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int bg_edittext_normal = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int bike_n = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int bike_s = 2130837517;
			
			// aapt resource value: 0x7f020062
			public const int bikeicon = 2130837602;
			
			// aapt resource value: 0x7f02000e
			public const int bikenormal = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int bikepress = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int Border = 2130837520;
			
			// aapt resource value: 0x7f020063
			public const int bus1 = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int bus40 = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int bus_down = 2130837605;
			
			// aapt resource value: 0x7f020011
			public const int bus_n = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int bus_s = 2130837522;
			
			// aapt resource value: 0x7f020066
			public const int bus_up = 2130837606;
			
			// aapt resource value: 0x7f020013
			public const int BusForcastnormal = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int BusForcastselected = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int busnormal = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int buspress = 2130837526;
			
			// aapt resource value: 0x7f020067
			public const int bussation = 2130837607;
			
			// aapt resource value: 0x7f020017
			public const int button_down = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int button_on = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int carnormal = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int carpress = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int change_normal = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int change_press = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int close_normal = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int Curlocation = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int DeviceIcon = 2130837535;
			
			// aapt resource value: 0x7f020068
			public const int dq = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int dq_s = 2130837609;
			
			// aapt resource value: 0x7f020020
			public const int dtlk = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int dw_n = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int dw_s = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int dzdt = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int edit = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int Enough = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int FeeIcon = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int ftp001 = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int full = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int fycx = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int ground_overlay = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int ic_left = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int ic_right = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int Icon = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int icon_en = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int icon_gcoding = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int icon_geo = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int icon_st = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int info = 2130837554;
			
			// aapt resource value: 0x7f02006a
			public const int jkyx_ = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int jkyx_s = 2130837611;
			
			// aapt resource value: 0x7f020033
			public const int left_normal = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int left_selected = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int LinearLayoutBoder = 2130837557;
			
			// aapt resource value: 0x7f02006c
			public const int lkxq = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int locationxyz = 2130837613;
			
			// aapt resource value: 0x7f020036
			public const int logoIcon = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int MapView = 2130837559;
			
			// aapt resource value: 0x7f02006e
			public const int Marker0 = 2130837614;
			
			// aapt resource value: 0x7f020038
			public const int Nervous = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int next_ = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int next_down_ = 2130837562;
			
			// aapt resource value: 0x7f02006f
			public const int parked = 2130837615;
			
			// aapt resource value: 0x7f02003b
			public const int parkingnormal = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int ParkingRentnormal = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int ParkingRentselected = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int parkingselected = 2130837566;
			
			// aapt resource value: 0x7f020070
			public const int parkk = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int parkm = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int parktop = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int parkw = 2130837619;
			
			// aapt resource value: 0x7f02003f
			public const int popup = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int popup_down = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int popup_left = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int popup_middle = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int popup_right = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int popup_side = 2130837572;
			
			// aapt resource value: 0x7f020074
			public const int popuptable = 2130837620;
			
			// aapt resource value: 0x7f020045
			public const int position = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int position2 = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int pre_ = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int pre_down_ = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int Pubbikenormal = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int Pubbikeselected = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int qbb_n = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int qbb_s = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int R_Roadselected = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int right_normal = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int right_selected = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int Roadnormal = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int Roadselected = 2130837585;
			
			// aapt resource value: 0x7f020075
			public const int route_end = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int route_start = 2130837622;
			
			// aapt resource value: 0x7f020052
			public const int search = 2130837586;
			
			// aapt resource value: 0x7f020077
			public const int searchbaus = 2130837623;
			
			// aapt resource value: 0x7f020053
			public const int shape_loading_dialog = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int shigong = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int signal01 = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int signal02 = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int splash_screen = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int suggetionnormal = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int suggetionselected = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int tcc_k = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int tcc_m = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int tcc_sk = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int tcc_sm = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int tcc_sw = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int tcc_w = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int tips1 = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int xx = 2130837601;
			
			static Drawable() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public partial class Id {
			
			// aapt resource value: 0x7f050055
			public const int BtnBack = 2131034197;
			
			// aapt resource value: 0x7f050056
			public const int ClickPop = 2131034198;
			
			// aapt resource value: 0x7f050057
			public const int Company = 2131034199;
			
			// aapt resource value: 0x7f050034
			public const int Linear1 = 2131034164;
			
			// aapt resource value: 0x7f050040
			public const int Linear10 = 2131034176;
			
			// aapt resource value: 0x7f050037
			public const int Linear2 = 2131034167;
			
			// aapt resource value: 0x7f050039
			public const int Linear3 = 2131034169;
			
			// aapt resource value: 0x7f05003b
			public const int Linear4 = 2131034171;
			
			// aapt resource value: 0x7f05003e
			public const int Linear5 = 2131034174;
			
			// aapt resource value: 0x7f050041
			public const int Linear6 = 2131034177;
			
			// aapt resource value: 0x7f050036
			public const int Linear7 = 2131034166;
			
			// aapt resource value: 0x7f050038
			public const int Linear8 = 2131034168;
			
			// aapt resource value: 0x7f05003d
			public const int Linear9 = 2131034173;
			
			// aapt resource value: 0x7f050009
			public const int List = 2131034121;
			
			// aapt resource value: 0x7f050058
			public const int ListView01 = 2131034200;
			
			// aapt resource value: 0x7f050059
			public const int RelerLayoutRow1 = 2131034201;
			
			// aapt resource value: 0x7f050016
			public const int Text1 = 2131034134;
			
			// aapt resource value: 0x7f050022
			public const int Text2 = 2131034146;
			
			// aapt resource value: 0x7f050050
			public const int Text3 = 2131034192;
			
			// aapt resource value: 0x7f050030
			public const int ToMap = 2131034160;
			
			// aapt resource value: 0x7f050051
			public const int alertdialog = 2131034193;
			
			// aapt resource value: 0x7f05005a
			public const int back_btn = 2131034202;
			
			// aapt resource value: 0x7f050053
			public const int bgLayout = 2131034195;
			
			// aapt resource value: 0x7f05005b
			public const int btnBack = 2131034203;
			
			// aapt resource value: 0x7f05005c
			public const int btnBikeShare_Linear = 2131034204;
			
			// aapt resource value: 0x7f050032
			public const int btnBus = 2131034162;
			
			// aapt resource value: 0x7f05005d
			public const int btnBusLinear = 2131034205;
			
			// aapt resource value: 0x7f050019
			public const int btnBusStation = 2131034137;
			
			// aapt resource value: 0x7f050007
			public const int btnChange = 2131034119;
			
			// aapt resource value: 0x7f05005e
			public const int btnFeedback_Linear = 2131034206;
			
			// aapt resource value: 0x7f05005f
			public const int btnGo1 = 2131034207;
			
			// aapt resource value: 0x7f050060
			public const int btnParkingExpense_Linear = 2131034208;
			
			// aapt resource value: 0x7f050061
			public const int btnRealRoadLinear = 2131034209;
			
			// aapt resource value: 0x7f050062
			public const int btnReportPanel_Linear = 2131034210;
			
			// aapt resource value: 0x7f05000c
			public const int btnSearch = 2131034124;
			
			// aapt resource value: 0x7f050063
			public const int btnSerchbusinfo = 2131034211;
			
			// aapt resource value: 0x7f05002d
			public const int btnSubmit = 2131034157;
			
			// aapt resource value: 0x7f050064
			public const int btnTrafficButton = 2131034212;
			
			// aapt resource value: 0x7f050008
			public const int busTime = 2131034120;
			
			// aapt resource value: 0x7f050065
			public const int bushistoryitemtime = 2131034213;
			
			// aapt resource value: 0x7f050066
			public const int busmapid = 2131034214;
			
			// aapt resource value: 0x7f05000f
			public const int completed_wrap = 2131034127;
			
			// aapt resource value: 0x7f050067
			public const int direction = 2131034215;
			
			// aapt resource value: 0x7f050068
			public const int direction1 = 2131034216;
			
			// aapt resource value: 0x7f050069
			public const int do_search = 2131034217;
			
			// aapt resource value: 0x7f05006a
			public const int edtsearch = 2131034218;
			
			// aapt resource value: 0x7f05000b
			public const int edtview = 2131034123;
			
			// aapt resource value: 0x7f05002a
			public const int edtview0 = 2131034154;
			
			// aapt resource value: 0x7f05002b
			public const int edtview1 = 2131034155;
			
			// aapt resource value: 0x7f05002c
			public const int edtview2 = 2131034156;
			
			// aapt resource value: 0x7f05006b
			public const int feedback0 = 2131034219;
			
			// aapt resource value: 0x7f05006c
			public const int feedback1 = 2131034220;
			
			// aapt resource value: 0x7f05006d
			public const int feedback2 = 2131034221;
			
			// aapt resource value: 0x7f05006e
			public const int feedback3 = 2131034222;
			
			// aapt resource value: 0x7f05001a
			public const int hiddenValue = 2131034138;
			
			// aapt resource value: 0x7f05006f
			public const int imageButton = 2131034223;
			
			// aapt resource value: 0x7f050070
			public const int imgback = 2131034224;
			
			// aapt resource value: 0x7f050071
			public const int imgbus = 2131034225;
			
			// aapt resource value: 0x7f050002
			public const int imgview = 2131034114;
			
			// aapt resource value: 0x7f050072
			public const int imgviewback = 2131034226;
			
			// aapt resource value: 0x7f05002e
			public const int indexImageview = 2131034158;
			
			// aapt resource value: 0x7f050035
			public const int indexImageview1 = 2131034165;
			
			// aapt resource value: 0x7f050027
			public const int indexImageview2 = 2131034151;
			
			// aapt resource value: 0x7f05003a
			public const int indexImageview3 = 2131034170;
			
			// aapt resource value: 0x7f05003c
			public const int indexImageview4 = 2131034172;
			
			// aapt resource value: 0x7f05003f
			public const int indexImageview5 = 2131034175;
			
			// aapt resource value: 0x7f050042
			public const int indexImageview6 = 2131034178;
			
			// aapt resource value: 0x7f05000a
			public const int iv0 = 2131034122;
			
			// aapt resource value: 0x7f050073
			public const int ivCurpostion = 2131034227;
			
			// aapt resource value: 0x7f050044
			public const int layout = 2131034180;
			
			// aapt resource value: 0x7f050000
			public const int left = 2131034112;
			
			// aapt resource value: 0x7f050015
			public const int lineText = 2131034133;
			
			// aapt resource value: 0x7f050018
			public const int lineText1 = 2131034136;
			
			// aapt resource value: 0x7f050026
			public const int lineText2 = 2131034150;
			
			// aapt resource value: 0x7f050004
			public const int lly = 2131034116;
			
			// aapt resource value: 0x7f050047
			public const int listView = 2131034183;
			
			// aapt resource value: 0x7f050021
			public const int ll1 = 2131034145;
			
			// aapt resource value: 0x7f050023
			public const int ll2 = 2131034147;
			
			// aapt resource value: 0x7f050054
			public const int loading_dialog = 2131034196;
			
			// aapt resource value: 0x7f050031
			public const int mainID = 2131034161;
			
			// aapt resource value: 0x7f050029
			public const int map = 2131034153;
			
			// aapt resource value: 0x7f050074
			public const int map1 = 2131034228;
			
			// aapt resource value: 0x7f050075
			public const int mapView = 2131034229;
			
			// aapt resource value: 0x7f050076
			public const int parkinglistView = 2131034230;
			
			// aapt resource value: 0x7f05001f
			public const int popdown = 2131034143;
			
			// aapt resource value: 0x7f05001d
			public const int popinfo = 2131034141;
			
			// aapt resource value: 0x7f05001c
			public const int popleft = 2131034140;
			
			// aapt resource value: 0x7f050020
			public const int popright = 2131034144;
			
			// aapt resource value: 0x7f050077
			public const int popupimage = 2131034231;
			
			// aapt resource value: 0x7f050045
			public const int preTv = 2131034181;
			
			// aapt resource value: 0x7f05004a
			public const int radio_blue = 2131034186;
			
			// aapt resource value: 0x7f050049
			public const int radio_red = 2131034185;
			
			// aapt resource value: 0x7f050078
			public const int rdo3000 = 2131034232;
			
			// aapt resource value: 0x7f050079
			public const int rdo500 = 2131034233;
			
			// aapt resource value: 0x7f050014
			public const int relativeLayout = 2131034132;
			
			// aapt resource value: 0x7f050001
			public const int right = 2131034113;
			
			// aapt resource value: 0x7f05007a
			public const int seachimgBtn = 2131034234;
			
			// aapt resource value: 0x7f050048
			public const int showImg = 2131034184;
			
			// aapt resource value: 0x7f05007b
			public const int table_list = 2131034235;
			
			// aapt resource value: 0x7f05007c
			public const int tbBusAddr = 2131034236;
			
			// aapt resource value: 0x7f05007d
			public const int tbBusAddr1 = 2131034237;
			
			// aapt resource value: 0x7f05007e
			public const int tbBusAddr2 = 2131034238;
			
			// aapt resource value: 0x7f05007f
			public const int tbBusdetail = 2131034239;
			
			// aapt resource value: 0x7f050033
			public const int tbLayout = 2131034163;
			
			// aapt resource value: 0x7f050080
			public const int textView1 = 2131034240;
			
			// aapt resource value: 0x7f050046
			public const int text_Info = 2131034182;
			
			// aapt resource value: 0x7f05001e
			public const int textcache = 2131034142;
			
			// aapt resource value: 0x7f050081
			public const int time = 2131034241;
			
			// aapt resource value: 0x7f05001b
			public const int title = 2131034139;
			
			// aapt resource value: 0x7f050052
			public const int titleView = 2131034194;
			
			// aapt resource value: 0x7f050082
			public const int title_text = 2131034242;
			
			// aapt resource value: 0x7f050083
			public const int tranfer_direction = 2131034243;
			
			// aapt resource value: 0x7f05002f
			public const int tv = 2131034159;
			
			// aapt resource value: 0x7f050011
			public const int tv0 = 2131034129;
			
			// aapt resource value: 0x7f050010
			public const int tv1 = 2131034128;
			
			// aapt resource value: 0x7f050012
			public const int tv2 = 2131034130;
			
			// aapt resource value: 0x7f050013
			public const int tv3 = 2131034131;
			
			// aapt resource value: 0x7f05000d
			public const int tv4 = 2131034125;
			
			// aapt resource value: 0x7f05000e
			public const int tv5 = 2131034126;
			
			// aapt resource value: 0x7f050017
			public const int tvAddr = 2131034135;
			
			// aapt resource value: 0x7f050084
			public const int tvBottom1 = 2131034244;
			
			// aapt resource value: 0x7f05004c
			public const int tvBusAddr = 2131034188;
			
			// aapt resource value: 0x7f05004d
			public const int tvBusAddr1 = 2131034189;
			
			// aapt resource value: 0x7f05004e
			public const int tvBusAddr2 = 2131034190;
			
			// aapt resource value: 0x7f05004b
			public const int tvBusName = 2131034187;
			
			// aapt resource value: 0x7f050024
			public const int tvCurNum = 2131034148;
			
			// aapt resource value: 0x7f050028
			public const int tvDistance = 2131034152;
			
			// aapt resource value: 0x7f050006
			public const int tvEnd = 2131034118;
			
			// aapt resource value: 0x7f050043
			public const int tvName = 2131034179;
			
			// aapt resource value: 0x7f050005
			public const int tvStart = 2131034117;
			
			// aapt resource value: 0x7f050003
			public const int tvTitle = 2131034115;
			
			// aapt resource value: 0x7f050025
			public const int tvState = 2131034149;
			
			// aapt resource value: 0x7f050085
			public const int tvTop1 = 2131034245;
			
			// aapt resource value: 0x7f050086
			public const int tv_distance = 2131034246;
			
			// aapt resource value: 0x7f050087
			public const int txtTitle = 2131034247;
			
			// aapt resource value: 0x7f05004f
			public const int webviewMain = 2131034191;
			
			static Id() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public partial class Layout {
			
			// aapt resource value: 0x7f03001b
			public const int activity_bus_main = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int activity_businfodetail = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int activity_main = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int AlertDialogTips = 2130903070;
			
			// aapt resource value: 0x7f030000
			public const int BusInfoDetail = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int BusInfoSearch = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int BuslineList = 2130903042;
			
			// aapt resource value: 0x7f03001f
			public const int busmap = 2130903071;
			
			// aapt resource value: 0x7f030003
			public const int BusStationView = 2130903043;
			
			// aapt resource value: 0x7f030020
			public const int BusTab = 2130903072;
			
			// aapt resource value: 0x7f030004
			public const int BusTabs = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int custom_text_view = 2130903045;
			
			// aapt resource value: 0x7f030021
			public const int CustomerDialog = 2130903073;
			
			// aapt resource value: 0x7f030006
			public const int CustomView = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int CustomView1 = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int DaoHang = 2130903048;
			
			// aapt resource value: 0x7f030009
			public const int FeedBack = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int GridviewItem = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int HomeScreen = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int Index = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int Item = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int layout3 = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int layout7 = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int Main = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int Map = 2130903057;
			
			// aapt resource value: 0x7f030022
			public const int mapStationView = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int ModelListItem = 2130903075;
			
			// aapt resource value: 0x7f030012
			public const int mydialog = 2130903058;
			
			// aapt resource value: 0x7f030024
			public const int NearbyBusPois = 2130903076;
			
			// aapt resource value: 0x7f030013
			public const int NearByPois = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int NearBySearchMap = 2130903060;
			
			// aapt resource value: 0x7f030025
			public const int nearStationView = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int OtherListItem = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int parkadapter_item = 2130903079;
			
			// aapt resource value: 0x7f030028
			public const int ParkingMap = 2130903080;
			
			// aapt resource value: 0x7f030015
			public const int ParkingRent = 2130903061;
			
			// aapt resource value: 0x7f030029
			public const int ParkingShow = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int ParkingsToDestionation = 2130903082;
			
			// aapt resource value: 0x7f03002b
			public const int PopupImage = 2130903083;
			
			// aapt resource value: 0x7f030016
			public const int RealRoad = 2130903062;
			
			// aapt resource value: 0x7f030017
			public const int shape_top_corner_no_bottom_line = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int test1 = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int tips = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int view_loadingdialog = 2130903066;
			
			static Layout() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f04000a
			public const int BusInfo = 2130968586;
			
			// aapt resource value: 0x7f04000b
			public const int BusInfoDetail = 2130968587;
			
			// aapt resource value: 0x7f040002
			public const int DeviceSearch = 2130968578;
			
			// aapt resource value: 0x7f040006
			public const int FeeSearch = 2130968582;
			
			// aapt resource value: 0x7f04000c
			public const int NearByBusStation = 2130968588;
			
			// aapt resource value: 0x7f040004
			public const int RoadList = 2130968580;
			
			// aapt resource value: 0x7f040003
			public const int RoadState = 2130968579;
			
			// aapt resource value: 0x7f040005
			public const int RoutPlan = 2130968581;
			
			// aapt resource value: 0x7f040007
			public const int WeacherSearch = 2130968583;
			
			// aapt resource value: 0x7f040001
			public const int app_name = 2130968577;
			
			// aapt resource value: 0x7f040009
			public const int busmap = 2130968585;
			
			// aapt resource value: 0x7f040040
			public const int cloud_search_tips = 2130968640;
			
			// aapt resource value: 0x7f04000f
			public const int demo_desc_basemap = 2130968591;
			
			// aapt resource value: 0x7f040033
			public const int demo_desc_bus = 2130968627;
			
			// aapt resource value: 0x7f04003c
			public const int demo_desc_cloud = 2130968636;
			
			// aapt resource value: 0x7f04001a
			public const int demo_desc_control = 2130968602;
			
			// aapt resource value: 0x7f040030
			public const int demo_desc_geocode = 2130968624;
			
			// aapt resource value: 0x7f040024
			public const int demo_desc_geometry = 2130968612;
			
			// aapt resource value: 0x7f040018
			public const int demo_desc_layers = 2130968600;
			
			// aapt resource value: 0x7f040021
			public const int demo_desc_location = 2130968609;
			
			// aapt resource value: 0x7f040012
			public const int demo_desc_map_fragment = 2130968594;
			
			// aapt resource value: 0x7f040015
			public const int demo_desc_multimap = 2130968597;
			
			// aapt resource value: 0x7f040039
			public const int demo_desc_navi = 2130968633;
			
			// aapt resource value: 0x7f040036
			public const int demo_desc_offline = 2130968630;
			
			// aapt resource value: 0x7f040027
			public const int demo_desc_overlay = 2130968615;
			
			// aapt resource value: 0x7f04002a
			public const int demo_desc_poi = 2130968618;
			
			// aapt resource value: 0x7f04002d
			public const int demo_desc_route = 2130968621;
			
			// aapt resource value: 0x7f040046
			public const int demo_desc_share = 2130968646;
			
			// aapt resource value: 0x7f04001e
			public const int demo_desc_ui = 2130968606;
			
			// aapt resource value: 0x7f04000d
			public const int demo_name_basemap = 2130968589;
			
			// aapt resource value: 0x7f040031
			public const int demo_name_bus = 2130968625;
			
			// aapt resource value: 0x7f04003a
			public const int demo_name_cloud = 2130968634;
			
			// aapt resource value: 0x7f040019
			public const int demo_name_control = 2130968601;
			
			// aapt resource value: 0x7f04002e
			public const int demo_name_geocode = 2130968622;
			
			// aapt resource value: 0x7f040022
			public const int demo_name_geometry = 2130968610;
			
			// aapt resource value: 0x7f040016
			public const int demo_name_layers = 2130968598;
			
			// aapt resource value: 0x7f04001f
			public const int demo_name_location = 2130968607;
			
			// aapt resource value: 0x7f040010
			public const int demo_name_map_fragment = 2130968592;
			
			// aapt resource value: 0x7f040013
			public const int demo_name_multimap = 2130968595;
			
			// aapt resource value: 0x7f040037
			public const int demo_name_navi = 2130968631;
			
			// aapt resource value: 0x7f040034
			public const int demo_name_offline = 2130968628;
			
			// aapt resource value: 0x7f040025
			public const int demo_name_overlay = 2130968613;
			
			// aapt resource value: 0x7f040028
			public const int demo_name_poi = 2130968616;
			
			// aapt resource value: 0x7f04002b
			public const int demo_name_route = 2130968619;
			
			// aapt resource value: 0x7f040045
			public const int demo_name_share = 2130968645;
			
			// aapt resource value: 0x7f04001c
			public const int demo_name_ui = 2130968604;
			
			// aapt resource value: 0x7f04000e
			public const int demo_title_basemap = 2130968590;
			
			// aapt resource value: 0x7f040032
			public const int demo_title_bus = 2130968626;
			
			// aapt resource value: 0x7f04003b
			public const int demo_title_cloud = 2130968635;
			
			// aapt resource value: 0x7f04001b
			public const int demo_title_control = 2130968603;
			
			// aapt resource value: 0x7f04002f
			public const int demo_title_geocode = 2130968623;
			
			// aapt resource value: 0x7f040023
			public const int demo_title_geometry = 2130968611;
			
			// aapt resource value: 0x7f040017
			public const int demo_title_layers = 2130968599;
			
			// aapt resource value: 0x7f040020
			public const int demo_title_location = 2130968608;
			
			// aapt resource value: 0x7f040011
			public const int demo_title_map_fragment = 2130968593;
			
			// aapt resource value: 0x7f040014
			public const int demo_title_multimap = 2130968596;
			
			// aapt resource value: 0x7f040038
			public const int demo_title_navi = 2130968632;
			
			// aapt resource value: 0x7f040035
			public const int demo_title_offline = 2130968629;
			
			// aapt resource value: 0x7f040026
			public const int demo_title_overlay = 2130968614;
			
			// aapt resource value: 0x7f040029
			public const int demo_title_poi = 2130968617;
			
			// aapt resource value: 0x7f04002c
			public const int demo_title_route = 2130968620;
			
			// aapt resource value: 0x7f040044
			public const int demo_title_share = 2130968644;
			
			// aapt resource value: 0x7f04001d
			public const int demo_title_ui = 2130968605;
			
			// aapt resource value: 0x7f04003d
			public const int key_error = 2130968637;
			
			// aapt resource value: 0x7f040000
			public const int library_name = 2130968576;
			
			// aapt resource value: 0x7f040008
			public const int map = 2130968584;
			
			// aapt resource value: 0x7f04003e
			public const int navi_tip = 2130968638;
			
			// aapt resource value: 0x7f040043
			public const int panorama_geo_tips = 2130968643;
			
			// aapt resource value: 0x7f040042
			public const int panorama_poi_tips = 2130968642;
			
			// aapt resource value: 0x7f040041
			public const int panorama_tips = 2130968641;
			
			// aapt resource value: 0x7f04004c
			public const int planet_prompt = 2130968652;
			
			// aapt resource value: 0x7f040047
			public const int share_tip = 2130968647;
			
			// aapt resource value: 0x7f04003f
			public const int title_activity_cloud_search_demo = 2130968639;
			
			// aapt resource value: 0x7f040048
			public const int title_activity_panorama_activity_main = 2130968648;
			
			// aapt resource value: 0x7f04004b
			public const int title_activity_panorama_demo = 2130968651;
			
			// aapt resource value: 0x7f04004a
			public const int title_activity_panorama_geo_selector = 2130968650;
			
			// aapt resource value: 0x7f040049
			public const int title_activity_panorama_poi_selector = 2130968649;
			
			static String() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public partial class Style {
			
			// aapt resource value: 0x7f060000
			public const int AcBar_titleStyle = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int MyTheme2 = 2131099649;
			
			// aapt resource value: 0x7f060006
			public const int Theme_Splash = 2131099654;
			
			// aapt resource value: 0x7f060002
			public const int layout_full = 2131099650;
			
			// aapt resource value: 0x7f060004
			public const int layout_horizontal = 2131099652;
			
			// aapt resource value: 0x7f060005
			public const int layout_vertical = 2131099653;
			
			// aapt resource value: 0x7f060003
			public const int layout_wrap = 2131099651;
			
			static Style() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public partial class Styleable {
			
			// aapt resource value: { 0x7f010000,0x7f010001 }
			public static int[] PieChart = new int[] {
					2130771968,
					2130771969};
			
			// aapt resource value: 1
			public const int PieChart_labelPosition = 1;
			
			// aapt resource value: 0
			public const int PieChart_showText = 0;
			
			static Styleable() {
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
