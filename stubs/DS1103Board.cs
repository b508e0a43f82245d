// Stand-in for the device: a simulated DS1103 board, the driver's access management that finds
// it, and the DS1103 application loader. A plain replacement; no hardware is driven.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using torneTec.InterfaceDefinitions.PlatformManagement.ClibAccess;
using torneTec.InterfaceDefinitions.PlatformManagement.PlatformInterfaces;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformManagement.PlatformObjects.DownloadManager;

namespace torneTec.Simulation
{
    /// <summary>
    /// A simulated DS1103 board. Properties holds its board property values, serial number,
    /// version, processor state and loaded application under the names the driver reads.
    /// While ErrorCode is not 0 the DSP calls fail with a ClibAccessException.
    /// </summary>
    public class DS1103Board : IClibPlatformAccess, IClibAccess
    {
        public DS1103Board(int portAddress, int subModuleNumber)
        {
            PortAddress = portAddress;
            SubModuleNumber = subModuleNumber;
            Properties = new Dictionary<string, object>();
            Properties["ProcessorState"] = ProcessorState.NotRunning;
        }

        #region Properties
        public int PortAddress { get; private set; }
        public int SubModuleNumber { get; private set; }
        public Dictionary<string, object> Properties { get; private set; }
        public bool IsLocked { get; private set; }
        public int ErrorCode { get; set; }

        public IClibAccess ClibAccess
        {
            get { return this; }
        }

        public ProcessorState ProcessorState
        {
            get { return (ProcessorState)Properties["ProcessorState"]; }
        }
        #endregion

        #region Driver Calls
        public object ReadBoardProperty(string name)
        {
            object value;
            ThrowIfInError();
            Properties.TryGetValue(name, out value);
            return value;
        }

        public void WriteBoardProperty(string name, object value)
        {
            ThrowIfInError();
            Properties[name] = value;
        }

        public void LockBoard()
        {
            IsLocked = true;
        }

        public void UnlockBoard()
        {
            IsLocked = false;
        }

        /// <summary>
        /// The application stops and is cleared.
        /// </summary>
        public void ResetDSP()
        {
            ThrowIfInError();
            Properties["ProcessorState"] = ProcessorState.NotRunning;
            Properties.Remove("ApplicationName");
            Properties.Remove("ApplicationFullPath");
            Properties.Remove("ApplicationBuildDate");
        }

        private void ThrowIfInError()
        {
            if (ErrorCode != 0)
            {
                throw new ClibAccessException(ErrorCode);
            }
        }
        #endregion
    }

    /// <summary>
    /// The driver's access management: the registered simulated boards.
    /// </summary>
    public class ClibAccessManagement
    {
        private readonly List<DS1103Board> boards = new List<DS1103Board>();

        public ClibAccessManagement()
        {
            DriverHandle = GCHandle.ToIntPtr(GCHandle.Alloc(this, GCHandleType.Weak));
        }

        public IntPtr DriverHandle { get; private set; }

        public void Register(DS1103Board board)
        {
            boards.Add(board);
        }

        /// <summary>
        /// Access to the board at the port address with the sub-module number, else null.
        /// </summary>
        public IClibPlatformAccess CreatePlatformAccess(IClibPlatformInfo info)
        {
            return boards.Find(board => board.PortAddress == info.PortAddress && board.SubModuleNumber == info.SubModuleNumber);
        }
    }

    /// <summary>
    /// Writes an application file to the board, which then runs it.
    /// </summary>
    public class DS1103Loader : IPNGLoader
    {
        private Func<IClibAccess> clibAccess;

        public event EventHandler<RtaLoadProgressEventArgs> LoadProgressed;

        public bool InitLoader(IntPtr driverHandle, Func<IClibAccess> clibAccess)
        {
            this.clibAccess = clibAccess;
            return driverHandle != IntPtr.Zero && clibAccess() != null;
        }

        public void Load(string applicationFullPath)
        {
            FileInfo file = new FileInfo(applicationFullPath);
            if (!file.Exists)
            {
                throw new FileNotFoundException("The application file " + applicationFullPath + " does not exist.", applicationFullPath);
            }
            IClibAccess board = clibAccess();
            board.WriteBoardProperty("ApplicationName", Path.GetFileNameWithoutExtension(file.Name));
            board.WriteBoardProperty("ApplicationFullPath", file.FullName);
            board.WriteBoardProperty("ApplicationBuildDate", file.LastWriteTime);
            board.WriteBoardProperty("ProcessorState", ProcessorState.Running);
            if (LoadProgressed != null)
            {
                LoadProgressed(this, new RtaLoadProgressEventArgs(100));
            }
        }
    }
}
