/*
 * Defines the DS1103 platform object, which fills in the type-specific parts of PhsBasePlatformNG:
 * its sub-module number and node layout from resources, a loader made by the feature manager's
 * object factory, a cached automation facade and a download manager able to reset the board. It
 * answers three platform-information queries itself and passes the others to the base class. Menu
 * commands reach the base only when they come from hardware nodes. Creating the platform, loading
 * applications and listing them are forwarded unchanged to the base.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.InterfaceDefinitions.PlatformManagement.ClibAccess;
using torneTec.InterfaceDefinitions.PlatformManagement.PlatformInterfaces;
using torneTec.PlatformManagement.PlatformObjects;
using torneTec.PlatformManagement.PlatformObjects.DownloadManager;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformManagement.PlatformObjects.Utils;
using torneTec.PlatformManagement.PlatformObjects.BoardInformation;
using torneTec.PlatformManagement.Platforms.Automation;
using System.Linq.Expressions;
using torneTec.PlatformManagement.PlatformObjects.RegisterInfo;

namespace torneTec.PlatformManagement.Platforms
{
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IRTApplicationSupportingPlatform))]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public sealed class DS1103Platform : PhsBasePlatformNG
    {
        #region Constructors
        /// <summary>
        /// Public parameterless constructor, which COM activation of this ComVisible class needs;
        /// it passes null for both the creation info and the name.
        /// </summary>
        public DS1103Platform() : this(null, null)
        {
        }

        public DS1103Platform(IPlatformCreationInfo creationInfo, string platformName) : base(creationInfo, platformName)
        {
        }
        #endregion

        #region Public Properties

        protected override PlatformType PlatformTypeInternal
        {
            get { return PlatformType.DS1103; }
        }

        #endregion

        #region Internal and Protected Functions

        protected override int GetSubModuleNumber()
        {
            // int.Parse throws FormatException unless the resource text is an integer, with an
            // optional sign and surrounding whitespace allowed.
            return int.Parse(Properties.Resources.DS_SUBMODUL);
        }

        public override bool Create(object featureManager, object configuration)
        {
            return base.Create(featureManager, configuration);
        }

        public override string PlatformNodes
        {
            get { return Properties.Resources.PlatformNodes; }
        }



        protected override IPNGLoader CreateLoaderWrapper()
        {
            // The feature manager must implement IObjectFactory; otherwise the as cast yields null
            // and the call below cannot be made.
            IObjectFactory Factory = FeatureManager as IObjectFactory;

            // Each call creates a new loader for the current board index; NewDownloadManager calls
            // this once for each manager it builds.
            return Factory.CreateFromQualifiedName<IPNGLoader>(ObjectFactoryTypeNames.DS1103Loader, false, BoardIndexInternal);
        }

        protected override PlatformNodesBuilder NewPlatformNodesBuilder()
        {
            return new PlatformNodesBuilder(this, FeatureManager, XmlParserInternal, Properties.Resources.PlatformNodes);
        }

        protected override IEnumerable<string> BoardProperties
        {
            get 
            {
                // Each read returns a new array of thirteen property names, several of which match
                // properties on the DS1103 automation classes, such as ProcessorTemperature and
                // LocalRAMSize.
                return new string[]{
                    "BusFrequency", 
                    "ProcessorType", 
                    "ProcessorFrequency", 
                    "ProcessorState", 
                    "ProcessorTemperature", 
                    "GlobalRAMSize", 
                    "VcmModuleVersion", 
                    "ProcessorName", 
                    "SlaveProcessorState", 
                    "LocalRAMSize", 
                    "ApplicationName", 
                    "ApplicationFullPath", 
                    "ApplicationBuildDate"
                }; 
            }
        }

        
        /// <summary>
        /// Null until NewAutomationFacade first runs; after that, every call returns the same
        /// instance.
        /// </summary>
        private DS1103PlatformAutomation automationFacade = null;
        
        protected override object NewAutomationFacade()
        {
            if (automationFacade == null)
            {
                automationFacade = new DS1103PlatformAutomation(this);
            }

            return automationFacade;
        }

        protected override object GetPlatformInformationInternal(PlatformInformation poInformation)
        {
            object oResult = null;

            switch (poInformation)
            {
                case PlatformInformation.BoardIndex:
                    // Yields 3 when the board is unplugged or its hardware connection is in error,
                    // otherwise 2, boxed as an int.
                    if (PlugStateInternal == PlugState.Disconnected || HardwareConnectionStateInternal == ConnectionState.Error)
                    {
                        oResult = 3;
                    }
                    else
                    {
                        oResult = 2;
                    }
                    break;
                case PlatformInformation.BoardStatus:
                    // Checked in order: HotTemperature gives 7, CachedTemperature gives 8, Running
                    // or NotRunning gives 4, and any other processor state gives 0.
                    if (ProcessorStateInternal == ProcessorState.HotTemperature)
                    {
                        oResult = 7;
                    }
                    else if (ProcessorStateInternal == ProcessorState.CachedTemperature)
                    {
                        oResult = 8;
                    }
                    else if (ProcessorStateInternal == ProcessorState.Running || ProcessorStateInternal == ProcessorState.NotRunning)
                    {
                        oResult = 4;
                    }
                    else
                    {
                        oResult = 0;
                    }
                    break;
                case PlatformInformation.PlatformType:
                    oResult = Properties.Resources.PlatformTypeString;
                    break;
                default:
                    oResult = base.GetPlatformInformationInternal(poInformation);
                    break;
            }

            return oResult;
        }

        protected override bool HasPlatformInformationInternal(PlatformInformation poInformation)
        {
            bool bResult = false;

            // Lists exactly the three cases that GetPlatformInformationInternal answers itself; a
            // case added there but not here would be reported by the base class's check instead.
            switch (poInformation)
            {
                case PlatformInformation.BoardIndex:
                case PlatformInformation.BoardStatus:
                case PlatformInformation.PlatformType:
                    bResult = true;
                    break;
                default:
                    bResult = base.HasPlatformInformationInternal(poInformation);
                    break;
            }

            return bResult;
        }

        protected override string DisplayNameInternal
        {
            get
            {
                // For a platform named Board1 this gives "Board1 [", then the resource's type
                // string, then "]".
                return PlatformNameInternal + " [" + Properties.Resources.PlatformTypeString + "]";
            }
        }



        public override IRealTimeApplication LoadRTApplication(string applicationFullPath, LoadOption options)
        {
            return base.LoadRTApplication(applicationFullPath, options);
        }

        public override IRealTimeApplications RTApplications
        {
            get
            {
                return base.RTApplications;
            }
            set
            {
                base.RTApplications = value;
            }
        }

        public override object InvokeMenuCommand(object source, int commandId)
        {
            object result = null;

            // Commands from any source other than a hardware node are ignored and return null
            // without reaching the base.
            if (source is IHardwareNode)
            {
                result = base.InvokeMenuCommand(source, commandId);
            }
            return result;
        }

        public override bool GetMenuItemEnabled(object source, int commandId)
        {
            bool result = false;

            // Likewise, menu items on sources that are not hardware nodes are always reported as
            // disabled.
            if (source is IHardwareNode)
            {                
                result = base.GetMenuItemEnabled(source, commandId);
            }

            return result;
        }
        #endregion

        protected override IPNGDownloadManager NewDownloadManager()
        {
            IPNGDownloadManager oManager = null;

            IClibPlatformInfo clibInfo = GetClibPlatformInfo();

            // Returns null when no platform access can be created or no loader can be made, so
            // callers must handle a null manager.
            IClibPlatformAccess platformAccess = clibAccessMgmt.CreatePlatformAccess(clibInfo);

            if (platformAccess != null)
            {
                IPNGLoader loader = CreateLoaderWrapper();              

                if (loader != null)
                {
                    // Load progress goes to the base's DownloadManager_DownloadProgressed handler,
                    // and the driver handle comes from the same access-management object that
                    // created platformAccess.
                    oManager = new DS1103DownloadManager(loader, this, MessageWrapper, DownloadManager_DownloadProgressed, platformAccess, clibAccessMgmt.DriverHandle);
                }
            }

            return oManager;
        }
    }
}
