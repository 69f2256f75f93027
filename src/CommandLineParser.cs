/*
 * Maps a string array onto an arguments type by reflection. The parameters of the first public
 * constructor are the positional arguments, in order, and public properties marked with
 * NamedCommandLineArgumentAttribute are the named arguments. Parse resets each named argument's
 * stored value, then reads args once: an item starting with "-" names a named argument and takes
 * the next item as its value, and any other item fills the next positional slot. Trailing optional
 * positionals take their defaults, the constructor is invoked, and then the named values are
 * applied to the new object. Every failure surfaces as ArgumentException.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace Ookii.CommandLine
{
    public class CommandLineParser
    {
        private ConstructorInfo _constructor;

        public CommandLineParser(Type argumentsType)
        {
            if( argumentsType == null )
            {
                throw new ArgumentNullException("argumentsType");
            }

            // A type with no public constructor makes this indexing throw.
            _constructor = argumentsType.GetConstructors()[0];
            PositionalArguments = Array.AsReadOnly(_constructor.GetParameters().Select(p => new PositionalCommandLineArgument(p)).ToArray());
            NamedArguments = Array.AsReadOnly(argumentsType.GetProperties().Where(p => Attribute.IsDefined(p, typeof(NamedCommandLineArgumentAttribute))).Select(p => new NamedCommandLineArgument(p)).ToArray());
        }

        public ReadOnlyCollection<PositionalCommandLineArgument> PositionalArguments { get; private set; }
        public ReadOnlyCollection<NamedCommandLineArgument> NamedArguments { get; private set; }

        public object Parse(string[] args)
        {
            if( args == null )
            {
                throw new ArgumentNullException("args");
            }

            // Named argument objects keep their Value between calls on the same parser, so without
            // this reset an earlier Parse's value would carry over.
            foreach( NamedCommandLineArgument argument in NamedArguments )
            {
                argument.Value = argument.DefaultValue;
            }

            object[] values = new object[PositionalArguments.Count];
            int position = 0;
            for( int x = 0; x < args.Length; ++x )
            {
                // Any item beginning with "-" is read as a name, so a positional value such as
                // "-5" would be looked up as a named argument.
                if( args[x].StartsWith("-") )
                {
                    string name = args[x].Substring(1);
                    // Matching is exact and case-sensitive; "-Nope" fails here with "Unknown
                    // argument Nope.".
                    NamedCommandLineArgument argument = NamedArguments.FirstOrDefault(a => a.Name == name);
                    if( argument == null )
                    {
                        throw new ArgumentException("Unknown argument " + name + ".");
                    }

                    // The increment consumes the value item. A trailing "-Mode" with nothing after
                    // it throws, and a name given twice keeps its last value.
                    if( ++x == args.Length )
                    {
                        throw new ArgumentException("No value for argument " + name + ".");
                    }

                    argument.Value = argument.ConvertValue(args[x]);
                }
                else
                {
                    // With two positionals, args {"a", "1", "b"} reach "b" at position 2, which
                    // equals the length, and fail with "Too many arguments at 'b'.".
                    if( position == values.Length )
                    {
                        throw new ArgumentException("Too many arguments at '" + args[x] + "'.");
                    }

                    values[position] = PositionalArguments[position].ConvertValue(args[x]);
                    ++position;
                }
            }

            // For args {"a"}, position stops at 1 and the optional count gets its default 1. Empty
            // args fail at once with "Missing argument source.".
            for( ; position < values.Length; ++position )
            {
                PositionalCommandLineArgument argument = PositionalArguments[position];
                if( !argument.IsOptional )
                {
                    throw new ArgumentException("Missing argument " + argument.Name + ".");
                }

                values[position] = argument.DefaultValue;
            }

            object result = _constructor.Invoke(values);
            // Named values are properties of the constructed object, so they can only be applied
            // after the constructor has run.
            foreach( NamedCommandLineArgument argument in NamedArguments )
            {
                argument.ApplyValue(result);
            }

            return result;
        }
    }
}
