/*
 * Serves on the port in args[0], else 5080, until the process is killed.
 */
using System;
using System.Threading;

public static class Program
{
    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 5080;
        StandInServer.Start(port, null, args.Length > 1 ? args[1] : null);
        Console.WriteLine("listening on http://127.0.0.1:" + port);
        Thread.Sleep(Timeout.Infinite);
    }
}
