// A caller's part: dotnet run --project examples/UHFConnectorExample -- IP PORT SECONDS
// Connects a UHFConnector to the reader, prints its notifications for SECONDS, pulses the door and disconnects.
using System;
using System.Threading;

namespace UHFConnectorExample
{
    /// <summary>
    /// Runs one console session against a reader: it prints three event kinds, calls
    /// ConnectEthernet, waits, then prints the results of UnlockDoor and Disconnect, exiting 1 on a
    /// failed connection and 0 otherwise.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // args[0] goes in as the address and args[1] is parsed as an integer, so fewer than
            // two arguments or a non-numeric port throws before any connection attempt.
            UHFConnector.UHFConnector reader = new UHFConnector.UHFConnector("1", "Door reader", "Entrance", 0, args[0], int.Parse(args[1]), true, 1,
                false, true, false, false, false, false, 0, false, 0, 0, 0, false, false, 0, true);
            // Handlers are attached before connecting so no notification raised once connected
            // goes unprinted.
            reader.TagUHF += (sender, e) => Console.WriteLine("TagUHF: device " + e.IdDevice + " (" + e.Name + "), tag " + e.Tag);
            reader.UHFSchedule += (sender, e) => Console.WriteLine("UHFSchedule: device " + e.IdDevice + " (" + e.Name + ")");
            reader.ErrorConnectingDevice += (sender, e) => Console.WriteLine("ErrorConnectingDevice: device " + e.IdDevice + " (" + e.Name + ") at " + e.Ip + ", " + e.Date + ": " + e.Error);

            bool connected = reader.ConnectEthernet();
            Console.WriteLine("ConnectEthernet: " + connected);
            if (!connected)
            {
                // Disconnect is not called on this path.
                return 1;
            }
            // args[2] is read only here, so a missing third argument throws after connecting; for
            // example 5 sleeps 5000 ms.
            Thread.Sleep(int.Parse(args[2]) * 1000);
            Console.WriteLine("UnlockDoor: " + reader.UnlockDoor(3, 1));
            Console.WriteLine("Disconnect: " + reader.Disconnect());
            return 0;
        }
    }
}
