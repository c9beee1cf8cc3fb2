/*
 * Static helpers for the client's Windows Forms screens. They look up scrips and indices in the
 * lists held by InteractiveController.Instance, convert between lots and quantities and between
 * second counts and display strings, read global and per-user XML configuration into settings
 * objects, fill combo boxes from enums, load CSV files into DataTables and append exceptions to a
 * daily error log. Scrip lookups go through ScripMasterKey, which builds the exchange-plus-code
 * string that keys ScripMasterDictByCode. Per-user paths come from TWSUserBasePath(true), which
 * reads the logged-in user's id, so those helpers need that id set first; Config_LoginForm_Fetch
 * can set it when given one. MyIPAddress is filled once, when the class is first used.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Collections;

using System.ComponentModel;

using System.Data;
using System.Drawing;

using System.IO;
using System.Linq;

using System.Net.NetworkInformation;

using System.Windows.Forms;
using System.Management;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using APILibrary;
using Newtonsoft.Json;


using CoreFrameworkLibrary;
using System.Diagnostics;
using RestSharp;

using DevExpress.XtraEditors;
using MarketSummaryType = HelperUtility.TNewMSReportType;

#endregion

namespace OrionLiteApi
{
    /// <summary>
    /// All members are static. They share state only through InteractiveController.Instance,
    /// IpAndPort.Instance and the two static fields MyIPAddress and currentTime.
    /// </summary>
    internal static class CommonUtils
    {
        #region method Section
        #region Internal Method For Common Use
        /// <summary>
        /// Filled once by the static constructor. Being a plain static field, any code in the
        /// assembly may overwrite it later.
        /// </summary>
        internal static string MyIPAddress;

        internal const string DefaultOrderNo = "0";

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static CommonUtils()
        {
            // Runs the first time CommonUtils is touched and takes the first address DNS returns
            // for this host, which may be IPv4 or IPv6. If the lookup throws, every later use of
            // CommonUtils fails with a TypeInitializationException.
            MyIPAddress = Dns.GetHostByName(Dns.GetHostName()).AddressList[0].ToString();
        }

        /// <summary>
        /// Method To Get the Mac Address
        /// </summary>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string GetMacAddress()
        {
            string macAddresses = string.Empty;
            try
            {
                // Only IP-enabled adapters are queried, ordered by their first IP address. The
                // first MAC is taken. Any WMI failure gives an empty string, never null.
                macAddresses = (from mo in new ManagementObjectSearcher("Select * from Win32_NetworkAdapterConfiguration where IPEnabled = True").Get().Cast<ManagementObject>()
                                orderby ((string[])mo["IPAddress"] ?? new string[0]).FirstOrDefault()
                                select mo["MacAddress"].ToString()).FirstOrDefault<string>();

            }
            catch (Exception)
            {
                macAddresses = string.Empty;

            }
            return (macAddresses == null ? string.Empty : macAddresses);

        }

        /// <summary>
        /// User Path is Required For Request Like :- Market Pictures ,T2T,Submit From File , Layout File
        /// </summary>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string TWSUserBasePath(bool IsUserBasePathRequired)
        {
            if (IsUserBasePathRequired)
            {
                // Builds the per-user folder as the config root plus the trimmed user id plus
                // "//". For example, user " u1 " gives ApplicationConfigPath + "u1//". It needs
                // LoggedInUserInformation and its UserId to be set already.
                return FrameworkUtils.ApplicationConfigPath + InteractiveController.Instance.LoggedInUserInformation.UserId.Trim() + "//";
            }
            else
            {
                return FrameworkUtils.ApplicationConfigPath;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static DialogResult InputBox(string title, string promptText, ref string value)
        {
            // Builds a modal prompt in code. value pre-fills the text box and, after the dialog
            // closes, receives whatever text is in it, whether the user pressed OK or Cancel.
            // Callers must check the returned DialogResult before trusting value.
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            form.BackColor = System.Drawing.Color.FromArgb(34, 34, 34);
            form.Font = new System.Drawing.Font("Microsoft Sans Serif", 9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            form.ForeColor = System.Drawing.Color.FromArgb(206, 206, 206);
            label.Text = promptText;
            textBox.Text = value;
            buttonOk.Text = "OK";
            buttonCancel.Text = "Cancel";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            // Bounds are fixed pixel positions in a 396 by 107 client area; the buttons sit at the
            // bottom right.
            label.SetBounds(9, 20, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            // Adding Right to the text box's default Top|Left anchor makes it stretch when the
            // form width changes on the next lines.
            textBox.Anchor |= AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new System.Drawing.Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // Runs after the controls are added, so the auto-sized label already has its real
            // width. The form is at least 300 wide, or 10 pixels past the label's right edge if
            // that is larger. For example, a label ending at 250 gives 300, and one ending at 400
            // gives 410.
            form.ClientSize = new System.Drawing.Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // AcceptButton and CancelButton let Enter and Escape close the dialog with OK or
            // Cancel.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            return dialogResult;
        }

        /// <summary>
        /// Method used to Connect an Enum to ComboBox
        /// </summary>
        /// <param name="pComboBox"></param>
        /// <param name="pEnumType"></param>

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void BindComboWithEnum(ComboBox pComboBox, Type pEnumType, bool IsDescriptionAsText = false)
        {
            // Fills the combo with one blank item and then one item per non-negative enum member.
            // In text mode the Key is the member name and the Value is its numeric code as a
            // string. With IsDescriptionAsText the Key is the description and the Value is the
            // member name, not the code, so callers read a different Value depending on the flag.
            if (!pEnumType.IsEnum)
                throw new ArgumentException("EnumType is not an Enum");

            List<KeyValuePair<string, string>> lstEnums = new List<KeyValuePair<string, string>>();

            lstEnums.Add(new KeyValuePair<string, string>(Convert.ToString(""), string.Empty));          //default, very first combo choice
            IEnumerator enumerator = Enum.GetValues(pEnumType).GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    // Unboxes straight to int, so the enum's underlying type must be int; any
                    // other underlying type throws InvalidCastException here.
                    int code = (int)enumerator.Current;
                    // Negative members are left out of the list. For example, an enum with None =
                    // -1, A = 0, B = 1 yields only "", A and B.
                    if (code >= 0)
                    {
                        string name = Enum.GetName(pEnumType, code);
                        if (IsDescriptionAsText)
                        {
                            string text = GetEnumDescription(pEnumType, name);
                            lstEnums.Add(new KeyValuePair<string, string>(text, name));
                        }
                        else
                        {
                            lstEnums.Add(new KeyValuePair<string, string>(name, code.ToString()));
                        }
                    }
                }
            }
            finally
            {
                IDisposable enumeratorDispose = enumerator as IDisposable;
                if (enumeratorDispose != null)
                {
                    enumeratorDispose.Dispose();
                }
            }

            // DisplayMember and ValueMember are set before DataSource, so the binding picks up the
            // Key and Value properties as soon as the list is attached.
            pComboBox.DisplayMember = "Key";
            pComboBox.ValueMember = "Value";
            pComboBox.DataSource = lstEnums;

        }

        /// <summary>
        /// Works like BindComboWithEnum in text mode, but lists only the exchanges the logged-in
        /// user has rights to, as judged by IsValidExchange.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void BindComboWithtyeExch(ComboBox pComboBox)
        {
            List<KeyValuePair<string, string>> lstEnums = new List<KeyValuePair<string, string>>();

            lstEnums.Add(new KeyValuePair<string, string>(Convert.ToString(""), string.Empty));          //default, very first combo choice
            IEnumerator enumerator = Enum.GetValues(typeof(tyeExchange)).GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    int code = (int)enumerator.Current;
                    if (code >= 0)
                    {
                        string name = Enum.GetName(typeof(tyeExchange), code);
                        // The code is narrowed to byte for IsValidExchange; members above 255
                        // would wrap before the rights check.
                        if (IsValidExchange((byte)code))
                        {
                            lstEnums.Add(new KeyValuePair<string, string>(name, code.ToString()));
                        }
                    }
                }
            }
            finally
            {
                IDisposable enumeratorDispose = enumerator as IDisposable;
                if (enumeratorDispose != null)
                {
                    enumeratorDispose.Dispose();
                }
            }

            pComboBox.DisplayMember = "Key";
            pComboBox.ValueMember = "Value";
            pComboBox.DataSource = lstEnums;

        }

        /// <summary>
        /// A Method used to String on DescriptionAttribute
        /// </summary>
        /// <param name="pEnumType"></param>
        /// <param name="pItemName"></param>
        /// <returns></returns>

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string GetEnumDescription(Type pEnumType, string pItemName)
        {
            string desc = string.Empty;
            // pItemName must be a field name of pEnumType, such as Enum.GetName returns. Only the
            // first DescriptionAttribute is used, and a missing or empty description falls back to
            // the name itself.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])pEnumType.GetField(pItemName).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0 && !string.IsNullOrEmpty(attributes[0].Description))
            {
                desc = attributes[0].Description;
            }
            else
            {
                desc = pItemName;
            }
            return desc;
        }

        /// <summary>
        /// Method To Get the Index Name From : IndicesMaster
        /// </summary>
        /// <param name="IndexCode"></param>
        /// <param name="ExchangeCode"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string GetIndexNameFromIndicesMaster(int IndexCode, byte ExchangeCode)
        {
            // Returns the name of the first index whose exchange and code both match; if none
            // matches, it returns an empty string rather than null.
            IndicesMaster selectedItem = InteractiveController.Instance.IndicesMasterList.FirstOrDefault(delegate(IndicesMaster x)
            {
                return x.Exchange == (tyeExchange)ExchangeCode && x.IndexCode == IndexCode;
            });
            if (selectedItem != null) { return selectedItem.IndexName; }
            return string.Empty;
        }

        /// <summary>
        /// Method for get all the info of Particular ScripCode Key
        /// </summary>
        /// <param name="SearchKey"></param>
        /// <returns></returns>

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static ScripMaster GetScripItemFromScripMasterByCode(string SearchKey)
        {
            // The new instance is only a starting value. TryGetValue overwrites it through its out
            // argument, so on a missing key the caller gets the dictionary's default value.
            // Callers in this class test the result for null.
            ScripMaster locCheck = new ScripMaster();
            InteractiveController.Instance.ScripMasterDictByCode.TryGetValue(SearchKey, out locCheck);
            return locCheck;

        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string ScripMasterKey(byte pExchange, string pScripName)
        {
            // Key format is exchange number followed by the trimmed, upper-cased name. For
            // example, exchange 2 and " abc " give "2ABC".
            return (pExchange.ToString().Trim() + pScripName.Trim().ToUpper());
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string ScripMasterKey(byte pExchange, int pScripCode)
        {
            // Same layout with the numeric code. For example, exchange 2 and code 1234 give
            // "21234", which is the form ScripMasterDictByCode is looked up with below.
            return (pExchange.ToString().Trim() + pScripCode.ToString().Trim());
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static byte GetMaxNumberOfDecimals(params string[] pParameters)
        {
            // Returns the largest count of characters after the first '.' among all inputs. For
            // example, "12.50" and "3.125": the first gives 2 (".50" is 3 long minus 1), the
            // second gives 3 since 3 >= 2, so the result is 3. Inputs without a dot, or starting
            // with one (IndexOf must be above 0), do not count.
            byte digits = 0;
            foreach (string input in pParameters)
            {
                if (input.IndexOf(".") > 0 && input.Substring(input.IndexOf(".")).Length - 1 >= digits)
                {
                    string checkDigits = input.Substring(input.IndexOf("."));

                    int newduppreclength = checkDigits.Length - 1;
                    // Routes the int through byte.TryParse. A count above 255 fails the parse and
                    // resets digits to 0.
                    byte.TryParse(newduppreclength.ToString(), out digits);
                }
            }
            return digits;
        }


        /// <summary>
        /// The first line fixes the column count. With isFirstRowHeader it also supplies the column
        /// names and is not added as data; otherwise DataTable names the columns itself. Every
        /// later line whose field count differs is skipped without notice, and kept values are
        /// trimmed and upper-cased. Splitting is a plain character split, so quoted separators are
        /// not honoured.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static DataTable GetDataTableFromCsv(string pFilePath, bool isFirstRowHeader, char pColSeparator = ',')
        {
            try
            {
                var dt = new DataTable();
                int CurrRow = 0;
                using (var reader = new StreamReader(pFilePath))
                {
                    while (!reader.EndOfStream)
                    {
                        var line = reader.ReadLine();
                        var values = line.Split(new char[] { pColSeparator });

                        // Only true before the first line has been handled, because Split always
                        // returns at least one field. An empty file therefore returns a table with
                        // no columns and no rows.
                        if (dt.Columns.Count == 0)
                        {

                            foreach (var value in values)
                            {
                                if (isFirstRowHeader)
                                { dt.Columns.Add(value); }
                                else
                                { dt.Columns.Add(); }
                            }
                        }

                        CurrRow += 1;
                        if (CurrRow == 1 && isFirstRowHeader)
                        {
                            continue;
                        }

                        // For example, with header "Code,Qty", the line "abc, 10" becomes the row
                        // "ABC","10", while "x,y,z" is dropped for having three fields.
                        if (values.Length != dt.Columns.Count)
                        {
                            continue;
                        }

                        var row = dt.NewRow();

                        for (int c = 0; c < dt.Columns.Count; c++)
                        {
                            row[c] = values[c].Trim().ToUpper();
                        }

                        dt.Rows.Add(row);
                    }
                }

                return dt;

            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file or duplicate header names, is logged and the
                // method returns null, so callers must handle null as well as an empty table.
                WriteErrorLog(ex, "Client Submit From Error");
            }

            return null;

        }





        #endregion

        #region Internal Method For ProcBcast

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void AddExchMessageToConfirmationList(string pExchange, int pLastModifiedTime, string pMessage)
        {
            // Appends an exchange message to the shared ConfirmationMasterList, leaving the three
            // middle text fields empty.
            InteractiveController.Instance.ConfirmationMasterList.Add(new ConfirmationList(pExchange, pLastModifiedTime, string.Empty, string.Empty, string.Empty, pMessage));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string LotToQuantity(byte pExchange, int pScripCode, decimal pLot)
        {
            decimal quantity = default(decimal);

            // Quantity is LotSize times lots. For example, lot size 50 and 3 lots give "150". An
            // unknown scrip leaves the default and returns "0".
            ScripMaster scripitem = GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey(pExchange, pScripCode));

            if (scripitem != null)
            {
                quantity = scripitem.LotSize * pLot;
            }
            return quantity.ToString();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string QuantityToLot(byte pExchange, int pScripCode, decimal pQuantity)
        {
            decimal lot = default(decimal);

            ScripMaster locScripItem = GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey(pExchange, pScripCode));

            if (locScripItem != null)
            {
                // Decimal division, so the result can be fractional. For example, 150 / 50 gives
                // "3" and 100 / 75 gives about 1.33. An unknown scrip returns "0".
                lot = pQuantity / locScripItem.LotSize;
            }
            return lot.ToString();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static bool IsValidQuantityLot(byte pExchange, int pScripCode, decimal pQuantity, decimal pLot)
        {
            ScripMaster locScripItem = GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey(pExchange, pScripCode));

            if (locScripItem != null)
            {
                // Exact decimal equality. For example, with lot size 50 and 2 lots, a quantity of
                // 100 passes and 99 fails. An unknown scrip always fails.
                return (pQuantity == (locScripItem.LotSize * pLot));
            }
            return false;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static bool IsValidQuantityLot(ScripMaster pScripItem, decimal pQuantity, decimal pLot)
        {
            if (pScripItem != null)
            {
                return (pQuantity == (pScripItem.LotSize * pLot));
            }
            return false;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string SecondsToDateTimeString(int pSeconds)
        {
            // Zero or negative seconds show as "-". Only positive values reach Convert.ToUInt32,
            // so it never sees a negative number.
            if (pSeconds > 0)
            {
                DateTime locDate = APILibrary.Utils.SecsToDateTime(Convert.ToUInt32(pSeconds));
                return locDate.ToString("dd-MMM-yyyy HH:mm:ss");
            }
            return "-";
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static string SecondsToTimeString(int pSeconds)
        {
            if (pSeconds > 0)
            {
                DateTime locDate = APILibrary.Utils.SecsToDateTime(Convert.ToUInt32(pSeconds));
                return locDate.ToString("HH:mm:ss");
            }
            return "-";
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static int DateTimeStringToInt(string pDateTimeString)
        {
            DateTime locDate;
            // The inverse of SecondsToDateTimeString: it takes the same "dd-MMM-yyyy HH:mm:ss"
            // format, and "-" or any text that does not match gives 0. The null format provider
            // means the current culture's month abbreviations apply.
            if ((!pDateTimeString.Equals("-")) && DateTime.TryParseExact(pDateTimeString.Trim(), "dd-MMM-yyyy HH:mm:ss", null, System.Globalization.DateTimeStyles.None, out locDate))
            {
                return APILibrary.Utils.DateTimeToSecs(locDate);
            }
            return 0;
        }
        #endregion

        #region Internal Method For Classes

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static bool IsValidExchange(byte pExchange)
        {
            // Tests whether bit pExchange is set in the user's rights mask: OR-ing the bit in
            // leaves the mask unchanged only if it was already set. For example, rights 5 (binary
            // 101) and exchange 2: 5 | 4 = 5, so true; exchange 1: 5 | 2 = 7, so false.
            return ((InteractiveController.Instance.LoggedInUserInformation.ExchangeRights | 1 << pExchange) == InteractiveController.Instance.LoggedInUserInformation.ExchangeRights);
        }



        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static ConfigOrderFormSetings Config_OrderForm_Fetch()
        {
            // Reads the "MAXSET" section of the per-user ORDERFORM.CONFIG.XML, so a user id must
            // be set. The third argument of each read is the fallback passed to XmlConfiguration.
            // Some keys differ from the field names, such as MaxNetPosQty feeding intMaxOrderQty.
            XmlConfiguration XmlConfig = new XmlConfiguration(TWSUserBasePath(true) + "ORDERFORM.CONFIG.XML");
            ConfigOrderFormSetings locOrderForm = new ConfigOrderFormSetings();

            locOrderForm.intMaxOrderQty = XmlConfig.ReadInt64("MAXSET", "MaxNetPosQty", 0);
            locOrderForm.dMaxOrderValue = XmlConfig.ReadDouble("MAXSET", "MaxOrderValue", 0);
            locOrderForm.boolRetainLot = XmlConfig.ReadBoolean("MAXSET", "RetainLot", false);
            locOrderForm.boolRequestMessage = XmlConfig.ReadBoolean("MAXSET", "RequestMessage", false);
            locOrderForm.boolBeepMessageOnTrade = XmlConfig.ReadBoolean("MAXSET", "BeepMessageOnTrade", true);
            locOrderForm.boolShowT2TAlert = XmlConfig.ReadBoolean("MAXSET", "ShowT2TAlert", true);
            locOrderForm.BranchPrefix = XmlConfig.ReadString("MAXSET", "BranchPrefix", "");
            locOrderForm.boolShow1000Seperator = XmlConfig.ReadBoolean("MAXSET", "Show1000Seperator", false);
            locOrderForm.boolMappedConfirmation = XmlConfig.ReadBoolean("MAXSET", "ConfigMappedConfirmation", false);
            locOrderForm.boolDayNetPositionAll = XmlConfig.ReadBoolean("MAXSET", "ConfigDayNetPositionAll", false);
            locOrderForm.FocusOnControl = XmlConfig.ReadString("MAXSET", "ConfigFocusOnControl", "SCRIP");
            locOrderForm.boolRetainClientCode = XmlConfig.ReadBoolean("MAXSET", "ConfigRetainClientCode", false);
            // The key is CloseFormOnEscapeCLRF even though the field is boolAwacsCloseOnEscape;
            // renaming either side breaks existing files.
            locOrderForm.boolAwacsCloseOnEscape = XmlConfig.ReadBoolean("MAXSET", "CloseFormOnEscapeCLRF", false);
            locOrderForm.boolAutoSaveTradeFile = XmlConfig.ReadBoolean("MAXSET", "AutoSaveTradeFile", false);
            locOrderForm.boolFocusToPriceFromQuantity = XmlConfig.ReadBoolean("MAXSET", "ConfigFocusToPriceFromQuantity", false);
            locOrderForm.AutoSaveTradeFolder = XmlConfig.ReadString("MAXSET", "AutoSaveTradeFolder", "");
            locOrderForm.boolMyTransactionOnly = XmlConfig.ReadBoolean("MAXSET", "ConfigMyTransactionOnly", false);
            locOrderForm.boolShowStoplossOrderPopup = XmlConfig.ReadBoolean("MAXSET", "ConfigShowStoplossOrderPopup", true);

            locOrderForm.boolApplyScripFilter = XmlConfig.ReadBoolean("MAXSET", "ConfigApplyScripFilter", true);
            locOrderForm.boolScripFilterSearchType = XmlConfig.ReadBoolean("MAXSET", "ScripFilterSerachType", true);

            // The stored key is "RecordColor", not "ReportColor".
            locOrderForm.ReportColor = XmlConfig.ReadString("MAXSET", "RecordColor", "Honeydew-Lavender");
            locOrderForm.boolUpdateLTP = XmlConfig.ReadBoolean("MAXSET", "UpdateLTP", false);

            return locOrderForm;
        }

        /// <summary>
        /// Method for Read XML Config File for Market Watch Settings
        /// </summary>
        /// <returns></returns>

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static ConfigMarketWatchSettings Config_MarketWatch_Fetch()
        {
            // Uses the same per-user file as the order form settings but a separate
            // "MarketWatchConfiguration" section. Show1000Seperator therefore exists in both
            // sections, and the two are independent.
            XmlConfiguration XmlConfig = new XmlConfiguration(TWSUserBasePath(true) + "ORDERFORM.CONFIG.XML");
            ConfigMarketWatchSettings locMWSetting = new ConfigMarketWatchSettings();


            locMWSetting.Show1000Seperator_MW = XmlConfig.ReadBoolean("MarketWatchConfiguration", "Show1000Seperator", false);
            locMWSetting.ShowGridLines_MW = XmlConfig.ReadBoolean("MarketWatchConfiguration", "ConfigShowGridLines_MW", false);
            locMWSetting.ColorSettings_MW = XmlConfig.ReadBoolean("MarketWatchConfiguration", "ConfigColorSettings_MW", true);
            locMWSetting.GridFontSize = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigGridFontSize", 10);

            // Colours are stored as ints with 0 as the default; turning them into Color values is
            // left to the consumer.
            locMWSetting.Color_PriceFall = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_PriceFall", 0);
            locMWSetting.Color_PriceRise = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_PriceRise", 0);
            locMWSetting.Color_RapidPriceFall = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_Rapid_PriceFall", 0);
            locMWSetting.Color_RapidPriceRise = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_Rapid_PriceRise", 0);
            locMWSetting.Color_QtyFall = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_QtyFall", 0);
            locMWSetting.Color_QtyRise = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_QtyRise", 0);
            locMWSetting.Color_IndexFall = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_IndexFall", 0);
            locMWSetting.Color_IndexRise = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_IndexRise", 0);

            locMWSetting.Color_NetChangeFall = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_NetChangeFall", 0);
            locMWSetting.Color_NetChangeRise = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_NetChangeRise", 0);
            locMWSetting.Color_LTPFall = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_LTPFall", 0);
            locMWSetting.Color_LTPRise = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_LTPRise", 0);
            locMWSetting.Color_AlternateOddForeColor = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_AlternateOddForeColor", 0);
            locMWSetting.Color_AlternateOddBackColor = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_AlternateOddBackColor", 0);
            locMWSetting.Color_AlternateEvenBackColor = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_AlternateEvenBackColor", 0);
            locMWSetting.Color_AlternateEvenForeColor = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_AlternateEvenForeColor", 0);
            locMWSetting.boolColorDefault = XmlConfig.ReadBoolean("MarketWatchConfiguration", "ConfigColorDefault", true);
            locMWSetting.Color_TouchLineBackground = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_TouchLineBackground", 0);
            locMWSetting.Color_TouchLineForeColor = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_TouchLineForeColor", 0);
            locMWSetting.Color_SelectedRowBackColor = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_SelectedRowBackColor", 0);
            locMWSetting.Color_SelectedRowForeColor = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_SelectedRowForeColor", 0);


            locMWSetting.boolDbClickOpenChart = XmlConfig.ReadBoolean("MarketWatchConfiguration", "ConfigDoubleClickChart", false);
            locMWSetting.boolDbClickOpenMktDepth = XmlConfig.ReadBoolean("MarketWatchConfiguration", "ConfigDoubleClickMktDepth", false);
            locMWSetting.RapidPricePercentage = XmlConfig.ReadDouble("MarketWatchConfiguration", "ConfigRapidPricePercentage", 0);

            // The default font is turned into the Font TypeConverter's string form, so a stored
            // ConfigFont is expected in that same form for the reader to convert back.
            Font locFont = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular);
            String fontString = TypeDescriptor.GetConverter(typeof(Font)).ConvertToString(locFont);
            locMWSetting.Font = XmlConfig.ReadString("MarketWatchConfiguration", "ConfigFont", fontString);
            locMWSetting.boolHelperLog = XmlConfig.ReadBoolean("MarketWatchConfiguration", "ConfigHelperLog", false);
            locMWSetting.Color_GridLineBackColor = XmlConfig.ReadInt("MarketWatchConfiguration", "ConfigColor_GridLineBackColor", 0);
            return locMWSetting;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static ConfigLoginFormSetings Config_LoginForm_Fetch(string pUserId = "")
        {
            // Reads the shared LoginForm.Config.XML from the config root, not from a user folder.
            // Each endpoint comes in three variants: plain, _I and _D.
            XmlConfiguration XmlConfig = new XmlConfiguration(FrameworkUtils.ApplicationConfigPath + "LoginForm.Config.XML");
            ConfigLoginFormSetings locLoginForm = new ConfigLoginFormSetings();

            locLoginForm.InteractiveIP = XmlConfig.ReadString("IP&Ports", "IP", string.Empty);
            locLoginForm.InteractivePort = XmlConfig.ReadInt("IP&Ports", "Port", 0);

            locLoginForm.InteractiveIP_I = XmlConfig.ReadString("IP&Ports", "IP_I", string.Empty);
            locLoginForm.InteractivePort_I = XmlConfig.ReadInt("IP&Ports", "Port_I", 0);

            locLoginForm.InteractiveIP_D = XmlConfig.ReadString("IP&Ports", "IP_D", string.Empty);
            locLoginForm.InteractivePort_D = XmlConfig.ReadInt("IP&Ports", "Port_D", 0);

            locLoginForm.BroadCastIP = XmlConfig.ReadString("IP&Ports", "BroadCastIP", string.Empty);
            locLoginForm.BroadCastPort = XmlConfig.ReadInt("IP&Ports", "BroadCastPort", 0);

            locLoginForm.BroadCastIP_I = XmlConfig.ReadString("IP&Ports", "BroadCastIP_I", string.Empty);
            locLoginForm.BroadCastPort_I = XmlConfig.ReadInt("IP&Ports", "BroadCastPort_I", 0);

            locLoginForm.BroadCastIP_D = XmlConfig.ReadString("IP&Ports", "BroadCastIP_D", string.Empty);
            locLoginForm.BroadCastPort_D = XmlConfig.ReadInt("IP&Ports", "BroadCastPort_D", 0);

            locLoginForm.MultiCastGroup = XmlConfig.ReadString("IP&Ports", "MultiCastGroup", string.Empty);
            locLoginForm.MultiCastPort = XmlConfig.ReadInt("IP&Ports", "MultiCastPort", 0);
            locLoginForm.MultiCastGroup_I = XmlConfig.ReadString("IP&Ports", "MultiCastGroup_I", string.Empty);
            locLoginForm.MultiCastPort_I = XmlConfig.ReadInt("IP&Ports", "MultiCastPort_I", 0);
            locLoginForm.MultiCastGroup_D = XmlConfig.ReadString("IP&Ports", "MultiCastGroup_D", string.Empty);
            locLoginForm.MultiCastPort_D = XmlConfig.ReadInt("IP&Ports", "MultiCastPort_D", 0);

            // StringTable entry 2126 is the shared default for all six Awacs/Strat address keys.
            locLoginForm.AwacsStratIP = XmlConfig.ReadString("IP&Ports", "AwacsStratIP", StringTable.StringTable.GetString(2126));
            locLoginForm.AwacsStratIP_ForTGS = XmlConfig.ReadString("IP&Ports", "AwacsStratIP_ForTGS", StringTable.StringTable.GetString(2126));
            locLoginForm.AwacsPort = XmlConfig.ReadInt("IP&Ports", "AwacsPort", 20001);
            locLoginForm.StratPort = XmlConfig.ReadInt("IP&Ports", "StratPort", 20002);

            locLoginForm.AwacsStratIP_I = XmlConfig.ReadString("IP&Ports", "AwacsStratIP_I", StringTable.StringTable.GetString(2126));
            locLoginForm.AwacsStratIP_I_ForTGS = XmlConfig.ReadString("IP&Ports", "AwacsStratIP_I_ForTGS", StringTable.StringTable.GetString(2126));
            locLoginForm.AwacsPort_I = XmlConfig.ReadInt("IP&Ports", "AwacsPort_I", 20001);
            locLoginForm.StratPort_I = XmlConfig.ReadInt("IP&Ports", "StratPort_I", 20002);

            locLoginForm.AwacsStratIP_D = XmlConfig.ReadString("IP&Ports", "AwacsStratIP_D", StringTable.StringTable.GetString(2126));
            locLoginForm.AwacsStratIP_D_ForTGS = XmlConfig.ReadString("IP&Ports", "AwacsStratIP_D_ForTGS", StringTable.StringTable.GetString(2126));
            locLoginForm.AwacsPort_D = XmlConfig.ReadInt("IP&Ports", "AwacsPort_D", 20001);
            locLoginForm.StratPort_D = XmlConfig.ReadInt("IP&Ports", "StratPort_D", 20002);

            locLoginForm.ScripFilePath = XmlConfig.ReadString("IP&Ports", "ScripFilePath", string.Empty);
            locLoginForm.ScripFilePath_I = XmlConfig.ReadString("IP&Ports", "ScripFilePath_I", string.Empty);
            locLoginForm.ScripFilePathDR = XmlConfig.ReadString("IP&Ports", "ScripFilePathDR", string.Empty);

            locLoginForm.ReportPath = XmlConfig.ReadString("IP&Ports", "ReportPath", string.Empty);
            locLoginForm.ReportPath_I = XmlConfig.ReadString("IP&Ports", "ReportPath_I", string.Empty);
            locLoginForm.ReportPathDR = XmlConfig.ReadString("IP&Ports", "ReportPathDR", string.Empty);


            // The stored value must be exactly one character, since Convert.ToChar on a string
            // throws otherwise.
            locLoginForm.ConnectionType = Convert.ToChar(XmlConfig.ReadString("IP&Ports", "ConnectionType", APIUtils.CONNECT_VIA_TCP_SERVERS));
            locLoginForm.WebPagesOpenOutside = XmlConfig.ReadBoolean("IP&Ports", "OpenOutsideWindow", false);
            locLoginForm.ExchangeRightsExclude = XmlConfig.ReadBoolean("IP&Ports", "Zero_on_Exclusion", false);

            locLoginForm.BCUdpPort = XmlConfig.ReadInt("IP&Ports", "BCUdpPort", 0);
            locLoginForm.BCUdpTCPPort = XmlConfig.ReadInt("IP&Ports", "BCUdpTCPPort", 0);
            locLoginForm.BCUdpTCPIpAddress = XmlConfig.ReadString("IP&Ports", "BCUdpTCPIpAddress", string.Empty);

            locLoginForm.PollAllowed = XmlConfig.ReadBoolean("IP&Ports", "PollAllowed", false);
            locLoginForm.PollTimer = XmlConfig.ReadInt("IP&Ports", "PollTimer", 3);
            locLoginForm.TickerWebserviceURL = XmlConfig.ReadString("IP&Ports", "WebserviceURL_RefreshUrl", string.Empty);
            locLoginForm.BcastMaxReconnCnt = XmlConfig.ReadInt("IP&Ports", "BcastMaxReconnCnt", 5);

            string strPriTCPPortIPaddrConfigxml = XmlConfig.ReadString("IP&Ports", "ConfigPriTCPPortIPaddr", "");
            string strBcastTCPPortIPaddrConfigxml = XmlConfig.ReadString("IP&Ports", "ConfigBcastTCPPortIPaddr", "");

            // Side effect: rebuilds the IpAndPort singleton's primary and broadcast lists from the
            // two config strings every time login settings are fetched. The last argument marks
            // which list is the broadcast one.
            IpAndPort.Instance.IpPortList = IpAndPort.Instance.SetIpAndPort(strPriTCPPortIPaddrConfigxml, IpAndPort.Instance.IpPortList, false);
            IpAndPort.Instance.BCIpPortList = IpAndPort.Instance.SetIpAndPort(strBcastTCPPortIPaddrConfigxml, IpAndPort.Instance.BCIpPortList, true);

            // The user-specific part runs only when a user id is given. It sets the logged-in
            // UserId if that is still empty, then reads proxy and display options from the user's
            // ORDERFORM.CONFIG.XML.
            if (!string.IsNullOrEmpty(pUserId))
            {
                // An existing UserId is kept; pUserId is used only to fill an empty one.
                if (InteractiveController.Instance.LoggedInUserInformation != null && (string.IsNullOrEmpty(InteractiveController.Instance.LoggedInUserInformation.UserId)))
                {
                    InteractiveController.Instance.LoggedInUserInformation.UserId = pUserId.Trim();
                }
                
                // Must follow the UserId assignment, because TWSUserBasePath(true) builds the
                // folder from that id.
                XmlConfig = new XmlConfiguration(CommonUtils.TWSUserBasePath(true) + "ORDERFORM.CONFIG.XML");

                locLoginForm.ProxyAddress = XmlConfig.ReadString("IP&Ports", "ConfigProxyAddress", string.Empty);
                locLoginForm.ProxyUid = XmlConfig.ReadString("IP&Ports", "ConfigProxyUid", string.Empty);
                locLoginForm.ProxyPwd = XmlConfig.ReadString("IP&Ports", "ConfigProxyPwd", string.Empty);

                locLoginForm.ShowAwacsMsg = XmlConfig.ReadBoolean("IP&Ports", "ShowAwacsMsg", true);
                locLoginForm.boolShowSubmitFromFile = XmlConfig.ReadBoolean("IP&Ports", "ShowSubmitFromFile", false);
                locLoginForm.boolShowIsDealerCall = XmlConfig.ReadBoolean("IP&Ports", "ShowIsDealerCall", false);
            }
            return locLoginForm;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void MarketSummaryNamesListBuild()
        {
            // Rebuilds the shared MarketSummaryNamesList from scratch. For each exchange, it takes
            // each index of that exchange plus a final "NONE" entry, and combines each one with
            // each market summary type. The list ends with one upper-cased entry per combination,
            // ordered by exchange, then index, then type.
            InteractiveController.Instance.MarketSummaryNamesList.Clear();
            List<tyeExchange> ListExch = Enum.GetValues(typeof(tyeExchange)).Cast<tyeExchange>().ToList();
            List<MarketSummaryType> ListMarketSummType = Enum.GetValues(typeof(MarketSummaryType)).Cast<MarketSummaryType>().ToList();
            string strMarketSummaryName;
            string strSectorname;
            string strMarketSummType;
            tyeExchange exch;
            MarketSummaryType MktSummType;

            for (int i = 0; i < ListExch.Count; i++)
            {
                List<string> lstSelectedSector = new List<string>();
                lstSelectedSector.Clear();
                // Enum.Parse of the member's own name returns the same member, so this keeps
                // indices of the current exchange.
                var  Sector = from indicesSelected in InteractiveController.Instance.IndicesMasterList
                             where indicesSelected.Exchange == (tyeExchange)Enum.Parse(typeof(tyeExchange), ListExch[i].ToString(), true)
                             select  indicesSelected.IndexName;
                // A LINQ query object is never null, so "NONE" is always appended, even for an
                // exchange with no indices.
                if (Sector!=null)
                {
                     lstSelectedSector = Sector.ToList(); 
                     lstSelectedSector.Add("NONE");
                }
                

                for (int c = 0; c < lstSelectedSector.Count; c++)
                {
                    for (int k = 0; k < ListMarketSummType.Count; k++)
                    {

                        exch = ListExch[i];
                        // The "tye" prefix is removed from exchange, index and type names alike,
                        // so an index name containing "tye" loses that text too.
                        string strexch = exch.ToString().Replace("tye", "");

                        MktSummType = ListMarketSummType[k];
                        strMarketSummType = MktSummType.ToString().Replace("tye", "");

                        strSectorname = lstSelectedSector[c];
                        strSectorname = strSectorname.ToString().Replace("tye", "");


                        String sectorname_display;
                        // "NONE" adds no index part. An index whose name upper-cases to NONE is
                        // shown without its name as well.
                        if (strSectorname.ToUpper() != "NONE")
                        {
                            sectorname_display = " " + strSectorname;
                        }
                        else
                        {
                            sectorname_display = "";
                        }

                        // For example, exchange tyeX, index "Idx" and type tyeT give "X IDX T",
                        // and the NONE entry gives "X T". The count is the sum over exchanges of
                        // (indices + 1) times the number of types.
                        strMarketSummaryName = strexch + sectorname_display + " " + strMarketSummType;

                        InteractiveController.Instance.MarketSummaryNamesList.Add(strMarketSummaryName.ToUpper());
                    }


                }

            }

        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static void WriteErrorLog(Exception ex, string pMessager = "")
        {
            // Frame 0 of the exception's trace is the frame where it was thrown. File name and
            // line number come back only when debug symbols are present; otherwise they are null
            // and 0.
            StackFrame stackFrame = new StackTrace(ex, true).GetFrame(0);
            string fp1 = FrameworkUtils.ApplicationLogPath;

            // One file per day, named dd_MM_yyyy_Error.Log in the log folder. FileMode.Append
            // creates it when missing and adds to its end. Any I/O failure here propagates to the
            // caller, including callers already inside a catch block.
            using (FileStream fs = new FileStream(fp1 + DateTime.Now.ToString("dd_MM_yyyy") + "_Error.Log", FileMode.Append, FileAccess.Write))
            {
                using (StreamWriter writer = new StreamWriter(fs))
                {
                    // The timestamp uses hh, a 12-hour clock with no AM/PM marker, unlike the
                    // 24-hour date in the file name.
                    writer.WriteLine("----------------------------------------Start-----------------------------------> " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss:fff"));
                    writer.WriteLine("User Message :- " + (!string.IsNullOrEmpty(pMessager) ? pMessager : string.Empty));
                    writer.WriteLine("Exception Message :- " + ex.Message);
                    if (stackFrame != null)
                    {
                        writer.WriteLine("--------------");
                        writer.WriteLine("FileName: {0}, MethodName: {1} & LineNumber: {2} ", stackFrame.GetFileName(), stackFrame.GetMethod().Name, stackFrame.GetFileLineNumber());
                    }
                    if (ex.StackTrace != null)
                    {
                        writer.WriteLine("Stack Trace :- " + ex.StackTrace);
                    }
                    writer.WriteLine("----------------------------------------End-----------------------------------");

                    writer.Close();
                    fs.Close();

                }
            }
        }


        #endregion
        #endregion

        #region Properties Section

        /// <summary>
        /// Backing field for CurrentTime, which only stores and returns the last assigned value,
        /// with no locking.
        /// </summary>
        static int currentTime;
        internal static int CurrentTime
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return currentTime; }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set { currentTime = value; }
        }

        /// <summary>
        /// To get a valid IPAddress
        /// </summary>
        /// <param name="pAddress"></param>
        /// <returns></returns>

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        internal static IPAddress GetIPAddress(string pAddress)
        {
            IPAddress ipAddress = null;

            // A literal address is returned as is. Otherwise the string is resolved through DNS,
            // and the first returned address, IPv4 or IPv6 in whatever order DNS gives, is used.
            if (!IPAddress.TryParse(pAddress, out ipAddress))
            {
                IPAddress[] ipHostInfo = null;
                try
                {
                    // A failed lookup is logged rather than thrown, so the method returns null for
                    // unparsable, unresolvable or empty results.
                    ipHostInfo = Dns.GetHostAddresses(pAddress);
                }
                catch (Exception ex)
                {
                    WriteErrorLog(ex, "Failed :- Dns.GetHostAddresses for : " + pAddress);
                }

                if (ipHostInfo != null && ipHostInfo.Length > 0)
                    ipAddress = ipHostInfo[0];
            }
            return ipAddress;
        }


        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static decimal TruncateDecimal(decimal value, int precision)
        {
            // Truncates toward zero at the given number of decimals. For example, 12.3456 with
            // precision 2: step 100, 1234.56 truncated to 1234, result 12.34; -1.239 gives -1.23.
            // Math.Pow returns a double, and it is converted to decimal before the multiply.
            decimal step = (decimal)Math.Pow(10, precision);
            decimal tmp = Math.Truncate(step * value);
            return tmp / step;
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static double TruncateDouble(double num, int significantDigits)
        {
            // Same truncation in double arithmetic. For example, 2.678 with 1 digit gives 26.78,
            // which truncates to 26 and gives 2.6. Binary rounding can make a value like 0.29 land
            // just below its decimal form before truncation.
            double multiplier = Math.Pow(10, significantDigits);
            var result = Math.Truncate(num * multiplier) / multiplier;

            return result;
        }

        #endregion




        #region APILIBRARY ADDED
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static ScripMaster SpreadGetFirstExpiry(ScripMaster locScripItem)
        {
            // Looks up a spread's first leg by its SpScripCode1 on the spread's own exchange.
            // SpreadGetOtherExpiry does the same with SpScripCode2.
            return GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey((byte)locScripItem.ExchangeCode, (int)locScripItem.SpScripCode1));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static ScripMaster SpreadGetOtherExpiry(ScripMaster locScripItem)
        {
            return GetScripItemFromScripMasterByCode(CommonUtils.ScripMasterKey((byte)locScripItem.ExchangeCode, (int)locScripItem.SpScripCode2));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static string SpreadGetScripNameForDisplay(ScripMaster locScripItem, string strBuySell)
        {
            string strScrpName = "";

            ScripMaster locFirstExpScripDetails = SpreadGetFirstExpiry(locScripItem);
            ScripMaster locOtherExpScripDetails = SpreadGetOtherExpiry(locScripItem);

            // SELL is tested first, so a side string containing both words is treated as a sell. A
            // sell shows "BUY first leg" over "SELL other leg", a buy shows the reverse, and any
            // other side gives an empty string.
            if (strBuySell.ToUpper().Contains("SELL"))
            { strScrpName = "BUY " + locFirstExpScripDetails.ScripName + Environment.NewLine + "SELL " + locOtherExpScripDetails.ScripName; }
            else if (strBuySell.ToUpper().Contains("BUY"))
            { strScrpName = "SELL " + locFirstExpScripDetails.ScripName + Environment.NewLine + "BUY " + locOtherExpScripDetails.ScripName; }

            return strScrpName;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static String[] getClientNAmesForSubmitFromFile()
        {
            // Lists the CSV file names, without the folder path, in the user's SearchFilter
            // folder, creating the folder if needed. The result is empty rather than an error when
            // the folder is new.
            string strBasePath = TWSUserBasePath(true) + "\\SearchFilter\\";
            if (!Directory.Exists(strBasePath))
            {
                Directory.CreateDirectory(strBasePath);
            }

            // The folder prefix is removed with a string Replace on each full path, leaving names
            // such as "A.CSV". The "*.CSV" pattern is matched case-insensitively by Windows.
            return Directory.GetFiles(strBasePath, "*.CSV", SearchOption.TopDirectoryOnly).Select(x => x.Replace(strBasePath, "")).ToArray();
        }


        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool IsFileinUse(System.IO.FileInfo file)
        {
            FileStream stream = null;
            try
            {
                // Tries an exclusive read-write open. Any IOException counts as in use, while
                // other exceptions, such as UnauthorizedAccessException, propagate to the caller.
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                // The probe stream is closed again, so a successful check leaves the file
                // unlocked.
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;
        }



        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool checkFileExtention(string strExtention, string strFilePAth)
        {
            if (System.IO.File.Exists(strFilePAth))
            {
                // Compares upper-cased and trimmed, with a dot added to strExtention, so pass it
                // without its dot. For example, "csv" matches "a.CSV"; a file that does not exist
                // is always false.
                if (System.IO.Path.GetExtension(strFilePAth).ToUpper().Trim() == "." + strExtention.ToUpper().Trim())
                { return true; }
                else
                { return false; }
            }
            else
            {
                return false;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static TMessageHeader GetMessageHeaderForAPI(string UserId, ushort pMessageCode, object pStructure, byte pNumberOfDecimals = 0)
        {
            // Builds the header through APIUtils with the same arguments, then sets Source to 'I'
            // on it before returning.
            TMessageHeader header = APIUtils.GetMessageHeader(UserId, pMessageCode, pStructure, pNumberOfDecimals); header.Source = 'I';
            return header;
        }

        #endregion

    }
}
