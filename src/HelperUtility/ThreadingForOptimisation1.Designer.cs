namespace HelperUtility
{
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using System.Messaging;
    using System.Data.Common;
    using System.IO;
    using System.Runtime.InteropServices;
    using CommonTypes.EOD;

    internal partial class ThreadingForOptimisation1
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private float[] ProjectSeriesValues(StudyLoadDefRec loadDef, int studyIndex, int scripIndex, int seriesType) { switch(seriesType - 1) { case 0: return loadDef.ScripInfo[scripIndex].DataArray.AsEnumerable().Select(s => s.Close).ToArray(); case 1: return loadDef.ScripInfo[scripIndex].DataArray.AsEnumerable().Select(s => s.Open).ToArray(); case 2: return loadDef.ScripInfo[scripIndex].DataArray.AsEnumerable().Select(s => s.High).ToArray(); case 3: return loadDef.ScripInfo[scripIndex].DataArray.AsEnumerable().Select(s => s.Low).ToArray(); } return loadDef.ScripInfo[scripIndex].DataArray.AsEnumerable().Select(s => s.Close).ToArray(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private float[] ProjectSeriesValuesExtended(StudyLoadDefRec loadDef, int studyIndex, int scripIndex, int seriesType) { switch(seriesType - 1) { case 0: return loadDef.ScripInfo[scripIndex].DataArray.AsEnumerable().Select(s => s.High).ToArray(); case 1: return loadDef.ScripInfo[scripIndex].DataArray.AsEnumerable().Select(s => s.Low).ToArray(); case 2: case 6: return loadDef.ScripInfo[scripIndex].DataArray.AsEnumerable().Select(s => s.Close).ToArray(); case 3: case 7: return loadDef.ScripInfo[scripIndex].DataArray.AsEnumerable().Select(s => s.Open).ToArray(); case 4: return loadDef.ScripInfo[scripIndex].DataArray.AsEnumerable().Select(s => s.High).ToArray(); case 5: return loadDef.ScripInfo[scripIndex].DataArray.AsEnumerable().Select(s => s.Low).ToArray(); } return loadDef.ScripInfo[scripIndex].DataArray.AsEnumerable().Select(s => s.High).ToArray(); }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private string SelectTextByFlag(byte flag) { if(flag == 0) { return "SELSComputationEngine"; } else { return "STDComputationEngine"; } }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private TEODDataReplyRecord[] ReadEodRecords(char segment, int date) { string fileName; byte[] buffer; TEODDataReplyRecord record; record = new TEODDataReplyRecord(); fileName = segment.MakeEODFileName(date); if(!File.Exists(fileName)) { return null; }buffer = new byte[Marshal.SizeOf(record)];FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);BinaryReader reader = new BinaryReader(stream);int count = (int)(stream.Length / buffer.Length);TEODDataReplyRecord[] records = new TEODDataReplyRecord[count];for(int i = 0; i < count; i++){reader.Read(buffer, 0, buffer.Length);records[i] = buffer.ToStructure<TEODDataReplyRecord>();}reader.Close();stream.Close();return records;
        }
    } }
