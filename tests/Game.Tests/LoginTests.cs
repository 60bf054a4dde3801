using Xunit;

public class LoginTests
{
    [Fact]
    public void GuestLoginReachesTheDashboard()
    {
        Host.Start();
        Host.LoginAsGuest();
        Assert.Equal("Dashboard", Host.Scene);
    }
}
