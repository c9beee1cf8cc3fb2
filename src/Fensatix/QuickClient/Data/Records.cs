/*
 * Holds one scrip's traded prices and total traded quantity as settable integer properties.
 */
namespace Fensatix.QuickClient.Data;

public class Records
{
    public string ScripCode { get; set; }

    public int LastTradedPrice { get; set; }

    public int ClosePrice { get; set; }

    public int WeightedAveragePrice { get; set; }

    public int TotalTradedQty { get; set; }
}
