using System;
using Xunit;
using Caps.SubmitAPlan;
using Xunit.Abstractions;

public class Probe
{
	ITestOutputHelper o;
	public Probe(ITestOutputHelper o) { this.o = o; }
	[Fact]
	public void Env()
	{
		o.WriteLine("cwd " + Environment.CurrentDirectory);
		o.WriteLine("cfg " + AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
		o.WriteLine("inbox " + System.Configuration.ConfigurationManager.AppSettings["dataGateInbox"]);
		object g = Microsoft.VisualBasic.Interaction.CreateObject("DataGate.DGate", "");
		o.WriteLine("obj " + g);
	}
	[Fact]
	public void Db()
	{
		ConfigurationRegistry.dbServiceName = "UNISAP";
		ConfigurationRegistry.dbUsername = "unisap";
		ConfigurationRegistry.dbPassword = "unisap";
		o.WriteLine(DBConnectionManager.TestDatabaseConnection().ToString() + DBConnectionManager.GetLastConnectionError());
		o.WriteLine(CounterManager.GetNewSubmitAPlanReference());
		o.WriteLine(CounterManager.GetNewSubmitAPlanReference());
	}
}
