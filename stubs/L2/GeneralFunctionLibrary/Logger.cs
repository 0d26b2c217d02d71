// Stand-in for the L2 front end's logger (L2.GeneralFunctionLibrary): writes to standard error.
using System;

namespace L2.GeneralFunctionLibrary.Logger
{
    public static class Logger
    {
        public static void LogError(string message)
        {
            Console.Error.WriteLine("ERROR " + message);
        }

        public static void LogError(string message, Exception exception)
        {
            Console.Error.WriteLine("ERROR " + message + ": " + exception);
        }
    }
}
