// Stand-in for the host's automation foundation: the board-details, memory-info and inventory
// objects and the automation base of its platforms, read from the platform. A plain replacement.
using System;
using System.Linq;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformManagement.PlatformObjects;
using torneTec.PlatformManagement.PlatformObjects.RegisterInfo;

namespace torneTec.PlatformManagement.Foundation
{
    /// <summary>
    /// The board properties that the platform read at Connect.
    /// </summary>
    public class BaseBoardDetails
    {
        private readonly PhsBasePlatformNG platform;

        public BaseBoardDetails(IPlatformObject platform)
        {
            this.platform = (PhsBasePlatformNG)platform;
        }

        public double ProcessorTemperature
        {
            get { return Convert.ToDouble(platform.BoardValues["ProcessorTemperature"]); }
        }

        public ProcessorState SlaveProcessorState
        {
            get { return (ProcessorState)platform.BoardValues["SlaveProcessorState"]; }
        }

        /// <summary>
        /// From the registration.
        /// </summary>
        public int PortAddress
        {
            get { return platform.CreationInfo.PortAddress; }
        }

        public string ProcessorType
        {
            get { return (string)platform.BoardValues["ProcessorType"]; }
        }

        public ProcessorState ProcessorState
        {
            get { return (ProcessorState)platform.BoardValues["ProcessorState"]; }
        }

        public double ProcessorFrequency
        {
            get { return Convert.ToDouble(platform.BoardValues["ProcessorFrequency"]); }
        }

        public int SerialNumber
        {
            get { return Convert.ToInt32(platform.BoardValues["SerialNumber"]); }
        }

        public string BoardVersion
        {
            get { return (string)platform.BoardValues["BoardVersion"]; }
        }

        public double BusFrequency
        {
            get { return Convert.ToDouble(platform.BoardValues["BusFrequency"]); }
        }
    }

    /// <summary>
    /// The memory sizes that the platform read at Connect.
    /// </summary>
    public class BaseMemoryInfo
    {
        private readonly PhsBasePlatformNG platform;

        public BaseMemoryInfo(IPlatformObject platform)
        {
            this.platform = (PhsBasePlatformNG)platform;
        }

        public int LocalRAMSize
        {
            get { return Convert.ToInt32(platform.BoardValues["LocalRAMSize"]); }
        }

        public int GlobalRAMSize
        {
            get { return Convert.ToInt32(platform.BoardValues["GlobalRAMSize"]); }
        }
    }
}

namespace torneTec.PlatformManagement.Platforms.Automation
{
    using torneTec.PlatformManagement.Foundation;

    /// <summary>
    /// Serial number and version of the board.
    /// </summary>
    public class InventoryInformation : BaseBoardDetails, IPmInventoryInformation
    {
        public InventoryInformation(IPlatformObject platform) : base(platform)
        {
        }
    }

    /// <summary>
    /// Automation base of the platforms: forwards to the platform.
    /// </summary>
    public class BasePlatformNGAutomation
    {
        private readonly PhsBasePlatformNG platform;

        public BasePlatformNGAutomation(IPlatformObject platform)
        {
            this.platform = (PhsBasePlatformNG)platform;
        }

        #region Properties
        public string Name
        {
            get { return platform.PoName; }
        }

        public string DisplayName
        {
            get { return platform.DisplayName; }
        }

        /// <summary>
        /// The host keeps platform names unique.
        /// </summary>
        public string UniqueName
        {
            get { return platform.PoName; }
        }

        public string NetClient
        {
            get { return ((RegisterInfoBase)platform.CreationInfo).NetClient; }
        }

        public InterfaceConnectionType ConnectionType
        {
            get { return ((PlatformRegisterInfo)platform.CreationInfo).ConnectionType; }
        }

        public bool IsAssignable
        {
            get { return false; }
        }

        public ConnectionState ConnectionState
        {
            get { return platform.HardwareConnectionStateInternal; }
        }

        public Capabilities Capabilities
        {
            get { return Capabilities.None; }
        }

        public PlatformType Type
        {
            get { return platform.PlatformTypeInternal; }
        }

        public PlatformCalibrationState CalibrationState
        {
            get { return PlatformCalibrationState.None; }
        }

        public PlatformProposedCalibrationState ProposedCalibrationState
        {
            get { return PlatformProposedCalibrationState.None; }
        }

        public MeasurementState MeasurementState
        {
            get { return MeasurementState.None; }
        }

        public IPmRealTimeApplication RealTimeApplication
        {
            get { return platform.RTApplications.FirstOrDefault(); }
        }

        public object VariableDescriptions
        {
            get { return null; }
        }

        public object ActiveVariableDescription
        {
            get { return null; }
        }
        #endregion

        #region Methods
        public void Connect()
        {
            platform.Connect();
        }

        public void Disconnect()
        {
            platform.Disconnect();
        }

        public void StopRTP()
        {
            platform.StopRTP();
        }

        public void LoadRealtimeApplication(string applicationFullPath)
        {
            platform.LoadRTApplication(applicationFullPath, LoadOption.Default);
        }

        /// <summary>
        /// Throws while the board is not connected.
        /// </summary>
        protected void ThrowIfNotAccessible()
        {
            if (platform.HardwareConnectionStateInternal != ConnectionState.Connected)
            {
                throw new InvalidOperationException("The board of " + platform.PoName + " is not connected.");
            }
        }
        #endregion
    }
}
