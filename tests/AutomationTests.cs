/*
 * Checks the automation facade that a TestHost exposes for its DS1103 platform. It covers identity
 * and inventory values, loading and stopping an application, and connecting and disconnecting. It
 * also checks the members that must throw NotSupportedException, the refusal of board objects when
 * no board answers at the registered port, and the board details and memory info read back from
 * the simulated board. Each test builds its own TestHost, which creates and connects the platform
 * first, so every expected value traces back to a property TestHost sets on the board.
 */
using System;
using System.Reflection;
using System.Threading;
using torneTec.Common.Automation;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Automation;
using Xunit;

namespace torneTec.PlatformManagement.Platforms.Tests
{
    /// <summary>
    /// The automation facade, board details and memory info. Every call here comes
    /// from the test's thread, so each goes through the STA paths, the CreateDelegate names of
    /// DS1103BoardDetails, DS1103MemoryInfo and DS1103RegisterInfo included.
    /// </summary>
    public class AutomationTests
    {
        #region Facade
        [Fact]
        public void FacadeDrivesThePlatform()
        {
            TestHost host = new TestHost();
            IPmDS1103Platform facade = host.Facade;

            // Two reads of Facade must give one instance, so the platform has to hand out a single
            // automation object rather than a new one per read.
            Assert.Same(facade, host.Facade);
            // Name and UniqueName are both the name given to the platform; DisplayName adds the
            // platform type in brackets.
            Assert.Equal("Board1", facade.Name);
            Assert.Equal("Board1 [DS1103]", facade.DisplayName);
            Assert.Equal("Board1", facade.UniqueName);
            Assert.Equal(PlatformType.DS1103, facade.Type);
            // 4711 and "2.1" are the SerialNumber and BoardVersion properties that TestHost puts
            // on the simulated board.
            Assert.Equal(4711, facade.InventoryInformation.SerialNumber);
            Assert.Equal("2.1", facade.InventoryInformation.BoardVersion);
            Assert.Null(facade.RealTimeApplication);

            facade.LoadRealtimeApplication(TestHost.NewApplicationFile());
            // The application's name matches the file name demo.ppc without its extension.
            Assert.Equal("demo", facade.RealTimeApplication.Name);
            Assert.Equal(ProcessorState.Running, host.Board.ProcessorState);
            // Stopping must both clear the facade's application and put the board back to
            // NotRunning.
            facade.StopRTP();
            Assert.Null(facade.RealTimeApplication);
            Assert.Equal(ProcessorState.NotRunning, host.Board.ProcessorState);

            facade.Disconnect();
            Assert.Equal(ConnectionState.Disconnected, facade.ConnectionState);
            facade.Connect();
            Assert.Equal(ConnectionState.Connected, facade.ConnectionState);
        }

        [Theory]
        [InlineData("Assignment")]
        [InlineData("GeneralSettings")]
        [InlineData("CanStartMeasurement")]
        [InlineData("CanStopMeasurement")]
        [InlineData("StartMeasurement")]
        [InlineData("StopMeasurement")]
        [InlineData("CanStartOnlineCalibration")]
        [InlineData("CanStopOnlineCalibration")]
        [InlineData("StartOnlineCalibration")]
        [InlineData("StopOnlineCalibration")]
        public void UnsupportedMembersThrowNotSupportedException(string member)
        {
            // GetProperty returns null for a method name, so the else branch invokes the member as
            // a method with no arguments, and every listed method must take no parameters.
            IPmDS1103Platform facade = new TestHost().Facade;
            PropertyInfo property = typeof(IPmDS1103Platform).GetProperty(member);

            // Reflection wraps whatever the member throws in a TargetInvocationException, so the
            // real exception type is checked on InnerException.
            TargetInvocationException ex = Assert.Throws<TargetInvocationException>(() =>
            {
                if (property != null)
                {
                    property.GetValue(facade);
                }
                else
                {
                    typeof(IPmDS1103Platform).GetMethod(member).Invoke(facade, null);
                }
            });
            Assert.IsType<NotSupportedException>(ex.InnerException);
        }

        [Fact]
        public void BoardObjectsAreRefusedWhileNotConnected()
        {
            // The board stays at the default 0x300 while the platform is registered at 0x310, so
            // connecting finds no board.
            IPmDS1103Platform facade = new TestHost(registeredPort: 0x310).Facade;

            Assert.Throws<InvalidOperationException>(() => facade.BoardDetails);
            Assert.Throws<InvalidOperationException>(() => facade.MemoryInfo);
            // InventoryInformation, which works when connected, is refused here too.
            Assert.Throws<InvalidOperationException>(() => facade.InventoryInformation);
        }

        [Fact]
        public void CallFromAnotherThreadRunsOnTheStaThread()
        {
            TestHost host = new TestHost();
            host.Platform.LoadRTApplication(TestHost.NewApplicationFile(), LoadOption.Default);
            // The final assertion only holds if a fresh STAInvoker runs its delegate on the same
            // thread that the facade marshals calls to.
            Thread staThread = new STAInvoker().Call(() => Thread.CurrentThread);

            // StopRTP writes the reset message, and MessageLog records which thread wrote it.
            host.Facade.StopRTP();

            Assert.NotSame(Thread.CurrentThread, staThread);
            Assert.Same(staThread, host.Messages.LastThread);
        }
        #endregion

        #region Board details
        [Fact]
        public void BoardDetailsAreTheBoardsValues()
        {
            IPmDS1103BoardDetails details = new TestHost().Facade.BoardDetails;

            // SlaveProcessorState is Running as TestHost sets it, while ProcessorState keeps
            // TestHost's default NotRunning, so the two fields are read separately.
            Assert.Equal(45.5, details.ProcessorTemperature);
            Assert.Equal(ProcessorState.Running, details.SlaveProcessorState);
            // PortAddress is the board's default port from TestHost.
            Assert.Equal(0x300, details.PortAddress);
            Assert.Equal("PPC", details.ProcessorType);
            Assert.Equal(ProcessorState.NotRunning, details.ProcessorState);
            Assert.Equal(400.0, details.ProcessorFrequency);
            Assert.Equal(4711, details.SerialNumber);
            Assert.Equal("2.1", details.BoardVersion);
            Assert.Equal(33.0, details.BusFrequency);
        }
        #endregion

        #region Memory info
        [Fact]
        public void MemoryInfoIsTheBoardsRamSizes()
        {
            IPmDS1103MemoryInfo memory = new TestHost().Facade.MemoryInfo;

            // The sizes come back exactly as TestHost stores them, 2 and 32, with no unit
            // conversion.
            Assert.Equal(2, memory.LocalRAMSize);
            Assert.Equal(32, memory.GlobalRAMSize);
        }
        #endregion
    }
}
