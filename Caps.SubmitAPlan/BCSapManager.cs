/*
 * Writes a submission held in a DGXML document into the BCSBPLAN table, and checks whether a
 * submission ID or application number is already stored there. InsertNewSapRecord gets its
 * parameters from BuildParameterObjects. That method reads each element from the document, fills
 * absent ones through SetWithDefault, and builds the combined address columns through
 * buildFormattedAddress and packStrings. The insert runs on the transaction and transactional
 * connection held by DBConnectionManager, while the two uniqueness checks use its DBConnection.
 * The document's root element name picks the APPLICATION_TYPE code and the element that feeds the
 * USE column.
 */
using System;
using System.Data;
using System.Data.OleDb;

using DataGate;
using DataGateADO;
using Microsoft.ApplicationBlocks.ExceptionManagement;

namespace Caps.SubmitAPlan
{
	/// <summary>
	/// Contains some static functions used by the SAP Data Access Library
	/// </summary>
	public sealed class BCSapManager
	{
		// Private constructor to implement the static class pattern
		private BCSapManager() {}
		

		#region Document type constants

		/* ------------------------------------------------------
		 * 
		 * These constant strings are used to determine which document type we are inserting records for.
		 * 
		 * They must match the case of the string as it appears in the configuration file.
		 * 
		 * ------------------------------------------------------*/

		private const string SapDocApplication = "DGSAPApplication1_0";
		/// <summary>
		/// Compared with the root element name in BuildParameterObjects, so each value must match
		/// it exactly, case included. These three map to their own APPLICATION_TYPE codes, and
		/// every other root name gets FP.
		/// </summary>
		private const string SapDocBuildingNotice = "DGSAPBuildingNotice1_0";
		private const string SapDocRegularisationCertificate = "DGSAPRegularisationCertificate1_0";
		private const string SapDocReplacementDoorsAndWindows = "DGSAPReplacementDoorsAndWindows1_0";

		#endregion


		#region Public static methods

		/// <summary>
		///  Inserts a SAP record into the BCSPlan table
		/// </summary>
		/// <param name="dgXml">The docuent embodying the record to insert</param>
		public static void InsertNewSapRecord(DGXML dgXml)
		{
			// OLE DB text commands bind the ? placeholders by position, not by name. The array
			// from BuildParameterObjects must therefore follow this column list exactly, including
			// DTREC and BCSPSTAT sitting between NEW_BUILDING and NUMBER_STOREYS.
			string strSQL = @"INSERT INTO BCSBPLAN (SUBID,APPNO,APP_TITLE,APP_FORENAME,APP_SURNAME,APP_NAME, APP_ADD1,APP_ADD2,APP_ADD3,APP_ADD4,
												APP_POSTCODE,APP_ADDRESS,APP_TEL,APP_FAX,APP_EMAIL,AGE_TITLE,AGE_FORENAME,AGE_SURNAME,AGE_NAME,
												AGE_ADD1,AGE_ADD2,AGE_ADD3,AGE_ADD4,AGE_POSTCODE,AGE_ADDRESS,AGE_TEL,AGE_FAX,AGE_EMAIL,
												LOC_ADD1,LOC_ADD2,LOC_ADD3,LOC_ADD4,LOC_POSTCODE,LOC_ADDRESS,LOC_TEL,LOC_FAX,LOC_EMAIL,
												WORK_DESC,USE,LANTAC,FIREACT,CONSENT,EST_COST,ADD_INFO,NEW_BUILDING,DTREC,BCSPSTAT,
												NUMBER_STOREYS,COMMENCEMENT_DATE,WORK_DATE,PREVIOUS_USE,SERVICES_WATER,SERVICES_FOUL,
												SERVICES_SURFACE,PLANNING_PERMISSION,PLANNING_NUMBER,GLAZING_TYPE,
												GLAZING_GAP,GLAZING_GAP_GAS,APPLICATION_TYPE) 
												VALUES(?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";

			// Parameter building happens inside the try, so a bad document value, such as a
			// non-numeric EST_COST, is reported the same way as a database failure.
			try
			{
				// The statement joins DBConnectionManager's transaction, and nothing here commits
				// it, so whether the row is kept depends on whoever owns that transaction.
				int intCount = OleDbHelper.ExecuteNonQuery(DBConnectionManager.Transaction,
					DBConnectionManager.TransactionalDBconnection, 
					CommandType.Text, 
					strSQL,
					BuildParameterObjects(dgXml));
				
				// Any affected-row count other than one, zero included, counts as failure. The
				// exception thrown here is caught just below and wrapped again.
				if (intCount != 1)
				{
					throw new UniSapDataBaseException("Error inserting new SAP record");
				}
			}
			catch(Exception ex)
			{
				// Every failure is published through the Exception Management Application Block
				// and rethrown as UniSapDataBaseException, so callers deal with a single exception
				// type whose inner exception holds the cause.
				UniSapDataBaseException sqlEx = new UniSapDataBaseException("Error inserting new SAP record",ex);
				ExceptionManager.Publish(sqlEx);
				throw(sqlEx);
			}

		}
		
		/// <summary>
		/// Checks the uniqueness of a DG appNo
		/// </summary>
		/// <param name="appNo">The application no</param>
		/// <returns>true if unique else false</returns>
		public static bool DGAppNoIsUnique(string appNo)
		{
			// Any matching row means the number is already taken. Only the first row is read.
			string strSQL = @"SELECT APPNO FROM BCSBPLAN WHERE APPNO=?";

			OleDbParameter AppNo = new OleDbParameter("AppNo",OleDbType.VarChar);
			// A null appNo is sent as an empty string, so the query then looks for rows whose
			// APPNO is empty.
			AppNo.Value = appNo ?? "";

			try
			{
				// Uses the plain DBConnection rather than the transactional one used by
				// InsertNewSapRecord.
				OleDbDataReader dr = OleDbHelper.ExecuteReader(DBConnectionManager.DBConnection,CommandType.Text,strSQL,AppNo);
				if (dr.Read())
				{
					// The reader is closed on both return paths before the result is handed back.
					dr.Close();
					return false;
				}
				dr.Close();
				return true;
			}
			catch(Exception ex)
			{
				// Errors here are wrapped but not published, unlike in InsertNewSapRecord.
				throw new UniSapDataBaseException("Could not determine uniqueness of appNo",ex);
			}
		}
		/// <summary>
		/// Checks the uniqueness of a SAP submission ID number
		/// </summary>
		/// <param name="subId">The sapp submission id </param>
		/// <returns>true if unique else false</returns>
		public static bool DGSapSubIdIsUnique(string subId)
		{
			// Same pattern as DGAppNoIsUnique, applied to the SUBID column. True means no row
			// carries this submission ID.
			string strSQL = @"SELECT SUBID FROM BCSBPLAN WHERE SUBID=?";

			OleDbParameter SubID = new OleDbParameter("SubID",OleDbType.VarChar);
			// A null subId is sent as an empty string.
			SubID.Value = subId ?? "";

			try
			{
				// Reads at most one row, which is enough to decide whether the ID exists.
				OleDbDataReader dr = OleDbHelper.ExecuteReader(DBConnectionManager.DBConnection,CommandType.Text,strSQL,SubID);
				if (dr.Read())
				{
					dr.Close();
					return false;
				}
				dr.Close();
				return true;
			}
			catch(Exception ex)
			{
				// Wrapped without publishing, so logging is left to the caller.
				throw new UniSapDataBaseException("Could not determine uniqueness of subId",ex);
			}
		}

		#endregion

		/// <summary>
		/// Builds an array of OleDB Parameters using the values in the Xml object passed in
		/// </summary>
		/// <param name="dgXml">the file to use to build the object</param>
		/// <returns></returns>
		private static OleDbParameter[] BuildParameterObjects(DGXML dgXml)
		{
			// The root element name drives two choices below: whether USE is read from
			// PRESENT_USE, and which APPLICATION_TYPE code is written.
			string docType = dgXml.DocumentElement;

			OleDbParameter[] array;
		
			OleDbParameter SubID = new OleDbParameter("SubID",OleDbType.VarChar,20);
			// Identity, name, address and contact elements are passed through exactly as
			// get_Values returns them, with no default. Only the later fields go through
			// SetWithDefault.
			SubID.Value = dgXml.get_Values(dgXml.ElementID("SUBID"));
			
			OleDbParameter AppNo = new OleDbParameter("AppNo",OleDbType.VarChar,20);
			AppNo.Value = dgXml.get_Values(dgXml.ElementID("APPNO"));

			OleDbParameter AppTitle = new OleDbParameter("AppTitle",OleDbType.VarChar,60);
			AppTitle.Value = dgXml.get_Values(dgXml.ElementID("APP_TITLE"));

			OleDbParameter AppForename = new OleDbParameter("AppForename",OleDbType.VarChar,60);
			AppForename.Value = dgXml.get_Values(dgXml.ElementID("APP_FORENAME"));

			OleDbParameter AppSurname = new OleDbParameter("AppSurname",OleDbType.VarChar,60);
			AppSurname.Value = dgXml.get_Values(dgXml.ElementID("APP_SURNAME"));

			OleDbParameter AppName = new OleDbParameter("AppName",OleDbType.VarChar,60);
			// Joins title, forename and surname with single spaces. For example, "Dr", "Ann" and
			// "Lee" give "Dr Ann Lee", while an empty title gives " Ann Lee" with a leading space.
			AppName.Value = dgXml.get_Values(dgXml.ElementID("APP_TITLE")) + " " + dgXml.get_Values(dgXml.ElementID("APP_FORENAME")) + " " + dgXml.get_Values(dgXml.ElementID("APP_SURNAME"));

			OleDbParameter AppAdd1 = new OleDbParameter("AppAdd1",OleDbType.VarChar,100);
			AppAdd1.Value = dgXml.get_Values(dgXml.ElementID("APP_ADD1"));

			OleDbParameter AppAdd2 = new OleDbParameter("AppAdd2",OleDbType.VarChar,100);
			AppAdd2.Value = dgXml.get_Values(dgXml.ElementID("APP_ADD2"));

			OleDbParameter AppAdd3 = new OleDbParameter("AppAdd3",OleDbType.VarChar,100);
			AppAdd3.Value = dgXml.get_Values(dgXml.ElementID("APP_ADD3"));

			OleDbParameter AppAdd4 = new OleDbParameter("AppAdd4",OleDbType.VarChar,100);
			AppAdd4.Value = dgXml.get_Values(dgXml.ElementID("APP_ADD4"));

			OleDbParameter AppPostcode = new OleDbParameter("AppPostcode",OleDbType.VarChar,8);
			AppPostcode.Value = dgXml.get_Values(dgXml.ElementID("APP_POSTCODE"));

			OleDbParameter AppAddress = new OleDbParameter("AppAddress",OleDbType.VarChar,240);
			// Holds the applicant's four address lines and postcode joined one per line by
			// packStrings, with blank lines left out.
			AppAddress.Value = buildFormattedAddress(dgXml,AddressType.APPLICANT);

			OleDbParameter AppTel = new OleDbParameter("AppTel",OleDbType.VarChar,30);
			AppTel.Value = dgXml.get_Values(dgXml.ElementID("APP_TEL"));

			OleDbParameter AppFax = new OleDbParameter("AppFax",OleDbType.VarChar,30);
			AppFax.Value = dgXml.get_Values(dgXml.ElementID("APP_FAX"));

			OleDbParameter AppEmail = new OleDbParameter("AppEmail",OleDbType.VarChar,100);
			AppEmail.Value = dgXml.get_Values(dgXml.ElementID("APP_EMAIL"));

			OleDbParameter AgeTitle = new OleDbParameter("AgeTitle",OleDbType.VarChar,60);
			AgeTitle.Value = dgXml.get_Values(dgXml.ElementID("AGE_TITLE"));
			
			OleDbParameter AgeForename = new OleDbParameter("AgeForename",OleDbType.VarChar,60);
			AgeForename.Value = dgXml.get_Values(dgXml.ElementID("AGE_FORENAME"));

			OleDbParameter AgeSurname = new OleDbParameter("AgeSurname",OleDbType.VarChar,60);
			AgeSurname.Value = dgXml.get_Values(dgXml.ElementID("AGE_SURNAME"));

			OleDbParameter AgeName = new OleDbParameter("AgeName",OleDbType.VarChar,60);
			// Built the same way as AppName, from the agent's title, forename and surname.
			AgeName.Value = dgXml.get_Values(dgXml.ElementID("AGE_TITLE")) + " " + dgXml.get_Values(dgXml.ElementID("AGE_FORENAME")) + " " + dgXml.get_Values(dgXml.ElementID("AGE_SURNAME"));

			OleDbParameter AgeAdd1 = new OleDbParameter("AgeAdd1",OleDbType.VarChar,100);
			AgeAdd1.Value = dgXml.get_Values(dgXml.ElementID("AGE_ADD1"));

			OleDbParameter AgeAdd2 = new OleDbParameter("AgeAdd2",OleDbType.VarChar,100);
			AgeAdd2.Value = dgXml.get_Values(dgXml.ElementID("AGE_ADD2"));

			OleDbParameter AgeAdd3 = new OleDbParameter("AgeAdd3",OleDbType.VarChar,100);
			AgeAdd3.Value = dgXml.get_Values(dgXml.ElementID("AGE_ADD3"));

			OleDbParameter AgeAdd4 = new OleDbParameter("AgeAdd4",OleDbType.VarChar,100);
			AgeAdd4.Value = dgXml.get_Values(dgXml.ElementID("AGE_ADD4"));

			OleDbParameter AgePostcode = new OleDbParameter("AgePostcode",OleDbType.VarChar,8);
			AgePostcode.Value = dgXml.get_Values(dgXml.ElementID("AGE_POSTCODE"));

			OleDbParameter AgeAddress = new OleDbParameter("AgeAddress",OleDbType.VarChar,240);
			// The agent's lines and postcode, packed the same way as the applicant address.
			AgeAddress.Value = buildFormattedAddress(dgXml,AddressType.AGENT);

			OleDbParameter AgeTel = new OleDbParameter("AgeTel",OleDbType.VarChar,30);
			AgeTel.Value = dgXml.get_Values(dgXml.ElementID("AGE_TEL"));

			OleDbParameter AgeFax = new OleDbParameter("AgeFax",OleDbType.VarChar,30);
			AgeFax.Value = dgXml.get_Values(dgXml.ElementID("AGE_FAX"));

			OleDbParameter AgeEmail = new OleDbParameter("AgeEmail",OleDbType.VarChar,100);
			AgeEmail.Value = dgXml.get_Values(dgXml.ElementID("AGE_EMAIL"));

			OleDbParameter LocAdd1 = new OleDbParameter("LocAdd1",OleDbType.VarChar,100);
			LocAdd1.Value = dgXml.get_Values(dgXml.ElementID("LOC_ADD1"));

			OleDbParameter LocAdd2 = new OleDbParameter("LocAdd2",OleDbType.VarChar,100);
			LocAdd2.Value = dgXml.get_Values(dgXml.ElementID("LOC_ADD2"));

			OleDbParameter LocAdd3 = new OleDbParameter("LocAdd3",OleDbType.VarChar,100);
			LocAdd3.Value = dgXml.get_Values(dgXml.ElementID("LOC_ADD3"));

			OleDbParameter LocAdd4 = new OleDbParameter("LocAdd4",OleDbType.VarChar,100);
			LocAdd4.Value = dgXml.get_Values(dgXml.ElementID("LOC_ADD4"));

			OleDbParameter LocPostcode = new OleDbParameter("LocPostcode",OleDbType.VarChar,8);
			LocPostcode.Value = dgXml.get_Values(dgXml.ElementID("LOC_POSTCODE"));

			OleDbParameter LocAddress = new OleDbParameter("LocAddress",OleDbType.VarChar,240);
			// The location's lines and postcode, packed the same way.
			LocAddress.Value = buildFormattedAddress(dgXml,AddressType.LOCATION);

			OleDbParameter LocTel = new OleDbParameter("LocTel",OleDbType.VarChar,30);
			LocTel.Value = dgXml.get_Values(dgXml.ElementID("LOC_TEL"));

			OleDbParameter LocFax = new OleDbParameter("LocFax",OleDbType.VarChar,30);
			LocFax.Value = dgXml.get_Values(dgXml.ElementID("LOC_FAX"));

			OleDbParameter LocEmail = new OleDbParameter("LocEmail",OleDbType.VarChar,100);
			LocEmail.Value = dgXml.get_Values(dgXml.ElementID("LOC_EMAIL"));

			OleDbParameter WorkDesc = new OleDbParameter("WorkDesc",OleDbType.VarChar,2000);
			WorkDesc.Value = dgXml.get_Values(dgXml.ElementID("WORK_DESC"));

			OleDbParameter Use = new OleDbParameter("Use",OleDbType.VarChar,60);
			// Regularisation certificates carry the use under PRESENT_USE, and every other
			// document type reads USE. An absent value becomes a single space.
			if (docType == SapDocRegularisationCertificate)
			{
				Use.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("PRESENT_USE"))," ");
			} 
			else
			{
				Use.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("USE"))," ");
			}
			
			OleDbParameter Lantac = new OleDbParameter("Lantac",OleDbType.Char,1);
			// Flag columns fall back to the character 'F' only when the value is null. A value
			// that is present is passed through as returned.
			Lantac.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("LANTAC")),'F');

			OleDbParameter Fireact = new OleDbParameter("Fireact",OleDbType.Char,1);
			Fireact.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("FIREACT")),'F');

			OleDbParameter Consent = new OleDbParameter("Consent",OleDbType.Char,1);
			Consent.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("CONSENT")),'F');

			OleDbParameter EstCost = new OleDbParameter("EstCost",OleDbType.Decimal,12);
			string estCost = dgXml.get_Values(dgXml.ElementID("EST_COST"));
			// The pound sign is removed wherever it appears before conversion, so "£1500" becomes
			// 1500. Convert.ToDecimal follows the current culture and throws on empty or
			// non-numeric text, which aborts the insert.
			if (estCost.IndexOf("£") != -1)
			{ 
				EstCost.Value = Convert.ToDecimal(estCost.Replace("£",null));
			} 
			else
			{
				EstCost.Value = Convert.ToDecimal(estCost);
			}

			OleDbParameter AddInfo = new OleDbParameter("AddInfo",OleDbType.VarChar,2000);
			AddInfo.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("ADD_INFO"))," ");

			OleDbParameter NewBuilding = new OleDbParameter("NewBuilding",OleDbType.Char,1);
			NewBuilding.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("NEW_BUILDING")),'F');

			OleDbParameter NumberStoreys = new OleDbParameter("NumberStoreys",OleDbType.Decimal,12);
			// The storey count falls back to the integer 0 when absent.
			NumberStoreys.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("NUMBER_STOREYS")),0);

			OleDbParameter CommencementDate = new OleDbParameter("CommencementDate",OleDbType.DBTimeStamp);
			// Both dates fall back to the same fixed date text when absent, leaving the string for
			// the DBTimeStamp parameter to convert.
			CommencementDate.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("COMMENCEMENT_DATE")),"2003-07-01");

			OleDbParameter WorkDate = new OleDbParameter("WorkDate",OleDbType.DBTimeStamp);
			WorkDate.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("WORK_DATE")),"2003-07-01");

			OleDbParameter PreviousUse = new OleDbParameter("PreviousUse",OleDbType.VarChar,60);
			PreviousUse.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("PREVIOUS_USE"))," ");

			OleDbParameter ServicesWater = new OleDbParameter("ServicesWater",OleDbType.VarChar,60);							  
			ServicesWater.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("SERVICES_WATER"))," ");

			OleDbParameter ServicesFoul = new OleDbParameter("ServicesFoul",OleDbType.VarChar,60);
			ServicesFoul.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("SERVICES_FOUL"))," ");

			OleDbParameter ServicesSurface = new OleDbParameter("ServicesSurfaceWater",OleDbType.VarChar,60);
			ServicesSurface.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("SERVICES_SURFACE"))," ");

			OleDbParameter PlanningPermission = new OleDbParameter("PlanningPermission",OleDbType.Char,1);
			PlanningPermission.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("PLANNING_PERMISSION")),'F');

			OleDbParameter PlanningPermissionNumber = new OleDbParameter("PlanningPermissionNumber",OleDbType.VarChar,20);
			PlanningPermissionNumber.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("PLANNING_NUMBER")), " ");

			OleDbParameter GlazingType = new OleDbParameter("GlazingType",OleDbType.VarChar,60);
			// The three glazing columns fall back to "Single", "None" and "Air" respectively.
			GlazingType.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("GLAZING_TYPE")),"Single");

			OleDbParameter GlazingGap	= new OleDbParameter("GlazingGap",OleDbType.VarChar,60);
			GlazingGap.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("GLAZING_GAP")),"None");

			OleDbParameter GlazingGapGas = new OleDbParameter("GlazingGapGas",OleDbType.VarChar,60);
			GlazingGapGas.Value = SetWithDefault(dgXml.get_Values(dgXml.ElementID("GLAZING_GAP_GAS")),"Air");

			OleDbParameter ApplicationType = new OleDbParameter("ApplicationType",OleDbType.VarChar,6);
			
			// For example, a root of DGSAPRegularisationCertificate1_0 gives "RC". A root that
			// matches none of the three cases, including one that differs only in case, gives
			// "FP".
			switch (docType)
			{
				case SapDocBuildingNotice : 
					ApplicationType.Value = "BN";
					break;
				case SapDocRegularisationCertificate :
					ApplicationType.Value = "RC";
					break;
				case SapDocReplacementDoorsAndWindows :
					ApplicationType.Value = "RWD";
					break;
				default :
					ApplicationType.Value = "FP";
					break;
			}

			// Form the submission properties
			OleDbParameter DateTimeReceived = new OleDbParameter("DateTimeReceived",OleDbType.DBTimeStamp);
			// Taken from the local clock when the parameters are built, so it records processing
			// time rather than any time inside the document.
			DateTimeReceived.Value = DateTime.Now;

			OleDbParameter BCSPSTAT = new OleDbParameter("BCSPSTAT",OleDbType.VarChar);
			// Every inserted row starts with status NEW.
			BCSPSTAT.Value = "NEW"; 

			// This order must mirror the INSERT column list, because binding is positional. Adding
			// or moving a column means changing both lists together.
			array = new OleDbParameter[]{SubID,AppNo,AppTitle,AppForename,AppSurname,AppName,AppAdd1,AppAdd2,AppAdd3,AppAdd4,AppPostcode,AppAddress,AppTel,AppFax,
											AppEmail,AgeTitle,AgeForename,AgeSurname,AgeName,AgeAdd1,AgeAdd2,AgeAdd3,AgeAdd4,AgePostcode,AgeAddress,AgeTel,
											AgeFax,AgeEmail,LocAdd1,LocAdd2,LocAdd3,LocAdd4,LocPostcode,LocAddress,LocTel,LocFax,LocEmail,WorkDesc,Use,Lantac,
											Fireact,Consent,EstCost,AddInfo,NewBuilding,DateTimeReceived,BCSPSTAT,NumberStoreys,CommencementDate,
											WorkDate,PreviousUse,ServicesWater,ServicesFoul,ServicesSurface,PlanningPermission,PlanningPermissionNumber,
											GlazingType,GlazingGap,GlazingGapGas,ApplicationType};
			return array;
		}

		/// <summary>
		/// This function is used to set the values of elements which may not have been sent with default values
		/// </summary>
		/// <param name="valObject">The value to test if null</param>
		/// <param name="defObject">The defis to be set to if the value is empty</param>
		/// <returns></returns>
		private static object SetWithDefault(object valObject,object defObject)
		{
			// Only null selects the default. An empty string is returned unchanged, so an element
			// that is present but blank is stored blank rather than defaulted.
			if (valObject == null)
			{
				return defObject;
			}
			else
			{
				return valObject;
			}
		}


		/// <summary>
		/// Selects which set of element names buildFormattedAddress passes to packStrings.
		/// </summary>
		private enum AddressType {APPLICANT,LOCATION,AGENT}

		/// <summary>
		/// Used to rationalise way formatted addresses are built for BC SAP records
		/// </summary>
		/// <param name="dgXml">The DG file</param>
		/// <param name="addressType">The type of address that we are dealing with</param>
		/// <returns>A properly formatted address string</returns>
		private static string buildFormattedAddress(DGXML dgXml, AddressType addressType)
		{
			// Returned unchanged only if addressType is outside the three cases handled below.
			String formattedAddress = "";

			// Each set lists four address lines and then the postcode, and packStrings keeps that
			// order.
			string[] Loc_ADD_Elements = {"LOC_ADD1","LOC_ADD2","LOC_ADD3","LOC_ADD4","LOC_POSTCODE"};

			string[] App_ADD_Elements = {"APP_ADD1","APP_ADD2","APP_ADD3","APP_ADD4","APP_POSTCODE"};
		
			string[] Age_ADD_Elements = {"AGE_ADD1","AGE_ADD2","AGE_ADD3","AGE_ADD4","AGE_POSTCODE"};
		
			// Each case differs only in its element-name prefix, so adding an address kind needs
			// both a new enum member and a matching case.
			switch (addressType)
			{
				case AddressType.LOCATION:
					formattedAddress = packStrings(Loc_ADD_Elements,dgXml);
					break;
				case AddressType.APPLICANT:
					formattedAddress = packStrings(App_ADD_Elements,dgXml);
					break;
				case AddressType.AGENT:
					formattedAddress = packStrings(Age_ADD_Elements,dgXml);
					break;
			}
		
			return formattedAddress;
		}

		
		/// <summary>
		/// private module to flesh out an address
		/// </summary>
		/// <param name="addressElementNames"></param>
		/// <param name="dgXml"></param>
		/// <returns></returns>
		private static string packStrings(string[] addressElementNames,DGXML dgXml)
		{
			// Joins the non-blank values of the named elements with CRLF. For example, "1 High
			// St", "", "Town", "" and a postcode "AB1 2CD" give "1 High St\r\nTown\r\nAB1 2CD",
			// and all-blank input gives an empty string.
			string temp;
			string formattedAddress = "";
			bool first = true;
			
			foreach (string item in addressElementNames)
			{
				temp = dgXml.get_Values(dgXml.ElementID(item));
				// Blank elements are skipped, so missing lines leave no empty rows in the stored
				// address.
				if (temp.Length > 0)
				{
					// The first flag stops a separator from being placed before the first kept
					// value, even when earlier elements were blank.
					if (first)
					{
						formattedAddress = temp;
						first = false;
					}
					else
					{
						// Each later value is appended after a CRLF, so the result never ends with
						// a separator.
						formattedAddress = formattedAddress + "\r\n" + temp;
					}
				}
			}
			return formattedAddress;
		}

	}
}
