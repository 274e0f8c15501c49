using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.ServiceModel;
using PRILETOR.LWServiceContracts;
using PRILETOR.LWServiceDataContracts;

namespace LWPlatform
{
    /// <summary>
    /// The e-mail service EmailServer and the IMC service send through: each client session connects
    /// its user, and mails go out over the SMTP server that EmailServer keeps in that user's SYSMGR.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession)]
    public class LWEmailService : ILWEmailService
    {
        /// <summary>
        /// What SendEmail returns for a mail handed to the SMTP server.
        /// </summary>
        private const int Sent = -1;

        private LWUser theLWUser;

        public void ConnectToLWService(LWUser theLWUser)
        {
            this.theLWUser = theLWUser;
        }

        /// <summary>
        /// Sends the mail (HTML body) from its own address, else from the configured sender; a
        /// failure reaches the client as a fault.
        /// </summary>
        public int SendEmail(LWMailMessage theMailMessage)
        {
            try
            {
                EmailServer server = new EmailServer(theLWUser.ConnectionString);
                server.GetServerConfig();
                using (MailMessage mail = new MailMessage())
                {
                    mail.From = new MailAddress(theMailMessage.From != null ? theMailMessage.From.Address : server.SenderAddress);
                    if (theMailMessage.ReplyTo != null)
                    {
                        mail.ReplyToList.Add(theMailMessage.ReplyTo.Address);
                    }

                    theMailMessage.To.ForEach(address => mail.To.Add(address.Address));
                    theMailMessage.CC.ForEach(address => mail.CC.Add(address.Address));
                    theMailMessage.Bcc.ForEach(address => mail.Bcc.Add(address.Address));
                    theMailMessage.Attachments.ForEach(file => mail.Attachments.Add(new Attachment(new MemoryStream(file.Content), file.Name)));
                    mail.Subject = theMailMessage.Subject;
                    mail.Body = theMailMessage.Body;
                    mail.IsBodyHtml = true;

                    using (SmtpClient client = new SmtpClient(server.ServerName, server.ServerPort))
                    {
                        client.EnableSsl = server.IsUseSSL;
                        if (!string.IsNullOrEmpty(server.SenderPassword))
                        {
                            client.Credentials = new NetworkCredential(server.SenderAddress, server.SenderPassword);
                        }

                        client.Send(mail);
                    }
                }

                return Sent;
            }
            catch (System.Exception ex)
            {
                throw new FaultException<LWError>(LWError.GetLWError(ex), new FaultReason(new FaultReasonText(ex.Message, CultureInfo.InvariantCulture)));
            }
        }
    }
}
