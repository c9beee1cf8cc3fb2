using System;
using System.Windows.Forms;

namespace HelperUtility
{
    internal partial class ChartSettings : Form
    {
        /// <summary>
        /// Puts the scrip with this code on index slot Slot: its name, position and contract
        /// details are taken from the exchange's masters, as LoadDefaultIndices does for the
        /// default slots. A code the masters do not hold leaves the slot as it was.
        /// </summary>
        internal void SetIndexScrip(int Code, int Slot, int ExchPos, int ScripPos)
        {
            ScripData_Record scripRecord;
            if (!broadCastConverter.ExchData[ExchPos].GetScripDataByCode(Code, out scripRecord))
                return;
            Constants.IndicesSetiings[Slot].IndexCode = Code;
            Constants.IndicesSetiings[Slot].IndexName = new string(scripRecord.Desc, 0, scripRecord.DescLength);
            Constants.IndicesSetiings[Slot].ExchPos = ExchPos;
            Constants.IndicesSetiings[Slot].ScripPos = broadCastConverter.ExchData[ExchPos].LocateScripByCode(Code);
            Constants.IndicesSetiings[Slot].InstType = scripRecord.OFISType;
            Constants.IndicesSetiings[Slot].ULToken = scripRecord.ULToken;
            Constants.IndicesSetiings[Slot].ExpiryDate = scripRecord.ExpiryDate;
        }

        /// <summary>
        /// Reset: the chart's default settings, shown again in this dialog and on every chart.
        /// </summary>
        private void ResetSettingsBtn_Click(object sender, EventArgs e)
        {
            chartForm.ApplyDefaultChartSettings();
            LoadChartSetting();
            RefreshAllCharts();
        }
    }
}
