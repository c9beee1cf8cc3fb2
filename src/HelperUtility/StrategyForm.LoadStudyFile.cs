/*
 * Loads one saved strategy study file into a new StudyRecords entry and ties it to a live scrip
 * from broadcastConverter's exchange data. The file name supplies the strategy code, symbol and
 * expiry position, and the binary file supplies the version, metadata, exchange, scrip code, bar
 * settings and study definitions, read in that order. After the file is closed, section 0 entries
 * get a ScripInfo with the nearest live expiries, an optional same-day rollover to the next
 * contract, and IQS subscriptions. Every entry that survives loading starts STOPPED and is added
 * to StudiesLoadedTable once per exchange, code and strategy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Data;
using CommonTypes;
using CommonTypes.EOD;

using System.Windows.Forms;
using System.Runtime.InteropServices;

using WeifenLuo.WinFormsUI.Docking;


namespace HelperUtility
{
    public partial class StrategyForm : DockContent
    {

        /// <summary>
        /// Appends one entry to StudyRecords for the strategy file and fills it from the file. The
        /// new entry is removed again when the metadata length is out of range, the scrip code
        /// can't be found or the selected expiry isn't available, and when reading the file throws
        /// (the file is then closed and the exception passed on).
        /// </summary>
        private void LoadStudyFile(string strategyFile, int section)
        {
            char exch;
            int code, lRetVal, fileDate, SelectPosition = 1;
            TStudyDefinitionRecord studyDef;
            int index, subStudyCnt, parmCnt;
            byte iByteCode;

            byte[] intBuf = new byte[4];
            // One scratch buffer serves every fixed-size read; it is sized to hold a 4-byte
            // sub-study index plus one marshalled TStudyDefinitionRecord, the largest block read
            // in the loop.
            byte[] byteBuf, dataplus = new byte[sizeof(int) + Marshal.SizeOf(typeof(TStudyDefinitionRecord))];
            ScripData_Record[] ExpirySelected = null;
            // Starts with three slots; the non-'N' path later resizes it to the number of
            // contracts kept.
            ScripData_Record[] RollOverExpiry = new ScripData_Record[3];
            int fileVersion;

            // The file name is split on '\\' and '/', then on '_' and '.'. FileName[0] is the
            // strategy name, [1] the symbol and [2] the 1-based expiry position.
            string[] FileName = strategyFile.Split('\\', '/');
            FileName = FileName[FileName.Length - 1].Split('_', '.');
            List<int> ExpiryList = new List<int>();
            // The cast to byte means only a zero strategy code is rejected here; the warning is
            // shown before any file is opened or any entry is added.
            iByteCode = (byte)IntellectExtensions.GetStrategyCode(FileName[0]);
            if (iByteCode <= 0)
            {
                MessageBox.Show("Strategy Not Support Please Update Your Intellect Capital and Contact Support Team For Any Clarification");
                return;
            }

            // OpenOrCreate turns a missing path into a new empty file instead of an error; reads
            // from it then return no bytes and leave the buffers zeroed.
            FileStream fs = new FileStream(strategyFile, FileMode.OpenOrCreate, FileAccess.ReadWrite);

            // The slot is appended before any reading, so every exit that rejects the file removes
            // the last element again; this holds only while nothing else resizes StudyRecords
            // during the call.
            index = StudyRecords.Length;
            Array.Resize(ref StudyRecords, index + 1);
            try
            {
                StudyRecords[index].StrategyType = iByteCode;
                fs.Read(intBuf, 0, 4);
                // The first int is either a version number or, for files outside the 180–195
                // range, already the metadata length.
                fileVersion = BitConverter.ToInt32(intBuf, 0);

                if (fileVersion >= 180 && fileVersion <= 195)
                {
                    // Versioned files carry the metadata length as a second int; this read
                    // overwrites intBuf so the length check below sees it.
                    fs.Read(intBuf, 0, 4);
                }
                else
                {
                    // Unversioned files are treated as version 180 and keep their first int in
                    // intBuf as the metadata length.
                    fileVersion = 180;
                }
                if (fileVersion != 195)
                {
                    UpgradeStudyFile(ref fs, fileVersion);
                }
                // now read all the meta data properly
                lRetVal = BitConverter.ToInt32(intBuf, 0);
                // The length must fit in what is left of the stream; a negative or oversized value
                // drops the entry silently, with no message.
                if (lRetVal < 0 || lRetVal > fs.Length - fs.Position)
                {
                    fs.Close();
                    Array.Resize(ref StudyRecords, StudyRecords.Length - 1);
                    return;
                }
                // The buffer is at least 4 bytes so ToInt32 below always has room; for a length of
                // 0 it stays zeroed and fileDate becomes 0, a value the code ignores later because
                // FileDate only uses it when the length is exactly 4.
                byteBuf = new byte[Math.Max(lRetVal, 4)];
                fs.Read(byteBuf, 0, lRetVal);

                fileDate = BitConverter.ToInt32(byteBuf, 0);

                // One byte holds the exchange character and the next four the stored scrip code;
                // for 'C' and 'M' the stored code is read but replaced by the code of the chosen
                // expiry.
                fs.Read(dataplus, 0, 1);
                exch = (Char)dataplus[0];
                fs.Read(dataplus, 0, 4);
                if (exch == 'C' || exch == 'M')
                {
                    var scriptcodeDetailsbsefut = new
                    {
                        Symbol = FileName[1],

                    };

                    // A non-numeric expiry position falls back to the nearest expiry after warning
                    // the user, so loading continues.
                    if (!int.TryParse(FileName[2], out SelectPosition))
                    {
                        SelectPosition = 1;
                        MessageBox.Show("Expiry Selected Is Invalid");
                    }

                    int FyExch = 0;
                    if (exch == 'C')
                    {
                        FyExch = 3;
                    }
                    else if (exch == 'M')
                    {
                        FyExch = 5;
                    }

                    if (exch == 'C')
                    {
                        // Candidates are entries whose symbol text, cut to symbolLen, equals the
                        // file-name symbol, ordered from nearest expiry.
                        var mExpDataBSEList = from m in broadcastConverter.CurrMonthExpDataList.AsEnumerable()
                                              orderby m.Expiry
                                              where new string(m.Symbol, 0, m.symbolLen) == scriptcodeDetailsbsefut.Symbol
                                              select m;
                        // Positions are 1-based: "_SYM_2" picks the second-nearest expiry. A
                        // position above the count drops the entry, while 0 or less passes this
                        // check and makes the indexer throw, so the outer handler removes the
                        // entry and rethrows.
                        if (SelectPosition > mExpDataBSEList.Count())
                        {
                            MessageBox.Show("Expiry Selected Is Not Available", "Expiry selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            fs.Close();
                            Array.Resize(ref StudyRecords, StudyRecords.Length - 1);
                            return;
                        }
                        code = mExpDataBSEList.ToList()[SelectPosition - 1].Token;
                        // All tokens for the symbol are kept so the rollover list later only
                        // admits contracts from this same set.
                        ExpiryList = (from exp in mExpDataBSEList
                                      select exp.Token).ToList();
                    }
                    else
                    {

                        // For 'M' the candidates are scrips from ExchData[5] with the same
                        // exchange, CPType 0 and the file-name symbol, ordered by expiry date; the
                        // array is kept for the rollover check further down.
                        var ExpirMonBSE = from Sco in broadcastConverter.ExchData[FyExch].ScripData.AsEnumerable()
                                          where Sco.Exch == exch && Sco.CPType == 0 && Sco.Symbol == scriptcodeDetailsbsefut.Symbol
                                          orderby Sco.ExpiryDate
                                          select Sco;

                        ExpirySelected = ExpirMonBSE.ToArray();
                        if (SelectPosition > ExpirySelected.Length)
                        {
                            MessageBox.Show("Expiry Selected Is Not Available", "Expiry selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            fs.Close();
                            Array.Resize(ref StudyRecords, StudyRecords.Length - 1);
                            return;
                        }
                        code = ExpirySelected[SelectPosition - 1].Code;
                    }

                }
                else
                {
                    code = BitConverter.ToInt32(dataplus, 0);
                }
                // The code must be found in the exchange slot chosen for it; otherwise the entry
                // is dropped without a message.
                int selExch = IntellectExtensions.GetExchPosOnCode(exch, code);
                if (broadcastConverter.ExchData[selExch].LocateScripByCode(code) < 0)
                {
                    fs.Close();
                    Array.Resize(ref StudyRecords, StudyRecords.Length - 1);
                    return;
                }
                fs.Read(dataplus, 0, 4);
                StudyRecords[index].IDayBarSize = BitConverter.ToInt32(dataplus, 0);

                fs.Read(dataplus, 0, 1);
                StudyRecords[index].ChartPeriod = (char)dataplus[0];

                fs.Read(dataplus, 0, 4);
                parmCnt = BitConverter.ToInt32(dataplus, 0);
                try
                {
                    // Each parameter record is a 4-byte sub-study index, one
                    // TStudyDefinitionRecord, a 50-byte ASCII title and 20 skipped bytes.
                    for (int l = 0; l < parmCnt; l++)
                    {
                        fs.Read(dataplus, 0, 4);
                        subStudyCnt = BitConverter.ToInt32(dataplus, 0);
                        // Only the struct's size is read, into the front of the buffer, which is
                        // what ToStructure converts.
                        fs.Read(dataplus, 0, dataplus.Length - 4);
                        studyDef = IntellectExtensions.ToStructure<TStudyDefinitionRecord>(dataplus);
                        // A record with one of these two UIDs also becomes the entry's main Study;
                        // every record, including those, goes into SubStudies.
                        if (studyDef.UID == 32002 || studyDef.UID == 29017)
                        {
                            StudyRecords[index].Study = studyDef;
                        }
                        // SubStudies is resized to the stored index plus one, so the record lands
                        // in the last slot; records are expected in ascending index order, because
                        // a smaller index would cut off slots above it.
                        Array.Resize(ref StudyRecords[index].SubStudies, subStudyCnt + 1);
                        StudyRecords[index].SubStudies[subStudyCnt].SubStudy = studyDef;
                        StudyRecords[index].SubStudies[subStudyCnt].isComputed = false;

                        fs.Read(dataplus, 0, 50);
                        // The full 50 bytes become the Codename, including any padding bytes in
                        // the file.
                        string Title = Encoding.ASCII.GetString(dataplus, 0, 50);
                        StudyRecords[index].SubStudies[subStudyCnt].SubStudy.Codename = Title.ToCharArray();
                        fs.Read(dataplus, 0, 20);
                    }
                }
                catch (Exception ex)
                {
                    // A failure inside the parameter loop only logs; the entry is kept with the
                    // sub studies read so far.
                    IntellectExtensions.Log(ex);
                }
            }
            catch
            {
                // Any other failure closes the file, drops the new entry and passes the exception
                // to the caller.
                fs.Close();
                Array.Resize(ref StudyRecords, StudyRecords.Length - 1);
                throw;
            }
            fs.Close();
            // Only section 0 entries get a ScripInfo filled here.
            StudyRecords[index].Section = (byte)section;
            if (section == 0)
            {
                Array.Resize(ref StudyRecords[index].ScripInfo, 1);
                StudyRecords[index].ScripInfo[0].CurExch = exch;
                StudyRecords[index].ScripInfo[0].CurCode = code;

                StudyRecords[index].ScripInfo[0].ExPos = IntellectExtensions.GetExchPosOnCode(exch, code);
                StudyRecords[index].ScripInfo[0].ScPos = broadcastConverter.ExchData[StudyRecords[index].ScripInfo[0].ExPos].LocateScripByCode(code);
                // The scrip name comes from the Name chars, cut to NameLength, of the scrip
                // located by its code.
                StudyRecords[index].ScripInfo[0].CurScName = new string(broadcastConverter.ExchData[StudyRecords[index].ScripInfo[0].ExPos].ScripData[StudyRecords[index].ScripInfo[0].ScPos].Name, 0, broadcastConverter.ExchData[StudyRecords[index].ScripInfo[0].ExPos].ScripData[StudyRecords[index].ScripInfo[0].ScPos].NameLength);

                if (StudyRecords[index].ScripInfo[0].CurExch == 'N')
                {
                    var cnt = 0;
                    // For 'N', ExchData[1] is scanned in array order for scrips with CPType 0 or
                    // less whose ULToken is the current code; the scan stops after three matches.
                    for (var j = 0; j < broadcastConverter.ExchData[1].ScripData.Length && cnt < RollOverExpiry.Length; j++)
                    {
                        if (StudyRecords[index].ScripInfo[0].CurCode ==
                            broadcastConverter.ExchData[1].ScripData[j].ULToken &&
                            broadcastConverter.ExchData[1].ScripData[j].CPType <= 0)
                        {
                            RollOverExpiry[cnt] =
                                broadcastConverter.ExchData[1].ScripData[j];
                            cnt += 1;
                        }
                    }
                    Array.Resize(ref StudyRecords[index].ScripInfo[0].Expiry, 3);
                    // Only contracts expiring after the current UTC time are kept, nearest first;
                    // with matches expiring yesterday, next week and next month, the last two
                    // remain.
                    StudyRecords[index].ScripInfo[0].Expiry =
                        RollOverExpiry.AsEnumerable()
                                      .Where(Sco => Sco.ExpiryDate > IntellectExtensions.ToInt64(DateTime.UtcNow))
                                      .OrderBy(Sco => Sco.ExpiryDate)
                                      .ToArray();

                    // An empty result becomes one default element, so later code can always read
                    // Expiry[0].
                    if (StudyRecords[index].ScripInfo[0].Expiry.Length == 0)
                    {
                        Array.Resize(ref StudyRecords[index].ScripInfo[0].Expiry, 1);
                    }
                    foreach (var expirySel in RollOverExpiry)
                    {
                        // Each of the three slots is sent, including default ones left when fewer
                        // than three matches were found.
                        broadcastConverter.SendScripCodeToIQSIfSelective('N', expirySel.Code, true);
                    }
                }
                else
                {
                    try
                    {
                        List<ScripData_Record> RollOverExpirylist = new List<ScripData_Record>();

                        // Matches share the current scrip's ULToken and have CPType 0 or less; for
                        // 'C' they must also be tokens from the earlier expiry list.
                        for (var j = 0; j < broadcastConverter.ExchData[StudyRecords[index].ScripInfo[0].ExPos].ScripData.Length; j++)
                        {
                            if (broadcastConverter.ExchData[StudyRecords[index].ScripInfo[0].ExPos].ScripData[j].CPType <= 0 && broadcastConverter.ExchData[StudyRecords[index].ScripInfo[0].ExPos].ScripData[StudyRecords[index].ScripInfo[0].ScPos].ULToken == broadcastConverter.ExchData[StudyRecords[index].ScripInfo[0].ExPos].ScripData[j].ULToken)
                            {
                                if (StudyRecords[index].ScripInfo[0].CurExch == 'C')
                                {
                                    if (ExpiryList.Contains(broadcastConverter.ExchData[StudyRecords[index].ScripInfo[0].ExPos].ScripData[j].Code))
                                    {
                                        RollOverExpirylist.Add(broadcastConverter.ExchData[StudyRecords[index].ScripInfo[0].ExPos].ScripData[j]);

                                    }
                                }
                                else
                                {
                                    RollOverExpirylist.Add(broadcastConverter.ExchData[StudyRecords[index].ScripInfo[0].ExPos].ScripData[j]);
                                }
                            }
                        }

                        RollOverExpirylist = RollOverExpirylist.OrderBy(t => t.ExpiryDate).ToList();


                        // 'C' and 'M' keep up to the four nearest contracts, others three.
                        if (StudyRecords[index].ScripInfo[0].CurExch == 'C' || StudyRecords[index].ScripInfo[0].CurExch == 'M')
                        {
                            Array.Resize(ref RollOverExpiry, Math.Min(4, RollOverExpirylist.Count));
                            Array.Resize(ref StudyRecords[index].ScripInfo[0].Expiry, 4);
                        }
                        else
                        {
                            // Other exchanges copy exactly three contracts; with fewer than three
                            // matches the copy below throws, the catch logs it, and Expiry stays
                            // as the three default entries from this resize.
                            Array.Resize(ref RollOverExpiry, 3);
                            Array.Resize(ref StudyRecords[index].ScripInfo[0].Expiry, 3);
                        }

                        for (var k = 0; k < RollOverExpiry.Length; k++)
                        {
                            RollOverExpiry[k] = RollOverExpirylist[k];
                        }

                        // As with 'N', expired contracts are removed and the rest sorted; with 'M'
                        // and four copied contracts whose nearest expired today, three remain.
                        StudyRecords[index].ScripInfo[0].Expiry =
                            RollOverExpiry.AsEnumerable()
                                          .Where(Sco => Sco.ExpiryDate > IntellectExtensions.ToInt64(DateTime.UtcNow))
                                          .OrderBy(Sco => Sco.ExpiryDate)
                                          .ToArray();
                        if (StudyRecords[index].ScripInfo[0].Expiry.Length == 0)
                        {
                            Array.Resize(ref StudyRecords[index].ScripInfo[0].Expiry, 1);
                        }

                        foreach (var expirySel in RollOverExpiry)
                        {
                            broadcastConverter.SendScripCodeToIQSIfSelective(expirySel.Exch, expirySel.Code, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        IntellectExtensions.Log(ex);
                    }


                }

                // Result arrays start empty, and STBS and SGCX get two rows that are still null.
                StudyRecords[index].ScripInfo[0].BuyResults = new float[0];
                StudyRecords[index].ScripInfo[0].SellResults = new float[0];
                StudyRecords[index].ScripInfo[0].StopLosses = new float[0];
                StudyRecords[index].ScripInfo[0].STBS = new float[2][];
                StudyRecords[index].ScripInfo[0].SGCX = new float[2][];

                // The stored date is used only when the metadata is exactly the 4-byte date; any
                // other length dates the entry with the local time of loading.
                if (lRetVal != 4)
                {
                    StudyRecords[index].ScripInfo[0].FileDate = DateTime.Now;

                }
                else
                {
                    StudyRecords[index].ScripInfo[0].FileDate = IntellectExtensions.ToDateTime(fileDate);
                }



                StudyRecords[index].ScripInfo[0].CalculateStrikeRate = true;
                // The contract named in the file is subscribed before any rollover below replaces
                // CurCode.
                broadcastConverter.SendScripCodeToIQSIfSelective(StudyRecords[index].ScripInfo[0].CurExch, StudyRecords[index].ScripInfo[0].CurCode, true);

                // RollOver Expiry

                if (exch == 'C')
                {

                    var valid = new
                    {
                        Symbol = FileName[1],

                    };

                    var ExpMonthBSEList = from m in broadcastConverter.CurrMonthExpDataList.AsEnumerable()
                                          orderby m.Expiry
                                          where new string(m.Symbol, 0, m.symbolLen) == valid.Symbol
                                          select m;


                    // The list is non-empty here as long as it hasn't changed since the earlier
                    // lookup found the chosen position in the same query; rollover depends on the
                    // nearest expiry, not on the chosen one.
                    DateTime dt = IntellectExtensions.ToDateTime(ExpMonthBSEList.ToList()[0].Expiry);

                    // With expiries today, today and next week, j = 0 finds no later date, and j =
                    // 1 switches to the third contract; the old exchange, code and positions are
                    // saved in the RollOver fields first.
                    if (dt.Date == DateTime.Today)
                    {
                        for (var j = 0; j < ExpMonthBSEList.Count() - 1; j++)
                        {
                            // The loop exits at the first strictly later expiry, and the switch
                            // goes to that contract.
                            if (ExpMonthBSEList.ToList()[j].Expiry < ExpMonthBSEList.ToList()[j + 1].Expiry)
                            {
                                StudyRecords[index].ScripInfo[0].RollOverModeOn = true;
                                StudyRecords[index].ScripInfo[0].RollOverExch = StudyRecords[index].ScripInfo[0].CurExch;
                                StudyRecords[index].ScripInfo[0].RollOverCode = StudyRecords[index].ScripInfo[0].CurCode;

                                StudyRecords[index].ScripInfo[0].CurExch = StudyRecords[index].ScripInfo[0].CurExch;

                                StudyRecords[index].ScripInfo[0].CurCode = ExpMonthBSEList.ToList()[j + 1].Token;
                                StudyRecords[index].ScripInfo[0].RollOverExPos = StudyRecords[index].ScripInfo[0].ExPos;
                                StudyRecords[index].ScripInfo[0].RollOverScPos = StudyRecords[index].ScripInfo[0].ScPos;
                                StudyRecords[index].ScripInfo[0].ExPos = IntellectExtensions.GetExchPosOnCode(StudyRecords[index].ScripInfo[0].CurExch, ExpMonthBSEList.ToList()[j + 1].Token);
                                StudyRecords[index].ScripInfo[0].ScPos = broadcastConverter.ExchData[StudyRecords[index].ScripInfo[0].ExPos].LocateScripByCode(ExpMonthBSEList.ToList()[j + 1].Token);
                                break;
                            }
                        }
                    }
                    else
                    {
                        StudyRecords[index].ScripInfo[0].RollOverModeOn = false;
                    }
                }
                else
                {
                    // For 'M', rollover needs at least two candidates and a positive expiry on the
                    // chosen contract.
                    if (exch == 'M' && ExpirySelected != null && ExpirySelected.Length > 1 && ExpirySelected[SelectPosition - 1].ExpiryDate > 0)
                    {
                        DateTime dt = IntellectExtensions.ToDateTime(ExpirySelected[SelectPosition - 1].ExpiryDate);
                        if (dt.Date == DateTime.Today)
                        {
                            // The array is sorted by expiry, so the first later date is the next
                            // contract after the chosen one.
                            for (var j = 0; j < ExpirySelected.Length; j++)
                            {
                                if (ExpirySelected[j].ExpiryDate > ExpirySelected[SelectPosition - 1].ExpiryDate)
                                {
                                    StudyRecords[index].ScripInfo[0].RollOverModeOn = true;
                                    StudyRecords[index].ScripInfo[0].RollOverExch = StudyRecords[index].ScripInfo[0].CurExch;
                                    StudyRecords[index].ScripInfo[0].RollOverCode = StudyRecords[index].ScripInfo[0].CurCode;

                                    StudyRecords[index].ScripInfo[0].CurExch = ExpirySelected[j].Exch;
                                    StudyRecords[index].ScripInfo[0].CurCode = ExpirySelected[j].Code;
                                    StudyRecords[index].ScripInfo[0].RollOverExPos = StudyRecords[index].ScripInfo[0].ExPos;
                                    StudyRecords[index].ScripInfo[0].RollOverScPos = StudyRecords[index].ScripInfo[0].ScPos;
                                    StudyRecords[index].ScripInfo[0].ExPos = IntellectExtensions.GetExchPosOnCode(ExpirySelected[j].Exch, ExpirySelected[j].Code);
                                    StudyRecords[index].ScripInfo[0].ScPos = broadcastConverter.ExchData[StudyRecords[index].ScripInfo[0].ExPos].LocateScripByCode(ExpirySelected[j].Code);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            StudyRecords[index].ScripInfo[0].RollOverModeOn = false;
                        }
                    }

                    // For 'M' and other exchanges, after any rollover, the contract now current is
                    // subscribed as well.
                    broadcastConverter.SendScripCodeToIQSIfSelective(StudyRecords[index].ScripInfo[0].CurExch, StudyRecords[index].ScripInfo[0].CurCode, true);
                }
            }
            // Every loaded strategy starts stopped; a section 0 one, which alone has its
            // ScripInfo here, also has its shift state reset.
            StudyRecords[index].Status = TNewRunningStatus.STOPPED;
            if (section == 0)
            {
                StudyRecords[index].ScripInfo[0].ShiftedForToday = false;
                StudyRecords[index].ScripInfo[0].ShiftStatus = "";
                StudyRecords[index].ScripInfo[0].ShiftStatusTime = -1;
                StudyRecords[index].ScripInfo[0].ShiftedResultNxtPos = -1;
                StudyRecords[index].ScripInfo[0].ManualPublish = false;
            }

            try
            {
                // Find looks up the table's key of exchange, code and strategy code; after a
                // rollover the code is the new contract, and a duplicate leaves the existing row
                // untouched.
                if (StudiesLoadedTable.Rows.Find(new object[] { StudyRecords[index].ScripInfo[0].CurExch, StudyRecords[index].ScripInfo[0].CurCode, iByteCode }) == null)
                {
                    // New rows get an empty string and false for their last two columns.
                    StudiesLoadedTable.Rows.Add(new object[] { StudyRecords[index].ScripInfo[0].CurExch, StudyRecords[index].ScripInfo[0].CurCode, iByteCode, "", false });
                }
            }
            catch (Exception ex)
            {
                // A failure while adding the row is only logged and doesn't undo the loaded entry.
                IntellectExtensions.Log(ex);
            }
        }
    }
}
