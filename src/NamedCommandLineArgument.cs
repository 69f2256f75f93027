/*
 * Wraps a property marked with NamedCommandLineArgumentAttribute as a command line argument. The
 * constructor reads the argument name and default value from that attribute, and the description
 * from an optional DescriptionAttribute. It passes these three, with the property type, to the
 * base class. A value later stored in Value is written to the property of a target object by
 * ApplyValue.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Ookii.CommandLine
{
    public sealed class NamedCommandLineArgument : CommandLineArgument
    {
        private PropertyInfo _property;

        /// <summary>
        /// Base-call arguments are evaluated left to right, so GetArgumentName rejects a null
        /// property before GetDefaultValue reads it. A property without the attribute throws
        /// ArgumentException.
        /// </summary>
        internal NamedCommandLineArgument(PropertyInfo property)
            : base(GetArgumentName(property), property.PropertyType, GetDescription(property), GetDefaultValue(property))
        {
            _property = property;
        }

        public string PropertyName
        {
            get { return _property.Name; }
        }

        internal object Value { get; set; }

        internal void ApplyValue(object target)
        {
            if( target == null )
            {
                throw new ArgumentNullException("target");
            }

            // A null Value is skipped, so the target property keeps whatever it already holds.
            if( Value != null )
            {
                _property.SetValue(target, Value, null);
            }
        }

        private static string GetArgumentName(PropertyInfo property)
        {
            if( property == null )
            {
                throw new ArgumentNullException("property");
            }

            return GetNamedCommandLineArgumentAttribute(property).ArgumentName;
        }

        private static string GetDescription(PropertyInfo property)
        {
            if( property == null )
            {
                throw new ArgumentNullException("property");
            }

            DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(property, typeof(DescriptionAttribute));
            // A missing description concatenates as an empty string, leaving only the
            // PossibleValues text.
            return (description == null ? null : description.Description) + PossibleValues(property.PropertyType);
        }

        private static object GetDefaultValue(PropertyInfo property)
        {
            return GetNamedCommandLineArgumentAttribute(property).DefaultValue;
        }

        private static NamedCommandLineArgumentAttribute GetNamedCommandLineArgumentAttribute(PropertyInfo property)
        {
            NamedCommandLineArgumentAttribute argument = (NamedCommandLineArgumentAttribute)Attribute.GetCustomAttribute(property, typeof(NamedCommandLineArgumentAttribute));
            if( argument == null )
            {
                throw new ArgumentException("Specified property is not a named argument.", "property");
            }

            return argument;
        }
    }
}
