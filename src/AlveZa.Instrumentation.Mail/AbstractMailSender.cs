/*
 * Builds a MailMessage from the caller's subject, body and recipients, taking the sender, priority
 * and body encoding from MailConfigurationManager, then sends it through a new SmtpClient for the
 * configured server. Subclasses call either SendMessage overload, and the single-recipient one
 * delegates to the list form. SMTP failures are logged rather than thrown, and the message is
 * disposed whether or not sending succeeds.
 */
using System.Collections.Generic;
using System.Net.Mail;
using AlveZa.Instrumentation.Logging;
using AlveZa.Instrumentation.Mail.Configuration;

namespace AlveZa.Instrumentation.Mail
{
  public abstract class AbstractMailSender
  {
    protected virtual void SendMessage(string subject, string message, IEnumerable<string> toList, IEnumerable<string> ccList, bool isHtml)
    {
      // Built before the try, so an invalid address raises an exception here that reaches the
      // caller rather than the catch below.
      MailMessage msg = this.CreateMailMessage(subject, message, toList, ccList, isHtml);

      try
      {
          using (SmtpClient client = new SmtpClient(MailConfigurationManager.SmtpServer))
          {
              client.Send(msg);
          }
      }
      catch (SmtpException ex)
      {
          // Only SmtpException is swallowed, so the caller is not told the send failed; other
          // exception types still propagate after the finally block.
          Logger.Error("Cannot send email message.", ex);
      }
      finally
      {
          msg.Dispose();
      }
    }

    protected virtual void SendMessage(string subject, string message, string to, bool isHtml)
    {
        IList<string> toList = new List<string>();
        toList.Add(to);

        this.SendMessage(subject, message, toList, null, isHtml);
    }

    private MailMessage CreateMailMessage(string subject, string message, IEnumerable<string> toList, IEnumerable<string> ccList, bool isHtml)
    {
        MailMessage msg = new MailMessage();
        msg.From = new MailAddress(MailConfigurationManager.From);
        foreach (string to in toList)
        {
            msg.To.Add(to);
        }
        // Null means no CC recipients, which is what the single-recipient overload passes.
        if (ccList != null)
        {
            foreach (string cc in ccList)
            {
                msg.CC.Add(cc);
            }
        }
        msg.Priority = MailConfigurationManager.Priority;
        msg.BodyEncoding = MailConfigurationManager.Encoding;
        msg.Subject = subject;
        msg.IsBodyHtml = isHtml;
        msg.Body = message;

        return msg;
    }
  }
}
