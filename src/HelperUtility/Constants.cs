using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Net;
using System.Runtime.InteropServices;
using System.IO;


namespace HelperUtility
{
	public static class Encrypt
	{
		public static string EncryptString(string plainText, string passPhrase)
		{
			#region Initialisation
			byte[] ivStringBytes = System.Text.Encoding.UTF8.GetBytes("@1B2c3D4e5F6g7H8");
			var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
			var password = new System.Security.Cryptography.PasswordDeriveBytes(passPhrase, null);
			byte[] keyBytes = password.GetBytes(32);
			#endregion
			#region Does The Encryption
			System.Security.Cryptography.RijndaelManaged symmetricKey = new System.Security.Cryptography.RijndaelManaged();
			symmetricKey.Mode = System.Security.Cryptography.CipherMode.CBC;
			System.Security.Cryptography.ICryptoTransform enc = symmetricKey.CreateEncryptor(keyBytes, ivStringBytes);
			System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
			System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, enc, System.Security.Cryptography.CryptoStreamMode.Write);

			cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);			
			cryptoStream.FlushFinalBlock();

			var cipherTextBytes = memoryStream.ToArray();
			memoryStream.Close();
			cryptoStream.Close();
			#endregion
			return Convert.ToBase64String(cipherTextBytes);
		}

		public static string DecryptString(string cipherText, string passPhrase)
		{
			#region Inputs & Derivations
			byte[] ivStringBytes = System.Text.Encoding.UTF8.GetBytes("@1B2c3D4e5F6g7H8");
			byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
			System.Security.Cryptography.PasswordDeriveBytes password = new System.Security.Cryptography.PasswordDeriveBytes(passPhrase, null);
			byte[] keyBytes = password.GetBytes(32);
			#endregion

			#region Does The Decryption
			System.Security.Cryptography.RijndaelManaged symmetricKey = new System.Security.Cryptography.RijndaelManaged();
			symmetricKey.Mode = System.Security.Cryptography.CipherMode.CBC;
			System.Security.Cryptography.ICryptoTransform dec = symmetricKey.CreateDecryptor(keyBytes, ivStringBytes);
			System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(cipherTextBytes);
			System.Security.Cryptography.CryptoStream cryptoStream = new System.Security.Cryptography.CryptoStream(memoryStream, dec, System.Security.Cryptography.CryptoStreamMode.Read);

			byte[] plainTextBytes = new byte[cipherTextBytes.Length];

			//Add int value of actual bytes that were decrypted, from memory stream into the plain text bytes
			int DecryptedCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
			memoryStream.Close();
			cryptoStream.Close();
			#endregion
			return System.Text.Encoding.UTF8.GetString(plainTextBytes, 0, DecryptedCount);
		}

	}

	public class Constants
	{
		#region "Public Constants"
		public const int Current_Version = 195;
		public const int Minimum_Version_Allowed = 180;
		public const int MaxExch = 12;
		public const int MaxBOAllowed = 2;

		public const int MaxToolCount = 20;
		public const int MAX_BID_OFFER = 5;

		public const int CTCL_Port = 18301;
		public const int IML_Port = 18401;
		public const int IQS_TCP_PORT = 18001;
		public const String IQS_MCAST_GROUP = "227.2.2.6";
		public const int IQS_MCAST_PORT = 2703;
		public const int IQS_UDP_PORT = 2709;
		public const int IQS_OnlyOptions_Port = 45004;


		public const int NseCashIndexCodeStart = 26000;
		public const int NseCashIndexCodeEnd = 26099;

		public const int MCXSXIndexCodeStart = 999999999;
		public const int MCXSXIndexCodeEnd = 999999999;

		public const int NseDerivIndexCodeStart = 999999999;
		public const int NseDerivIndexCodeEnd = 999999999;

		public const int BseCashIndexCodeStart = 999901;
		public const int BseCashIndexCodeEnd = 999999;

		public const int BseDerivIndexCodeStart = 999999999;
		public const int BseDerivIndexCodeEnd = 999999999;

		public const int NCDEXIndexCodeStart = 777701;
		public const int NCDEXIndexCodeEnd = 777799;

		public const int MCXIndexCodeStart = 323;
		public const int MCXIndexCodeEnd = 331;

		public const int MAXCHARTS = 6;

		public static int RECONNECTION_COUNT_FREQ = 0;

		public const int TGSPositId = 1;
		public const int TGSSwingId = 2;
		public const int TGSIntraId = 4;

		public const int NseCashMsgBaseNo = 888800;
		public const int NseDerivMsgBaseNo = 888820;
		public const int BseCashMsgBaseNo = 888840;
		public const int NseCurrDerivMsgBaseNo = 888860;
		public const int NseCommodityMsgBaseNo = 888880;
		public const int MCXCommodityMsgBaseNo = 888900;
		public const int NseSlbMsgBaseNo = 888920;
		public const int McxSxCashMsgBaseNo = 888940;
		public const int McxSxDerivMsgBaseNo = 888960;
		public const int McxSxCurrencyMsgBaseNo = 888980;
		public const int BseDerivMsgBaseNo = 889000;
		public const int BseCurrencyMsgBaseNo = 889020;

		//Messages received from the EOD Server
		public const int EOD_DAILY_CHART = 1;
		public const int EOD_CORPACT = 2;
		public const int EOD_LAST_DATES = 3;
		public const int EOD_INTRA_CHART = 5;
		public const int EOD_CALENDER_DATES = 9;
		public const int EOD_SERVER_HS = 20;

		public static int USER_CHART_DAY_COUNT = 30;

		//Messages received from the Strategy Server
		public const int STRAT_SERVER_TGS_COUNT = 5;			// No. of TGS Dbs in the messages received from Strategy Server
		public const int STRAT_SERVER_ACCORD_MSG = 61;			//Id for the ACCORD Message
		public const int STRAT_SERVER_AWACS_MSG = 62;			//Id for the AWASC Message
		public const int STRAT_SERVER_TGS_POS_MSG = 63;			//Id for the TGS Positional Message
		public const int STRAT_SERVER_TGS_SWING_MSG = 64;		//Id for the TGS Swing Message
		public const int STRAT_SERVER_TGS_INTRA_MSG = 65;		//Id for the TGS Intraday Message
		public const int STRAT_SERVER_TGS_BTST_MSG = 66;		//Id for the TGS Btst Message
		public const int STRAT_SERVER_TGS_SCALP_MSG = 67;		//Id for the TGS Scalp Message
		public const int STRAT_SERVER_TGS_REFRESH = 68;		//Id for the TGS Refresh Message
		public const int STRAT_SERVER_COLORFUL_CHT = 69;		//Id for the chart messages for other clients messages
		public const int STRAT_SERVER_COLORFUL_CHT_PUB = 70;		//Id for the chart messages for other clients messages
		public const int STRAT_SERVER_CHAT = 74;		//Id for the inter-user chat messages received on strategy server
		public const int STRAT_SERVER_FO_RATE = 75;		//	FO/CDS Market wise buy/sell rates
		public const int STRAT_SERVER_TGS_TRADEPLANNER_SAVE = 78; //Trade Planner
		public const int STRAT_SERVER_TGS_TRADEPLANNER_FETCH = 79; //Trade Planner
		public const int STRAT_SERVER_STOCK_SELECTION = 80;		//Stock Selection
		public const int STRAT_SERVER_LOGIN = 101;				//Id for the Login Message
		public const int STRAT_SERVER_RIGHTS = 102;				//Id for the User Rights Message
		public const int STRAT_SERVER_TGS_PICK = 103;				//Id for the Global Settings Msg
		public const int STRAT_SERVER_TGS_SECTOR_MASTER = 104;
		public const int STRAT_SERVER_TGS_MONTHLY_EXPIRY = 12;
		public const int STRAT_SERVER_GENERATEDORDER = 150;	//Token request (Upcomming EO)
		public const int STRAT_SERVER_GENERATEDORDER_REQ = 151;	//SO entry request (Upcomming EO)
		public const int STRAT_SERVER_GENERATEDORDER_RESP = 152;//SO entry response
		public const int STRAT_SERVER_TGS_CONTACT_DETAILS = 81;		//Contact details
		public const int STRAT_SERVER_TGS_MSG = 153;//TGS Messages
		public const int STRAT_SERVER_CLIENTFEEDBACK_REQ = 154;	//Client Feedback opted request
		public const int STRAT_SERVER_CLIENTFEEDBACK_RESP = 155;//Client Feedback opted response
		public const int STRAT_SERVER_DAILY_MSG = 0;				//Daily Message
		public const int STRAT_SERVER_EVENTS_MSG = -1;				//Rollover Msg, Ex Div , Ex Rights
		public const int STRAT_SERVER_TGS_SECONDRY_SECTOR = 156;	//Secondry Sector


		public const string AT_MARKET = "At Market";

		#region Arrays
		public static string[] ArrayNewExchangeStatus = { "Live", "Suspend", "Preopen", "Preclose", "Weekly Close", "Close", "HalfDayClose", "Expiry Day", "Exchange Holiday", "Trading Security Holiday", "NoTrade" };
		public static string[] ArrayOFISType = { "", "NSE - Capital Market", "NSE - Deriv.", "BSE - Capital Market", "Bse - SLB", "MCX - Capital Market", "MCX - Currency", "", "NSE - Currency", "COMEX", "COMMEX", "NYMEX", "LME Metal", "IPE Energy", "CBOT Metal", "NYBOT Metal", "SINGAPORE", "OTC", "" };
		public static string[] ArrayCPType = { "Eod", "Live", "Intra", "Pending", "Processing", "Failed" };
		public static string[] TGSStatusType = { "Pending", "Active", "Target Hit", "Stoploss Hit", "Expired", "Closed" };
		#endregion

		#region From StrategyResponseModules/StrategyResponsesCommon.cs
		public static System.Drawing.Color MODULE_BACK_COLOR = Color.FromArgb(34, 34, 34);
		public static		 Color MODULE_BACK_2_COLOR = Color.FromArgb(22, 22, 22);
		public static System.Drawing.Color MODULE_FORE_COLOR = Color.FromArgb(212, 212, 212);
		public static System.Drawing.Color SELECTED_ITEM_COLOR = Color.FromArgb(255, 153, 3);
		public static System.Drawing.Color SELECTED_ITEM_BACKCOLOR = Color.FromArgb(0, 0, 0);
		
		public static System.Drawing.Font FONT_TYPE = new System.Drawing.Font("Arial", 10);
		public static System.Drawing.Font FONT_TYPE_HEADER = new System.Drawing.Font("Arial", 10);
		public static System.Drawing.Font FONT_STK_SELECTION = new System.Drawing.Font("Arial", 8);
		public static System.Drawing.Font FONT_TGS_GRID = new System.Drawing.Font("Arial", 10);
		public static string DEFAULT_GRID_THEME = "FlatBlue";
		#endregion
		#endregion

		#region "Shared Variables"
        public static Font Font_ForeGround = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Regular);
		public static System.Drawing.Font TextBox_Font = new System.Drawing.Font("Arial", 10);
		public static int Study_Thickness = 1;

		internal static ToolsDefaultSetting[] ToolDefaults;
		internal static TrendLineDefaultSetting TrendLineDefaults;

		public static Color _UpColor = Color.Green;
		public static Color _DownColor = Color.Red;
		public static Color _Bckgrnd = Color.Black;
		public static Color _Frgrnd = Color.Silver;
		public static Color ScaleColor = Constants.Frgrnd;
		public static Color VolumeBarsColor = Color.Green;
		public static Color VolumeBarsUpColor = Color.Green;
		public static Color VolumeBarsDownColor = Color.Red;
		public static Color StudyUpColor = Color.Green;
		public static Color StudyDownColor = Color.Red;

		public static Color _TXT_Bckgrnd = MODULE_BACK_2_COLOR;
		public static Color _TXT_Frgrnd = MODULE_FORE_COLOR;

		public static float[] PriceExtensionArr = new float[] { 100, 123.6f, 138.5f, 150, 162 };
		public static float[] PriceRetracementArr = new float[] { 23.6f, 38.2f, 50, 61.8f, 78 };
		public static float[] FairBandArr = new float[] { 0, 23.6f, 50, 78, 100 };

		public static int Transparency = 26;

		public static int ExchStartTimeCash = 33300;
        public static int ExchStartTimeCurr = 32400;
		public static int ExchStartTimeComdty = 36000;

		internal static SyncSettingsRecord ChartSyncSettings;
		internal static IndicesSettingsRecord[] IndicesSetiings = new IndicesSettingsRecord[6];
		internal static bool CallLimitedIntraData = true;
		internal static bool FlagAllowSignalPublishing = false;
		public static NetworkCredintialsRecord networkCredentials;
		public static NetworkCredential networkCredential = new NetworkCredential();
		#endregion

		#region "Shared Constants"
		#region "Public"
		internal static MarketTimings[] ExchStartEndTime = new MarketTimings[Constants.MaxExch]; //Storing of exchange start and end times
		#endregion
		#endregion

		#region "Public Properties"
		/// <summary>
		/// Count of messages to be stored in the UpdatedMsgs Queue, until the reconnection occurs
		/// </summary>
		public static int _RECONNECTION_COUNT_FREQ
		{
			get { return Constants.RECONNECTION_COUNT_FREQ; }
			set { Constants.RECONNECTION_COUNT_FREQ = value; }
		}

		/// <summary>Color used to map with Process >= Open </summary>
		public static Color UpColor
		{
			get { return _UpColor; }
			set { _UpColor = value; }
		}

		/// <summary>Color used to map with Process &lt; open </summary>
		public static Color DownColor
		{
			get { return _DownColor; }
			set { _DownColor = value; }
		}

		/// <summary>The default Background Color</summary>
		public static Color Bckgrnd
		{
			get { return _Bckgrnd; }
			set { _Bckgrnd = value; }
		}

		/// <summary>The default Foreground Color</summary>
		public static Color Frgrnd
		{
			get { return _Frgrnd; }
			set { _Frgrnd = value; }
		}
		#endregion
		#region "Private Methods"
        /// <summary>
        /// Method to return the structure size of the desired message
        /// </summary>
        /// <param name="Version">Version Desired</param>
        /// <returns>Structure Size</returns>
        internal static int GetStructureSize(int Version)
        {
            TstudyCategory x = (TstudyCategory)System.Enum.Parse(typeof(TstudyCategory), "S_" + Version);

            switch (x)
            {
                case TstudyCategory.S_180:
                    if (CallLimitedIntraData)
                        return System.Runtime.InteropServices.Marshal.SizeOf(typeof(TStudyDefinitionRecord_180_TWS));
                    else
                        return System.Runtime.InteropServices.Marshal.SizeOf(typeof(TStudyDefinitionRecord_180_Indigo));
                case TstudyCategory.S_190:
                    if (CallLimitedIntraData)
						return System.Runtime.InteropServices.Marshal.SizeOf(typeof(TStudyDefinitionRecord_190_TWS));
                    else
						return System.Runtime.InteropServices.Marshal.SizeOf(typeof(TStudyDefinitionRecord_190_Indigo));
				case TstudyCategory.S_195:
					return System.Runtime.InteropServices.Marshal.SizeOf(typeof(TStudyDefinitionRecord));
			}
            return System.Runtime.InteropServices.Marshal.SizeOf(typeof(TStudyDefinitionRecord));
        }

        /// <summary>
        /// Method to convert the desired message in current structure
        /// </summary>
        /// <param name="ByttoConvert">byte [] of the message</param>
        /// <param name="Version">Version of the message</param>
        /// <returns>Current structure version</returns>
        internal static TStudyDefinitionRecord ConvertStructure(byte[] ByttoConvert, int Version)
        {
            TstudyCategory x = (TstudyCategory)System.Enum.Parse(typeof(TstudyCategory), "S_" + Version);

            switch (x)
            {
                case TstudyCategory.S_180:
                    return new StudyRecordConverter180().ConvertToCurrentStudy(ByttoConvert);
                case TstudyCategory.S_190:
                    return new StudyRecordConverter190().ConvertToCurrentStudy(ByttoConvert);
				case TstudyCategory.S_195:
					return new TStudyConvert_195().ConvertToCurrentStudy(ByttoConvert);
			}
            return new TStudyConvert_195().ConvertToCurrentStudy(ByttoConvert);
        }

		/// <summary>
		/// Method used to Get Period No. [0, 1, 2, 3, 4, 5, 6] from the alphabetic period [I, D, W, M, Q, H, Y]
		/// </summary>
		/// <param name="CharPeriod">One of the 7(seven) Charactors excluding "T" (for Tick)</param>
		/// <returns>Numeric Value of the Period. (Range: 0-6)</returns>
		/// <example>
		/// int intPeriod = ConvertCharPeriodToIntPeriod(char.ToUpper('d')); //This gets intPeriod = 1
		/// </example>
		internal static int ConvertCharPeriodToIntPeriod(char CharPeriod)
		{
			int PeriodNo = -1; //-1: Error

			switch (CharPeriod)
			{
				case 'I':
					PeriodNo = (int)TimeFramePeriod.Period_Intraday;
					break;
				case 'D':
					PeriodNo = (int)TimeFramePeriod.Period_Daily;
					break;
				case 'W':
					PeriodNo = (int)TimeFramePeriod.Period_Weekly;
					break;
				case 'M':
					PeriodNo = (int)TimeFramePeriod.Period_Monthly;
					break;
				case 'Q':
					PeriodNo = (int)TimeFramePeriod.Period_Quarterly;
					break;
				case 'H':
					PeriodNo = (int)TimeFramePeriod.Period_Halfyearly;
					break;
				case 'Y':
					PeriodNo = (int)TimeFramePeriod.Period_Yearly;
					break;
			}

			return PeriodNo;
		}

		/// <summary>
		/// Method used to Get Alphabetic Period [I, D, W, M, Q, H, Y] from the Period No. [0, 1, 2, 3, 4, 5, 6]
		/// </summary>
		/// <param name="IntPeriod">One of the 7(seven) Numeric Values</param>
		/// <returns>Corresponding [Char] Alphabetic Representation of the Period</returns>
		/// <example>
		/// char charPeriod = ConvertIntPeriodToChrPeriod(1); //This gets charPeriod = 'D'
		/// </example>
		internal static char ConvertIntPeriodToChrPeriod(int IntPeriod)
		{
			char Period = 'D';
			switch (IntPeriod)
			{
				case 0://Intraday / Min
					Period = 'I';
					break;
				case 1://Daily / EOD
					Period = 'D';
					break;
				case 2://Weekly
					Period = 'W';
					break;
				case 3://Monthly
					Period = 'M';
					break;
				case 4://Quarterly
					Period = 'Q';
					break;
				case 5://HalfYearly
					Period = 'H';
					break;
				case 6://Yearly
					Period = 'Y';
					break;
				default:
					Period = 'D';
					break;
			}
			return Period;
		}

		/// <summary>Method to calculate the week number for a date
		/// <example>
		/// Monday Tuesday Wednesday Thursday Friday Saturday Sunday
		///_  1         2        3        4      5      6        7
		///  7        1        2        3      4      5        6
		///  14       8        9       10      11     12       13
		///  21       15       16      17      18     19       20
		///  28       22       23      24      25     26       27
		///  35       29       30      31                    
		///Above shows for January 2002
		///this function shows 1 for all the days between 1-7January 2002
		///2 for all days between 7-14 and so on...
		///The calculations are based on US System expect that the start 
		///of week is Monday instead Sunday
		///</example>
		/// </summary>
		internal static int GetWeekNumber(System.DateTime date)
		{
			bool PartialWeek = false;
			int DayNo = date.DayOfYear;//Day No
			int WeekDayJan1st;//DayOfWeek for 1st Jan
			int WeekDayDec31st;//DayOfWeek for 31Dec

			//NOTE: 0-Sunday, 1-Monday, 2-Tuesday, 3-Wednesday, 4-Thursday, 5-Friday and 6-Saturday
			WeekDayJan1st = (int)new DateTime(date.Year, 1, 1).DayOfWeek;
			WeekDayDec31st = (int)new DateTime(date.Year, 12, 31).DayOfWeek;

			//Change Sunday from 0 to 7 as we like to work our between 1 t0 7
			if (WeekDayJan1st == 0) WeekDayJan1st = 7;
			//Change Sunday from 0 to 7 as we like to work our between 1 t0 7
			if (WeekDayDec31st == 0) WeekDayDec31st = 7;

			int FirstFullWeek = 8 - WeekDayJan1st;//No. of days in the first full day			

			//If the 1ST Jan is Thursday or Dec 31st is Thursday then there are 53 week of the year
			if (WeekDayJan1st == 4 || WeekDayDec31st == 4)
			{
				PartialWeek = true;
			}

			int WeekNumber = (int)(Math.Ceiling((double)((double)(DayNo - FirstFullWeek) / 7)));

			//See the notes above
			if (FirstFullWeek >= 4) //If the partial week is too long then it should be considered.
			{
				WeekNumber = WeekNumber + 1;
			}

			//Just to make sure of the week starting from 1 (one) in case of data and date filter it may start from Jan's 0 (Zero) week of the next year.
			if (WeekNumber > 52 && !PartialWeek)//No. of weeks in a year is 52 [About]
			{
				WeekNumber = 1;
			}

			//In case of data and date filter it may start from Jan's 0 (Zero) week of the next year.
			if (WeekNumber == 0)//No. of weeks in a year is 52 [About]
			{
				WeekNumber = GetWeekNumber(new DateTime(date.Year - 1, 12, 31));
			}

			return WeekNumber;
		}
		#endregion

		#region "Names the windows read"
		// Counting and rounding.
		internal const int ZERO = 0;
		internal const int ONE = 1;
		internal const int TWO = 2;
		internal const int THREE = 3;
		internal const int DECIMAL_PLACE_TWO = 2;
		// Price inputs, in the order of StudySelection.PriceFields (C, O, H, L), then volume.
		internal const int CLOSE = 0;
		internal const int OPEN = 1;
		internal const int HIGH = 2;
		internal const int LOW = 3;
		internal const int VOLUME = 4;
		// The first average type.
		internal const int SIMPLE = 0;

		/// <summary>
		/// Exchange slots, numbered as the exchange positions of IntellectExtensions.GetExchPosOnCode.
		/// MCD and MCE are slots 6 and 9, the two sessions the chart settings loader skips.
		/// </summary>
		internal enum EXCH { NSE, NSEFO, BSE, NSECUR, NCDX, MCX, MCD, BSECUR, DGCX, MCE, NCX, INDICES_EXCHCODE }
		internal static readonly string[] EXCH_NAMES = Enum.GetNames(typeof(EXCH));

		internal static readonly string DEFAULT_NOTES_FONT = System.Windows.Forms.Control.DefaultFont.FontFamily.Name;
		internal static readonly string TEXT_NEW_LINE = Environment.NewLine;

		// Labels, captions, file names, settings keys and grid column names whose values are not in
		// the sources: each holds its own name, so keys stay distinct and a label shows which it is.
		internal const string Above = "Above";
		internal const string ArrowSeperator = "ArrowSeperator";
		internal const string CONTRACT_FORMAT = "CONTRACT_FORMAT";
		internal const string CalCul = "CalCul";
		internal const string Cln_PrevColor = "Cln_PrevColor";
		internal const string Cln_Vr_Ds052 = "Cln_Vr_Ds052";
		internal const string Cln_Vr_Ds053 = "Cln_Vr_Ds053";
		internal const string DAYTYPE_EXPIRY = "DAYTYPE_EXPIRY";
		internal const string DAYTYPE_NONEXPIRY = "DAYTYPE_NONEXPIRY";
		internal const string DAYTYPE_POSTEXPIRY = "DAYTYPE_POSTEXPIRY";
		internal const string DAYTYPE_PREEXPIRY = "DAYTYPE_PREEXPIRY";
		internal const string DEMO = "DEMO";
		internal const string Data = "Data";
		internal const string Data1 = "Data1";
		internal const string Data2 = "Data2";
		internal const string Data3 = "Data3";
		internal const string Data4 = "Data4";
		internal const string Data5 = "Data5";
		internal const string Data6 = "Data6";
		internal const string Data7 = "Data7";
		internal const string Data8 = "Data8";
		internal const string Date1 = "Date1";
		internal const string Day = "Day";
		internal const string EQUITY = "EQUITY";
		internal const string EnLine = "EnLine";
		internal const string EnRef = "EnRef";
		internal const string Erules = "Erules";
		internal const string ExLine = "ExLine";
		internal const string ExRef = "ExRef";
		internal const string FILE_CHART_SHADING_IDATE = "FILE_CHART_SHADING_IDATE";
		internal const string FavgP = "FavgP";
		internal const string Format102 = "Format102";
		internal const string FwLINK = "FwLINK";
		internal const string GRID_ACTIVITY_COL_ACTION = "GRID_ACTIVITY_COL_ACTION";
		internal const string GRID_ACTIVITY_COL_EXPIRY_TIME = "GRID_ACTIVITY_COL_EXPIRY_TIME";
		internal const string GRID_ACTIVITY_NEW_VERSION_AVAILABLE = "GRID_ACTIVITY_NEW_VERSION_AVAILABLE";
		internal const string IHigh = "IHigh";
		internal const string INDEX_Delivery_cA_NSE = "INDEX_Delivery_cA_NSE";
		// The trade-guide tracker's strategy combo lists KeyValuePairs: its text and value members.
		internal const string KEY_COMBO_BOX_TEXT = "Key";
		internal const string KEY_COMBO_BOX_VALUE = "Value";
		internal const string KEY_TAB = "KEY_TAB";
		internal const string LOG_COL_EXPIRY_TIME_MICRO = "LOG_COL_EXPIRY_TIME_MICRO";
		internal const string LOG_COL_EXPIRY_TIME_PNGNT = "LOG_COL_EXPIRY_TIME_PNGNT";
		internal const string LOG_COL_EXPIRY_TIME_SB = "LOG_COL_EXPIRY_TIME_SB";
		internal const string LOG_COL_EXPIRY_TIME_SB_MANUAL = "LOG_COL_EXPIRY_TIME_SB_MANUAL";
		internal const string Ls_Val = "Ls_Val";
		internal const string Maximum = "Maximum";
		internal const string ModStudy = "ModStudy";
		internal const string MulFf = "MulFf";
		internal const string NAME_EXCLUSIVE_GRID_SETTING = "NAME_EXCLUSIVE_GRID_SETTING";
		internal const string NAME_GENERAL_EXCLUSIVE_GRID_SETTING = "NAME_GENERAL_EXCLUSIVE_GRID_SETTING";
		internal const string NAME_GENERAL_LOGS_GRID_SETTING = "NAME_GENERAL_LOGS_GRID_SETTING";
		internal const string NAME_GENERAL_MICRO_GRID_SETTING = "NAME_GENERAL_MICRO_GRID_SETTING";
		internal const string NAME_GENERAL_PORTFOLIO_GRID_SETTING = "NAME_GENERAL_PORTFOLIO_GRID_SETTING";
		internal const string NAME_GENERAL_PUNGENT_GRID_SETTING = "NAME_GENERAL_PUNGENT_GRID_SETTING";
		internal const string NAME_LOGS_GRID_SETTING = "NAME_LOGS_GRID_SETTING";
		internal const string NAME_MICRO_GRID_SETTING = "NAME_MICRO_GRID_SETTING";
		internal const string NAME_PORTFOLIO_GRID_SETTING = "NAME_PORTFOLIO_GRID_SETTING";
		internal const string NAME_PUNGENT_GRID_SETTING = "NAME_PUNGENT_GRID_SETTING";
		internal const string NAME_TGS_SETTING_BAK = "NAME_TGS_SETTING_BAK";
		internal const string NAME_TGS_SETTING_SERVER_BAK = "NAME_TGS_SETTING_SERVER_BAK";
		internal const string NEW_STUDY = "NEW_STUDY";
		internal const string NO_STUDY_SELECTED = "NO_STUDY_SELECTED";
		internal const string NotChart = "NotChart";
		internal const string OHLC4 = "OHLC4";
		internal const string Over = "Over";
		internal const string Par1 = "Par1";
		internal const string Par2 = "Par2";
		internal const string Par3 = "Par3";
		internal const string Period = "Period";
		internal const string ProblemCaption = "ProblemCaption";
		// The trade-guide tracker's settings, as its SaveSettings names the sections and keys; three
		// keys the reader shares a section for stand in sections of their own there.
		internal static readonly string SECTIONNAME_GRIDLOC = StringResources.Strings.Get(165342);
		internal static readonly string SECTIONNAME_ACCESSKEY = StringResources.Strings.Get(165280);
		internal static readonly string SECTIONNAME_ISALGOAC = StringResources.Strings.Get(165894);
		internal static readonly string SECTIONNAME_PUTABS = StringResources.Strings.Get(165950);
		internal static readonly string SETTINGS_ACCESSKEY = StringResources.Strings.Get(165320);
		internal static readonly string SETTINGS_ACCOUNT = StringResources.Strings.Get(165814);
		internal static readonly string SETTINGS_CODE = StringResources.Strings.Get(165862);
		internal static readonly string SETTINGS_FONTS = StringResources.Strings.Get(165986);
		internal static readonly string SETTINGS_FONTS_GRID = StringResources.Strings.Get(4510);
		internal static readonly string SETTINGS_FORM_GENERAL = StringResources.Strings.Get(165748);
		internal static readonly string SETTINGS_FORM_TRADEGUIDESIGNALTRACKER = StringResources.Strings.Get(165688);
		internal static readonly string SETTINGS_GLOBALSIGNALBEEP = StringResources.Strings.Get(165790);
		internal static readonly string SETTINGS_GRIDDATAVIEW_COLUMN_SORT = StringResources.Strings.Get(165716);
		internal static readonly string SETTINGS_ISALGOAC = StringResources.Strings.Get(165920);
		internal static readonly string SETTINGS_LOGIN = StringResources.Strings.Get(165206);
		internal static readonly string SETTINGS_NODE_GRID_FUTURESPRDS_HEIGHT = StringResources.Strings.Get(165560);
		internal static readonly string SETTINGS_NODE_GRID_FUTURESPRDS_LOC = StringResources.Strings.Get(165468);
		internal static readonly string SETTINGS_NODE_GRID_FUTURESPREADS_DISPLAY = StringResources.Strings.Get(165666);
		internal static readonly string SETTINGS_NODE_GRID_GRIDFRSTPARAM_DISPLAY = StringResources.Strings.Get(165622);
		internal static readonly string SETTINGS_NODE_GRID_GRIDFRSTPARAM_HEIGHT = StringResources.Strings.Get(165524);
		internal static readonly string SETTINGS_NODE_GRID_GRIDFRSTPARAM_LOC = StringResources.Strings.Get(165428);
		internal static readonly string SETTINGS_NODE_GRID_GRIDSCNDPARAM_DISPLAY = StringResources.Strings.Get(165644);
		internal static readonly string SETTINGS_NODE_GRID_GRIDSCNDPARAM_HEIGHT = StringResources.Strings.Get(165542);
		internal static readonly string SETTINGS_NODE_GRID_GRIDSCNDPARAM_LOC = StringResources.Strings.Get(165448);
		internal static readonly string SETTINGS_NODE_GRID_LBLCLIENTINFO_DISPLAY = StringResources.Strings.Get(165578);
		internal static readonly string SETTINGS_NODE_GRID_LBLCLIENTINFO_HEIGHT = StringResources.Strings.Get(165488);
		internal static readonly string SETTINGS_NODE_GRID_LBLCLIENTINFO_LOC = StringResources.Strings.Get(165388);
		internal static readonly string SETTINGS_NODE_GRID_OPENPOSITION_DISPLAY = StringResources.Strings.Get(165600);
		internal static readonly string SETTINGS_NODE_GRID_OPENPOSITION_HEIGHT = StringResources.Strings.Get(165506);
		internal static readonly string SETTINGS_NODE_GRID_OPENPOSITION_LOC = StringResources.Strings.Get(165408);
		internal static readonly string SETTINGS_NODE_LOADPOSITIONS = StringResources.Strings.Get(165240);
		internal static readonly string SETTINGS_PUTABS = StringResources.Strings.Get(26428);
		internal const string SavgP = "SavgP";
		internal const string SearchKey = "SearchKey";
		internal const string SignalLine = "SignalLine";
		internal const string SlowAvg = "SlowAvg";
		internal const string StrAnoPeriod = "StrAnoPeriod";
		internal const string StrAvg = "StrAvg";
		internal const string StrAvgKDPdPeriod = "StrAvgKDPdPeriod";
		internal const string StrAvgType = "StrAvgType";
		internal const string StrCalCul = "StrCalCul";
		internal const string StrCalPrice = "StrCalPrice";
		internal const string StrCalculation = "StrCalculation";
		internal const string StrClose = "StrClose";
		internal const string StrClose1 = "StrClose1";
		internal const string StrClose4 = "StrClose4";
		internal const string StrClosePic = "StrClosePic";
		internal const string StrDPeriod = "StrDPeriod";
		internal const string StrDiff = "StrDiff";
		internal const string StrDrwFwLine = "StrDrwFwLine";
		internal const string StrDt1 = "StrDt1";
		internal const string StrDt2 = "StrDt2";
		internal const string StrFastAvgType = "StrFastAvgType";
		internal const string StrFastPeriod = "StrFastPeriod";
		internal const string StrFavg = "StrFavg";
		internal const string StrFdLine = "StrFdLine";
		internal const string StrHigh = "StrHigh";
		internal const string StrInc1 = "StrInc1";
		internal const string StrKPeriod = "StrKPeriod";
		internal const string StrLim1 = "StrLim1";
		internal const string StrLine = "StrLine";
		internal const string StrLine1 = "StrLine1";
		internal const string StrLine2 = "StrLine2";
		internal const string StrLine3 = "StrLine3";
		internal const string StrLine4 = "StrLine4";
		internal const string StrLine5 = "StrLine5";
		internal const string StrLow = "StrLow";
		internal const string StrMPeriod = "StrMPeriod";
		internal const string StrMul = "StrMul";
		internal const string StrMul2 = "StrMul2";
		internal const string StrMultiple = "StrMultiple";
		internal const string StrNPeriod = "StrNPeriod";
		internal const string StrOpen = "StrOpen";
		internal const string StrOpen1 = "StrOpen1";
		internal const string StrOpen2 = "StrOpen2";
		internal const string StrOpen3 = "StrOpen3";
		internal const string StrOpenInt = "StrOpenInt";
		internal const string StrOperators = "StrOperators";
		internal const string StrPar1 = "StrPar1";
		internal const string StrPcnt = "StrPcnt";
		internal const string StrPcntLabel1 = "StrPcntLabel1";
		internal const string StrPcntLabel2 = "StrPcntLabel2";
		internal const string StrPeriod = "StrPeriod";
		internal const string StrPlot = "StrPlot";
		internal const string StrPrice = "StrPrice";
		internal const string StrQStickLine2 = "StrQStickLine2";
		internal const string StrSPeriod = "StrSPeriod";
		internal const string StrSaly = "StrSaly";
		internal const string StrSeries = "StrSeries";
		internal const string StrSmoothing = "StrSmoothing";
		internal const string StrSnPeriod = "StrSnPeriod";
		internal const string StrStLine = "StrStLine";
		internal const string StrTpic = "StrTpic";
		internal const string StrType = "StrType";
		internal const string StrWPcnt5 = "StrWPcnt5";
		internal const string StudyNameSeparator = "StudyNameSeparator";
		internal const string TAB_EXCLUSIVE = "TAB_EXCLUSIVE";
		internal const string TEXT_AFTER_SB = "TEXT_AFTER_SB";
		internal const string TEXT_AUTO_SQUARE_OFF_MICRO = "TEXT_AUTO_SQUARE_OFF_MICRO";
		internal const string TEXT_COPY_TRADE_SPERATOR = "TEXT_COPY_TRADE_SPERATOR";
		internal const string TEXT_EXCLUSIVE_SIGNAL = "TEXT_EXCLUSIVE_SIGNAL";
		internal const string TEXT_EXPIRY_TIME_MICRO = "TEXT_EXPIRY_TIME_MICRO";
		internal const string TEXT_EXPIRY_TIME_PNGNT = "TEXT_EXPIRY_TIME_PNGNT";
		internal const string TEXT_GENERAL_SIGNAL = "TEXT_GENERAL_SIGNAL";
		internal const string TEXT_LOADED_SILVER_BULLET = "TEXT_LOADED_SILVER_BULLET";
		internal const string TEXT_MANUAL_SB = "TEXT_MANUAL_SB";
		internal const string TEXT_MICRO_SIGNAL = "TEXT_MICRO_SIGNAL";
		internal const string TEXT_NEW_VERSION_AVAILABLE = "TEXT_NEW_VERSION_AVAILABLE";
		internal const string TEXT_NOT_LOADED_SILVER_BULLET = "TEXT_NOT_LOADED_SILVER_BULLET";
		internal const string TEXT_PUNGENT_SIGNAL = "TEXT_PUNGENT_SIGNAL";
		internal const string TEXT_TIME_EXIT = "TEXT_TIME_EXIT";
		internal const string TEXT_ZONE_SIGNAL = "TEXT_ZONE_SIGNAL";
		internal const string TGS_ADNL_INDEX_IND = "TGS_ADNL_INDEX_IND";
		internal const string TGS_COL_EXPIRY_TIME_MICRO = "TGS_COL_EXPIRY_TIME_MICRO";
		internal const string TGS_COL_EXPIRY_TIME_PNGNT = "TGS_COL_EXPIRY_TIME_PNGNT";
		internal const string TGS_COL_EXPIRY_TIME_SB = "TGS_COL_EXPIRY_TIME_SB";
		internal const string TGS_COL_EXPIRY_TIME_SB_MANUAL = "TGS_COL_EXPIRY_TIME_SB_MANUAL";
		// The trade-guide planner grid's execution column, as its save reads it.
		internal const string TGS_TP_COL_TP_TYPE = "Execution";
		internal const string Time = "Time";
		internal const string Under = "Under";
		internal const string VPARAM_SIG1S005_SBUY = "VPARAM_SIG1S005_SBUY";
		internal const string VPARAM_SIG1S005_SBUY_IND = "VPARAM_SIG1S005_SBUY_IND";
		internal const string VPARAM_SIG1S005_SSELL = "VPARAM_SIG1S005_SSELL";
		internal const string VPARAM_SIG1S005_SSELL_IND = "VPARAM_SIG1S005_SSELL_IND";
		internal const string Xrules = "Xrules";
		internal const string clr_OBBorderColor = "clr_OBBorderColor";
		internal const string clr_OSBorderColor = "clr_OSBorderColor";
		internal const string plotHistogram = "plotHistogram";
		internal const string plotLine = "plotLine";
		internal const string volumeIndicaterError = "volumeIndicaterError";
		internal const string volumeIndicaterHeader = "volumeIndicaterHeader";
		#endregion
	}
}
