/*
 * Emails a text summary of an exception through a configured SMTP server when the exception
 * management block calls Publish. Publish checks the config settings and, only if a server and
 * recipient are present, asks BuildExceptionMailMessage for the message and sends it. The body
 * uses the same layout as the log file publisher, with a fixed subject line.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Web.Mail;
using Microsoft.ApplicationBlocks.ExceptionManagement;

namespace Caps.SubmitAPlan.ExceptionPublisher
{
    public class UniSAPSmtpPublisher : IExceptionPublisher
    {

        #region IExceptionPublisher Members

        void IExceptionPublisher.Publish(Exception exception, NameValueCollection AdditionalInfo, NameValueCollection ConfigSettings)
        {
            //check for config values
            //check for smtp server
            if (ConfigSettings != null && ConfigSettings["smtpserver"] != null && ConfigSettings["smtpserver"].Length > 0 && ConfigSettings["to"] != null && ConfigSettings["to"].Length > 0)
            {
                // SmtpServer is static, so this setting applies to every later SmtpMail.Send in
                // the process.
                SmtpMail.SmtpServer = ConfigSettings["smtpserver"];
                MailMessage msg = BuildExceptionMailMessage(exception, AdditionalInfo, ConfigSettings);

                SmtpMail.Send(msg);
            }

        }

        /// <summary>
        /// Expects ConfigSettings to be non-null and to hold "to", which Publish has already
        /// checked.
        /// </summary>
        private MailMessage BuildExceptionMailMessage(Exception exception, NameValueCollection AdditionalInfo, NameValueCollection ConfigSettings)
        {
            MailMessage msg = new MailMessage();
            StringBuilder sb = new StringBuilder();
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
                // As in the log publisher, only the exception's Message is included.
                sb.AppendFormat("{0}Exception Information {1}", Environment.NewLine, exception.Message);
            }
            else
            {
                sb.AppendFormat("{0}{0}No Exception.{0}", Environment.NewLine);
            }
            msg.Body = sb.ToString();
            msg.Subject = "The UNI-form Submit a plan interface has raised an error";

            // The "to" value is used exactly as configured.
            msg.To = ConfigSettings["to"];

            // An empty or missing "from" setting falls back to the fixed sender name below.
            if (ConfigSettings["from"] != null && ConfigSettings["from"].Length > 0)
            {
                msg.From = ConfigSettings["from"];
            }
            else
            {
                msg.From = "UniformSAPInterface";
            }

            return msg;
        }

        #endregion
    }
}
