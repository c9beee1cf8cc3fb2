using System;

namespace HelperUtility
{
    /// <summary>
    /// A study record saved in the 190 layout by the limited-intraday (TWS) build: the 190 layout
    /// with the TWS strategy record, and the overbought and oversold levels named OB and OS.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Pack = 1)]
    internal unsafe struct TStudyDefinitionRecord_190_TWS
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
        public float OB;
        [System.Runtime.InteropServices.FieldOffset(42)]
        public float OS;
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
        [System.Runtime.InteropServices.FieldOffset(243)]
        public StrategiesRecord_190_TWS SRecord;
    }


    /// <summary>
    /// Reads a study record saved in the current (195) layout.
    /// </summary>
    class TStudyConvert_195
    {
        internal virtual TStudyDefinitionRecord ConvertToCurrentStudy(byte[] ByttoDecode)
        {
            return ByttoDecode.ToStructure<TStudyDefinitionRecord>();
        }
    }

    /// <summary>
    /// Text kept in the fixed byte buffers of the study records, one char per byte.
    /// </summary>
    internal static unsafe class FixedText
    {
        internal static char[] Get(byte* buffer, int length)
        {
            char[] text = new char[length];
            for (int i = 0; i < length; i++)
                text[i] = (char)buffer[i];
            return text;
        }

        /// <summary>
        /// Writes the chars that fit and zeroes the rest of the buffer.
        /// </summary>
        internal static void Set(byte* buffer, int length, char[] text)
        {
            for (int i = 0; i < length; i++)
                buffer[i] = (text != null && i < text.Length) ? (byte)text[i] : (byte)0;
        }
    }
}
