/*
 * Holds the database and mail settings in static fields that the whole process shares. ReadConfig
 * loads them from two named configuration sections, and WriteConfig saves them back. ReadConfig
 * must run before anything reads the properties, because until then each field is null.
 * DBConnectionManager builds its connection string from the three database values, and
 * EmailUtility reads the mail values on each send. The properties change values only in memory; a
 * later WriteConfig is needed to persist them.
 */
using System;
using System.Web;
using System.Collections;
using System.Security.Principal;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using Microsoft.ApplicationBlocks.ConfigurationManagement;


namespace Caps.SubmitAPlan
{
	/// <summary>
	/// Summary description for ConfigurationRegistry.
	/// </summary>
	sealed public class ConfigurationRegistry
	{
		/// <summary>
		/// Database service alias, user name and password, taken from the DBALIAS, DBUSER and
		/// DBPASS keys of the DBConfig section.
		/// </summary>
		private static string mDatabaseServiceName;
		private static string mDatabaseUsername;
		private static string mDatabasePassword;

		/// <summary>
		/// SMTP server, notification recipients and sender address, taken from the SMTPSERVER,
		/// EMAILADDRESS and ADMINEMAIL keys of the NotificationEmails section.
		/// </summary>
		private static string mSmtpMailServer;
		private static string mNotifyEmailAddresses;
		private static string mAdministratorEmailAddress;


		private ConfigurationRegistry()
		{
		}

		public static void ReadConfig()
		{
			try
			{
				// If the section is not a Hashtable the cast throws, and the catch below publishes
				// that like any other read failure.
				Hashtable DBConfigRec = (Hashtable)ConfigurationManager.Read("DBConfig");
				// When a section is missing, its three fields keep whatever they held before (null
				// on the first load) rather than being reset to empty.
				if(DBConfigRec != null)
				{
					// this should read in the parameters from the configuration file
					if((DBConfigRec["DBALIAS"] != null) && (DBConfigRec["DBALIAS"].ToString().Length > 0))
					{
						mDatabaseServiceName = DBConfigRec["DBALIAS"].ToString();
					}
					else
					{
						// A key that is absent or holds an empty string yields "", so once a
						// section is present none of its fields is null.
						mDatabaseServiceName = "";
					}

					if((DBConfigRec["DBUSER"] != null) && (DBConfigRec["DBUSER"].ToString().Length > 0))
					{
						mDatabaseUsername =  DBConfigRec["DBUSER"].ToString();
					}
					else
					{
						mDatabaseUsername = "";
					}

					if((DBConfigRec["DBPASS"] != null) && (DBConfigRec["DBPASS"].ToString().Length > 0))
					{
						mDatabasePassword =  DBConfigRec["DBPASS"].ToString();
					}
					else
					{
						mDatabasePassword = "";
					}
				}

				Hashtable EmailSettingsData = (Hashtable)ConfigurationManager.Read("NotificationEmails");
				if(EmailSettingsData != null)
				{
					// this should read in the parameters from the configuration file
					if((EmailSettingsData["EMAILADDRESS"] != null) && (EmailSettingsData["EMAILADDRESS"].ToString().Length > 0))
					{
						mNotifyEmailAddresses = EmailSettingsData["EMAILADDRESS"].ToString();
					}
					else
					{
						mNotifyEmailAddresses = "";
					}

					if((EmailSettingsData["SMTPSERVER"] != null) && (EmailSettingsData["SMTPSERVER"].ToString().Length > 0))
					{
						mSmtpMailServer = EmailSettingsData["SMTPSERVER"].ToString();
					}
					else
					{
						mSmtpMailServer = "";
					}
					
					if((EmailSettingsData["ADMINEMAIL"] != null) && (EmailSettingsData["ADMINEMAIL"].ToString().Length > 0))
					{
						mAdministratorEmailAddress = EmailSettingsData["ADMINEMAIL"].ToString();
					}
					else
					{
						mAdministratorEmailAddress = "";
					}
				}
			}
			catch(Exception ex)
			{
				// The error is published and not rethrown. Fields assigned before the failure keep
				// their new values, and the caller carries on without being told.
				UniSapException applicationException = new UniSapException("Unable to read configuration settings", ex);
				ExceptionManager.Publish(applicationException);
			}
		}


		public static void WriteConfig()
		{
			try
			{
				// Each section is rebuilt from scratch, so all three keys are written even when a
				// value is empty or null.
				Hashtable DBConfigRec = new Hashtable();

				DBConfigRec["DBALIAS"] = mDatabaseServiceName;
				DBConfigRec["DBUSER"] = mDatabaseUsername;
				DBConfigRec["DBPASS"] = mDatabasePassword;
				
				ConfigurationManager.Write("DBConfig", DBConfigRec);

				Hashtable EmailSettingsData = new Hashtable();
				EmailSettingsData["EMAILADDRESS"] = mNotifyEmailAddresses;
				EmailSettingsData["SMTPSERVER"] =  mSmtpMailServer;
				EmailSettingsData["ADMINEMAIL"] = mAdministratorEmailAddress;

				ConfigurationManager.Write("NotificationEmails", EmailSettingsData);
			}
			catch(Exception ex)
			{
				// As with reading, the failure is published and not rethrown, so the caller cannot
				// tell whether the settings were saved.
				UniSapException applicationException = new UniSapException("Unable to write configuration settings", ex);
				ExceptionManager.Publish(applicationException);
			}
		}


		public static string dbServiceName
		{
			get{ return mDatabaseServiceName; }
			set{ mDatabaseServiceName = value; }
		}
		public static string dbUsername
		{
			get{ return mDatabaseUsername; }
			set{ mDatabaseUsername = value; }
		}
		public static string dbPassword
		{
			get{ return mDatabasePassword; }
			set{ mDatabasePassword = value; }
		}

		public static string notifyEmailAddresses
		{
			get{ return mNotifyEmailAddresses; }
			set{ mNotifyEmailAddresses = value; }
		}
		public static string  smtpServer
		{
			get{ return mSmtpMailServer; }
			set{ mSmtpMailServer = value; }
		}
		public static string  administratorEmailAddress
		{
			get{ return mAdministratorEmailAddress; }
			set{ mAdministratorEmailAddress = value; }
		}
	}
}
