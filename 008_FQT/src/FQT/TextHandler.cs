using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Languages;
using Net.Pelsanex.NRtfTree.Core;

namespace FQT
{
	/// <summary>
	/// What the text hot key does: takes the selected text of the window that has the focus,
	/// decrypts it when it is an FQT package (DecryptForm) or a PGP message (PgpKeyPassword),
	/// otherwise encrypts it with a password (EncryptForm, FQTCrypto), and puts the result in its
	/// place; where it can't be put back, ReadOnlyForm shows it.
	/// </summary>
	public class TextHandler
	{
		public enum TextKind { FQTPackage, PGPMessage, PlainText }

		private readonly Form parent;
		private readonly LanguageManager languageManager;

		public TextHandler(Form parent, LanguageManager languageManager)
		{
			this.parent = parent;
			this.languageManager = languageManager;
		}

		public static TextKind Classify(string text)
		{
			if (new FQTCrypto().IsFQTPackage(text))
				return TextKind.FQTPackage;
			if (text.Contains("-----BEGIN PGP MESSAGE-----") && text.Contains("-----END PGP MESSAGE-----"))
				return TextKind.PGPMessage;
			return TextKind.PlainText;
		}

		public void EncryptDecryptText(object sender, EventArgs e)
		{
			// The window the text came from is noted before a dialog takes the focus.
			Control source = FocusedControl();
			string text = CopySelection(source);
			if (string.IsNullOrEmpty(text))
				return;
			TextKind kind = Classify(text);
			string result = null;
			switch (kind)
			{
				case TextKind.FQTPackage:
					DecryptForm decrypt = new DecryptForm(text, languageManager);
					if (decrypt.ShowDialog(parent) == DialogResult.OK)
						result = decrypt.fqtDecrypted;
					break;
				case TextKind.PGPMessage:
					// PGP armor is decrypted only with CRLF line ends.
					PgpKeyPassword pgp = new PgpKeyPassword(text.Replace("\r\n", "\n").Replace("\n", "\r\n"), languageManager);
					if (pgp.ShowDialog(parent) == DialogResult.OK)
						result = pgp.sResult;
					break;
				default:
					EncryptForm encrypt = new EncryptForm(languageManager);
					if (encrypt.ShowDialog(parent) == DialogResult.OK)
						result = new FQTCrypto().Encrypt(text, encrypt.textBoxXPassword.Text).Replace("\n", Environment.NewLine);
					break;
			}
			if (result != null && !PasteBack(source, result))
				new ReadOnlyForm(kind == TextKind.PlainText, result).Show();
		}

		// The focused control of this program's window that has the focus, if any.
		private static Control FocusedControl()
		{
			Form form = Form.ActiveForm;
			foreach (Form open in Application.OpenForms)
				if (form == null && open.ContainsFocus)
					form = open;
			Control c = form;
			while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null)
				c = ((ContainerControl)c).ActiveControl;
			return c == form ? null : c;
		}

		// A text box of this program gives its selection (or all its text); any other window is
		// asked to copy it (Ctrl+C) and the clipboard read, as text or from RTF.
		private string CopySelection(Control source)
		{
			TextBoxBase box = source as TextBoxBase;
			if (box != null)
				return box.SelectionLength > 0 ? box.SelectedText : box.Text;
			try
			{
				SendKeys.SendWait("^c");
				if (Clipboard.ContainsText(TextDataFormat.UnicodeText))
					return Clipboard.GetText(TextDataFormat.UnicodeText);
				if (Clipboard.ContainsText(TextDataFormat.Rtf))
					return PlainText(Clipboard.GetText(TextDataFormat.Rtf));
			}
			catch (Exception)
			{
			}
			return null;
		}

		/// <summary>The text of an RTF document: its text tokens, outside the font, colour and style tables.</summary>
		public static string PlainText(string rtf)
		{
			StringBuilder text = new StringBuilder();
			RtfLex lex = new RtfLex(new StringReader(rtf));
			int depth = 0, skipFrom = -1;
			for (RtfToken token = lex.NextToken(); token.Type != RtfTokenType.Eof; token = lex.NextToken())
			{
				if (token.Type == RtfTokenType.GroupStart)
					depth++;
				else if (token.Type == RtfTokenType.GroupEnd)
				{
					if (depth-- == skipFrom)
						skipFrom = -1;
				}
				else if (skipFrom >= 0)
					continue;
				else if (token.Type == RtfTokenType.Keyword && (token.Key == "fonttbl" || token.Key == "colortbl" || token.Key == "stylesheet" || token.Key == "info"))
					skipFrom = depth;
				else if (token.Type == RtfTokenType.Keyword && (token.Key == "par" || token.Key == "line"))
					text.Append(Environment.NewLine);
				else if (token.Type == RtfTokenType.Keyword && token.Key == "tab")
					text.Append('\t');
				else if (token.Type == RtfTokenType.Control && token.Key == "'" && token.HasParameter)
					text.Append(Encoding.GetEncoding(1252).GetString(new[] { (byte)token.Parameter }));
				else if (token.Type == RtfTokenType.Text)
					text.Append(token.Key);
			}
			return text.ToString();
		}

		// Puts the result in place of the selection: in a text box of this program directly (not
		// in a read-only one), elsewhere through the clipboard (Ctrl+V). False when it can't.
		private bool PasteBack(Control source, string result)
		{
			TextBoxBase box = source as TextBoxBase;
			if (box != null)
			{
				if (box.ReadOnly)
					return false;
				if (box.SelectionLength == 0)
					box.SelectAll();
				box.SelectedText = result;
				return true;
			}
			if (source != null)
				return false;
			try
			{
				Clipboard.SetText(result);
				SendKeys.SendWait("^v");
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
