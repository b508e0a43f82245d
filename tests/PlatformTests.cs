/*
 * Covers a DS1103 platform's registration, node creation, platform-information queries, display
 * name and menu commands, each on a fresh TestHost. The theories fix which BoardIndex and
 * BoardStatus values GetPlatformInformation returns for given board placements, sub-module values,
 * driver error codes and processor states.
 */
using System.Linq;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformManagement.PlatformObjects;
using Xunit;

namespace torneTec.PlatformManagement.Platforms.Tests
{
    /// <summary>
    /// Register, create, platform information, display name, menu commands.
    /// </summary>
    public class PlatformTests
    {
        #region Register
        [Fact]
        public void RegistrationSetThroughTheAutomationInterfaceReachesThePlatform()
        {
            // Both ports are 0x310, so the board is found at the registered address and the
            // platform connects.
            TestHost host = new TestHost(registeredPort: 0x310, boardPort: 0x310);
            IPmDS1103RegisterInfo info = host.RegisterInfo;
            // These are set after the platform was built from RegisterInfo, yet the facade sees
            // them, so the platform reads the register info it was given.
            info.NetClient = "pc1";
            info.ConnectionType = InterfaceConnectionType.Network;

            Assert.Equal(0x310, info.PortAddress);
            Assert.Equal(PlatformType.DS1103, info.Type);
            Assert.Equal(ConnectionState.Connected, host.Facade.ConnectionState);
            Assert.Equal("pc1", host.Facade.NetClient);
            Assert.Equal(InterfaceConnectionType.Network, host.Facade.ConnectionType);
        }
        #endregion

        #region Create
        [Fact]
        public void CreateBuildsTheNodesThatThePlatformNodesResourceDescribes()
        {
            TestHost host = new TestHost();

            // Created holds the value Create returned in TestHost's constructor.
            Assert.True(host.Created);
            // Create must give exactly these three nodes in this order, the first named after the
            // platform type.
            Assert.Equal(new[] { "DS1103", "Master processor", "Slave processor" }, host.Platform.Nodes.Select(node => node.Name));
        }
        #endregion

        #region Platform information
        /// <summary>
        /// Connect finds the board only at the registered port and with DS_SUBMODUL; an absent
        /// board or a driver error gives index 3.
        /// </summary>
        [Theory]
        [InlineData(0x300, 0, 0, 2)]
        [InlineData(0x310, 0, 0, 3)]
        [InlineData(0x300, 1, 0, 3)]
        [InlineData(0x300, 0, 17, 3)]
        public void BoardIndexTellsWhetherTheBoardIsConnected(int boardPort, int subModuleOffset, int errorCode, int expected)
        {
            // An offset of 1 makes the board report a sub-module other than DS_SUBMODUL.
            TestHost host = new TestHost(boardPort: boardPort, boardSubModule: TestHost.SubModule + subModuleOffset);
            host.Board.ErrorCode = errorCode;
            // TestHost already connected once; this second Connect repeats detection with the
            // error code now set. For example, (0x300, 0, 0) finds the board and gives 2, while
            // 0x310 puts the board away from the default registered 0x300 and gives 3.
            host.Platform.Connect();

            Assert.Equal(expected, host.Platform.GetPlatformInformation(PlatformInformation.BoardIndex));
        }

        [Theory]
        [InlineData(ProcessorState.HotTemperature, 7)]
        [InlineData(ProcessorState.CachedTemperature, 8)]
        [InlineData(ProcessorState.Running, 4)]
        [InlineData(ProcessorState.NotRunning, 4)]
        [InlineData(ProcessorState.Unknown, 0)]
        public void BoardStatusFollowsTheProcessorState(ProcessorState state, int expected)
        {
            TestHost host = new TestHost(processorState: state);

            // Running and NotRunning share one value, each temperature state has its own, and
            // Unknown gives 0.
            Assert.Equal(expected, host.Platform.GetPlatformInformation(PlatformInformation.BoardStatus));
        }

        [Fact]
        public void PlatformTypeIsThePlatformTypeString()
        {
            TestHost host = new TestHost();

            // PlatformType comes back as the string "DS1103", and all three queried kinds are
            // reported as available.
            Assert.Equal("DS1103", host.Platform.GetPlatformInformation(PlatformInformation.PlatformType));
            Assert.True(host.Platform.HasPlatformInformation(PlatformInformation.BoardIndex));
            Assert.True(host.Platform.HasPlatformInformation(PlatformInformation.BoardStatus));
            Assert.True(host.Platform.HasPlatformInformation(PlatformInformation.PlatformType));
        }
        #endregion

        #region Display name
        [Fact]
        public void DisplayNameIsTheNameWithThePlatformType()
        {
            Assert.Equal("Board1 [DS1103]", new TestHost().Platform.DisplayName);
        }
        #endregion

        #region Menu commands
        [Fact]
        public void MenuCommandsFromAHardwareNodeReachTheHost()
        {
            TestHost host = new TestHost();
            // Index 1 is the "Master processor" node, which is not the root node.
            IHardwareNode node = host.Platform.Nodes[1];

            Assert.True(host.Platform.GetMenuItemEnabled(node, PhsBasePlatformNG.DisconnectCommand));
            // InvokeMenuCommand returns the connection state that results from the command.
            Assert.Equal(ConnectionState.Disconnected, host.Platform.InvokeMenuCommand(node, PhsBasePlatformNG.DisconnectCommand));
            Assert.Equal(ConnectionState.Disconnected, host.Facade.ConnectionState);
            Assert.Equal(ConnectionState.Connected, host.Platform.InvokeMenuCommand(node, PhsBasePlatformNG.ConnectCommand));
        }

        [Fact]
        public void MenuCommandsFromAnyOtherSourceAreIgnored()
        {
            TestHost host = new TestHost();

            // A sender that is not an IHardwareNode gets null and a disabled item, and the
            // connection is left as it was.
            Assert.Null(host.Platform.InvokeMenuCommand("not a node", PhsBasePlatformNG.DisconnectCommand));
            Assert.False(host.Platform.GetMenuItemEnabled("not a node", PhsBasePlatformNG.DisconnectCommand));
            Assert.Equal(ConnectionState.Connected, host.Facade.ConnectionState);
        }
        #endregion
    }
}
