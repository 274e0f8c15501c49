/*
 * Drives the e-mail pages of the running site through the Browser helper: logging in, getting
 * pages and posting their forms back. Mail is then checked in the files the local receiver stores
 * under run/mail/new. PostFile builds a multipart postback that carries the page's hidden fields,
 * the given fields and one text file, as used for the send-mail attachment. Each subject is made
 * unique so that ReceivedMail can pick its single stored mail. Settings tests check both the
 * page's alert script and a fresh login's view of the saved values.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The e-mail pages (012 server settings, 053 send mail, 054 Contact Us) on the started site: mails go
/// through the e-mail service of hosts/DataServices to the mail receiver (hosts/MailReceiver), which
/// stores them in run/mail/new of the checkout.
/// </summary>
public partial class WebSiteTests
{
    /// <summary>
    /// The name prefix every control of ContentPlaceHolder3 gets on a page with a master page.
    /// </summary>
    private const string Content = "ctl00$ContentPlaceHolder3$";

    internal partial class Browser
    {
        /// <summary>Posts the current page's form back as multipart/form-data, with one file in fileField.</summary>
        public Browser PostFile(string fileField, string fileName, string fileText, params string[] fields)
        {
            string boundary = Guid.NewGuid().ToString("N");
            var body = new StringBuilder();
            // Copies hidden inputs written in the order type, name, id, value. Their HTML-encoded
            // values are decoded before posting.
            foreach (Match input in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + input.Groups[1].Value + "\"\r\n\r\n" + WebUtility.HtmlDecode(input.Groups[2].Value) + "\r\n");
            // Fields come as name, value pairs: {"a", "1", "b", "2"} gives two parts, and an odd
            // count throws on the missing value.
            for (int i = 0; i < fields.Length; i += 2)
                body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fields[i] + "\"\r\n\r\n" + fields[i + 1] + "\r\n");
            // The file part comes last and is followed by the closing boundary with its trailing
            // "--".
            body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fileField + "\"; filename=\"" + fileName + "\"\r\nContent-Type: text/plain\r\n\r\n" + fileText + "\r\n--" + boundary + "--\r\n");
            HttpWebRequest request = WebRequest.CreateHttp(Url);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            return Send(request, Encoding.UTF8.GetBytes(body.ToString()));
        }
    }

    /// <summary>The mail the receiver stored with this subject.</summary>
    private static string ReceivedMail(string subject)
    {
        // Single throws if no stored mail, or more than one, has this subject line.
        return Directory.GetFiles(Path.Combine(SignedOn.Root(), "run", "mail", "new")).Select(File.ReadAllText).Single(text => text.Contains("Subject: " + subject));
    }

    [Fact]
    public void EmailServerSettingsAreSavedAndReadBackAndANonNumericPortSavesNothing()
    {
        Browser browser = LogIn("ADMIN", "admin").Get("EmailConnector/EmailServerConfiguration.aspx");
        // Configured (db/seed.sql): the settings are shown, their password hidden; Reset clears them for entry.
        string sender = Regex.Match(browser.Html, "value=\"([^\"]*)\"[^>]*name=\"ctl00\\$ContentPlaceHolder3\\$SenderAddressTextBox\"").Groups[1].Value;
        Assert.Contains("@", sender);
        // Image buttons post their click position as .x and .y fields; any coordinates work.
        browser.Post(Content + "ResetButton.x", "5", Content + "ResetButton.y", "5");
        Assert.DoesNotContain("value=\"" + sender + "\"", browser.Html);

        // The non-numeric port "25x" must give the error alert, and a fresh login must still show
        // the earlier sender, so nothing was saved.
        browser.Post(Content + "ServerNameTextBox", "127.0.0.1", Content + "SenderAddressTextBox", "reports@localhost",
            Content + "SenderPasswordTextBox", "secret", Content + "ServerPortText", "25x",
            Content + "OKButton.x", "5", Content + "OKButton.y", "5");
        Assert.Contains("alert('Error in saving Server Configuration')", browser.Html);
        Assert.Contains("value=\"" + sender + "\"", LogIn("ADMIN", "admin").Get("EmailConnector/EmailServerConfiguration.aspx").Html);

        browser.Post(Content + "ServerNameTextBox", "127.0.0.1", Content + "SenderAddressTextBox", "reports@localhost",
            Content + "SenderPasswordTextBox", "secret", Content + "ServerPortText", "2525",
            Content + "OKButton.x", "5", Content + "OKButton.y", "5");
        Assert.Contains("alert('Server Configuration saved')", browser.Html);

        string html = LogIn("ADMIN", "admin").Get("EmailConnector/EmailServerConfiguration.aspx").Html;
        Assert.Matches("value=\"127.0.0.1\"[^>]*name=\"ctl00\\$ContentPlaceHolder3\\$ServerNameTextBox\"", html);
        Assert.Matches("value=\"reports@localhost\"[^>]*name=\"ctl00\\$ContentPlaceHolder3\\$SenderAddressTextBox\"", html);
        Assert.Matches("value=\"2525\"[^>]*name=\"ctl00\\$ContentPlaceHolder3\\$ServerPortText\"", html);
        // After a save, the password box is disabled instead of showing its value.
        Assert.Matches("name=\"ctl00\\$ContentPlaceHolder3\\$SenderPasswordTextBox\" disabled=\"disabled\"", html);
    }

    [Fact]
    public void MailWithAnAttachmentSentFromSendEmailArrives()
    {
        string subject = "Results " + Guid.NewGuid().ToString("N");
        Browser browser = LogIn("ADMIN", "admin").Get("EmailConnector/SendEmail.aspx");
        // Adding an attachment is its own postback; the uploaded file then appears as an option of
        // the attachment list.
        browser.PostFile(Content + "FileUpload1", "results.txt", "pH 7.2", Content + "AddAttachButton.x", "5", Content + "AddAttachButton.y", "5");
        Assert.Contains(">results.txt</option>", browser.Html);

        browser.Post(Content + "FromTextBox", "lims@localhost", Content + "ToTextBox", "chemist@localhost", Content + "SubjectTextBox", subject,
            Content + "MessageTextBox", "The results are attached.", Content + "SendMailButton.x", "5", Content + "SendMailButton.y", "5");
        Assert.Contains("alert('Message has been sent successfully')", browser.Html);
        // Sending empties the attachment list.
        Assert.DoesNotContain(">results.txt</option>", browser.Html);

        string mail = ReceivedMail(subject);
        Assert.Contains("X-MailFrom: lims@localhost", mail);
        Assert.Contains("X-RcptTo: chemist@localhost", mail);
        Assert.Contains("The results are attached.", mail);
        Assert.Contains("filename=results.txt", mail);
        // The attachment body is base64 of the UTF-8 text, so the test looks for that encoding of
        // "pH 7.2".
        Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("pH 7.2")), mail);
    }

    [Fact]
    public void ContactUsMailGoesToTheAdministratorAddressWithTheUsersAddressToReplyTo()
    {
        string subject = "Question " + Guid.NewGuid().ToString("N");
        Browser browser = LogIn("ADMIN", "admin").Get("EmailConnector/SendMailPopup.aspx");
        // The popup's fields are posted under their bare names, without the Content prefix.
        browser.Post("SubjectTextBox", subject, "MessageTextBox", "How is a sample logged in?", "SendMailButton.x", "5", "SendMailButton.y", "5");
        Assert.Contains("alert('Message has been sent successfully')", browser.Html);

        // SYSMGR ADMINISTRATOR_EMAIL; the user's USERHEAD EMAIL_ADDRESS to reply to.
        string mail = ReceivedMail(subject);
        Assert.Contains("X-RcptTo: support@localhost", mail);
        Assert.Contains("Reply-To: admin@lab.localhost", mail);
        Assert.Contains("How is a sample logged in?", mail);
    }
}
