/*
 * Keeps the program's groups, group members, group categories and corporate-action records in
 * static arrays shared by every instance, loading them from and saving them to files of fixed-size
 * binary records. Group and member records are keyed by a type character plus a group code.
 * SaveGroup and SaveMember write type 'U' records to one pair of files, SaveGroupPredefined and
 * SaveMemberPredefined write all other types to another pair, and LoadGroup and LoadMember read
 * both files of a pair and concatenate them. Deletion only marks a record with type ' ', so
 * PackGroup or PackMember must run to remove those holes before saving. Shortlist methods fill
 * MemberSel, GroupSel and CorpActSel with the matching records, and most methods log exceptions
 * through IntellectExtensions.Log rather than throwing them.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CommonTypes;
using CommonTypes.EOD;

namespace HelperUtility
{
    /// <summary>
    /// Instances share the static Group, Member, GroupCate and corporate-action tables, while
    /// ArrayGroupCate, MemberSel, GroupSel and CorpActLastIDNum belong to each instance.
    /// </summary>
    class GroupsMember
    {
        /// <summary>
        /// Equals the number of category strings that LoadGroupCate reads; LoadGroupCate uses its
        /// own literal 8 rather than this constant, so both must change together.
        /// </summary>
        public const int MaxGroupCate = 8;

        /// <summary>
        /// Highest IDNum found by the most recent LoadCorpAct; it is reset to 0 first, so it stays
        /// 0 when the file is empty.
        /// </summary>
        public int CorpActLastIDNum = 0;

        /// <summary>
        /// Rebuilds the static Member array from two record files: first every whole record of
        /// GroupMemberFile, then every whole record of GroupMemberPredefinedFile, appended in file
        /// order. Unlike LoadGroup, it does not sort the result. Any exception is logged and leaves
        /// Member as it was at that point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadMember()
        {
            try
            {

                FileStream _fs, _fsPredefined;
                // A missing file is created empty, so its length is 0 and it contributes no
                // records rather than causing an error.
                if (File.Exists(Globals.GroupMemberFile) == true)
                {
                    _fs = new FileStream(Globals.GroupMemberFile, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                }
                else
                {
                    _fs = new FileStream(Globals.GroupMemberFile, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                }
                if (File.Exists(Globals.GroupMemberPredefinedFile) == true)
                {
                    _fsPredefined = new FileStream(Globals.GroupMemberPredefinedFile, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                }
                else if (File.Exists(Globals.FolderDataString + Globals.GroupMemberPredefinedFile) == true)
                {   //  check in data folder and copy it, if available
                    // The copy runs only when the file is missing from the working location but
                    // present under the data folder, so the data-folder copy acts as a seed and
                    // never overwrites a working file.
                    File.Copy(Globals.FolderDataString + Globals.GroupMemberPredefinedFile, Globals.GroupMemberPredefinedFile);
                    _fsPredefined = new FileStream(Globals.GroupMemberPredefinedFile, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                }
                else
                {
                    _fsPredefined = new FileStream(Globals.GroupMemberPredefinedFile, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                }

                int _len = (int)_fs.Length;
                // Integer division counts only whole records, so a file holding three records plus
                // a few trailing bytes gives 3, and the trailing bytes are never read.
                int _numRecords = _len / Marshal.SizeOf(new TMemberRecord());
                int _len1 = (int)_fsPredefined.Length;
                int _numRecords1 = _len1 / Marshal.SizeOf(new TMemberRecord());
                Byte[] _dataRec = new Byte[Marshal.SizeOf(new TMemberRecord())];
                Byte[] _dataRec1 = new Byte[Marshal.SizeOf(new TMemberRecord())];
                // Resizing to the combined count replaces the ten default entries the static array
                // starts with, so indices 0 to _numRecords-1 hold the first file and the rest hold
                // the second.
                Array.Resize<TMemberRecord>(ref Member, _numRecords + _numRecords1);

                int i;
                for (i = 0; i < _numRecords; i++)
                {
                    _fs.Read(_dataRec, 0, Marshal.SizeOf(new TMemberRecord()));
                    Member[i] = _dataRec.ToStructure<TMemberRecord>();
                }
                for (i = 0; i < _numRecords1; i++)
                {
                    _fsPredefined.Read(_dataRec1, 0, Marshal.SizeOf(new TMemberRecord()));
                    // Predefined-file records are placed after the first file's records by
                    // offsetting the index with _numRecords.
                    Member[_numRecords + i] = _dataRec1.ToStructure<TMemberRecord>();
                }
                _fs.Close();
                _fsPredefined.Close();
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Orders Member in place by name with a quadratic exchange sort: for each position it
        /// compares with every later entry and swaps whenever String.Compare returns 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void _SortMemberOnName()
        {
            try
            {
                int _i, _j;
                TMemberRecord _t = new TMemberRecord();
                int _cnt = Member.Length;
                for (_i = 0; _i < _cnt; _i++)
                {
                    for (_j = _i + 1; _j < _cnt; _j++)
                    {
                        // Only the first NameLength characters of each Name are compared, so
                        // padding after the stored length does not affect the order.
                        if (String.Compare(new string(Member[_i].Name).Substring(0, (int)Member[_i].NameLength),
                            new string(Member[_j].Name).Substring(0, (int)Member[_j].NameLength)) == 1)
                        {
                            _t = Member[_i];
                            Member[_i] = Member[_j];
                            Member[_j] = _t;
                        }
                    }
                }
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Result of ShortlistMemberOnTypeCode, holding exactly the matching members after each
        /// call; the constructor starts it with ten default records.
        /// </summary>
        public TMemberRecord[] MemberSel;

        /// <summary>
        /// Copies into MemberSel every member whose GrType and group code match, in Member order,
        /// using one pass to count matches and a second pass to fill an array of exactly that size.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShortlistMemberOnTypeCode(char GrType, String GrCode)
        {
            try
            {
                int _i, _cnt;
                int _selCnt = 0;

                _cnt = Member.Length;
                for (_i = 0; _i < _cnt; _i++)
                {
                    // The stored code is cut to GrCodeLength but the argument is not trimmed, so
                    // ('U', "U3") matches a record whose code is "U3" with length 2, while "U3 "
                    // matches nothing and leaves MemberSel empty.
                    if (Member[_i].GrType == GrType &&
                        String.Compare(new string(Member[_i].GrCode).Substring(0, (int)Member[_i].GrCodeLength), GrCode) == 0)
                    {
                        _selCnt++;
                    }
                }

                // Both loops must use the same condition, otherwise the fill pass would write past
                // the counted size or leave default entries at the end.
                Array.Resize<TMemberRecord>(ref MemberSel, _selCnt);
                int _j = 0;
                for (_i = 0; _i < _cnt; _i++)
                {
                    if (Member[_i].GrType == GrType &&
                        String.Compare(new string(Member[_i].GrCode).Substring(0, (int)Member[_i].GrCodeLength), GrCode) == 0)
                    {
                        MemberSel[_j] = Member[_i];
                        _j++;
                    }
                }
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Rebuilds the static Group array from GroupFile followed by GroupPredefinedFile, in the
        /// same way LoadMember builds Member, and then sorts it by type and name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadGroup()
        {
            try
            {
                FileStream _fs, _fsPredefined;

                if (File.Exists(Globals.GroupFile) == true)
                {
                    _fs = new FileStream(Globals.GroupFile, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                }
                else
                {
                    _fs = new FileStream(Globals.GroupFile, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                }
                if (File.Exists(Globals.GroupPredefinedFile) == true)
                {
                    _fsPredefined = new FileStream(Globals.GroupPredefinedFile, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                }
                else if (File.Exists(Globals.FolderDataString + Globals.GroupPredefinedFile) == true)
                {   //  check in data folder and copy it, if available
                    File.Copy(Globals.FolderDataString + Globals.GroupPredefinedFile, Globals.GroupPredefinedFile);
                    _fsPredefined = new FileStream(Globals.GroupPredefinedFile, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                }
                else
                {
                    _fsPredefined = new FileStream(Globals.GroupPredefinedFile, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                }

                int _len = (int)_fs.Length;
                int _numRecords = _len / Marshal.SizeOf(new TGroupRecord());
                int _len1 = (int)_fsPredefined.Length;
                int _numRecords1 = _len1 / Marshal.SizeOf(new TGroupRecord());
                Byte[] _dataRec = new Byte[Marshal.SizeOf(new TGroupRecord())];
                Byte[] _dataRec1 = new Byte[Marshal.SizeOf(new TGroupRecord())];
                // Resizing to the combined count discards whatever Group held before, including
                // the ten default entries it starts with.
                Array.Resize<TGroupRecord>(ref Group, _numRecords + _numRecords1);

                int i;
                for (i = 0; i < _numRecords; i++)
                {
                    _fs.Read(_dataRec, 0, Marshal.SizeOf(new TGroupRecord()));
                    Group[i] = _dataRec.ToStructure<TGroupRecord>();
                }
                for (i = 0; i < _numRecords1; i++)
                {
                    _fsPredefined.Read(_dataRec1, 0, Marshal.SizeOf(new TGroupRecord()));
                    Group[_numRecords + i] = _dataRec1.ToStructure<TGroupRecord>();
                }
                _fs.Close();
                _fsPredefined.Close();
                // Sorting runs only after both files are read, so records from the two files end
                // up interleaved by type and name.
                _SortGroupOnTypeName();
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Orders Group in place by GrType and then, within one type, by name, swapping a pair when
        /// the earlier type is greater or the types match and String.Compare returns 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void _SortGroupOnTypeName()
        {
            try
            {
                int _i, _j;
                TGroupRecord _t = new TGroupRecord();
                int _cnt = Group.Length;
                for (_i = 0; _i < _cnt; _i++)
                {
                    for (_j = _i + 1; _j < _cnt; _j++)
                    {
                        // Unlike the member sort, the whole 30-character GrName array is compared,
                        // padding included, not just the first GrNameLength characters.
                        if (Group[_i].GrType > Group[_j].GrType ||
                            (Group[_i].GrType == Group[_j].GrType &&
                            String.Compare(new string(Group[_i].GrName), new string(Group[_j].GrName)) == 1))
                        {
                            _t = Group[_i];
                            Group[_i] = Group[_j];
                            Group[_j] = _t;
                        }
                    }
                }
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Result of ShortlistGroupOnType, holding exactly the groups selected by the last call;
        /// the constructor starts it with ten default records.
        /// </summary>
        public TGroupRecord[] GroupSel;

        /// <summary>
        /// Fills GroupSel with the groups of one type, in Group order; when flIgnoreLargeGroup is
        /// true it also skips any group whose trimmed name equals one of the six MarketWatch
        /// group-name constants listed below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShortlistGroupOnType(char GrType, bool flIgnoreLargeGroup)
        {
            try
            {
                int _i, _cnt;
                int _selCnt = 0;
                // Setting GroupSel to null makes Array.Resize allocate a new array, so earlier
                // results are not reused; if an exception happens before the resize, GroupSel
                // stays null.
                GroupSel = null;

                _cnt = Group.Length;
                for (_i = 0; _i < _cnt; _i++)
                {
                    if (Group[_i].GrType == GrType)
                    {
                        // With flIgnoreLargeGroup false the negated test is never evaluated and
                        // every group of the type is kept. Trailing spaces are removed from both
                        // sides before comparing.
                        if (flIgnoreLargeGroup == false ||
                            !(
                              new string(Group[_i].GrName).TrimEnd() == MarketWatch.ALL30_GRP.TrimEnd() ||
                              new string(Group[_i].GrName).TrimEnd() == MarketWatch.A2IFN_GRP.TrimEnd() ||
                              new string(Group[_i].GrName).TrimEnd() == MarketWatch.XT2IFN_GRP.TrimEnd() ||
                              new string(Group[_i].GrName).TrimEnd() == MarketWatch.XT2IBX_GRP.TrimEnd() ||
                              new string(Group[_i].GrName).TrimEnd() == MarketWatch.XTINX_GRP.TrimEnd() ||
                              new string(Group[_i].GrName).TrimEnd() == MarketWatch.XT2NSX_GRP.TrimEnd()
                            )
                           )
                        {
                            _selCnt++;
                        }
                    }
                }
                // The fill loop repeats the counting condition exactly, so GroupSel ends with no
                // spare or missing entries.
                Array.Resize<TGroupRecord>(ref GroupSel, _selCnt);
                int _j = 0;
                for (_i = 0; _i < _cnt; _i++)
                {
                    if (Group[_i].GrType == GrType)
                    {
                        if (flIgnoreLargeGroup == false ||
                            !(
                              new string(Group[_i].GrName).TrimEnd() == MarketWatch.ALL30_GRP.TrimEnd() ||
                              new string(Group[_i].GrName).TrimEnd() == MarketWatch.A2IFN_GRP.TrimEnd() ||
                              new string(Group[_i].GrName).TrimEnd() == MarketWatch.XT2IFN_GRP.TrimEnd() ||
                              new string(Group[_i].GrName).TrimEnd() == MarketWatch.XT2IBX_GRP.TrimEnd() ||
                              new string(Group[_i].GrName).TrimEnd() == MarketWatch.XTINX_GRP.TrimEnd() ||
                              new string(Group[_i].GrName).TrimEnd() == MarketWatch.XT2NSX_GRP.TrimEnd()
                            )
                           )
                        {
                            GroupSel[_j] = Group[_i];
                            _j++;
                        }
                    }
                }
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Adds a group or renames an existing one, keyed on type and trimmed code; a new record is
        /// appended at the end of Group, so callers that need order must sort again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateGroup(char GrType, String GrCode, String GrName)
        {
            try
            {
                int _len;
                // A return of -1 means no group has this type and code, so the array grows by one
                // and the new last index is used.
                int _recNum = LocateGroupOnTypeCode(GrType, GrCode.TrimEnd());
                if (_recNum == -1)
                {
                    _len = Group.Length;
                    Array.Resize<TGroupRecord>(ref Group, _len + 1);
                    _recNum = _len;
                }
                Group[_recNum].GrType = GrType;
                // Fields are padded to their fixed marshalled sizes of 6 and 30 while the lengths
                // record the trimmed text, so "U12 " is stored as "U12" plus three spaces with
                // GrCodeLength 3.
                Group[_recNum].GrCode = GrCode.TrimEnd().PadRight(6).ToCharArray();
                Group[_recNum].GrCodeLength = (byte)GrCode.TrimEnd().Length;
                Group[_recNum].GrName = GrName.TrimEnd().PadRight(30).ToCharArray();
                Group[_recNum].GrNameLength = (byte)GrName.TrimEnd().Length;
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Returns the index of the first group with this type whose stored code, cut to
        /// GrCodeLength, equals GrCode trimmed at both ends; it returns -1 when none matches or
        /// when an exception is logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int LocateGroupOnTypeCode(char GrType, String GrCode)
        {
            int _i, _cnt, _recNum = -1;
            try
            {
                _cnt = Group.Length;
                for (_i = 0; _i < _cnt; _i++)
                {
                    if (Group[_i].GrType == GrType &&
                        string.Compare(new string(Group[_i].GrCode).Substring(0, (int)Group[_i].GrCodeLength), GrCode.Trim()) == 0)
                    {
                        _recNum = _i;
                        break;
                    }
                }
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
            return (_recNum);
        }

        /// <summary>
        /// Category definitions as '|'-separated strings, set by the constructor and turned into
        /// GroupCate records by LoadGroupCate.
        /// </summary>
        public string[] ArrayGroupCate;

        /// <summary>
        /// Rebuilds GroupCate as exactly eight records from the first eight ArrayGroupCate strings,
        /// using only the first three '|'-separated fields of each.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadGroupCate()
        {
            try
            {
                string[] _arrItem;
                int _i;

                Array.Resize<TGroupCateRecord>(ref GroupCate, 8);
                for (_i = 0; _i < 8; _i++)
                {
                    // Split makes field 0 Cate, field 1 Exch and field 2 CateName, so the first
                    // constructor string gives Cate 'S', Exch 'E' and CateName "D" with length 1;
                    // later fields are ignored.
                    _arrItem = ArrayGroupCate[_i].Split('|');
                    // Convert.ToChar needs a one-character string; any other length throws, and
                    // the catch then leaves this entry and the following ones at their defaults.
                    GroupCate[_i].Cate = Convert.ToChar(_arrItem[0]);
                    GroupCate[_i].Exch = Convert.ToChar(_arrItem[1]);
                    GroupCate[_i].CateName = _arrItem[2].ToCharArray();
                    GroupCate[_i].CateNameLength = (byte)_arrItem[2].Length;
                }
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Looks up a category by exact, case-sensitive name among the GroupCate records and
        /// returns its exchange and category characters; it has no exception handling, so errors
        /// reach the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetCateTypeFromCateName(String CateName, out char Exch, out char Cate)
        {
            // These defaults are returned when no name matches, so a caller receives Cate ' ' and
            // Exch 'X' for an unknown name.
            Cate = ' ';
            Exch = 'X';
            int _cnt = GroupCate.Length;
            for (int _i = 0; _i < _cnt; _i++)
            {
                if (String.Compare(new string(GroupCate[_i].CateName).Substring(0, (int)GroupCate[_i].CateNameLength), CateName) == 0)
                {
                    Cate = GroupCate[_i].Cate;
                    Exch = GroupCate[_i].Exch;
                    return;
                }
            }
        }

        /// <summary>
        /// Orders Group by GrType and then by GrNameLength, shorter names first, so two groups of
        /// one type with name lengths 5 and 3 are swapped; names of equal length are not compared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SortGroupOnTypeName()
        {
            try
            {
                int _i, _j;
                TGroupRecord _t = new TGroupRecord();
                int _cnt = Group.Length;
                for (_i = 0; _i < _cnt; _i++)
                {
                    for (_j = _i + 1; _j < _cnt; _j++)
                    {
                        if (Group[_i].GrType > Group[_j].GrType ||
                            (Group[_i].GrType == Group[_j].GrType &&
                            Group[_i].GrNameLength > Group[_j].GrNameLength))
                        {
                            _t = Group[_i];
                            Group[_i] = Group[_j];
                            Group[_j] = _t;
                        }
                    }
                }
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Orders Member only by NameLength, shortest first, ignoring type, group code and name
        /// text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SortMemberOnName()
        {
            try
            {
                int _i, _j;
                TMemberRecord _t = new TMemberRecord();
                int _cnt = Member.Length;
                for (_i = 0; _i < _cnt; _i++)
                {
                    for (_j = _i + 1; _j < _cnt; _j++)
                    {
                        if (Member[_i].NameLength > Member[_j].NameLength)
                        {
                            _t = Member[_i];
                            Member[_i] = Member[_j];
                            Member[_j] = _t;
                        }
                    }
                }
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Builds the first unused group code of the form type letter in upper case followed by a
        /// number from 1 to 9998, so for 'u' with codes U1 and U2 taken it returns "U3".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public String GetNextGroup(char GrType)
        {
            String _newGrCode = null;
            int _i, _j;
            bool _isDup;
            try
            {
                for (_i = 1; _i < 9999; _i++)
                {
                    _newGrCode = GrType.ToString().ToUpper() + _i.ToString();
                    _isDup = false;
                    // The duplicate check compares codes across every group regardless of type, so
                    // a code is skipped whenever any group already uses it.
                    for (_j = 0; _j < Group.Length; _j++)
                    {
                        if (string.Compare(new string(Group[_j].GrCode).Substring(0, (int)Group[_j].GrCodeLength), _newGrCode.TrimEnd()) == 0)
                        {
                            _isDup = true;
                            break;
                        }
                    }
                    if (_isDup == false)
                    {
                        break;
                    }
                }
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
            // If all 9998 candidates are taken, the loop ends with the last candidate, "U9998" for
            // 'U', still assigned; if an exception is logged before the first candidate is built,
            // null is returned.
            return (_newGrCode);
        }

        /// <summary>
        /// Replaces the member that LocateMember finds with MemRec, or appends MemRec at the end of
        /// Member when there is none.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateMember(TMemberRecord MemRec)
        {
            try
            {
                int _len;
                int _recNum = LocateMember(MemRec);
                if (_recNum == -1)
                {
                    _len = Member.Length;
                    Array.Resize<TMemberRecord>(ref Member, _len + 1);
                    _recNum = _len;
                }
                Member[_recNum] = MemRec;
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Returns the index of the first member with the same GrType, Exch, Code and trimmed group
        /// code, or -1; the name takes no part, so a changed name still finds the same record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int LocateMember(TMemberRecord MemRec)
        {
            int _i, _cnt, _recNum = -1;
            try
            {
                _recNum = -1;
                _cnt = Member.Length;
                for (_i = 0; _i < _cnt; _i++)
                {
                    if (Member[_i].GrType == MemRec.GrType &&
                        Member[_i].Exch == MemRec.Exch &&
                        Member[_i].Code == MemRec.Code &&
                        String.Compare(new string(Member[_i].GrCode).Substring(0, (int)Member[_i].GrCodeLength),
                        new string(MemRec.GrCode).Substring(0, (int)MemRec.GrCodeLength)) == 0)
                    {
                        _recNum = _i;
                        break;
                    }
                }
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
            return (_recNum);
        }

        /// <summary>
        /// Rewrites GroupMemberPredefinedFile from scratch with only the type 'U' members, in
        /// Member order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SaveMember()
        {
            try
            {
                int _i, _cnt, _numSaved, _recLen;
                FileStream _fs;
                // Deleting first ensures no bytes of an older, longer file remain after the new
                // records.
                if (File.Exists(Globals.GroupMemberPredefinedFile) == true)
                {
                    File.Delete(Globals.GroupMemberPredefinedFile);
                    _fs = new FileStream(Globals.GroupMemberPredefinedFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
                }
                else
                {
                    _fs = new FileStream(Globals.GroupMemberPredefinedFile, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                }
                TMemberRecord _rec = new TMemberRecord();
                _recLen = Marshal.SizeOf(_rec);
                _cnt = Member.Length;
                _numSaved = 0;
                for (_i = 0; _i < _cnt; _i++)
                {
                    if (Member[_i].GrType == 'U')
                    {
                        char[] _arrName;
                        char[] _arrGrCode;
                        _arrName = Member[_i].Name;
                        _arrGrCode = new String(Member[_i].GrCode).TrimEnd().ToCharArray();
                        // Padding Name to 50 and GrCode to 6 characters fills the fixed-size
                        // fields before writing, and the lengths are taken from the trimmed text,
                        // so a code "U7" becomes "U7" plus four spaces with length 2. These
                        // normalised values are also written back into Member itself.
                        Member[_i].Name = new String(_arrName).PadRight(50).ToCharArray();
                        Member[_i].NameLength = (byte)new String(_arrName).TrimEnd().Length;
                        Member[_i].GrCode = new String(_arrGrCode).PadRight(6).ToCharArray();
                        Member[_i].GrCodeLength = (byte)_arrGrCode.Length;
                        _fs.Write(Member[_i].ToByteArray(), 0, _recLen);
                        _numSaved++;
                    }
                }
                _fs.Close();
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Rewrites GroupPredefinedFile from scratch with only the type 'U' groups, writing each
        /// record as it stands, without re-padding.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SaveGroup()
        {
            try
            {
                int _i, _cnt, _numSaved, _recLen;
                FileStream _fs;
                if (File.Exists(Globals.GroupPredefinedFile) == true)
                {
                    File.Delete(Globals.GroupPredefinedFile);
                    _fs = new FileStream(Globals.GroupPredefinedFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
                }
                else
                {
                    _fs = new FileStream(Globals.GroupPredefinedFile, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
                }
                TGroupRecord _rec = new TGroupRecord();
                _recLen = Marshal.SizeOf(_rec);
                _cnt = Group.Length;
                _numSaved = 0;
                for (_i = 0; _i < _cnt; _i++)
                {
                    if (Group[_i].GrType == 'U')
                    {
                        _fs.Write(Group[_i].ToByteArray(), 0, _recLen);
                        _numSaved++;
                    }
                }
                _fs.Close();
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Marks every member of the given group, matched on type and trimmed code, as a hole by
        /// setting its type to ' '; the group record itself is left alone, and PackMember must run
        /// to remove the holes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteGroupMembers(TGroupRecord GrRec)
        {
            try
            {
                int _i, _cnt;
                _cnt = Member.Length;
                for (_i = 0; _i < _cnt; _i++)
                {
                    if (Member[_i].GrType == GrRec.GrType &&
                        new string(Member[_i].GrCode).Substring(0, (int)Member[_i].GrCodeLength) ==
                        new string(GrRec.GrCode).Substring(0, (int)GrRec.GrCodeLength))
                    {
                        Member[_i].GrType = ' ';
                    }
                }
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Shared by all instances and loaded by the Load and Convert methods; until then each
        /// holds ten default records.
        /// </summary>
        public static TMemberRecord[] Member = new TMemberRecord[10];
        public static TGroupCateRecord[] GroupCate = new TGroupCateRecord[10];
        public static TGroupRecord[] Group = new TGroupRecord[10];

        /// <summary>
        /// Marks the first group matching GrRec's type and code and all of that group's members as
        /// holes; PackGroup and PackMember are needed afterwards to remove them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteGroup(TGroupRecord GrRec)
        {
            try
            {
                int _i, _cnt;
                _cnt = Group.Length;
                for (_i = 0; _i < _cnt; _i++)
                {
                    if (Group[_i].GrType == GrRec.GrType &&
                        new string(Group[_i].GrCode).Substring(0, (int)Group[_i].GrCodeLength) ==
                        new string(GrRec.GrCode).Substring(0, (int)GrRec.GrCodeLength))
                    {
                        Group[_i].GrType = ' ';
                        // Only the first matching group is marked, since group type and code are
                        // treated as a unique key, while the member loop continues to mark every
                        // match.
                        break;
                    }
                }
                _cnt = Member.Length;
                for (_i = 0; _i < _cnt; _i++)
                {
                    if (Member[_i].GrType == GrRec.GrType &&
                        new string(Member[_i].GrCode).Substring(0, (int)Member[_i].GrCodeLength) ==
                        new string(GrRec.GrCode).Substring(0, (int)GrRec.GrCodeLength))
                    {
                        Member[_i].GrType = ' ';
                    }
                }
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Reads the old-format group and member files, turns every record into a type 'U' record,
        /// and saves them with SaveGroup and SaveMember. It replaces Group and Member completely,
        /// so anything loaded earlier is lost from memory.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ConvertOldUserGroupToNew()
        {
            try
            {
                int _i;
                String _pathName;
                FileStream _fs;
                TGroupOldRecord _grOldRec = new TGroupOldRecord();
                TMemberOldRecord _memOldRec = new TMemberOldRecord();
                int _recLen;

                _pathName = Globals.GroupOldFile;
                if (File.Exists(_pathName) == true)
                {
                    _fs = new FileStream(_pathName, FileMode.Open, FileAccess.ReadWrite);
                }
                else
                {
                    _fs = new FileStream(_pathName, FileMode.Create, FileAccess.ReadWrite);
                }
                _recLen = (int)_fs.Length / Marshal.SizeOf(_grOldRec);
                // Group is sized to exactly the old record count, so an empty or newly created old
                // file leaves Group empty.
                Array.Resize<TGroupRecord>(ref Group, _recLen);
                Byte[] _dataRec = new Byte[Marshal.SizeOf(_grOldRec)];
                for (_i = 0; _i < _recLen; _i++)
                {
                    _fs.Read(_dataRec, 0, _dataRec.Length);
                    _grOldRec = _dataRec.ToStructure<TGroupOldRecord>();
                    Group[_i].GrType = 'U';
                    // The numeric old code becomes a text code with a 'U' prefix, so old code 12
                    // becomes "U12" padded to six characters, with length 3; the old GrType byte
                    // is not used.
                    Group[_i].GrCode = ("U" + _grOldRec.GrCode.ToString()).PadRight(6).ToCharArray();
                    Group[_i].GrCodeLength = (byte)("U" + _grOldRec.GrCode.ToString()).TrimEnd().Length;
                    Group[_i].GrName = _grOldRec.GrName;
                    Group[_i].GrNameLength = _grOldRec.GrNameLength;
                }
                _fs.Close();
                if (_recLen > 0)
                {
                    // SaveGroup is skipped when no old groups were read, so an existing user group
                    // file is not replaced with an empty one.
                    SaveGroup();
                }

                _pathName = Globals.MemberOldFile;
                if (File.Exists(_pathName) == true)
                {
                    _fs = new FileStream(_pathName, FileMode.Open, FileAccess.ReadWrite);
                }
                else
                {
                    _fs = new FileStream(_pathName, FileMode.Create, FileAccess.ReadWrite);
                }
                _recLen = (int)_fs.Length / Marshal.SizeOf(_memOldRec);
                Array.Resize<TMemberRecord>(ref Member, _recLen);
                _dataRec = new Byte[Marshal.SizeOf(_memOldRec)];
                for (_i = 0; _i < _recLen; _i++)
                {
                    _fs.Read(_dataRec, 0, _dataRec.Length);
                    _memOldRec = _dataRec.ToStructure<TMemberOldRecord>();
                    Member[_i].GrType = 'U';
                    // The member code is not padded here; SaveMember pads it to six characters
                    // when it writes the record.
                    Member[_i].GrCode = ("U" + _memOldRec.GrCode.ToString()).ToCharArray();
                    Member[_i].GrCodeLength = (byte)Member[_i].GrCode.Length;
                    Member[_i].Exch = _memOldRec.Exch;
                    Member[_i].ExchType = _memOldRec.ExchType;
                    Member[_i].Code = _memOldRec.Code;
                    Member[_i].Name = _memOldRec.Name;
                    Member[_i].NameLength = _memOldRec.NameLength;
                }
                _fs.Close();
                if (_recLen > 0)
                {
                    // As with groups, the member file is rewritten only when at least one old
                    // record was converted.
                    SaveMember();
                }
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Sets the eight category strings that LoadGroupCate parses and gives both selection
        /// arrays ten default records until a shortlist call replaces them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public GroupsMember()
        {
            ArrayGroupCate = new[] { "S|E|D|9|@|NSE [EQ ", "S|B|D|9|@|BSE [A ", "F|E|D|9|@|NSE FUT ", "F|B|D|9|@|BSE FUT ", "O|E|D|9|@|NSE OPT ", "O|B|D|9|@|BSE OPT ", "C|E|D|9|@|NSE CUR ", "I|B|D|9|@|IBX " };
            MemberSel = new TMemberRecord[10];
            GroupSel = new TGroupRecord[10];
        }

        /// <summary>
        /// Removes every group whose type is ' ' while keeping the others in order, so five records
        /// with holes at indices 1 and 3 become three records holding the former entries 0, 2 and
        /// 4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PackGroup()
        {
            try
            {
                int _i, _j;
                int _cnt = Group.Length;
                TGroupRecord[] _tmpGroup = new TGroupRecord[0];
                int _holeCnt = 0;
                for (_i = 0; _i < _cnt; _i++)
                {
                    if (Group[_i].GrType == ' ')
                    {
                        _holeCnt++;
                    }
                }
                // With no holes, Group is left as it is and no copy is made.
                if (_holeCnt == 0)
                {
                    return;
                }
                Array.Resize<TGroupRecord>(ref _tmpGroup, _cnt);
                for (_i = 0; _i < _cnt; _i++)
                {
                    _tmpGroup[_i] = Group[_i];
                }
                // The original contents were copied to _tmpGroup first, because shrinking Group
                // would cut off records that still need to move forward.
                Array.Resize<TGroupRecord>(ref Group, _cnt - _holeCnt);

                _j = 0;
                for (_i = 0; _i < _cnt; _i++)
                {
                    if (_tmpGroup[_i].GrType != ' ')
                    {
                        Group[_j] = _tmpGroup[_i];
                        _j++;
                    }
                }
                _tmpGroup = null;
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Removes every member whose type is ' ' while keeping the order of the rest, using the
        /// same count, copy, shrink and compact steps as PackGroup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void PackMember()
        {
            try
            {
                int _i, _j;
                int _cnt = Member.Length;
                TMemberRecord[] _tmpMember = new TMemberRecord[0];
                int _holeCnt = 0;
                for (_i = 0; _i < _cnt; _i++)
                {
                    if (Member[_i].GrType == ' ')
                    {
                        _holeCnt++;
                    }
                }
                if (_holeCnt == 0)
                {
                    return;
                }
                Array.Resize<TMemberRecord>(ref _tmpMember, _cnt);
                for (_i = 0; _i < _cnt; _i++)
                {
                    _tmpMember[_i] = Member[_i];
                }
                Array.Resize<TMemberRecord>(ref Member, _cnt - _holeCnt);

                _j = 0;
                for (_i = 0; _i < _cnt; _i++)
                {
                    if (_tmpMember[_i].GrType != ' ')
                    {
                        Member[_j] = _tmpMember[_i];
                        _j++;
                    }
                }
                _tmpMember = null;
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Stores the whole record GrRec, replacing the group with the same type and code or
        /// appending it, and unlike UpdateGroup applies no trimming or padding.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateGroup2(TGroupRecord GrRec)
        {
            try
            {
                int _len;
                int _recNum = LocateGroupOnTypeCode(GrRec.GrType, new string(GrRec.GrCode).Substring(0, (int)GrRec.GrCodeLength));
                if (_recNum == -1)
                {
                    _len = Group.Length;
                    Array.Resize<TGroupRecord>(ref Group, _len + 1);
                    _recNum = _len;
                }
                Group[_recNum] = GrRec;
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Rewrites GroupFile with every group whose type is not 'U'. Records marked ' ' also pass
        /// this test, so PackGroup must run first to keep deleted groups out of the file.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveGroupPredefined()
        {
            //  save predefined groups

            try
            {
                int _i, _cnt;
                FileStream _fs;
                if (File.Exists(Globals.GroupFile) == true)
                {
                    File.Delete(Globals.GroupFile);
                    _fs = new FileStream(Globals.GroupFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
                }
                else
                {
                    _fs = new FileStream(Globals.GroupFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
                }
                _cnt = Group.Length;
                for (_i = 0; _i < _cnt; _i++)
                {
                    // The test is "not 'U'" rather than a list of types, so default records with a
                    // zero type character are written too.
                    if (Group[_i].GrType != 'U')
                    {
                        _fs.Write(Group[_i].ToByteArray(), 0, Marshal.SizeOf(new TGroupRecord()));
                    }
                }
                _fs.Close();
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Rewrites GroupMemberFile with every member whose type is not 'U', which includes holes
        /// marked ' ' unless PackMember has run first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveMemberPredefined()
        {
            //  save predefined groups members

            try
            {
                int _i, _cnt;
                FileStream _fs;
                if (File.Exists(Globals.GroupMemberFile) == true)
                {
                    File.Delete(Globals.GroupMemberFile);
                    _fs = new FileStream(Globals.GroupMemberFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
                }
                else
                {
                    _fs = new FileStream(Globals.GroupMemberFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
                }
                _cnt = Member.Length;
                for (_i = 0; _i < _cnt; _i++)
                {
                    if (Member[_i].GrType != 'U')
                    {
                        _fs.Write(Member[_i].ToByteArray(), 0, Marshal.SizeOf(new TMemberRecord()));
                    }
                }
                _fs.Close();
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Returns the index of the first group of the given type whose name, cut to GrNameLength,
        /// matches GrName ignoring case, or -1; it has no exception handling, so a null GrName
        /// throws to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int LocateGroupOnName(char GrType, String GrName)
        {
            int _i, _cnt, _recNum = -1;
            _cnt = Group.Length;
            // Both sides are upper-cased before comparing, so "Banks" and "BANKS" match.
            GrName = GrName.ToUpper();
            for (_i = 0; _i < _cnt; _i++)
            {
                if (Group[_i].GrType == GrType &&
                    new string(Group[_i].GrName).Substring(0, (int)Group[_i].GrNameLength).ToUpper() == GrName)
                {
                    _recNum = _i;
                    break;
                }
            }
            return (_recNum);
        }

        /// <summary>
        /// Removes every group and member whose type is not 'U' from memory, keeping the user
        /// groups and their members in their original order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteAllPredefinedGroupsAndMembers()
        {
            try
            {
                int _i, _cnt;
                _cnt = Group.Length;
                for (_i = 0; _i < _cnt; _i++)
                {
                    if (Group[_i].GrType != 'U')
                    {
                        Group[_i].GrType = ' ';
                    }
                }
                _cnt = Member.Length;
                for (_i = 0; _i < _cnt; _i++)
                {
                    if (Member[_i].GrType != 'U')
                    {
                        Member[_i].GrType = ' ';
                    }
                }
                // Packing straight after marking leaves no holes behind, so the arrays are ready
                // to save or to reload predefined records into.
                PackGroup();
                PackMember();
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Replaces CorpActSel with the corporate-action records that match both exchange and scrip
        /// code, in table order, counting matches first so the result has exactly that size; with
        /// no match it is empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ShortListCorpAct(char Exch, int ScCode)
        {
            int i, cnt;
            int selCnt = 0;
            CorpActSel = new TEODCorpActReplyRecord[0];
            cnt = CorpActTable.Length;
            for (i = 0; i < cnt; i++)
            {
                if (CorpActTable[i].Exch == Exch && CorpActTable[i].ScripCode == ScCode)
                {
                    selCnt++;
                }
            }
            Array.Resize<TEODCorpActReplyRecord>(ref CorpActSel, selCnt);
            int j = 0;
            for (i = 0; i < cnt; i++)
            {
                if (CorpActTable[i].Exch == Exch && CorpActTable[i].ScripCode == ScCode)
                {
                    CorpActSel[j] = CorpActTable[i];
                    j++;
                }
            }
        }

        /// <summary>
        /// Filled by LoadCorpAct and written by SaveCorpAct; it is private, so other code reaches
        /// records only through ShortListCorpAct and CorpActSel.
        /// </summary>
        private static TEODCorpActReplyRecord[] CorpActTable = new TEODCorpActReplyRecord[10];
        /// <summary>
        /// Result of the most recent ShortListCorpAct call, shared by all instances.
        /// </summary>
        internal static TEODCorpActReplyRecord[] CorpActSel = new TEODCorpActReplyRecord[10];

        /// <summary>
        /// Loads every whole record of the corporate-action file in the data folder into
        /// CorpActTable, creating an empty file when none exists, and tracks the largest IDNum
        /// seen.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadCorpAct()
        {
            try
            {
                int _i;
                FileStream _fs;
                if (File.Exists(Globals.FolderDataString + Globals.CorpActFileName) == true)
                {
                    _fs = new FileStream(Globals.FolderDataString + Globals.CorpActFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                }
                else
                {
                    _fs = new FileStream(Globals.FolderDataString + Globals.CorpActFileName, FileMode.Create, FileAccess.ReadWrite);
                }
                // Resetting before the loop means an empty file leaves CorpActLastIDNum at 0
                // rather than at a value from an earlier load.
                CorpActLastIDNum = 0;
                int _len = (int)_fs.Length;
                int _numRecords = _len / Marshal.SizeOf(new TEODCorpActReplyRecord());
                Array.Resize<TEODCorpActReplyRecord>(ref CorpActTable, _numRecords);
                Byte[] _dataRec = new Byte[Marshal.SizeOf(new TEODCorpActReplyRecord())];
                for (_i = 0; _i < _numRecords; _i++)
                {
                    _fs.Read(_dataRec, 0, Marshal.SizeOf(new TEODCorpActReplyRecord()));
                    CorpActTable[_i] = _dataRec.ToStructure<TEODCorpActReplyRecord>();
                    // Keeps the running maximum, so IDs 4, 9 and 7 leave CorpActLastIDNum at 9.
                    if (CorpActLastIDNum < CorpActTable[_i].IDNum)
                    {
                        CorpActLastIDNum = CorpActTable[_i].IDNum;
                    }
                }
                _fs.Close();
            }
            catch (Exception ExceptionErr)
            {
                IntellectExtensions.Log(ExceptionErr);
            }
        }

        /// <summary>
        /// Writes every CorpActTable record in order to the corporate-action file in the data
        /// folder; it has no exception handling, so a failure to open or write reaches the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SaveCorpAct()
        {
            int _i, _cnt;
            FileStream _fs = new FileStream(Globals.FolderDataString + Globals.CorpActFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            BinaryWriter _bw = new BinaryWriter(_fs);
            TEODCorpActReplyRecord _rec = new TEODCorpActReplyRecord();
            int _recLen = Marshal.SizeOf(_rec);
            _cnt = CorpActTable.Length;
            for (_i = 0; _i < _cnt; _i++)
            {
                _bw.Write(CorpActTable[_i].ToByteArray(), 0, _recLen);
            }
            _bw.Close();
            _fs.Close();
        }

        /// <summary>
        /// Category entry built by LoadGroupCate. Pack = 1 removes padding between fields, and the
        /// 30-character name is a fixed-size inline array.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TGroupCateRecord
        {
            public char Cate;
            public char Exch;
            public byte CateNameLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public char[] CateName;
        }

        /// <summary>
        /// Layout of the records that ConvertOldUserGroupToNew reads from the old group file, where
        /// the group code is a number rather than text.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TGroupOldRecord
        {
            public byte GrType;
            public ushort GrCode;
            public byte GrNameLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public char[] GrName;
        }

        /// <summary>
        /// On-disk group record. Pack = 1 and the fixed 6- and 30-character arrays make
        /// Marshal.SizeOf equal the length of each record in the file, and the length bytes give
        /// how much of each array is real text.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TGroupRecord
        {
            public char GrType;
            public byte GrCodeLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] GrCode;
            public byte GrNameLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public char[] GrName;
        }

        /// <summary>
        /// Layout of the records read from the old member file, with a numeric group code that
        /// ConvertOldUserGroupToNew turns into a 'U'-prefixed text code.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TMemberOldRecord
        {
            public char Exch;
            public char ExchType;
            public int Code;
            public byte NameLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] Name;
            public byte GrType;
            public ushort GrCode;
        }

        /// <summary>
        /// On-disk member record. The fixed 50-character name and 6-character code must be filled
        /// out to full length before writing, which SaveMember does by padding, and NameLength and
        /// GrCodeLength give the meaningful prefix that comparisons use.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TMemberRecord
        {
            public char Exch;
            public char ExchType;
            public int Code;
            public byte NameLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] Name;
            public char GrType;
            public byte GrCodeLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] GrCode;
        }
    }
}
