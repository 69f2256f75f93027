/*
 * Runs xUnit tests against one parser built over a test Arguments type. In that type, source is
 * required, count is optional with default 1, Mode is named with default Move, and Label is named
 * with no default and an initializer of "none". The tests check positional conversion and
 * defaulting, setting and resetting named values, description text, and the messages of failing
 * command lines.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Ookii.CommandLine;
using Xunit;

public enum Mode
{
    Copy,
    Move
}

public class Arguments
{
    public Arguments([Description("Source file.")] string source, int count = 1)
    {
        Source = source;
        Count = count;
    }

    public string Source { get; private set; }
    public int Count { get; private set; }

    [NamedCommandLineArgument("Mode", DefaultValue = Mode.Move), Description("What to do.")]
    public Mode Mode { get; set; }

    [NamedCommandLineArgument("Label")]
    public string Label { get; set; } = "none";
}

public class CommandLineParserTests
{
    private CommandLineParser _parser = new CommandLineParser(typeof(Arguments));

    [Fact]
    public void PositionalValuesInOrderConvertedOrDefaulted()
    {
        Arguments arguments = (Arguments)_parser.Parse(new[] { "a", "3" });
        Assert.Equal("a", arguments.Source);
        Assert.Equal(3, arguments.Count);
        Assert.Equal(1, ((Arguments)_parser.Parse(new[] { "a" })).Count);
    }

    [Fact]
    public void NamedValuesSetThenDefaultedOrLeft()
    {
        Arguments arguments = (Arguments)_parser.Parse(new[] { "-Mode", "Copy", "a", "-Label", "x" });
        Assert.Equal(Mode.Copy, arguments.Mode);
        Assert.Equal("x", arguments.Label);
        // A second Parse on the same parser must bring Mode back to Move, so named values cannot
        // leak across calls.
        arguments = (Arguments)_parser.Parse(new[] { "a" });
        Assert.Equal(Mode.Move, arguments.Mode);
        Assert.Equal("none", arguments.Label);
    }

    [Fact]
    public void DescriptionsEndWithPossibleValues()
    {
        Assert.Equal("Source file.", _parser.PositionalArguments[0].Description);
        // The suffix matches the text PossibleValues builds for the Mode enum.
        Assert.Equal("What to do. Possible values: Copy, Move.", _parser.NamedArguments.Single(a => a.Name == "Mode").Description);
    }

    [Theory]
    [InlineData("Nope", "a", "-Nope", "x")]
    [InlineData("Mode", "a", "-Mode")]
    [InlineData("count", "a", "x")]
    [InlineData("'b'", "a", "1", "b")]
    [InlineData("source")]
    public void WrongCommandLinesThrow(string named, params string[] args)
    {
        Assert.Contains(named, Assert.Throws<ArgumentException>(() => _parser.Parse(args)).Message);
    }
}
