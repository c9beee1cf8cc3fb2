/*
 * Declares the column set a signal or trade row exposes as read-write properties: instrument
 * identity, entry, exit, stop-loss and peak prices, profit and risk-reward ratios, times and
 * status.
 */
namespace HelperUtility
{
    /// <summary>
    /// Has no access modifier, so it is internal to its assembly; prices are float, while EntryTime
    /// and ExitTime are int rather than DateTime.
    /// </summary>
    interface IDataSetColumns
    {
        char ExchChar { get; set; }
        int ScripCode { get; set; }
        string Name { get; set; }
        string Action { get; set; }
        float EntryPrice { get; set; }
        float StopLoss { get; set; }
        float CMP { get; set; }
        float ExitPrice { get; set; }
        float PeakPrice { get; set; }
        float PeakProfitPer { get; set; }
        float ProfitPer { get; set; }
        float RiskReward { get; set; }
        float PeakRiskReward { get; set; }
        int EntryTime { get; set; }
        int ExitTime { get; set; }
        float StopLossPer { get; set; }
        string Status { get; set; }
        byte Strategy { get; set; }
        byte StatusLength { get; set; }
        float EntryStopLoss { get; set; }
        float SignalRate { get; set; }
        string High_Conviction { get; set; }
        float LowPrice { get; set; }
        float TargetEnter { get; set; }
        byte StrikeRate { get; set; }
        float CustomSL { get; set; }
        float CustomSLPer { get; set; }
    }
}
