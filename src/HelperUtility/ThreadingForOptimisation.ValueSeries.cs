/*
 * Turns loaded chart data and binary end-of-day files into arrays for the optimisation code. Both
 * series builders take one scrip from the study load and pull a single price field from each bar
 * of its DataArray. They differ only in which field each selector number picks. A small helper
 * turns a status byte into a label. The record reader builds a file name from a code and a day,
 * reads that file as a run of fixed-size records into an array, and gives null when the file is
 * absent.
 */
using System.Linq;
using CommonTypes;
using CommonTypes.EOD;
using System.Management;
using System.Runtime.InteropServices;
using System.IO;

namespace HelperUtility
{
    partial class ThreadingForOptimisation
    {
        /// <summary>
        /// Retrieve stock chart chartdata
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private float[] BuildValueSeries(StudyLoadDefRec lStudyLoad, int intTBTDate, int scripindexcntr, int _ptr)
        {
            float[] a;
            // Selector 2 gives Open, 3 gives High and 4 gives Low. The result keeps DataArray's
            // order and length.
            switch (_ptr)
            {
                case 2:
                    a = lStudyLoad.ScripInfo[scripindexcntr].DataArray.AsEnumerable()
                                          .Select(o => o.Open)
                                          .ToArray();
                    break;
                case 3:
                    a = lStudyLoad.ScripInfo[scripindexcntr].DataArray.AsEnumerable()
                                          .Select(h => h.High)
                                          .ToArray();
                    break;
                case 4:
                    a = lStudyLoad.ScripInfo[scripindexcntr].DataArray.AsEnumerable()
                                          .Select(l => l.Low)
                                          .ToArray();
                    break;
                // Any other selector, including 0, 1 or a negative value, gives the Close series.
                default:
                    a = lStudyLoad.ScripInfo[scripindexcntr].DataArray.AsEnumerable()
                                          .Select(c => c.Close)
                                          .ToArray();
                    break;
            }
          
            return a;
        }

        /// <summary>
        /// Retrieve stock chart data
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private float[] BuildValueSeriesAlt(StudyLoadDefRec lStudyLoad, int intTBTDate, int scripindexcntr, int _ptr)
        {
            float[] a;
            // This mapping differs from BuildValueSeries: 2 or 6 gives Low, 3 or 7 gives Close,
            // and 4 or 8 gives Open. The same selector can therefore give a different field here.
            switch (_ptr)
            {
                case 2:
                case 6:
                    a = lStudyLoad.ScripInfo[scripindexcntr].DataArray.AsEnumerable()
                                          .Select(l => l.Low)
                                          .ToArray();
                    break;
                case 3:
                case 7:
                    a = lStudyLoad.ScripInfo[scripindexcntr].DataArray.AsEnumerable()
                                          .Select(c => c.Close)
                                          .ToArray();
                    break;
                case 4:
                case 8:
                    a = lStudyLoad.ScripInfo[scripindexcntr].DataArray.AsEnumerable()
                                          .Select(o => o.Open)
                                          .ToArray();
                    break;
                // Any selector outside 2–4 and 6–8 gives the High series.
                default:
                    a = lStudyLoad.ScripInfo[scripindexcntr].DataArray.AsEnumerable()
                                          .Select(h => h.High)
                                          .ToArray();
                    break;
            }

            return a;
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetStatusText(byte status)
        {
            // Any nonzero byte counts as intraday, and only 0 maps to "Historical".
            return status != 0 ? "Intraday" : "Historical";
        }
#pragma warning restore
#pragma warning disable
        /// <summary>
        /// Fill data to TEODDataReplyRecord 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private CommonTypes.EOD.TEODDataReplyRecord[] ReadEODRecords(char code, int day)
        {
            TEODDataReplyRecord recordTemplate = default(TEODDataReplyRecord);

            string EODFileName = IntellectExtensions.MakeEODFileName(code, day);
            // Callers get null rather than an empty array when there is no file for this code and
            // day, so they must check for it.
            if (!File.Exists(EODFileName))
                return null;
            // One buffer, sized to the marshalled record, is reused for every read. Each record in
            // the file must match this layout and size.
            var buffer = new byte[Marshal.SizeOf(recordTemplate)];
            var fileStream = new FileStream(EODFileName, FileMode.Open, FileAccess.Read);
            var binaryReader = new BinaryReader(fileStream);
            // Integer division drops a trailing partial record. For example, with 40-byte records
            // a 130-byte file gives 3 records, and the last 10 bytes are never read.
            var recordCount = (int)(fileStream.Length / buffer.Length);
            var TEODDataReplyRecordArray = new TEODDataReplyRecord[recordCount];
            for (var index = 0; index < recordCount; ++index)
            {
                binaryReader.Read(buffer, 0, buffer.Length);
                // The buffer is turned into a record before the next read fills it again.
                TEODDataReplyRecordArray[index] = buffer.ToStructure<TEODDataReplyRecord>();
            }
            binaryReader.Close();
            fileStream.Close();
           return TEODDataReplyRecordArray;
        }
    }
}
