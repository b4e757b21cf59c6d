// The start of the app on the Android stand-in: reads commands on stdin and prints the screen after each.
using System;
using System.Linq;

namespace Launcher
{
    static class Program
    {
        static int Main()
        {
            Console.OutputEncoding = new System.Text.UTF8Encoding(false);
            Console.InputEncoding = new System.Text.UTF8Encoding(false);
            AppDriver.Start();
            Console.Write(AppDriver.Screen());
            string line;
            int handedOut = 0;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                int space = line.IndexOf(' ');
                string command = space < 0 ? line : line.Substring(0, space), argument = space < 0 ? "" : line.Substring(space + 1);
                bool done = true;
                switch (command)
                {
                    case "quit": return 0;
                    case "tap": done = AppDriver.Tap(argument); break;
                    case "type": done = AppDriver.Type(argument); break;
                    case "drag": done = AppDriver.Drag(argument); break;
                    case "back": AppDriver.Back(); break;
                    case "screen": AppDriver.Idle(); break;
                    case "locate": done = AppDriver.Locate(argument); break;
                    case "network": Android.App.ActivityHost.Offline = argument == "off"; break;
                    case "lowmemory": Android.App.ActivityHost.Post(() => ((Android.App.Application)Android.App.Application.Context).OnLowMemory()); AppDriver.Idle(); break;
                    case "": continue;
                    default: Console.WriteLine("? commands: tap TEXT, type TEXT, drag [TEXT] FROM% TO%, locate LAT LON, back, screen, network on|off, lowmemory, quit"); continue;
                }
                if (!done) Console.WriteLine("(nothing shows \"" + argument + "\")");
                Console.Write(AppDriver.Screen());
                lock (Android.App.ActivityHost.OutsideIntents)
                    for (; handedOut < Android.App.ActivityHost.OutsideIntents.Count; handedOut++)
                    {
                        var intent = Android.App.ActivityHost.OutsideIntents[handedOut];
                        Console.WriteLine("-> system: " + intent.Action + " " + intent.Data + " " + intent.Component?.Type?.Name
                            + string.Concat((intent.Extras?.KeySet() ?? new string[0]).Select(k => " " + k + "=" + (intent.Extras.GetString(k) ?? string.Join(",", intent.Extras.GetStringArray(k) ?? new string[0])))).Replace("\n", "\\n"));
                    }
            }
            return 0;
        }
    }
}
