// The console host: starts the game at scene 0 (desktop, or touch with --touch) and runs the typed
// commands of standard input, one a line, until `quit` or the game quits.
using System;
using System.Linq;

public static class Program
{
    public static void Main(string[] args)
    {
        Host host = new Host(args.Contains("--touch"), Console.Out);
        Console.WriteLine("Salvation from dreams: scene 0. Type `help` for the commands.");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!host.Execute(line)) break;
        }
    }
}
