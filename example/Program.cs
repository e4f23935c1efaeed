/*
 * Starts the host on the scene and seed from the command line, then runs each console line through
 * Host.Run until input ends or a line is quit; an unknown command or an unparsable number or key
 * reprints the command list.
 */
using System;
using UnityEngine;

/// <summary>
/// Starts the game: dotnet run --project example [-- SCENE [SEED]], then one command a line.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        int scene = args.Length > 0 ? int.Parse(args[0]) : 0;
        // With no seed argument the tick count seeds the random generator, so two runs need not
        // play alike.
        int seed = args.Length > 1 ? int.Parse(args[1]) : Environment.TickCount;
        Console.WriteLine("Commands: " + Host.Commands);
        Host.Start(scene, seed);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                if (!Host.Run(line)) Console.WriteLine("Commands: " + Host.Commands);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException)
            {
                Console.WriteLine("Commands: " + Host.Commands);
            }
        }
    }
}
