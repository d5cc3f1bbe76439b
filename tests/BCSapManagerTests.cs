/*
 * Checks how submissions of each document type are stored as BCSBPLAN rows. TestHelpers processes
 * a generated submission under a given SUBID and reads single values back. The tests cover the
 * application type and use for each document type, how names, addresses and cost are stored, the
 * defaults for left-out elements, and that a display request saves nothing.
 */
using System;
using Caps.SubmitAPlan;
using DataGate;
using Xunit;

public class BCSapManagerTests
{
	public BCSapManagerTests()
	{
		TestHelpers.Configure();
	}

	/// <summary>
	/// Each case uses its own SUBID, built from the expected application type, so rows from
	/// different cases do not collide.
	/// </summary>
	[Theory]
	[InlineData("DGSAPApplication1_0", "FP", "Dwelling")]
	[InlineData("DGSAPBuildingNotice1_0", "BN", "Dwelling")]
	[InlineData("DGSAPRegularisationCertificate1_0", "RC", "Habitable room")]
	[InlineData("DGSAPReplacementDoorsAndWindows1_0", "RWD", "Dwelling")]
	public void RecordsTheApplicationTypeAndUseOfEachDocumentType(string documentType, string applicationType, string use)
	{
		Assert.Equal(DGateResult.DG_RESULT_SUCCESFUL, TestHelpers.Process(documentType, "SAP-RULE-" + applicationType));
		Assert.Equal(applicationType, TestHelpers.Scalar("SELECT APPLICATION_TYPE FROM BCSBPLAN WHERE SUBID=?", "SAP-RULE-" + applicationType));
		Assert.Equal(use, TestHelpers.Scalar("SELECT USE FROM BCSBPLAN WHERE SUBID=?", "SAP-RULE-" + applicationType));
	}

	[Fact]
	public void JoinsNamesPacksAddressesAndStripsThePoundSign()
	{
		Assert.Equal(DGateResult.DG_RESULT_SUCCESFUL, TestHelpers.Process("DGSAPApplication1_0", "SAP-RULE-JOIN", "APP_TITLE="));
		// Columns are joined with '|' in SQL so one scalar holds them all. Addresses are expected
		// with CRLF between lines, and the cost with two decimals and no currency sign. The
		// applicant name starts with a space because APP_TITLE is given empty.
		Assert.Equal(" John Smith|Ms Jane Jones|1 High Street\r\nHightown\r\nHampshire\r\nHT1 2AB|2 Mill Lane\r\nLowtown\r\nLT3 4CD|25000.00",
			TestHelpers.Scalar("SELECT APP_NAME || '|' || AGE_NAME || '|' || APP_ADDRESS || '|' || AGE_ADDRESS || '|' || EST_COST FROM BCSBPLAN WHERE SUBID='SAP-RULE-JOIN'"));
	}

	[Fact]
	public void GivesDefaultsForAbsentElements()
	{
		// Each bare element name is one the submission leaves out, and ADD_INFO is given empty;
		// the expected text below lists the values then stored.
		Assert.Equal(DGateResult.DG_RESULT_SUCCESFUL, TestHelpers.Process("DGSAPApplication1_0", "SAP-RULE-DEFAULT", "USE", "LANTAC", "NUMBER_STOREYS", "COMMENCEMENT_DATE", "GLAZING_TYPE", "GLAZING_GAP", "GLAZING_GAP_GAS", "ADD_INFO="));
		// USE is expected as a single space and ADD_INFO as empty, so the joined text ends with a
		// bare separator.
		Assert.Equal(" |F|0|2003-07-01 00:00:00|Single|None|Air|",
			TestHelpers.Scalar("SELECT USE || '|' || LANTAC || '|' || NUMBER_STOREYS || '|' || COMMENCEMENT_DATE || '|' || GLAZING_TYPE || '|' || GLAZING_GAP || '|' || GLAZING_GAP_GAS || '|' || ADD_INFO FROM BCSBPLAN WHERE SUBID='SAP-RULE-DEFAULT'"));
	}

	[Fact]
	public void LeavesOtherRequestsAsTheGatewayPassedThem()
	{
		DGXML document = new DGXMLDocument(TestHelpers.Submission(System.IO.Path.GetTempPath(), "DGSAPApplication1_0", "SAP-RULE-DISPLAY"));
		// Starting from CANCEL lets the assertion show that the handler left the result unchanged
		// for a display request.
		DGateResult result = DGateResult.DG_RESULT_CANCEL;
		new DataGateListener().HandleReadEvent(ref document, DGateRequest.DG_REQUEST_DISPLAY_ALL, ref result);
		Assert.Equal(DGateResult.DG_RESULT_CANCEL, result);
		// No row for this SUBID means the display request saved nothing.
		Assert.Null(TestHelpers.Scalar("SELECT APPNO FROM BCSBPLAN WHERE SUBID='SAP-RULE-DISPLAY'"));
	}
}
