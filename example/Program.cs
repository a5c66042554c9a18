// Starts the game: builds the scene (or Movie2's with "movie2") and reads commands from stdin,
// one a line, until the input ends or the game quits.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0 && args[0] == "movie2") Scene.BuildMovie2();
        else Scene.Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Host.Run(line, Console.Out)) break;
        }
    }
}
