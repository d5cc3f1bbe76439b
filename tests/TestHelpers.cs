using System;
using System.Data.Odbc;
using System.IO;
using System.Threading;
using System.Xml;
using Caps.SubmitAPlan;
using DataGate;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The database, sample submissions and mail that the tests share.
/// </summary>
public sealed class TestHelpers
{
	private TestHelpers()
	{
	}

	public static readonly string Maildir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../Caps.SubmitAPlan/bin/Debug/net48/Maildir/new");

	public static void Configure()
	{
		ConfigurationRegistry.dbServiceName = "UNISAP";
		ConfigurationRegistry.dbUsername = "unisap";
		ConfigurationRegistry.dbPassword = "unisap";
		ConfigurationRegistry.smtpServer = "127.0.0.1";
		ConfigurationRegistry.notifyEmailAddresses = "planning@localhost";
		ConfigurationRegistry.administratorEmailAddress = "unisap@localhost";
	}

	/// <summary>
	/// The first column of the first row, or null.
	/// </summary>
	public static object Scalar(string sql, params string[] values)
	{
		using (OdbcConnection connection = new OdbcConnection("DSN=UNISAP;UID=unisap;PWD=unisap"))
		{
			connection.Open();
			OdbcCommand command = new OdbcCommand(sql, connection);
			foreach (string value in values)
			{
				command.Parameters.Add(new OdbcParameter("", value));
			}
			return command.ExecuteScalar();
		}
	}

	/// <summary>
	/// A copy of the sample of that document type under a new SUBID, with the named elements
	/// removed or, given as NAME=value, set.
	/// </summary>
	public static string Submission(string folder, string documentType, string subId, params string[] changes)
	{
		XmlDocument document = new XmlDocument();
		document.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", documentType + ".xml"));
		document.DocumentElement["SUBID"].InnerText = subId;
		foreach (string change in changes)
		{
			string[] parts = change.Split('=');
			XmlElement element = document.DocumentElement[parts[0]];
			if (parts.Length == 1)
			{
				document.DocumentElement.RemoveChild(element);
			}
			else
			{
				element.InnerText = parts[1];
			}
		}
		Directory.CreateDirectory(folder);
		string path = Path.Combine(folder, subId + ".xml");
		document.Save(path);
		return path;
	}

	public static DGateResult Process(string documentType, string subId, params string[] changes)
	{
		Scalar("DELETE FROM BCSBPLAN WHERE SUBID=?", subId);
		DGXML document = new DGXMLDocument(Submission(Path.GetTempPath(), documentType, subId, changes));
		DGateResult result = DGateResult.DG_RESULT_FAILED;
		new DataGateListener().HandleReadEvent(ref document, DGateRequest.DG_REQUEST_DATA_UNIQUE_ID, ref result);
		return result;
	}

	private static readonly DateTime Started = System.Diagnostics.Process.GetCurrentProcess().StartTime;

	/// <summary>
	/// The mails delivered to the Maildir since the tests started that contain the text.
	/// </summary>
	public static string[] Mails(string text)
	{
		string[] files = Array.FindAll(Directory.GetFiles(Maildir), file => File.GetLastWriteTime(file) >= Started);
		return Array.FindAll(Array.ConvertAll(files, File.ReadAllText), mail => mail.Contains(text));
	}

	public static bool WaitFor(Func<bool> condition)
	{
		for (int i = 0; i < 150 && !condition(); i++)
		{
			Thread.Sleep(100);
		}
		return condition();
	}
}
