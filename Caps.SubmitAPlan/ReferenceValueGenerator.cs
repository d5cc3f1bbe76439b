using System;
using System.Data;
using System.Data.OleDb;
using System.Text.RegularExpressions;
using DataGateADO;

namespace Caps.SubmitAPlan
{
	/// <summary>
	/// Builds reference values from the counters in CNTRNAME and CNTR. A syntax such as
	/// "BC/{YY}/{CNTR:5}" gives "BC/26/00001": {YYYY} and {YY} are the year, {CNTR:n} is the
	/// counter's value zero-padded to n digits and {PARENT} copies the parent reference.
	/// </summary>
	public sealed class ReferenceValueGenerator
	{
		private ReferenceValueGenerator()
		{
		}

		/// <summary>
		/// Reads the counter row of the module and case type; none found is an error.
		/// </summary>
		public static CounterName getCounterNameForModuleAndCaseType(string moduleCode, string caseType)
		{
			string strSQL = @"SELECT KEYVAL,MODULECODE,RECORDCLASS,CNTRNAME,REFVALSYNTAX,U_VERSION FROM CNTRNAME WHERE MODULECODE=? AND RECORDCLASS=?";

			OleDbParameter ModuleCode = new OleDbParameter("ModuleCode",OleDbType.VarChar,10);
			ModuleCode.Value = moduleCode;

			OleDbParameter RecordClass = new OleDbParameter("RecordClass",OleDbType.VarChar,10);
			RecordClass.Value = caseType;

			OleDbDataReader dr = OleDbHelper.ExecuteReader(DBConnectionManager.DBConnection,CommandType.Text,strSQL,ModuleCode,RecordClass);
			try
			{
				if (!dr.Read())
				{
					throw new UniSapDataBaseException("No counter found for module " + moduleCode + " and case type " + caseType);
				}
				CounterName counterName = new CounterName();
				counterName.KeyVal = dr["KEYVAL"].ToString();
				counterName.ModuleCode = dr["MODULECODE"].ToString();
				counterName.RecordClass = dr["RECORDCLASS"].ToString();
				counterName.CntrName = dr["CNTRNAME"].ToString();
				counterName.RefValSyntax = dr["REFVALSYNTAX"].ToString();
				counterName.U_VERSION = dr["U_VERSION"].ToString();
				return counterName;
			}
			finally
			{
				dr.Close();
			}
		}

		/// <summary>
		/// Replaces every directive of the syntax. When advanceCounter is true the counter is
		/// first advanced and its new value used, else its current value.
		/// </summary>
		public static string escapeAllRefValSyntaxDirectives(string refValSyntax, string parentReference, string cntrName, bool advanceCounter)
		{
			string counterValue = getCounterValue(cntrName, advanceCounter).ToString();
			DateTime now = DateTime.Now;
			string referenceValue = refValSyntax.Replace("{YYYY}", now.ToString("yyyy")).Replace("{YY}", now.ToString("yy")).Replace("{PARENT}", parentReference);

			foreach (Match directive in Regex.Matches(referenceValue, @"\{CNTR:(\d+)\}"))
			{
				referenceValue = referenceValue.Replace(directive.Value, counterValue.PadLeft(int.Parse(directive.Groups[1].Value), '0'));
			}
			return referenceValue;
		}

		private static decimal getCounterValue(string cntrName, bool advanceCounter)
		{
			OleDbParameter CntrName = new OleDbParameter("CntrName",OleDbType.VarChar,30);
			CntrName.Value = cntrName;

			if (advanceCounter && OleDbHelper.ExecuteNonQuery(null,DBConnectionManager.DBConnection,CommandType.Text,@"UPDATE CNTR SET CNTRVAL=CNTRVAL+1 WHERE CNTRNAME=?",CntrName) != 1)
			{
				throw new UniSapDataBaseException("Unable to advance counter " + cntrName);
			}

			OleDbDataReader dr = OleDbHelper.ExecuteReader(DBConnectionManager.DBConnection,CommandType.Text,@"SELECT CNTRVAL FROM CNTR WHERE CNTRNAME=?",CntrName);
			try
			{
				if (!dr.Read())
				{
					throw new UniSapDataBaseException("No counter found named " + cntrName);
				}
				return Convert.ToDecimal(dr["CNTRVAL"]);
			}
			finally
			{
				dr.Close();
			}
		}
	}
}
