/*
 * Exercises LoadRTApplication and StopRTP on a TestHost platform. The tests check the returned
 * application, the platform's application list, the board's processor state, whether the board is
 * left locked, and the exact text written to the message window. Tests that compare stop output
 * clear the log after loading, so load messages do not appear in the comparison.
 */
using System;
using System.IO;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Automation;
using Xunit;

namespace torneTec.PlatformManagement.Platforms.Tests
{
    /// <summary>
    /// Loading a real-time application and stopping it.
    /// </summary>
    public class DownloadTests
    {
        #region Load
        [Fact]
        public void LoadedApplicationRunsOnTheBoard()
        {
            TestHost host = new TestHost();
            string path = TestHost.NewApplicationFile();

            // The returned object must be the same instance that then becomes the single entry in
            // RTApplications.
            IRealTimeApplication application = host.Platform.LoadRTApplication(path, LoadOption.Default);

            Assert.Equal("demo", application.Name);
            Assert.Equal(path, application.FullPath);
            // BuildDate is taken from the file's last write time.
            Assert.Equal(File.GetLastWriteTime(path), application.BuildDate);
            Assert.Same(application, Assert.Single(host.Platform.RTApplications));
            Assert.Equal(ProcessorState.Running, host.Facade.BoardDetails.ProcessorState);
            // Progress messages carry the platform name as a prefix.
            Assert.Contains("Board1: Loading the application: 100 %", host.Messages.ToString());
        }

        [Fact]
        public void MissingFileIsReportedAndNothingLoaded()
        {
            TestHost host = new TestHost();

            // A missing file throws rather than returning null, and leaves both the list and the
            // board untouched.
            Assert.Throws<FileNotFoundException>(() => host.Platform.LoadRTApplication("/no/such/app.ppc", LoadOption.Default));
            Assert.Empty(host.Platform.RTApplications);
            Assert.Equal(ProcessorState.NotRunning, host.Board.ProcessorState);
        }

        [Fact]
        public void WithoutABoardAnErrorIsReportedAndNothingLoaded()
        {
            TestHost host = new TestHost(registeredPort: 0x310);

            // Without a board, the load returns null and writes exactly one line, with no progress
            // output.
            Assert.Null(host.Platform.LoadRTApplication(TestHost.NewApplicationFile(), LoadOption.Default));
            Assert.Equal("Board1: No board can be accessed at the registered port address." + Environment.NewLine, host.Messages.ToString());
            Assert.Equal(ProcessorState.NotRunning, host.Board.ProcessorState);
        }
        #endregion

        #region Stop
        [Fact]
        public void StopResetsTheRunningApplication()
        {
            TestHost host = new TestHost();
            host.Platform.LoadRTApplication(TestHost.NewApplicationFile(), LoadOption.Default);
            // Clearing the StringWriter's underlying builder drops the load messages so only the
            // stop output is compared.
            host.Messages.GetStringBuilder().Clear();

            Assert.True(host.Platform.StopRTP());
            Assert.Equal("Board1: Resetting the processor of Board1." + Environment.NewLine, host.Messages.ToString());
            Assert.Empty(host.Platform.RTApplications);
            Assert.Equal(ProcessorState.NotRunning, host.Facade.BoardDetails.ProcessorState);
            // The board lock taken for the reset must be released on success.
            Assert.False(host.Board.IsLocked);
        }

        [Fact]
        public void StopWithNothingRunningSucceedsWithoutReset()
        {
            // HotTemperature is not Running, so StopRTP treats nothing as running: it returns
            // true, writes nothing and leaves the state as it was.
            TestHost host = new TestHost(processorState: ProcessorState.HotTemperature);

            Assert.True(host.Platform.StopRTP());
            Assert.Empty(host.Messages.ToString());
            Assert.Equal(ProcessorState.HotTemperature, host.Board.ProcessorState);
        }

        [Fact]
        public void DriverErrorIsReportedWithItsCodeAndLeavesTheBoardUnlocked()
        {
            TestHost host = new TestHost();
            host.Platform.LoadRTApplication(TestHost.NewApplicationFile(), LoadOption.Default);
            host.Messages.GetStringBuilder().Clear();
            // The error code is set only after loading, so the load succeeds and only the reset
            // fails.
            host.Board.ErrorCode = 42;

            Assert.False(host.Platform.StopRTP());
            // The reset message is still written before the driver error line that carries the
            // code.
            Assert.Equal("Board1: Resetting the processor of Board1." + Environment.NewLine + "Board1: Driver error, DSP error code 42." + Environment.NewLine, host.Messages.ToString());
            Assert.False(host.Board.IsLocked);
            // The failed reset leaves the processor Running, but the lock is still released.
            Assert.Equal(ProcessorState.Running, host.Board.ProcessorState);
        }
        #endregion
    }
}
