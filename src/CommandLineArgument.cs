/*
 * Holds the name, type, description and default shared by positional and named command-line
 * arguments, and turns a raw string into a value of the argument's type. ConvertValue uses the
 * type's TypeDescriptor converter and wraps any failure in an ArgumentException naming the value
 * and the argument, which the parser passes on to its caller.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Ookii.CommandLine
{
    public abstract class CommandLineArgument
    {
        internal CommandLineArgument(string name, Type argumentType, string description, object defaultValue)
        {
            Name = name;
            ArgumentType = argumentType;
            Description = description;
            DefaultValue = defaultValue;
        }

        public string Name { get; private set; }
        public Type ArgumentType { get; private set; }
        public string Description { get; private set; }
        public object DefaultValue { get; private set; }

        internal object ConvertValue(string value)
        {
            try
            {
                // The invariant culture makes a number such as "3" convert the same way on every
                // machine locale.
                return TypeDescriptor.GetConverter(ArgumentType).ConvertFromString(null, CultureInfo.InvariantCulture, value);
            }
            catch( Exception ex )
            {
                throw new ArgumentException("The value '" + value + "' is not valid for argument " + Name + ".", ex);
            }
        }

        /// <summary>
        /// For an enum such as Mode this returns " Possible values: Copy, Move."; for any other
        /// type it returns an empty string.
        /// </summary>
        internal static string PossibleValues(Type type)
        {
            return type.IsEnum ? " Possible values: " + string.Join(", ", Enum.GetNames(type)) + "." : "";
        }
    }
}
