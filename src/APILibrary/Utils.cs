/*
 * Shared helpers for the API layer: mapping numeric error codes to enum Description text per
 * exchange code, marshalling between byte arrays and structures, converting times to and from
 * seconds counted from a base date, and encrypting or decrypting message bodies. Encrypt and
 * Decrypt read the header with APIUtils, transform only the bytes after it with Rijndael using the
 * shared Key and IV, and rebuild the header with a new MessageLength. Both ends must set Key and
 * IV to the same values before any channel 1 packet is processed.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.IO;
using System.Configuration;
using System.Windows;
using System.Windows.Forms;
using System.Data;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Reflection;
using CoreFrameworkLibrary;
using CoreFrameworkLibrary.Interfaces;
namespace APILibrary
{
    public static partial class Utils
    {
        public static string GetErrortext(byte ExchangeCode,int ErrorCode)
        {
            // Error codes above 100000 go to the internal error enum through the default case,
            // except for exchange code 5, which keeps its own enum and falls back itself; exchange
            // 2 with code 100001 becomes 255 and reads tyeInternalErrors.
            if (ErrorCode > 100000 && ExchangeCode == 5)
                ExchangeCode = 5;
            else if (ErrorCode > 100000)
                ExchangeCode = 255; 
                
            // Exchange codes 1 and 10 both use tyeBseETIErrorCodes; any code outside 0 to 11 uses
            // the internal error enum.
            switch (ExchangeCode)
            {
                case 0 : //   NSE -CM
                         return Utils.GetDescriptionFromEnum(typeof (tyeNSEErrorCodes), ErrorCode);
                     
                      
                case 1 : //  BSE -CM
                    return Utils.GetDescriptionFromEnum(typeof(tyeBseETIErrorCodes), ErrorCode);
                   
                      
                case 2 : //   NSE - FNO
                         return Utils.GetDescriptionFromEnum(typeof (tyeNSEFOErrorCodes), ErrorCode);
                       
                case 3 : // NSE - CD
                         return Utils.GetDescriptionFromEnum(typeof (tyeNSECDErrorCodes), ErrorCode);
                   
                case 4 : //MCXSX - CD
                         return Utils.GetDescriptionFromEnum(typeof (tyeMCXSXCDErrorCodes), ErrorCode);
                   
                case 5 : //NCDEX 
                         string CollectnJson = "";    
                    
                         CollectnJson = Utils.GetDescriptionFromEnum(typeof(tyeNCDEXErrorCodes), ErrorCode);
                         // GetDescriptionFromEnum returns the bare number when the enum has no
                         // such member, so an equal string means the lookup missed and the
                         // internal enum is tried.
                         if (CollectnJson.Equals(ErrorCode.ToString()))
                         {
                             CollectnJson = Utils.GetDescriptionFromEnum(typeof(tyeInternalErrors), ErrorCode);
                         }
                         return CollectnJson ;
                      
                case 6 : // MCX CM
                         return Utils.GetDescriptionFromEnum(typeof (tyeMCXErrorCodes), ErrorCode);
                   
                case  7 : // NSE CO
                          return Utils.GetDescriptionFromEnum(typeof (tyeNSECOErrorCodes), ErrorCode);
                  
                case  8 : // BSE CO
                          return Utils.GetDescriptionFromEnum(typeof (tyeBSECOErrorCodes), ErrorCode);
                   
                case  9: // BSE -FO
                          return Utils.GetDescriptionFromEnum(typeof (tyeBSEFOErrorCodes), ErrorCode);
                 
                case  10: // BSE - ITI
                          return Utils.GetDescriptionFromEnum(typeof (tyeBseETIErrorCodes),  ErrorCode);
                    
                case  11: // NSE - SLB
                          return Utils.GetDescriptionFromEnum(typeof (tyeNSESLBErrorCodes), ErrorCode);
                    
                default: return Utils.GetDescriptionFromEnum(typeof (tyeInternalErrors), ErrorCode);
                   
            }
           
        }
        public static string GetDescriptionFromEnum(Type EnumType,Int32 EnumValue)
        {
            // Enum.GetName returns null for a value with no named member, and then the number
            // itself is returned as text; a member without a Description attribute also yields the
            // number.
            String EnumString = Enum.GetName(EnumType, EnumValue);

            if(string.IsNullOrEmpty(EnumString))
                return EnumValue.ToString();

           // Only the first Description attribute is used, and inherited attributes are not
           // searched.
           DescriptionAttribute[] attributes = (DescriptionAttribute[])EnumType.GetField(EnumString).GetCustomAttributes(typeof(DescriptionAttribute), false);
            if ((attributes != null) && (attributes.Length > 0))
            {
                return attributes[0].Description;
            }
            return EnumValue.ToString();
        }

        public static string GetDescriptionFromEnum(Type EnumType, string EnumValue)
        {
            // Parses the name case-insensitively, throwing if no member matches; for an
            // Int32-based enum the boxed value's GetHashCode is its numeric value, which the other
            // overload then looks up.
            return Utils.GetDescriptionFromEnum(EnumType, Enum.Parse(EnumType, EnumValue, true).GetHashCode());

        }
        /// <summary>
        /// BASE_DATE and BASE_DATEMCX are parsed with Convert.ToDateTime on every use, so the
        /// result follows the current culture's date parsing.
        /// </summary>
        public static string BASE_DATE = "1980/01/01";

        public static string BASE_DATEMCX = "1970/01/01";
        public static int SECONDS_PER_DAY = 86400;
        public static int JIFFY_PER_SECONDS = 65536;

        /// <summary>
        /// Convert passed bytes into the corresponding structure type and return the
        /// structure type.
        /// </summary>
        /// <param name="Data"> Source byte array</param>
        /// <returns>Structure instance</returns> 
        public static T ByteToStructure<T>(byte[] Data, Int32 iSize)
        {
          
            // Allocates iSize unmanaged bytes, copies the first iSize bytes of Data into them and
            // marshals T from there; Data must hold at least iSize bytes, and the finally block
            // frees the memory even when marshalling throws.
            IntPtr pointer = Marshal.AllocHGlobal(iSize);

            try
            {
                Marshal.Copy(Data, 0, pointer, iSize);
                return (T)Marshal.PtrToStructure(pointer, typeof(T));
            }
            finally
            {
                Marshal.FreeHGlobal(pointer);
            }
        }

        /// <summary>
        /// The same, for the size of T itself.
        /// </summary>
        public static T ByteToStructure<T>(byte[] Data)
        {
            // Uses exactly the marshalled size of T, so any bytes in Data beyond the structure are
            // ignored.
            return ByteToStructure<T>(Data, Marshal.SizeOf(typeof(T)));
        }

        /// <summary>
        /// Convert structure into byte array and return the byte array.
        /// </summary>
        /// <param name="obj"> Object to be serialized</param>
        /// <returns>serialized byte array</returns>
        public static byte[] StructureToByteArray(object obj)
        {
            // The array is sized from the marshalled layout of obj, so its length matches what
            // ByteToStructure reads for the same type.
            int len = Marshal.SizeOf(obj);

            byte[] arr = new byte[len];

            IntPtr ptr = Marshal.AllocHGlobal(len);

            try
            {
                Marshal.StructureToPtr(obj, ptr, true);
                Marshal.Copy(ptr, arr, 0, len);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }

            return arr;
        }
        /// <summary>
        /// update value to given key
        /// </summary>
        public static void UpdateConfig(string key, string value)
        {
            Configuration configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // The key must already exist in appSettings; otherwise the indexer yields null and
            // setting Value throws. Only modified sections are written back to the exe config
            // file.
            configuration.AppSettings.Settings[key].Value = value;
            configuration.Save(ConfigurationSaveMode.Modified);
        }
        public static string SanitizeString(char[] Chars)
        {
            // Keeps the text before the first NUL and trims it; "AB" followed by a space, a NUL
            // and "xy" gives "AB".
            return new string(Chars).Split('\0')[0].Trim();
        }

        public static DateTime  SecsToDateTime(uint Seconds)
        {
            // Adds the seconds to BASE_DATE; 86400 seconds, one SECONDS_PER_DAY, gives midnight of
            // the day after BASE_DATE.
            DateTime datetime=  Convert.ToDateTime(BASE_DATE);

            datetime=datetime.AddSeconds(Seconds);

              return datetime;
        }
        public static int DateTimeToSecsMCX(DateTime CurrDate)
        {
            // Counts from BASE_DATEMCX instead of BASE_DATE; Convert.ToInt32 rounds fractional
            // seconds to the nearest whole second, halves to even, and throws OverflowException
            // beyond the Int32 range.
            TimeSpan TimeDifference = CurrDate.Subtract(Convert.ToDateTime(BASE_DATEMCX));

            return Convert.ToInt32 (TimeDifference.TotalSeconds) ;

        }
        public static int DateTimeToSecs(DateTime CurrDate)
        {
            TimeSpan TimeDifference = CurrDate.Subtract(Convert.ToDateTime (BASE_DATE));

            return Convert.ToInt32(TimeDifference.TotalSeconds);

        }
        /// <summary>
        /// Convert byte to file 
        /// </summary>
        public static void SaveFile(this byte[] fileBytes, string fileName)
        {
            using (FileStream fileStream = new FileStream(fileName
               , FileMode.Create, FileAccess.ReadWrite))
            {
                fileStream.Write(fileBytes, 0, fileBytes.Length);
                fileStream.Close();
            }
        }
        public static long DateTimeToJiffySecs(DateTime CurrDate)
        {

            TimeSpan TimeDifference = CurrDate.Subtract(Convert.ToDateTime(BASE_DATE));

            // The seconds are rounded to whole seconds before multiplying, so the result is always
            // a multiple of 65536; 2.4 seconds gives 2 * 65536 = 131072.
            return Convert.ToInt64(TimeDifference.TotalSeconds) * JIFFY_PER_SECONDS;
        }
        /// <summary>
        /// converting substring of byte array into structure. ex bytearray= hgjdsgkjhsdgkjhdsfghjkshdfg , substring = hgjdsgkj , output = structure
        /// </summary>
        public static T SubByteArrayToStructure<T>(byte[] data, int index) where T : struct
        {
            int size = Marshal.SizeOf(typeof(T));
            byte[] subArray = new byte[size];

            // Copies exactly the size of T starting at index; Array.Copy throws if data has fewer
            // than index plus that many bytes.
            Array.Copy(data, index, subArray, 0, size);
            return Utils.ByteToStructure<T>(subArray);
        }
        public static string ConnectionString(string ServerIP, string DatabaseName, string UserID, string Password = "")
        {
            // The four arguments are inserted as given, followed by fixed connection options;
            // Password defaults to empty.
            return @"password=" + Password + "; user id =" + UserID + ";database=" + DatabaseName + ";server= " + ServerIP + "; persistsecurityinfo=True;Connection Timeout=200;Port=3306; use pipe = false; shared memory name = OrionMYSQL;charset=utf8";
        }
       
        /// <summary>
        /// Returs the T value from Description attribute or value
        /// </summary>
        public static T GetValueFromDescription<T>(string description)
        {
            Type type = typeof(T);
            // Only enum types are accepted; any other T throws InvalidOperationException.
            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }
            foreach (FieldInfo field in type.GetFields())
            {
                DescriptionAttribute attribute = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) as DescriptionAttribute;
                if (attribute != null)
                {
                    // A member with a Description is matched only by its description, ignoring
                    // case, and never by its name; a member without one is matched by exact,
                    // case-sensitive name.
                    if (attribute.Description.ToUpper() == description.ToUpper())
                    {
                        return (T)field.GetValue(null);
                    }
                }
                else
                {
                    if (field.Name == description)
                        return (T)field.GetValue(null);
                }
            }
            throw new ArgumentException(@"Description have checked with Description attribute and Name also checked, It's not exist in this Enum", "description");
        }
        public static byte[] Encrypt(byte[] data)
        {
            TMessageHeader header = APIUtils.GetMessageHeader(data);
            // Only packets with ChannelId 1 are encrypted; others are returned as the same array
            // unchanged.
            if (header.ChannelId==1)
            {
                // The header stays in clear text and only the bytes after it are encrypted, so
                // Decrypt can read ChannelId before decrypting.
                byte [] toBuild = new byte[data.Length - Marshal.SizeOf(typeof(TMessageHeader))];
                Array.Copy(data, Marshal.SizeOf(typeof(TMessageHeader)), toBuild, 0, toBuild.Length);

                MemoryStream memoryStream = new MemoryStream();
                //initializing Rijndael class
                Rijndael rijndael = Rijndael.Create();
                // Rijndael.Create uses a 128-bit block with CBC mode and PKCS7 padding by default,
                // so the encrypted body grows to the next multiple of 16 bytes; a 40-byte body
                // becomes 48.
                rijndael.Key = Key;
                rijndael.IV = IV;

                // Create Crypto Stream that transforms a stream using the encryption
                CryptoStream cryptoStream = new CryptoStream(memoryStream
                 , rijndael.CreateEncryptor(), CryptoStreamMode.Write);
                // Write the encrypted data to the stream.
                cryptoStream.Write(toBuild, 0, toBuild.Length);
                // Closing the CryptoStream flushes the final padded block into memoryStream, which
                // must happen before ToArray.
                cryptoStream.Close();
                byte[] encryptedData = memoryStream.ToArray();
                    int iHeader=  Marshal.SizeOf(header);

                byte[] arrencryptedfromBytes = new byte[iHeader + encryptedData.Length];
                // MessageLength is rewritten to cover the header plus the encrypted body, since
                // the body length changed.
                header.MessageLength = iHeader + encryptedData.Length;
                header.ChannelId = 1;
                Array.Copy(StructureToByteArray(header), arrencryptedfromBytes, iHeader);
                Array.Copy(encryptedData, 0, arrencryptedfromBytes, iHeader, encryptedData.Length);
                return arrencryptedfromBytes;
            }
            else
            {
                return data;
            }


        }
        public static byte[] Decrypt(byte[] data)
        {
            TMessageHeader header = APIUtils.GetMessageHeader(data);
           
            if (header.ChannelId == 1)
            {
                byte[] toBuild = new byte[data.Length - Marshal.SizeOf(typeof(TMessageHeader))];
                Array.Copy(data, Marshal.SizeOf(typeof(TMessageHeader)), toBuild, 0, toBuild.Length);
                MemoryStream memoryStream = new MemoryStream();
                // Create a Rijndael class we can use to decrypt the data
                Rijndael rijndael = Rijndael.Create();
                rijndael.Key = Key;
                rijndael.IV = IV;

                CryptoStream cryptoStream = new CryptoStream(memoryStream, rijndael.CreateDecryptor(), CryptoStreamMode.Write);
                // Decrypt the data and store it in the memory stream

                cryptoStream.Write(toBuild, 0, toBuild.Length);
                // Closing flushes the final block and strips the padding; a body that is not a
                // multiple of 16 bytes, or one encrypted with a different Key or IV, can make this
                // throw.
                cryptoStream.Close();
                // Get the decrypted data back from the memory stream

                byte[] decryptedData = memoryStream.ToArray();

                int iHeader = Marshal.SizeOf(header);
                byte[] arrencryptedfromBytes = new byte[iHeader + decryptedData.Length];
                // MessageLength is reset to the header plus the shorter decrypted body, while
                // ChannelId is left at 1.
                header.MessageLength = iHeader + decryptedData.Length;

                Array.Copy(StructureToByteArray(header), arrencryptedfromBytes, iHeader);
                Array.Copy(decryptedData, 0, arrencryptedfromBytes, iHeader, decryptedData.Length);
                return arrencryptedfromBytes;
            }
            else
            {
                return data;
            }
        }
        /// <summary>
        /// Key and IV are shared by Encrypt and Decrypt; Key may be 16, 24 or 32 bytes and IV must
        /// be 16 bytes to match the block size, with the same values on both ends.
        /// </summary>
        public static byte[] Key = new byte[16];
        public static byte[] IV = new byte[16];

        /// <summary>
        /// Returns a fixed version string.
        /// </summary>
        public static string getVersion()
        {
            return "700000325";
        }

       
    }
}
