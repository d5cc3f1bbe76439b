using System;

namespace Caps.SubmitAPlan
{
	/// <summary>
	/// An error of the interface that the listener answers by asking the gateway to resend the
	/// submission, such as a duplicate or a failed counter.
	/// </summary>
	public class UniSapException : ApplicationException
	{
		public UniSapException(string message) : base(message)
		{
		}

		public UniSapException(string message, Exception inner) : base(message, inner)
		{
		}
	}

	/// <summary>
	/// A failed database command. It is not a UniSapException, so the listener rethrows it.
	/// </summary>
	public class UniSapDataBaseException : ApplicationException
	{
		public UniSapDataBaseException(string message) : base(message)
		{
		}

		public UniSapDataBaseException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
