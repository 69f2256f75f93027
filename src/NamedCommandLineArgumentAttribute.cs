/*
 * Marks a property as a named argument. The name is required and cannot be null, while
 * DefaultValue is optional and becomes the default in NamedCommandLineArgument.
 */
using System;

namespace Ookii.CommandLine
{
    [AttributeUsage(AttributeTargets.Property)]
    public class NamedCommandLineArgumentAttribute : Attribute
    {
        public NamedCommandLineArgumentAttribute(string argumentName)
        {
            if( argumentName == null )
            {
                throw new ArgumentNullException("argumentName");
            }

            ArgumentName = argumentName;
        }

        public string ArgumentName { get; private set; }
        public object DefaultValue { get; set; }
    }
}
