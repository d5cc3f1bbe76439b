using System;
using System.Web;
using System.Data.OleDb;
using System.Security.Principal;
using Microsoft.ApplicationBlocks.ExceptionManagement;

namespace Caps.SubmitAPlan
{
	/// <summary>
	/// Summary description for CounterManager.
	/// </summary>
	public sealed class CounterManager
	{
		private CounterManager()
		{
		}

		/// <summary>
		/// GetNewSubmitAPlanReference - Retreives an application reference from a counter in the database
		/// </summary>
		/// <returns></returns>
		public static string GetNewSubmitAPlanReference()
		{
			CounterName counterName;
			string applicationReference;

			try
			{
				// Work out which counter to use
				counterName = ReferenceValueGenerator.getCounterNameForModuleAndCaseType("BC", "SAP");

				// Retreive the reference value from the counter
				applicationReference = ReferenceValueGenerator.escapeAllRefValSyntaxDirectives(counterName.RefValSyntax, "", counterName.CntrName, true);

				return applicationReference;
			}
			catch(Exception ex)
			{
				// Any failure is rethrown as UniSapException, so the listener treats it as a
				// retryable submission.
				UniSapException newex = new UniSapException("Unable to create new reference", ex);
				ExceptionManager.Publish(newex);
				throw newex;
			}
		}
	}

	/// <summary>
	/// Plain field holder for one counter row.
	/// </summary>
	public class CounterName
	{
		public string KeyVal;
		public string ModuleCode;
		public string RecordClass;
		public string CntrName;
		public string RefValSyntax;
		public string U_VERSION;
	}
}
