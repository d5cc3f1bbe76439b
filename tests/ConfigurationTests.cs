/*
 * Writes the settings that TestHelpers.Configure sets, overwrites all six static fields, then
 * reads them back to show that ReadConfig restores each one from what WriteConfig stored.
 */
using Caps.SubmitAPlan;
using Xunit;

public class ConfigurationTests
{
	[Fact]
	public void ReadsBackTheSixSettingsThatItWrote()
	{
		TestHelpers.Configure();
		ConfigurationRegistry.WriteConfig();
		// The chained assignments set every field to "changed", so any field ReadConfig fails to
		// restore breaks the joined comparison.
		ConfigurationRegistry.dbServiceName = ConfigurationRegistry.dbUsername = ConfigurationRegistry.dbPassword = "changed";
		ConfigurationRegistry.smtpServer = ConfigurationRegistry.notifyEmailAddresses = ConfigurationRegistry.administratorEmailAddress = "changed";
		ConfigurationRegistry.ReadConfig();
		Assert.Equal("UNISAP|unisap|unisap|127.0.0.1|planning@localhost|unisap@localhost", string.Join("|", ConfigurationRegistry.dbServiceName, ConfigurationRegistry.dbUsername,
			ConfigurationRegistry.dbPassword, ConfigurationRegistry.smtpServer, ConfigurationRegistry.notifyEmailAddresses, ConfigurationRegistry.administratorEmailAddress));
	}
}
