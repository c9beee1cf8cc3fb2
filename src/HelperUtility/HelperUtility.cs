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
    /// Holds the progress of a finished optimisation run. Pack = 1 has no effect on the List and
    /// string members, because they are references. This record therefore cannot be copied to or
    /// from a byte buffer the way the feed request records can.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct TOptimisationCompletionRecord
    {
        public int StudyPos;
        public int IterationsCompleted;
        public List<string> ResultLines;
        public string Header;
    }
    /// <summary>
    /// Per-run state for a parameter-optimisation job. The worker, the thread array, the result
    /// list and the strings are all references. Copying this struct copies the references, so two
    /// copies share the same worker, threads and result list.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct TOptimisationRecord
    {
        public int StudyPos;
        public int Iterations;
        public int RowPos;
        public string FName;
        public BackgroundWorker Worker;
        public ThreadingForOptimisation[] ParamThreads;
        public List<string> ResultLines;
        public int Counter;
        public string LastParam;
        public string[] Parts;
        public DateTime StartTime;
    }
    /// <summary>
    /// Fixed-layout feed request. Pack = 1 leaves no padding between fields, and the header must
    /// stay first. Under the default ANSI char set each char marshals as a single byte, so the
    /// marshalled size is the header plus 1 + 1 + 4 + 1 bytes.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct TReqDataForScripRecord
    {
        /// <summary>
        /// The header comes first in every request record below, so a reader can use it to tell the
        /// records apart before reading the rest.
        /// </summary>
        public THeaderRecord Header;
        public char Exch;
        public char ExchType;
        public int Code;
        public byte AddToList;
    }
    /// <summary>
    /// Marshalled size is the header plus four single bytes, with no padding because of Pack = 1.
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
    /// Marshalled size is the header plus 1 + 4 + 4 bytes. Code starts directly after the one-byte
    /// Exch with no alignment gap.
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
    /// Marshalled size is the header plus 1 + 4 bytes.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct TReqScripRecord
    {
        public THeaderRecord Header;
        public char Exch;
        public int Code;
    }
    /// <summary>
    /// Marshalled size is the header plus 1 + 4 + 4 + 4 bytes.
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
    /// Byte-exact study definition as stored in saved files. Every offset is fixed by FieldOffset,
    /// so moving, resizing or reordering a field shifts the bytes that older files expect. Any
    /// change here must also be checked against the _180 and _190 variants below.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 1)]
    internal unsafe struct TStudyDefinitionRecord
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
        /// Each bool takes four bytes, as a marshalled Win32 BOOL would. That is why the next field
        /// starts at 14 rather than 11, and why isAssigned ends at 18. Changing the field to a
        /// one-byte type would leave the offsets unchanged but misread the upper bytes.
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

        
        /// <summary>
        /// Also a four-byte bool, so OverboughtLevel starts at 38 and the two floats fill 38 to 45.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(34)]
        public bool ShowOBOS;
        [System.Runtime.InteropServices.FieldOffset(38)]
        public float OverboughtLevel;
        [System.Runtime.InteropServices.FieldOffset(42)]
        public float OversoldLevel;

        
        
        [System.Runtime.InteropServices.FieldOffset(46)]
        public byte InputCount;
        /// <summary>
        /// InputRec occupies offsets 47 up to 86, because CName is pinned at 87. If Input grows
        /// past 40 bytes it will overlap CName and ShiftBy.
        /// </summary>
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
        /// <summary>
        /// SubInputRec spans 108 to 148 before InputTypeRec at 149. InputTypeRec in turn must fit
        /// in 149 to 169, ahead of CodeNameLength at 170.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(108)]
        public Input SubInputRec;
        [System.Runtime.InteropServices.FieldOffset(149)]
        public InputType InputTypeRec;
        /// <summary>
        /// The length byte says how many of the 50 CodeName bytes are in use. Bytes after that
        /// count carry no meaning.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(170)]
        public byte CodeNameLength;
        /// <summary>
        /// Fixed buffer covering offsets 171 to 220, which is why PasswordLength sits at 221.
        /// Reading or writing it needs an unsafe or fixed context.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(171)]
        public fixed byte CodeName[50];
        /// <summary>
        /// Count of bytes used in the 20-byte Password buffer that follows, which spans 222 to 241.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(221)] 
        public byte PasswordLength;
        [System.Runtime.InteropServices.FieldOffset(222)]
        public fixed byte Password[20];
        [System.Runtime.InteropServices.FieldOffset(242)]
        public byte IsLocked;
        /// <summary>
        /// Every record from here down shares offset 243, forming a union. Writing one overwrites
        /// the bytes of all the others, so only the member matching the study kind holds meaningful
        /// data. The total record size is 243 plus the size of the largest member.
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
        /// The strategy record is the only member whose type differs between the file variants.
        /// When SRecord is larger than every other overlay, it alone sets the record length.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(243)] 
        public StrategiesRecord SRecord;	
        
        
    }	
    /// <summary>
    /// Same layout as TStudyDefinitionRecord up to offset 242. Only the SRecord overlay type
    /// differs, so the record length follows the size of StrategiesRecord_180_Indigo.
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
        /// Four-byte bool, the same as in the main record.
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
        [System.Runtime.InteropServices.FieldOffset(170)]
        public byte CodeNameLength;
        [System.Runtime.InteropServices.FieldOffset(171)]
        public fixed byte CodeName[50];
        [System.Runtime.InteropServices.FieldOffset(221)] 
        public byte PasswordLength;
        [System.Runtime.InteropServices.FieldOffset(222)]
        public fixed byte Password[20];
        [System.Runtime.InteropServices.FieldOffset(242)]
        public byte IsLocked;
        /// <summary>
        /// Union start, with the same offset as in the main record. All members below overlay one
        /// another.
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
        /// This variant's strategy record sets the length of the stored record whenever it is the
        /// largest overlay.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(243)] 
        public StrategiesRecord_180_Indigo SRecord;	
        
        
    }	
    /// <summary>
    /// Same layout as TStudyDefinitionRecord up to offset 242. Only the SRecord overlay type
    /// differs, so the record length follows the size of StrategiesRecord_180_TWS.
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
        
        
        /// <summary>
        /// Four-byte bool, the same as in the main record.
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
        [System.Runtime.InteropServices.FieldOffset(170)]
        public byte CodeNameLength;
        [System.Runtime.InteropServices.FieldOffset(171)]
        public fixed byte CodeName[50];
        [System.Runtime.InteropServices.FieldOffset(221)] 
        public byte PasswordLength;
        [System.Runtime.InteropServices.FieldOffset(222)]
        public fixed byte Password[20];
        [System.Runtime.InteropServices.FieldOffset(242)]
        public byte IsLocked;
        /// <summary>
        /// Union start, with the same offset as in the main record. All members below overlay one
        /// another.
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
        /// This variant's strategy record sets the length of the stored record whenever it is the
        /// largest overlay.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(243)] 
        public StrategiesRecord_180_TWS SRecord;	
        
        
    }	
    /// <summary>
    /// Same layout as TStudyDefinitionRecord up to offset 242. Only the SRecord overlay type
    /// differs, so the record length follows the size of StrategiesRecord_190_Indigo.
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
        
        
        /// <summary>
        /// Four-byte bool, the same as in the main record.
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
        [System.Runtime.InteropServices.FieldOffset(170)]
        public byte CodeNameLength;
        [System.Runtime.InteropServices.FieldOffset(171)]
        public fixed byte CodeName[50];
        [System.Runtime.InteropServices.FieldOffset(221)] 
        public byte PasswordLength;
        [System.Runtime.InteropServices.FieldOffset(222)]
        public fixed byte Password[20];
        [System.Runtime.InteropServices.FieldOffset(242)]
        public byte IsLocked;
        /// <summary>
        /// Union start, with the same offset as in the main record. All members below overlay one
        /// another.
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
        /// This variant's strategy record sets the length of the stored record whenever it is the
        /// largest overlay.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(243)] 
        public StrategiesRecord_190_Indigo SRecord;	
        
        
    }
    #endregion
    #region "readStrucRelatedEnums"
    /// <summary>
    /// Study identifiers. Each value equals its category base in TNewStudiesCategories plus a
    /// running index. For example, Band_Bollinger 12003 rounds down to the nearest thousand, 12000,
    /// which is Band. These values may be stored, so existing numbers must not change. New studies
    /// take the next free index inside their category's thousand.
    /// </summary>
    internal enum TNewStudies
    {
        None = 0,

        //Average Section
        Average_Adaptive = 10001,
        Average = 10002,
        Average_Chande_Vidya = 10003,
        Average_Triangular = 10004,
        Average_Wilder_Smoothening = 10005,
        /// <summary>
        /// 10006 is skipped, so the numbers in this section are not contiguous. Code that loops
        /// over a range must check that each value is defined.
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
        /// Rounds down to 25000, which is Price_Section, not Price at 24000.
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
        /// Listed under Strategy Testing and rounds down to 32000.
        /// </summary>
        FenratoTGS = 32003,

        //Volatility Section
        ATR = 33001,
        ATR_Percent = 33002,
        Historical_Volatility = 33003,

        //Volume Section 
        Value_Traded = 34002,
        On_Balance_Volume = 34003,
        Negative_Volume_Index = 34004,
        Positive_Volume_Index = 34005,

    }
    /// <summary>
    /// Category bases, each a multiple of 1000. A study's category is its value divided by 1000 and
    /// multiplied back. For example, 21003 becomes 21000, which is OBOS. Values between 17000 and
    /// 19999, and 22000, have no category here.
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
        /// Sits apart from Price at 24000. The only study in this thousand is Ichimoku_Cloud at
        /// 25001.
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
