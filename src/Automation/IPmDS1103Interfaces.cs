/*
 * Declares the COM-visible automation contract of a DS1103 platform. The platform interface
 * exposes its identity, connection and processor-related state. It also reaches nested objects for
 * board details, memory, settings, assignment, inventory and the real-time application. Its
 * methods connect, load or stop an application, and start or stop measurement and online
 * calibration. ComVisible(true) on every interface lets COM scripting clients reach them.
 */
using System.Runtime.InteropServices;

namespace torneTec.PlatformManagement.Automation
{
    /// <summary>
    /// Automation interface of a DS1103 platform, as scripting clients see it.
    /// </summary>
    [ComVisible(true)]
    public interface IPmDS1103Platform
    {
        #region Properties
        string Name { get; }
        string DisplayName { get; }
        string UniqueName { get; }
        string NetClient { get; }
        InterfaceConnectionType ConnectionType { get; }
        bool IsAssignable { get; }
        ConnectionState ConnectionState { get; }
        Capabilities Capabilities { get; }
        PlatformType Type { get; }
        PlatformCalibrationState CalibrationState { get; }
        PlatformProposedCalibrationState ProposedCalibrationState { get; }
        MeasurementState MeasurementState { get; }
        IPmDS1103BoardDetails BoardDetails { get; }
        IPmDS1103MemoryInfo MemoryInfo { get; }
        IPmDS1103GeneralSettings GeneralSettings { get; }
        IPmDS1103Assignment Assignment { get; }
        IPmInventoryInformation InventoryInformation { get; }
        IPmRealTimeApplication RealTimeApplication { get; }
        /// <summary>
        /// Typed as object, so COM clients receive these as variants, and this contract fixes no
        /// element type for them.
        /// </summary>
        object VariableDescriptions { get; }
        object ActiveVariableDescription { get; }
        #endregion

        #region Methods
        void Connect();
        void Disconnect();
        void LoadRealtimeApplication(string ApplicationFullPath);
        void StopRTP();
        /// <summary>
        /// Each Can query is paired with the Start or Stop method of the same operation declared
        /// below it.
        /// </summary>
        bool CanStartMeasurement();
        bool CanStopMeasurement();
        void StartMeasurement();
        void StopMeasurement();
        bool CanStartOnlineCalibration();
        bool CanStopOnlineCalibration();
        void StartOnlineCalibration();
        void StopOnlineCalibration();
        #endregion
    }

    /// <summary>
    /// Hardware details of a DS1103 board.
    /// </summary>
    [ComVisible(true)]
    public interface IPmDS1103BoardDetails
    {
        double ProcessorTemperature { get; }
        ProcessorState SlaveProcessorState { get; }
        /// <summary>
        /// Read-only here; the same address is settable through IPmDS1103RegisterInfo.
        /// </summary>
        int PortAddress { get; }
        string ProcessorType { get; }
        ProcessorState ProcessorState { get; }
        double ProcessorFrequency { get; }
        int SerialNumber { get; }
        string BoardVersion { get; }
        double BusFrequency { get; }
    }

    /// <summary>
    /// Memory sizes of a DS1103 board.
    /// </summary>
    [ComVisible(true)]
    public interface IPmDS1103MemoryInfo
    {
        int LocalRAMSize { get; }
        int GlobalRAMSize { get; }
    }

    /// <summary>
    /// Registration settings of a DS1103 board.
    /// </summary>
    [ComVisible(true)]
    public interface IPmDS1103RegisterInfo
    {
        /// <summary>
        /// The only setters in these interfaces are net client, port address and connection type;
        /// the platform type stays read-only.
        /// </summary>
        string NetClient { get; set; }
        int PortAddress { get; set; }
        InterfaceConnectionType ConnectionType { get; set; }
        PlatformType Type { get; }
    }

    /// <summary>
    /// Hardware allocation of a DS1103 platform; not supported.
    /// </summary>
    [ComVisible(true)]
    public interface IPmDS1103Assignment
    {
    }

    /// <summary>
    /// General settings of a DS1103 platform; not supported.
    /// </summary>
    [ComVisible(true)]
    public interface IPmDS1103GeneralSettings
    {
    }
}
