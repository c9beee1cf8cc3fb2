/*
 * Keeps process-wide static registries of instruments, each keyed by exchange number and scrip
 * code joined with a backtick, so exchange 1 and scrip "500325" give "1`500325". The quote and
 * depth maps get an empty placeholder packet when a key is registered. Incoming packets are routed
 * by SetData and only overwrite keys that are already registered, so registration must happen
 * before data arrives. The chain dictionaries only record membership; their Add methods store true
 * and every lookup uses ContainsKey. Getters return null for keys that were never registered.
 */
using System;
using System.Collections.Generic;
using Fensatix.QuickClient.Data;

namespace Fensatix.QuickClient.Services
{
    public class KeyManager
    {
        /// <summary>
        /// Latest quote per registered key; AddScrip seeds it with an IndexPacket placeholder that
        /// SetScripData later replaces.
        /// </summary>
        public static Dictionary<string, Packet> scripMap = new Dictionary<string, Packet>();

        /// <summary>
        /// Latest depth per registered key; AddMarketDepth seeds it with an empty MarketDepthPacket
        /// until SetMarketDepthData replaces it.
        /// </summary>
        public static Dictionary<string, Packet> mDepthMap = new Dictionary<string, Packet>();

        /// <summary>
        /// These four act as sets; the stored boolean is never read, only key presence matters.
        /// </summary>
        public static Dictionary<string, Boolean> derivativeChain = new Dictionary<string, Boolean>();
        public static Dictionary<string, Boolean> futureChain = new Dictionary<string, Boolean>();
        public static Dictionary<string, Boolean> optionChain = new Dictionary<string, Boolean>();
        public static Dictionary<string, Boolean> spotChain = new Dictionary<string, Boolean>();

        /// <summary>
        /// Registering a key twice does nothing, so data already received for it is kept rather
        /// than reset to a placeholder.
        /// </summary>
        public static void AddScrip(int exchange, string scripCode)
        {
            string key = exchange + "`" + scripCode;
            if (!scripMap.ContainsKey(key))
            {
                scripMap.Add(key, new IndexPacket());
            }
        }

        public static void AddSpotScrip(int exchange, string scripCode)
        {
            string key = exchange + "`" + scripCode;
            if (!spotChain.ContainsKey(key))
            {
                spotChain.Add(key, true);
            }
        }

        public static Boolean IsSpotAvailable(int exchange, string scripCode)
        {
            string key = exchange + "`" + scripCode;
            return spotChain.ContainsKey(key);
        }

        /// <summary>
        /// Registers each code in turn; duplicates in the array are skipped by the single-code
        /// overload, and a null array throws on enumeration.
        /// </summary>
        public static void AddScrip(int exchange, string[] scripCode)
        {

            foreach (string scrip in scripCode)
            {
                AddScrip(exchange, scrip);
            }

        }


        public static void AddDerivativeChain(int exchange, string scripCode)
        {
            string key = exchange + "`" + scripCode;
            if (!derivativeChain.ContainsKey(key))
            {
                derivativeChain.Add(key, true);
            }
        }

        public static void DeleteDerivativeChain(int exchange, string scripCode)
        {
            string key = exchange + "`" + scripCode;
            if (derivativeChain.ContainsKey(key))
            {
                derivativeChain.Remove(key);
            }
        }

        public static void AddOptionChain(int exchange, string scripCode)
        {
            string key = exchange + "`" + scripCode;
            if (!optionChain.ContainsKey(key))
            {
                optionChain.Add(key, true);
            }
        }

        public static void DeleteOptionChain(int exchange, string scripCode)
        {
            string key = exchange + "`" + scripCode;
            if (optionChain.ContainsKey(key))
            {
                optionChain.Remove(key);
            }
        }

        public static void AddFutureChain(int exchange, string scripCode)
        {
            string key = exchange + "`" + scripCode;
            if (!futureChain.ContainsKey(key))
            {
                futureChain.Add(key, true);
            }
        }

        public static void DeleteFutureChain(int exchange, string scripCode)
        {
            string key = exchange + "`" + scripCode;
            if (futureChain.ContainsKey(key))
            {
                futureChain.Remove(key);
            }
        }

        /// <summary>
        /// Packets for unregistered keys are dropped, so feed data for instruments nobody added
        /// never enters the map. The key is built from the packet's own fields and must match the
        /// form used at registration.
        /// </summary>
        public static void SetScripData(Packet packet)
        {
            string key = packet.Exchange + "`" + packet.ScripCode;
            if (scripMap.ContainsKey(key))
            {
                scripMap[key] = packet;
            }
        }

        /// <summary>
        /// Removing the key also discards its last packet; later packets for it are ignored until
        /// AddScrip is called again.
        /// </summary>
        public static void DeleteScrip(int exchange, string scripCode)
        {
            string key = exchange + "`" + scripCode;
            if (scripMap.ContainsKey(key))
            {
                scripMap.Remove(key);
            }
        }

        public static void DeleteSpotScrip(int exchange, string scripCode)
        {
            string key = exchange + "`" + scripCode;
            if (spotChain.ContainsKey(key))
            {
                spotChain.Remove(key);
            }
        }

        public static void AddMarketDepth(int exchange, string scripCode)
        {
            string key = exchange + "`" + scripCode;
            if (!mDepthMap.ContainsKey(key))
            {
                mDepthMap.Add(key, new MarketDepthPacket());
            }
        }

        /// <summary>
        /// As with quotes, depth packets for keys not added through AddMarketDepth are discarded.
        /// </summary>
        public static void SetMarketDepthData(Packet packet)
        {
            string key = packet.Exchange + "`" + packet.ScripCode;
            if (mDepthMap.ContainsKey(key))
            {
                mDepthMap[key] = packet;
            }
        }

        public static void DeleteMarketDepth(int exchange, string scripCode)
        {
            string key = exchange + "`" + scripCode;
            if (mDepthMap.ContainsKey(key))
            {
                mDepthMap.Remove(key);
            }
        }

        /// <summary>
        /// Dispatches on runtime type; the QuotePacket test runs first, and a packet matching
        /// neither type is ignored.
        /// </summary>
        public static void SetData(Packet packet)
        {
            if (packet is QuotePacket)
            {
                SetScripData(packet);

            }
            else if (packet is MarketDepthPacket)
            {
                SetMarketDepthData(packet);
            }
        }

        /// <summary>
        /// Instance method over static maps, so every instance sees the same data. Before the first
        /// update it returns the placeholder, not null.
        /// </summary>
        public Packet GetScripData(int exchange, string scripCode)
        {
            string key = exchange + "`" + scripCode;

            if (scripMap.ContainsKey(key))
            {
                return scripMap[key];
            }
            else
            {
                return null;
            }


        }

        public Packet GetMarketDepthData(int exchange, string scripCode)
        {
            string key = exchange + "`" + scripCode;

            if (mDepthMap.ContainsKey(key))
            {
                return mDepthMap[key];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Clearing removes the registrations as well as the data, so later depth packets are
        /// dropped until keys are added again.
        /// </summary>
        public void ClearAllMarketDepth()
        {
            mDepthMap.Clear();

        }

        /// <summary>
        /// Same effect for quotes: after this call SetScripData ignores every packet until scrips
        /// are re-registered.
        /// </summary>
        public void ClearAllScrips()
        {
            scripMap.Clear();
        }

    }
}
