/*
 * Appends a plain-text record of an exception to a log file when the exception management block
 * calls Publish. The file name comes from the "fileName" config setting, falling back to the
 * current field value. The whole entry is built in a StringBuilder first and then written in a
 * single append.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.IO;
using Microsoft.ApplicationBlocks.ExceptionManagement;

namespace Caps.SubmitAPlan.ExceptionPublisher
{
    public class UniSAPLogfilePublisher : IExceptionPublisher
    {
        #region IExceptionPublisher Members
        /// <summary>
        /// Default log name, relative to the process's current directory; a configured name
        /// overwrites it and stays for later calls on this instance.
        /// </summary>
        private string m_LogName = "UniSap.log";
        void IExceptionPublisher.Publish(Exception exception, NameValueCollection AdditionalInfo, NameValueCollection ConfigSettings)
        {

            if (ConfigSettings != null)
            {
                // A missing or empty "fileName" setting keeps the name already held.
                if (ConfigSettings["fileName"] != null && ConfigSettings["fileName"].Length > 0)
                {
                    m_LogName = ConfigSettings["fileName"];
                }

            }
            StringBuilder sb = new StringBuilder();
            // The header and key/value lines appear only when AdditionalInfo is supplied;
            // otherwise the entry starts with the exception line.
            if (AdditionalInfo != null)
            {

                sb.AppendFormat("----- Exception Log entry ----- {0}", Environment.NewLine);
                sb.AppendFormat("{0}General Information {0}", Environment.NewLine);

                sb.AppendFormat("{0}Additional Info:", Environment.NewLine);

                foreach (string key in AdditionalInfo)
                {
                    sb.AppendFormat("{0}{1}: {2}", Environment.NewLine, key, AdditionalInfo.Get(key));
                }
            }
            if (exception != null)
            {
                // Only the Message is logged, with no stack trace or inner exceptions.
                sb.AppendFormat("{0}Exception Information {1}", Environment.NewLine, exception.Message);
            }
            else
            {
                sb.AppendFormat("{0}{0}No Exception.{0}", Environment.NewLine);
            }
            // FileMode.Append creates the file if it does not exist.
            using (FileStream file = File.Open(m_LogName, FileMode.Append, FileAccess.Write))
            {
                using (StreamWriter writer = new StreamWriter(file))
                {
                    writer.Write(sb.ToString());
                    writer.Close();
                    file.Close();
                }
            }
        }
        #endregion
    }
}
