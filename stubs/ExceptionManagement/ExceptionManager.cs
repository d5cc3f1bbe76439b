// Stand-in for the Exception Management Application Block, which no package registry serves:
// only the members that this program and its publishers call, written from those callers.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Reflection;
using System.Xml;

namespace Microsoft.ApplicationBlocks.ExceptionManagement
{
	/// <summary>
	/// A publisher that ExceptionManager creates by name from the program's config file.
	/// </summary>
	public interface IExceptionPublisher
	{
		void Publish(Exception exception, NameValueCollection additionalInfo, NameValueCollection configSettings);
	}

	/// <summary>
	/// Hands the "exceptionManagement" section of the config file to ExceptionManager as it is.
	/// </summary>
	public class ExceptionManagerSectionHandler : IConfigurationSectionHandler
	{
		public object Create(object parent, object configContext, XmlNode section)
		{
			return section;
		}
	}

	/// <summary>
	/// Publishes an exception to every publisher that the "exceptionManagement" section lists, as
	/// &lt;publisher assembly="..." type="..." other attributes /&gt;.
	/// </summary>
	public sealed class ExceptionManager
	{
		private ExceptionManager()
		{
		}

		/// <summary>
		/// Never throws: a publisher that fails is reported on standard error and the others still
		/// run. With no section, the exception itself goes to standard error.
		/// </summary>
		public static void Publish(Exception exception)
		{
			try
			{
				XmlNode section = ConfigurationManager.GetSection("exceptionManagement") as XmlNode;
				if (section == null)
				{
					Console.Error.WriteLine(exception);
					return;
				}
				foreach (XmlNode node in section.SelectNodes("publisher"))
				{
					try
					{
						NameValueCollection configSettings = new NameValueCollection();
						foreach (XmlAttribute attribute in node.Attributes)
						{
							if (attribute.Name != "assembly" && attribute.Name != "type")
							{
								configSettings.Add(attribute.Name, attribute.Value);
							}
						}
						Type publisherType = Assembly.Load(node.Attributes["assembly"].Value).GetType(node.Attributes["type"].Value, true);
						IExceptionPublisher publisher = (IExceptionPublisher)Activator.CreateInstance(publisherType);
						publisher.Publish(exception, BuildAdditionalInfo(), configSettings);
					}
					catch (Exception publisherException)
					{
						Console.Error.WriteLine("Exception publisher failed: " + publisherException);
					}
				}
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex);
				Console.Error.WriteLine(exception);
			}
		}

		private static NameValueCollection BuildAdditionalInfo()
		{
			NameValueCollection additionalInfo = new NameValueCollection();
			additionalInfo.Add("MachineName", Environment.MachineName);
			additionalInfo.Add("TimeStamp", DateTime.Now.ToString());
			additionalInfo.Add("AppDomainName", AppDomain.CurrentDomain.FriendlyName);
			additionalInfo.Add("ThreadIdentity", System.Threading.Thread.CurrentPrincipal.Identity.Name);
			return additionalInfo;
		}
	}
}
