/*
 * Builds the fixture that every test uses. It creates a simulated DS1103Board with fixed property
 * values and registers it with a ClibAccessManagement driver. It then builds a DS1103RegisterInfo
 * holding the registered port and a DS1103Platform named Board1, creates the platform with a
 * feature manager whose message wrapper writes to Messages, and connects it. The board is
 * registered with the driver before the platform is created and connected. NewApplicationFile
 * writes a small demo.ppc for the load tests.
 */
using System.IO;
using System.Threading;
using torneTec.Common.MessageHandler.MessageWrapper;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformManagement.PlatformObjects;
using torneTec.PlatformManagement.Platforms.Automation;
using torneTec.PlatformManagement.Platforms.Properties;
using torneTec.Simulation;

namespace torneTec.PlatformManagement.Platforms.Tests
{
    /// <summary>
    /// Does the host's part for a test: a simulated board, the feature manager with a message
    /// window writing to Messages, and a created and connected "Board1" platform.
    /// </summary>
    internal sealed class TestHost
    {
        /// <summary>
        /// Parsed once from the DS_SUBMODUL resource string; int.Parse throws during type
        /// initialization if that string is not an integer.
        /// </summary>
        public static readonly int SubModule = int.Parse(Resources.DS_SUBMODUL);

        /// <summary>
        /// A negative boardSubModule means the board gets the expected SubModule; tests pass
        /// SubModule plus an offset to make it differ.
        /// </summary>
        public TestHost(int registeredPort = 0x300, int boardPort = 0x300, int boardSubModule = -1, ProcessorState processorState = ProcessorState.NotRunning)
        {
            Board = new DS1103Board(boardPort, boardSubModule < 0 ? SubModule : boardSubModule);
            Board.Properties["ProcessorState"] = processorState;
            Board.Properties["BusFrequency"] = 33.0;
            Board.Properties["ProcessorType"] = "PPC";
            Board.Properties["ProcessorFrequency"] = 400.0;
            Board.Properties["ProcessorTemperature"] = 45.5;
            Board.Properties["GlobalRAMSize"] = 32;
            Board.Properties["LocalRAMSize"] = 2;
            Board.Properties["SlaveProcessorState"] = ProcessorState.Running;
            Board.Properties["SerialNumber"] = 4711;
            Board.Properties["BoardVersion"] = "2.1";
            ClibAccessManagement driver = new ClibAccessManagement();
            driver.Register(Board);
            RegisterInfo = new DS1103RegisterInfo();
            ((IPmDS1103RegisterInfo)RegisterInfo).PortAddress = registeredPort;
            Platform = new DS1103Platform(RegisterInfo, "Board1");
            // Messages already exists here because property initializers run before the
            // constructor body.
            Created = Platform.Create(new PlatformFeatureManager(new MessageWrapper(Messages), driver), null);
            Platform.Connect();
        }

        public DS1103Board Board { get; private set; }
        public DS1103RegisterInfo RegisterInfo { get; private set; }
        public DS1103Platform Platform { get; private set; }
        public bool Created { get; private set; }
        public MessageLog Messages { get; } = new MessageLog();

        public IPmDS1103Platform Facade
        {
            // Each read casts the platform's AutomationObject; whether it is one instance depends
            // on the platform, which the facade test checks.
            get { return (IPmDS1103Platform)Platform.AutomationObject; }
        }

        public static string NewApplicationFile()
        {
            // A new temporary directory per call keeps each test's file separate, and the name
            // demo.ppc is what the tests expect as the application name.
            string path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "demo.ppc");
            File.WriteAllText(path, "application");
            return path;
        }
    }

    /// <summary>
    /// The messages written, and the thread of the last one.
    /// </summary>
    internal sealed class MessageLog : StringWriter
    {
        public Thread LastThread { get; private set; }

        public override void WriteLine(string value)
        {
            // Only WriteLine(string) is overridden, so output written through other overloads does
            // not update LastThread.
            LastThread = Thread.CurrentThread;
            base.WriteLine(value);
        }
    }
}
