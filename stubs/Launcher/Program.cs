// The start of the app on the Android stand-in: reads commands on stdin and prints the screen after each.
using System;

namespace Launcher
{
    static class Program
    {
        static int Main()
        {
            Console.OutputEncoding = new System.Text.UTF8Encoding(false);
            AppDriver.Start();
            Console.Write(AppDriver.Screen());
            string line;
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
                    case "back": AppDriver.Back(); break;
                    case "screen": AppDriver.Idle(); break;
                    case "": continue;
                    default: Console.WriteLine("? commands: tap TEXT, type TEXT, back, screen, quit"); continue;
                }
                if (!done) Console.WriteLine("(nothing shows \"" + argument + "\")");
                Console.Write(AppDriver.Screen());
            }
            return 0;
        }
    }
}
