using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Runtime.InteropServices;

namespace HelperUtility
{
    /// <summary>
    /// Class which contains infra extensions methods
    /// </summary>
    public static partial class IntellectExtensions
    {
        #region Constants

        /// <summary>
        /// Message bases are spaced 20 apart, so each exchange owns a block of 20 message numbers
        /// above its base.
        /// </summary>
        public const int NseCashMsgBaseNo = 888800;         //---- BC NSE Cash Message Base No
        public const int NseDerivMsgBaseNo = 888820;        //---- BC NSE Deriv Message Base No
        public const int BseCashMsgBaseNo = 888840;         //---- BC BSE Cash Message Base No
        public const int NseCurrDerivMsgBaseNo = 888860;    //---- BC NSE CDX Deriv Message Base No
        public const int NseCommodityMsgBaseNo = 888880;    //---- BC NSE Comm Deriv Message Base No
        public const int MCXCommodityMsgBaseNo = 888900;    //---- BC MCX Deriv Message Base No
        public const int NseSlbMsgBaseNo = 888920;          //---- BC NSE SLB Message Base No
        public const int McxSxCashMsgBaseNo = 888940;       //---- BC MCXSX Cash Message Base No
        public const int McxSxDerivMsgBaseNo = 888960;      //---- BC MCXSX Deriv Message Base No
        public const int McxSxCurrencyMsgBaseNo = 888980;   //---- BC MCXSX Currency Message Base No
        public const int BseDerivMsgBaseNo = 889000;         //---- BC BSE Deriv Message Base No
        public const int BseCurrencyMsgBaseNo = 889020;  //---- BC BSE Currency Message Base No
        #endregion

        #region GetSelectedRadioButtonTag
        //---
        internal static int GetSelectedRadioButtonTag(this GroupBox grb)
        {
            int RetVal;
            try
            {
                // Tag must convert to a byte (0 to 255). With no checked button, the null result
                // throws. With more than one checked button, SingleOrDefault throws. Both cases
                // return -1.
                RetVal = Convert.ToByte(grb.Controls.OfType<RadioButton>()
                                .SingleOrDefault(rad => rad.Checked)
                           .Tag);
            }
            catch
            {
                RetVal = -1;
            }

            return (RetVal);
        }
        //---
        internal static int GetSelectedRadioButtonTag(this Panel grb)
        {
            int RetVal;
            
            try
            {
                // Same rules as the GroupBox overload: a byte-range Tag, exactly one checked
                // button, and -1 otherwise.
                RetVal = Convert.ToByte(grb.Controls.OfType<RadioButton>()
                                .SingleOrDefault(rad => rad.Checked)
                           .Tag);
            }

            catch
            {
                RetVal = -1;
            }

            return (RetVal);
        }
        //---
        #endregion

        #region SetRadioButtonTag
        //---
        internal static bool SetRadioButtononTag(this GroupBox Groupbox, int Tag)
        {
            for (int TagVal = 0; TagVal < Groupbox.Controls.Count; TagVal += 1)
            {
                // The exact type is compared, so controls derived from RadioButton are skipped.
                if (Groupbox.Controls[TagVal].GetType() != typeof(RadioButton))
                {
                    continue;
                }

                // A null Tag converts to 0. A non-numeric Tag throws out of the method, because
                // there is no catch here.
                if (Convert.ToInt32(Groupbox.Controls[TagVal].Tag) != Tag)
                {
                    continue;
                }

                ((RadioButton)Groupbox.Controls[TagVal]).Checked = true;
                // The first matching button wins; checking it lets WinForms clear its siblings in
                // the same container.
                return true;
            }

            return false;
        }

        internal static bool SetRadioButtononTag(this Panel Groupbox, int Tag)
        {
            for (int TagVal = 0; TagVal < Groupbox.Controls.Count; TagVal += 1)
            {
                // Same rules as the GroupBox overload: exact RadioButton type only, and the first
                // matching Tag wins.
                if (Groupbox.Controls[TagVal].GetType() != typeof(RadioButton))
                {
                    continue;
                }

                if (Convert.ToInt32(Groupbox.Controls[TagVal].Tag) != Tag)
                {
                    continue;
                }

                ((RadioButton)Groupbox.Controls[TagVal]).Checked = true;
                return true;
            }

            return false;
        }

        //---
        #endregion

        #region GetSelectedRadioButtonTabIndex
        //---
        internal static int GetSelectedRadioButtonTabIndex(this GroupBox grb)
        {
            int RetVal;
            try
            {
                // On failure this returns 0, the same value as a checked button whose TabIndex is
                // 0. TabIndex above 255 also fails the byte conversion.
                RetVal = Convert.ToByte(grb.Controls.OfType<RadioButton>()
                                .SingleOrDefault(rad => rad.Checked).TabIndex);
            }
            catch
            {
                RetVal = 0;
            }
            return (RetVal);
        }
        //---
        #endregion

        #region GetExchPosOnCode
        //---
        /// <summary>
        /// Method GetExchPosOnCode
        /// Get Exchange Pos by given code
        /// </summary>
        /// <param name="Exch">Exchange char</param>
        /// <param name="Code">Code for Exchange</param>        
        /// <returns>Selected Exchange Position</returns>
        internal static int GetExchPosOnCode(this char Exch, int Code)
        {
            int Position;
            // For 'B' the instrument code decides between the cash and derivative positions. Any
            // character not listed, 'N' included, falls through to the NSE equity test on the
            // code.
            if (Exch == 'B')
            {
                if (IsBseEquity(Code))
                {
                    Position = 2;
                }
                else
                {
                    Position = 10;
                }

            }
            else if (Exch == 'X')
            {
                Position = 7;
            }
            else if (Exch == 'Y')
            {
                Position = 8;
            }
            else if (Exch == 'C')
            {
                Position = 3;
            }
            else if (Exch == 'D')
            {
                Position = 4;
            }
            else if (Exch == 'M')
            {
                Position = 5;
            }
            else if (Exch == 'S')
            {
                Position = 6;
            }
            else if (Exch == 'F')
            {
                Position = 9;
            }
            else if (Exch == 'E')
            {
                Position = 11;
            }
            else if (IsEquity(Code))
            {
                Position = 0;
            }
            else
            {
                Position = 1;
            }

            return Position;
        }

        /// <summary>
        /// To Sanitize a Char[]
        /// </summary>
        /// <param name="Chars">Char[] Needs to Sanitize</param>
        /// <returns>Sanitized string</returns>
        public static string SanitizeString(this char[] Chars)
        {
            string Input = new string(Chars);
            // The text is cut at the first NUL and then trimmed: "ABC  \0\0x" gives "ABC".
            string[] Output = Input.Split('\0');
            return (Output[0].Trim());
        }

        /// <summary>
        /// Get Value from Description
        /// </summary>
        /// <param name="Exchange">Char Value for Exchange</param>
        /// <param name="code">Int Value of the instrument</param>
        /// <returns></returns>
        internal static TNewExchangesMO GetValuefromDesc(this char Exchange, int code)
        {
            // The branch order matches GetExchPosOnCode, so an exchange/code pair gives the same
            // answer in both methods.
            if (Exchange == 'B')
                {
                if (IsBseEquity(code))
                {
                    return TNewExchangesMO.BSE;
                }
                else
                {
                    return TNewExchangesMO.BSEFO;
                }

            }
            else if (Exchange == 'X')
            {
                return TNewExchangesMO.NSECO;
            }
            else if (Exchange == 'Y')
            {
                return TNewExchangesMO.BSECO;
            }
            else if (Exchange == 'C')
            {
                return TNewExchangesMO.NSECD;
            }
            else if (Exchange == 'D')
            {
                return TNewExchangesMO.NCDEX;
            }
            else if (Exchange == 'M')
            {
                return TNewExchangesMO.MCX;
            }
            else if (Exchange == 'F')
            {
                return TNewExchangesMO.MCXSXCD;
            }
            else if (Exchange == 'E')
            {
                return TNewExchangesMO.BSECD;
            }
            else if (Exchange == 'S')
            {
                return TNewExchangesMO.NSESLB;
            }
            else if (IsEquity(code))
            {
                return TNewExchangesMO.NSE;
            }
            else
            {
                return TNewExchangesMO.NSEFO;
            }

        }

        #endregion

        #region GetExchPosByExchName
        //---
        internal static int GetExchPosByExchName(string Exch)
        {
            int Position;
            // Names must match exactly, including case and spacing. Unknown names share position
            // 0.
            if (Exch == "BSE-CO")
            {
                Position = 1;
            }
            else if (Exch == "BSE-DR")
            {
                Position = 2;
            }
            else if (Exch == "NSE-CD")
            {
                Position = 3;
            }
            else if (Exch == "NCDEX AGR")
            {
                Position = 4;
            }
            else if (Exch == "MCX-DR")
            {
                Position = 5;
            }
            else if (Exch == "MCX-SX CD")
            {
                Position = 6;
            }
            else if (Exch == "NSE-CO")
            {
                Position = 7;
            }
            else if (Exch == "NSE-DR")
            {
                Position = 8;
            }
            else if (Exch == "BSE-CD")
            {
                Position = 9;
            }
            else if (Exch == "MCXBSE-DR")
            {
                Position = 10;
            }
            else if (Exch == "MCX-SX CA")
            {
                Position = 11;
            }
            else
            {
                Position = 0;
            }

            return Position;
        }
        //---
        #endregion

        #region GetStrategyPosOnType
        //---
        internal static int GetStrategyPosOnType(this byte StratType)
        {
            // Positions 0 to 4 follow codes 63 to 67 in order. Any other code, including 0 for
            // OutRight, gives -1.
            switch (StratType)
            {
                case 63:
                    {
                        return (0);//---> Pair
                    }

                case 64:
                    {
                        return (1);//---> Spread
                    }

                case 65:
                    {
                        return (2);//---> Intra Month
                    }

                case 66:
                    {
                        return (3);//---> InterMonth
                    }

                case 67:
                    {
                        return (4);//---> Special
                    }

                default:
                    return (-1);
            }
        }
        //---

        #endregion

        #region GetStrategyName
        //---
        internal static string GetStrategyName(this byte Type)
        {
            string Name = "";
            // 0 means OutRight. A non-zero type outside 63 to 67 returns an empty string.
            if (Type != 0)
            {
                switch (Type)
                {
                    case 63:
                        {
                            Name = "Pair";
                            break;
                        }

                    case 64:
                        {
                            Name = "Spread";
                            break;
                        }

                    case 65:
                        {
                            Name = "Intra Month";
                            break;
                        }

                    case 66:
                        {
                            Name = "InterMonth";
                            break;
                        }

                    case 67:
                        {
                            Name = "Special";
                            break;
                        }
                }
            }
            else
            {
                Name = "OutRight";
            }

            return Name;
        }
        //---
        #endregion

        #region GetStrategyFName
        //---
        internal static string GetStrategyFName(this byte Type)
        {
            string Name = "";
            // These names differ from GetStrategyName ("SPREAD", "Inter_Month"). Type 0 and
            // unknown types give an empty string.
            switch (Type)
            {
                case 63:
                    {
                        Name = "Pair";
                        break;
                    }

                case 64:
                    {
                        Name = "SPREAD";
                        break;
                    }

                case 65:
                    {
                        Name = "Intra Month";
                        break;
                    }

                case 66:
                    {
                        Name = "Inter_Month";
                        break;
                    }

                case 67:
                    {
                        Name = "Special";
                        break;
                    }
            }

            return Name;
        }
        //---
        #endregion

        #region GetStrategyCode
        //---
        internal static byte GetStrategyCode(this string Name)
        {
            byte Code = 0;
            // The switch is on the upper-cased name, so only the all-capital labels can match. For
            // example, "Special" becomes "SPECIAL", which yields 67. An unknown
            // name also yields 0, the same code as OutRight.
            string CompareName = Name.ToUpper();
            switch (CompareName)
            {
                case "PAIR":
                case "Pair":
                    {
                        Code = 63;
                        break;
                    }

                case "SPREAD":
                case "Spread":
                    {
                        Code = 64;
                        break;
                    }

                case "INTRA MONTH":
                case "Intra Month":
                    {
                        Code = 65;
                        break;
                    }

                case "INTER MONTH":
                case "INTER_MONTH":
                case "INTERMONTH":
                case "Inter_Month":
                case "IDX PAIR":
                case "IDX Pair":
                case "InterMonth":
                    {
                        Code = 66;
                        break;
                    }

                case "SPECIAL":
                case "Special":
                case "ETF PAIR":
                case "ETF Pair":
                    {
                        Code = 67;
                        break;
                    }

                case "OutRight":
                    {
                        Code = 0;
                        break;
                    }
            }

            return Code;
        }
        //---
        #endregion

        #region GetStrategyShortName
        //---
        internal static char GetStrategyShortName(this byte Type)
        {
            char Name = ' ';
            // Only 63 to 66 have letters; 67, 0 and any other type give a space.
            switch (Type)
            {
                case 63:
                    {
                        Name = 'P';
                        break;
                    }

                case 64:
                    {
                        Name = 'S';
                        break;
                    }

                case 65:
                    {
                        Name = 'I';
                        break;
                    }

                case 66:
                    {
                        Name = 'M';
                        break;
                    }
            }

            return Name;


        }
        //---

        #endregion

        #region GetDescription
        //---
        /// <summary>
        /// To Get Single Char Description for the Exchange
        /// </summary>
        /// <param name="value">TNewExchangesMO Exchange Value</param>
        /// <returns>Single Char Exchange Code</returns>
        internal static char GetDescription(this TNewExchangesMO value)
        {
            // BSE and BSEFO both map to 'B', and NSE and NSEFO both map to 'N'. Getting the enum
            // back from the char therefore needs the instrument code as well.
            if (value == TNewExchangesMO.BSE)
            {
                return 'B';

            }
            else if (value == TNewExchangesMO.BSECD)
            {
                return 'E';
            }
            else if (value == TNewExchangesMO.BSEFO)
            {
                return 'B';
            }
            else if (value == TNewExchangesMO.MCX)
            {
                return 'M';
            }
            else if (value == TNewExchangesMO.MCXSXCD)
            {
                return 'F';
            }
            else if (value == TNewExchangesMO.NSECO)
            {
                return 'X';
            }
            else if (value == TNewExchangesMO.BSECO)
            {
                return 'Y';
            }
            else if (value == TNewExchangesMO.NCDEX)
            {
                return 'D';
            }
            else if (value == TNewExchangesMO.NSE)
            {
                return 'N';
            }
            else if (value == TNewExchangesMO.NSECD)
            {
                return 'C';
            }
            else if (value == TNewExchangesMO.NSEFO)
            {
                return 'N';
            }
            else if (value == TNewExchangesMO.NSESLB)
            {
                return 'S';
            }
            else
                return ' ';

        }
        //---

        #endregion

        #region GetValuefromDesc
        //---
        /// <summary>
        /// To Get Single Char Exchange Description
        /// </summary>
        /// <param name="Exchange">Character Exchange Value</param>
        /// <returns>TNewExchangesMO Value</returns>
        internal static TNewExchangesMO GetValuefromDesc(this byte Exchange)
        {
            // 'B' and 'N' are tested before their FO branches, so this overload only ever returns
            // BSE for 'B' and NSE for 'N'; BSEFO and NSEFO are never returned. The char-and-code
            // overload above splits them by code.
            if (Exchange == 'B')
            {
                return TNewExchangesMO.BSE;
            }
            else if (Exchange == 'E')
            {
                return TNewExchangesMO.BSECD;
            }
            else if (Exchange == 'B')
            {
                return TNewExchangesMO.BSEFO;
            }
            else if (Exchange == 'M')
            {
                return TNewExchangesMO.MCX;
            }
            else if (Exchange == 'F')
            {
                return TNewExchangesMO.MCXSXCD;
            }
            else if (Exchange == 'X')
            {
                return TNewExchangesMO.NSECO;
            }
            else if (Exchange == 'Y')
            {
                return TNewExchangesMO.BSECO;
            }
            else if (Exchange == 'D')
            {
                return TNewExchangesMO.NCDEX;
            }
            else if (Exchange == 'N')
            {
                return TNewExchangesMO.NSE;
            }
            else if (Exchange == 'C')
            {
                return TNewExchangesMO.NSECD;
            }
            else if (Exchange == 'N')
            {
                return TNewExchangesMO.NSEFO;
            }
            else if (Exchange == 'S')
            {
                return TNewExchangesMO.NSESLB;
            }
            else
                return TNewExchangesMO.None;

        }

        #endregion

        #region GetBaseValueByExchange
        //---
        /// <summary>
        /// To Get BC Base Value based on Exchange
        /// </summary>
        /// <param name="Exchange">Exchange Code</param>
        /// <returns>Base Value Returned</returns>
        internal static int GetBaseValueByExchange(this int Exchange)
        {
            // Each value is a message base + 2: 0 gives NSE cash (888800 + 2), 1 gives BSE cash
            // (888840 + 2), and 2 gives NSE derivative (888820 + 2). Any other exchange gives 0.
            if (Exchange == 0)
            {
                return 888802;
            }
            else if (Exchange == 1)
            {
                return 888842;
            }
            else if (Exchange == 2)
            {
                return 888822;
            }
            else
                return 0;

        }
        //---

        #endregion

        #region IsEquity
        //---
        /// <summary>
        /// To Know wether the Code is Equity or not 
        /// </summary>
        /// <param name="ExchCode">Exchange Code</param>
        /// <returns>Returns True for Equity and False for Non Equity</returns>
        internal static bool IsEquity(int ExchCode)
        {
            // Equity means 1 to 34998, or 888801 to 888820 (NSE cash base + 1 up to the NSE
            // derivative base). For example, 22 gives true; 35000 and 0 give false.
            if (ExchCode > 0 && ExchCode < 34999)
            {
                return (true);
            }
            else if (ExchCode >= IntellectExtensions.NseCashMsgBaseNo + 1 && ExchCode <= IntellectExtensions.NseDerivMsgBaseNo)
            {
                return (true);
            }
            else
            {
                return false;
            }

        }

        #endregion

        #region IsBseEquity
        //---
        /// <summary>
        /// To Know wether the Code is BSE Equity or not 
        /// </summary>
        /// <param name="Code">Exchange Code</param>
        /// <returns>Returns True for BSE Equity and False for Non Equity</returns>
        internal static bool IsBseEquity(int Code)
        {
            // Codes 888841 to 888860 (BSE cash base + 1 up to the NSE currency base) are BSE
            // equity. Any other code from 820000 to 889999 is not. Every code outside that band
            // counts as equity, including 0 and negatives. For example, 888850 gives true, 888830
            // gives false and 500325 gives true.
            if (Code >= IntellectExtensions.BseCashMsgBaseNo + 1 && Code <= IntellectExtensions.NseCurrDerivMsgBaseNo)
            {
                return true;
            }
            else if (Code >= 820000 && Code <= 889999)
            {
                return false;
            }
            else
            {
                return true;
            }

        }
        //---
        #endregion

        #region ToByteArray
        /// <summary>
        /// Converting Any Structure to Byte[]
        /// </summary>
        /// <param name="anything">Structure Needs to be copy to byte[]</param>
        /// <returns>byte[] Result</returns>
        internal static byte[] ToByteArray(this object anything)
        {
            int size = Marshal.SizeOf(anything);
            IntPtr buffer = Marshal.AllocHGlobal(size);
            // fDeleteOld is false because the buffer is freshly allocated and holds no earlier
            // structure. anything must be a marshalable struct or formatted class, or SizeOf
            // throws.
            Marshal.StructureToPtr(anything, buffer, false);
            byte[] dataCopy = new byte[size];
            Marshal.Copy(buffer, dataCopy, 0, size);
            Marshal.FreeHGlobal(buffer);
            return dataCopy;
        }

        /// <summary>
        /// Converting byte[] to a Structure: the reverse of ToByteArray. Bytes missing at the end
        /// read as zero; bytes beyond the structure's size are ignored.
        /// </summary>
        /// <param name="data">Bytes laid out as T</param>
        /// <returns>T Result</returns>
        internal static T ToStructure<T>(this byte[] data)
        {
            int size = Marshal.SizeOf(typeof(T));
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(new byte[size], 0, buffer, size);
                Marshal.Copy(data, 0, buffer, Math.Min(size, data.Length));
                return (T)Marshal.PtrToStructure(buffer, typeof(T));
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        #endregion

        #region MakeIntradayFileName
        //---
        /// <summary>
        /// Method MakeIntradayFileName
        /// </summary>
        /// <param name="Exch">Exchange Enum</param>
        /// <param name="ScCode">Exchange Instrument Code</param>
        /// <returns>FileName of Intraday Exc files</returns>
        internal static string MakeIntradayFileName(char Exch, int ScCode)
        {
            char Secondlvl = '0';
            char Firstlvl;

            string ScCodeStr = ScCode.ToString();
            string DirPath;
            int Len = ScCodeStr.Length;

            // Files are bucketed by the last two digits of the code. For example, 'B' with 500325
            // gives DataNewPath + "2\5\B500325\Bhav.xls". A one-digit code such as 7 uses '0' as
            // the second level: "0\7\".
            Firstlvl = ScCodeStr[Len - 1];
            if (Len > 1)
            {
                Secondlvl = ScCodeStr[Len - 2];
            }

            string FileName = BroadCastConverterObj.DataNewPath + Secondlvl.ToString() + @"\" + Firstlvl.ToString() + @"\" + Exch.ToString() + ScCodeStr + @"\Bhav.xls";
            DirPath = BroadCastConverterObj.DataNewPath + Secondlvl.ToString() + @"\" + Firstlvl.ToString() + @"\" + Exch.ToString() + ScCodeStr;

            if (!Directory.Exists(DirPath))
            {
                Directory.CreateDirectory(DirPath);
            }

            return (FileName);
        }
        //---

        #endregion

        #region MakeEODFileName
        //---
        /// <summary>
        /// Method MakeEODFileName
        /// </summary>
        /// <param name="Exch">Exchange Enum</param>
        /// <param name="ScCode">Exchange Instrument Code</param>
        /// <returns>FileName of EOD files</returns>
        internal static string MakeEODFileName(this char Exch, int ScCode)
        {
            char Secondlvl = '0';
            char Firstlvl;

            string ScCodeStr = ScCode.ToString();
            string DirPath;
            int Len = ScCodeStr.Length;

            // Same bucketing as MakeIntradayFileName, so intraday and EOD files for a code share a
            // folder; only the file name differs.
            Firstlvl = ScCodeStr[Len - 1];
            if (Len > 1)
            {
                Secondlvl = ScCodeStr[Len - 2];
            }

            string FileName = BroadCastConverterObj.DataNewPath + Secondlvl.ToString() + @"\" + Firstlvl.ToString() + @"\" + Exch.ToString() + ScCodeStr + @"\eBhav.xls";
            DirPath = BroadCastConverterObj.DataNewPath + Secondlvl.ToString() + @"\" + Firstlvl.ToString() + @"\" + Exch.ToString() + ScCodeStr;

            if (!Directory.Exists(DirPath))
            {
                Directory.CreateDirectory(DirPath);
            }

            return (FileName);
        }
        //---
        #endregion

        #region AutoComplete
        //---
        /// <summary>
        /// Method AutoComplete
        /// For Making ComboBox data complete automatically by a pattern
        /// </summary>
        /// <param name="cb">Control Name</param>
        /// <param name="e">Triggering Key Press Event</param>
        public static void AutoComplete(ComboBox cb, KeyPressEventArgs e)
        {
            try
            {
                string str = string.Empty;
                if (e.KeyChar == (char)(Keys.Back))
                {
                    if (cb.SelectionStart <= 1)
                    {
                        // Backspacing at the first character clears the box instead of searching
                        // for an empty prefix.
                        cb.Text = "";
                        return;
                    }
                    else if (cb.SelectionLength == 0)
                    {
                        // With no selection, backspace drops the last character. With a selection,
                        // the text is cut one character before the selection start.
                        str = cb.Text.Substring(0, cb.Text.Length - 1);
                    }
                    else
                    {
                        str = cb.Text.Substring(0, cb.SelectionStart - 1);
                    }
                }
                else
                {
                    if (cb.SelectionLength == 0)
                    {
                        str = cb.Text + e.KeyChar;
                    }
                    else
                    {
                        str = cb.Text.Substring(0, cb.SelectionStart) + e.KeyChar;
                    }
                }

                int n = -1;
                n = cb.FindString(str);

                if (n != -1)
                {
                    // Handled is set so the keystroke is not inserted again. The matched item is
                    // selected, and the part the user has not typed is highlighted. For example,
                    // "RE" in "RELIANCE" leaves "LIANCE" selected.
                    cb.SelectedText = "";
                    cb.SelectedIndex = n;
                    cb.SelectionStart = str.Length;
                    cb.SelectionLength = cb.Text.Length;
                    e.Handled = true;
                }


            }

            catch (Exception ex)
            {
                ex.Log();
            }
        }
        //---
        #endregion

        #region Exceptions
        //---
        private static WriteLogger logWriter = new WriteLogger();
        //---
        /// <summary>
        /// Generic Method for Logging Exceptions to Logfiles
        /// </summary>
        /// <param name="ex">Exception thrown under Try-Catch-Finally</param>
        public static void Log(this Exception ex)
        {
            logWriter.Logger.WriteLog(ex.Message + System.Environment.NewLine +
            ex.StackTrace + System.Environment.NewLine, CoreFrameworkLibrary.Interfaces.LogType.General);
        }
        //---
        /// <summary>
        /// Generic Method for Logging Message Strings to Logfiles
        /// </summary>
        /// <param name="pStrMessage">Log Message String</param>
        public static void Log(this string pStrMessage)
        {
            logWriter.Logger.WriteLog(pStrMessage, CoreFrameworkLibrary.Interfaces.LogType.General);
        }
        //---
        #endregion

        #region SaveGridtoFile
        //---
        public static void SaveGridToFile(this DataGridView dgv, string filename)
        {
            // open file for writing
            System.IO.StreamWriter st = new System.IO.StreamWriter(filename);
            string stline = "";
            // write the column headers
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                stline = stline + dgv.Columns[i].HeaderText + ",";
            }
            // write Header line  to file
            st.WriteLine(stline);

            // write rows

            for (int j = 0; j < dgv.Rows.Count; j++)
            {
                stline = "";
                // build up the line one column at a time
                for (int jj = 0; jj < dgv.Columns.Count; jj++)
                {
                    // A null cell throws inside the try and is written as an empty field, so
                    // later values on that row keep their columns. Every line, the
                    // header included, ends with a comma.
                    try

                    { stline = stline + dgv[jj, j].Value.ToString().Trim() + ","; }
                    catch { stline = stline + ","; }
                }
                // write line to file
                st.WriteLine(stline);
            }
            // close file
            st.Close();
        }
        //---
        #endregion

        #region LoadFromFileUsingStream
        //---
        /// <summary>
        /// LoadFromFileUsingStream
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="Fname"></param>
        /// <returns></returns>
        internal static DataTable LoadFromFileUsingStream(this DataTable dt, string Fname)
        {
            //---> Instantiate the DataTable.
            dt = new DataTable();

            //---> Bool To Check FirstLine
            bool IsFirstLine = true;

            //---
            using (var fs = File.Open(Fname, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // FileShare.ReadWrite lets the file be read while another process still has it
                // open for writing.
                using (BufferedStream bs = new BufferedStream(fs))
                {
                    using (var sr = new StreamReader(bs))
                    {

                        //--> Read the Lines
                        string read = string.Empty;
                        while ((read = sr.ReadLine()) != null)
                        {

                            if (IsFirstLine)
                            {
                                IsFirstLine = false;
                                //---> Read the first line and treat it as Header.
                                string[] HeaderFields = read.Split(',');
                                for (int i = 0; i < HeaderFields.Length; i++)
                                {

                                    string ColumnName = HeaderFields[i].Trim();
                                    // A duplicate header gets one "_" appended. A third copy of
                                    // the same name collides again, and Columns.Add throws
                                    // DuplicateNameException.
                                    if (dt.Columns.Contains(ColumnName))
                                    {
                                        ColumnName = ColumnName + "_";
                                    }

                                    //---> Add the Header row for DataTable.
                                    dt.Columns.Add(ColumnName);

                                }
                            }
                            else
                            {
                                //---> Read the Data
                                string[] DataFields = read.Split(',');
                                //---> To Prevent Access Violation Issue
                                if (DataFields.Length >= dt.Columns.Count)
                                {
                                    object[] temp = new object[dt.Columns.Count];
                                    for (int i = 0; i < dt.Columns.Count; i++)
                                    {
                                        temp[i] = DataFields[i];
                                    }

                                    dt.Rows.Add(temp);

                                }
                            }
                        }

                    }

                }

            }

            return (dt);
        }

        //---
        #endregion

        #region LoadFromFile
        /// <summary>
        /// To Load CSV File in to DataTable
        /// with first line contains the columnnames
        /// and data in proper order
        /// </summary>
        /// <param name="dt">DataTable Object to Load</param>
        /// <param name="Fname">Full Path File Name</param>
        /// <returns>Loaded DataTable</returns>
        internal static DataTable LoadFromFile(this DataTable dt, string Fname)
        {
            // The table passed in is replaced; callers must use the return value.
            dt = new DataTable();
            //--> Reading All Lines
            string[] lines = File.ReadAllLines(Fname);
            //--> Null Content
            if (lines == null)
            {
                return (dt);
            }

            //--> Empty File
            if (lines.Length == 0)
            {
                return dt;
            }

            //--> Read the first line and treat it as Header.
            string[] Hdrs = lines[0].Split(',');
            //--> Add the Header row for DataTable.
            for (int i = 0; i < Hdrs.Length; i++)
            {

                string ColumnName = Hdrs[i].Trim();
                if (dt.Columns.Contains(ColumnName))
                {
                    ColumnName = ColumnName + "_";
                }

                //---> Add the Header row for DataTable.
                dt.Columns.Add(ColumnName);
            }

            //From second line until end we read data
            for (int i = 1; i < lines.Length; i++)
            {
                //--> Read each line and we split data by comma ','
                string[] Objs = lines[i].Split(',');
                //---> To Prevent Access Violation Issue
                if (Objs.Length >= dt.Columns.Count)
                {
                    object[] temp = new object[dt.Columns.Count];
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        temp[j] = Objs[j];
                    }

                    //---> add new Record in DataTable
                    dt.Rows.Add(temp);

                }
            }

            return (dt);
        }

        #endregion

        #region IsValidExchange
        //--->
        /// <summary>
        /// To Know whether the Exchange is Valid or not 
        /// </summary>
        /// <param name="pExchange">Exchange Value</param>
        /// <returns>True or False</returns>
        internal static bool IsValidExchange(this byte pExchange)
        {
            // Bit test against the exchange rule mask: pExchange 3 gives mask 8, and the result is
            // true only when bit 3 is already set in BCExchangeRule. C# takes an int shift count
            // modulo 32, so 35 tests the same bit as 3.
            return ((BroadCastConverterObj.BCExchangeRule | (1 << pExchange)) ==
               BroadCastConverterObj.BCExchangeRule);

        }
        //--->
        #endregion

        #region ToMOExchange
        internal static TNewExchangesMO ToMOExchange(this TNewExchangesIntellect ExchEnum)
        {
            string exchString = ExchEnum.ToString();
            TNewExchangesMO exchVal;
            // The conversion matches by member name only. When no member of the target enum has
            // that name, TryParse leaves the default (zero) value, and that is returned.
            Enum.TryParse(exchString, out exchVal);
            return exchVal;
        }

        #endregion

        #region ToInteliiExchange
        internal static TNewExchangesIntellect ToIntellectExchange(this TNewExchangesMO ExchEnum)
        {
            string exchString = ExchEnum.ToString();
            TNewExchangesIntellect exchVal;
            // Same name-only mapping in the other direction; an unmatched name yields the zero
            // value of TNewExchangesIntellect.
            Enum.TryParse(exchString, out exchVal);
            return exchVal;
        }

        #endregion

        #region Extentions For TabPages
        //--->
        /// <summary>
        /// To Check Selected TabPage is Visible or Hidded
        /// </summary>
        /// <param name="tabPage">TabPage </param>
        /// <returns></returns>
        public static bool IsVisible(this TabPage tabPage)
        {
            if (tabPage.Parent == null)
            {
                return false;
            }

            // A page removed by HidePage has a null Parent, so it reports not visible.
            if (tabPage.Parent.Contains(tabPage))
            {
                return true;
            }

            return false;
        }

        //--->
        public static void HidePage(this TabPage tabPage)
        {
            // A null Parent is skipped, but a parent that is not a TabControl throws
            // InvalidCastException at this cast.
            TabControl tabControl = (TabControl)tabPage.Parent;
            if (tabControl != null)
            {
                tabControl.TabPages.Remove(tabPage);
            }

        }

        //--->
        public static void ShowPageInTabControl(this TabPage tabPage, TabControl parent)
        {
            parent.TabPages.Add(tabPage);
        }

        #endregion

        #region ToDateTime
        //--->
        private static DateTime BaseDate = new DateTime(1980, 1, 1);

        //--->
        /// <summary>
        /// Method ToDateTime
        /// To Convert Elapsed Time in Seconds from 1980 Since into Standard
        /// DateTime
        /// </summary>
        /// <param name="Dtm">Elapsed Time in Seconds from 1980 Since</param>
        /// <returns>Converted Date Time Structure</returns>
        internal static DateTime ToDateTime(this int Dtm)
        {
            // Dtm counts seconds from BaseDate: 86400 gives one day after BaseDate, and negative
            // values go before it.
            return (BaseDate.AddSeconds(Dtm));
        }
        internal static DateTime ToDateTime(this long Dtm)
        {
            return (BaseDate.AddSeconds(Dtm));
        }

        /// <summary>
        /// The date of a bar of the given period: daily and longer bars ('D', 'W', 'Q', 'M', 'H',
        /// 'Y') carry day numbers (OLE dates, as the EOD server sends them and the chart reads
        /// them), shorter ones seconds from 1980.
        /// </summary>
        internal static DateTime ToBarDate(this int Dtm, char Period)
        {
            return "DWQMHY".IndexOf(Period) >= 0 ? DateTime.FromOADate(Dtm) : Dtm.ToDateTime();
        }

        /// <summary>
        /// A trade's time (seconds from 1980) in the form of a bar of the given period, which
        /// ToBarDate reads back: the day number of its day for daily and longer bars.
        /// </summary>
        internal static int ToBarTime(this int Seconds, char Period)
        {
            return "DWQMHY".IndexOf(Period) >= 0 ? (int)Seconds.ToDateTime().Date.ToOADate() : Seconds;
        }

        /// <summary>
        /// Whole seconds from the base date, the form expiry dates are kept in.
        /// </summary>
        internal static long ToInt64(this DateTime Dtm)
        {
            return (long)Dtm.ToTotalSeconds();
        }

        //--->
        internal static double ToTotalSeconds(this DateTime Dtm)
        {
            // This is the inverse of ToDateTime, but it returns a double, and fractional seconds
            // are kept.
            TimeSpan TSpan = Dtm - BaseDate;

            return TSpan.TotalSeconds;
        }
        //--->
        #endregion

        #region Conversions
        //--->
        /// <summary>
        /// To Convert Input String To Integer.
        /// When Default is Given It'll not throw exception
        /// </summary>
        /// <param name="input">Input String to Convert</param>
        /// <param name="def">Default Integer Value</param>
        /// <returns>Integer Value of Success Else Default Value</returns>
        public static int ConvertToInt32Def(string input, int def)
        {
            int number;
            if (!Int32.TryParse(input, out number))
            {
                return def;
            }

            return (number);
        }
        //--->
        /// <summary>
        /// To Convert Input String To Bool.
        /// When Default is Given It'll not throw exception
        /// </summary>
        /// <param name="input">Input String to Convert</param>
        /// <param name="def">Default Bool Value</param>
        /// <returns>True Value of Success Else Default Value</returns>
        public static bool ConvertToBoolDef(string input, bool defaultValue)
        {
            bool number;
            if (!bool.TryParse(input, out number))
            {
                return defaultValue;
            }

            return (number);
        }
        //--->
        #endregion

        #region IsValidRecType
        //--->
        /// <summary>
        /// Method For Knowing wether the RecType is
        /// RT_TICKER,RT_MINUTE_PRC_VOL,RT_MINUTE_PER_CHANGE,RT_MINUTE_PER_VOLUME
        /// RT_TIME_SALE,RT_PREV_DAY_INFO,RT_MINUTE_NET_CHANGE,RT_COMB_OPEN_INT_VOL
        /// RT_SHOW_STATUS,RT_MINUTE_NET_VOLUME,RT_YEAR_INFORMAT,RT_MINUTE_WAP
        /// RT_SCRIP_NAME,RT_WORD_54,RT_OPEN_INT_VOL,RT_OPEN_INTEREST_VOL,RT_AO_UPDATE
        /// 
        /// COMPLETE : RT_TICKER,RT_STATUS_SECURITY_MST,RT_INSTRUMENT_MASTER,
        /// RT_COMPANY_MASTER,Snap Updates
        /// </summary>
        /// <param name="RecType">Char Value</param>
        /// <returns>returns True or False</returns>
        public static bool IsValidRecType(this char RecType)
        {
            // Comparison is case-sensitive: 'i' and 'I' are separate accepted types, and 'a' is
            // rejected while 'A' is accepted.
            switch (RecType)
            {
                case '1': //'RT_TICKER':
                    return (true);
                case 'g': //'RT_SCRIP_NAME':
                    return (true);
                case 'i':
                case 'm':
                    return (true);
                case 'p': //'RT_OPEN_INTEREST_VOL':
                    return (true);
                case 'q':
                    return (true);
                case 'r': //'RT_AO_TICKER':
                    return (true);
                case 's':
                case 't':
                case 'u':
                case 'y':
                case 'z':
                    return (true);

                case 'I': //'RT_CHANGE_INFO':
                    return (true);
                case 'A': //'RT_MINUTE_PRC_VOL':
                    return (true);
                case 'B': //'RT_MINUTE_PER_CHANGE':
                    return (true);
                case 'C': //'RT_MINUTE_PER_VOLUME':
                    return (true);
                case 'D': //'RT_MINUTE_NET_CHANGE':
                    return (true);
                case 'E': //'RT_MINUTE_NET_VOLUME':
                    return (true);
                case 'F':
                case 'G':
                case 'H':
                case 'J':
                case 'K':
                case 'L':
                case 'P':
                case 'Q':
                case 'R':
                case 'S':
                case 'T':
                case 'U':
                case 'X':
                case 'Y':
                case 'Z':
                    return (true);
                case 'W': //'RT_MINUTE_WAP':=1
                    return (true);
                default:
                    return (false);
            }
        }
        //--->
        #endregion Message Types

        #region Byte Swap
        //--->
        /// <summary>
        /// Method For Byte Swapping a 32 Bit Integer
        /// </summary>
        /// <param name="IntegerIn">32 Bit Integer to be byte swapped</param>
        /// <returns>Byte Swapped 32 bit Integer</returns>
        public static int Swap(this Int32 IntegerIn)
        {
            byte[] NumBytes = new byte[4];
            byte[] Result = new byte[4];
            NumBytes = BitConverter.GetBytes(IntegerIn);

            // Reverses byte order to switch endianness: 0x01020304 becomes 0x04030201.
            Result[0] = NumBytes[3];
            Result[1] = NumBytes[2];
            Result[2] = NumBytes[1];
            Result[3] = NumBytes[0];

            return BitConverter.ToInt32(Result, 0);
        }
        //--->

        #endregion Byte Swap        

        #region QuickLZDeCompress
        //--->
        /// <summary>
        /// To Decompress a byte[] using QuickLZ Algorithm
        /// </summary>
        /// <param name="Data">Input Data that needs to be decompressed</param>
        /// <returns>Decompressed byte[]</returns>
        public static byte[] QuickLZDeCompress(this byte[] Data)
        {
            return (QuickLZ.decompress(Data));
        }
        //--->
        #endregion

        // ---> 
        #region RaiseEvent - Thread Safe
        //--->
        public static void RaiseEventOnUIThread(this Delegate theEvent, params object[] args)
        {

            // theEvent must not be null; GetInvocationList on null throws. Handlers whose target
            // is not ISynchronizeInvoke (static methods or plain objects) run synchronously on the
            // calling thread.
            foreach (var handler in theEvent.GetInvocationList())
            {
                System.ComponentModel.ISynchronizeInvoke syncer =
                                 handler.Target as System.ComponentModel.ISynchronizeInvoke;
                if (null == syncer)
                {
                    handler.DynamicInvoke(args);
                }
                else
                {
                    // A control target is posted with BeginInvoke only when called off its UI
                    // thread. When already on the UI thread, that handler is called directly.
                    if (syncer.InvokeRequired && handler != null)
                    {
                        // BeginInvoke returns without waiting, so the handler may run after this
                        // method returns; args must stay valid until then.
                        syncer.BeginInvoke(handler, args);
                    }
                    else
                    {
                        handler.DynamicInvoke(args);
                    }
                }

            }
        }
        //--->
        public static void RaiseEventOnUIThread2(this Delegate theEvent, params object[] args)
        {

            foreach (var handler in theEvent.GetInvocationList())
            {
                System.ComponentModel.ISynchronizeInvoke syncer =
                                 handler.Target as System.ComponentModel.ISynchronizeInvoke;
                // Unlike RaiseEventOnUIThread, handlers without an ISynchronizeInvoke target are
                // skipped. Control handlers always run: queued from other threads, or directly
                // when already on the UI thread.
                if (null != syncer)
                {

                    if (syncer.InvokeRequired)
                    {
                        // ---> invoke event in GUI context
                        syncer.BeginInvoke(handler, args);
                    }
                    else
                    {
                        // ---> run the code in the application context
                        handler.DynamicInvoke(args);
                    }
                }
            }

        }
        //--->
        #endregion

        //--->
        #region BinarySearch
        //--->
        public static int BinarySearch(this Int32[] DataSet, int SearchVal)
        {
            int outval = -1;
            int LowIndex = 0;
            // DataSet must be sorted ascending. The method returns the index of a matching
            // element, which may be any one of several duplicates, or -1. The range checks return
            // -1 early for values outside the first-to-last span and for an empty array.
            int HighIndex = DataSet.Length - 1;
            if (HighIndex < 0)
            {
                return outval;
            }
            if (SearchVal < DataSet[LowIndex])
            {
                return outval;
            }

            if (SearchVal > DataSet[HighIndex])
            {
                return outval;
            }

            while (LowIndex <= HighIndex)
            {
                // Array lengths keep Low + High within int range, so the midpoint sum cannot
                // overflow here.
                int tempmid = (LowIndex + HighIndex) / 2;

                if (DataSet[tempmid] == SearchVal)
                {
                    int retVal = outval = tempmid;
                    return retVal;
                }

                if (DataSet[tempmid] > SearchVal)
                {
                    HighIndex = tempmid - 1;
                }
                else
                {
                    LowIndex = tempmid + 1;
                }
            }

            return outval;
        }
        //--->
        #endregion

        // ---> 
        #region Performance
        //-->
        public static void DoubleBuffered(this DataGridView dgv, bool setting)
        {
            Type dgvType = dgv.GetType();
            // DoubleBuffered is protected on Control, so it is set through reflection with
            // NonPublic binding.
            System.Reflection.PropertyInfo pi = dgvType.GetProperty("DoubleBuffered",
          System.Reflection.BindingFlags.Instance |
          System.Reflection.BindingFlags.NonPublic);
            pi.SetValue(dgv, setting, null);
        }
        //--->
        #endregion

        #region SpyGlass Methods
        public static void SaveCsvFile(this DataGridView Dgv, string FileName)
        {
            try
            {
                StreamWriter writetext = new StreamWriter(FileName, false);
                // The header is built without a trailing comma: the first column is written alone
                // and the rest are prefixed with ",".
                string GetHeader = ""; //Getting Header have to add String because it will add last (,) that will cause following error
                int colCount1 = Dgv.ColumnCount;
                if (colCount1 > 0)

                    GetHeader = Dgv.Columns[0].HeaderText.ToString();
                for (int i1 = 1; i1 < colCount1; i1++)
                {
                    GetHeader = GetHeader + "," + Dgv.Columns[i1].HeaderText.ToString();
                }
                writetext.WriteLine(GetHeader);
                foreach (DataGridViewRow RowData in Dgv.Rows)
                {
                    // The grid's placeholder row for new entries is skipped so no blank record is
                    // written.
                    if (RowData.IsNewRow)
                        continue;
                    string GetRow = "";
                    // The first cell has no null check; a null there throws, and the exception is
                    // logged by the catch below.
                    GetRow = RowData.Cells[0].Value.ToString();
                    for (int j1 = 1; j1 < colCount1; j1++)
                    {
                        // An empty or null cell still writes its comma, so columns stay aligned.
                        if (RowData.Cells[j1].Value == null || RowData.Cells[j1].Value.ToString().ToString() == "")
                        {
                            GetRow = GetRow + ','; //If no Data means into cell only comma will added
                        }
                        else
                        {
                            GetRow = GetRow + ',' + RowData.Cells[j1].Value.ToString();
                        }
                    }
                    writetext.WriteLine(GetRow);
                }
                writetext.Flush();
                writetext.Close();
            }

            catch (Exception e)
            {
                e.Log();
            }
        }

        //---> 
        public static void SaveXLSFile(this DataGridView Dgv, string FileName)
        {
            try
            {
                string stOutput = "";
                // Export titles:
                string sHeaders = "";

                byte[] arrdataBuffer;
                for (int j = 0; j < Dgv.Columns.Count; j++)
                {
                    sHeaders = sHeaders.ToString() + Convert.ToString(Dgv.Columns[j].HeaderText) + "\t";
                }
                stOutput = stOutput + sHeaders + "\r\n";

                // Export data.
                for (int i = 0; i < Dgv.RowCount; i++)
                {
                    string stLine = "";
                    for (int j = 0; j < Dgv.Rows[i].Cells.Count; j++)
                    {
                        // Convert.ToString turns a null cell into an empty field. The output is
                        // tab-separated text, not a binary workbook.
                        stLine = stLine.ToString() + Convert.ToString(Dgv.Rows[i].Cells[j].Value) + "\t";
                    }
                    stOutput = stOutput + stLine + "\r\n";
                }

                // The text is written through code page 1254 rather than the default encoding.
                arrdataBuffer = (System.Text.Encoding.GetEncoding(1254)).GetBytes(stOutput);

                System.IO.FileStream oStream = new System.IO.FileStream(FileName, System.IO.FileMode.Create);
                System.IO.BinaryWriter oWriter = new System.IO.BinaryWriter(oStream);
                oWriter.Write(arrdataBuffer, 0, arrdataBuffer.Length);
                oWriter.Flush();
                oWriter.Close();
                oStream.Close();
            }

            catch (Exception ex)
            {
                ex.Log();
            }
        }
        #endregion

        #region Load, Save operations for DataTable in XML

        public static void LoadFromCSV(this DataTable DT, string fileName, bool firstLineIsHeader)
        {
            var file = new System.IO.FileInfo(fileName);
            string fileNm = file.Name;
            string filePth = file.DirectoryName;

            // The Jet text driver uses the folder as Data Source and the file name as the table
            // name. HDR decides whether the first line supplies column names.
            string[] args = {
                                "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=",filePth,
                                ";Extended Properties=\"Text;HDR=",(firstLineIsHeader ? "Yes" : "No"),"\""
                            };

            //  Create the connection object.
            OleDbConnection oledbConn = new OleDbConnection(string.Concat(args));
            try
            {
                //  Open connection.
                oledbConn.Open();

                // Create the command object and select all rows from the file.
                using (OleDbDataAdapter oledbAdapter = new OleDbDataAdapter("SELECT * FROM [" + fileNm.Replace("]", "") + "]", oledbConn))
                {
                    //  Use the caller's DataTable, creating one only when none was given.
                    if (DT == null) DT = new DataTable(fileNm);

                    //  Fill the DataTable.
                    oledbAdapter.Fill(DT);
                }
            }

            finally
            {
                //  Close connection.
                oledbConn.Close();
            }
        }

        #endregion

        #region Raising Exch Status Event
        //--->
        /// <summary>
        /// To Forward BC Emitted Exchange Status Change Event to UI
        /// </summary>
        public static void RaiseExchStatuschangeEvent()
        {
            // Handlers run synchronously on the calling thread; no marshalling to the UI happens
            // here.
            if (InvokeMethod == null)
            {
                return; // ---> Do Nothing
            }

            InvokeMethod();
        }

        //--->
        public static event ExchStatusChangeEvent InvokeMethod;
        //--->
        #endregion

        #region Save or Load Float Array To/From File
        //--->
        /// <summary>
        /// Method to Save Float Array To File
        /// </summary>
        /// <param name="input">Float Array to Save to File</param>
        /// <param name="Path">Full Path of the File</param>
        public static void SaveToFile(this float[] input, string Path)
        {
            var rows = 0;
            string filePath = Path;

            rows = input.GetLength(0);
            string delimiter = ",";
            // we'll use a stringBuilder to create the content written to the csv
            var stringBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < rows; i++)
            {
                // string.Join with a single value writes exactly one number per line, which is the
                // format LoadFromFile reads back.
                stringBuilder.AppendLine(string.Join(delimiter,
                                   input[i]));
            }

            // we can now write the stringBuilder's string content to the file
            File.WriteAllText(filePath, stringBuilder.ToString());
        }

        //--->
        /// <summary>
        /// Method to Load Float Array From File
        /// </summary>
        /// <param name="input">Float Array Passing Through</param>
        /// <param name="Path">Full Path of the File</param>
        /// <returns>Float Array of Loaded Data</returns>
        public static float[] LoadFromFile(this float[] input, string Path)
        {
            // The input array is not used; only the file content builds the result.
            using (var rows = new StreamReader(File.OpenRead(Path)))
            {
                var converted = new List<float>();
                while (!rows.EndOfStream)
                {
                    string line = rows.ReadLine();

                    // Each line is parsed with the current culture. A blank or non-numeric line
                    // throws, and nothing is returned.
                    converted.Add(Convert.ToSingle(line));
                }

                return converted.ToArray();
            }

        }
        //--->
        /// <summary>
        /// Method to Save int Array to File
        /// </summary>
        /// <param name="input">Int Array to Save to File</param>
        /// <param name="Path">Full Path of the File</param>
        public static void SaveToFile(this int[] input, string Path)
        {
            var rows = 0;
            string filePath = Path;
            rows = input.GetLength(0);
            string delimiter = ",";

            // we'll use a stringBuilder to create the content written to the csv
            var stringBuilder = new System.Text.StringBuilder();
            for (int i = 0; i < rows; i++)
            {
                // One integer per line, the same layout as the float overload.
                stringBuilder.AppendLine(string.Join(delimiter,
                                   input[i]));
            }

            // we can now write the stringBuilder's string content to the file
            File.WriteAllText(filePath, stringBuilder.ToString());
        }
        #endregion

        //--->
        #region Method to Save DataTable to CSV File
        /// <summary>
        /// To Save DataTable To CSV File
        /// </summary>
        /// <param name="dt">DataTable passing through to save</param>
        /// <param name="Path">File Name Full Path</param>
        public static void SaveDataTableToCSV(this DataTable dt, string Path)
        {
            var sb = new StringBuilder();

            var headers = dt.Columns.Cast<DataColumn>().Select(column => column.ColumnName);

            // Values are not quoted or escaped, so a comma inside a field splits it into two
            // columns when read back. DBNull is written as an empty field.
            sb.AppendLine(string.Join(",", headers));

            foreach (var row in dt.Rows)
            {
                var fields = ((DataRow)row).ItemArray.Select(field => field.ToString());
                sb.AppendLine(string.Join(",", fields));
            }

            File.WriteAllText(Path, sb.ToString());
        }

        #endregion

        #region Conversions
        internal static SH1Record ToGeneralStructure<T>(this T anything) where T : struct
        {
            // The struct's raw bytes are reinterpreted as an SH1Record; the layout of T decides
            // which fields line up.
            return ToStructure<SH1Record>(anything.ToByteArray());
        }

        #endregion

        #region ToRound Extentions

        public static Double ToRoundDouble(this double value, int decimals)
        {
            return Math.Round(value, decimals);
        }

        public static Double ToRoundFloat(this float value, int decimals)
        {
            return Math.Round(value, decimals);
        }
        #endregion

        //--->
        #region Time Conversions

        /// <summary>
        /// To Convert Exchange Time to Int in Seconds
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int ToExchTimeInSeconds(this DateTime value)
        {
            // Only the time of day counts; the date is ignored. For example, 09:15:30 gives 9*3600
            // + 15*60 + 30 = 33330.
            return value.Hour * 3600 + value.Minute * 60 + value.Second;
        }

        /// <summary>
        /// To Convert Exchange Time to Int in Seconds
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int ToExchTimeInSeconds(this TimeSpan value)
        {
            // The Days component is ignored, so 1.02:00:00 gives 7200, not 93600.
            return value.Hours * 3600 + value.Minutes * 60 + value.Seconds;
        }

        #endregion

        //--->
        #region Grid Fonts Appearance

        public static void ApplyFont(this DevExpress.XtraGrid.Views.Grid.GridView gv, System.Drawing.Font font)
        {
            if ((gv) != null)
            {
                // The old row font height is captured before the change so column widths can be
                // scaled by the ratio.
                int oldHeight = gv.Appearance.Row.FontHeight;
                if (!gv.OptionsView.RowAutoHeight) gv.OptionsView.RowAutoHeight = true;
                float oldSize;

                System.Drawing.Font newFont = font;
                if ((oldSize = newFont.Size) > 0)
                {
                    // BeginUpdate/EndUpdate batch the appearance changes into one repaint.
                    gv.BeginUpdate();

                    gv.Appearance.Row.Font = new System.Drawing.Font(newFont.FontFamily, oldSize, newFont.Style);
                    gv.Appearance.HeaderPanel.Font = new System.Drawing.Font(newFont.FontFamily, oldSize, newFont.Style);
                    gv.Appearance.GroupPanel.Font = new System.Drawing.Font(newFont.FontFamily, oldSize, newFont.Style);
                    gv.Appearance.OddRow.Font = new System.Drawing.Font(newFont.FontFamily, oldSize, newFont.Style);
                    gv.Appearance.EvenRow.Font = new System.Drawing.Font(newFont.FontFamily, oldSize, newFont.Style);
                    gv.Appearance.SelectedRow.Font = new System.Drawing.Font(newFont.FontFamily, oldSize, newFont.Style);
                    gv.Appearance.FocusedRow.Font = new System.Drawing.Font(newFont.FontFamily, oldSize, newFont.Style);
                    gv.Appearance.FocusedCell.Font = new System.Drawing.Font(newFont.FontFamily, oldSize, newFont.Style);
                    gv.Appearance.HideSelectionRow.Font = new System.Drawing.Font(newFont.FontFamily, oldSize, newFont.Style);
                    gv.GridControl.Font = new System.Drawing.Font(newFont.FontFamily, oldSize, newFont.Style);
                    gv.PaintAppearance.Row.Font = new System.Drawing.Font(newFont.FontFamily, oldSize, newFont.Style);

                    int newHeight = gv.Appearance.Row.FontHeight;
                    for (int i = 0; i < gv.VisibleColumns.Count; i++)
                    {
                        // Width is multiplied before dividing to keep precision in integer
                        // arithmetic. For example, width 100 with height 13 changing to 16 gives
                        // 1600 / 13 = 123.
                        gv.VisibleColumns[i].Width = newHeight * gv.VisibleColumns[i].Width / oldHeight;
                    }

                    gv.EndUpdate();
                }
            }
        }

        #endregion

        #region Stream and text helpers
        /// <summary>
        /// Reads the next record of type T from the stream, as many bytes as T marshals to.
        /// </summary>
        internal static T ReadStruct<T>(this FileStream stream)
        {
            byte[] buffer = new byte[Marshal.SizeOf(typeof(T))];
            stream.Read(buffer, 0, buffer.Length);
            return buffer.ToStructure<T>();
        }

        /// <summary>
        /// Appends the lines to the day's log file named LogName in the application's log folder.
        /// </summary>
        public static void Log(this string LogName, params string[] Lines)
        {
            string path = CoreFrameworkLibrary.FrameworkUtils.ApplicationLogPath + LogName + DateTime.Now.ToString("_yyyyMMdd") + ".txt";
            File.AppendAllLines(path, Lines);
        }
        #endregion
    }
}
