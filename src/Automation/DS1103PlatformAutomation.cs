/*
 * Exposes one DS1103 platform object to COM automation clients, with IPmDS1103Platform as the
 * default dispatch interface. The constructor builds three helper objects from the platform; the
 * public board-details, memory and inventory getters return them after calling
 * ThrowIfNotAccessible. Every explicit IPmDS1103Platform member follows one pattern. If the shared
 * STAInvoker reports InvokeRequired, the member wraps a call to itself in a delegate and hands it
 * to the invoker. Otherwise it runs the matching class member inside an AutomationFlag(true)
 * scope. Hardware assignment, general settings, measurement and online calibration throw
 * NotSupportedException, so calls to them fail even after being marshalled.
 */
#region Imports using directives

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using torneTec.Common.Automation;

#endregion

namespace torneTec.PlatformManagement.Platforms.Automation
{
    /// <summary>
    /// Accessible Automation wrapper class around the DS1103 Platform.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch),
    ComDefaultInterface(typeof(torneTec.PlatformManagement.Automation.IPmDS1103Platform))]
    public sealed class DS1103PlatformAutomation : torneTec.PlatformManagement.Platforms.Automation.BasePlatformNGAutomation, torneTec.PlatformManagement.Automation.IPmDS1103Platform
    {
        /// <summary>
        /// Provides Access to the BoardDetails interface. Private member.
        /// </summary>
        private DS1103BoardDetails boardDetails;

        /// <summary>
        /// Provides access to the MemoryInfo interface. Private member.
        /// </summary>
        private DS1103MemoryInfo memoryInfo;

        /// <summary>
        /// Provides access to the InventoryInformation interface. Private member.
        /// </summary>
        private InventoryInformation inventoryInformation;

        /// <summary>
        /// STA helper module.
        /// </summary>
        private torneTec.Common.Automation.STAInvoker m_STAInvoker = new torneTec.Common.Automation.STAInvoker();


        /// <summary>
        /// Initializes a new instance of the DS1103PlatformAutomation class.
        /// Constructor.
        /// </summary>
        /// <param name="ds1103Platform">
        /// A DS1103Platform.
        /// </param>
        public DS1103PlatformAutomation(torneTec.InterfaceDefinitions.PlatformManagement.IPlatformObject ds1103Platform)
            : base(ds1103Platform)
        {
            // All three helpers are built from the same platform object that the base constructor
            // has already received. They are created once, so each getter hands out the same
            // instance on every call.
            this.boardDetails = new DS1103BoardDetails(ds1103Platform);
            this.memoryInfo = new DS1103MemoryInfo(ds1103Platform);
            this.inventoryInformation = new InventoryInformation(ds1103Platform);
        }

        #region IPmDS1103Platform Members

        /// <summary>
        /// Gets the object that represents the hardware details.
        /// </summary>
        public torneTec.PlatformManagement.Automation.IPmDS1103BoardDetails BoardDetails
        {
            // The explicit BoardDetails wrapper reads this getter inside its automation-flag
            // scope, so the accessibility check also runs under that flag.
            get 
            {
                // The accessibility check comes before the return, so a caller gets either the
                // exception from ThrowIfNotAccessible or the helper object, never both.
                this.ThrowIfNotAccessible();
                // The field is set only in the constructor and is returned as its declared
                // interface type.
                return this.boardDetails; 
            }
        }

        /// <summary>
        /// Gets the object that represents the inventory information.
        /// </summary>
        public torneTec.PlatformManagement.Automation.IPmInventoryInformation InventoryInformation
        {
            get 
            {
                // Same guard-then-return order as BoardDetails. The inventory object is the one
                // built in the constructor.
                this.ThrowIfNotAccessible();
                return this.inventoryInformation; 
            }
        }

        /// <summary>
        /// Gets the object that provides access to the memory status.
        /// </summary>
        public torneTec.PlatformManagement.Automation.IPmDS1103MemoryInfo MemoryInfo
        {
            get 
            {
                // The memory-status object is guarded the same way. Since the field is never
                // replaced, repeated reads return the same instance.
                this.ThrowIfNotAccessible();
                return this.memoryInfo; 
            }
        }

        /// <summary>
        /// Gets the object that represents the hardware allocation.
        /// Not supported.
        /// Throws <see cref="NotSupportedException"/> when accessed.
        /// </summary>
        public torneTec.PlatformManagement.Automation.IPmDS1103Assignment Assignment
        {
            // This getter has no accessibility check and always throws. The explicit Assignment
            // wrapper still marshals and sets the automation flag before reaching this throw.
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets the object that allows editing general settings. 
        /// Not supported.
        /// Throws <see cref="NotSupportedException"/> when accessed.
        /// </summary>
        public torneTec.PlatformManagement.Automation.IPmDS1103GeneralSettings GeneralSettings
        {
            // Like Assignment, this getter always throws, whichever thread reads it and however it
            // is reached.
            get { throw new NotSupportedException(); }
        }
        /// <summary>
        /// Checks whether measurement can be started.
        /// Not supported.
        /// Throws <see cref="NotSupportedException"/> when accessed.
        /// </summary>
        /// <returns>
        /// True if measurement can be started; otherwise, false.
        /// </returns>
        public bool CanStartMeasurement()
        {
            // The four Can* queries throw instead of returning false. A client must treat the
            // exception as the answer; a false result never comes back.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Checks whether online calibration can be started.
        /// Not supported.
        /// Throws <see cref="NotSupportedException"/> when accessed.
        /// </summary>
        /// <returns>
        /// True if online calibration can be started; otherwise, false.
        /// </returns>
        public bool CanStartOnlineCalibration()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Checks whether measurement can be stopped.
        /// Not supported.
        /// Throws <see cref="NotSupportedException"/> when accessed.
        /// </summary>
        /// <returns>
        /// True if measurement can be stopped; otherwise, false.
        /// </returns>
        public bool CanStopMeasurement()
        {
            // Measurement stop query; throws unconditionally like the other Can* methods.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Checks whether online calibration can be stopped.
        /// Not supported.
        /// Throws <see cref="NotSupportedException"/> when accessed.
        /// </summary>
        /// <returns>
        /// True if online calibration can be stopped; otherwise, false.
        /// </returns>
        public bool CanStopOnlineCalibration()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Starts measurement.
        /// Not supported.
        /// Throws <see cref="NotSupportedException"/> when accessed.
        /// </summary>
        public void StartMeasurement()
        {
            // Starting measurement is rejected here, before any state changes.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Starts online calibration.
        /// Not supported.
        /// Throws <see cref="NotSupportedException"/> when accessed.
        /// </summary>
        public void StartOnlineCalibration()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Stops measurement.
        /// Not supported.
        /// Throws <see cref="NotSupportedException"/> when accessed.
        /// </summary>
        public void StopMeasurement()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Stops online calibration.
        /// Not supported.
        /// Throws <see cref="NotSupportedException"/> when accessed.
        /// </summary>
        public void StopOnlineCalibration()
        {
            // The last of the unsupported operations; the explicit StopOnlineCalibration wrapper
            // ends up at this throw.
            throw new NotSupportedException();
        }

        #endregion

        #region IPmDS1103Platform Members (explicit)

        /// <summary>
        /// Explicit interface members are reachable only through an IPmDS1103Platform reference,
        /// which is what a COM client holds. The identically named class members are what these
        /// wrappers call in the end.
        /// </summary>
        string torneTec.PlatformManagement.Automation.IPmDS1103Platform.NetClient
        {
            get
            {
                // The STAInvoker field is created with the instance and shared by every wrapper.
                // When it reports InvokeRequired, the read is handed to it instead of being done
                // on the calling thread.
                if (m_STAInvoker.InvokeRequired)
                {
                    // The lambda casts this to the interface, so the delegated call re-enters this
                    // same explicit getter. On that pass the InvokeRequired check runs again
                    // before the real read happens.
                    STAInvoker.STACallWrapper<string> d = new STAInvoker.STACallWrapper<string>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).NetClient);
                    // Whatever the invoker's Call returns for the delegate is handed straight back
                    // to the COM caller. The flag scope below is not entered on this path.
                    return m_STAInvoker.Call(d);  
                }
                string ret;
                // AutomationFlag is disposed when the using block exits, including when the inner
                // read throws. The flag therefore covers exactly the one member access.
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // Inside the class, this.NetClient binds to the class's own inherited
                    // property, not this explicit one. That is why the wrapper does not recurse.
                    ret = this.NetClient;     
                }
                return ret;
            }
        }

        torneTec.PlatformManagement.Automation.InterfaceConnectionType torneTec.PlatformManagement.Automation.IPmDS1103Platform.ConnectionType
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    // Value-type results such as this enum use the generic wrapper typed to the
                    // enum, so Call returns the enum directly.
                    STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.InterfaceConnectionType> d = new STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.InterfaceConnectionType>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).ConnectionType);
                    return m_STAInvoker.Call(d);
                }
                torneTec.PlatformManagement.Automation.InterfaceConnectionType ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // Reads the inherited ConnectionType while the automation flag is set.
                    ret = this.ConnectionType;
                }
                return ret;
            }
        }

        torneTec.PlatformManagement.Automation.IPmDS1103MemoryInfo torneTec.PlatformManagement.Automation.IPmDS1103Platform.MemoryInfo
        {
            get 
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    // Re-entering through the interface cast means the public MemoryInfo getter
                    // and its accessibility check run only on the non-delegating pass.
                    STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.IPmDS1103MemoryInfo> d = new STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.IPmDS1103MemoryInfo>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).MemoryInfo);
                    return m_STAInvoker.Call(d);
                }
                torneTec.PlatformManagement.Automation.IPmDS1103MemoryInfo ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // Reaches the public MemoryInfo getter. An exception from ThrowIfNotAccessible
                    // passes out of the using block after the flag is disposed.
                    ret = this.MemoryInfo;
                }
                return ret;
            }
        }

        torneTec.PlatformManagement.Automation.IPmDS1103BoardDetails torneTec.PlatformManagement.Automation.IPmDS1103Platform.BoardDetails
        {
            get 
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.IPmDS1103BoardDetails> d = new STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.IPmDS1103BoardDetails>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).BoardDetails);
                    return m_STAInvoker.Call(d);
                }
                torneTec.PlatformManagement.Automation.IPmDS1103BoardDetails ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // The BoardDetails getter runs its accessibility check inside the flag scope,
                    // then returns the constructor-built object.
                    ret = this.BoardDetails;
                }
                return ret;
            }
        }

        torneTec.PlatformManagement.Automation.IPmDS1103GeneralSettings torneTec.PlatformManagement.Automation.IPmDS1103Platform.GeneralSettings
        {
            get 
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    // Even though GeneralSettings always throws, the call is still marshalled
                    // first. The exception therefore comes from the invoker's execution of the
                    // delegate.
                    STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.IPmDS1103GeneralSettings> d = new STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.IPmDS1103GeneralSettings>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).GeneralSettings);
                    return m_STAInvoker.Call(d);
                }
                torneTec.PlatformManagement.Automation.IPmDS1103GeneralSettings ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // This assignment never completes, because the public getter throws. The using
                    // block still disposes the flag on the way out.
                    ret = this.GeneralSettings;
                }
                return ret;
            }
        }

        torneTec.PlatformManagement.Automation.IPmDS1103Assignment torneTec.PlatformManagement.Automation.IPmDS1103Platform.Assignment
        {
            get 
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    // Same marshal-then-throw path as GeneralSettings; the delegate's result type
                    // matches the interface's assignment type.
                    STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.IPmDS1103Assignment> d = new STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.IPmDS1103Assignment>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).Assignment);
                    return m_STAInvoker.Call(d);
                }
                torneTec.PlatformManagement.Automation.IPmDS1103Assignment ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // Never yields a value; NotSupportedException leaves through the using block.
                    ret = this.Assignment;
                }
                return ret;
            }
        }

        /// <summary>
        /// The name-related getters (Name, DisplayName, UniqueName) are plain string pass-throughs
        /// to inherited properties under the same thread and flag handling.
        /// </summary>
        string torneTec.PlatformManagement.Automation.IPmDS1103Platform.Name
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<string> d = new STAInvoker.STACallWrapper<string>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).Name);
                    return m_STAInvoker.Call(d);
                }
                string ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // Reads the inherited Name with the flag set; the string is returned as is.
                    ret = this.Name;
                }
                return ret;
            }
        }

        string torneTec.PlatformManagement.Automation.IPmDS1103Platform.DisplayName
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<string> d = new STAInvoker.STACallWrapper<string>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).DisplayName);
                    return m_STAInvoker.Call(d);
                }
                string ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // DisplayName is read inside the flag scope and returned unchanged.
                    ret = this.DisplayName;
                }
                return ret;
            }
        }

        string torneTec.PlatformManagement.Automation.IPmDS1103Platform.UniqueName
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<string> d = new STAInvoker.STACallWrapper<string>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).UniqueName);
                    return m_STAInvoker.Call(d);
                }
                string ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // UniqueName follows the same pattern; no caching, so each client read queries
                    // the inherited property again.
                    ret = this.UniqueName;
                }
                return ret;
            }
        }

        bool torneTec.PlatformManagement.Automation.IPmDS1103Platform.IsAssignable
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    // A bool result also goes through the generic wrapper, typed here as bool.
                    STAInvoker.STACallWrapper<bool> d = new STAInvoker.STACallWrapper<bool>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).IsAssignable);
                    return m_STAInvoker.Call(d);
                }
                bool ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // The inherited IsAssignable is evaluated once per call while the flag is set.
                    ret = this.IsAssignable;
                }
                return ret;
            }
        }

        torneTec.PlatformManagement.Automation.ConnectionState torneTec.PlatformManagement.Automation.IPmDS1103Platform.ConnectionState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.ConnectionState> d = new STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.ConnectionState>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).ConnectionState);
                    return m_STAInvoker.Call(d); 
                }
                torneTec.PlatformManagement.Automation.ConnectionState ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // Connection state is read fresh on each call. Two consecutive reads may
                    // differ if the platform's state changes between them.
                    ret = this.ConnectionState;     
                }
                return ret;
            }
        }

        torneTec.PlatformManagement.Automation.Capabilities torneTec.PlatformManagement.Automation.IPmDS1103Platform.Capabilities
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.Capabilities> d = new STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.Capabilities>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).Capabilities);
                    return m_STAInvoker.Call(d);
                }
                torneTec.PlatformManagement.Automation.Capabilities ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // Capabilities comes from the inherited property; this wrapper only adds the
                    // threading and flag handling.
                    ret = this.Capabilities;
                }
                return ret;
            }
        }

        torneTec.PlatformManagement.Automation.PlatformType torneTec.PlatformManagement.Automation.IPmDS1103Platform.Type
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.PlatformType> d = new STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.PlatformType>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).Type);
                    return m_STAInvoker.Call(d);
                }
                torneTec.PlatformManagement.Automation.PlatformType ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // The interface calls this member Type; it maps onto the inherited Type
                    // property.
                    ret = this.Type;
                }
                return ret;
            }
        }

        torneTec.PlatformManagement.Automation.PlatformCalibrationState torneTec.PlatformManagement.Automation.IPmDS1103Platform.CalibrationState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.PlatformCalibrationState> d = new STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.PlatformCalibrationState>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).CalibrationState);
                    return m_STAInvoker.Call(d);
                }
                torneTec.PlatformManagement.Automation.PlatformCalibrationState ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // Calibration state is another inherited value passed through unchanged.
                    ret = this.CalibrationState;
                }
                return ret;
            }
        }

        torneTec.PlatformManagement.Automation.PlatformProposedCalibrationState torneTec.PlatformManagement.Automation.IPmDS1103Platform.ProposedCalibrationState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.PlatformProposedCalibrationState> d = new STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.PlatformProposedCalibrationState>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).ProposedCalibrationState);
                    return m_STAInvoker.Call(d);
                }
                torneTec.PlatformManagement.Automation.PlatformProposedCalibrationState ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // The proposed calibration state is read the same way as CalibrationState, as
                    // a separate call with its own flag scope.
                    ret = this.ProposedCalibrationState;
                }
                return ret;
            }
        }

        torneTec.PlatformManagement.Automation.IPmInventoryInformation torneTec.PlatformManagement.Automation.IPmDS1103Platform.InventoryInformation
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    // Delegating re-enters through the interface, so on the direct pass the public
                    // InventoryInformation getter runs and checks accessibility.
                    STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.IPmInventoryInformation> d = new STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.IPmInventoryInformation>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).InventoryInformation);
                   return m_STAInvoker.Call(d);
                }
                torneTec.PlatformManagement.Automation.IPmInventoryInformation ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // Returns the constructor-built inventory object after ThrowIfNotAccessible
                    // passes.
                    ret = this.InventoryInformation;
                }
                return ret;
            }
        }

        torneTec.PlatformManagement.Automation.MeasurementState torneTec.PlatformManagement.Automation.IPmDS1103Platform.MeasurementState
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    // Measurement state is still readable, even though starting or stopping
                    // measurement throws.
                    STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.MeasurementState> d =
                        new STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.MeasurementState>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).MeasurementState);
                    return m_STAInvoker.Call(d);
                }
                torneTec.PlatformManagement.Automation.MeasurementState ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // Inherited MeasurementState value, read under the flag.
                    ret = this.MeasurementState; 
                }
                return ret;
            }
        }

        torneTec.PlatformManagement.Automation.IPmRealTimeApplication torneTec.PlatformManagement.Automation.IPmDS1103Platform.RealTimeApplication
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    // Returns whatever object the inherited RealTimeApplication property holds at
                    // the time of the call.
                    STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.IPmRealTimeApplication> d = new STAInvoker.STACallWrapper<torneTec.PlatformManagement.Automation.IPmRealTimeApplication>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).RealTimeApplication);
                    return m_STAInvoker.Call(d);
                }
                torneTec.PlatformManagement.Automation.IPmRealTimeApplication ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // Passes the inherited RealTimeApplication through without any accessibility
                    // check of its own.
                    ret = this.RealTimeApplication;
                }
                return ret;
            }
        }

        object torneTec.PlatformManagement.Automation.IPmDS1103Platform.VariableDescriptions
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    // The object-typed members go through STACallWrapper of object, so the invoker
                    // returns the value untyped, exactly as the inherited property gave it.
                    STAInvoker.STACallWrapper<object> d = new STAInvoker.STACallWrapper<object>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).VariableDescriptions);
                    return m_STAInvoker.Call(d);
                }
                object ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // The inherited VariableDescriptions is returned as an object, without
                    // conversion.
                    ret = this.VariableDescriptions;
                }
                return ret;
            }
        }

        object torneTec.PlatformManagement.Automation.IPmDS1103Platform.ActiveVariableDescription
        {
            get
            {
                if (m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<object> d = new STAInvoker.STACallWrapper<object>(() => ((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).ActiveVariableDescription);
                    return m_STAInvoker.Call(d);
                }
                object ret;
                using (new torneTec.Common.Automation.AutomationFlag(true))
                {
                    // ActiveVariableDescription is likewise passed through as an untyped object.
                    ret = this.ActiveVariableDescription;
                }
                return ret;
            }
        }

        void torneTec.PlatformManagement.Automation.IPmDS1103Platform.StopRTP()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                // Methods with no result use STACallWrapperVoid, bound to the interface method
                // group so the delegate re-enters this explicit StopRTP.
                STAInvoker.STACallWrapperVoid d = new STAInvoker.STACallWrapperVoid(((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).StopRTP);
                m_STAInvoker.Call(d);
                // The early return stops the flagged call below from running a second time on the
                // calling thread after the invoker has handled it.
                return;
            }
            using (new torneTec.Common.Automation.AutomationFlag(true))
            {
                // Calls the inherited StopRTP with the automation flag set.
                this.StopRTP();
            }
        }

        bool torneTec.PlatformManagement.Automation.IPmDS1103Platform.CanStartMeasurement()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                // A method group instead of a lambda, still cast to the interface, so the delegate
                // targets this explicit wrapper.
                STAInvoker.STACallWrapper<bool> d = new STAInvoker.STACallWrapper<bool>(((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).CanStartMeasurement);
                return m_STAInvoker.Call(d);
            }
            bool ret;
            using (new torneTec.Common.Automation.AutomationFlag(true))
            {
                // Reaches the public CanStartMeasurement, which throws; no bool is ever assigned.
                ret = this.CanStartMeasurement();
            }
            return ret;
        }

        bool torneTec.PlatformManagement.Automation.IPmDS1103Platform.CanStopMeasurement()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STAInvoker.STACallWrapper<bool> d = new STAInvoker.STACallWrapper<bool>(((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).CanStopMeasurement);
                return m_STAInvoker.Call(d);
            }
            bool ret;
            using (new torneTec.Common.Automation.AutomationFlag(true))
            {
                // Same outcome as CanStartMeasurement: the public method throws inside the flag
                // scope.
                ret = this.CanStopMeasurement();
            }
            return ret;
        }

        void torneTec.PlatformManagement.Automation.IPmDS1103Platform.StartMeasurement()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                // The start request is marshalled before the public method rejects it.
                STAInvoker.STACallWrapperVoid d = new STAInvoker.STACallWrapperVoid(((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).StartMeasurement);
                m_STAInvoker.Call(d);
                return;
            }
            using (new torneTec.Common.Automation.AutomationFlag(true))
            {
                // Throws NotSupportedException; the flag is disposed as the exception leaves the
                // block.
                this.StartMeasurement();
            }
        }

        void torneTec.PlatformManagement.Automation.IPmDS1103Platform.StopMeasurement()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STAInvoker.STACallWrapperVoid d = new STAInvoker.STACallWrapperVoid(((torneTec.PlatformManagement.Automation.IPmDS1103Platform) this).StopMeasurement);
                m_STAInvoker.Call(d);
                return;
            }
            using (new torneTec.Common.Automation.AutomationFlag(true)) 
            {
                // The public StopMeasurement throws, so this wrapper never completes normally.
                this.StopMeasurement();
            }
        }

        void torneTec.PlatformManagement.Automation.IPmDS1103Platform.Connect()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                // Connect is marshalled like the other void members; the invoker's Call is
                // expected to run the delegate before this method returns.
                STAInvoker.STACallWrapperVoid d = new STAInvoker.STACallWrapperVoid(((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).Connect);
                m_STAInvoker.Call(d);
                return;
            }
            using (new torneTec.Common.Automation.AutomationFlag(true))
            {
                // Calls the inherited Connect under the automation flag; any exception from it
                // passes out after the flag is disposed.
                this.Connect();
            }
        }

        void torneTec.PlatformManagement.Automation.IPmDS1103Platform.Disconnect()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STAInvoker.STACallWrapperVoid d = new STAInvoker.STACallWrapperVoid(((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).Disconnect);
                m_STAInvoker.Call(d);
                return;
            }
            using (new torneTec.Common.Automation.AutomationFlag(true))
            {
                // Inherited Disconnect, called with the same flag handling as Connect.
                this.Disconnect();
            }
        }

        bool torneTec.PlatformManagement.Automation.IPmDS1103Platform.CanStartOnlineCalibration()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STAInvoker.STACallWrapper<bool> d = new STAInvoker.STACallWrapper<bool>(((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).CanStartOnlineCalibration);
                return m_STAInvoker.Call(d);
            }
            bool ret;
            using (new torneTec.Common.Automation.AutomationFlag(true))
            {
                // The online-calibration query throws from the public method, like the measurement
                // queries.
                ret = this.CanStartOnlineCalibration();
            }
            return ret;
        }

        bool torneTec.PlatformManagement.Automation.IPmDS1103Platform.CanStopOnlineCalibration()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STAInvoker.STACallWrapper<bool> d = new STAInvoker.STACallWrapper<bool>(((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).CanStopOnlineCalibration);
                return m_STAInvoker.Call(d);
            }
            bool ret;
            using (new torneTec.Common.Automation.AutomationFlag(true))
            {
                // Always throws via the public CanStopOnlineCalibration.
                ret = this.CanStopOnlineCalibration();
            }
            return ret;
        }

        void torneTec.PlatformManagement.Automation.IPmDS1103Platform.StartOnlineCalibration()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STAInvoker.STACallWrapperVoid d = new STAInvoker.STACallWrapperVoid(((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).StartOnlineCalibration);
                m_STAInvoker.Call(d);
                return;
            }
            using (new torneTec.Common.Automation.AutomationFlag(true))
            {
                // Public StartOnlineCalibration throws NotSupportedException inside the flag
                // scope.
                this.StartOnlineCalibration();
            }
        }

        void torneTec.PlatformManagement.Automation.IPmDS1103Platform.StopOnlineCalibration()
        {
            if (m_STAInvoker.InvokeRequired)
            {
                STAInvoker.STACallWrapperVoid d = new STAInvoker.STACallWrapperVoid(((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).StopOnlineCalibration);
                m_STAInvoker.Call(d);
                return;
            }
            using (new torneTec.Common.Automation.AutomationFlag(true))
            {
                // Last of the unsupported pass-throughs; the exception leaves after the flag is
                // disposed.
                this.StopOnlineCalibration();
            }
        }

        void torneTec.PlatformManagement.Automation.IPmDS1103Platform.LoadRealtimeApplication(string ApplicationFullPath)
        {
            if (m_STAInvoker.InvokeRequired)
            {
                // The only member that takes an argument. The one-parameter void wrapper is bound
                // to this explicit method, and the path is handed to Call separately, not captured
                // in a lambda.
                STAInvoker.STACallWrapperVoid<string> d = new STAInvoker.STACallWrapperVoid<string>(((torneTec.PlatformManagement.Automation.IPmDS1103Platform)this).LoadRealtimeApplication);
                // ApplicationFullPath is passed to the invoker unchanged; this wrapper does no
                // validation or null check.
                m_STAInvoker.Call(d, ApplicationFullPath);
                return;
            }
            using (new torneTec.Common.Automation.AutomationFlag(true))
            {
                // Hands the path to the inherited LoadRealtimeApplication while the automation
                // flag is set.
                this.LoadRealtimeApplication(ApplicationFullPath);
            }
        }

        #endregion

    }
}
