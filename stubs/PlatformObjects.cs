// Stand-in for the host's platform-management framework: the base platform, its feature manager,
// the hardware-tree builder, the download manager base, messages and registration info. A plain
// replacement that lets the platform code run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using torneTec.Common.MessageHandler.MessageWrapper;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.InterfaceDefinitions.PlatformManagement.ClibAccess;
using torneTec.InterfaceDefinitions.PlatformManagement.PlatformInterfaces;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformManagement.PlatformObjects.BoardInformation;
using torneTec.PlatformManagement.PlatformObjects.DownloadManager;
using torneTec.PlatformManagement.PlatformObjects.RegisterInfo;
using torneTec.PlatformManagement.PlatformObjects.Utils;
using torneTec.Simulation;

namespace torneTec.PlatformManagement.PlatformObjects
{
    /// <summary>
    /// Base of the host's platform objects.
    /// </summary>
    public abstract class BasePlatformNG
    {
        public static string NewMessageWithModuleName(object message, string moduleName)
        {
            return moduleName + ": " + message;
        }
    }

    /// <summary>
    /// The host's services handed to a platform at Create: the object factory, the message
    /// window and the driver's access management.
    /// </summary>
    public class PlatformFeatureManager : IObjectFactory
    {
        public PlatformFeatureManager(MessageWrapper messageWrapper, ClibAccessManagement clibAccessManagement)
        {
            MessageWrapper = messageWrapper;
            ClibAccessManagement = clibAccessManagement;
        }

        public MessageWrapper MessageWrapper { get; private set; }
        public ClibAccessManagement ClibAccessManagement { get; private set; }

        public T CreateFromQualifiedName<T>(string qualifiedName, bool throwOnError, int boardIndex)
        {
            Type type = typeof(PlatformFeatureManager).Assembly.GetType(qualifiedName, throwOnError);
            return type == null ? default(T) : (T)Activator.CreateInstance(type);
        }
    }

    /// <summary>
    /// Base of platforms with one board, hardware-tree nodes and real-time applications.
    /// </summary>
    public abstract class PhsBasePlatformNG : BasePlatformNG, IRTApplicationSupportingPlatform, IHardwareTree
    {
        #region Menu Commands
        public const int ConnectCommand = 1;
        public const int DisconnectCommand = 2;
        public const int StopCommand = 3;
        #endregion

        #region Private Fields
        protected ClibAccessManagement clibAccessMgmt;
        private IPNGDownloadManager downloadManager;
        #endregion

        #region Constructors
        protected PhsBasePlatformNG(IPlatformCreationInfo creationInfo, string platformName)
        {
            CreationInfo = creationInfo;
            PlatformNameInternal = platformName;
            Nodes = new List<IHardwareNode>();
            RTApplications = new RealTimeApplications();
            BoardValues = new Dictionary<string, object>();
        }
        #endregion

        #region Public Properties
        public string PoName
        {
            get { return PlatformNameInternal; }
        }

        public string DisplayName
        {
            get { return DisplayNameInternal; }
        }

        public IList<IHardwareNode> Nodes { get; private set; }

        public virtual IRealTimeApplications RTApplications { get; set; }

        /// <summary>
        /// The automation object that the host hands to scripting clients.
        /// </summary>
        public object AutomationObject
        {
            get { return NewAutomationFacade(); }
        }

        public abstract string PlatformNodes { get; }
        #endregion

        #region Internal and Protected Properties
        protected internal IPlatformCreationInfo CreationInfo { get; private set; }
        protected internal Dictionary<string, object> BoardValues { get; private set; }
        protected internal PlugState PlugStateInternal { get; private set; }
        protected internal ConnectionState HardwareConnectionStateInternal { get; private set; }
        protected internal ProcessorState ProcessorStateInternal { get; private set; }
        protected internal abstract PlatformType PlatformTypeInternal { get; }
        protected string PlatformNameInternal { get; private set; }
        protected object FeatureManager { get; private set; }
        protected MessageWrapper MessageWrapper { get; private set; }
        protected abstract string DisplayNameInternal { get; }
        protected abstract IEnumerable<string> BoardProperties { get; }

        protected XmlDocument XmlParserInternal
        {
            get { return new XmlDocument(); }
        }

        protected int BoardIndexInternal
        {
            get { return (int)GetPlatformInformationInternal(PlatformInformation.BoardIndex); }
        }
        #endregion

        #region Public Functions
        public virtual bool Create(object featureManager, object configuration)
        {
            PlatformFeatureManager services = (PlatformFeatureManager)featureManager;
            FeatureManager = featureManager;
            MessageWrapper = services.MessageWrapper;
            clibAccessMgmt = services.ClibAccessManagement;
            Nodes.Clear();
            NewPlatformNodesBuilder().Build();
            return true;
        }

        /// <summary>
        /// Finds the board and reads its state and every board property.
        /// </summary>
        public void Connect()
        {
            IClibPlatformAccess access = clibAccessMgmt.CreatePlatformAccess(GetClibPlatformInfo());
            PlugStateInternal = access == null ? PlugState.Disconnected : PlugState.Plugged;
            HardwareConnectionStateInternal = ConnectionState.Disconnected;
            if (access != null)
            {
                try
                {
                    ProcessorStateInternal = access.ClibAccess.ProcessorState;
                    foreach (string name in BoardProperties.Concat(new string[] { "SerialNumber", "BoardVersion" }))
                    {
                        BoardValues[name] = access.ClibAccess.ReadBoardProperty(name);
                    }
                    RealTimeApplications applications = new RealTimeApplications();
                    if (BoardValues["ApplicationName"] != null)
                    {
                        applications.Add(new RealTimeApplication((string)BoardValues["ApplicationName"], (string)BoardValues["ApplicationFullPath"], (DateTime)BoardValues["ApplicationBuildDate"]));
                    }
                    RTApplications = applications;
                    HardwareConnectionStateInternal = ConnectionState.Connected;
                }
                catch (ClibAccessException)
                {
                    HardwareConnectionStateInternal = ConnectionState.Error;
                }
            }
        }

        public void Disconnect()
        {
            HardwareConnectionStateInternal = ConnectionState.Disconnected;
        }

        public object GetPlatformInformation(PlatformInformation information)
        {
            return GetPlatformInformationInternal(information);
        }

        public bool HasPlatformInformation(PlatformInformation information)
        {
            return HasPlatformInformationInternal(information);
        }

        public virtual IRealTimeApplication LoadRTApplication(string applicationFullPath, LoadOption options)
        {
            IPNGDownloadManager manager = GetDownloadManager();
            if (manager == null || !manager.Load(applicationFullPath, options))
            {
                return null;
            }
            Connect();
            return RTApplications.FirstOrDefault();
        }

        public bool StopRTP()
        {
            IPNGDownloadManager manager = GetDownloadManager();
            bool result = manager != null && manager.Stop();
            Connect();
            return result;
        }

        /// <summary>
        /// Performs an enabled menu command; gives the connection state, or StopRTP's result.
        /// </summary>
        public virtual object InvokeMenuCommand(object source, int commandId)
        {
            if (!GetMenuItemEnabled(source, commandId))
            {
                return null;
            }
            if (commandId == StopCommand)
            {
                return StopRTP();
            }
            if (commandId == ConnectCommand)
            {
                Connect();
            }
            else
            {
                Disconnect();
            }
            return HardwareConnectionStateInternal;
        }

        public virtual bool GetMenuItemEnabled(object source, int commandId)
        {
            switch (commandId)
            {
                case ConnectCommand:
                    return HardwareConnectionStateInternal != ConnectionState.Connected;
                case DisconnectCommand:
                    return HardwareConnectionStateInternal == ConnectionState.Connected;
                case StopCommand:
                    return ProcessorStateInternal == ProcessorState.Running;
                default:
                    return false;
            }
        }
        #endregion

        #region Internal and Protected Functions
        protected abstract int GetSubModuleNumber();
        protected abstract IPNGLoader CreateLoaderWrapper();
        protected abstract PlatformNodesBuilder NewPlatformNodesBuilder();
        protected abstract object NewAutomationFacade();
        protected abstract IPNGDownloadManager NewDownloadManager();

        protected virtual object GetPlatformInformationInternal(PlatformInformation information)
        {
            return null;
        }

        protected virtual bool HasPlatformInformationInternal(PlatformInformation information)
        {
            return false;
        }

        protected IClibPlatformInfo GetClibPlatformInfo()
        {
            return new ClibPlatformInfo(CreationInfo.PortAddress, GetSubModuleNumber());
        }

        protected void DownloadManager_DownloadProgressed(object sender, RtaLoadProgressEventArgs e)
        {
            MessageWrapper.Submit(NewMessageWithModuleName("Loading the application: " + e.Percent + " %", PoName));
        }

        /// <summary>
        /// Made once; without one an error message is submitted.
        /// </summary>
        private IPNGDownloadManager GetDownloadManager()
        {
            if (downloadManager == null)
            {
                downloadManager = NewDownloadManager();
            }
            if (downloadManager == null)
            {
                MessageWrapper.Submit(NewMessageWithModuleName("No board can be accessed at the registered port address.", PoName));
            }
            return downloadManager;
        }
        #endregion
    }

    /// <summary>
    /// A real-time application on a board.
    /// </summary>
    public class RealTimeApplication : IRealTimeApplication
    {
        public RealTimeApplication(string name, string fullPath, DateTime buildDate)
        {
            Name = name;
            FullPath = fullPath;
            BuildDate = buildDate;
        }

        public string Name { get; private set; }
        public string FullPath { get; private set; }
        public DateTime BuildDate { get; private set; }
    }

    /// <summary>
    /// The real-time applications of a platform.
    /// </summary>
    public class RealTimeApplications : List<IRealTimeApplication>, IRealTimeApplications
    {
    }
}

namespace torneTec.PlatformManagement.PlatformObjects.Utils
{
    /// <summary>
    /// Turns a platform's node XML into the nodes of its hardware tree.
    /// </summary>
    public class PlatformNodesBuilder
    {
        private readonly IHardwareTree tree;
        private readonly XmlDocument parser;
        private readonly string nodesXml;

        public PlatformNodesBuilder(IHardwareTree tree, object featureManager, XmlDocument parser, string nodesXml)
        {
            this.tree = tree;
            this.parser = parser;
            this.nodesXml = nodesXml;
        }

        public void Build()
        {
            parser.LoadXml(nodesXml);
            foreach (XmlElement node in parser.GetElementsByTagName("Node"))
            {
                tree.Nodes.Add(new HardwareNode(node.GetAttribute("Name")));
            }
        }
    }

    /// <summary>
    /// A node of the hardware tree.
    /// </summary>
    public class HardwareNode : IHardwareNode
    {
        public HardwareNode(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}

namespace torneTec.PlatformManagement.PlatformObjects.BoardInformation
{
    /// <summary>
    /// What identifies a platform's board to the driver.
    /// </summary>
    public class ClibPlatformInfo : IClibPlatformInfo
    {
        public ClibPlatformInfo(int portAddress, int subModuleNumber)
        {
            PortAddress = portAddress;
            SubModuleNumber = subModuleNumber;
        }

        public int PortAddress { get; private set; }
        public int SubModuleNumber { get; private set; }
    }
}

namespace torneTec.PlatformManagement.PlatformObjects.DownloadManager
{
    /// <summary>
    /// Base of the download managers: loads through the loader, stops through StopRtp.
    /// </summary>
    public abstract class PhsDownloadManager : IPNGDownloadManager
    {
        private readonly IClibPlatformAccess platformAccess;
        private readonly IntPtr driverHandle;

        protected PhsDownloadManager(IPNGLoader source, IPlatformObject platform, MessageWrapper msgWrapper, EventHandler<RtaLoadProgressEventArgs> progressEventHandler, IClibPlatformAccess platformAccess, IntPtr driverHandle)
        {
            Loader = source;
            OwnerPlatform = platform;
            MessageWrapper = msgWrapper;
            Loader.LoadProgressed += progressEventHandler;
            this.platformAccess = platformAccess;
            this.driverHandle = driverHandle;
        }

        protected IPNGLoader Loader { get; private set; }
        protected IPlatformObject OwnerPlatform { get; private set; }
        protected MessageWrapper MessageWrapper { get; private set; }

        public abstract bool StopRtp(IClibPlatformAccess platformAccess, IntPtr driverHandle);

        public bool Load(string applicationFullPath, LoadOption options)
        {
            if (!Loader.InitLoader(driverHandle, () => { return platformAccess.ClibAccess; }))
            {
                return false;
            }
            Loader.Load(applicationFullPath);
            return true;
        }

        public bool Stop()
        {
            return StopRtp(platformAccess, driverHandle);
        }

        protected bool IsRunning(IClibPlatformAccess platformAccess)
        {
            return platformAccess.ClibAccess.ProcessorState == ProcessorState.Running;
        }
    }

    /// <summary>
    /// The progress of a load, in percent.
    /// </summary>
    public class RtaLoadProgressEventArgs : EventArgs
    {
        public RtaLoadProgressEventArgs(int percent)
        {
            Percent = percent;
        }

        public int Percent { get; private set; }
    }
}

namespace torneTec.PlatformManagement.PlatformObjects.Messages
{
    /// <summary>
    /// Tells that a platform's processor is being reset.
    /// </summary>
    public class InfoResetting
    {
        private readonly string platformName;

        public InfoResetting(string platformName)
        {
            this.platformName = platformName;
        }

        public override string ToString()
        {
            return "Resetting the processor of " + platformName + ".";
        }
    }

    /// <summary>
    /// Tells of a failed driver call.
    /// </summary>
    public class ClibError
    {
        private readonly int dspErrorCode;

        public ClibError(int dspErrorCode)
        {
            this.dspErrorCode = dspErrorCode;
        }

        public override string ToString()
        {
            return "Driver error, DSP error code " + dspErrorCode + ".";
        }
    }
}

namespace torneTec.PlatformManagement.PlatformObjects.RegisterInfo
{
    /// <summary>
    /// The registration of a board: what the host hands the platform as its creation info.
    /// </summary>
    public class PlatformRegisterInfo : IPlatformCreationInfo
    {
        public int PortAddress { get; set; }
        public InterfaceConnectionType ConnectionType { get; set; }
    }

    /// <summary>
    /// Base of the registrations of a platform type.
    /// </summary>
    public abstract class RegisterInfoBase : PlatformRegisterInfo
    {
        public string NetClient { get; set; }
        public abstract PlatformType Type { get; }
    }
}
