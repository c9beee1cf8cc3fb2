/*
 * Loads one saved strategy study file into a new StudyRecords slot and first upgrades older file
 * layouts in place; it also handles form load, publishing stop-loss histories and incoming
 * broadcast-complete records. LoadStudyFile2 reads a version tag and calls UpgradeStudyFile for
 * any version other than 195, so the stream is rewritten to the 195 layout before the exchange,
 * scrip code, bar settings and sub-study definitions are read. For section 0 it resolves the scrip
 * in broadcastConverter.ExchData, builds the expiry list, requests scrip codes and can switch to a
 * later contract on expiry day. StudyRecords, broadcastConverter and StudiesLoadedTable are shared
 * state: OnPublishClick reads the running records, and HandleBroadcastComplete tracks the latest
 * time per exchange before queuing work on MainWorker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using WeifenLuo.WinFormsUI.Docking;
using System.Text;
using CommonTypes;
using CommonTypes.EOD;

namespace HelperUtility
{
    public partial class StrategyForm : DockContent
    {
        /// <summary>
        /// Reads fileName and appends one StudyRecords entry, or leaves StudyRecords unchanged when
        /// the header, scrip or contract sequence is rejected. For exchanges 'C' and 'M', the bare
        /// file name split on '_' and '.' supplies the contract: token 1 is matched against scrip
        /// names and token 2 is the sequence. For example, "X_ABC_2.dat" gives the tokens X, ABC, 2
        /// and dat, so the second ABC contract by expiry is used.
        /// </summary>
        private void LoadStudyFile2(string fileName, int section)
        {
            byte[] int32 = new byte[4];
            byte[] readbuf;
            // Splitting on '\\' keeps only the last path segment, so folder names never reach the
            // token split.
            String[] strtemp = fileName.Split(new char[] { '\\' });
            strtemp = strtemp[strtemp.Length - 1].Split(new char[] { '_', '.' });
            int lastRead = 0, length = 0;
            String tempString = "";
            TStudyDefinitionRecord oTsdrRec;
            int studyid, i, code;
            char exch;

            int j = 1;
            // Sized for a 4-byte id followed by one marshalled TStudyDefinitionRecord; the same
            // buffer is reused for the smaller fixed-size reads below.
            byte[] dummybuf = new byte[4 + Marshal.SizeOf(typeof(TStudyDefinitionRecord))];
            ScripData_Record[] scpdata = null;
            // Holds up to three related contracts for the expiry list; for 'C' and 'M' it is grown
            // to four further down.
            ScripData_Record[] expr = new ScripData_Record[3];

            // ReadWrite access is needed because UpgradeStudyFile rewrites this same stream. A
            // missing file is created empty, then fails the length check and is rejected.
            FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);

            // The new slot is appended before any validation; each early return below shrinks the
            // array again, so a rejected file leaves StudyRecords unchanged. An exception while the
            // file is read does the same and closes the file before it is passed on.
            int j1 = StudyRecords.Length;
            Array.Resize(ref StudyRecords, j1 + 1);

            try
            {
                // The first 4 bytes are either a version tag in 180..195 or, in an untagged file,
                // already the length prefix of the timestamp block.
                fs.Read(int32, 0, 4);
                int versioncheck = BitConverter.ToInt32(int32, 0);

                if ((versioncheck >= 180) && (versioncheck <= 195))
                {
                    // For tagged files the next 4 bytes are the length prefix. For untagged files
                    // int32 already holds it, so both paths leave the prefix in int32.
                    fs.Read(int32, 0, 4);
                }
                else
                {
                    // Untagged files are treated as version 180 and are upgraded.
                    versioncheck = 180;
                }

                // After a completed rewrite the stream sits at offset 8, just past the new version
                // tag and length prefix. The timestamp block keeps its length, so the prefix still
                // held in int32 stays valid.
                if (versioncheck != 195) UpgradeStudyFile(ref fs, versioncheck);

                lastRead = BitConverter.ToInt32(int32, 0);
                // The block must hold at least the 4-byte timestamp and fit in the rest of the
                // file. For example, a prefix of 4 with 100 bytes remaining passes, while a prefix
                // of 200 fails.
                if (lastRead < 4 || lastRead > fs.Length - fs.Position)
                {
                    fs.Close();
                    Array.Resize(ref StudyRecords, StudyRecords.Length - 1);
                    return;
                }
                readbuf = new byte[lastRead];
                fs.Read(readbuf, 0, lastRead);
                // The first 4 bytes of the block are the stored timestamp. It is used as FileDate
                // only when the block is exactly 4 bytes long.
                length = BitConverter.ToInt32(readbuf, 0);

                // The fixed layout after the block is a 1-byte exchange char, a 4-byte code, a
                // 4-byte intraday bar size, a 1-byte chart period and a 4-byte study count.
                fs.Read(dummybuf, 0, 1);
                exch = (char)dummybuf[0];
                fs.Read(dummybuf, 0, 4);
                code = 0;

                // For 'C' and 'M' the stored code is ignored, and the contract is chosen from the
                // file name instead.
                if (exch == 'C' || exch == 'M')
                {
                    // strtemp[2] is the third token after splitting the bare file name on '_' and '.';
                    // a name with fewer tokens is rejected.
                    if (strtemp.Length < 3)
                    {
                        fs.Close();
                        Array.Resize(ref StudyRecords, StudyRecords.Length - 1);
                        return;
                    }
                    // A non-numeric sequence falls back to the first contract.
                    if (!Int32.TryParse(strtemp[2], out j))
                    {
                        j = 1;
                        MessageBox.Show("Last File Sequence is not a product of 1C/2C/3C, Consider the value as 1C");
                    }
                    // Uses exchange data 3 for 'C' and 5 for 'M'. Scrips whose name contains token
                    // 1 are ordered by expiry date, so sequence j picks the j-th nearest expiry;
                    // with three matches and j = 2, scpdata[1] is used.
                    var txtTokens = from token in broadcastConverter.ExchData[exch == 'C' ? 3 : 5].ScripData.AsEnumerable()
                                    where token.ScripName.Contains(strtemp[1])
                                    orderby token.ExpiryDate
                                    select token;

                    scpdata = txtTokens.ToArray();
                    // A sequence larger than the number of matching contracts rejects the file,
                    // and so does j = 1 when nothing matches.
                    if (j > scpdata.Length)
                    {
                        MessageBox.Show("No of Different Contracts are less than your file sequence", "Alert", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        fs.Close();
                        Array.Resize(ref StudyRecords, StudyRecords.Length - 1);
                        return;
                    }
                    else
                    {
                        code = scpdata[j - 1].Code;
                    }
                }
                else
                {
                    code = BitConverter.ToInt32(dummybuf, 0);
                }

                // The exchange position is derived from exch and code, and a code that cannot be
                // located there rejects the file.
                int position = IntellectExtensions.GetExchPosOnCode(exch, code);

                if (broadcastConverter.ExchData[position].LocateScripByCode(code) < 0)
                {
                    fs.Close();
                    Array.Resize(ref StudyRecords, StudyRecords.Length - 1);
                    return; //Scrip not available.
                }

                fs.Read(dummybuf, 0, 4);
                StudyRecords[j1].IDayBarSize = BitConverter.ToInt32(dummybuf, 0);

                fs.Read(dummybuf, 0, 1);
                StudyRecords[j1].ChartPeriod = (char)dummybuf[0];

                fs.Read(dummybuf, 0, 4);
                int studyCount = BitConverter.ToInt32(dummybuf, 0);

                // Errors while sub-studies are read are logged, and the partly filled record is
                // kept. Errors before this point drop the slot and are rethrown by the outer
                // catch.
                try
                {
                    for (i = 0; i < studyCount; i++)
                    {
                        // Each entry is a 4-byte study id, a marshalled definition, a 50-byte code
                        // name and 20 more bytes. A short id read or a negative id ends the loop
                        // early.
                        if (fs.Read(dummybuf, 0, 4) < 4) break;
                        studyid = BitConverter.ToInt32(dummybuf, 0);
                        if (studyid < 0) break;

                        fs.Read(dummybuf, 0, dummybuf.Length - 4);
                        oTsdrRec = dummybuf.ToStructure<TStudyDefinitionRecord>();

                        // Definitions with these UIDs also become the record's main Study. Every
                        // definition, these included, is stored as a sub-study.
                        if ((oTsdrRec.UID == 32002) || (oTsdrRec.UID == 29017))
                        {
                            StudyRecords[j1].Study = oTsdrRec;
                        }

                        // SubStudies is resized to studyid + 1 so that index studyid exists; for
                        // example, id 5 gives six slots.
                        Array.Resize(ref StudyRecords[j1].SubStudies, studyid + 1);
                        StudyRecords[j1].SubStudies[studyid].SubStudy = oTsdrRec;
                        StudyRecords[j1].SubStudies[studyid].isComputed = false;

                        fs.Read(dummybuf, 0, 50);
                        tempString = Encoding.ASCII.GetString(dummybuf, 0, 50);
                        // The 50-byte name read from the file replaces the Codename held inside
                        // the marshalled definition.
                        StudyRecords[j1].SubStudies[studyid].SubStudy.Codename = tempString.ToCharArray();

                        // The 20 trailing bytes are skipped here; UpgradeStudyFile stores the same
                        // bytes as PassWord.
                        fs.Read(dummybuf, 0, 20);
                    }
                }
                catch (Exception e) { e.Log(); }
            }
            catch
            {
                // Any failure outside the inner loop closes the file, removes the new slot and
                // passes the exception on.
                fs.Close();
                Array.Resize(ref StudyRecords, StudyRecords.Length - 1);
                throw;
            }

            fs.Close();

            // The section is stored as a byte, so values above 255 wrap.
            StudyRecords[j1].Section = (byte)section;

            // Only section 0 fills ScripInfo here; the shift fields after this block are set
            // for section 0 only.
            if (section == 0)
            {
                // ScripInfo gets exactly one entry. The exchange and scrip positions are resolved
                // again from exch and code, and the display name is copied from the scrip's Name
                // up to NameLength.
                Array.Resize(ref StudyRecords[j1].ScripInfo, 1);
                StudyRecords[j1].ScripInfo[0].CurExch = exch;
                StudyRecords[j1].ScripInfo[0].CurCode = code;
                StudyRecords[j1].ScripInfo[0].ExPos = IntellectExtensions.GetExchPosOnCode(exch, code);
                StudyRecords[j1].ScripInfo[0].ScPos = broadcastConverter.ExchData[StudyRecords[j1].ScripInfo[0].ExPos].LocateScripByCode(code);
                StudyRecords[j1].ScripInfo[0].CurScName = new String(broadcastConverter.ExchData[StudyRecords[j1].ScripInfo[0].ExPos].ScripData[StudyRecords[j1].ScripInfo[0].ScPos].Name, 0, broadcastConverter.ExchData[StudyRecords[j1].ScripInfo[0].ExPos].ScripData[StudyRecords[j1].ScripInfo[0].ScPos].NameLength);

                // For 'N', up to three non-option contracts on exchange data 1 whose underlying
                // token equals the current code fill expr; further matches are ignored so the
                // three-slot array is not overrun.
                if (StudyRecords[j1].ScripInfo[0].CurExch == 'N')
                {
                    int no = 0;
                    for (int no1 = 0; no1 < broadcastConverter.ExchData[1].ScripData.Length && no < expr.Length; no1++)
                    {
                        if (StudyRecords[j1].ScripInfo[0].CurCode == broadcastConverter.ExchData[1].ScripData[no1].ULToken && broadcastConverter.ExchData[1].ScripData[no1].CPType <= 0)
                        {
                            expr[no] = broadcastConverter.ExchData[1].ScripData[no1];
                            no = no + 1;
                        }
                    }

                    // Expiry is first sized to three, then replaced by the expr entries with a
                    // positive Code, sorted by code. Unfilled expr slots are left out.
                    Array.Resize(ref StudyRecords[j1].ScripInfo[0].Expiry, 3);
                    ref ScripInfoRec ex = ref StudyRecords[j1].ScripInfo[0];
                    IEnumerable<ScripData_Record> txtTokens = expr.AsEnumerable().Where(sc => sc.Code > 0);
                    ex.Expiry = txtTokens.OrderBy(sc => sc.Code).ToArray();

                    // An empty result is padded to one default entry so that Expiry[0] exists.
                    if (StudyRecords[j1].ScripInfo[0].Expiry.Length == 0) Array.Resize(ref StudyRecords[j1].ScripInfo[0].Expiry, 1);
                    // All three expr slots are passed on, whether they were filled or not.
                    foreach (ScripData_Record oScp in expr)
                    {
                        broadcastConverter.SendScripCodeToIQSIfSelective('N', oScp.Code, true);
                    }
                }
                else
                {
                    // Collects every non-option scrip (CPType <= 0) on the same exchange position
                    // whose ULToken equals the current scrip's, then orders them by code.
                    try
                    {
                        List<ScripData_Record> txtTokens = new List<ScripData_Record>();
                        int no1 = 0;

                        for (int no = 0; no < broadcastConverter.ExchData[StudyRecords[j1].ScripInfo[0].ExPos].ScripData.Length; no++)
                        {
                            if ((broadcastConverter.ExchData[StudyRecords[j1].ScripInfo[0].ExPos].ScripData[no].CPType <= 0) &&
                                ((broadcastConverter.ExchData[StudyRecords[j1].ScripInfo[0].ExPos].ScripData[StudyRecords[j1].ScripInfo[0].ScPos].ULToken == broadcastConverter.ExchData[StudyRecords[j1].ScripInfo[0].ExPos].ScripData[no].ULToken)))
                            {
                                txtTokens.Add(broadcastConverter.ExchData[StudyRecords[j1].ScripInfo[0].ExPos].ScripData[no]);
                                no1 = no1 + 1;
                            }
                        }
                        txtTokens = txtTokens.OrderBy(sc => sc.Code).ToList();

                        // 'C' and 'M' take the first four collected contracts and other exchanges
                        // the first three. With fewer matches the indexing throws; the exception
                        // is logged and the rest of this branch is skipped.
                        if (StudyRecords[j1].ScripInfo[0].CurExch == 'C' || StudyRecords[j1].ScripInfo[0].CurExch == 'M')
                        {
                            Array.Resize(ref expr, 4);
                            Array.Resize(ref StudyRecords[j1].ScripInfo[0].Expiry, 4);
                            expr[3] = txtTokens[3];
                        }
                        else
                        {
                            Array.Resize(ref expr, 3);
                            Array.Resize(ref StudyRecords[j1].ScripInfo[0].Expiry, 3);
                        }
                        expr[0] = txtTokens[0];
                        expr[1] = txtTokens[1];
                        expr[2] = txtTokens[2];

                        ref ScripInfoRec ex = ref StudyRecords[j1].ScripInfo[0];
                        IEnumerable<ScripData_Record> txtTokens1 = expr.AsEnumerable().Where(sc => sc.Code > 0);
                        ex.Expiry = txtTokens1.OrderBy(sc => sc.Code).ToArray();


                        if (StudyRecords[j1].ScripInfo[0].Expiry.Length == 0) Array.Resize(ref StudyRecords[j1].ScripInfo[0].Expiry, 1);
                        // Each contract is requested under its own exchange char.
                        foreach (ScripData_Record oScp in expr)
                        {
                            broadcastConverter.SendScripCodeToIQSIfSelective(oScp.Exch, oScp.Code, true);
                        }
                    }
                    catch (Exception e) { e.Log(); }
                }
                // The result arrays start empty, and STBS and SGCX get two null inner arrays each.
                StudyRecords[j1].ScripInfo[0].BuyResults = new float[0];
                StudyRecords[j1].ScripInfo[0].SellResults = new float[0];
                StudyRecords[j1].ScripInfo[0].StopLosses = new float[0];
                StudyRecords[j1].ScripInfo[0].STBS = new float[2][];
                StudyRecords[j1].ScripInfo[0].SGCX = new float[2][];
                // A timestamp block of exactly 4 bytes supplies FileDate from the stored value;
                // any longer block uses the current time.
                if (lastRead != 4)
                    StudyRecords[j1].ScripInfo[0].FileDate = DateTime.Now;
                else
                    StudyRecords[j1].ScripInfo[0].FileDate = length.ToDateTime();
                StudyRecords[j1].ScripInfo[0].CalculateStrikeRate = true;
                // The current contract is requested both before and after the roll-over check, so
                // a contract switched to by roll-over is requested as well.
                broadcastConverter.SendScripCodeToIQSIfSelective(StudyRecords[j1].ScripInfo[0].CurExch, StudyRecords[j1].ScripInfo[0].CurCode, true);
                // Roll-over applies when there is more than one matching contract and the chosen
                // one has a positive expiry. If that expiry is today, the first contract in expiry
                // order with a later expiry becomes current, and the old exchange, code and
                // positions move to the RollOver fields. For example, with contracts expiring
                // today and next month and j = 1, the next-month contract becomes current.
                if (exch == 'C' || exch == 'M')
                {
                    if (scpdata != null && scpdata.Length > 1 && scpdata[j - 1].ExpiryDate > 0)
                    {
                        DateTime stExpDate = scpdata[j - 1].ExpiryDate.ToDateTime();

                        if (stExpDate.Date == DateTime.Today)
                        {
                            for (int no = 0; no < scpdata.Length; no++)
                            {
                                if (scpdata[no].ExpiryDate > scpdata[j - 1].ExpiryDate)
                                {
                                    StudyRecords[j1].ScripInfo[0].RollOverModeOn = true;
                                    StudyRecords[j1].ScripInfo[0].RollOverExch = StudyRecords[j1].ScripInfo[0].CurExch;
                                    StudyRecords[j1].ScripInfo[0].RollOverCode = StudyRecords[j1].ScripInfo[0].CurCode;

                                    StudyRecords[j1].ScripInfo[0].CurExch = scpdata[no].Exch;
                                    StudyRecords[j1].ScripInfo[0].CurCode = scpdata[no].Code;

                                    StudyRecords[j1].ScripInfo[0].RollOverExPos = StudyRecords[j1].ScripInfo[0].ExPos;
                                    StudyRecords[j1].ScripInfo[0].RollOverScPos = StudyRecords[j1].ScripInfo[0].ScPos;

                                    StudyRecords[j1].ScripInfo[0].ExPos = IntellectExtensions.GetExchPosOnCode(scpdata[no].Exch, scpdata[no].Code);
                                    StudyRecords[j1].ScripInfo[0].ScPos = broadcastConverter.ExchData[StudyRecords[j1].ScripInfo[0].ExPos].LocateScripByCode(scpdata[no].Code);

                                    break;
                                }
                            }
                        }
                        else
                        {
                            // RollOverModeOn is cleared only when the chosen contract does not
                            // expire today; the other cases leave it unchanged.
                            StudyRecords[j1].ScripInfo[0].RollOverModeOn = false;
                        }
                    }
                }
                broadcastConverter.SendScripCodeToIQSIfSelective(StudyRecords[j1].ScripInfo[0].CurExch, StudyRecords[j1].ScripInfo[0].CurCode, true);
            }

            // Every loaded record starts in the STOPPED state, whatever its section.
            StudyRecords[j1].Status = TNewRunningStatus.STOPPED;

            if (section == 0)
            {
                StudyRecords[j1].ScripInfo[0].ShiftedForToday = false;

                StudyRecords[j1].ScripInfo[0].ShiftStatus = "SHIFT";
                StudyRecords[j1].ScripInfo[0].ShiftStatusTime = -1;
                StudyRecords[j1].ScripInfo[0].ShiftedResultNxtPos = -1;
                StudyRecords[j1].ScripInfo[0].ManualPublish = false;
            }

            try
            {
                // The table is keyed by exchange, code and 0, and a row is added only when that
                // key is absent, so several studies on one scrip add a single row. Any exception
                // here is logged and does not undo the load.
                if (StudiesLoadedTable.Rows.Find(new object[] { StudyRecords[j1].ScripInfo[0].CurExch, StudyRecords[j1].ScripInfo[0].CurCode, 0 }) == null)
                {
                    StudiesLoadedTable.Rows.Add(new object[] { StudyRecords[j1].ScripInfo[0].CurExch, StudyRecords[j1].ScripInfo[0].CurCode, 0, "", false });
                }
            }
            catch (Exception e) { e.Log(); }
        }

        /// <summary>
        /// Rewrites an older study file in place to the version 195 layout and leaves fs at offset
        /// 8, which is where LoadStudyFile2 continues reading. Old definitions are read at the size
        /// given for versioncheck, converted by Constants.ConvertStructure and written back in the
        /// current TStudyDefinitionRecord form. An empty file or an out-of-range length prefix
        /// returns before anything is written.
        /// </summary>
        private void UpgradeStudyFile(ref FileStream fs, int versioncheck)
        {
            TStudyDefinitionRecord[] arrStr;

            byte[] int32 = new byte[4];
            byte[] buf;

            // Skips the 4-byte leading value when LoadStudyFile2 read it as the version; an
            // untagged file starts directly with the length prefix.
            fs.Position = 0;
            if (fs.Length <= 0) return;
            fs.Read(int32, 0, 4);
            int lead = BitConverter.ToInt32(int32, 0);
            fs.Position = (lead >= 180 && lead <= 195) ? 4 : 0;

            fs.Read(int32, 0, 4);
            int lastRead = 0;
            lastRead = BitConverter.ToInt32(int32, 0);
            if (lastRead < 4 || lastRead > fs.Length - fs.Position) return;

            byte[] readbuf = new byte[lastRead];

            fs.Read(readbuf, 0, lastRead);
            lastRead = BitConverter.ToInt32(readbuf, 0);

            // Reused for every fixed-size read that follows, from the 4-byte count to each old
            // definition.
            byte[] strategyTypeMem = new byte[Marshal.SizeOf(typeof(TStudyDefinitionRecord))];
            int length, os, k, q, r;

            byte[] strFTypeMem = new byte[1];
            // These header fields are copied unchanged and in order: 1 byte, 4 bytes, 4 bytes and
            // 1 byte, followed by the 4-byte sub-study count.
            fs.Read(strFTypeMem, 0, 1);

            byte[] intBarMem = new byte[4];
            fs.Read(intBarMem, 0, 4);

            byte[] oFontNameMem = new byte[4];
            fs.Read(oFontNameMem, 0, 4);

            byte[] oFontStyleMem = new byte[1];
            fs.Read(oFontStyleMem, 0, 1);

            fs.Read(strategyTypeMem, 0, 4);
            int len = BitConverter.ToInt32(strategyTypeMem, 0);

            // Read the Count from file stream. So, that till the count is reached the headers and items are read.
            arrStr = new TStudyDefinitionRecord[150];

            // Ids outside 0..149 are skipped by seeking past 70 bytes, the 50-byte name plus the
            // 20-byte field. A short id read stops the loop.
            for (os = 0; os < len; os++)
            {
                if (fs.Read(strategyTypeMem, 0, 4) < 4) break;   // Read and assign the Serial Number of Study

                k = BitConverter.ToInt32(strategyTypeMem, 0);

                // The size of an old definition depends on versioncheck, so reading one advances
                // the stream by that version's size.
                fs.Read(strategyTypeMem, 0, Constants.GetStructureSize(versioncheck));

                if (k < 0 || k >= arrStr.Length)
                {
                    fs.Seek(70, SeekOrigin.Current);
                    continue;
                }

                arrStr[k] = Constants.ConvertStructure(strategyTypeMem, versioncheck);

                fs.Read(strategyTypeMem, 0, 50);
                arrStr[k].Codename = Encoding.ASCII.GetChars(strategyTypeMem, 0, 50);

                fs.Read(strategyTypeMem, 0, 20);
                arrStr[k].PassWord = Encoding.ASCII.GetChars(strategyTypeMem, 0, 20);
            }

            // The file is rewritten in place from offset 0: version 195, a 4-byte length prefix,
            // then the timestamp block at its original length, starting with a 4-byte timestamp.
            // The original timestamp is kept when positive, otherwise the current time in seconds
            // is written.
            fs.Position = 0;
            fs.Write(BitConverter.GetBytes(195), 0, 4);

            double tsp;
            // A positive stored timestamp is kept; for example, 1000 is written back as 1000. Zero
            // or a negative value is replaced by the current time in seconds, rounded to an int.
            if (lastRead > 0)
            {
                tsp = lastRead;
            }
            else
            {
                tsp = DateTime.Now.ToTotalSeconds();
            }

            buf = BitConverter.GetBytes(Convert.ToInt32(tsp));
            // Only the first 4 bytes of the block are replaced; the rest of the block is written
            // back unchanged.
            Array.Copy(buf, readbuf, buf.Length);
            fs.Write(BitConverter.GetBytes(readbuf.Length), 0, 4);
            fs.Write(readbuf, 0, readbuf.Length);

            fs.Write(strFTypeMem, 0, strFTypeMem.Length);

            fs.Write(intBarMem, 0, intBarMem.Length);

            fs.Write(oFontNameMem, 0, oFontNameMem.Length);

            fs.Write(oFontStyleMem, 0, oFontStyleMem.Length);

            length = 0;
            // The count covers only slots 2 and up that are assigned or have Reserved5 set, and
            // the loop below writes only those slots, so the count matches the records written.
            for (q = 2; q < arrStr.Length; q++)
            {
                if (arrStr[q].isAssigned || arrStr[q].Reserved5 != 0)
                {
                    length++;
                }
            }
            buf = BitConverter.GetBytes(length);
            fs.Write(buf, 0, buf.Length);

            for (r = 2; r < arrStr.Length; r++)
            {
                if (!arrStr[r].isAssigned && arrStr[r].Reserved5 == 0) continue;

                // Each record is written as its slot index, the definition bytes, the code name
                // and PassWord. This matches the entry layout LoadStudyFile2 reads: a 4-byte id, a
                // definition, 50 bytes and 20 bytes.
                buf = BitConverter.GetBytes(r);
                fs.Write(buf, 0, buf.Length);

                buf = arrStr[r].ToByteArray();
                fs.Write(buf, 0, buf.Length);

                buf = Encoding.ASCII.GetBytes(arrStr[r].Codename);
                fs.Write(buf, 0, buf.Length);

                buf = Encoding.ASCII.GetBytes(arrStr[r].PassWord);
                fs.Write(buf, 0, buf.Length);
            }

            // A bool true and the form's Height, Width, Left and Top follow the records.
            // LoadStudyFile2 reads no further than the study entries.
            buf = BitConverter.GetBytes(!false);
            fs.Write(buf, 0, buf.Length);

            buf = BitConverter.GetBytes(this.Height);
            fs.Write(buf, 0, buf.Length);

            buf = BitConverter.GetBytes(this.Width);
            fs.Write(buf, 0, buf.Length);

            buf = BitConverter.GetBytes(this.Left);
            fs.Write(buf, 0, buf.Length);

            buf = BitConverter.GetBytes(this.Top);
            fs.Write(buf, 0, buf.Length);

            // After the flush, the position returns to 8 so the caller reads the timestamp block
            // from the rewritten data.
            fs.Flush();
            fs.Position = 8;
        }

        /// <summary>
        /// Shows the progress bar with a 500 ms timer and clears the history-received flags on the
        /// loaded records. When nothing is connected it reads a saved date, then starts
        /// ReloadSectionOne on a task-pool thread.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            loadProgressBar.Visible = true;
            progressTimer.Interval = 500;
            progressTimer.Enabled = true;

            HighlightButton(LoadButton2);

            for (int i = 0; i < StudyRecords.Length; i++)
            {
                // Section 0 records clear only their single ScripInfo entry; other sections clear
                // every entry.
                if (StudyRecords[i].Section == 0)
                {
                    StudyRecords[i].ScripInfo[0].IDayHistoryRecvd = false;
                }
                else
                {
                    for (int j = 0; j < StudyRecords[i].ScripInfo.Length; j++)
                    {
                        StudyRecords[i].ScripInfo[j].IDayHistoryRecvd = false;
                    }
                }
            }

            // The saved date is read only when the limited intraday property is off and none of
            // the three connections is up.
            if ((broadcastConverter.CallLimitedIntraProperty == false) && (broadcastConverter.Connection.isIQSConnected == false) &&
                (broadcastConverter.Connection.isServerForChartsConnected == false) && (broadcastConverter.Connection.isStrategyServerConnected == false))
            {
                if (File.Exists(BroadCastConverterObj.SettingPath + "SDbf3030.fg3") == true)
                {
                    string[] lines = File.ReadAllLines(BroadCastConverterObj.SettingPath + "SDbf3030.fg3");
                    if (lines.Length > 0)
                    {
                        // The first line is split on '-' into year, month and day. With fewer than
                        // three parts, SavedDate and barsTrimmed are left unchanged.
                        string[] arrayDateTime = lines[0].Split('-');
                        if (arrayDateTime.Length >= 3)
                        {
                            int year = Convert.ToInt32(arrayDateTime[0]), month = Convert.ToInt32(arrayDateTime[1]), day = Convert.ToInt32(arrayDateTime[2]);
                            SavedDate = new DateTime(year, month, day);
                            barsTrimmed = true;
                        }
                    }
                }
            }

            // ReloadSectionOne runs off the UI thread, so this handler returns straight away.
            Task.Factory.StartNew(ReloadSectionOne);
        }

        /// <summary>
        /// For each running record that has SignalsData, builds one payload of stop-loss histories
        /// and sends it to the EOD server. A log line is appended once after all records have been
        /// handled.
        /// </summary>
        private void OnPublishClick(object sender, EventArgs e)
        {
            List<byte> lststr = new List<byte>();

            if (StudyRecords == null) return;

            HighlightButton(publishButton);

            ColorfulChartsCompleteRecord data;

            for (int i = 0; i < StudyRecords.Length; i++)
            {
                // lststr is cleared for each record, so every send holds only that record's
                // signals. Several signals of one record are concatenated, each as a header
                // followed by its details.
                lststr.Clear();

                if (StudyRecords[i].Status == TNewRunningStatus.RUNNING)
                {
                    if (StudyRecords[i].ScripInfo[0].SignalsData != null)
                    {
                        // data is reused across signals: StrategyType is set once per record,
                        // while exchange, code and count are set per signal.
                        data.StrategyType = StudyRecords[i].StrategyType;

                        for (int j = 0; j < StudyRecords[i].ScripInfo[0].SignalsData.Length; j++)
                        {
                            if (StudyRecords[i].ScripInfo[0].SignalsData[j].SLRevisedHistory != null)
                            {
                                data.Exch = StudyRecords[i].ScripInfo[0].CurExch;
                                data.Code = StudyRecords[i].ScripInfo[0].CurCode;
                                // Count is the history length plus one, cast to ushort. For
                                // example, two revisions give Count 3: entries 0 and 1 come from
                                // SLRevisedHistory and entry 2 from ExitDate and CurrStopLoss.
                                data.Count = (ushort)(StudyRecords[i].ScripInfo[0].SignalsData[j].SLRevisedHistory.Length + 1);

                                lststr.AddRange(data.ToByteArray());

                                ColorFulChartsDetailRec[] oSl = new ColorFulChartsDetailRec[data.Count];

                                for (ushort b = 0; b < data.Count; b++)
                                {
                                    if (b == (data.Count - 1))
                                    {
                                        oSl[b].DtM = StudyRecords[i].ScripInfo[0].SignalsData[j].ExitDate;
                                        oSl[b].Rate = StudyRecords[i].ScripInfo[0].SignalsData[j].CurrStopLoss;

                                        lststr.AddRange(oSl[b].ToByteArray());
                                    }
                                    else
                                    {
                                        oSl[b].DtM = StudyRecords[i].ScripInfo[0].SignalsData[j].SLRevisedHistory[b].Dtm;
                                        oSl[b].Rate = StudyRecords[i].ScripInfo[0].SignalsData[j].SLRevisedHistory[b].SLValue;

                                        lststr.AddRange(oSl[b].ToByteArray());
                                    }
                                }
                            }
                        }

                        // One request is sent per record with SignalsData, even when no signal had
                        // history and the payload is empty.
                        broadcastConverter.SendRequestToEODServer(70, lststr.ToArray(), StringResources.Strings.Get(2556), 0);
                    }
                }
            }

            AppendLog(StringResources.Strings.Get(121064));
        }

        /// <summary>
        /// Wraps rec in a BroadcastContext and drops records whose ZJunk3 is neither 65 nor 72. It
        /// then updates the latest time per exchange and queues context.Process on MainWorker.
        /// </summary>
        private void HandleBroadcastComplete(IBcastCompleteRec rec)
        {
            BroadcastContext context = new BroadcastContext();
            context.Owner = this;
            context.Rec = rec;

            if (context.Rec.ZJunk3 != 65 && context.Rec.ZJunk3 != 72) return;

            if (context.Rec.Time > 0)
            {
                if (context.Rec.ExchChar == 'N')
                {
                    // For 'N', a time above MaxAllowedTime drops the record without queuing it;
                    // the other exchanges have no such limit.
                    if (context.Rec.Time > MaxAllowedTime) return;
                    if (context.Rec.Time > LastNTime) LastNTime = context.Rec.Time;
                }
                else if (context.Rec.ExchChar == 'M')
                {
                    if (context.Rec.Time > LastMTime) LastMTime = context.Rec.Time;
                }
                else if (context.Rec.ExchChar == 'C' && context.Rec.Time > LastCTime)
                {
                    // A 'C' time only raises LastCTime; a lower time still lets the record reach
                    // the queue.
                    LastCTime = context.Rec.Time;
                }
            }

            // Processing is deferred to MainWorker, and the context carries both the form and the
            // record.
            MainWorker.EnqueueItem(new Action(context.Process));
        }
    }
}
