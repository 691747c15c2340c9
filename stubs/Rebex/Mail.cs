// Stand-in for Rebex.Mail (MailMessage, Attachment, address lists) from the Rebex mail components.
// Messages are built and read with MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using MimeKit;

namespace Rebex.Mail
{
    /// <summary>A list of mail addresses, set from a string such as "a@x.com, Name &lt;b@y.com&gt;".</summary>
    public class MailAddressCollection
    {
        internal readonly InternetAddressList List;

        public MailAddressCollection() { List = new InternetAddressList(); }

        internal MailAddressCollection(InternetAddressList list) { List = list; }

        public static implicit operator MailAddressCollection(string addresses)
        {
            var collection = new MailAddressCollection();
            if (!string.IsNullOrWhiteSpace(addresses))
            {
                collection.List.AddRange(InternetAddressList.Parse(addresses.Trim().Trim(',', ';').Trim()));
            }
            return collection;
        }

        public override string ToString()
        {
            return List.ToString();
        }
    }

    /// <summary>A file attached to a message; the content is read when the attachment is made.</summary>
    public class Attachment
    {
        internal readonly string FileName;
        internal readonly byte[] Content;

        public Attachment(string path)
        {
            Content = File.ReadAllBytes(path);
            FileName = Path.GetFileName(path.Replace('\\', Path.DirectorySeparatorChar));
        }

        public Attachment(Stream stream, string fileName)
        {
            var memory = new MemoryStream();
            stream.CopyTo(memory);
            Content = memory.ToArray();
            FileName = fileName;
        }
    }

    public class AttachmentCollection : List<Attachment>
    {
    }

    public class MailMessage
    {
        public MailAddressCollection From { get; set; } = new MailAddressCollection();
        public MailAddressCollection To { get; set; } = new MailAddressCollection();
        public MailAddressCollection CC { get; set; } = new MailAddressCollection();
        public MailAddressCollection Bcc { get; set; } = new MailAddressCollection();
        public string Subject { get; set; } = "";
        /// <summary>
        /// Only a plain-text body is kept here; Rebex's MailMessage also has BodyHtml.
        /// </summary>
        public string BodyText { get; set; } = "";
        public AttachmentCollection Attachments { get; } = new AttachmentCollection();

        /// <summary>Writes the message in MIME format.</summary>
        public void Save(Stream output)
        {
            ToMime().WriteTo(output);
        }

        internal MimeMessage ToMime()
        {
            var message = new MimeMessage();
            message.From.AddRange(From.List);
            message.To.AddRange(To.List);
            message.Cc.AddRange(CC.List);
            message.Bcc.AddRange(Bcc.List);
            message.Subject = Subject ?? "";
            var builder = new BodyBuilder { TextBody = BodyText ?? "" };
            foreach (Attachment attachment in Attachments)
            {
                builder.Attachments.Add(attachment.FileName, attachment.Content);
            }
            message.Body = builder.ToMessageBody();
            return message;
        }

        internal static MailMessage FromMime(MimeMessage mime)
        {
            var message = new MailMessage
            {
                From = new MailAddressCollection(mime.From),
                To = new MailAddressCollection(mime.To),
                CC = new MailAddressCollection(mime.Cc),
                Subject = mime.Subject ?? "",
                BodyText = mime.TextBody ?? "",
            };
            foreach (MimeEntity entity in mime.Attachments)
            {
                if (entity is MimePart part)
                {
                    var content = new MemoryStream();
                    part.Content.DecodeTo(content);
                    content.Position = 0;
                    message.Attachments.Add(new Attachment(content, part.FileName ?? "attachment"));
                }
            }
            return message;
        }
    }
}
