/*
 * Computes a per-client target price for a trade signal, picks out which client selections should
 * exit on a target or stop-loss, and saves this window's settings. All three signal methods work
 * from the shared clientSelections array and match on strategy type, exchange and scrip code. The
 * two check methods add the matching array indexes to a list owned by the caller. They return true
 * only when the selection of the client in currentClientCode2 took part. SaveSettings rebuilds the
 * per-user INI file from scratch, then saves grid layouts unless showAllClick is set.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using CommonTypes;
using System.Runtime.CompilerServices;
using System.IO;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Messaging;
using RestSharp;
using System.Management;
using System.Drawing;
using System.Data;
using System.IO.Compression;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using Ini;
using HelperUtility;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using System.Timers;
using System.Windows.Forms.DataVisualization.Charting;
using CommonTypes.EOD;
using WeifenLuo.WinFormsUI.Docking;
 
namespace HelperUtility
{
    public partial class TradeGuideSignalTracker : DockContent
    {
        /// <summary>
        /// Returns a target price, or 0 when there is no target or an error occurs. A matching
        /// client selection takes priority; otherwise the stock-level default from stockSelections
        /// is used. For example, a buy at 200 under exit method 0, with TG_Percentage 2 and an exit
        /// value of 1.5, gives 200 + 200*3/100 = 206.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private float CalculateTargetPrice(char SignalExch, int SignalCode, int StratType, float SignalRate, float TG_Percentage, char SignalAction, string ClientCode, bool MakeScCodeAsTToken = true)
        {
            try
            {
                // For any exchange other than 'N', the signal code is swapped for the underlying
                // token from that exchange's data, so it can be compared with the stored ScripCode
                // values. Pass false when the caller already holds that token.
                if (MakeScCodeAsTToken && SignalExch != 'N')
                {
                    int ExchPos = SignalExch.GetExchPosOnCode(SignalCode);
                    SignalCode = broadCastConverter.ExchData[ExchPos].GetULTokenForScCode(SignalCode);
                }

                float PmValue = 0;
                // Client codes are stored as a char array with a separate length, so only the
                // first ClientCodeLen characters are compared. If several rows match, only the
                // first one is used.
                SaveTGSClientStockSelection[] ClientSelection =
                    clientSelections.AsEnumerable().Where(l => l.StrategyType == StratType && l.Exch == SignalExch &&
                        l.ScripCode == SignalCode && new string(l.ClientCode, 0, l.ClientCodeLen) == ClientCode).ToArray();

                if (ClientSelection != null && ClientSelection.Length >= 1)
                {
                    PmValue = (float)ClientSelection[0].ExitMethodValue;

                    // Exit method 0 scales the signal's target percentage by the client's exit
                    // value. Method 1 uses the exit value as the percentage itself, so a sell at
                    // 200 with value 4 gives 192. Any other method returns 0.
                    if (ClientSelection[0].ExitMethod == 0)
                    {
                        return SignalAction == 'B' ? SignalRate + SignalRate * (TG_Percentage * PmValue) / 100 : SignalRate - SignalRate * (TG_Percentage * PmValue) / 100;
                    }
                    else if (ClientSelection[0].ExitMethod == 1)
                    {
                        return SignalAction == 'B' ? SignalRate + SignalRate * (PmValue) / 100 : SignalRate - SignalRate * (PmValue) / 100;
                    }
                    else return 0;

                }
                else
                {
                    TGSHelper.StockSelection ssTemp = null;
                    // With no client selection, the stock-level default profit percentage applies,
                    // looked up by exchange, code and strategy.
                    if (stockSelections.TryGetValue(signalHelper.GetStockSelectionKey(SignalExch, SignalCode, StratType), out ssTemp))
                    {
                        // For strategy 66, a default that is not positive means no target at all.
                        // For other strategies, a zero default returns SignalRate unchanged.
                        if (StratType == 66 && ssTemp.ProfitP_Default <= 0)
                        {
                            return 0;
                        }

                        return SignalAction == 'B' ? SignalRate + SignalRate * (ssTemp.ProfitP_Default * 1) / 100 : SignalRate - SignalRate * (ssTemp.ProfitP_Default * 1) / 100;
                    }
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and reported as 0, which looks the same to callers as having
                // no target.
                ex.Log(); return 0;
            }
        }

        /// <summary>
        /// Scans every selection for this strategy, exchange and scrip. It flags those whose target
        /// was set at SignalTime and adds those whose exit threshold is reached to lstIndex.
        /// Indexes are added for all clients, but the return value only reports the current client.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckExitTrigger(char SignalExch, int SignalCode, int StratType, float HighRate, float LowRate, int SignalTime, ref List<int> lstIndex)
        {
            //lstIndex collects the selections that have to be exited on this signal
            float PmValue = 0.0f;
            bool iTracked = false;
            try
            {
                // No selections means nothing can exit. When connected to a client type, an empty
                // client list also stops the check.
                if (clientSelections == null) return false;
                if (clientSelections.Length == 0) return false;
                if (broadCastConverter.TWSClientType != ClientTypeConnectedTo.None && broadCastConverter.ClientList.Count <= 0) return false;

                // HasStockSelection takes the code by ref, so the loop below matches against
                // whatever code it leaves in SignalCode.
                if (!HasStockSelection(SignalExch, ref SignalCode, StratType))
                {
                    return false;
                }
                // Every selection for this strategy, exchange and scrip is checked, whatever its
                // client.
                for (int index = 0; index < clientSelections.Length; index++)
                {
                    if (!(clientSelections[index].StrategyType == StratType && clientSelections[index].Exch == SignalExch &&
                        clientSelections[index].ScripCode == SignalCode))
                        continue;
                    PmValue = (float)clientSelections[index].ExitMethodValue;
                    string Client = new string(clientSelections[index].ClientCode, 0, clientSelections[index].ClientCodeLen);

                    // A selection whose target time equals this signal is marked with
                    // TargetHitFlag 'Y' whatever its exit method. This mark alone does not add it
                    // to lstIndex.
                    if (clientSelections[index].TargetSignalTime == SignalTime)
                    {
                        if (Client == currentClientCode2)
                        {
                            iTracked = true;
                        }
                        clientSelections[index].TargetHitFlag = 'Y';
                    }
                    switch (clientSelections[index].ExitMethod)
                    {
                        // Method 0 exits when HighRate reaches the exit value. For example, with a
                        // value of 5, a HighRate of 5.2 adds the index and 4.9 does not.
                        case 0:
                            if (HighRate >= PmValue)
                            {
                                if (Client == currentClientCode2)
                                {
                                    iTracked = true;
                                }
                                lstIndex.Add(index);
                            }
                            break;
                        // Method 1 compares LowRate, also with >=, against the same exit value.
                        case 1:
                            if (LowRate >= PmValue)
                            {
                                if (Client == currentClientCode2)
                                {
                                    iTracked = true;
                                }
                                lstIndex.Add(index);
                            }
                            break;
                        // Other exit methods, including 2, never exit here; CheckStopLossHit
                        // handles stop-losses.
                        default: break;
                    }
                }

                return iTracked;
            }
            catch (Exception ex)
            {
                ex.Log();
                // On an exception, the partial result is returned, and lstIndex keeps any indexes
                // added before the failure.
                return iTracked;
            }
        }

        /// <summary>
        /// Finds selections whose custom stop-loss is crossed by SignalRate, the current rate, and
        /// adds their indexes to lstIndex. The stop is worked out from the original signal's rate
        /// and action.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckStopLossHit(byte StratType, TradeGuideSignalRecord TgSignal, float SignalRate, ref List<int> lstIndex)
        {
            // The code is copied so that HasStockSelection can rewrite it by ref without changing
            // TgSignal.Code.
            int ConvertedSignalCode = TgSignal.Code;
            bool iTracked = false;
            try
            {
                if (clientSelections == null) return false;
                if (clientSelections.Length == 0) return false;
                if (broadCastConverter.TWSClientType != ClientTypeConnectedTo.None && broadCastConverter.ClientList.Count <= 0) return false;
                if (!HasStockSelection((char)TgSignal.Exch, ref ConvertedSignalCode, StratType))
                {
                    return false;
                }

                for (int i = 0; i < clientSelections.Length; i++)
                {
                    if (clientSelections[i].StrategyType == StratType && clientSelections[i].Exch == TgSignal.Exch
                        && clientSelections[i].ScripCode == ConvertedSignalCode)
                    {
                        // Stop-losses apply to exit method 2, or to any selection whose target was
                        // not set by this same signal time.
                        if (clientSelections[i].ExitMethod == 2 || clientSelections[i].TargetSignalTime != TgSignal.SignalTime)
                        {
                            // A CustSLPcnt of zero or below means the client set no stop-loss.
                            if (clientSelections[i].CustSLPcnt > 0)
                            {
                                string Client = new string(clientSelections[i].ClientCode, 0, clientSelections[i].ClientCodeLen);
                                // A stop already recorded at or after this signal time still
                                // counts toward the return value, but it is not added to lstIndex
                                // again.
                                if (clientSelections[i].CustSLHitTime >= TgSignal.SignalTime) //---Already hit
                                {
                                    if (Client == currentClientCode2)
                                    {
                                        iTracked = true;
                                    }
                                }
                                else
                                {
                                    float dSL = CalStopLoss((float)clientSelections[i].CustSLPcnt, TgSignal.SignalRate, TgSignal.Action);
                                    // A buy stop is hit when the current rate falls to the stop or
                                    // below. For example, with a stop of 95, a rate of 94
                                    // qualifies and 96 does not. A sell stop is hit at or above
                                    // the stop. Any action other than 'B' or 'S' never hits.
                                    if ((TgSignal.Action == 'B' && dSL >= SignalRate)
                                        || (TgSignal.Action == 'S' && dSL <= SignalRate))//--Hit the time.
                                    {
                                        // A stop price of zero or less is never treated as hit.
                                        if (dSL > 0)
                                        {
                                            if (Client == currentClientCode2)
                                            {
                                                iTracked = true;
                                            }
                                            lstIndex.Add(i);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return iTracked;
            }
            catch (Exception ex)
            {
                ex.Log(); return iTracked;
            }
        }

        /// <summary>
        /// Writes visibility, filter, panel layout, sorting, beep, URL, refresh, rate and font
        /// settings to the per-user INI file, then saves the XML layouts of five grid views.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SaveSettings()
        {
            // Any exception ends the save silently. By then the earlier file may already be
            // deleted, leaving it partly written or missing.
            try
            {
                // The per-user settings folder is created on first save.
                if (!Directory.Exists(BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser))
                {
                    Directory.CreateDirectory(BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser);
                }
                // The old file is deleted so that the new one holds only the keys written in this
                // call.
                if (File.Exists(BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser + StringResources.Strings.Get(165158)))
                {
                    File.Delete(BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser + StringResources.Strings.Get(165158));
                }

                Ini.IniFile myIni = new Ini.IniFile(BroadCastConverterObj.SettingPath + broadCastConverter.LoggedinUser + StringResources.Strings.Get(165158));
                myIni.IniWriteValue(StringResources.Strings.Get(165206), StringResources.Strings.Get(165240), frmSetting.chkShowOpenPositions.Checked.ToString());
                myIni.IniWriteValue(StringResources.Strings.Get(165280), StringResources.Strings.Get(165320), clientFilterText.ToString());
                // The panel Tag, Height and Visible values are read while the first tab is
                // selected. The earlier selection is put back after the last panel value is
                // written.
                int SelectedTab = mainTabs.SelectedIndex;
                if (mainTabs.SelectedIndex != 0)
                {
                    mainTabs.SelectedIndex = 0;
                }
                // Each panel's Tag must be non-null here, because ToString on a null Tag throws
                // and stops the rest of the save.
                myIni.IniWriteValue(StringResources.Strings.Get(165342), StringResources.Strings.Get(165388), chartHost.Tag.ToString());
                myIni.IniWriteValue(StringResources.Strings.Get(165342), StringResources.Strings.Get(165408), bottomPanel.Tag.ToString());
                myIni.IniWriteValue(StringResources.Strings.Get(165342), StringResources.Strings.Get(165428), panelTwo.Tag.ToString());
                myIni.IniWriteValue(StringResources.Strings.Get(165342), StringResources.Strings.Get(165448), fourthPanel.Tag.ToString());
                myIni.IniWriteValue(StringResources.Strings.Get(165342), StringResources.Strings.Get(165468), alertPanel.Tag.ToString());
                myIni.IniWriteValue(StringResources.Strings.Get(165342), StringResources.Strings.Get(165488), chartHost.Height.ToString());
                myIni.IniWriteValue(StringResources.Strings.Get(165342), StringResources.Strings.Get(165506), bottomPanel.Height.ToString());
                myIni.IniWriteValue(StringResources.Strings.Get(165342), StringResources.Strings.Get(165524), panelTwo.Height.ToString());
                myIni.IniWriteValue(StringResources.Strings.Get(165342), StringResources.Strings.Get(165542), fourthPanel.Height.ToString());
                myIni.IniWriteValue(StringResources.Strings.Get(165342), StringResources.Strings.Get(165560), alertPanel.Height.ToString());
                myIni.IniWriteValue(StringResources.Strings.Get(165342), StringResources.Strings.Get(165578), chartHost.Visible.ToString());
                myIni.IniWriteValue(StringResources.Strings.Get(165342), StringResources.Strings.Get(165600), bottomPanel.Visible.ToString());
                myIni.IniWriteValue(StringResources.Strings.Get(165342), StringResources.Strings.Get(165622), panelTwo.Visible.ToString());
                myIni.IniWriteValue(StringResources.Strings.Get(165342), StringResources.Strings.Get(165644), fourthPanel.Visible.ToString());
                myIni.IniWriteValue(StringResources.Strings.Get(165342), StringResources.Strings.Get(165666), alertPanel.Visible.ToString());
                mainTabs.SelectedIndex = SelectedTab;

                myIni.IniWriteValue(StringResources.Strings.Get(165688)
                    , StringResources.Strings.Get(165716), frmSetting.GridSortColName);
                myIni.IniWriteValue(StringResources.Strings.Get(165748), StringResources.Strings.Get(165790), frmSetting.chk_GlobalBeep.Checked.ToString());
                myIni.IniWriteValue(StringResources.Strings.Get(165814), StringResources.Strings.Get(165862), baseUrl.ToString());
                myIni.IniWriteValue(StringResources.Strings.Get(165894), StringResources.Strings.Get(165920), autoRefreshEnabled.ToString());
                myIni.IniWriteValue(StringResources.Strings.Get(165950), StringResources.Strings.Get(26428), baseRate.ToString());

                // The grid font is converted to text with its TypeDescriptor converter, so the
                // same converter can turn it back into a Font.
                string FontConvert = System.ComponentModel.TypeDescriptor.GetConverter(typeof(System.Drawing.Font)).ConvertToString(Constants.FONT_TGS_GRID);
                myIni.IniWriteValue(StringResources.Strings.Get(165986), StringResources.Strings.Get(4510), FontConvert);
                // Grid layouts are skipped while showAllClick is set. The fields passed to
                // SaveLayoutToXml are used as the layout file paths.
                if (!showAllClick)
                {
                    this.allSignalsView.SaveLayoutToXml(gridViewLayoutPath);
                    this.gridSecond.SaveLayoutToXml(lastError);
                    this.strategyWiseView.SaveLayoutToXml(lastSymbol);
                    this.alertView.SaveLayoutToXml(fourthGridLayoutPath);
                    this.fifthSignalsView.SaveLayoutToXml(connectionState);
                }
            }
            catch
            {
            }
        }
    }
}
