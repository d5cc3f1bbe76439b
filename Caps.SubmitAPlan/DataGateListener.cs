using System;
using System.Diagnostics;
using DataGate;
using System.Data.OleDb;
using System.Timers;
using System.Security.Cryptography;
using System.Security.Principal;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using System.Web.Mail;

namespace Caps.SubmitAPlan
{
	/// <summary>
	/// Summary description for DataGateListener.
	/// </summary>
	public class DataGateListener
	{
		public enum ListenerStatusCode
		{
			LISTENER_RUNNING,
			LISTENER_STOPPED
		}
 
		private __DGate_Event mDataGate;
		private __DGate_DataReadEventHandler mReadDelegate;
		private ListenerStatusCode mListenerStatus;


		public DataGateListener()
		{
			mListenerStatus = ListenerStatusCode.LISTENER_STOPPED;
		}

		/// <summary>
		/// Takes the gateway by its ProgId and hooks the read handler, so that each new
		/// submission reaches HandleReadEvent.
		/// </summary>
		public void StartListener()
		{
			mDataGate = (__DGate_Event)Microsoft.VisualBasic.Interaction.CreateObject("DataGate.DGate", "");
			mReadDelegate = new __DGate_DataReadEventHandler(HandleReadEvent);
			mDataGate.add_DataRead(mReadDelegate);
			mListenerStatus = ListenerStatusCode.LISTENER_RUNNING;
			EventLog ApplicationEventLog = new EventLog();
			ApplicationEventLog.Source = "UNI-SAP Interface";
			ApplicationEventLog.WriteEntry("UNI-SAP Datagate listener was started", EventLogEntryType.Information);
		}

		/// <summary>
		/// Unhooks the read handler before closing connections so no new submission arrives on a
		/// closed connection.
		/// </summary>
		public void StopListener()
		{
			mDataGate.remove_DataRead(mReadDelegate);
			mListenerStatus = ListenerStatusCode.LISTENER_STOPPED;
			DBConnectionManager.closeConnections();
			EventLog ApplicationEventLog = new EventLog();
			ApplicationEventLog.Source = "UNI-SAP Interface";
			ApplicationEventLog.WriteEntry("UNI-SAP Datagate listener was stopped", EventLogEntryType.Information);					
		}

		/// <summary>
		/// Only DG_REQUEST_DATA_UNIQUE_ID requests are processed; any other request leaves dgRes as
		/// the gateway passed it.
		/// </summary>
		public void HandleReadEvent(ref DGXML dataGateXmlObject, DGateRequest dataGateRequest, ref DGateResult dgRes)
		{
			if(dataGateRequest == DGateRequest.DG_REQUEST_DATA_UNIQUE_ID)
			{
				ProcessNewSAPRecord(ref dataGateXmlObject, dataGateRequest, ref dgRes);
			}
		}

		public ListenerStatusCode ListenerStatus
		{
			set{mListenerStatus = value;}
			get{return mListenerStatus;}
		}

		/// <summary>
		/// Uniqueness checks run before the transaction opens, so a duplicate leaves nothing to
		/// undo.
		/// </summary>
		private void ProcessNewSAPRecord (ref DGXML dataGateXmlObject, DGateRequest dataGateRequest, ref DGateResult dgRes)
		{
			try
			{
				//problem if subId not unique no real way to continue as no idea which recrod came from the Datagate.
				// throw exception.
				// the bespoke swend file service should run an ensure data quality  problem for this.
				if(BCSapManager.DGSapSubIdIsUnique(dataGateXmlObject.get_Values(dataGateXmlObject.ElementID("SUBID"))) == false)
					throw new UniSapException("There already exists a record with this subId: " + dataGateXmlObject.get_Values(dataGateXmlObject.ElementID("SUBID")));

				// Generate a new reference
				string appNo = CounterManager.GetNewSubmitAPlanReference();

				// Set the appNo element of the Gate - this prevents the automatic generation of APPNO from the monitorElements!!
				dataGateXmlObject.set_Values(dataGateXmlObject.ElementID("APPNO"), appNo);

				// If appno is not unique dont process and throw exception 
				if(BCSapManager.DGAppNoIsUnique(dataGateXmlObject.get_Values(dataGateXmlObject.ElementID("APPNO"))) == false)
					throw new UniSapException("There already exists a record with this appNo: " + appNo);
		
				// initiate the transaction, saving all database changes as we go
				DBConnectionManager.BeginTransaction();
				
				// Save SAP XML and SUB_ID
				BCSapManager.InsertNewSapRecord(dataGateXmlObject);

				// Save Audit record
				AuditManager.InsertNewAuditRecord(BuildNewAuditRecord(appNo));
				
				// dgRes becomes success only after the commit, and the email is sent afterwards;
				// SendNotificationOfNewApplication swallows its own errors, so a mail failure
				// cannot undo a saved record.
				DBConnectionManager.CommitTransaction();

				// Tell DataGate that you have saved the data and that it needs to remove it
				dgRes = DGateResult.DG_RESULT_SUCCESFUL;

				// Send Email to submitters		
				EmailUtility.SendNotificationOfNewApplication(dataGateXmlObject);
			}
			catch(UniSapException ex)
			{
				// Duplicates and counter failures land here: the gateway is told to retry and the
				// exception is not rethrown.
				ExceptionManager.Publish(ex);
				dgRes = DGateResult.DG_RESULT_RESEND_REQUEST;
				DBConnectionManager.RollbackTransaction();
			}
			catch(Exception ex)
			{
				// Any other error is also marked for retry, then rethrown to the gateway.
				UniSapException newex = new UniSapException("There was an error processing the SAP Application", ex);
				ExceptionManager.Publish(newex);
				dgRes = DGateResult.DG_RESULT_RESEND_REQUEST;
				DBConnectionManager.RollbackTransaction();
				throw newex;
			} 
		}

		/// <summary>
		/// The new reference serves as both reference and technical key; the date is local time.
		/// </summary>
		private AuditItem BuildNewAuditRecord(string appNo)
		{		
			AuditItem newAudit = new AuditItem();
			newAudit.Action = "U";
			newAudit.ChangeDate = System.DateTime.Now;
			newAudit.EntityName = "BCSBPLAN";
			newAudit.FormName = "UNISAP";
			newAudit.ReferenceValue = appNo;
			newAudit.TechnicalKeyValue = appNo;
			newAudit.UserName = "UNISAP";
			return newAudit;
		}



	}
}
