/*
 * Tests mail sending against a minimal SMTP server run on a background task on the loopback port
 * 2525. The first test starts the listener, sends one message through ReportSender on the test
 * thread, and then checks the envelope commands and headers that the server recorded. The second
 * test sends with no listener present and expects the failure in the trace instead of an
 * exception.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using AlveZa.Instrumentation.Mail;
using Xunit;

namespace AlveZa.Tests
{
    /// <summary>
    /// The mail section names 127.0.0.1 as the SMTP server, system.net mailSettings port 2525.
    /// </summary>
    public class MailTests
    {
        /// <summary>
        /// Public entry to the protected SendMessage, so the test can send one message with fixed
        /// To and Cc lists.
        /// </summary>
        public class ReportSender : AbstractMailSender
        {
            public void Send(string subject, string message, string[] to, string[] cc)
            {
                SendMessage(subject, message, to, cc, false);
            }
        }

        [Fact]
        public void MessageReachesTheConfiguredServer()
        {
            // The listener must be started before the send, so that the client's connection is
            // accepted instead of refused.
            var listener = new TcpListener(IPAddress.Loopback, 2525);
            listener.Start();
            string received;
            try
            {
                // Receive runs on a separate task while the test thread sends, because SendMessage
                // waits for each server reply.
                Task<string> conversation = Task.Run(() => Receive(listener));
                new ReportSender().Send("Weekly report", "All tasks done.", new[] { "ann@example.org" }, new[] { "bob@example.org" });
                // A 30-second cap keeps the test from hanging if the conversation never reaches
                // QUIT.
                Assert.True(conversation.Wait(TimeSpan.FromSeconds(30)));
                received = conversation.Result;
            }
            finally
            {
                // The listener is stopped in finally, so the port is freed even when the send or
                // the wait fails.
                listener.Stop();
            }

            // The envelope has a MAIL FROM line and one RCPT TO line for each recipient, counting
            // the Cc recipient as well.
            Assert.Contains("MAIL FROM:<robot@example.org>", received);
            Assert.Contains("RCPT TO:<ann@example.org>", received);
            Assert.Contains("RCPT TO:<bob@example.org>", received);
            Assert.Contains("From: robot@example.org", received);
            Assert.Contains("To: ann@example.org", received);
            Assert.Contains("Cc: bob@example.org", received);
            Assert.Contains("Subject: Weekly report", received);
            // The test expects this priority header inside the data block.
            Assert.Contains("X-Priority: 1", received);
            Assert.Contains("All tasks done.", received);
        }

        [Fact]
        public void UndeliverableMessageIsLoggedNotThrown()
        {
            // Nothing listens on the port in this test, so the send fails. Cc may be null here.
            string log = TraceLog.Of(() => new ReportSender().Send("Weekly report", "All tasks done.", new[] { "ann@example.org" }, null));

            // The failure must be logged with this text and the SmtpException type name, and must
            // not be thrown.
            Assert.Contains("Cannot send email message.", log);
            Assert.Contains("SmtpException", log);
        }

        /// <summary>Answers one SMTP conversation and returns all that the client sent.</summary>
        private static string Receive(TcpListener listener)
        {
            // Only one client is accepted. The reader and writer share the connection's stream,
            // and AutoFlush sends each reply at once, so the client is never left waiting.
            using (TcpClient client = listener.AcceptTcpClient())
            using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
            using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                var received = new StringBuilder();
                bool inData = false;
                string line;
                // SMTP clients wait for the server greeting before sending anything, so it has to
                // go first.
                writer.WriteLine("220 localhost");
                while ((line = reader.ReadLine()) != null)
                {
                    // Every line the client sends is kept, including the message headers and body
                    // that follow DATA.
                    received.AppendLine(line);
                    if (inData)
                    {
                        // While in the data block, a line holding only "." ends the message, and
                        // only that line gets a 250 reply. Body lines get no reply at all.
                        inData = line != ".";
                        if (!inData) writer.WriteLine("250 OK");
                    }
                    else if (line.StartsWith("DATA", StringComparison.OrdinalIgnoreCase))
                    {
                        inData = true;
                        // The 354 reply invites the message content, and from here on, lines are
                        // read as data until the lone ".".
                        writer.WriteLine("354 Go ahead");
                    }
                    else if (line.StartsWith("QUIT", StringComparison.OrdinalIgnoreCase))
                    {
                        // The reply is sent before the loop ends, so the client can close
                        // normally.
                        writer.WriteLine("221 Bye");
                        break;
                    }
                    else
                    {
                        // Any other command, such as EHLO, MAIL or RCPT, is simply accepted.
                        writer.WriteLine("250 OK");
                    }
                }
                return received.ToString();
            }
        }
    }
}
