/*
 * Runs against the configured database to check counter-based references, a module with no
 * counter, and connection tests with a right and a wrong password.
 */
using System;
using Caps.SubmitAPlan;
using Xunit;

public class DatabaseTests
{
	public DatabaseTests()
	{
		TestHelpers.Configure();
	}

	[Fact]
	public void GivesReferencesFromTheCounterInTurn()
	{
		string first = CounterManager.GetNewSubmitAPlanReference();
		string second = CounterManager.GetNewSubmitAPlanReference();
		Assert.Matches(@"^BC/" + DateTime.Now.ToString("yy") + @"/\d{5}$", first);
		// Substring(6) skips the "BC/yy/" prefix, so BC/yy/00041 gives 41. The second reference
		// must be one more than the first and equal the value now stored in the counter.
		int number = int.Parse(second.Substring(6));
		Assert.Equal(int.Parse(first.Substring(6)) + 1, number);
		Assert.Equal(number, Convert.ToInt32(TestHelpers.Scalar("SELECT CNTRVAL FROM CNTR WHERE CNTRNAME='BCSAP'")));
	}

	[Fact]
	public void RefusesAModuleWithNoCounter()
	{
		Assert.Throws<UniSapDataBaseException>(() => ReferenceValueGenerator.getCounterNameForModuleAndCaseType("BC", "NONE"));
	}

	[Fact]
	public void TestsAConnectionWithTheGivenPassword()
	{
		Assert.True(DBConnectionManager.TestDatabaseConnection(DBConnectionManager.BuildConnectionString("UNISAP", "unisap", "unisap")));
		Assert.False(DBConnectionManager.TestDatabaseConnection(DBConnectionManager.BuildConnectionString("UNISAP", "unisap", "wrong")));
		// GetLastConnectionError keeps the driver's message from the failed attempt.
		Assert.Contains("password authentication failed", DBConnectionManager.GetLastConnectionError());
	}
}
