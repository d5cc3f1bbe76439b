// Stand-in for System.Data.OleDb, which Mono leaves unimplemented: the members that this program
// calls, handing on to System.Data.Odbc. Data Source names the ODBC data source, User ID and
// Password are its credentials, and Provider is ignored. Compiled into the program off Windows.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;

namespace System.Data.OleDb
{
	public enum OleDbType
	{
		Char,
		Decimal,
		DBTimeStamp,
		VarChar
	}

	/// <summary>
	/// Carries the driver's message of a failed open or command.
	/// </summary>
	public sealed class OleDbException : Exception
	{
		/// <summary>
		/// Only the inner exception's message is kept. Unlike System.Data.OleDb's OleDbException,
		/// this one carries no Errors collection or error code.
		/// </summary>
		internal OleDbException(Exception inner) : base(inner.Message, inner)
		{
		}
	}

	public sealed class OleDbConnection : IDisposable
	{
		internal OdbcConnection mConnection;

		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder oleDb = new DbConnectionStringBuilder();
			oleDb.ConnectionString = connectionString;
			OdbcConnectionStringBuilder odbc = new OdbcConnectionStringBuilder();
			odbc["DSN"] = oleDb.ContainsKey("Data Source") ? oleDb["Data Source"] : "";
			odbc["UID"] = oleDb.ContainsKey("User ID") ? oleDb["User ID"] : "";
			odbc["PWD"] = oleDb.ContainsKey("Password") ? oleDb["Password"] : "";
			mConnection = new OdbcConnection(odbc.ConnectionString);
		}

		public ConnectionState State
		{
			get { return mConnection.State; }
		}

		public void Open()
		{
			try
			{
				mConnection.Open();
			}
			catch (OdbcException e)
			{
				throw new OleDbException(e);
			}
		}

		public OleDbTransaction BeginTransaction()
		{
			return new OleDbTransaction(mConnection.BeginTransaction());
		}

		public void Close()
		{
			mConnection.Close();
		}

		public void Dispose()
		{
			mConnection.Dispose();
		}
	}

	public sealed class OleDbTransaction
	{
		internal OdbcTransaction mTransaction;

		internal OleDbTransaction(OdbcTransaction transaction)
		{
			mTransaction = transaction;
		}

		public void Commit()
		{
			mTransaction.Commit();
		}

		public void Rollback()
		{
			mTransaction.Rollback();
		}
	}

	public sealed class OleDbParameter
	{
		public string ParameterName;
		public OleDbType OleDbType;
		public int Size;
		public object Value;

		public OleDbParameter(string name, OleDbType dataType) : this(name, dataType, 0)
		{
		}

		public OleDbParameter(string name, OleDbType dataType, int size)
		{
			ParameterName = name;
			OleDbType = dataType;
			Size = size;
		}

		/// <summary>
		/// A provider converts a value to the parameter's type when the command runs, so a date
		/// or number sent as text is converted here.
		/// </summary>
		internal OdbcParameter ToOdbc()
		{
			OdbcParameter parameter = new OdbcParameter();
			parameter.ParameterName = ParameterName;
			parameter.Value = Value == null ? DBNull.Value : Value;
			switch (OleDbType)
			{
				case OleDbType.Char:
					parameter.OdbcType = OdbcType.Char;
					break;
				case OleDbType.Decimal:
					parameter.OdbcType = OdbcType.Decimal;
					parameter.Value = Value == null ? (object)DBNull.Value : Convert.ToDecimal(Value);
					break;
				case OleDbType.DBTimeStamp:
					parameter.OdbcType = OdbcType.DateTime;
					parameter.Value = Value == null ? (object)DBNull.Value : Convert.ToDateTime(Value);
					break;
				default:
					parameter.OdbcType = OdbcType.VarChar;
					break;
			}
			return parameter;
		}
	}

	public sealed class OleDbCommand
	{
		private OdbcCommand mCommand;
		/// <summary>
		/// A plain public List field, where System.Data.OleDb has a read-only
		/// OleDbParameterCollection property. Its items are copied into the ODBC command each time
		/// the command runs.
		/// </summary>
		public List<OleDbParameter> Parameters = new List<OleDbParameter>();

		public OleDbCommand(string commandText, OleDbConnection connection, OleDbTransaction transaction)
		{
			mCommand = new OdbcCommand(commandText, connection.mConnection, transaction == null ? null : transaction.mTransaction);
		}

		public CommandType CommandType
		{
			get { return mCommand.CommandType; }
			set { mCommand.CommandType = value; }
		}

		public int ExecuteNonQuery()
		{
			try
			{
				BindParameters();
				return mCommand.ExecuteNonQuery();
			}
			catch (OdbcException e)
			{
				throw new OleDbException(e);
			}
		}

		public OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			try
			{
				BindParameters();
				return new OleDbDataReader(mCommand.ExecuteReader(behavior));
			}
			catch (OdbcException e)
			{
				throw new OleDbException(e);
			}
		}

		private void BindParameters()
		{
			mCommand.Parameters.Clear();
			foreach (OleDbParameter parameter in Parameters)
			{
				mCommand.Parameters.Add(parameter.ToOdbc());
			}
		}
	}

	public sealed class OleDbDataReader
	{
		private OdbcDataReader mReader;

		internal OleDbDataReader(OdbcDataReader reader)
		{
			mReader = reader;
		}

		public object this[string name]
		{
			get { return mReader[name]; }
		}

		public bool Read()
		{
			return mReader.Read();
		}

		public void Close()
		{
			mReader.Close();
		}
	}
}
