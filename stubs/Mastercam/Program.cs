// Stand-in for the CAM host program: loads the add-in assembly named on the command line,
// creates its NetHook3App subclass, calls Run(0) and prints the value returned.
using System;
using System.Linq;
using System.Reflection;
using Mastercam.App;

namespace Mastercam
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono Mastercam.exe ADDIN.dll");
                return 2;
            }
            Assembly addIn = Assembly.LoadFrom(args[0]);
            Type hookType = addIn.GetTypes().First(t => t.IsSubclassOf(typeof(NetHook3App)) && !t.IsAbstract);
            NetHook3App hook = (NetHook3App)Activator.CreateInstance(hookType);
            Console.WriteLine(hook.Run(0));
            return 0;
        }
    }
}
