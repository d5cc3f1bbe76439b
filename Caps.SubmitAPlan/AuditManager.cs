/*
 * Inserts one audit trail row for a saved record, using the transaction and connection that
 * DBConnectionManager holds, and binds each AuditItem field as a positional parameter. Any failure
 * is wrapped in a UniSapDataBaseException, published through the exception manager and rethrown to
 * the caller. A row count other than one is also treated as a failure.
 */
using System;
using System.Data;
using System.Data.OleDb;
using DataGateADO;
using Microsoft.ApplicationBlocks.ExceptionManagement;

namespace Caps.SubmitAPlan
{
	/// <summary>
	/// Writes the audit trail of the records that the interface saves.
	/// </summary>
	public sealed class AuditManager
	{
		private AuditManager()
		{
		}

		/// <summary>
		/// Inserts one AUDITTRAIL row inside the shared transaction, which it neither commits nor
		/// rolls back.
		/// </summary>
		public static void InsertNewAuditRecord(AuditItem auditItem)
		{
			// The question marks are positional OLE DB placeholders. Values bind in the order the
			// parameters are passed to ExecuteNonQuery, not by their names, so that order must
			// match the column list.
			string strSQL = @"INSERT INTO AUDITTRAIL (ACTION,CHANGEDATE,ENTITYNAME,FORMNAME,REFERENCEVALUE,TECHNICALKEYVALUE,USERNAME) 
												VALUES(?,?,?,?,?,?,?)";

			// Each size declares the VarChar length sent to the provider; Action takes a single
			// character.
			OleDbParameter Action = new OleDbParameter("Action",OleDbType.VarChar,1);
			Action.Value = auditItem.Action;

			OleDbParameter ChangeDate = new OleDbParameter("ChangeDate",OleDbType.DBTimeStamp);
			ChangeDate.Value = auditItem.ChangeDate;

			OleDbParameter EntityName = new OleDbParameter("EntityName",OleDbType.VarChar,30);
			EntityName.Value = auditItem.EntityName;

			OleDbParameter FormName = new OleDbParameter("FormName",OleDbType.VarChar,30);
			FormName.Value = auditItem.FormName;

			OleDbParameter ReferenceValue = new OleDbParameter("ReferenceValue",OleDbType.VarChar,20);
			ReferenceValue.Value = auditItem.ReferenceValue;

			OleDbParameter TechnicalKeyValue = new OleDbParameter("TechnicalKeyValue",OleDbType.VarChar,20);
			TechnicalKeyValue.Value = auditItem.TechnicalKeyValue;

			OleDbParameter UserName = new OleDbParameter("UserName",OleDbType.VarChar,30);
			UserName.Value = auditItem.UserName;

			try
			{
				int intCount = OleDbHelper.ExecuteNonQuery(DBConnectionManager.Transaction,
					DBConnectionManager.TransactionalDBconnection,
					CommandType.Text,
					strSQL,
					Action,ChangeDate,EntityName,FormName,ReferenceValue,TechnicalKeyValue,UserName);

				// This throw happens inside the try, so the catch below wraps it again. The
				// published exception then holds this one as its inner exception.
				if (intCount != 1)
				{
					throw new UniSapDataBaseException("Error inserting new audit record");
				}
			}
			catch(Exception ex)
			{
				UniSapDataBaseException sqlEx = new UniSapDataBaseException("Error inserting new audit record",ex);
				ExceptionManager.Publish(sqlEx);
				throw(sqlEx);
			}
		}
	}

	/// <summary>
	/// Plain field holder for one audit trail row.
	/// </summary>
	public class AuditItem
	{
		public string Action;
		public DateTime ChangeDate;
		public string EntityName;
		public string FormName;
		public string ReferenceValue;
		public string TechnicalKeyValue;
		public string UserName;
	}
}
