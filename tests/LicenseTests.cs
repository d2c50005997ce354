/*
 * Checks that the license service refuses both a board key and an activation, and that its message
 * names the key and the refusal.
 */
using Xunit;

public class LicenseTests
{
    [Fact]
    public void TheServiceRefusesThisComputerAndEveryKey()
    {
        LicenseManager licenseManager = new LicenseManager();
        // Starting with true and an empty string shows that the call itself clears the flag and
        // fills in the message.
        bool isValid = true;
        string message = string.Empty;

        Assert.False(licenseManager.ct("BOARD-1234", ref isValid, ref message));
        Assert.False(isValid);
        Assert.Contains("BOARD-1234", message);
        Assert.Contains("refuses", message);
        Assert.False(licenseManager.ct((int)licenseManager.cq.GetStatus(), 4));
        Assert.Equal(0, licenseManager.xr().Features);

        Assert.False(licenseManager.Activate("BOARD-1234", "AAAA-BBBB-CCCC", ref message));
        Assert.Contains("refuses", message);
    }
}
