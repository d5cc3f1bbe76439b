/*
 * Checks the exception publishers. Publishing through ExceptionManager reaches both the UniSap.log
 * file and a mail to the administrator. The log file publisher writes a header only when
 * additional info is given, and a fixed line for a null exception. The SMTP publisher sends
 * nothing without a server setting.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using Caps.SubmitAPlan;
using Caps.SubmitAPlan.ExceptionPublisher;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using Xunit;

public class PublisherTests
{
	[Fact]
	public void PublishesToTheLogFileAndByMail()
	{
		// A GUID makes the message unique, so matches in the log and mail come from this run.
		string message = "Publisher test " + Guid.NewGuid();
		ExceptionManager.Publish(new UniSapException(message));
		string log = File.ReadAllText("UniSap.log");
		Assert.Contains("Additional Info:" + Environment.NewLine + "MachineName: " + Environment.MachineName, log);
		Assert.Contains("Exception Information " + message, log);
		string mail = Assert.Single(TestHelpers.Mails(message));
		Assert.Contains("To: <administrator@localhost>", mail);
		Assert.Contains("Subject: The UNI-form Submit a plan interface has raised an error", mail);
	}

	[Fact]
	public void LogsNoHeaderWithoutAdditionalInfoAndSaysWhenThereIsNoException()
	{
		string fileName = Path.GetTempFileName();
		NameValueCollection settings = new NameValueCollection();
		settings["fileName"] = fileName;
		IExceptionPublisher publisher = new UniSAPLogfilePublisher();
		publisher.Publish(new UniSapException("first"), null, settings);
		// The expected text shows both calls writing to the one file, even though this call passes
		// no settings.
		publisher.Publish(null, null, null);
		Assert.Equal(Environment.NewLine + "Exception Information first" + Environment.NewLine + Environment.NewLine + "No Exception." + Environment.NewLine, File.ReadAllText(fileName));
	}

	[Fact]
	public void SendsNoMailWithoutAnSmtpServer()
	{
		string message = "No server " + Guid.NewGuid();
		NameValueCollection settings = new NameValueCollection();
		// Only the recipient is set; with no server setting, no mail should arrive.
		settings["to"] = "administrator@localhost";
		((IExceptionPublisher)new UniSAPSmtpPublisher()).Publish(new UniSapException(message), null, settings);
		Assert.Empty(TestHelpers.Mails(message));
	}
}
