/*
 * Runs the listener end to end on an inbox folder. A new submission is filed, its file removed,
 * and one audit row and one notification mail produced. A repeated SUBID or a non-numeric cost is
 * logged and leaves the file in place. Finally, the listener is stopped and started again.
 */
using System;
using System.IO;
using Caps.SubmitAPlan;
using DataGate;
using Xunit;

public class ListenerTests
{
	/// <summary>
	/// A missing log counts as length 0, so any later length above the saved one shows that
	/// something was logged.
	/// </summary>
	private static long LogLength()
	{
		return File.Exists("UniSap.log") ? new FileInfo("UniSap.log").Length : 0;
	}

	[Fact]
	public void FilesEachNewSubmissionFromTheInbox()
	{
		TestHelpers.Configure();
		// Clears rows left by earlier runs, so SAP-LISTEN-1 is new and not treated as a duplicate.
		TestHelpers.Scalar("DELETE FROM BCSBPLAN WHERE SUBID LIKE 'SAP-LISTEN-%'");
		DataGateListener listener = new DataGateListener();
		Assert.True(DBConnectionManager.TestDatabaseConnection());
		listener.StartListener();
		try
		{
			string file = TestHelpers.Submission("inbox", "DGSAPBuildingNotice1_0", "SAP-LISTEN-1");
			// The file disappearing from the inbox is the sign that the listener took it.
			Assert.True(TestHelpers.WaitFor(() => !File.Exists(file)));
			string appNo = (string)TestHelpers.Scalar("SELECT APPNO FROM BCSBPLAN WHERE SUBID='SAP-LISTEN-1' AND BCSPSTAT='NEW' AND APPLICATION_TYPE='BN' AND WORK_DESC='Loft conversion'");
			Assert.Matches(@"^BC/\d\d/\d{5}$", appNo);
			Assert.Equal(1, Convert.ToInt32(TestHelpers.Scalar("SELECT COUNT(*) FROM AUDITTRAIL WHERE REFERENCEVALUE=? AND ENTITYNAME='BCSBPLAN'", appNo)));
			string mail = Assert.Single(TestHelpers.Mails("Uniform reference: " + appNo));
			Assert.Contains("Submit a plan reference: SAP-LISTEN-1", mail);
			Assert.Contains("To: <planning@localhost>", mail);

			// The same SUBID again: published, and left in the inbox for the next look.
			long logLength = LogLength();
			// Mails are counted before resubmitting, so only a new mail ends the wait below.
			int mails = TestHelpers.Mails("There already exists a record with this subId: SAP-LISTEN-1").Length;
			file = TestHelpers.Submission("inbox", "DGSAPBuildingNotice1_0", "SAP-LISTEN-1");
			Assert.True(TestHelpers.WaitFor(() => TestHelpers.Mails("There already exists a record with this subId: SAP-LISTEN-1").Length > mails));
			Assert.True(LogLength() > logLength);
			Assert.True(File.Exists(file));
			Assert.Equal(1, Convert.ToInt32(TestHelpers.Scalar("SELECT COUNT(*) FROM BCSBPLAN WHERE SUBID='SAP-LISTEN-1'")));
			File.Delete(file);

			// A cost that is not a number: nothing saved.
			logLength = LogLength();
			file = TestHelpers.Submission("inbox", "DGSAPApplication1_0", "SAP-LISTEN-2", "EST_COST=about a thousand");
			// Only the log text after the saved length is searched, so an older matching entry
			// cannot end the wait.
			Assert.True(TestHelpers.WaitFor(() => File.ReadAllText("UniSap.log").Substring((int)logLength).Contains("There was an error processing the SAP Application")));
			Assert.True(File.Exists(file));
			Assert.Null(TestHelpers.Scalar("SELECT APPNO FROM BCSBPLAN WHERE SUBID='SAP-LISTEN-2'"));
			File.Delete(file);

			listener.StopListener();
			Assert.Equal(DataGateListener.ListenerStatusCode.LISTENER_STOPPED, listener.ListenerStatus);
			listener.StartListener();
			file = TestHelpers.Submission("inbox", "DGSAPApplication1_0", "SAP-LISTEN-3");
			Assert.True(TestHelpers.WaitFor(() => !File.Exists(file)));
			Assert.NotNull(TestHelpers.Scalar("SELECT APPNO FROM BCSBPLAN WHERE SUBID='SAP-LISTEN-3'"));
		}
		finally
		{
			// Stops the listener even when an assertion fails, so it does not keep watching the
			// inbox.
			listener.StopListener();
		}
	}
}
