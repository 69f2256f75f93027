/*
 * Builds a positional argument from a reflected parameter. It takes the name and type from the
 * parameter, and builds the description the same way named arguments do.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace Ookii.CommandLine
{
    public sealed class PositionalCommandLineArgument : CommandLineArgument
    {
        /// <summary>
        /// The parameter's DefaultValue is passed on only when the HasDefault flag is set;
        /// otherwise the default is null. IsOptional is copied from the parameter separately.
        /// </summary>
        internal PositionalCommandLineArgument(ParameterInfo parameter)
            : base(parameter.Name, parameter.ParameterType, GetDescription(parameter), (parameter.Attributes & ParameterAttributes.HasDefault) == ParameterAttributes.HasDefault ? parameter.DefaultValue : null)
        {
            IsOptional = parameter.IsOptional;
        }

        public bool IsOptional { get; private set; }

        private static string GetDescription(ParameterInfo parameter)
        {
            DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(parameter, typeof(DescriptionAttribute));
            return (description == null ? null : description.Description) + PossibleValues(parameter.ParameterType);
        }
    }
}
