/*
 * Sends a plain text mail announcing a newly received application, built from values of the
 * gateway's XML record and the mail settings in ConfigurationRegistry.
 * SendNotificationOfNewApplication sets the SMTP server, builds the message through
 * BuildNotificationMailMessage and BuildNotifyEmailBody, and sends it. Any failure is published
 * and swallowed, so a mail error never reaches the caller, whose data is already saved.
 */
using System;
using System.Security.Principal;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using System.Web.Mail;
using DataGate;

namespace Caps.SubmitAPlan
{
	/// <summary>
	/// Summary description for EmailUtilitys.
	/// </summary>
	public sealed class EmailUtility
	{

		public enum EmailListType
		{
			NOTIFY,
			ERROR
		}

		private EmailUtility()
		{
		}

		public static void SendNotificationOfNewApplication(DGXML dataGateXMLObject)
		{
			try
			{
				// SmtpServer is a static setting of SmtpMail, so it is set again from the current
				// configuration before each send.
				SmtpMail.SmtpServer = Caps.SubmitAPlan.ConfigurationRegistry.smtpServer;

				// Only a null list skips the send; an empty string set by ReadConfig still goes on
				// to Send.
				if (Caps.SubmitAPlan.ConfigurationRegistry.notifyEmailAddresses != null)
				{
					SmtpMail.Send(BuildNotificationMailMessage(dataGateXMLObject));
				}

			}
			catch(Exception ex)
			{
				// The message includes the APPNO value so that a failed notification can be
				// matched to its record.
				UniSapException applicationException = new UniSapException("Failed to send notification email for AppNo: " + dataGateXMLObject.get_Values(dataGateXMLObject.ElementID("APPNO")) , ex);
				ExceptionManager.Publish(applicationException);	
			}
		}



		private static MailMessage BuildNotificationMailMessage(DGXML dataGateXMLObject)
		{
			MailMessage notificationMessage = new MailMessage();
			// The configured recipient and sender strings are passed through unchanged.
			notificationMessage.To = Caps.SubmitAPlan.ConfigurationRegistry.notifyEmailAddresses;
			notificationMessage.From = Caps.SubmitAPlan.ConfigurationRegistry.administratorEmailAddress;
			// The subject carries the APPNO value that DataGateListener sets on the record before
			// calling this code.
			notificationMessage.Subject = "A new BC application has been submitted: " + dataGateXMLObject.get_Values(dataGateXMLObject.ElementID("APPNO"));
			notificationMessage.Body = BuildNotifyEmailBody(dataGateXMLObject);

			return notificationMessage;
		}

		private static string BuildNotifyEmailBody(DGXML dataGateXMLObject)
		{

			string notifyEmailMessage = "";
			// Each value is read by element name and followed by CRLF. The leading CRLF on each
			// section heading leaves a blank line between the reference, applicant, address and
			// work sections.
			notifyEmailMessage = notifyEmailMessage + "Uniform reference: " + dataGateXMLObject.get_Values(dataGateXMLObject.ElementID("APPNO")) +"\r\n";
			notifyEmailMessage =  notifyEmailMessage + "Submit a plan reference: " + dataGateXMLObject.get_Values(dataGateXMLObject.ElementID("SUBID")) +"\r\n";

			notifyEmailMessage = notifyEmailMessage + "\r\nApplicant: " ;
			notifyEmailMessage = notifyEmailMessage + dataGateXMLObject.get_Values(dataGateXMLObject.ElementID("APP_TITLE")) + " ";
			notifyEmailMessage = notifyEmailMessage + dataGateXMLObject.get_Values(dataGateXMLObject.ElementID("APP_FORENAME")) + " ";
			notifyEmailMessage = notifyEmailMessage + dataGateXMLObject.get_Values(dataGateXMLObject.ElementID("APP_SURNAME")) + "\r\n";
			
			notifyEmailMessage = notifyEmailMessage + "\r\nApplicant Address: \r\n";
			// The four address lines and the postcode each get their own line even when empty, so
			// the address block always spans five lines.
			notifyEmailMessage = notifyEmailMessage + dataGateXMLObject.get_Values(dataGateXMLObject.ElementID("APP_ADD1")) + "\r\n";
			notifyEmailMessage = notifyEmailMessage + dataGateXMLObject.get_Values(dataGateXMLObject.ElementID("APP_ADD2")) + "\r\n";
			notifyEmailMessage = notifyEmailMessage + dataGateXMLObject.get_Values(dataGateXMLObject.ElementID("APP_ADD3")) + "\r\n";
			notifyEmailMessage = notifyEmailMessage + dataGateXMLObject.get_Values(dataGateXMLObject.ElementID("APP_ADD4")) + "\r\n";
			notifyEmailMessage = notifyEmailMessage + dataGateXMLObject.get_Values(dataGateXMLObject.ElementID("APP_POSTCODE")) + "\r\n";
			
			notifyEmailMessage = notifyEmailMessage + "\r\nDescription of work: \r\n";
			notifyEmailMessage = notifyEmailMessage + dataGateXMLObject.get_Values(dataGateXMLObject.ElementID("WORK_DESC")) + "\r\n";

			return notifyEmailMessage;

		}
	}
}
