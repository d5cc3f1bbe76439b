using System;
using System.Data;
using System.Data.OleDb;

namespace DataGateADO
{
	/// <summary>
	/// Runs commands with "?" parameters on an OLE DB connection.
	/// </summary>
	public sealed class OleDbHelper
	{
		private OleDbHelper()
		{
		}

		/// <summary>
		/// Runs the command inside the transaction, when one is given, and returns the rows
		/// affected. A closed connection is opened for the command and closed after it.
		/// </summary>
		public static int ExecuteNonQuery(OleDbTransaction transaction, OleDbConnection connection, CommandType commandType, string commandText, params OleDbParameter[] commandParameters)
		{
			bool mustClose = connection.State == ConnectionState.Closed;
			if (mustClose)
			{
				connection.Open();
			}
			try
			{
				return PrepareCommand(transaction, connection, commandType, commandText, commandParameters).ExecuteNonQuery();
			}
			finally
			{
				if (mustClose)
				{
					connection.Close();
				}
			}
		}

		/// <summary>
		/// Returns an open reader. A connection that was closed is opened for it, and closing the
		/// reader closes that connection again.
		/// </summary>
		public static OleDbDataReader ExecuteReader(OleDbConnection connection, CommandType commandType, string commandText, params OleDbParameter[] commandParameters)
		{
			bool mustClose = connection.State == ConnectionState.Closed;
			if (mustClose)
			{
				connection.Open();
			}
			try
			{
				return PrepareCommand(null, connection, commandType, commandText, commandParameters).ExecuteReader(mustClose ? CommandBehavior.CloseConnection : CommandBehavior.Default);
			}
			catch
			{
				if (mustClose)
				{
					connection.Close();
				}
				throw;
			}
		}

		private static OleDbCommand PrepareCommand(OleDbTransaction transaction, OleDbConnection connection, CommandType commandType, string commandText, OleDbParameter[] commandParameters)
		{
			OleDbCommand command = new OleDbCommand(commandText, connection, transaction);
			command.CommandType = commandType;
			foreach (OleDbParameter parameter in commandParameters)
			{
				command.Parameters.Add(parameter);
			}
			return command;
		}
	}
}
