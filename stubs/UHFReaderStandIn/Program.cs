// Stand-in for the network UHF RFID reader: dotnet run --project stubs/UHFReaderStandIn -- PORT (0: any free port).
// Each line on standard input sets the EPCs now in the field (hex, space-separated; an empty line clears it).
using System;
using System.Threading;

namespace UHFReaderStandIn
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            StandInReader reader = new StandInReader(args.Length > 0 ? int.Parse(args[0]) : 0, Console.Out);
            Console.WriteLine("UHF reader stand-in listening on 127.0.0.1:" + reader.Port);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try
                {
                    reader.SetField(line);
                    Console.WriteLine("field: " + line);
                }
                catch (FormatException)
                {
                    Console.WriteLine("not hex EPCs: " + line);
                }
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
