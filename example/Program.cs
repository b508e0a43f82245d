/*
 * Drives a DS1103 platform from start to finish against a simulated board and writes every result
 * to the console. Main first fills the board's property dictionary and registers the board with a
 * ClibAccessManagement. The PlatformFeatureManager then carries that driver into the platform at
 * Create, and Register, Create and Connect run in that order. After connecting, Main prints nodes
 * and platform information, loads the application file through the
 * IRTApplicationSupportingPlatform view, reads the automation facade, invokes the Disconnect menu
 * command and stops the application. Exit code 0 means every step ran; 1 means the load gave null
 * or the file was not found.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using torneTec.Common.MessageHandler.MessageWrapper;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformManagement.PlatformObjects;
using torneTec.PlatformManagement.Platforms;
using torneTec.PlatformManagement.Platforms.Automation;
using torneTec.Simulation;

namespace Example
{
    /// <summary>
    /// Does the host's part: registers a simulated DS1103 board at port 0x300, creates the
    /// platform for the registered port address, loads and stops an application and reads the
    /// platform through its automation facade.
    /// Usage: Example platformName applicationFile [portAddress, default 0x300]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Both arguments are required; with fewer than two, indexing throws
            // IndexOutOfRangeException before anything is set up.
            string name = args[0];
            string applicationFile = args[1];
            // Convert.ToInt32 with base 16 accepts an optional 0x prefix, so "300" and "0x300"
            // both give 768; text that is not hexadecimal throws FormatException. Any other value
            // names an address at which no board is registered below.
            int portAddress = Convert.ToInt32(args.Length > 2 ? args[2] : "0x300", 16);

            // 1. The simulated board and the host's feature manager.
            DS1103Board board = new DS1103Board(0x300, int.Parse(torneTec.PlatformManagement.Platforms.Properties.Resources.DS_SUBMODUL));
            // Dictionary is a reference type, so entries written through values land in the
            // dictionary that board.Properties returned. The literals fix the boxed types: 33.0 is
            // a double, 32 an int and "1.2" a string.
            Dictionary<string, object> values = board.Properties;
            values["BusFrequency"] = 33.0;
            values["ProcessorType"] = "PPC 604e";
            values["ProcessorFrequency"] = 400.0;
            values["ProcessorTemperature"] = 41.5;
            values["GlobalRAMSize"] = 32;
            values["LocalRAMSize"] = 2;
            values["VcmModuleVersion"] = "1.2";
            values["ProcessorName"] = "Master PPC";
            values["SlaveProcessorState"] = ProcessorState.Running;
            values["SerialNumber"] = 4711;
            values["BoardVersion"] = "2.1";
            ClibAccessManagement driver = new ClibAccessManagement();
            // The board is registered before the feature manager and the platform exist, so it is
            // already in the driver when the platform connects.
            driver.Register(board);
            // Wrapping Console.Out makes the platform's messages appear in line with this
            // program's own output.
            PlatformFeatureManager featureManager = new PlatformFeatureManager(new MessageWrapper(Console.Out), driver);

            // 2. Registration, creation and connection.
            IPmDS1103RegisterInfo registerInfo = new DS1103RegisterInfo();
            registerInfo.PortAddress = portAddress;
            registerInfo.ConnectionType = InterfaceConnectionType.Local;
            registerInfo.NetClient = Environment.MachineName;
            // The constructor takes the concrete DS1103RegisterInfo; the cast succeeds because
            // registerInfo was created as one.
            DS1103Platform platform = new DS1103Platform((DS1103RegisterInfo)registerInfo, name);
            // Null is passed as the configuration. Create runs before Connect so that the platform
            // holds the feature manager, and the driver in it, when it connects.
            platform.Create(featureManager, null);
            platform.Connect();

            // 3. Display name, nodes and platform information.
            Console.WriteLine("Display name: " + platform.DisplayName);
            foreach (IHardwareNode node in platform.Nodes)
            {
                Console.WriteLine("Node: " + node.Name);
            }
            // GetPlatformInformation returns object; a null result makes the concatenation print
            // nothing after the colon rather than throw.
            foreach (PlatformInformation item in new[] { PlatformInformation.BoardIndex, PlatformInformation.BoardStatus, PlatformInformation.PlatformType })
            {
                Console.WriteLine(item + ": " + platform.GetPlatformInformation(item));
            }

            // 4. Loading the application.
            IRTApplicationSupportingPlatform host = platform;
            try
            {
                // For a null result this method prints nothing and ends with exit code 1.
                if (host.LoadRTApplication(applicationFile, LoadOption.Default) == null)
                {
                    return 1;
                }
            }
            catch (FileNotFoundException ex)
            {
                // Only FileNotFoundException becomes exit code 1 here; any other exception from
                // the load propagates out of Main.
                Console.WriteLine(ex.Message);
                return 1;
            }
            PrintApplications(host);
            // BoardStatus is read again after the load so it can be compared with the value
            // printed in step 3.
            Console.WriteLine("BoardStatus: " + platform.GetPlatformInformation(PlatformInformation.BoardStatus));

            // 5. The automation facade, from this thread (not the STA thread).
            IPmDS1103Platform facade = (IPmDS1103Platform)platform.AutomationObject;
            // The cast throws InvalidCastException if AutomationObject is not an
            // IPmDS1103Platform.
            Console.WriteLine("Name: " + facade.Name + ", DisplayName: " + facade.DisplayName + ", ConnectionState: " + facade.ConnectionState + ", Type: " + facade.Type);
            IPmDS1103BoardDetails details = facade.BoardDetails;
            // InvariantCulture keeps the decimal point fixed, so 41.5 prints as 41.5 in any
            // locale. {2:X} writes the port in uppercase hexadecimal, so 768 prints as 300 after
            // the literal 0x.
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
                "Board details: ProcessorTemperature {0}, SlaveProcessorState {1}, PortAddress 0x{2:X}, ProcessorType {3}, ProcessorState {4}, ProcessorFrequency {5}, SerialNumber {6}, BoardVersion {7}, BusFrequency {8}",
                details.ProcessorTemperature, details.SlaveProcessorState, details.PortAddress, details.ProcessorType, details.ProcessorState, details.ProcessorFrequency, details.SerialNumber, details.BoardVersion, details.BusFrequency));
            Console.WriteLine("Memory: LocalRAMSize " + facade.MemoryInfo.LocalRAMSize + ", GlobalRAMSize " + facade.MemoryInfo.GlobalRAMSize);
            Console.WriteLine("Inventory: SerialNumber " + facade.InventoryInformation.SerialNumber + ", BoardVersion " + facade.InventoryInformation.BoardVersion);

            // 6. A menu command from a hardware node.
            IHardwareNode boardNode = platform.Nodes[0];
            // Nodes[0] needs at least one node to exist after Create. The menu item is queried
            // only after the command has run, so the next line shows the state the command left.
            Console.WriteLine("Disconnect from node " + boardNode.Name + ": " + platform.InvokeMenuCommand(boardNode, PhsBasePlatformNG.DisconnectCommand));
            Console.WriteLine("Disconnect enabled: " + platform.GetMenuItemEnabled(boardNode, PhsBasePlatformNG.DisconnectCommand));

            // 7. Stopping the application.
            Console.WriteLine("StopRTP: " + host.StopRTP());
            PrintApplications(host);
            return 0;
        }

        /// <summary>
        /// Prints the count and then one indented line per application; it is called after the load
        /// and again after the stop so the two lists can be compared.
        /// </summary>
        private static void PrintApplications(IRTApplicationSupportingPlatform host)
        {
            Console.WriteLine("RTApplications: " + host.RTApplications.Count);
            foreach (IRealTimeApplication application in host.RTApplications)
            {
                // The "s" format gives the sortable yyyy-MM-ddTHH:mm:ss pattern, which does not
                // depend on the culture.
                Console.WriteLine("  " + application.Name + " (" + application.FullPath + ", built " + application.BuildDate.ToString("s", CultureInfo.InvariantCulture) + ")");
            }
        }
    }
}
