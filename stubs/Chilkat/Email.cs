// Stand-in for Chilkat.Email and Chilkat.Charset (a commercial component that no registry serves):
// only the members the project calls, the mail work done by MimeKit.
using System;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;

namespace Chilkat
{
	public class Email
	{
		private MimeMessage message;

		/// <summary>The charset the caller prefers; MimeKit decodes each part by its own charset.</summary>
		public string Charset { get; set; }

		public bool LoadEml(string path)
		{
			try
			{
				message = MimeMessage.Load(Zip.Local(path));
				return true;
			}
			catch (Exception)
			{
				message = null;
				return false;
			}
		}

		public string Subject { get { return message == null ? null : message.Subject; } }

		public bool HasHtmlBody() { return message != null && message.HtmlBody != null; }

		public bool HasPlainTextBody() { return message != null && message.TextBody != null; }

		public string GetPlainTextBody() { return message == null ? null : message.TextBody; }

		/// <summary>
		/// Writes the HTML body to dir\htmlFile and the inline parts it names by cid: to
		/// dir\partsDir, pointing the HTML at those files.
		/// </summary>
		public bool UnpackHtml(string dir, string htmlFile, string partsDir)
		{
			if (!HasHtmlBody())
				return false;
			dir = Zip.Local(dir);
			string html = message.HtmlBody;
			foreach (MimePart part in message.BodyParts.OfType<MimePart>())
			{
				if (part.ContentId == null || part.IsAttachment || !html.Contains("cid:" + part.ContentId))
					continue;
				string name = part.FileName ?? part.ContentId;
				Directory.CreateDirectory(Path.Combine(dir, partsDir));
				using (FileStream fs = File.Create(Path.Combine(dir, partsDir, name)))
					part.Content.DecodeTo(fs);
				html = html.Replace("cid:" + part.ContentId, partsDir + "/" + name);
			}
			File.WriteAllText(Path.Combine(dir, htmlFile), html, Encoding.UTF8);
			return true;
		}

		/// <summary>Saves each attachment under its file name in dir.</summary>
		public bool SaveAllAttachments(string dir)
		{
			if (message == null)
				return false;
			dir = Zip.Local(dir);
			int n = 0;
			foreach (MimePart part in message.Attachments.OfType<MimePart>())
			{
				Directory.CreateDirectory(dir);
				string name = Path.GetFileName(part.FileName ?? ("attachment" + ++n));
				using (FileStream fs = File.Create(Path.Combine(dir, name)))
					part.Content.DecodeTo(fs);
			}
			return true;
		}
	}

	public class Charset
	{
		public string FromCharset { get; set; }
		public string ToCharset { get; set; }

		/// <summary>Keeps no licence state: the stand-in has nothing to unlock.</summary>
		public bool UnlockComponent(string code) { return true; }

		public string CodePageToCharset(int codePage) { return Encoding.GetEncoding(codePage).WebName; }

		/// <summary>Decodes bytes in FromCharset.</summary>
		public string ConvertToUnicode(byte[] data) { return Encoding.GetEncoding(FromCharset).GetString(data); }
	}
}
