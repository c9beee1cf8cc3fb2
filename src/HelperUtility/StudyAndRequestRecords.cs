/*
 * Declares packed record layouts for optimisation runs, data requests and study definitions, plus
 * the numbers that name studies and their sections. The optimisation records are in-memory
 * holders: their value fields belong to each copy, while their reference fields point to objects
 * that copies share. Each request record opens with a THeaderRecord and then lays out its
 * exchange, code and request fields one after another, with Pack = 1 removing padding. The four
 * study-definition types pin every field to an explicit byte offset, and these offsets are the
 * same in all four up to 243. At 243, indicator and strategy records overlap in one shared area,
 * and the strategy type placed there is the only field type that differs between the four.
 * TNewStudies numbers each study inside a thousand-wide band that TNewStudiesCategories names, and
 * maps many alternative names onto those same numbers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using System.Net.NetworkInformation;
using Microsoft.Win32;
namespace HelperUtility
{
    #region "readStrucs"
    /// <summary>
    /// Shares StudyPos and ResultLines with TOptimisationRecord and adds an IterationsCompleted
    /// count and a Header string. Because it is a struct, assigning it copies the int and string
    /// slots, but ResultLines in both copies points to one list, so lines added through one copy
    /// appear through the other. Sequential layout with Pack = 1 only affects how the fields would
    /// be laid out when marshalled; in managed code it changes nothing about how the record
    /// behaves.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct TOptimisationCompletionRecord
    {
        public int StudyPos;
        public int IterationsCompleted;
        /// <summary>
        /// A default-constructed record leaves this null, so a list must be assigned before
        /// anything calls Add on it.
        /// </summary>
        public List<string> ResultLines;
        public string Header;
    }
    /// <summary>
    /// Mixes value fields, which each copy holds separately, with references (Worker, ParamThreads,
    /// ResultLines, Parts), which copies share. Reading an element out of a
    /// List&lt;TOptimisationRecord&gt; gives a copy. Incrementing Counter or changing LastParam on
    /// that copy leaves the stored record unchanged until the copy is written back, yet a line
    /// added to ResultLines is seen by both. Array elements can be changed in place through the
    /// indexer, so the two kinds of container behave differently here.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct TOptimisationRecord
    {
        public int StudyPos;
        public int Iterations;
        public int RowPos;
        /// <summary>
        /// Holds a reference to a string; nothing in the struct sets or checks it, so it is null
        /// until assigned.
        /// </summary>
        public string FName;
        public BackgroundWorker Worker;
        /// <summary>
        /// The array and its length come from whoever fills the record; default leaves it null, so
        /// code indexing it must first see it assigned.
        /// </summary>
        public ThreadingForOptimisation[] ParamThreads;
        public List<string> ResultLines;
        /// <summary>
        /// Plain int that only changes where code writes it; as a value field it starts at 0 in
        /// every new or default record.
        /// </summary>
        public int Counter;
        public string LastParam;
        public string[] Parts;
        /// <summary>
        /// default(DateTime) is DateTime.MinValue, so until this is set, an elapsed time measured
        /// from it comes out enormous rather than near zero.
        /// </summary>
        public DateTime StartTime;
        // The operation the report runs its rows through (6: PerformCleaning).
        public int OpTypeIndex;
    }
    /// <summary>
    /// The header comes first and the request fields follow in declared order; with Pack = 1 no
    /// padding goes between them when marshalled, so reordering, inserting or retyping a field
    /// shifts every later offset. The same rule holds for the request records below.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct TReqDataForScripRecord
    {
        public THeaderRecord Header;
        /// <summary>
        /// A managed char is two bytes. When marshalled, its width follows the struct's character
        /// set, which is ANSI by default, so the marshalled record need not match the managed size.
        /// </summary>
        public char Exch;
        public char ExchType;
        public int Code;
        /// <summary>
        /// Declared as a byte, so it takes exactly one byte in the packed layout. A bool here would
        /// marshal as four bytes by default and move every later field.
        /// </summary>
        public byte AddToList;
    }
    /// <summary>
    /// Starts like TReqDataForScripRecord, with header, Exch and ExchType, but ends in two
    /// single-byte fields instead of a Code and a flag.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct TReqMarketSummaryRecord
    {
        public THeaderRecord Header;
        public char Exch;
        public char ExchType;
        public byte ReportType;
        public byte GroupID;
    }
    /// <summary>
    /// Has Exch but no ExchType, so Code comes right after a single char. It matches
    /// TReqScripRecord field for field up to Code and then adds UptoTime.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct TReqScripIntraDayHistoryVolRecord
    {
        public THeaderRecord Header;
        public char Exch;
        public int Code;
        public int UptoTime;
    }
    /// <summary>
    /// The smallest request here: header, exchange, code. TReqScripIntraDayHistoryVolRecord and
    /// TScripIDayHistoryRecord open with the same three fields in the same order, so those fields
    /// sit at the same offsets in all three.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct TReqScripRecord
    {
        public THeaderRecord Header;
        public char Exch;
        public int Code;
    }
    /// <summary>
    /// Extends the header, Exch, Code opening of TReqScripRecord with two int fields, StartQty and
    /// EndQty, placed straight after Code.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct TScripIDayHistoryRecord
    {
        public THeaderRecord Header;
        public char Exch;
        public int Code;
        public int StartQty;
        public int EndQty;
    }
    /// <summary>
    /// Explicit layout fixes every field at the given byte offset, so the struct maps one block of
    /// bytes. Its size runs from 0 to the end of the largest type placed at 243. The three types
    /// after it repeat every offset used here. Only this one exposes the OB and OS properties, so
    /// code using those names must hold this type.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 1)]
    internal unsafe struct TStudyDefinitionRecord
    {
        /// <summary>
        /// Offsets 0 through 9 are ten single bytes, one field each, so nothing pads between them
        /// and each holds a value from 0 to 255.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        public byte SName;
        [System.Runtime.InteropServices.FieldOffset(1)]
        public byte ChartType;
        /// <summary>
        /// The up colour takes bytes 2, 3 and 4 as red, green and blue; the down colour takes bytes
        /// 5, 6 and 7 in the same order. For example, up bytes 0, 128, 0 and down bytes 255, 0, 0
        /// give two colours whose channels each lie in 0–255.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(2)]
        public byte UpColorR;
        [System.Runtime.InteropServices.FieldOffset(3)]
        public byte UpColorG;
        [System.Runtime.InteropServices.FieldOffset(4)]
        public byte UpColorB;
        [System.Runtime.InteropServices.FieldOffset(5)]
        public byte DownColorR;
        [System.Runtime.InteropServices.FieldOffset(6)]
        public byte DownColorG;
        [System.Runtime.InteropServices.FieldOffset(7)]
        public byte DownColorB;
        [System.Runtime.InteropServices.FieldOffset(8)]
        public byte SGNo;
        /// <summary>
        /// Byte 9 closes the single-byte run, and isVisible begins at 10.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(9)]
        public byte Reserved3;
     
        
        /// <summary>
        /// isVisible at 10 and isAssigned at 14 are four bytes apart, which is the size a bool is
        /// marshalled as by default. That leaves bytes 10–13 and 14–17 for the two flags before Top
        /// at 18.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(10)]
        public bool isVisible;
        [System.Runtime.InteropServices.FieldOffset(14)]
        public bool isAssigned;

         
        /// <summary>
        /// Four ints at 18, 22, 26 and 30, each four bytes wide, with Bottom ending at byte 33 just
        /// before ShowOBOS at 34. Their order in memory is Top, Left, Right, Bottom.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(18)]
        public int Top;
        [System.Runtime.InteropServices.FieldOffset(22)]
        public int Left;
        [System.Runtime.InteropServices.FieldOffset(26)]
        public int Right;
        [System.Runtime.InteropServices.FieldOffset(30)]
        public int Bottom;

        
        /// <summary>
        /// Another four-byte bool slot, bytes 34–37, placed before the two floats.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(34)]
        public bool ShowOBOS;
        /// <summary>
        /// Single-precision floats at 38–41 and 42–45. OB and OS further down read and write these
        /// same bytes.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(38)]
        public float OverboughtLevel;
        [System.Runtime.InteropServices.FieldOffset(42)]
        public float OversoldLevel;

        
        
        /// <summary>
        /// One byte, so the count ranges 0–255. The Input record starts right after it at 47.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(46)]
        public byte InputCount;
        /// <summary>
        /// Occupies the bytes from 47 up to CName at 87.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(47)]
        public Input InputRec;
        [System.Runtime.InteropServices.FieldOffset(87)]
        public byte CName;
        /// <summary>
        /// From 88 on, the layout goes back to four-byte fields: ShiftBy at 88 and UID at 92. These
        /// are followed by four single bytes at 96–99 and two ints at 100 and 104.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(88)]
        public int ShiftBy;
        [System.Runtime.InteropServices.FieldOffset(92)]
        public int UID;              
        [System.Runtime.InteropServices.FieldOffset(96)]
        public byte isInput;
        [System.Runtime.InteropServices.FieldOffset(97)]
        public byte OutputType;
        [System.Runtime.InteropServices.FieldOffset(98)]
        public byte MainCatagory;
        [System.Runtime.InteropServices.FieldOffset(99)]
        public byte Reserved2;        
        /// <summary>
        /// An int covering 100–103, unlike isInput at 96, which is a single byte.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(100)]
        public int isInputCnt;
        [System.Runtime.InteropServices.FieldOffset(104)]
        public int Reserved5;              
        /// <summary>
        /// A second Input-typed field at 108, separate from InputRec at 47. InputTypeRec follows at
        /// 149 and CodeNameLength at 170.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(108)]
        public Input SubInputRec;
        [System.Runtime.InteropServices.FieldOffset(149)]
        public InputType InputTypeRec;
        /// <summary>
        /// Nothing in the struct ties this byte to the buffer after it. Codename passes 50, not
        /// this value, to FixedText, so this byte and the buffer's contents are kept in step only
        /// by the code that writes them.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(170)]
        public byte CodeNameLength;
        /// <summary>
        /// Inline bytes 171 through 220, stored inside the struct itself rather than as a separate
        /// array, so copying the record copies all 50 bytes.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(171)]
        public fixed byte CodeName[50];
        /// <summary>
        /// Byte 221, between CodeName's last byte at 220 and Password at 222. PassWord passes 20,
        /// not this value, to FixedText.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(221)] 
        public byte PasswordLength;
        /// <summary>
        /// Bytes 222–241, leaving 242 for IsLocked.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(222)]
        public fixed byte Password[20];
        /// <summary>
        /// CodeName and Password as chars, one per byte, full length.
        /// </summary>
        public char[] Codename { get { fixed (byte* p = CodeName) return FixedText.Get(p, 50); } set { fixed (byte* p = CodeName) FixedText.Set(p, 50, value); } }
        /// <summary>
        /// Both accessors pin the buffer with a fixed statement for the length of the FixedText
        /// call, because the struct may live inside a movable object. The pointer is valid only
        /// until that call returns and must not be kept.
        /// </summary>
        public char[] PassWord { get { fixed (byte* p = Password) return FixedText.Get(p, 20); } set { fixed (byte* p = Password) FixedText.Set(p, 20, value); } }
        /// <summary>
        /// The overbought and oversold levels under the short names the chart and strategy windows
        /// use (the names the TWS 190 layout stores them under).
        /// </summary>
        public float OB { get { return OverboughtLevel; } set { OverboughtLevel = value; } }
        /// <summary>
        /// As properties rather than fields, OB and OS carry no FieldOffset and add no bytes to the
        /// layout.
        /// </summary>
        public float OS { get { return OversoldLevel; } set { OversoldLevel = value; } }
        /// <summary>
        /// The last single-purpose byte, at 242, directly before the shared area that starts at
        /// 243.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(242)]
        public byte IsLocked;
        /// <summary>
        /// MACD, SMA, ROC, Stoch, BBand, Per, Gen and SRecord all start at byte 243 and overlap.
        /// Writing through one changes what the others read, so code must read the field that
        /// matches what was stored there. The largest of these types sets the struct's total size.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(243)] 
        
        public MACDRecord MACD;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public SMARecord SMA;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public ROCRecord ROC;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public StochRecord Stoch;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public Bollinger BBand;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public Percentage Per;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public General Gen;
        /// <summary>
        /// The strategy record shares the area at 243 with the indicator records. The type placed
        /// in this slot is the only field type that differs between the four study-definition
        /// types.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(243)] 
        public StrategiesRecord SRecord;	
        
        
    }	
    /// <summary>
    /// Every offset matches TStudyDefinitionRecord. Bytes laid out for either type therefore read
    /// the same through both for all fields below 243, but the strategy data at 243 is read through
    /// StrategiesRecord_180_Indigo here. This type has no OB or OS properties.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 1)]
    internal unsafe struct TStudyDefinitionRecord_180_Indigo
    {
        [System.Runtime.InteropServices.FieldOffset(0)]
        public byte SName;
        [System.Runtime.InteropServices.FieldOffset(1)]
        public byte ChartType;
        [System.Runtime.InteropServices.FieldOffset(2)]
        public byte UpColorR;
        [System.Runtime.InteropServices.FieldOffset(3)]
        public byte UpColorG;
        [System.Runtime.InteropServices.FieldOffset(4)]
        public byte UpColorB;
        [System.Runtime.InteropServices.FieldOffset(5)]
        public byte DownColorR;
        [System.Runtime.InteropServices.FieldOffset(6)]
        public byte DownColorG;
        [System.Runtime.InteropServices.FieldOffset(7)]
        public byte DownColorB;
        [System.Runtime.InteropServices.FieldOffset(8)]
        public byte SGNo;
        [System.Runtime.InteropServices.FieldOffset(9)]
        public byte Reserved3;
        
        
        /// <summary>
        /// Same four-byte bool spacing as in TStudyDefinitionRecord: isVisible at 10–13 and
        /// isAssigned at 14–17.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(10)]
        public bool isVisible;
        [System.Runtime.InteropServices.FieldOffset(14)]
        public bool isAssigned;

         
        [System.Runtime.InteropServices.FieldOffset(18)]
        public int Top;
        [System.Runtime.InteropServices.FieldOffset(22)]
        public int Left;
        [System.Runtime.InteropServices.FieldOffset(26)]
        public int Right;
        [System.Runtime.InteropServices.FieldOffset(30)]
        public int Bottom;

        
        [System.Runtime.InteropServices.FieldOffset(34)]
        public bool ShowOBOS;
        [System.Runtime.InteropServices.FieldOffset(38)]
        public float OverboughtLevel;
        [System.Runtime.InteropServices.FieldOffset(42)]
        public float OversoldLevel;

        
        
        [System.Runtime.InteropServices.FieldOffset(46)]
        public byte InputCount;
        [System.Runtime.InteropServices.FieldOffset(47)]
        public Input InputRec;
        [System.Runtime.InteropServices.FieldOffset(87)]
        public byte CName;
        [System.Runtime.InteropServices.FieldOffset(88)]
        public int ShiftBy;
        [System.Runtime.InteropServices.FieldOffset(92)]
        public int UID;              
        [System.Runtime.InteropServices.FieldOffset(96)]
        public byte isInput;
        [System.Runtime.InteropServices.FieldOffset(97)]
        public byte OutputType;
        [System.Runtime.InteropServices.FieldOffset(98)]
        public byte MainCatagory;
        [System.Runtime.InteropServices.FieldOffset(99)]
        public byte Reserved2;        
        [System.Runtime.InteropServices.FieldOffset(100)]
        public int isInputCnt;
        [System.Runtime.InteropServices.FieldOffset(104)]
        public int Reserved5;              
        [System.Runtime.InteropServices.FieldOffset(108)]
        public Input SubInputRec;
        [System.Runtime.InteropServices.FieldOffset(149)]
        public InputType InputTypeRec;
        /// <summary>
        /// As in the other study-definition types, the Codename property below reads all 50 bytes,
        /// whatever this length byte holds.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(170)]
        public byte CodeNameLength;
        [System.Runtime.InteropServices.FieldOffset(171)]
        public fixed byte CodeName[50];
        [System.Runtime.InteropServices.FieldOffset(221)] 
        public byte PasswordLength;
        [System.Runtime.InteropServices.FieldOffset(222)]
        public fixed byte Password[20];
        /// <summary>
        /// CodeName and Password as chars, one per byte, full length.
        /// </summary>
        public char[] Codename { get { fixed (byte* p = CodeName) return FixedText.Get(p, 50); } set { fixed (byte* p = CodeName) FixedText.Set(p, 50, value); } }
        /// <summary>
        /// Pins Password only while FixedText runs; the 20 passed matches the declared buffer size.
        /// </summary>
        public char[] PassWord { get { fixed (byte* p = Password) return FixedText.Get(p, 20); } set { fixed (byte* p = Password) FixedText.Set(p, 20, value); } }
        [System.Runtime.InteropServices.FieldOffset(242)]
        public byte IsLocked;
        [System.Runtime.InteropServices.FieldOffset(243)] 
        
        public MACDRecord MACD;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public SMARecord SMA;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public ROCRecord ROC;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public StochRecord Stoch;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public Bollinger BBand;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public Percentage Per;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public General Gen;
        /// <summary>
        /// This slot's type is the only one that differs from TStudyDefinitionRecord. Writing
        /// SRecord overlays MACD, SMA and the other records at 243 here too.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(243)] 
        public StrategiesRecord_180_Indigo SRecord;	
        
        
    }	
    /// <summary>
    /// A third type with the same offsets up to 243, placing StrategiesRecord_180_TWS in the shared
    /// area. Like the _180_Indigo type, it has no OB or OS properties.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 1)]
    internal unsafe struct TStudyDefinitionRecord_180_TWS
    {
        [System.Runtime.InteropServices.FieldOffset(0)]
        public byte SName;
        [System.Runtime.InteropServices.FieldOffset(1)]
        public byte ChartType;
        [System.Runtime.InteropServices.FieldOffset(2)]
        public byte UpColorR;
        [System.Runtime.InteropServices.FieldOffset(3)]
        public byte UpColorG;
        [System.Runtime.InteropServices.FieldOffset(4)]
        public byte UpColorB;
        [System.Runtime.InteropServices.FieldOffset(5)]
        public byte DownColorR;
        [System.Runtime.InteropServices.FieldOffset(6)]
        public byte DownColorG;
        [System.Runtime.InteropServices.FieldOffset(7)]
        public byte DownColorB;
        [System.Runtime.InteropServices.FieldOffset(8)]
        public byte SGNo;
        [System.Runtime.InteropServices.FieldOffset(9)]
        public byte Reserved3;
        
        
        [System.Runtime.InteropServices.FieldOffset(10)]
        public bool isVisible;
        [System.Runtime.InteropServices.FieldOffset(14)]
        public bool isAssigned;

         
        [System.Runtime.InteropServices.FieldOffset(18)]
        public int Top;
        [System.Runtime.InteropServices.FieldOffset(22)]
        public int Left;
        [System.Runtime.InteropServices.FieldOffset(26)]
        public int Right;
        [System.Runtime.InteropServices.FieldOffset(30)]
        public int Bottom;

        
        [System.Runtime.InteropServices.FieldOffset(34)]
        public bool ShowOBOS;
        [System.Runtime.InteropServices.FieldOffset(38)]
        public float OverboughtLevel;
        [System.Runtime.InteropServices.FieldOffset(42)]
        public float OversoldLevel;

        
        
        [System.Runtime.InteropServices.FieldOffset(46)]
        public byte InputCount;
        [System.Runtime.InteropServices.FieldOffset(47)]
        public Input InputRec;
        [System.Runtime.InteropServices.FieldOffset(87)]
        public byte CName;
        [System.Runtime.InteropServices.FieldOffset(88)]
        public int ShiftBy;
        [System.Runtime.InteropServices.FieldOffset(92)]
        public int UID;              
        [System.Runtime.InteropServices.FieldOffset(96)]
        public byte isInput;
        [System.Runtime.InteropServices.FieldOffset(97)]
        public byte OutputType;
        [System.Runtime.InteropServices.FieldOffset(98)]
        public byte MainCatagory;
        [System.Runtime.InteropServices.FieldOffset(99)]
        public byte Reserved2;        
        [System.Runtime.InteropServices.FieldOffset(100)]
        public int isInputCnt;
        [System.Runtime.InteropServices.FieldOffset(104)]
        public int Reserved5;              
        [System.Runtime.InteropServices.FieldOffset(108)]
        public Input SubInputRec;
        [System.Runtime.InteropServices.FieldOffset(149)]
        public InputType InputTypeRec;
        /// <summary>
        /// CodeNameLength, the 50-byte CodeName at 171–220, PasswordLength at 221 and the 20-byte
        /// Password at 222–241 follow the same arrangement as in the other three types.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(170)]
        public byte CodeNameLength;
        [System.Runtime.InteropServices.FieldOffset(171)]
        public fixed byte CodeName[50];
        [System.Runtime.InteropServices.FieldOffset(221)] 
        public byte PasswordLength;
        [System.Runtime.InteropServices.FieldOffset(222)]
        public fixed byte Password[20];
        /// <summary>
        /// CodeName and Password as chars, one per byte, full length.
        /// </summary>
        public char[] Codename { get { fixed (byte* p = CodeName) return FixedText.Get(p, 50); } set { fixed (byte* p = CodeName) FixedText.Set(p, 50, value); } }
        public char[] PassWord { get { fixed (byte* p = Password) return FixedText.Get(p, 20); } set { fixed (byte* p = Password) FixedText.Set(p, 20, value); } }
        [System.Runtime.InteropServices.FieldOffset(242)]
        public byte IsLocked;
        [System.Runtime.InteropServices.FieldOffset(243)] 
        
        public MACDRecord MACD;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public SMARecord SMA;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public ROCRecord ROC;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public StochRecord Stoch;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public Bollinger BBand;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public Percentage Per;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public General Gen;
        /// <summary>
        /// The shared area at 243 holds StrategiesRecord_180_TWS in this type, overlapping the
        /// indicator records above it.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(243)] 
        public StrategiesRecord_180_TWS SRecord;	
        
        
    }	
    /// <summary>
    /// The fourth type with identical offsets below 243. Here the shared area's strategy record is
    /// StrategiesRecord_190_Indigo, and there are no OB or OS properties.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 1)]
    internal unsafe struct TStudyDefinitionRecord_190_Indigo
    {
        [System.Runtime.InteropServices.FieldOffset(0)]
        public byte SName;
        [System.Runtime.InteropServices.FieldOffset(1)]
        public byte ChartType;
        [System.Runtime.InteropServices.FieldOffset(2)]
        public byte UpColorR;
        [System.Runtime.InteropServices.FieldOffset(3)]
        public byte UpColorG;
        [System.Runtime.InteropServices.FieldOffset(4)]
        public byte UpColorB;
        [System.Runtime.InteropServices.FieldOffset(5)]
        public byte DownColorR;
        [System.Runtime.InteropServices.FieldOffset(6)]
        public byte DownColorG;
        [System.Runtime.InteropServices.FieldOffset(7)]
        public byte DownColorB;
        [System.Runtime.InteropServices.FieldOffset(8)]
        public byte SGNo;
        [System.Runtime.InteropServices.FieldOffset(9)]
        public byte Reserved3;
        
        
        [System.Runtime.InteropServices.FieldOffset(10)]
        public bool isVisible;
        [System.Runtime.InteropServices.FieldOffset(14)]
        public bool isAssigned;

         
        [System.Runtime.InteropServices.FieldOffset(18)]
        public int Top;
        [System.Runtime.InteropServices.FieldOffset(22)]
        public int Left;
        [System.Runtime.InteropServices.FieldOffset(26)]
        public int Right;
        [System.Runtime.InteropServices.FieldOffset(30)]
        public int Bottom;

        
        [System.Runtime.InteropServices.FieldOffset(34)]
        public bool ShowOBOS;
        [System.Runtime.InteropServices.FieldOffset(38)]
        public float OverboughtLevel;
        [System.Runtime.InteropServices.FieldOffset(42)]
        public float OversoldLevel;

        
        
        [System.Runtime.InteropServices.FieldOffset(46)]
        public byte InputCount;
        [System.Runtime.InteropServices.FieldOffset(47)]
        public Input InputRec;
        [System.Runtime.InteropServices.FieldOffset(87)]
        public byte CName;
        [System.Runtime.InteropServices.FieldOffset(88)]
        public int ShiftBy;
        [System.Runtime.InteropServices.FieldOffset(92)]
        public int UID;              
        [System.Runtime.InteropServices.FieldOffset(96)]
        public byte isInput;
        [System.Runtime.InteropServices.FieldOffset(97)]
        public byte OutputType;
        [System.Runtime.InteropServices.FieldOffset(98)]
        public byte MainCatagory;
        [System.Runtime.InteropServices.FieldOffset(99)]
        public byte Reserved2;        
        [System.Runtime.InteropServices.FieldOffset(100)]
        public int isInputCnt;
        [System.Runtime.InteropServices.FieldOffset(104)]
        public int Reserved5;              
        [System.Runtime.InteropServices.FieldOffset(108)]
        public Input SubInputRec;
        [System.Runtime.InteropServices.FieldOffset(149)]
        public InputType InputTypeRec;
        [System.Runtime.InteropServices.FieldOffset(170)]
        public byte CodeNameLength;
        [System.Runtime.InteropServices.FieldOffset(171)]
        public fixed byte CodeName[50];
        [System.Runtime.InteropServices.FieldOffset(221)] 
        public byte PasswordLength;
        [System.Runtime.InteropServices.FieldOffset(222)]
        public fixed byte Password[20];
        /// <summary>
        /// CodeName and Password as chars, one per byte, full length.
        /// </summary>
        public char[] Codename { get { fixed (byte* p = CodeName) return FixedText.Get(p, 50); } set { fixed (byte* p = CodeName) FixedText.Set(p, 50, value); } }
        /// <summary>
        /// The getter returns all 20 bytes as chars; the setter writes through FixedText into the
        /// same pinned buffer.
        /// </summary>
        public char[] PassWord { get { fixed (byte* p = Password) return FixedText.Get(p, 20); } set { fixed (byte* p = Password) FixedText.Set(p, 20, value); } }
        [System.Runtime.InteropServices.FieldOffset(242)]
        public byte IsLocked;
        [System.Runtime.InteropServices.FieldOffset(243)] 
        
        public MACDRecord MACD;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public SMARecord SMA;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public ROCRecord ROC;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public StochRecord Stoch;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public Bollinger BBand;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public Percentage Per;
        [System.Runtime.InteropServices.FieldOffset(243)]
        public General Gen;
        /// <summary>
        /// The strategy record for this type, overlapping every other record placed at 243.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(243)] 
        public StrategiesRecord_190_Indigo SRecord;	
        
        
    }
    #endregion
    #region "readStrucRelatedEnums"
    /// <summary>
    /// The underlying type is int. In each section, studies are numbered upward from the section's
    /// base in TNewStudiesCategories, so rounding down to the thousand gives the section. For
    /// example, Keltner_Channel is 12006, and 12006 / 1000 × 1000 = 12000, which is Band. Values
    /// from 40001 upward have no category member.
    /// </summary>
    internal enum TNewStudies
    {
        /// <summary>
        /// 0 is the value that default(TNewStudies) and any unassigned TNewStudies field take, so a
        /// zero study number reads as None rather than failing.
        /// </summary>
        None = 0,

        //Average Section
        Average_Adaptive = 10001,
        /// <summary>
        /// TNewStudiesCategories also has a member called Average, with value 10000. The two
        /// members belong to different enum types, so they can only be compared after casting both
        /// to int.
        /// </summary>
        Average = 10002,
        Average_Chande_Vidya = 10003,
        Average_Triangular = 10004,
        Average_Wilder_Smoothening = 10005,
        /// <summary>
        /// The Average band has no member for 10006. Casting 10006 to TNewStudies still succeeds,
        /// but Enum.IsDefined returns false for it and ToString prints the bare number.
        /// </summary>
        Average_Traded_Price = 10007,                

        //Averages Section
        Two_Averages = 11001,
        Three_Averages = 11002,
        Double_Exponential_Moving_Average = 11003,

        //Band Section
        ATR_Band = 12001,
        Average_Band = 12002,
        Band_Bollinger = 12003,
        Band_Percentage = 12004,
        High_Low_Band = 12005,
        Keltner_Channel = 12006,
        Linear_Regression = 12007,
        Percent_Band = 12008,
        Melnonex_Peak_Trough = 12009,

        //Condition Section
        Equal_To_Lines = 13001,
        Binary_Operations = 13002,
        Above_Line = 13003,
        Above_Level = 13004,
        Below_Line = 13005,
        Below_Level = 13006,
        Cut_Line_Up = 13007,
        Cut_Level_Up = 13008,
        Cut_Line_Down = 13009,
        Cut_Level_Down = 13010,
        Move_Up = 13011,
        Move_Down = 13012,
        Days_High = 13013,
        Days_Low = 13014,
        Is_Valid_Time_Range = 13015,
        Ignore_Value_Between = 13016,
        Is_Valid_Time_Range_Qty = 13017,
        Ignore_Value_Between_Qty = 13018,
        Volume_Above_Line = 13019,
        Volume_Below_Line = 13020,
        Days_High_Volume = 13021,
        Days_Low_Volume = 13022,
        All_Time_High = 13023,
        All_Time_Low = 13024,

        //Numerical Operations Section
        Average_of_Lines = 14001,
        Cumm_Avg_Of_Line = 14002,
        Cumm_Sum_Of_Line = 14003,
        Diff_Of_Lines = 14004,
        Highest_Of_Lines = 14005,
        Line_Absolute = 14006,
        Line_Addition = 14007,
        Line_Division = 14008,
        Line_Multiple = 14009,
        Line_Raise_To = 14010,
        Line_Subtraction = 14011,
        Lowest_Of_Lines = 14012,
        Multiply_Of_Lines = 14013,
        Pcnt_Change_of_Line_Extended = 14014,
        Ratio_Of_Lines = 14015,
        Sum_Of_Lines = 14016,
        Carry_Forward_Rate = 14017,
        Carry_Backward_Rate = 14018,
        Line_Performance = 14019,
        Composite_Line = 14020,
        Percentage_of_Line = 14021,
        Two_Lines = 14022,
        Sum_of_Lines10 = 14023,
        Level_Lines = 14024,
        Max_of_Lines10 = 14025,
        Min_of_Lines10 = 14026,
        Shift_of_Line = 14027,
        Line_Multiple_Qty = 14028,
        Multiply_Of_Lines_Qty = 14029,

        //Statistical Operations Section
        Range_Highest = 15001,
        Range_Lowest = 15002,
        Range_Up_Count = 15003,
        Range_Down_Count = 15004,
        Range_Prcnt_Up_Lowest = 15005,
        Range_Prcnt_Down_Highest = 15006,
        Period_Percent_Range = 15007,
        Summation_between_Dates = 15008,
        Highest_between_Dates = 15009,
        Lowest_between_Dates = 15010,
        Range_Highest_Qty = 15011,
        Range_Lowest_Qty = 15012,

        //Directional Movement Section
        Avg_Directional_Movement = 16001,
        Directional_Movement_Index_Rating = 16002,
        Chande_Range_Action_Verification_Index = 16003,

        //Momentum Section
        Chande_Momentum_Oscillator = 20001,
        Commodity_Channel_Index = 20002,
        Q_Stick = 20003,
        Rate_of_Change_Abs = 20004,
        Rate_of_Change_Percent = 20005,
        Trix = 20006,

        //OBOS Section
        William_PercentR = 21001,
        Relative_Strength_Index = 21002,
        Stochastics = 21003,
        Relative_Momentum_Index = 21004,
        Relative_Strength_Index_Cutler = 21005,
        RSI_Up_Down_Average = 21006,
        Money_Flow_Index = 21007,
        Dynamic_Momentum_Index = 21008,
        Directional_Trend_Index = 21009,

        //Oscillator Section
        MACD_Histogram = 23001,
        MACD = 23002,
        Aroon_Oscillator = 23003,
        Aroon = 23004,
        Awesome_Oscillator = 23005,

        //Price Section
        Super_Trend = 24001,
        Heikin_Ashi = 24002,
        Volume_Weighted_Average_Price = 24003,
        Another_Period_Data_Point = 24004,
        Super_Trend_Buy_Sell_Lines = 24005,
        Another_Period_EMA = 24006,
        Super_Trend_Incremental = 24007,
        Volume_Adjusted_Moving_Average = 24008,

        /// <summary>
        /// This is the only value in the 25000 band, which TNewStudiesCategories calls
        /// Price_Section; it is kept separate from Price at 24000.
        /// </summary>
        Ichimoku_Cloud = 25001,

        //Swings Section
        Swing = 27001,
        Gann_Swing = 27002,
        Swing_Gann = 27003,
        Prev_Swing_Top = 27004,
        Prev_Swing_Bottom = 27005,
        Parabolic_SAR = 27006,

        //Signals Section
        Anding_of_Signals = 28001,
        Oring_Signals = 28002,
        Signal_Crossover = 28003,
        Signal_Last = 28004,
        Signal_Reentry = 28005,
        Signal_Overbought_Sold = 28006,
        Not_Of_Signal = 28007,
        Melnonex_Volume = 28008,
        Melnonex_HLV = 28009,


        //Standard Signals Section
        Signal_Bollinger_Fast = 29001,
        Signal_Bollinger_Slow = 29002,
        Island_Reversal = 29003,
        Average_CrossOver = 29004,
        Signal_MACD_Crossing_Average = 29005,
        Signal_MACD_Crossing_Zero = 29006,
        Signal_Two_Avg_Crossover = 29007,
        Signal_Key_Reveral = 29008,
        Signal_Key_Reveral_Major = 29009,
        Signal_Parabolic_SAR = 29010,
        Signal_Range_Breakout = 29011,
        Signal_RSI_Cutting_Avg = 29012,
        Signal_RSI_Over_Bought_Sell = 29013,
        Signal_SuperTrend = 29014,
        Is_SuperTrend_Bearish = 29015,
        Is_SuperTrend_Bullish = 29016,
        Prisara_ATT = 29017,
        Signal_Runaway_Gap = 29018,
        Signal_Stoch_Crossing_Average = 29019,
        Signal_Stoch_Over_Bought_Sell = 29020,
        Signal_Swing_Reversal = 29021,

        //Statistics Section
        RSquared = 30001,
        Noise_Percent_Free_Rate = 30002,

        //Starategy Analysis Section
        Last_Signal_To_Rate = 31001,
        Last_Two_Singals_To_Rate = 31002,
        Highest_Rate_Bet_2_Signals = 31003,
        Lowest_Rate_Bet_2_Signals = 31004,
        Volatility_Trail_StopLoss_in_Rs = 31005,
        Volatility_Trail_Stoploss_in_Pcnt = 31006,

        //Strategy Testing Section
        Strategy_Basic = 32001,
        Strategy_Pro = 32002,
        
        /// <summary>
        /// The third value of the 32000 band. Basic and Pro further down alias 32001 and 32002,
        /// while 32003 is reached only by this name.
        /// </summary>
        FenratoTGS = 32003,

        //Volatility Section
        ATR = 33001,
        ATR_Percent = 33002,
        Historical_Volatility = 33003,

        //Volume Section 
        Value_Traded = 34002,
        /// <summary>
        /// The Volume band starts at 34002 here, since 34001 has no name. The aliases ValTrade and
        /// OnBalVol later point back to 34002 and 34003.
        /// </summary>
        On_Balance_Volume = 34003,
        Negative_Volume_Index = 34004,
        Positive_Volume_Index = 34005,

        // The names below, in the order of their names: those the code uses for a study of the
        // sections above (the study dialog's, the chart's and the study editor's cases, by the
        // settings each loads and the inputs the chart's AddStudy reads for a number) carry that
        // study's number; the others their own number from 40001.
        ADX = 40001,
        /// <summary>
        /// Names in this block that don't reuse a section number get 40000 plus their position in
        /// the block, and alias positions are counted too: ADX is the first name and gets 40001,
        /// ADXR the second and gets 40002.
        /// </summary>
        ADXR = 40002,
        ADX_Thresholds = 40003,
        ALGO_EMA_S_LOWERCUT_PRC = 40004,
        ALGO_PERCENTABLE_ENVELOPE = 40005,
        ALGO_SIGNAL_HULL_MA = 40006,
        ALGO_SUPPORT_RESISTANCE_Max_Min = 40007,
        ARC_Line = 40008,
        ATR2 = 40009,
        ATR_Ladder_Stop = 40010,
        ATR_Overextension = 40011,
        ATR_Overextension_Percentage = 40012,
        /// <summary>
        /// ATR_PCnt, ATR_Pcnt, Average_True_Range_Pcnt and ATR_Percent all equal 33002. C# allows
        /// duplicate values in an enum, but a switch cannot list two of these names as separate
        /// cases, and ToString on 33002 returns only one of the names.
        /// </summary>
        ATR_PCnt = 33002,
        ATR_Pcnt = 33002,
        /// <summary>
        /// ATR_PCnt and ATR_Pcnt take the 13th and 14th places with the value 33002, so ATR_Range,
        /// in 15th place, gets 40015.
        /// </summary>
        ATR_Range = 40015,
        AboveLevel = 13004,
        AboveLine = 13003,
        Above_Above_Restr_Level = 13004,
        Absolute_Change = 40019,
        Absolute_With_Action = 40020,
        Accelerator_Osc = 40021,
        Accumulation_Distribution_Line = 40022,
        AlGO_PSAR = 40023,
        Algo_BBand = 40024,
        Algo_BBandW_On_Price = 40025,
        Algo_Bollinger_Band_Signal = 40026,
        Algo_Eoc = 40027,
        Algo_Linear_Regression = 40028,
        Algo_MACD = 40029,
        Algo_MACD_Cross = 40030,
        Algo_MACD_Signal = 40031,
        Algo_MFI = 40032,
        Algo_MFI_Embedded_MA = 40033,
        Algo_MFI_Signvector = 40034,
        Algo_MFI_Signvector_With_OB_OS = 40035,
        Algo_ROC = 40036,
        Algo_ROCP = 40037,
        Algo_RSI = 40038,
        Algo_RSI_Embedded_MA = 40039,
        Algo_RSI_Signal_With_OB_OS = 40040,
        Algo_RSI_SmoothOut = 40041,
        Algo_STOCHASTICS = 40042,
        /// <summary>
        /// This name differs from Algo_STOCHASTICS (40042) only in letter case, yet it is a
        /// separate member with the value 40043. A case-sensitive Enum.Parse keeps the two apart; a
        /// case-insensitive one cannot tell which was meant.
        /// </summary>
        Algo_Stochastics = 40043,
        Algo_Stochastics_Crossover = 40044,
        Algo_Stochastics_Crossover_with_OB_OS = 40045,
        Algo_Stochastics_On_RSI = 40046,
        Algo_Stop_Limit_Reverse_with_Alert = 40047,
        Algo_Volume_Oscillator = 40048,
        Algo_Volume_Oscillator_Negative = 40049,
        Algo_Volume_Oscillator_Positive = 40050,
        Algo_Watson_Demark_Setup = 40051,
        Algo_Wilders = 40052,
        Algo_William_R = 40053,
        All_Levels = 40054,
        Alpha = 40055,
        Anding_Signals = 28001,
        AnoPeriodDataPt = 24004,
        AnoPeriodDataPts = 24006,
        Anos_Period_Data_Point = 24004,
        Anos_Period_Data_Point_PerCent = 24006,
        Arithmetic_Operation_Between_2_Indicators = 40061,
        Arithmetic_Trend_Extend = 40062,
        AroonOsc = 23003,
        Aroon_Down = 40064,
        Aroon_Up = 40065,
        Auto_Fib = 40066,
        Auto_Fib2 = 40067,
        Autocorrelation = 40068,
        Average2 = 40069,
        Average3 = 40070,
        AverageLines = 14001,
        Average_Adaptive_Cycle_Period = 10001,
        Average_Close_On_ThreeLines = 11002,
        Average_Close_On_TwoLines = 11001,
        Average_Directional_Mov_Index = 16001,
        Average_Directional_Movement_Index = 40076,
        Average_Directional_Movement_Rating = 40077,
        Average_Line = 10002,
        Average_Line_Avg_Of_Closes_Per_Bar = 10003,
        Average_Line_W_Smoothing = 10005,
        Average_Of_Two_Averages = 11002,
        Average_True_Range = 40082,
        Average_True_Range_Pcnt = 33002,
        Averge_Wilder_OnLTP = 10005,
        AvgAdaptive = 10001,
        AvgChandeVidya = 24008,
        AvgTimePeriod = 40087,
        AvgTimePeriod1 = 40088,
        Avg_Change_Vidya_feh = 24008,
        Avg_DMI = 16001,
        Avg_Lines = 14001,
        Avg_Of_Lines = 40092,
        Avg_TP_Of_Period = 10007,
        Avg_TP_Upto_Day_X = 40094,
        AwesomeOscillator = 23005,
        Awesome_Indicator = 40096,
        BB_Absolute = 40097,
        BB_Crossover = 40098,
        BB_DevStc_Modified = 40099,
        BB_DevStc_Modified_2 = 40100,
        BB_MIDDLE_Action = 40101,
        BBand = 40102,
        BBand_Percentb = 40103,
        Band_Boll = 12003,
        Band_DS = 40105,
        Band_PCnt = 12004,
        Band_Percent = 12004,
        Basic = 32001,
        BelowLevel = 13006,
        BelowLine = 13005,
        Below_Below_Restr_Level = 13006,
        Beta = 40112,
        Between = 40113,
        Big_Wizard = 40114,
        Boll = 29002,
        BollingerBand = 40116,
        Bollinger_Band_Pcnt = 12004,
        Bollinger_Band_Width = 40118,
        Bollinger_Bands = 12003,
        Bollinger_Bands_Modified = 40120,
        Bollinger_Bands_Ratio = 40121,
        Bollinger_Bands_Width = 40122,
        Bollinger_Bandwith = 40123,
        Bollinger_Lower = 40124,
        Bollinger_Middle = 40125,
        Bollinger_Percent = 40126,
        Bollinger_Percent_B = 40127,
        Bollinger_Percent_b = 40128,
        Bollinger_Squeeze = 40129,
        Bollinger_Upper = 40130,
        Buy_Signal = 40131,
        CCI = 20006,
        CMO = 20001,
        CPR = 40134,
        CRAV = 16003,
        CRaBS = 40136,
        Camarilla = 40137,
        CarryBackRate = 14018,
        CarryBack_Rate = 14018,
        CarryFwRate = 14017,
        CarryFwd_Rate = 14017,
        Chaikin_Money_Flow = 40142,
        Chaikin_Money_Flow_Absolute_Zero_Filter = 40143,
        Chaikin_Money_Flow_Modified = 40144,
        Chaikin_Oscillator = 40145,
        Chande_Momentum = 40146,
        Chande_Momentum_Osc = 20001,
        Chande_Proportioned_Distribution = 40148,
        Chande_Range = 40149,
        Chande_Range_Action_Verification_Index_CRAVI = 40150,
        Chande_Trend_Index = 40151,
        Change_RVI_Area = 40152,
        Close = 40153,
        Close_Price = 40154,
        Close_To_Close_Volatility = 40155,
        Cluster_Manager = 40156,
        Cluster_Rater_ADX = 40157,
        Cluster_Rater_ATR = 40158,
        Cluster_Rater_HLU = 40159,
        Cluster_Rater_MOM = 40160,
        Cluster_Rater_PGO = 40161,
        Cluster_Rater_RSI = 40162,
        Cmma_Indicator = 40163,
        Cmma_RAVI = 16003,
        Cointegration = 40165,
        Cointegration_Ratio = 40166,
        CommChnlInd = 20002,
        Commodity_Channel_IndedxCutler = 20006,
        CompLine = 14020,
        Comparative_RS_New = 40170,
        Comparative_RS_New_Smoothed = 40171,
        Comparative_RS_Old = 40172,
        Comparative_RS_Range = 40173,
        Comparative_Zscore = 40174,
        Composite_Index = 40175,
        Computed_Line = 14020,
        Connors_RSI = 40177,
        Consecutive_Change = 40178,
        Convergence = 40179,
        Coppock_Curve = 40180,
        Corr_Coef_r = 40181,
        Correlation = 40182,
        Correlation_Analysis = 40183,
        Cosine_Weighted = 40184,
        Covariance = 40185,
        Crossing_Line_Down = 13010,
        Crossing_Line_Up = 13008,
        Crossover = 40188,
        Crossunder = 40189,
        CummAvgLine = 14002,
        CummLine = 14003,
        Cumm_Avg_Line = 14002,
        Cumm_Line = 14003,
        Cummulative_Average_Line = 14002,
        Cummulative_Line = 14003,
        Cumulative_Moving_Average = 40196,
        Cumulative_Sum = 40197,
        Curr_Average = 40198,
        Curr_Close = 40199,
        Curr_High = 40200,
        Curr_Low = 40201,
        Curr_Median = 40202,
        Curr_Open = 40203,
        Curr_Typical = 40204,
        Curr_Volume = 40205,
        Custom_Historical_Volatility = 40206,
        Custom_Signal_Icon_Study = 40207,
        Custom_Study = 40208,
        Custom_Study2 = 40209,
        Custom_Study3 = 40210,
        Custom_Study4 = 40211,
        CutLevelDown = 13010,
        CutLevelUp = 13008,
        CutLineDown = 13009,
        CutLineUp = 13007,
        Cut_Lines_Down_2 = 13009,
        Cycle_Finder = 40217,
        DEMA = 40218,
        DEMA_MW_Oscillator = 40219,
        DI_Minus = 40220,
        DI_Plus = 40221,
        DMI = 16002,
        DMI_Modification = 21008,
        DMSD = 40224,
        DM_Plus_and_DM_Minus = 16001,
        DPO = 40226,
        DS = 40227,
        DS_BBPArith = 40228,
        Daily_Pivot_Points = 40229,
        Day_Close = 40230,
        Day_Filter = 40231,
        Day_High = 40232,
        Day_Low = 40233,
        Day_Open = 40234,
        Day_of_the_Week_Indicator = 40235,
        DaysHigh = 13013,
        DaysHighVolume = 13021,
        DaysLow = 13014,
        DaysLowVolume = 13022,
        Decision_Time_Stamp = 40240,
        Demark_Indicators = 40241,
        Detrended_Price_Oscillator = 40242,
        Detrended_Price_Osillator = 40243,
        Diff = 14004,
        DiffMovAvg = 10002,
        Difference = 14004,
        Difference_Filter = 40247,
        Dir_mvmt_System_Index = 16002,
        Directional_Index = 16002,
        Directional_Movement = 40250,
        Directional_Trend_Indicator = 21009,
        Disparity = 40252,
        Disparity_Index = 40253,
        Dispersion_Trading = 40254,
        Displaced_MA = 40255,
        Distance_HL_Bands = 12005,
        Donchian_Channel = 40257,
        Donchian_Lower = 40258,
        Donchian_Middle = 40259,
        Donchian_Movement_Indicator = 21008,
        Donchian_Upper = 40261,
        Double_Exp_Mov_Avg = 11003,
        Double_Smoothed_PSM = 40263,
        Double_Smoothed_PSM_Momentum = 40264,
        Down_Range_Percent_of_Down_High = 15006,
        Drawdown_Duration = 40266,
        Dual_Avg_Diff = 11001,
        Dual_MA = 40268,
        Dual_MA_Percent = 40269,
        EMA = 40270,
        EMA2 = 40271,
        EMA3 = 40272,
        EMA4 = 40273,
        EMA_Cross = 40274,
        EMA_Modified = 40275,
        EMA_Percent = 40276,
        EOM = 40277,
        EXP_Multiple = 40278,
        Ehlers_Filter = 40279,
        Ending_Day_Flag = 40280,
        Endpoint_Moving_Average = 40281,
        Entropy = 40282,
        Entry_Probabilities = 40283,
        Envelope = 40284,
        EqualToLines = 13001,
        Equal_To = 40286,
        Exchange_Ratio_Indicator = 40287,
        Exit_Probabilities = 40288,
        Exit_Signal = 40289,
        Exp_Moving_Average = 40290,
        ExponentialMovAvg = 10003,
        Exponential_Moving_Avarage = 40292,
        Exponential_Moving_Average = 40293,
        Exponential_Moving_Average_Envelope = 40294,
        Exponential_Smoothing = 40295,
        Exponential_Trend_Extend = 40296,
        Extendo_Candlestick = 40297,
        External_Index = 40298,
        Extreme_Zone_Index = 40299,
        Failure_Rate = 40300,
        Fast_Optimal_Signals_Crossover = 40301,
        Fc_Rate_Of_Return = 14017,
        Fc_Rate_Of_Return_B = 14004,
        Fc_Rate_Of_Return_C = 14005,
        Fc_Rate_Of_Return_D = 14016,
        Fc_Rate_Of_Return_E = 14012,
        Fc_Rate_Of_Return_F = 14015,
        Fc_Rate_Of_Return_G = 14022,
        Fibonacci_Extension = 40309,
        Fibonacci_Retracement = 40310,
        Fibonacci_Retracement_Tool = 40311,
        Fibonacci_Tool = 40312,
        Financial_Functions = 40313,
        Find_Range_Close_Count1 = 15003,
        Find_Range_Max_Qty = 15011,
        Find_Range_Min_Qty = 15012,
        Find_Range_Pcnt_DwnH = 15006,
        Find_Range_Pcnt_UpL = 15005,
        Find_Range_for_Period_Pcnt_Diff = 15007,
        First_Action_Signal = 40320,
        Fisher_RSI = 40321,
        Fisher_Transform = 40322,
        Fishers = 40323,
        Flibonacci_Arc_Tool = 40324,
        Floor_Trader = 40325,
        Forecast_Oscillator = 40326,
        Forecast_Oscillator_1 = 40327,
        Fourier_Transform = 40328,
        Fractal_Chaos_Bands = 40329,
        Fractal_Ratio = 40330,
        GG_Line = 40331,
        Garman_Klass_Volatility = 40332,
        Greater_Than = 40333,
        HHVn_LLVn_Lines = 40334,
        HILO_Activator = 40335,
        HLBand = 12005,
        Heiken_Ashi = 40337,
        Heiken_Ashi_Barchart = 40338,
        Heiken_Ashi_Candlestick_Chart = 40339,
        HelkinAshi = 24002,
        High = 40341,
        High_Low_Price = 40342,
        High_Pass_Filter = 40343,
        HighestLines = 14005,
        HighestLowestFunction = 40345,
        Highest_Bet_Dates = 15009,
        Highest_Between_Dates = 15009,
        Highest_High_Value = 40348,
        Highest_Lines = 14005,
        Highest_Rate_Bet2Sig = 31003,
        Highest_Rate_Bet_2Signal = 31003,
        Hilbert_Transform = 40352,
        Historical_Volatility_Ig = 40353,
        Hodrick_Prescott = 40354,
        Hull_MA = 40355,
        Hurst_Exponent = 40356,
        I_ADX = 40357,
        I_VIXFIX = 40358,
        Ichimoku_Chikou = 40359,
        Ichimoku_Kijun = 40360,
        Ichimoku_Senkou_A = 40361,
        Ichimoku_Senkou_B = 40362,
        Ichimoku_Signal = 40363,
        Ichimoku_Tenkan = 40364,
        Ichimoku_Tenkan_Sen = 40365,
        If_Above_Else_Indicator = 40366,
        If_Above_Limits_Then_Buy_Sell_None_Or_Tendency_Indicator = 40367,
        IgnoreTime = 13016,
        IgnoreTime_Qty = 13018,
        Implied_Volatility = 40370,
        Intraday_Intensity_Index = 40371,
        Intraday_Momentum_Index = 40372,
        Intraday_Position = 40373,
        Inverse_Fisher = 40374,
        IsValidTimeRange = 13015,
        IsValidTimeRange_Qty = 13017,
        IslandRev = 29003,
        JD = 40378,
        JurikIndicatorIndex = 40379,
        Kalman_Filter = 40380,
        Keltner_Chnl = 12006,
        Keltner_Lower = 40382,
        Keltner_Middle = 40383,
        Keltner_Upper = 40384,
        Known_Probabilities = 40385,
        Known_Regressions = 40386,
        Kurtosis = 40387,
        LBBand_Oscillator = 40388,
        LSMA = 40389,
        LUKAC_ENHANCED_STOCHATICS = 40390,
        Last_Of_Signals = 28004,
        Last_Signal_Rate = 31001,
        Last_Two_Signal_Rate = 31002,
        Latest_Current_Quote = 40394,
        Latest_Date_Info = 40395,
        Latest_Time_Info = 40396,
        Lead_MA = 40397,
        Less_Than = 40398,
        LevelLines = 14024,
        Level_Line = 40400,
        Line = 14006,
        LineAbs = 14006,
        LineAdd = 14007,
        LineDiv = 14008,
        LineMult = 14009,
        LineMultQty = 14028,
        LinePerformance = 14019,
        LineRaiseTo = 14010,
        Line_Mult_Qty = 14028,
        Line_Multiplication = 14009,
        Line_Percent = 14021,
        Line_Plot = 14013,
        Line_Plot_Qty = 14029,
        Line_Sum_Qty = 40414,
        Line_sub = 14011,
        Linear_Exp_Smoothing = 40416,
        Linear_Exp_Smoothing2 = 40417,
        Linear_Regression_Channels = 40418,
        Linear_Regression_Crossover = 40419,
        Linear_Regression_Intercept = 40420,
        Linear_Regression_Median_Deviation = 40421,
        Linear_Regression_Slope = 40422,
        Linear_Regression_Slopes = 40423,
        Lines = 40424,
        LinesQty = 14029,
        Local_Time_Info = 40426,
        Log_Return = 40427,
        Low = 40428,
        LowestLines = 14012,
        Lowest_Bet_Dates = 15010,
        Lowest_Between_Dates = 15010,
        Lowest_Lines = 14012,
        Lowest_Low_Value = 40433,
        Lowest_Rate_Bet_2Sig = 31004,
        Lowest_Rate_Bet_2Signal = 31004,
        Lukac_Green_Red_v42 = 40436,
        MACD2 = 40437,
        MACD3 = 40438,
        MACDCA = 29005,
        MACDCZ = 29006,
        MACD_1 = 40441,
        MACD_1_Modified = 40442,
        MACD_2 = 40443,
        MACD_3 = 40444,
        MACD_Color = 40445,
        MACD_Crossover = 40446,
        MACD_Histogram2 = 40447,
        MACD_Histogram3 = 40448,
        MACD_Indicator = 40449,
        MACD_Modified = 40450,
        MACD_Modified_2 = 40451,
        MACD_Modified_2_Modified = 40452,
        MACD_Percent = 40453,
        MACD_Signal = 40454,
        MACD_Signal2 = 40455,
        MACD_Signal_Line = 23002,
        MA_Ribbon = 40457,
        MFI = 40458,
        MOM = 40459,
        MW_NoLoss_MACD_NoLossDEMA_Difference_NoLoss_MACD_Levels_Histogram = 40460,
        MW_NoLoss_MACD_NoLossEMA_Difference_NoLoss_MACD_Levels_Histogram = 40461,
        MW_NoLoss_MACD_NoLossTEMA_Difference_NoLoss_MACD_Levels_Histogram = 40462,
        Mass_Index = 40463,
        MaxLines10 = 14025,
        Max_Drawdown = 40465,
        Max_Lines_10 = 14025,
        McGinley_Dyn = 40467,
        Mean_Deviation = 40468,
        Median = 40469,
        Median_Absolute_Deviation = 40470,
        Mid_Day_Flag = 40471,
        MinLines10 = 14026,
        Min_Lines_10 = 14026,
        Mom_Oscil_PD = 40474,
        Momentum = 40475,
        Momentum_Average = 40476,
        Momentum_Breakdown = 40477,
        Momentum_Breakout = 40478,
        Momentum_Smoothed = 40479,
        MoneyFlowIndex = 21007,
        MoneyFlow_Index = 21007,
        MoveDwn = 13012,
        MoveUp = 13011,
        Move_Dwn = 13012,
        Moving_Average = 40485,
        Moving_Average_BB_Indicator = 40486,
        Moving_Average_Convergence = 40487,
        Moving_Average_Convergence_Divergence = 40488,
        Moving_Average_Convergence_Divergence_Histogram = 40489,
        Moving_Average_Convergence_Divergence_Percentage_Hist = 40490,
        Moving_Average_Cross = 40491,
        Moving_Average_Envelope = 40492,
        Moving_Average_MACD_Indicator = 40493,
        Moving_Average_Volume = 40494,
        Moving_Mean_Absolute_Deviation = 40495,
        NATR = 40496,
        NR4_and_ID = 40497,
        NR7 = 40498,
        NRn = 40499,
        NegativeVolumeIndex = 34004,
        Net_Percent_Change = 40501,
        Net_Sum = 40502,
        Noise_Percent_Free = 40503,
        Non_Directional_Price_Range = 40504,
        Normalized_Average_True_Range = 40505,
        Normalized_Indicator = 40506,
        Normalized_Price = 40507,
        Not_Of_Signals = 28007,
        OBV = 40509,
        Offset_Line = 40510,
        OnBalVol = 34003,
        On_Balance_Volume_Indicator = 40512,
        Open = 40513,
        Open_Price = 40514,
        Oscillator = 40515,
        Oscillator_MW = 40516,
        Overbought_Level = 40517,
        Overbought_Oversold = 40518,
        Overnight_Close_Range = 40519,
        Overnight_Open_Range = 40520,
        Oversold_Level = 40521,
        Ovrbght_Of_Price_Action = 20006,
        PCLE = 14014,
        PI = 40524,
        PSAR = 40525,
        PSAR2 = 40526,
        PSAR3 = 40527,
        PSAR4 = 40528,
        PSAR5 = 40529,
        PSAR6 = 40530,
        PSAR7 = 40531,
        PSar = 27006,
        PSarSignals = 29010,
        PVT = 40534,
        Pair_Channel = 40535,
        Pair_Envelope = 40536,
        Pair_Regression = 40537,
        Parabolic_SAR_1A = 40538,
        Parabolic_SAR_Extended = 40539,
        Parkinson_Volatility = 40540,
        Pcle = 14014,
        PcntLine = 14021,
        Pcnt_Band = 12008,
        Pct_Bands_Monotone_Lines = 12008,
        Peak_Trough = 12009,
        Pearson_Correlation = 40546,
        Pearson_Correlation2 = 40547,
        Percent_Change = 40548,
        Percent_Change_2 = 40549,
        Percent_Change_4 = 40550,
        Percent_GAP = 40551,
        Percent_Rank = 40552,
        Percentage_Gap = 40553,
        Percentage_Price_Oscillator = 40554,
        Percentage_Rate_of_Change = 40555,
        Percentage_Volume_Oscillator = 40556,
        Percentile = 40557,
        Percentile_Range = 40558,
        Period_Pcnt_Range = 15007,
        Pivot = 40560,
        Pivot_2days = 40561,
        Pivot_Point = 40562,
        Pivot_R1 = 40563,
        Pivot_R2 = 40564,
        Pivot_R3 = 40565,
        Pivot_S1 = 40566,
        Pivot_S2 = 40567,
        Pivot_S3 = 40568,
        Pivot_Simple = 40569,
        Plot_Signals_Based_on_the_Lines = 40570,
        Polynomical_Regresrion_Indicator = 40571,
        Portfolio_Allocation = 40572,
        Position_Sizing = 40573,
        PositiveVolumeIndex = 34005,
        Premium = 40575,
        PrevSwingHigh = 27004,
        PrevSwingLow = 27005,
        Prev_Average = 40578,
        Prev_Close = 40579,
        Prev_High = 40580,
        Prev_Low = 40581,
        Prev_Median = 40582,
        Prev_Open = 40583,
        Prev_Typical = 40584,
        Prev_Volume = 40585,
        Previous_Swing_Bottom = 27005,
        Previous_Swing_Top = 27004,
        Previous_Values = 40588,
        Price_Alert = 40589,
        Price_Channel = 40590,
        Price_Cloud = 40591,
        Price_Cross_Alert = 40592,
        Price_Envelope = 40593,
        Price_Intensity = 40594,
        Price_Line = 40595,
        Price_Oscillator = 40596,
        Price_ROC = 40597,
        Price_RVI_Chanel_Handicap = 40598,
        Price_RVI_Cross = 40599,
        Price_and_Derivative = 40600,
        Price_minus_MA_for_Big_Deviations = 40601,
        Pro = 32002,
        Pro_Custom_Historical_Volatility = 40603,
        Product = 40604,
        Projection_Band = 40605,
        Promary_Exchange_Range = 40606,
        Psy_Line = 40607,
        Psychological_Line = 40608,
        QStick = 20003,
        Qty_Std_Dev_Lines = 14029,
        Quadratic_Regression = 40611,
        ROC = 40612,
        ROCA = 20004,
        ROCP = 20005,
        ROC_1 = 40615,
        ROC_2 = 40616,
        ROC_Moving_Average = 40617,
        ROC_Overbought_Sold = 40618,
        ROC_Percent = 40619,
        ROC_Smoothed = 40620,
        /// <summary>
        /// An alias of Relative_Strength_Index (21002). RSI2, RSI3 and RSI4 below have their own
        /// numbers in the 40000 block, so none of them compares equal to RSI.
        /// </summary>
        RSI = 21002,
        RSI2 = 40622,
        RSI3 = 40623,
        RSI4 = 40624,
        RSICutler = 21005,
        RSIUpDwnAvg = 21006,
        RSIUpDwnAvgs = 21006,
        RSI_AVG_UpDown = 21006,
        RSI_Bands = 40629,
        RSI_Cutler = 21005,
        RSI_Indicator = 40631,
        RSI_Relative_Strenght_Index = 40632,
        RSI_Smoothed = 40633,
        RVI = 40634,
        RVI_Signal = 40635,
        RW_Vol__Ratio = 40636,
        R_Square_Trending = 40637,
        Rainbow_Oscillator = 40638,
        Raise_to_Power_Of = 14010,
        Range = 15001,
        Range_DwnCount = 15004,
        Range_HL_Distance_Qty = 15004,
        Range_HighestandLowest = 15001,
        Range_PcntDwnH = 15006,
        Range_PcntUpL = 15005,
        Range_UpCount = 15003,
        Range_lowest = 15002,
        Range_lowest_Qty = 15012,
        Range_of_Dwn_Count_Qty = 15004,
        Range_of_Highest_X_Values_Qty = 15011,
        Range_of_Lowest_X_Values = 15002,
        Range_of_Lowest_X_Values_Qty = 15012,
        Range_of_Up_Count_Qty = 15003,
        Rank = 40654,
        Rate_Of_Change = 20004,
        Rate_Of_Change_Percent = 20005,
        Rate_Of_Return = 14018,
        Rate_Of_Return_SIG = 29018,
        Rate_of_Change = 40659,
        Rate_of_Change_A = 20004,
        Rate_of_Change_MA = 40661,
        Rate_of_Change_P = 20005,
        Ratio = 40663,
        RatioLines = 14015,
        Ratio_Channel = 40665,
        Ratio_of_Lines = 14015,
        Regression_Bands = 40667,
        Regression_Forecast = 40668,
        Regression_Intercept = 40669,
        Regression_Slope = 40670,
        RelMomIndex = 21004,
        Rel_Mom_Index = 21004,
        Relative_Performance = 40673,
        Relative_Ratio = 40674,
        Relative_Ratio_Smoothed = 40675,
        Relative_Strength_Comparison = 40676,
        Relative_Strength_Cutler = 21005,
        Relative_Strength_Index_Average_Methond = 40678,
        Relative_Strength_Index_Average_Methond_Modified = 40679,
        Relative_Value_Probabilities = 40680,
        Relative_Vigor_Index = 40681,
        Relative_Volatility_Index = 40682,
        Relative_Volume_Index = 40683,
        RenkoKeyRev = 29008,
        RenkoKeyRevMaj = 29009,
        Renko_Moving_Average = 40686,
        Reverse_Percent = 40687,
        Rhythm = 40688,
        Risk_Reward = 40689,
        Rogers_Satchell_Volatility = 40690,
        Rolling_Zscore = 40691,
        SAR_Indicator = 40692,
        SMA = 29004,
        SMA_50_100_150_200_Cross = 40694,
        SMA_Cross = 40695,
        SMA_Crossover = 40696,
        SMA_Offset = 40697,
        SMA_Trend_Indicator = 40698,
        SMI = 40699,
        STD_Extended = 40700,
        Savitzky_Golay = 40701,
        Schaff_Trend_Cycle = 40702,
        Science_Basic = 40703,
        Science_Professional = 40704,
        Seasonality = 40705,
        Sell_Signal = 40706,
        Series_Above_Line = 13003,
        Series_Above_Value = 13004,
        Series_Below_Line = 13005,
        Series_Below_Value = 13006,
        Session_Close_Range = 40711,
        Session_Day_High = 40712,
        Session_Day_Low = 40713,
        Session_Filter = 40714,
        Session_Open_Range = 40715,
        Session_Standard_Range = 40716,
        Sharpe_Ratio = 40717,
        Shift = 40718,
        Shifted_MA = 40719,
        ShiftofLine = 14027,
        Signal = 40721,
        SignalReEntry = 28005,
        Signal_Boll = 29002,
        Signal_Boll_Fast = 29001,
        Signal_Combiner = 40725,
        Signal_Cross = 40726,
        Signal_CrossOver = 28003,
        Signal_Is_Valid_Time_Range = 13015,
        Signal_Is_Valid_Time_Range_Qty = 13017,
        Signal_Island_Reversal = 29003,
        Signal_KeyRev = 29008,
        Signal_KeyRevMaj = 29009,
        Signal_Line_Reverser = 40733,
        Signal_Lines = 40734,
        Signal_Move_Average = 29004,
        Signal_PSar = 29010,
        Signal_RSIOBS = 29013,
        Signal_RSI_CuttingAvg = 29012,
        Signal_RSI_OBS = 29013,
        Signal_Rate_HighLow = 29011,
        Signal_RsiCuttingAvg = 40741,
        Signal_Rsi_Cuttngavg = 29012,
        Signal_Rsi_OBS = 40743,
        Signal_Stoch_Cros_Avg_OBOS = 40744,
        Signal_Stoch_Crosavg = 29019,
        Signal_Stoch_CrossAvg_OBOS = 40746,
        Signal_Stoch_OBS = 29020,
        Signal_SuperTrend1 = 40748,
        Signal_SuperTrendBear = 29015,
        Signal_SuperTrend_BB = 29016,
        Signal_SwingRev = 29021,
        Signal_TwoAvgCO = 29007,
        Signals_AndingSignals = 28001,
        Signals_NotOfSignals = 28007,
        Signals_OringSignals = 28002,
        Signals_SignalCrossOver = 28003,
        Signals_SignalLast = 28004,
        Signals_SignalRSIOBS = 28006,
        Signals_Stoch_CrossAvg = 40759,
        Simple_Moving_Average = 40760,
        Sine_Weighted = 40761,
        Skewness = 40762,
        Slope = 40763,
        Slow_Stochastic_D = 40764,
        Slow_Stochastic_K = 40765,
        Sortino_Ratio = 40766,
        Spearman = 40767,
        Spread = 40768,
        Spread_Bands = 40769,
        Standard_Deviation = 40770,
        Standard_Error = 40771,
        Starting_Day_Flag = 40772,
        Std_Dev = 40773,
        Std_Dev2 = 40774,
        Std_Dev3 = 40775,
        Std_Dev_Lines = 14013,
        Stix_MA_Pct_T = 40777,
        StochCA = 29019,
        StochOBS = 29020,
        Stoch_Fast = 40780,
        Stoch_Slow = 40781,
        Stochastic = 21003,
        Stochastic_D = 40783,
        Stochastic_Fast = 40784,
        Stochastic_Fast_Indicator = 40785,
        Stochastic_Full = 40786,
        Stochastic_Full_Indicator = 40787,
        Stochastic_K = 40788,
        Stochastic_Momentum_Index = 40789,
        Stochastic_Oscillator = 21003,
        Stochastic_RSI = 40791,
        Stochastic_RSI_Absolute = 40792,
        Stochastic_Slow = 40793,
        Stochastic_w_sma = 40794,
        Stochastics_Fast_Slow = 40795,
        Stock_Vs_Future_Ltp = 40796,
        Stock_Vs_Future_Open_Interest = 40797,
        Stop_Loss = 40798,
        Strategy_EasyLanguage = 40799,
        Success_Rate = 40800,
        Sum = 40801,
        SumLine10 = 14023,
        SumLines = 14016,
        Sum_Lines_10 = 14023,
        Sum_of_Lines = 14016,
        Summ_Bet_Dates = 15008,
        Summation_Bet_Dates = 15008,
        /// <summary>
        /// This name equals Summation_between_Dates at 15008. Unlike Algo_STOCHASTICS and
        /// Algo_Stochastics, matching either spelling gives the same value.
        /// </summary>
        Summation_between_dates = 15008,
        SuperTrend = 24001,
        /// <summary>
        /// SuperTrend1, SuperTrend_w_State and Super_Trend_2 all alias Super_Trend_Incremental at
        /// 24007, while SuperTrend2 is 40811. The digit in a name therefore says nothing about
        /// which value it holds.
        /// </summary>
        SuperTrend1 = 24007,
        SuperTrend2 = 40811,
        SuperTrendBB = 29016,
        SuperTrendBS = 24005,
        SuperTrendBSlines = 24005,
        SuperTrendBearish = 29015,
        SuperTrend_BBLine = 40816,
        SuperTrend_BSLine = 24005,
        SuperTrend_BearLine = 40818,
        SuperTrend_w_State = 24007,
        Super_Channel_Strategy = 40820,
        Super_Trend_2 = 24007,
        Super_Trend_BS = 29016,
        Supertrend_Signal = 40823,
        Support_Resistance = 40824,
        SwingH = 27001,
        SwingHLCH = 27003,
        SwingRev = 29021,
        Swing_1 = 27001,
        Swing_2 = 27003,
        Swing_3 = 27002,
        Swing_Gan = 27003,
        Swing_Range = 29011,
        TEMA = 40833,
        TEnvelope = 40834,
        TICK_Index = 40835,
        TRIX = 40836,
        TRIX_Signal = 40837,
        TWiggle_Trader_Act_Anal = 40838,
        TWilliams_ABR = 40839,
        Take_Profit = 40840,
        Tau = 40841,
        Teachers_Band = 40842,
        Teachers_I_Line = 40843,
        Teachers_MiTurboTL = 40844,
        Teachers_Trend_Line = 40845,
        Teachers_Triple_Line = 40846,
        Teachers_Volume = 40847,
        Theil_Sen = 40848,
        Theroretical_Opening_Price_Range = 40849,
        Three_Pole_Butterworth_Filter = 40850,
        Three_Pole_SuperSmoother_Filter = 40851,
        Threshold_Cross = 40852,
        Time_Series_Avg = 10007,
        Time_Study = 40854,
        Time_Study2 = 40855,
        Time_Weighted_Average_Price = 40856,
        Total_Directional_Movement_Index = 40857,
        Trailing_Stop = 40858,
        Trailing_StopLoss = 40859,
        Trailing_StopLoss2 = 40860,
        Trailing_StopLoss3 = 40861,
        Trailing_StopLoss4 = 40862,
        Trailing_StopLoss5 = 40863,
        Trailing_StopLoss6 = 40864,
        Trailing_StopLoss7 = 40865,
        Trailing_StopLoss8 = 40866,
        Trailing_StopLoss9 = 40867,
        Trailing_Window = 40868,
        Trailing_Window2 = 40869,
        Trange = 40870,
        TransGannHighLow = 27002,
        TrendDetectionIndex = 40872,
        Trend_Breakdown = 40873,
        Trend_Breakout = 40874,
        Trend_Detection_Index = 40875,
        Trend_Lines = 40876,
        Trend_Strength = 40877,
        Tri_Avg = 10004,
        Triangle_Moving_Average = 40879,
        Triangular_Moving_Avg = 10004,
        Trin_Index = 40881,
        Triple_Exponential_Moving_Average = 40882,
        Triple_Smoothed_EMA = 40883,
        Triple_Smoothed_MA = 40884,
        True_Range = 40885,
        Tushar_Chande_s_Momentum_Oscillator = 40886,
        Twiggs_Momentum = 40887,
        TwoAvg = 29018,
        TwoAvgCO = 29007,
        TwoLines = 14022,
        Two_Day_Fade = 40891,
        Two_Pole_Butterworth_Filter = 40892,
        Two_Pole_SuperSmoother_Filter = 40893,
        Typical_PRice = 40894,
        Typical_Price = 40895,
        Typical_Price_Indicator = 40896,
        ULTOS = 40897,
        Ultimate_Oscillator = 40898,
        Up_Range_Percent_of_Up_Low = 15005,
        VMA = 40900,
        VROC = 40901,
        VWAP = 24003,
        ValTrade = 34002,
        Value_at_Price = 40904,
        Variable_Index_Dynamic_Average_VIDYA = 40905,
        Variable_Moving_Average = 40906,
        Variance = 40907,
        Vol_Oscillator = 40908,
        Volatility = 40909,
        Volatility_Cone = 40910,
        Volatility_Index = 40911,
        Volatility_Index_Stop = 40912,
        Volatility_Ratio = 40913,
        Volatility_SL = 31005,
        Volatility_SL_Pcnt = 31006,
        Volatility_Skew = 40916,
        Volume = 40917,
        VolumeAboveLine = 13019,
        VolumeBelowLine = 13020,
        Volume_Chart = 40920,
        Volume_Delta_Alert = 40921,
        Volume_Intensity = 40922,
        Volume_MA = 40923,
        Volume_MACD = 40924,
        Volume_MACD_Histogram = 40925,
        Volume_Money_Flow_Index = 40926,
        Volume_Oscillator = 40927,
        Volume_RVOL = 40928,
        Volume_Ratio_Alert = 40929,
        Volume_Spike_Alert = 40930,
        Vortex = 40931,
        Vortex_Indicator = 40932,
        Vwap = 40933,
        WMA = 40934,
        Wavelet_Transform = 40935,
        Week_Close = 40936,
        Week_High = 40937,
        Week_Low = 40938,
        Week_Open = 40939,
        Weighted_Moving_Average = 40940,
        Weighted_Tau = 40941,
        Wilcoxon = 40942,
        Wilder_Smoothing = 10005,
        WilliamPcntR = 21001,
        WilliamR = 33003,
        Williams_Pcnt_R = 21001,
        Williams_R = 33003,
        Williams_Stochastic = 40948,
        Xtreme_Bands_Close_Price_Reverser = 40949,
        Yang_Zhang_Volatility = 40950,
        Z_Score = 40951,
        Zero_Crossover = 40952,
        Zero_Lag_Exponential_Moving_Average = 40953,
        Zero_Line_Absolute = 40954,
        Zscore_Bands = 40955,
        Zscore_Oscillator = 40956,
        acceleartion_deceleration = 40957,
        double_bollinger_bands = 40958,
        r14_SMA_Percent_R = 40959,
        /// <summary>
        /// The last member and the highest value, 40960. Names that begin with a lowercase letter
        /// sort after all uppercase ones in ordinal order, which is why this block ends with them.
        /// </summary>
        sequence_low = 40960,
    }
    /// <summary>
    /// Section bases, each a multiple of 1000. A study's section is its TNewStudies number rounded
    /// down to the thousand: for example, Parabolic_SAR is 27006, giving Swings_Section at 27000.
    /// No base exists for 17000–19000, 22000 or the 40001 block, so rounding a value from those
    /// ranges gives a number that is not a defined member.
    /// </summary>
    internal enum TNewStudiesCategories
    {        
        //Average Section
        Average = 10000,

        //Averages Section
        Averages_Section = 11000,

        //Band Section
        Band = 12000,

        //Condition Section
        Condition = 13000,

        //Numerical Operations Section
        Numerical_Operations = 14000,

        //Statistical Operations Section
        Statistical_Operations = 15000,

        //Directional Movement Section
        Directional_Movement = 16000,

        //Momentum Section
        Momentum = 20000,

        //OBOS Section
        OBOS = 21000,

        //Oscillator Section
        Oscillator = 23000,

        //Price Section
        Price = 24000,

        /// <summary>
        /// Follows Price at 24000, and Ichimoku_Cloud is its only study. The next base, Misc at
        /// 26000, has no TNewStudies value anywhere in its band.
        /// </summary>
        Price_Section = 25000,

        //Miscellaneous Section
        Misc = 26000,

        //Swings Section
        Swings_Section = 27000,

        //Signals Section
        Signals = 28000,

        //Standard Signals Section
        Standard_Signals = 29000,

        //Statistics Section
        Statistics = 30000,

        //Starategy Analysis Section
        Starategy_Analysis = 31000,

        //Strategy Testing Section
        Strategy_Testing = 32000,

        //Volatility Section
        Volatility = 33000,

        //Volume Section
        Volume = 34000,
    }
    #endregion
}
