/*
 * Reads every constant of CommandType by reflection and checks that each one's Description starts
 * with "control." and that no two constants share a string.
 */
using System.ComponentModel;
using System.Linq;
using Xunit;

public class CommandTypeTests
{
    [Fact]
    public void EachCommandSendsItsOwnControlString()
    {
        var strings = typeof(CommandType).GetFields().Where(f => f.IsLiteral)
            .Select(f => ((DescriptionAttribute)f.GetCustomAttributes(typeof(DescriptionAttribute), false).Single()).Description)
            .ToList();
        Assert.All(strings, s => Assert.StartsWith("control.", s));
        Assert.Equal(strings.Count, strings.Distinct().Count());
    }
}
