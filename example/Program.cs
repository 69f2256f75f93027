/*
 * Parses the process's arguments into an Arguments object and prints its values, returning 0. If
 * parsing throws ArgumentException, it prints the message, then each positional and each named
 * argument's name and description, and returns 1. Constructor parameters become positional
 * arguments: source is required and count is optional with default 1. The Mode property is a named
 * argument that defaults to Copy.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Ookii.CommandLine;

public enum Mode
{
    Copy,
    Move
}

public class Arguments
{
    public Arguments([Description("The file to read.")] string source, [Description("How many times.")] int count = 1)
    {
        Source = source;
        Count = count;
    }

    public string Source { get; private set; }
    public int Count { get; private set; }

    [NamedCommandLineArgument("Mode", DefaultValue = Mode.Copy), Description("What to do with it.")]
    public Mode Mode { get; set; }
}

public static class Program
{
    public static int Main(string[] args)
    {
        CommandLineParser parser = new CommandLineParser(typeof(Arguments));
        try
        {
            Arguments arguments = (Arguments)parser.Parse(args);
            Console.WriteLine("Source: {0}, Count: {1}, Mode: {2}", arguments.Source, arguments.Count, arguments.Mode);
            return 0;
        }
        catch( ArgumentException ex )
        {
            Console.WriteLine(ex.Message);
            // Positional arguments are listed before named ones; the generic Concat treats both
            // collections as their shared base type.
            foreach( CommandLineArgument argument in parser.PositionalArguments.Concat<CommandLineArgument>(parser.NamedArguments) )
            {
                Console.WriteLine("  {0}: {1}", argument.Name, argument.Description);
            }

            return 1;
        }
    }
}
