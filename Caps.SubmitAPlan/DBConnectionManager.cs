/*
 * Hands out OLE DB connections built from the settings in ConfigurationRegistry. It keeps one
 * shared connection and transaction in static fields for transactional work. Callers start with
 * BeginTransaction, work through TransactionalDBconnection and Transaction, then end with
 * CommitTransaction or RollbackTransaction. DBConnection gives a separate new connection on each
 * read. closeConnections drops the shared connection so that the next access builds it again from
 * the current settings.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Security.Principal;
using Microsoft.ApplicationBlocks.ExceptionManagement;


namespace Caps.SubmitAPlan
{
	/// <summary>
	/// Summary description for DBConnectionManager.
	/// </summary>
	sealed public class DBConnectionManager
	{

		private static OleDbConnection mDBConnection = null;
		private static OleDbConnection mTransactDBConnection = null;
		/// <summary>
		/// mInTransaction is true only between BeginTransaction and a commit or rollback;
		/// mTransaction itself is not cleared afterwards.
		/// </summary>
		private static OleDbTransaction mTransaction = null;
		private static bool mInTransaction = false;
		
		private static string lastConnectionError;
		/// <summary>
		/// Template whose empty Password, User ID and Data Source slots are filled in by
		/// BuildConnectionString.
		/// </summary>
		private static string ConString = "Provider=MSDAORA.1;Password=;User ID=;Data Source=;Persist Security Info=True";
	
	
		private DBConnectionManager()
		{
		}

		public static OleDbConnection DBConnection
		{
			get
			{
				// Each read makes a new, unopened connection and overwrites mDBConnection, so the
				// caller must open and close it.
				mDBConnection = new OleDbConnection(GetConnectionString());
				return mDBConnection;
			}
		}

		public static OleDbConnection TransactionalDBconnection
		{
			get
			{
				// Created on first use and then reused until closeConnections sets it back to
				// null.
				if(mTransactDBConnection == null)
				{
					mTransactDBConnection = new OleDbConnection(GetConnectionString());
				}
				return mTransactDBConnection;
			}
		}


		public static OleDbTransaction Transaction
		{
			get {return mTransaction;}
		}


		public static void BeginTransaction()
		{
			// Only a closed connection is opened, so an already open shared connection is reused
			// as it stands.
			if(TransactionalDBconnection.State == ConnectionState.Closed)
			{
				TransactionalDBconnection.Open();
			}

			// Get Transaction object
			mTransaction = TransactionalDBconnection.BeginTransaction();
			mInTransaction = true;
        
		}

		public static void CommitTransaction()
		{
			if(mTransaction != null)
			{
				mTransaction.Commit();
				mInTransaction = false;
			}
		}

		public static void RollbackTransaction()
		{
			// Because CommitTransaction clears mInTransaction, a rollback after a commit does
			// nothing.
			if(mTransaction != null && mInTransaction)
			{
				mTransaction.Rollback();
				mInTransaction = false;
			}
		}

		public static string BuildConnectionString(string service, string username, string password)
		{
			string TempString = ConString;
			

			// Example: service "SVC", user "u" and password "p" give "...Password=p;User ID=u;Data
			// Source=SVC;...". An empty value leaves its slot empty.
			TempString = TempString.Replace("Password=;", "Password=" + password + ";");
			TempString = TempString.Replace("ID=;", "ID=" + username + ";");
			TempString = TempString.Replace("Source=;", "Source=" + service + ";");

			return TempString;		
		}


		private static string GetConnectionString()
		{
			return DBConnectionManager.BuildConnectionString(ConfigurationRegistry.dbServiceName, ConfigurationRegistry.dbUsername, ConfigurationRegistry.dbPassword);
		}

		/// <summary>
		/// Test the database connection, using the supplied connection string.
		/// </summary>
		/// <param name="connectionString"></param>
		/// <returns></returns>
		public static bool TestDatabaseConnection(string connectionString)
		{
			OleDbConnection TempConnection = new OleDbConnection(connectionString);

			try
			{
				TempConnection.Open();
			}
			catch(OleDbException e)
			{
				lastConnectionError = e.Message;
				return false;
			}
			finally
			{
				// Close runs whether or not Open succeeded. Only an OleDbException is caught; any
				// other error propagates to the caller.
				TempConnection.Close();
			}
			return true;
		}


		public static bool TestDatabaseConnection()
		{
			try
			{
				// The shared connection is closed and reopened to force a fresh check, and on
				// success it is left open for later use.
				if(DBConnectionManager.TransactionalDBconnection.State == System.Data.ConnectionState.Open)
				{
					TransactionalDBconnection.Close();
				}
				TransactionalDBconnection.Open();
			}
			catch(OleDbException e)
			{
				lastConnectionError = e.Message;
				return false;
			}

			return true;
		}

		public static string GetLastConnectionError()
		{
			return lastConnectionError;
		}

		
		public static void closeConnections()
		{
			// need to close the transactional databse connection if still open
			if(TransactionalDBconnection.State == System.Data.ConnectionState.Open)
			{	
				TransactionalDBconnection.Close();
			}

			// set the static object to null - needed so we can re connect if we want to via startlistener method in the mainform.
			mTransactDBConnection.Dispose();
			// Setting the field to null makes the next TransactionalDBconnection access create a
			// new connection from the current settings.
			mTransactDBConnection = null;
			if(DBConnection.State == System.Data.ConnectionState.Open)
			{	
				DBConnection.Close();
				mDBConnection = null;
			}
		}


	}
}
