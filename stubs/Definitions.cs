// Stand-in for the host's interface definitions of its platform management and automation:
// the enums, interfaces and names that the platform code and the other stand-ins use.
using System;
using System.Collections.Generic;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformManagement.PlatformObjects.DownloadManager;

namespace torneTec.PlatformManagement.Automation
{
    public enum PlatformType { DS1103 }
    public enum ConnectionState { Disconnected, Connected, Error }
    public enum ProcessorState { Unknown, NotRunning, Running, HotTemperature, CachedTemperature }
    public enum InterfaceConnectionType { Local, Network }
    public enum Capabilities { None }
    public enum PlatformCalibrationState { None }
    public enum PlatformProposedCalibrationState { None }
    public enum MeasurementState { None }

    /// <summary>
    /// Inventory data of a board.
    /// </summary>
    public interface IPmInventoryInformation
    {
        int SerialNumber { get; }
        string BoardVersion { get; }
    }

    /// <summary>
    /// A real-time application as scripting clients see it.
    /// </summary>
    public interface IPmRealTimeApplication
    {
        string Name { get; }
        string FullPath { get; }
    }
}

namespace torneTec.InterfaceDefinitions.PlatformManagement
{
    public enum PlatformInformation { BoardIndex, BoardStatus, PlatformType }
    public enum PlugState { Disconnected, Plugged }
    public enum LoadOption { Default }

    /// <summary>
    /// An object of the host's platform management.
    /// </summary>
    public interface IPlatformObject
    {
        string PoName { get; }
    }

    /// <summary>
    /// What the host hands a platform at its creation: the registration of its board.
    /// </summary>
    public interface IPlatformCreationInfo
    {
        int PortAddress { get; }
    }

    /// <summary>
    /// A platform that loads and stops real-time applications.
    /// </summary>
    public interface IRTApplicationSupportingPlatform : IPlatformObject
    {
        IRealTimeApplications RTApplications { get; set; }
        IRealTimeApplication LoadRTApplication(string applicationFullPath, LoadOption options);
        bool StopRTP();
    }

    /// <summary>
    /// A tree of hardware nodes.
    /// </summary>
    public interface IHardwareTree
    {
        IList<IHardwareNode> Nodes { get; }
    }

    /// <summary>
    /// A node of the hardware tree.
    /// </summary>
    public interface IHardwareNode
    {
        string Name { get; }
    }

    /// <summary>
    /// A real-time application on a board.
    /// </summary>
    public interface IRealTimeApplication : IPmRealTimeApplication
    {
        DateTime BuildDate { get; }
    }

    /// <summary>
    /// The real-time applications of a platform.
    /// </summary>
    public interface IRealTimeApplications : IReadOnlyList<IRealTimeApplication>
    {
    }

    /// <summary>
    /// Makes objects from their qualified type names.
    /// </summary>
    public interface IObjectFactory
    {
        T CreateFromQualifiedName<T>(string qualifiedName, bool throwOnError, int boardIndex);
    }

    /// <summary>
    /// Qualified type names known to the object factory.
    /// </summary>
    public static class ObjectFactoryTypeNames
    {
        public const string DS1103Loader = "torneTec.Simulation.DS1103Loader";
    }
}

namespace torneTec.InterfaceDefinitions.PlatformManagement.PlatformInterfaces
{
    using torneTec.InterfaceDefinitions.PlatformManagement.ClibAccess;

    /// <summary>
    /// Writes real-time applications to a board.
    /// </summary>
    public interface IPNGLoader
    {
        event EventHandler<RtaLoadProgressEventArgs> LoadProgressed;
        bool InitLoader(IntPtr driverHandle, Func<IClibAccess> clibAccess);
        void Load(string applicationFullPath);
    }

    /// <summary>
    /// Loads and stops the real-time application of one platform.
    /// </summary>
    public interface IPNGDownloadManager
    {
        bool Load(string applicationFullPath, LoadOption options);
        bool Stop();
    }
}

namespace torneTec.InterfaceDefinitions.PlatformManagement.ClibAccess
{
    /// <summary>
    /// Driver access to one board. The DSP calls fail with ClibAccessException while the board
    /// is in error; the lock and the processor state do not.
    /// </summary>
    public interface IClibAccess
    {
        ProcessorState ProcessorState { get; }
        object ReadBoardProperty(string name);
        void WriteBoardProperty(string name, object value);
        void LockBoard();
        void UnlockBoard();
        void ResetDSP();
    }

    /// <summary>
    /// Access to the board of a platform.
    /// </summary>
    public interface IClibPlatformAccess
    {
        IClibAccess ClibAccess { get; }
    }

    /// <summary>
    /// What identifies a board to the driver.
    /// </summary>
    public interface IClibPlatformInfo
    {
        int PortAddress { get; }
        int SubModuleNumber { get; }
    }

    /// <summary>
    /// A failed driver call.
    /// </summary>
    public class ClibAccessException : Exception
    {
        public ClibAccessException(int dspErrorCode) : base("DSP error " + dspErrorCode + ".")
        {
            DspErrorCode = dspErrorCode;
        }

        public int DspErrorCode { get; private set; }
    }
}
