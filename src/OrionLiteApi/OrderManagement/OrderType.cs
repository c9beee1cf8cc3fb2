namespace OrionLiteApi.OrderManagement
{
    /// <summary>
    /// The order form an order is built for. The executions switch on the first eight names;
    /// ApiBaseClass names the same forms under its own names, which are aliases of them. The side
    /// is read from the name (BUY or SELL), and NormalDelivery sells from the DP holding.
    /// </summary>
    internal enum OrderType
    {
        BuyOrderNew,
        SellOrderNew,
        SellDPHoldingNSE,
        SellDPHoldingBSE,
        BuyOrderModify,
        SellOrderModify,
        BuyOrderCancel,
        SellOrderCancel,
        /// <summary>
        /// Initial value of a cancel before the side is known; no execution handles it.
        /// </summary>
        NormalCancel,
        NormalBuy = BuyOrderNew,
        NormalSell = SellOrderNew,
        NormalDelivery = SellDPHoldingNSE,
        SpreadBuy = BuyOrderModify,
        SpreadSell = SellOrderModify,
        NormalBuyCancel = BuyOrderCancel,
        NormalSellCancel = SellOrderCancel
    }
}
