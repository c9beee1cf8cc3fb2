namespace Fensatix.QuickClient.Services
{
    /// <summary>
    /// The market-data service as its callers see it (MarketData.GetInstance()).
    /// </summary>
    public interface Handler
    {
        void setEventHandler(QuickEvent qEvent);
        void SetAddress(string address);
        void SetPort(int port);
        void SetUserCredentials(string username, string password);
        void SetFlushOldMarketDepthFlag(bool mdflag);
        void SetEnableLogging(string logPath);
        bool Connect();
        bool Disconnect();
        bool AddScrip(int exchange, string scripCode);
        bool DeleteScrip(int exchange, string scripCode);
        bool AddSpotScrip(int exchange, string scripCode);
        bool DeleteSpotScrip(int exchange, string scripCode);
        bool AddMarketDepth(int exchange, string scripCode);
        bool DeleteMarketDepth(int exchange, string scripCode);
        bool AddGainers(int exchange, string scripCode);
        bool DeleteGainers(int exchange, string scripCode);
        bool AddLosers(int exchange, string scripCode);
        bool DeleteLosers(int exchange, string scripCode);
        bool AddTopTraded(int exchange, string scripCode);
        bool DeleteTopTraded(int exchange, string scripCode);
        void GetIntraDayHistory(string ip, int port, int exchange, string scripCode);
        void GetOIHistory(string ip, int port, int exchange, string scripCode);
    }
}
