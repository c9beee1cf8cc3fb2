/*
 * Loads, defaults and reads back the tracker's per-user settings, and decides which client
 * selections a trade-guide signal applies to. LoadSettings reads an INI file into form controls,
 * panel Tag and visibility values, a shared grid font and several fields. ResetSettings is its
 * fallback. After any load that reaches the end, the filtering step runs. Signal records go
 * through IsSignalValid, then GetMatchingClientIndexes or the looser GetExecutableClientIndexes,
 * which return positions in clientSelections. The helpers show the pending popup message, build
 * the daily order-log folder and find a contract's expiry rank.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using WeifenLuo.WinFormsUI.Docking;


namespace HelperUtility
{
    public partial class TradeGuideSignalTracker : DockContent
    {
        /// <summary>
        /// Loads the user's layout and account settings from the file of uid (SettingsFile: the
        /// one SaveSettings writes). If that file is missing or fails to parse, it falls back once
        /// to "&lt;SettingPath&gt;&lt;LoggedinUser&gt;\tacfam.ini". A load that fails on "tacfam"
        /// itself ends in ResetSettings, so the recursion in the catch stops after one retry.
        /// </summary>
        private void LoadSettings(string uid)
        {
            try
            {
                // With no logged-in user, defaults are applied and the method returns at once.
                // That return also skips FilterHighConvictionStocks at the end.
                if (broadCastConverter.LoggedinUser == "")
                {
                    ResetSettings();
                    return;
                }
                // A missing file for "tacfam" resets to defaults. A missing file for any other uid
                // switches to "tacfam".
                if (!System.IO.File.Exists(SettingsFile(uid)))
                {
                    if (uid == "tacfam")
                    {
                        ResetSettings();
                        return;
                    }
                    else
                    {
                        uid = "tacfam";
                        if (!System.IO.File.Exists(SettingsFile(uid)))
                        {
                            // If the "tacfam" file is also missing, the method returns with the
                            // current state untouched and skips the filtering step.
                            return;
                        }
                    }
                }

                // At this point uid may have been switched to "tacfam", so the file opened can
                // differ from the one asked for.
                Ini.IniFile ini = new Ini.IniFile(SettingsFile(uid));

                // Initialize private variables shown in the Form
                bool loadPositions = false;
                // If the value does not parse, the checkbox keeps its current state.
                if (bool.TryParse(ini.IniReadValue(Constants.SETTINGS_LOGIN, Constants.SETTINGS_NODE_LOADPOSITIONS), out loadPositions))
                {
                    this.frmSetting.chkShowOpenPositions.Checked = loadPositions;
                }
                clientFilterText = Convert.ToString(ini.IniReadValue(Constants.SECTIONNAME_ACCESSKEY, Constants.SETTINGS_ACCESSKEY));
                // A blank or whitespace-only key falls back to the same fixed value that
                // ResetSettings assigns.
                if (clientFilterText.Trim() == string.Empty)
                {
                    clientFilterText = "D9OpW3C3Hv4yQ0qDhtYpNwQgH6nX0dT+xwLmZY3Dqo0=";
                }

                int iVal = 0;
                // The five Tag values hold slot positions. When a value does not parse, the
                // defaults are 0 to 4 in the order chartHost, bottomPanel, panelTwo, fourthPanel,
                // alertPanel. iVal is reused for each read, but every failed parse gets an
                // explicit default.
                if (int.TryParse(ini.IniReadValue(Constants.SECTIONNAME_GRIDLOC, Constants.SETTINGS_NODE_GRID_LBLCLIENTINFO_LOC), out iVal))
                {
                    this.chartHost.Tag = iVal;
                }
                else
                    this.chartHost.Tag = 0;

                if (int.TryParse(ini.IniReadValue(Constants.SECTIONNAME_GRIDLOC, Constants.SETTINGS_NODE_GRID_OPENPOSITION_LOC), out iVal))
                {
                    this.bottomPanel.Tag = iVal;
                }
                else
                    this.bottomPanel.Tag = 1;

                if (int.TryParse(ini.IniReadValue(Constants.SECTIONNAME_GRIDLOC, Constants.SETTINGS_NODE_GRID_GRIDFRSTPARAM_LOC), out iVal))
                {
                    this.panelTwo.Tag = iVal;
                }
                else
                    this.panelTwo.Tag = 2;

                if (int.TryParse(ini.IniReadValue(Constants.SECTIONNAME_GRIDLOC, Constants.SETTINGS_NODE_GRID_GRIDSCNDPARAM_LOC), out iVal))
                {
                    this.fourthPanel.Tag = iVal;
                }
                else
                    this.fourthPanel.Tag = 3;

                if (int.TryParse(ini.IniReadValue(Constants.SECTIONNAME_GRIDLOC, Constants.SETTINGS_NODE_GRID_FUTURESPRDS_LOC), out iVal))
                {
                    this.alertPanel.Tag = iVal;
                }
                else
                    this.alertPanel.Tag = 4;

                // The whole display block depends on this one key. If it is absent, ResetSettings
                // runs instead, the Tag values already read are kept, and reading goes on with the
                // sections below.
                if (ini.KeyExists(Constants.SECTIONNAME_GRIDLOC, Constants.SETTINGS_NODE_GRID_LBLCLIENTINFO_DISPLAY))
                {
                    bool displayIt;
                    if (bool.TryParse(ini.IniReadValue(Constants.SECTIONNAME_GRIDLOC, Constants.SETTINGS_NODE_GRID_LBLCLIENTINFO_DISPLAY), out displayIt))
                    {
                        if (!displayIt)
                        {
                            // A hidden panel also gets height 0.
                            this.chartHost.Visible = false;
                            this.chartHost.Height = 0;
                        }
                        else
                        {
                            // offsetY goes up by one for each panel marked as shown. It is not
                            // cleared here, so it counts on from whatever it already held
                            // (ResetSettings sets 4).
                            this.offsetY = this.offsetY + 1;
                            int height;
                            // An unparsable height leaves the panel's current height in place.
                            if (int.TryParse(ini.IniReadValue(Constants.SECTIONNAME_GRIDLOC, Constants.SETTINGS_NODE_GRID_LBLCLIENTINFO_HEIGHT), out height))
                            {
                                this.chartHost.Height = height;
                            }
                            // Even when marked as shown, this panel is visible only with an SB
                            // certificate.
                            this.chartHost.Visible = this.broadCastConverter.SubscriptionStatus.HasSBCertificate;
                        }
                    }
                    if (bool.TryParse(ini.IniReadValue(Constants.SECTIONNAME_GRIDLOC, Constants.SETTINGS_NODE_GRID_OPENPOSITION_DISPLAY), out displayIt))
                    {
                        if (!displayIt)
                        {
                            this.bottomPanel.Visible = false;
                            this.bottomPanel.Height = 0;
                        }
                        else
                        {
                            this.offsetY = this.offsetY + 1;
                            int height;
                            if (int.TryParse(ini.IniReadValue(Constants.SECTIONNAME_GRIDLOC, Constants.SETTINGS_NODE_GRID_OPENPOSITION_HEIGHT), out height))
                            {
                                this.bottomPanel.Height = height;
                            }
                            // Unlike ResetSettings, the saved display flag alone decides
                            // visibility here, with no certificate check.
                            this.bottomPanel.Visible = true;
                        }
                    }
                    if (bool.TryParse(ini.IniReadValue(Constants.SECTIONNAME_GRIDLOC, Constants.SETTINGS_NODE_GRID_GRIDFRSTPARAM_DISPLAY), out displayIt))
                    {
                        if (!displayIt)
                        {
                            this.panelTwo.Visible = false;
                            this.panelTwo.Height = 0;
                        }
                        else
                        {
                            this.offsetY = this.offsetY + 1;
                            int height;
                            if (int.TryParse(ini.IniReadValue(Constants.SECTIONNAME_GRIDLOC, Constants.SETTINGS_NODE_GRID_GRIDFRSTPARAM_HEIGHT), out height))
                            {
                                this.panelTwo.Height = height;
                            }
                            this.panelTwo.Visible = true;
                        }
                    }
                    if (bool.TryParse(ini.IniReadValue(Constants.SECTIONNAME_GRIDLOC, Constants.SETTINGS_NODE_GRID_GRIDSCNDPARAM_DISPLAY), out displayIt))
                    {
                        if (!displayIt)
                        {
                            this.fourthPanel.Visible = false;
                            this.fourthPanel.Height = 0;
                        }
                        else
                        {
                            this.offsetY = this.offsetY + 1;
                            int height;
                            if (int.TryParse(ini.IniReadValue(Constants.SECTIONNAME_GRIDLOC, Constants.SETTINGS_NODE_GRID_GRIDSCNDPARAM_HEIGHT), out height))
                            {
                                this.fourthPanel.Height = height;
                            }
                            // The saved flag must be true, and the panel also needs an SB or a CC
                            // certificate.
                            this.fourthPanel.Visible = this.broadCastConverter.SubscriptionStatus.HasSBCertificate || this.broadCastConverter.SubscriptionStatus.HasCCCertificate;
                        }
                    }
                    // The alert panel's saved display state is applied only when TWSClientType is
                    // 1 or negative. For any other type, its visibility and height stay as they
                    // were and offsetY is not raised for it.
                    if (((this.broadCastConverter.TWSClientType == 1) || (this.broadCastConverter.TWSClientType < 0))
                        && bool.TryParse(ini.IniReadValue(Constants.SECTIONNAME_GRIDLOC, Constants.SETTINGS_NODE_GRID_FUTURESPREADS_DISPLAY), out displayIt))
                    {
                        if (!displayIt)
                        {
                            this.alertPanel.Visible = false;
                            this.alertPanel.Height = 0;
                        }
                        else
                        {
                            this.offsetY = this.offsetY + 1;
                            int height;
                            if (int.TryParse(ini.IniReadValue(Constants.SECTIONNAME_GRIDLOC, Constants.SETTINGS_NODE_GRID_FUTURESPRDS_HEIGHT), out height))
                            {
                                this.alertPanel.Height = height;
                            }
                            // This parses the same key that the condition above already parsed as
                            // true, so visibility here follows HasSBCertificate.
                            bool.TryParse(ini.IniReadValue(Constants.SECTIONNAME_GRIDLOC, Constants.SETTINGS_NODE_GRID_FUTURESPREADS_DISPLAY), out displayIt);
                            if (displayIt)
                                this.alertPanel.Visible = broadCastConverter.SubscriptionStatus.HasSBCertificate;
                            else
                                this.alertPanel.Visible = false;
                        }
                    }
                }
                else
                {
                    ResetSettings();
                }

                // The sort column defaults to "Code", and a blank saved value keeps that default.
                string coloumnName = "Code";

                if (ini.KeyExists(Constants.SETTINGS_FORM_TRADEGUIDESIGNALTRACKER, Constants.SETTINGS_GRIDDATAVIEW_COLUMN_SORT))
                {
                    string coloName = ini.IniReadValue(Constants.SETTINGS_FORM_TRADEGUIDESIGNALTRACKER, Constants.SETTINGS_GRIDDATAVIEW_COLUMN_SORT);
                    if (coloName.Trim() != "")
                    {
                        coloumnName = coloName;
                    }
                }

                frmSetting.GridSortColName = coloumnName;

                // loadPositions is reused as scratch storage for the global beep flag.
                if (bool.TryParse(ini.IniReadValue(Constants.SETTINGS_FORM_GENERAL, Constants.SETTINGS_GLOBALSIGNALBEEP), out loadPositions))
                {
                    this.frmSetting.chk_GlobalBeep.Checked = loadPositions;
                }

                baseUrl = Convert.ToString(ini.IniReadValue(Constants.SETTINGS_ACCOUNT, Constants.SETTINGS_CODE));
                // A failed parse sets autoRefreshEnabled to false, because TryParse writes its
                // default on failure.
                bool.TryParse(ini.IniReadValue(Constants.SECTIONNAME_ISALGOAC, Constants.SETTINGS_ISALGOAC), out autoRefreshEnabled);
                // The value is parsed with the current culture. A non-numeric value throws
                // FormatException, which goes to the catch and its "tacfam" fallback.
                if (Convert.ToString(ini.IniReadValue(Constants.SECTIONNAME_PUTABS, Constants.SETTINGS_PUTABS)) != string.Empty)
                    baseRate = Convert.ToDouble(ini.IniReadValue(Constants.SECTIONNAME_PUTABS, Constants.SETTINGS_PUTABS));

                if (ini.KeyExists(Constants.SETTINGS_FONTS, Constants.SETTINGS_FONTS_GRID))
                {
                    // This overwrites a static font in Constants, so every user of FONT_TGS_GRID
                    // sees the loaded value. A string the converter rejects throws into the catch.
                    Constants.FONT_TGS_GRID = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromString(ini.IniReadValue(Constants.SETTINGS_FONTS, Constants.SETTINGS_FONTS_GRID));
                }

            }
            catch
            {
                // Values assigned before the exception stay applied. A retry with "tacfam"
                // overwrites whatever that file supplies.
                if (uid == "tacfam")
                {
                    ResetSettings();
                    return;
                }
                else
                {
                    uid = "tacfam";
                    if (System.IO.File.Exists(SettingsFile(uid)))
                    {
                        // After this recursive call returns, control falls through to the
                        // filtering step below, which the inner call has also run.
                        LoadSettings(uid);
                    }
                    else
                    {
                        return;
                    }
                }
            }
            // This has its own try, so a failure while filtering is only logged and does not
            // trigger the settings fallback.
            try
            {
                FilterHighConvictionStocks();
            }
            catch (Exception ex)
            {
                IntellectExtensions.Log(ex);
            }
        }


        /// <summary>
        /// The file of a settings uid: the tracker's own is the one SaveSettings writes.
        /// </summary>
        private string SettingsFile(string uid)
        {
            return BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser + (uid == Constants.TAB_EXCLUSIVE ? StringResources.Strings.Get(165158) : "\\" + uid + ".ini");
        }

        /// <summary>
        /// Neither the panel Tag values nor alertPanel are touched, so they keep whatever they
        /// held. chartHost needs an SB certificate, while the other three panels need SB or CC.
        /// </summary>
        private void ResetSettings()  // Sets the private variables with default values.
        {
            // Initialize private variables shown in the Form
            this.frmSetting.chkShowOpenPositions.Checked = true;

            clientFilterText = "D9OpW3C3Hv4yQ0qDhtYpNwQgH6nX0dT+xwLmZY3Dqo0=";
            this.chartHost.Visible = this.broadCastConverter.SubscriptionStatus.HasSBCertificate;
            this.bottomPanel.Visible = this.broadCastConverter.SubscriptionStatus.HasSBCertificate || this.broadCastConverter.SubscriptionStatus.HasCCCertificate;
            this.panelTwo.Visible = this.broadCastConverter.SubscriptionStatus.HasSBCertificate || this.broadCastConverter.SubscriptionStatus.HasCCCertificate;
            this.fourthPanel.Visible = this.broadCastConverter.SubscriptionStatus.HasSBCertificate || this.broadCastConverter.SubscriptionStatus.HasCCCertificate;
            // 4 is the starting value that LoadSettings then raises by one per shown panel.
            this.offsetY = 4;

            // This runs after the visibility flags are set, so the layout works from the new
            // visibility.
            MaximiseSetup();

            // Clearing the sent flags and the four counters means alert, exit and stop handling
            // start over after a reset.
            this.hasAlertSent = false;
            this.hasExitSent = false;
            this.hasStopSent = false;

            this.checkCountOne = 0;
            this.checkCountTwo = 0;
            this.checkCountThree = 0;
            this.checkCountFour = 0;
        }

        internal void poping()
        {
            // An empty message shows nothing and is left as is.
            if (lastMessage.Length > 0)
            {
                // The checks run in order, and the first match picks the notifier. A message
                // containing both "high convic" and "Buy" goes to notifierLeft. Contains is
                // case-sensitive, so "buy" falls through to generalNotifier.
                if (lastMessage.Contains("high convic"))
                    notifierLeft.Show("", lastMessage, 10, 900000, 10, "");
                else if (lastMessage.Contains("Buy"))
                    notifierTop.Show("", lastMessage, 10, 900000, 10, "");
                else if (lastMessage.Contains("Sell"))
                    notifierBottom.Show("", lastMessage, 10, 900000, 10, "");
                else
                    generalNotifier.Show("", lastMessage, 10, 900000, 10, "");
                // Clearing the message after showing it means a second call does not show it
                // again.
                lastMessage = "";
            }
        }

        //Path for OrderLog file
        internal string GetOrderLogPath()
        {
            // The result is SettingPath + LoggedinUser + "\OrderLog\" + today's date as
            // day-month-four-digit year. It has no trailing separator, so callers must add one
            // before a file name.
            string projectDir = BroadCastConverterObj.SettingPath;
            string fildir = broadCastConverter.LoggedinUser + "\\OrderLog\\";
            string fileName = DateTime.Today.ToString("dd-MM-yyyy");

            string path = projectDir + fildir + fileName;
            if (!System.IO.Directory.Exists(path))
            {
                // CreateDirectory also creates any missing parent folders such as OrderLog.
                System.IO.Directory.CreateDirectory(path);
            }
            return path;
        }

        // returns 0, when no exchange data found.
        private int FindScripIndex(string exch, int c1, int ulCode)
        {
            // Convert.ToChar throws unless exch is exactly one character. A negative position
            // means the exchange was not found, and 0 is returned.
            int exchIndex = IntellectExtensions.GetExchPosOnCode(Convert.ToChar(exch), c1);
            if (exchIndex >= 0)
            {
                int retVal = -1;
                List<ScripData_Record> scripDataLoc = new List<ScripData_Record>();
                List<ScripData_Record> SDList = new List<ScripData_Record>();
                for (int i = 0; i < exchangeData[exchIndex].ScripCnt; i++)
                {
                    // Only scrips with OFISType 1, 3, 6 or 8, CPType zero or below, and an
                    // underlying token equal to ulCode count as contracts of the underlying.
                    if ((exchangeData[exchIndex].ScripData[i].OFISType == 1)
                        || (exchangeData[exchIndex].ScripData[i].OFISType == 3)
                        || (exchangeData[exchIndex].ScripData[i].OFISType == 6)
                        || (exchangeData[exchIndex].ScripData[i].OFISType == 8))
                    {
                        if ((exchangeData[exchIndex].ScripData[i].CPType <= 0) && (ulCode == exchangeData[exchIndex].ScripData[i].ULToken))
                        {
                            scripDataLoc.Add(exchangeData[exchIndex].ScripData[i]);
                        }
                    }

                }
                // Sorting by Exp gives each contract its expiry rank, earliest first.
                SDList = (from l in scripDataLoc.AsEnumerable()
                          select l).OrderBy(l => l.Exp).ToList();
                for (int i = 0; i < SDList.Count; i++)
                {
                    // For example, if three contracts are sorted by expiry and c1 is the second,
                    // then retVal is 1.
                    if (SDList[i].Code == c1)
                    {
                        retVal = i;
                        break;
                    }
                }
                // A code in position 0 and a code not found both return 0, so callers cannot tell
                // them apart.
                if (retVal > 0)
                    return retVal;
                return 0;

            }
            return 0;
        }

        #region Filter signals

        /// <summary>
        /// Checks run in order, and the first failure returns false. Reserved1 above zero rejects
        /// at once. Reserved2 is passed as the strategy type for the stock-selection check.
        /// </summary>
        private bool IsSignalValid(CommonTypes.EOD.TradeGuideSignalRecord tgsSignalRec)
        {
            if (tgsSignalRec.Reserved1 > 0)
            {
                return false;
            }

            if (!IsSignalInTradingWindow(tgsSignalRec))
            {
                return false;
            }

            if (!IsStockSelected(Convert.ToChar(tgsSignalRec.Exch), tgsSignalRec.Code, tgsSignalRec.Reserved2))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the clientSelections positions, ascending and without duplicates, whose settings
        /// accept this signal. allow_ss skips the target-time check, and allow_ob skips the custom
        /// stop-loss time check.
        /// </summary>
        private List<int> GetMatchingClientIndexes(CommonTypes.EOD.TradeGuideSignalRecord tgsSignalRec, bool allow_ss=false, bool allow_ob=false)
        {
            List<int> selClientIndices = new List<int>(); //Return selected Indexes of Clients
            int p_StrategyType = tgsSignalRec.Reserved2;

            #region Filter signals valid for every stage & handle multiple client defined strategy

            for (int i = 0; i < clientSelections.Length; i++)
            {
                string p_ClientCode = new string(clientSelections[i].ClientCode, 0, clientSelections[i].ClientCodeLen).Trim();
                // Any selection counts when TWSClientType is 0 or the client list is empty.
                // Otherwise only selections whose trimmed code equals currentClientCode count.
                if ((broadCastConverter.TWSClientType == 0) || (p_ClientCode == this.currentClientCode) || (broadCastConverter.ClientList.Count == 0))
                {
                    // ExecutionType must be positive here. GetExecutableClientIndexes accepts any
                    // non-zero value.
                    if (clientSelections[i].ExecutionType > 0)
                    {
                        if (clientSelections[i].StrategyType == p_StrategyType)
                        {
                            // The entry time is worked out again for each selection that gets this
                            // far, with the same result each time.
                            int currentsignalTime = FindEntryTime(tgsSignalRec);
                            // The comparison is strict. For example, TargetSignalTime 930 with
                            // entry time 930 rejects the signal unless allow_ss is set.
                            if (allow_ss || (clientSelections[i].TargetSignalTime < currentsignalTime))
                            { 
                                if (allow_ob || (clientSelections[i].CustSLHitTime < currentsignalTime))
                                { 
                                    //filter out based on long entry condition
                                    bool LongEntrySignal = ((p_StrategyType == 65 && clientSelections[i].FutureLots <= 0)
                                                            || (p_StrategyType == 67 && clientSelections[i].FutureLots <= 0));
                                    // For strategy 65 or 67 with FutureLots zero or below, a sell
                                    // signal is dropped.
                                    if (!(LongEntrySignal && tgsSignalRec.Action == 'S'))
                                    {
                                        string hitText;
                                        string dayType = GetHitStatusText(tgsSignalRec, out hitText);
                                        bool bAllowSignal = false;
                                        // OrderWindow 4 accepts every day type. Otherwise, window
                                        // 0 accepts expiry only, 1 pre-expiry only, 2 expiry and
                                        // post-expiry, and 3 pre-expiry and regular days. A day
                                        // type outside these four cases is rejected.
                                        if (clientSelections[i].OrderWindow != 4)
                                        {
                                            switch (dayType)
                                            {
                                                case Constants.DAYTYPE_EXPIRY: //Expiry Day
                                                    {
                                                        if (clientSelections[i].OrderWindow == 0 || clientSelections[i].OrderWindow == 2)
                                                        {
                                                            bAllowSignal = true;
                                                        }
                                                    }
                                                    break;
                                                case Constants.DAYTYPE_PREEXPIRY: //Pre-Expiry Day
                                                    {
                                                        if (clientSelections[i].OrderWindow == 1 || clientSelections[i].OrderWindow == 3)
                                                        {
                                                            bAllowSignal = true;
                                                        }
                                                    }
                                                    break;
                                                case Constants.DAYTYPE_POSTEXPIRY: //Post-Expiry Day
                                                    {
                                                        if (clientSelections[i].OrderWindow == 2)
                                                        {
                                                            bAllowSignal = true;
                                                        }
                                                    }
                                                    break;
                                                case Constants.DAYTYPE_NONEXPIRY: // Regular Day
                                                    {
                                                        if (clientSelections[i].OrderWindow == 3)
                                                        {
                                                            bAllowSignal = true;
                                                        }
                                                    }
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            bAllowSignal = true;
                                        }

                                        if (bAllowSignal)
                                        {

                                            if (clientSelections[i].Exch == tgsSignalRec.Exch)
                                            {
                                                //Check exch+scripcode
                                                int signalCode = tgsSignalRec.Code;
                                                int cosPosition = IntellectExtensions.GetExchPosOnCode((char)tgsSignalRec.Exch, tgsSignalRec.Code);

                                                // For exchange 78 the selection's ScripCode is
                                                // compared with the signal's code directly. For
                                                // other exchanges it is compared with the underlying
                                                // token looked up in exchangeData.
                                                if (tgsSignalRec.Exch == 78)
                                                {
                                                    if (clientSelections[i].ScripCode == signalCode)
                                                    {
                                                        selClientIndices.Add(i);
                                                    }
                                                }
                                                else
                                                {
                                                    signalCode = exchangeData[cosPosition].GetULTokenForScCode(tgsSignalRec.Code);
                                                    if (clientSelections[i].ScripCode == signalCode)
                                                    {
                                                        selClientIndices.Add(i);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        } 
                    }
                }
            }
            return selClientIndices;
            #endregion

        }

        /// <summary>
        /// This uses the same strategy, exchange and scrip matching as GetMatchingClientIndexes. It
        /// skips the client-code gate, the timing checks, the sell filter and the order-window
        /// rules, and accepts negative ExecutionType values.
        /// </summary>
        private List<int> GetExecutableClientIndexes(CommonTypes.EOD.TradeGuideSignalRecord tgsSignalRec)
        {
            List<int> selClientIndices = new List<int>(); //Return selected Indexes of Clients
            int p_StrategyType = tgsSignalRec.Reserved2;

            #region Filter signals valid for every stage & handle multiple client defined strategy

            for (int i = 0; i < clientSelections.Length; i++)
            {
                if (clientSelections[i].ExecutionType != 0)
                {
                    if (clientSelections[i].StrategyType == p_StrategyType)
                    {
                        if (clientSelections[i].Exch == tgsSignalRec.Exch)
                        {
                            //Check exch+scripcode
                            int signalCode = tgsSignalRec.Code;
                            int cosPosition = IntellectExtensions.GetExchPosOnCode((char)tgsSignalRec.Exch, tgsSignalRec.Code);

                            // The code is used as is for exchange 78, and every other exchange
                            // maps it to its underlying token, as in the method above.
                            if (tgsSignalRec.Exch == 78)
                            {
                                if (clientSelections[i].ScripCode == signalCode)
                                {
                                    selClientIndices.Add(i);
                                }
                            }
                            else
                            {
                                signalCode = exchangeData[cosPosition].GetULTokenForScCode(tgsSignalRec.Code);
                                if (clientSelections[i].ScripCode == signalCode)
                                {
                                    selClientIndices.Add(i);
                                }
                            }
                        }
                    }
                }
            }
            // Positions come back in ascending order, each at most once, and an empty list means
            // no selection matched.
            return selClientIndices;
            #endregion

        }

        #endregion
    }
}
