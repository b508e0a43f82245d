/*
 * Exposes the memory sizes, register settings and board details of a DS1103 platform to COM
 * automation clients through explicit interface properties. Each property forwards to a member of
 * the same name on its own class or base class. Every accessor first asks its object's STAInvoker
 * whether the call has to be marshalled. If it does, the accessor builds a delegate, bound to this
 * object, that names the accessor itself by its explicit-interface method name and passes it to
 * the invoker. Otherwise it reads or writes the member directly inside an AutomationFlag(true)
 * scope. The three classes share no state, since each owns its own invoker.
 */
using System;
using torneTec.PlatformManagement.Automation;
using torneTec.Common.Automation;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.InterfaceDefinitions.PlatformManagement.PlatformInterfaces;
using torneTec.PlatformManagement.PlatformObjects.RegisterInfo;
using torneTec.PlatformManagement.Foundation;
using System.Runtime.InteropServices;

// Automation interface implementation 

namespace torneTec.PlatformManagement.Platforms.Automation
{
    /// <summary>
    /// Memory Informations for a DS1103 Plattform.
    /// </summary>
    [ComDefaultInterface(typeof(IPmDS1103MemoryInfo))]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public partial class DS1103MemoryInfo : BaseMemoryInfo, IPmDS1103MemoryInfo
    {
        #region Private Fields
        /// <summary>
        /// This object's only invoker; every automation accessor in the class makes its
        /// InvokeRequired check and its marshalled calls through it, and the field initializer
        /// creates it before any accessor can run.
        /// </summary>
        private STAInvoker m_STAInvoker = new STAInvoker();
        #endregion


        #region Constructors
        /// <summary>
        /// Passes the owning platform to BaseMemoryInfo; apart from the invoker, this class keeps
        /// no state of its own.
        /// </summary>
        public DS1103MemoryInfo(IPlatformObject platform)
            : base(platform)
        {
        }
        #endregion

        #region Automation properties

        /// <summary>
        /// Read-only for automation clients; the value comes from the class member LocalRAMSize,
        /// because this explicit property can only be reached through an interface reference.
        /// </summary>
        int IPmDS1103MemoryInfo.LocalRAMSize
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    // CreateDelegate finds the accessor by name at run time, so this string must
                    // equal the compiler's name for the explicit getter, with namespace and
                    // interface included; if the interface or its namespace is renamed, the lookup
                    // fails with an ArgumentException only when this branch runs, not at build
                    // time.
                    STAInvoker.STACallWrapper<Int32> del =
                        (STAInvoker.STACallWrapper<Int32>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<Int32>), this,
                        "torneTec.PlatformManagement.Automation.IPmDS1103MemoryInfo.get_LocalRAMSize");

                    // The delegate points back at this same getter, so the value returned here is
                    // what that getter yields when the invoker runs it; if it runs where
                    // InvokeRequired is false, it takes the direct branch below.
                    return m_STAInvoker.Call<Int32>(del);
                }
                else
                {
                    // The using block disposes the AutomationFlag after the member has been read,
                    // also when the read throws, so the flag's scope covers exactly this one
                    // access.
                    using (new AutomationFlag(true))
                    {
                        return LocalRAMSize;
                    }
                }
            }
        }
        /// <summary>
        /// Same pattern as LocalRAMSize; only the member that is read and the accessor name in the
        /// string differ, and the two must be changed together.
        /// </summary>
        int IPmDS1103MemoryInfo.GlobalRAMSize
        {
            get
            {
                // Checked again on every read; nothing from an earlier call is cached, so each
                // access can take either branch.
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<Int32> del =
                        (STAInvoker.STACallWrapper<Int32>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<Int32>), this,
                        "torneTec.PlatformManagement.Automation.IPmDS1103MemoryInfo.get_GlobalRAMSize");

                    return m_STAInvoker.Call<Int32>(del);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return GlobalRAMSize;
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// RegisterInformations for a DS1103 platform.
    /// </summary>
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IPmDS1103RegisterInfo))]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class DS1103RegisterInfo : RegisterInfoBase, IPmDS1103RegisterInfo
    {
        #region Private Fields
        private STAInvoker m_STAInvoker = new STAInvoker();
        #endregion


        #region Automation properties
        /// <summary>
        /// Read-write string; the getter and setter each check and marshal on their own, so a
        /// client that reads and then writes makes two separate invoker calls.
        /// </summary>
        string IPmDS1103RegisterInfo.NetClient
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<String> del =
                        (STAInvoker.STACallWrapper<String>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<String>), this,
                        "torneTec.PlatformManagement.Automation.IPmDS1103RegisterInfo.get_NetClient");

                    return m_STAInvoker.Call<String>(del);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return NetClient;
                    }
                }
            }
            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    // Setters use the void wrapper and hand the incoming value to Call as an
                    // argument instead of capturing it, so the wrapper's type argument must be the
                    // property's type.
                    STAInvoker.STACallWrapperVoid<String> del =
                        (STAInvoker.STACallWrapperVoid<String>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapperVoid<String>), this,
                        "torneTec.PlatformManagement.Automation.IPmDS1103RegisterInfo.set_NetClient");

                    m_STAInvoker.Call<String>(del, value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // Writes the class member that the getter above reads back, so no other
                        // path stores the value for automation clients.
                        NetClient = value;
                    }
                }
            }
        }
        /// <summary>
        /// Read-write integer for automation clients; both accessors below end at the same
        /// PortAddress member.
        /// </summary>
        int IPmDS1103RegisterInfo.PortAddress
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<Int32> del =
                        (STAInvoker.STACallWrapper<Int32>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<Int32>), this,
                        "torneTec.PlatformManagement.Automation.IPmDS1103RegisterInfo.get_PortAddress");

                    return m_STAInvoker.Call<Int32>(del);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // Reads the inherited PortAddress member; the explicit interface property
                        // cannot be reached without an interface cast, so this does not call itself.
                        return PortAddress;
                    }
                }
            }
            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    // Each marshalled setter names its own accessor; if this block is copied
                    // without changing set_PortAddress in the string, the delegate binds to
                    // another setter of the same signature or the lookup fails.
                    STAInvoker.STACallWrapperVoid<Int32> del =
                        (STAInvoker.STACallWrapperVoid<Int32>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapperVoid<Int32>), this,
                        "torneTec.PlatformManagement.Automation.IPmDS1103RegisterInfo.set_PortAddress");

                    m_STAInvoker.Call<Int32>(del, value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        PortAddress = value;
                    }
                }
            }
        }
        /// <summary>
        /// Read-write enum property; nothing here checks the range, so any value a client passes
        /// reaches the ConnectionType member unchanged.
        /// </summary>
        InterfaceConnectionType IPmDS1103RegisterInfo.ConnectionType
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<InterfaceConnectionType> del =
                        (STAInvoker.STACallWrapper<InterfaceConnectionType>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<InterfaceConnectionType>), this,
                        "torneTec.PlatformManagement.Automation.IPmDS1103RegisterInfo.get_ConnectionType");

                    return m_STAInvoker.Call<InterfaceConnectionType>(del);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return ConnectionType;
                    }
                }
            }
            set
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    // The void wrapper is closed over InterfaceConnectionType; the setter it names
                    // must take exactly that enum type, or CreateDelegate cannot bind it.
                    STAInvoker.STACallWrapperVoid<InterfaceConnectionType> del =
                        (STAInvoker.STACallWrapperVoid<InterfaceConnectionType>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapperVoid<InterfaceConnectionType>), this,
                        "torneTec.PlatformManagement.Automation.IPmDS1103RegisterInfo.set_ConnectionType");

                    m_STAInvoker.Call<InterfaceConnectionType>(del, value);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        ConnectionType = value;
                    }
                }
            }
        }
        /// <summary>
        /// Read-only for automation clients, although the class also exposes Type as an overridable
        /// public property.
        /// </summary>
        PlatformType IPmDS1103RegisterInfo.Type
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<PlatformType> del =
                        (STAInvoker.STACallWrapper<PlatformType>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<PlatformType>), this,
                        "torneTec.PlatformManagement.Automation.IPmDS1103RegisterInfo.get_Type");

                    return m_STAInvoker.Call<PlatformType>(del);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // Resolves to the public override below, which returns PlatformType.DS1103
                        // whatever state the object holds.
                        return Type;
                    }
                }
            }
        }
        /// <summary>
        /// Overrides the type reported by the register-info base; the value is a constant and does
        /// not depend on any platform object.
        /// </summary>
        public override PlatformType Type
        {
            get { return PlatformType.DS1103; }
        }
        #endregion
    }

    /// <summary>
    /// Board information for Platform of type DS1103. 
    /// </summary>
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IPmDS1103BoardDetails))]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public partial class DS1103BoardDetails : BaseBoardDetails, IPmDS1103BoardDetails
    {
        #region Private Fields
        /// <summary>
        /// Separate invoker for the board-details object; it is not shared with the memory-info or
        /// register-info objects of the same platform.
        /// </summary>
        private STAInvoker m_STAInvoker = new STAInvoker();
        #endregion


        #region Constructor
        /// <summary>
        /// Passes the owning platform to BaseBoardDetails, the class from which the inherited board
        /// members read here come.
        /// </summary>
        public DS1103BoardDetails(IPlatformObject platform)
            : base(platform)
        {
        }
        #endregion

        #region Automation properties
        /// <summary>
        /// Read-only double; the marshalled and the direct path both return the
        /// ProcessorTemperature member unchanged, with no conversion or rounding here.
        /// </summary>
        double IPmDS1103BoardDetails.ProcessorTemperature
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<Double> del =
                        (STAInvoker.STACallWrapper<Double>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<Double>), this,
                        "torneTec.PlatformManagement.Automation.IPmDS1103BoardDetails.get_ProcessorTemperature");

                    return m_STAInvoker.Call<Double>(del);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return ProcessorTemperature;
                    }
                }
            }
        }
        /// <summary>
        /// Reports the slave processor's state separately from ProcessorState further down; the two
        /// getters read different members.
        /// </summary>
        ProcessorState IPmDS1103BoardDetails.SlaveProcessorState
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<ProcessorState> del =
                        (STAInvoker.STACallWrapper<ProcessorState>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<ProcessorState>), this,
                        "torneTec.PlatformManagement.Automation.IPmDS1103BoardDetails.get_SlaveProcessorState");

                    return m_STAInvoker.Call<ProcessorState>(del);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return SlaveProcessorState;
                    }
                }
            }
        }
        /// <summary>
        /// Read-only here, unlike the read-write PortAddress on DS1103RegisterInfo; the two are
        /// separate members on separate objects.
        /// </summary>
        int IPmDS1103BoardDetails.PortAddress
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<Int32> del =
                        (STAInvoker.STACallWrapper<Int32>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<Int32>), this,
                        "torneTec.PlatformManagement.Automation.IPmDS1103BoardDetails.get_PortAddress");

                    return m_STAInvoker.Call<Int32>(del);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return PortAddress;
                    }
                }
            }
        }
        /// <summary>
        /// String getter; whatever the member holds, null included, is passed straight back to the
        /// automation client.
        /// </summary>
        string IPmDS1103BoardDetails.ProcessorType
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<String> del =
                        (STAInvoker.STACallWrapper<String>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<String>), this,
                        "torneTec.PlatformManagement.Automation.IPmDS1103BoardDetails.get_ProcessorType");

                    return m_STAInvoker.Call<String>(del);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return ProcessorType;
                    }
                }
            }
        }
        /// <summary>
        /// The name refers to both this property and its enum type; in the return statement below
        /// it resolves to the member, not the type.
        /// </summary>
        ProcessorState IPmDS1103BoardDetails.ProcessorState
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<ProcessorState> del =
                        (STAInvoker.STACallWrapper<ProcessorState>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<ProcessorState>), this,
                        "torneTec.PlatformManagement.Automation.IPmDS1103BoardDetails.get_ProcessorState");

                    return m_STAInvoker.Call<ProcessorState>(del);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        // Resolves to the class member of the same name, not to this explicit
                        // interface property, so the read does not call itself.
                        return ProcessorState;
                    }
                }
            }
        }
        /// <summary>
        /// Read-only double, forwarded unchanged like the other frequency and temperature values of
        /// this class.
        /// </summary>
        double IPmDS1103BoardDetails.ProcessorFrequency
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<Double> del =
                        (STAInvoker.STACallWrapper<Double>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<Double>), this,
                        "torneTec.PlatformManagement.Automation.IPmDS1103BoardDetails.get_ProcessorFrequency");

                    return m_STAInvoker.Call<Double>(del);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return ProcessorFrequency;
                    }
                }
            }
        }
        /// <summary>
        /// The serial number is exposed as a signed int, so its range is that of Int32.
        /// </summary>
        int IPmDS1103BoardDetails.SerialNumber
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<Int32> del =
                        (STAInvoker.STACallWrapper<Int32>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<Int32>), this,
                        "torneTec.PlatformManagement.Automation.IPmDS1103BoardDetails.get_SerialNumber");

                    return m_STAInvoker.Call<Int32>(del);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return SerialNumber;
                    }
                }
            }
        }
        /// <summary>
        /// Another string getter with the same null handling as ProcessorType.
        /// </summary>
        string IPmDS1103BoardDetails.BoardVersion
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<String> del =
                        (STAInvoker.STACallWrapper<String>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<String>), this,
                        "torneTec.PlatformManagement.Automation.IPmDS1103BoardDetails.get_BoardVersion");

                    return m_STAInvoker.Call<String>(del);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return BoardVersion;
                    }
                }
            }
        }
        /// <summary>
        /// The last board property; like the rest it pairs its string accessor name with the member
        /// it reads, and the two must stay consistent.
        /// </summary>
        double IPmDS1103BoardDetails.BusFrequency
        {
            get
            {
                if (this.m_STAInvoker.InvokeRequired)
                {
                    STAInvoker.STACallWrapper<Double> del =
                        (STAInvoker.STACallWrapper<Double>)Delegate.CreateDelegate(typeof(STAInvoker.STACallWrapper<Double>), this,
                        "torneTec.PlatformManagement.Automation.IPmDS1103BoardDetails.get_BusFrequency");

                    return m_STAInvoker.Call<Double>(del);
                }
                else
                {
                    using (new AutomationFlag(true))
                    {
                        return BusFrequency;
                    }
                }
            }
        }
        #endregion
    }
}
