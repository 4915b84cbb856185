// The start: `dotnet run --project host -- [--data DIR] [--scene NAME]` reads commands on standard input.
using System;
using System.IO;

/// <summary>
/// Runs the host as a console loop: starts the chosen scene, then passes each line of standard
/// input to GameHost.Do and prints the screen it returns, until quit is set or input ends.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string data = Path.Combine(Environment.CurrentDirectory, "save");
        string scene = "Splash";
        // Options are read in pairs, so a last flag without a value is ignored, and an unknown
        // flag is skipped together with the word after it.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--data") data = args[i + 1];
            else if (args[i] == "--scene") scene = args[i + 1];
        }
        GameHost host = new GameHost(data);
        Console.Write(host.Start(scene));
        string line;
        while (!host.quit && (line = Console.ReadLine()) != null)
        {
            // Only an ArgumentException, such as Do throws for an unknown command, is printed, and
            // the loop carries on.
            try { Console.Write(host.Do(line)); }
            catch (ArgumentException e) { Console.WriteLine(e.Message); }
        }
        return 0;
    }
}
