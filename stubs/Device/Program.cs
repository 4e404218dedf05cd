// The stand-in device's start program (the host's part): starts the app's launcher activity, prints
// the screen, then runs the commands read from standard input, one a line, printing the screen after
// each, until quit or the end of the input.
using System;
using System.IO;

var appDir = AppContext.BaseDirectory;
var deviceDir = Path.Combine(Directory.GetCurrentDirectory(), ".run", "device");
var wipe = false;
for (var i = 0; i < args.Length; i++)
{
    switch (args[i])
    {
        case "--app" when i + 1 < args.Length: appDir = args[++i]; break;
        case "--device" when i + 1 < args.Length: deviceDir = args[++i]; break;
        case "--wipe": wipe = true; break;
        default:
            Console.Error.WriteLine("usage: Device [--app DIR] [--device DIR] [--wipe]");
            Console.Error.WriteLine("commands: tap ID[#N] | type ID TEXT | search ID | back | network off|on | wait [SECONDS] | quit");
            return 2;
    }
}

var device = new StandIn.Device(appDir, deviceDir);
if (wipe) device.WipeAppData();
device.Start();
Console.Write(device.Screen());
string line;
while ((line = Console.ReadLine()) != null)
{
    line = line.Trim();
    if (line.Length == 0 || line.StartsWith("#")) continue;
    Console.WriteLine();
    Console.WriteLine("> " + line);
    Console.Write(device.Run(line));
    if (line == "quit") break;
}
return 0;
