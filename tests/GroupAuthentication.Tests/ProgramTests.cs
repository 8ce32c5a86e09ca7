using GroupAuthentication;
using Xunit;

public class ProgramTests
{
    // root's primary group is root on every Linux machine; bits follow the order of the groups.
    [Fact]
    public void MainSetsOneBitPerGroupHoldingTheUser()
    {
        Assert.Equal(1, Program.Main(new[] { "root", "root", "nosuchgroup_xyz" }));
        Assert.Equal(2, Program.Main(new[] { "root", "nosuchgroup_xyz", "root" }));
        Assert.Equal(0, Program.Main(new[] { "nosuchuser_xyz", "root" }));
        Assert.Equal(0, Program.Main(new[] { "root" }));
    }
}
