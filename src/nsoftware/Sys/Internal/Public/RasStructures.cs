/*
 * Describes the byte layouts of several Windows RAS records so they can be read and written in an
 * unmanaged buffer held through RasBase. Each class works out its field offsets once, in its
 * static constructor, by chaining every offset from the previous one plus that field's width, and
 * keeps the total length in structSize. The instance properties then read or write 32-bit
 * integers, pointers and fixed-length strings at those offsets through the RasBase helpers. Size
 * and posStructSize hand the total length and the offset of the leading size field back to
 * RasBase. Two of the records choose between a shorter and a longer layout depending on whether
 * the process runs on the Win32NT platform.
 */
using System;
using System.Runtime.InteropServices;

namespace nsoftware.Sys.Internal.Public
{
    /* Structures */
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    public class RASAUTODIALENTRY : RasBase
    {
        /// <summary>
        /// Byte offsets inside the record, all set once by the static constructor; posSize marks
        /// the leading size field, which posStructSize reports to RasBase.
        /// </summary>
        internal static int posSize;
        internal static int posFlags;
        internal static int posDialingLoc;
        internal static int posEntry;
        /// <summary>
        /// Total byte length, equal to the end of the last field, so it includes the whole
        /// RAS_MaxEntryName + TERM slot of the entry name.
        /// </summary>
        internal static int structSize;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RASAUTODIALENTRY()
        {
        }

        /// <summary>
        /// Gives RasBase the length computed by the static constructor; every instance of this
        /// class shares that single value.
        /// </summary>
        protected override int Size { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return structSize; } }

        /// <summary>
        /// Stored as a 32-bit integer at offset 4, directly after the size field.
        /// </summary>
        public int dwFlags
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadInt32(posFlags); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteInt32(posFlags, value); }
        }

        /// <summary>
        /// Stored at offset 8; any int is written as given, with no range check here.
        /// </summary>
        public int dwDialingLocation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadInt32(posDialingLoc); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteInt32(posDialingLoc, value); }
        }

        /// <summary>
        /// Read and written with a limit of RAS_MaxEntryName + TERM, which is the full width the
        /// layout reserves for this slot starting at offset 12.
        /// </summary>
        public string szEntry
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadCString(posEntry, RAS_MaxEntryName + TERM); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteCString(posEntry, value, RAS_MaxEntryName + TERM); }
        }

        /// <summary>
        /// Offset 0, because the size field is the first member of the record.
        /// </summary>
        protected override int posStructSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return posSize; } }

        /// <summary>
        /// Overrides only the getter and returns the base value unchanged, so the size callers see
        /// is whatever RasBase reports.
        /// </summary>
        public override int dwSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return base.dwSize; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static RASAUTODIALENTRY()
        {
            // Each offset is the previous one plus the width of the field before it, so these
            // statements must stay in this order and a new field must be spliced into the chain.
            // Traced: size at 0, flags at 4, dialing location at 8, entry at 12, and structSize =
            // 12 + RAS_MaxEntryName + TERM.
            posSize = 0;
            posFlags = posSize + 4;
            posDialingLoc = posFlags + 4;
            posEntry = posDialingLoc + 4;
            structSize = posEntry + RAS_MaxEntryName + TERM;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    public class RASCONN : RasBase
    {
        /// <summary>
        /// Offsets into the connection record, set by the static constructor; the handle offset and
        /// every offset after it depend on the process pointer width.
        /// </summary>
        internal static int posSize;
        internal static int posConn;
        internal static int posEntryName;
        internal static int posDeviceType;
        internal static int posDeviceName;
        internal static int posPhonebook;
        internal static int posSubEntry;
        internal static int posGUIDEntry;
        /// <summary>
        /// Total length, ending with a GUID whose marshalled width is measured at type
        /// initialisation.
        /// </summary>
        internal static int structSize;

        /// <summary>
        /// Device type string at posDeviceType, read and written with RAS_MaxDeviceType as the
        /// length limit.
        /// </summary>
        public string szDeviceType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadCString(posDeviceType, RAS_MaxDeviceType); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteCString(posDeviceType, value, RAS_MaxDeviceType); }
        }

        /// <summary>
        /// Device name string at posDeviceName, read and written with RAS_MaxDeviceName as the
        /// length limit.
        /// </summary>
        public string szDeviceName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadCString(posDeviceName, RAS_MaxDeviceName); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteCString(posDeviceName, value, RAS_MaxDeviceName); }
        }

        /// <summary>
        /// The phonebook path uses RAS_MaxPath both as the limit passed here and as the slot width
        /// in the layout, with no TERM added to it there.
        /// </summary>
        public string szPhonebook
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadCString(posPhonebook, RAS_MaxPath); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteCString(posPhonebook, value, RAS_MaxPath); }
        }

        /// <summary>
        /// Size and posStructSize give RasBase the total length and the size field's offset 0.
        /// </summary>
        protected override int Size { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return structSize; } }
        protected override int posStructSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return posSize; } }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RASCONN()
        {
        }

        /// <summary>
        /// Read-only: Marshal.ReadIntPtr reads a pointer-width value from the address Handle plus
        /// posConn, so it takes 4 bytes in a 32-bit process and 8 in a 64-bit one.
        /// </summary>
        public IntPtr hrasConn
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Marshal.ReadIntPtr(Handle, posConn); }
        }

        /// <summary>
        /// Entry name at posEntryName, read and written with RAS_MaxEntryName as the length limit.
        /// </summary>
        public string szEntryName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadCString(posEntryName, RAS_MaxEntryName); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteCString(posEntryName, value, RAS_MaxEntryName); }
        }

        /// <summary>
        /// Exposes the buffer address itself; assigning it makes hrasConn, which reads straight
        /// from Handle, use the new address on its next read.
        /// </summary>
        public IntPtr ptr
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Handle; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { Handle = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static RASCONN()
        {
            // Worked example for a 64-bit process: posConn = 8 and posEntryName = 16; in a 32-bit
            // process they are 4 and 8, and every later offset shifts by the same difference.
            posSize = 0;
            // The connection handle slot is aligned to and takes IntPtr.Size bytes, so the entry
            // name starts one pointer width past the handle offset.
            posConn = posSize + IntPtr.Size;
            posEntryName = posConn + IntPtr.Size;
            // Each string slot spans its maximum length plus TERM, so each following offset moves
            // past the previous slot's full width.
            posDeviceType = posEntryName + RAS_MaxEntryName + TERM;
            posDeviceName = posDeviceType + RAS_MaxDeviceType + TERM;
            posPhonebook = posDeviceName + RAS_MaxDeviceName + TERM;
            // The phonebook slot is counted as RAS_MaxPath bytes, without TERM, and is followed by
            // the 4-byte sub-entry field.
            posSubEntry = posPhonebook + RAS_MaxPath;
            posGUIDEntry = posSubEntry + 4;
            // Marshal.SizeOf measures the marshalled width of the GUID type, so structSize follows
            // however GUID is declared.
            structSize = posGUIDEntry + Marshal.SizeOf(typeof(GUID));
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class RASCONNSTATUS : RasBase
    {
        /// <summary>
        /// Offsets into the status record, set once by the static constructor.
        /// </summary>
        internal static int posSize;
        internal static int posRasConnState;
        internal static int posError;
        internal static int posDeviceType;
        internal static int posDeviceName;
        internal static int structSize;

        protected override int Size { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return structSize; } }
        protected override int posStructSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return posSize; } }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RASCONNSTATUS()
        {
        }

        /// <summary>
        /// Cast from the stored int with no range check, so an int that no RASCONNSTATE member
        /// names still comes back as that raw value.
        /// </summary>
        public RASCONNSTATE RasConnState
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (RASCONNSTATE)ReadInt32(posRasConnState); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteInt32(posRasConnState, (int)value); }
        }

        /// <summary>
        /// Error code at offset 8, right after the connection state.
        /// </summary>
        public int dwError
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadInt32(posError); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteInt32(posError, value); }
        }

        public string szDeviceType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadCString(posDeviceType, RAS_MaxDeviceType); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteCString(posDeviceType, value, RAS_MaxDeviceType); }
        }

        public string szDeviceName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadCString(posDeviceName, RAS_MaxDeviceName); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteCString(posDeviceName, value, RAS_MaxDeviceName); }
        }

        public override int dwSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return base.dwSize; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static RASCONNSTATUS()
        {
            // Traced: size 0, state 4, error 8, device type 12, device name 12 + RAS_MaxDeviceType
            // + TERM; structSize ends after the device name's RAS_MaxDeviceName + TERM bytes.
            posSize = 0;
            posRasConnState = posSize + 4;
            posError = posRasConnState + 4;
            posDeviceType = posError + 4;
            posDeviceName = posDeviceType + RAS_MaxDeviceType + TERM;
            structSize = posDeviceName + RAS_MaxDeviceName + TERM;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    public class RASCREDENTIALS : RasBase
    {
        /// <summary>
        /// Offsets into the credentials record, set once by the static constructor.
        /// </summary>
        internal static int posSize;
        internal static int posMask;
        internal static int posUserName;
        internal static int posPassword;
        internal static int posDomain;
        internal static int structSize;

        protected override int Size { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return structSize; } }
        protected override int posStructSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return posSize; } }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RASCREDENTIALS()
        {
        }

        /// <summary>
        /// User name at posUserName, limited to UNLEN characters when read or written.
        /// </summary>
        public string szUserName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadCString(posUserName, UNLEN); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteCString(posUserName, value, UNLEN); }
        }

        /// <summary>
        /// Password at posPassword, limited to PWLEN characters when read or written.
        /// </summary>
        public string szPassword
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadCString(posPassword, PWLEN); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteCString(posPassword, value, PWLEN); }
        }

        /// <summary>
        /// Domain at posDomain, limited to DNLEN characters when read or written.
        /// </summary>
        public string szDomain
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadCString(posDomain, DNLEN); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteCString(posDomain, value, DNLEN); }
        }

        /// <summary>
        /// The mask lives at offset 4, ahead of the three strings even though it is declared last
        /// here; its place in the buffer comes from posMask, not from property order.
        /// </summary>
        public int dwMask
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadInt32(posMask); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteInt32(posMask, value); }
        }

        public override int dwSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return base.dwSize; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static RASCREDENTIALS()
        {
            // Traced: size 0, mask 4, user name 8, password 8 + UNLEN + TERM, domain after that
            // plus PWLEN + TERM; structSize then adds DNLEN + TERM.
            posSize = 0;
            posMask = posSize + 4;
            posUserName = posMask + 4;
            posPassword = posUserName + UNLEN + TERM;
            posDomain = posPassword + PWLEN + TERM;
            structSize = posDomain + DNLEN + TERM;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    public class RASDEVINFO : RasBase
    {
        /// <summary>
        /// Offsets into the device information record, set once by the static constructor.
        /// </summary>
        internal static int posSize;
        internal static int posDeviceType;
        internal static int posDeviceName;
        internal static int structSize;

        protected override int Size { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return structSize; } }
        protected override int posStructSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return posSize; } }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RASDEVINFO()
        {
        }

        /// <summary>
        /// Device type string at offset 4, limited to RAS_MaxDeviceType when read or written.
        /// </summary>
        public string szDeviceType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadCString(posDeviceType, RAS_MaxDeviceType); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteCString(posDeviceType, value, RAS_MaxDeviceType); }
        }

        public string szDeviceName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadCString(posDeviceName, RAS_MaxDeviceName); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteCString(posDeviceName, value, RAS_MaxDeviceName); }
        }

        /// <summary>
        /// Exposes the buffer address itself so that callers can read or replace the address this
        /// object wraps.
        /// </summary>
        public IntPtr ptr
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return Handle; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { Handle = value; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static RASDEVINFO()
        {
            // Traced: size 0, device type 4, device name 4 + RAS_MaxDeviceType + TERM, and
            // structSize after a further RAS_MaxDeviceName + TERM bytes.
            posSize = 0;
            posDeviceType = posSize + 4;
            posDeviceName = posDeviceType + RAS_MaxDeviceType + TERM;
            structSize = posDeviceName + RAS_MaxDeviceName + TERM;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    public class RASDIALEXTENSIONS : RasBase
    {
        /// <summary>
        /// Offsets for two layouts: the fields up to sizeWin98 form the short record, and
        /// posReserved1 and posRasEapInfo extend it into the NT record.
        /// </summary>
        internal static int posSize;
        internal static int posOptions;
        internal static int posHWNDParent;
        internal static int posReserved;
        internal static int sizeWin98;
        internal static int posReserved1;
        internal static int posRasEapInfo;
        internal static int sizeWinNT;
        /// <summary>
        /// Holds either sizeWin98 or sizeWinNT, fixed once when the type initialises.
        /// </summary>
        internal static int structSize;

        protected override int Size { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return structSize; } }
        protected override int posStructSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return posSize; } }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RASDIALEXTENSIONS()
        {
        }

        /// <summary>
        /// Option flags as a 32-bit integer at offset 4.
        /// </summary>
        public int dwfOptions
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadInt32(posOptions); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteInt32(posOptions, value); }
        }

        public override int dwSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return base.dwSize; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static RASDIALEXTENSIONS()
        {
            // Options at 4, then two slots of PTR_SIZE bytes each: the parent window handle at 8
            // and a reserved slot at 8 + PTR_SIZE; sizeWin98 ends after the second slot.
            posSize = 0;
            posOptions = posSize + 4;
            posHWNDParent = posOptions + 4;
            posReserved = posHWNDParent + PTR_SIZE;
            sizeWin98 = posReserved + PTR_SIZE;

            // The NT fields start exactly where the short record ends, so the short layout is a
            // prefix of the NT one.
            posReserved1 = sizeWin98;
            posRasEapInfo = posReserved1 + PTR_SIZE;
            // The embedded EAP block's length is read from RASEAPINFO.structSize, so any change to
            // that type's layout changes this record's NT size too.
            sizeWinNT = posRasEapInfo + RASEAPINFO.structSize;

            // On Win32NT the longer layout is used; for any other platform value the record stops
            // at sizeWin98, and Size reports that shorter length.
            structSize = osPlatform == PlatformID.Win32NT ? sizeWinNT : sizeWin98;
        }
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
    public class RASDIALPARAMS : RasBase
    {
        /// <summary>
        /// Offsets for both the short layout, ending at sizeWin98, and the NT layout, ending at
        /// sizeWinNT.
        /// </summary>
        internal static int posSize;
        internal static int posEntryName;
        internal static int posPhoneNumber;
        internal static int posCallbackNumber;
        internal static int posUserName;
        internal static int posPassword;
        internal static int posDomain;
        internal static int sizeWin98;
        internal static int posSubEntry;
        internal static int posCallbackId;
        internal static int sizeWinNT;
        /// <summary>
        /// Holds either sizeWin98 or sizeWinNT, chosen once by the static constructor.
        /// </summary>
        internal static int structSize;

        protected override int Size { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return structSize; } }
        protected override int posStructSize { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return posSize; } }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RASDIALPARAMS()
        {
        }

        /// <summary>
        /// Each string property passes its own maximum as the limit, while its slot in the layout
        /// spans that maximum plus TERM.
        /// </summary>
        public string szEntryName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadCString(posEntryName, RAS_MaxEntryName); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteCString(posEntryName, value, RAS_MaxEntryName); }
        }

        public string szPhoneNumber
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadCString(posPhoneNumber, RAS_MaxPhoneNumber); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteCString(posPhoneNumber, value, RAS_MaxPhoneNumber); }
        }

        public string szCallbackNumber
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadCString(posCallbackNumber, RAS_MaxCallbackNumber); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteCString(posCallbackNumber, value, RAS_MaxCallbackNumber); }
        }

        public string szUserName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadCString(posUserName, UNLEN); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteCString(posUserName, value, UNLEN); }
        }

        public string szPassword
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadCString(posPassword, PWLEN); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteCString(posPassword, value, PWLEN); }
        }

        public string szDomain
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return ReadCString(posDomain, DNLEN); }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { WriteCString(posDomain, value, DNLEN); }
        }

        public override int dwSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return base.dwSize; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static RASDIALPARAMS()
        {
            // The entry name starts at 4, after the size field, and each string slot that follows
            // spans its maximum plus TERM.
            posSize = 0;
            posEntryName = posSize + 4;
            posPhoneNumber = posEntryName + RAS_MaxEntryName + TERM;
            posCallbackNumber = posPhoneNumber + RAS_MaxPhoneNumber + TERM;
            posUserName = posCallbackNumber + RAS_MaxCallbackNumber + TERM;
            posPassword = posUserName + UNLEN + TERM;
            posDomain = posPassword + PWLEN + TERM;
            // The short record ends right after the domain slot.
            sizeWin98 = posDomain + DNLEN + TERM;

            // Computed with the same expression as sizeWin98, so the sub-entry field sits directly
            // after the domain and the NT layout extends the short one.
            posSubEntry = posDomain + DNLEN + TERM;
            posCallbackId = posSubEntry + 4;
            // sizeWinNT = sizeWin98 + 4 + PTR_SIZE: the 4-byte sub-entry followed by a callback id
            // slot of PTR_SIZE bytes.
            sizeWinNT = posCallbackId + PTR_SIZE;

            // Same platform choice as RASDIALEXTENSIONS: Win32NT gets the longer record, and any
            // other platform gets the record ending at the domain.
            structSize = osPlatform == PlatformID.Win32NT ? sizeWinNT : sizeWin98;
        }
    }
}
