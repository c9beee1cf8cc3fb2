/*
 * Declares shared definitions for a component framework: numeric identifiers for components,
 * delegate shapes for statistics and component callbacks, a contract for supplying statistics, and
 * structs that pair a received byte buffer with its connection context.
 */
using System;
using System.ComponentModel;

using CoreFrameworkLibrary;
using CoreFrameworkLibrary.Networking;
using System.Windows.Forms;

namespace ApplicationModel
{
    /// <summary>
    /// Values are explicit, 0 to 18, and Unknown is the default. A stored number maps to a
    /// component only through these constants, so changing one renames stored data.
    /// </summary>
    public enum ComponentIdentifier
    {
        Unknown = 0,
        Login = 1,
        Reporting = 2,
        Dispatcher = 3,
        RiskValidator = 4,
        DBWriter = 5,
        NSEUnifierCash = 6,
        NSEUnifierFO = 7,
        BSEUnifierCash = 8,
        NSEUnifierCD = 9,
        MCXSXUnifierCD = 10,
        MCXUnifier = 11,
        NCDXUnifier = 12,
        BSEUnifierCD = 13,
        BSEUnifierFO = 14,
        NSEUnifierCO = 15,
        BSEUnifierCO = 16,
        AllPacketDispatcher = 17,
        NSEUnifierSLB = 18
    }


    public delegate void StatisticsNotification(clsComponentMessage CompMsg);

    public delegate void ComponentNotification(ComponentManager Manager, Component Comp);

    public interface IComponentStatisticsSupplier
    {
        clsComponentMessage ProvideStatistics();
    }

    public enum tyeIdentificationType
    {
        Discovery,
        Statistics
    }

    public struct SocketBuffer
    {
        public byte[] Buffer;
        public TcpClientContext Context;
    }
    public struct AsyncSocketBuffer
    {
        public byte[] Buffer;
        public AsyncConnectionContext Context;
    }

    internal interface IComponentManagerInternals
    {
        MCastSocket CommunicationSocket { get; }
        ComponentContainerCollection Containers { get; }
    }
}
