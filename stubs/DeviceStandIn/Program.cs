// Stand-in for a networked 1W340 temperature/humidity box (TCP port 5200): starts the boxes named on the command line and logs every command.
using System;
using System.Collections.Generic;
using System.Threading;

namespace DeviceStandIn
{
    public class Program
    {
        public static int Main(string[] args)
        {
            List<Box> boxes = new List<Box>();
            bool drift = true;
            foreach (string arg in args)
            {
                if (arg == "--no-drift")
                    drift = false;
                else
                    boxes.Add(Box.Parse(arg));
            }
            if (boxes.Count == 0)
            {
                Console.WriteLine("usage: mono DeviceStandIn.exe [--no-drift] IP,TYPE,MAC[,PROBE=VALUE...] ...");
                Console.WriteLine("  IP in 127.0.0.0/8, TYPE A..E, MAC like 00-1E-C0-00-00-01,");
                Console.WriteLine("  PROBE DS18B20=t, FM75=t, SH10=t/humidity, Max6675=t (type E)");
                Console.WriteLine("  e.g. 127.0.0.2,D,00-1E-C0-00-00-01,DS18B20=23.5,DS18B20=-5.25,SH10=24.3/45 127.0.0.3,B,00-1E-C0-00-00-02,DS18B20=21");
                return 1;
            }
            foreach (Box box in boxes)
            {
                box.Drift = drift;
                box.Start();
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
