/*
 * Packs an email into a password-protected zip archive and reads it back, using Chilkat's Zip and
 * Email components. EncryptZipFile writes the raw EML to a fresh temp folder. Chilkat then unpacks
 * the HTML body there, or a plain-text body is wrapped in HTML, and the attachments are saved
 * alongside. The whole folder is zipped and the folder is deleted. DecryptZipFile opens such an
 * archive with the same passphrase and returns only the inflated Email.eml entry. A second set of
 * members walks a parsed MIME tree and collects decoded parts into the shared attachments list,
 * which each public entry point resets before use.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using Elnovik.Base;
using Elnovik.Mime;
using Chilkat;

namespace Crypto {
    public class CWinZipCrypto
    {
	    
	    /// <summary>
	    /// Prefix for generated names of parts that carry neither a Content-Type name nor a
	    /// Content-Disposition filename; CreateAttachment appends attachment_number to it.
	    /// </summary>
	    private const string attachment_default_name = "Galtatec_attachment";
	    /// <summary>
	    /// Neither public method resets this counter, so generated names keep counting up across
	    /// calls on the same instance.
	    /// </summary>
	    private int attachment_number;
	    /// <summary>
	    /// Holds FileAttachment items added by CreateAttachment while GetBodyHTML walks a message;
	    /// both ExtractAttachmentsAndAddToZip overloads and ExtractFileFromMessage read from it.
	    /// </summary>
	    private ArrayList attachments;
	    /// <summary>
	    /// One decoded MIME part: the decoded file name, its Content-ID with a "cid:" prefix, and
	    /// the decoded bytes.
	    /// </summary>
	    private class FileAttachment {
		    public byte[] attachment_data;
		    public string attachment_name;
		    public string cid;
		    public FileAttachment(string attachment_name, string cid, byte[] attachment_data){
			    this.attachment_data = attachment_data;
			    this.attachment_name = attachment_name;
			    this.cid = cid;
		    }
	    }
	    
	public CWinZipCrypto() {
	    attachments = new ArrayList();
	}
	
    /// <summary>
    /// When bAes is true the archive uses 256-bit AES; otherwise it uses PasswordProtect with
    /// Encryption 0. The return value is the complete zip as bytes.
    /// </summary>
    public byte[] EncryptZipFile(byte[] emlData, byte[] passphrase, bool bAes){
	    attachments = new ArrayList();
	    byte[] zipbuff = CreateWinZipData(emlData, passphrase, bAes);
	    return zipbuff;
    }
    
    /// <summary>
    /// Returns null when the archive has no entry named exactly Email.eml. Other entries, such as
    /// the HTML copy and attachments, are ignored.
    /// </summary>
    public byte[] DecryptZipFile(byte[] zipFile, byte[] passphrase){
	    attachments = new ArrayList();
	    byte[] emailData = null;
	    Chilkat.Zip zip = new Chilkat.Zip();
	    zip.UnlockComponent("CHILKAT_ZIP_UNLOCK_CODE");
	    // The passphrase bytes are read as UTF-16 (Encoding.Unicode), matching CreateWinZipData;
	    // for example "ab" must arrive as the four bytes 61 00 62 00.
	    zip.SetPassword(System.Text.Encoding.Unicode.GetString(passphrase));
	    zip.OpenFromMemory(zipFile);
	    Chilkat.ZipEntry email = zip.GetEntryByName("Email.eml");
	    if (email == null) { return null; }
	    // Inflate decompresses the entry using the password set above and returns its bytes.
	    emailData = email.Inflate();
	    return emailData;
    }
    
    /// <summary>
    /// The order matters: encryption settings and password are set first, then files are written to
    /// a private temp folder, appended, compressed to memory, and finally the folder is removed.
    /// </summary>
    private byte[] CreateWinZipData(byte[] emlData, byte[] passphrase, bool bAes){
	    Chilkat.Zip zip = new Chilkat.Zip();
	    zip.UnlockComponent("CHILKAT_ZIP_UNLOCK_CODE");
	    Chilkat.Charset chilkatCharset = new Chilkat.Charset();
	    chilkatCharset.UnlockComponent("CHILKAT_CHARSET_UNLOCK_CODE");
	    byte[] zipbuff = null;
	    if (bAes){
		    zip.Encryption = 4;
		    zip.EncryptKeyLength = 256;
	    }
	    else {
		    zip.PasswordProtect = true;
		    zip.Encryption = 0;
	    }
	    // The password is set before AppendFiles so every appended entry is protected.
	    zip.SetPassword(System.Text.Encoding.Unicode.GetString(passphrase));
	    string temp_dir = Path.GetTempPath();
	    DirectoryInfo di = new DirectoryInfo(temp_dir);
	    // A new GUID-named subfolder per call keeps concurrent calls from overwriting each other's
	    // Email.eml and Attachments.
	    di = di.CreateSubdirectory("Galtatec_" + System.Guid.NewGuid().ToString());
	    temp_dir = di.FullName;
	
	    // The raw bytes go to disk because LoadEml below reads from a path; paths are joined with
	    // a backslash.
	    FileStream fsEml = new FileStream(temp_dir + "\\Email.eml", FileMode.Create);
	    fsEml.Write(emlData, 0, emlData.Length);
	    fsEml.Close();	    
	    Chilkat.Email emailObj = new Chilkat.Email();
	    // The charset is set before LoadEml.
	    emailObj.Charset = chilkatCharset.CodePageToCharset(65001);//65001 UTF8
	    emailObj.LoadEml(temp_dir + "\\Email.eml");
	    
	    // With an HTML body, UnpackHtml writes Email.html and puts related files in the
	    // Attachments subfolder. If the message has neither an HTML nor a plain body, no
	    // Email.html is produced.
	    if (emailObj.HasHtmlBody()){
		    emailObj.UnpackHtml(temp_dir, "Email.html", "Attachments");
	    }
	    else if (emailObj.HasPlainTextBody()){
		    FileStream sourceStream = new FileStream(temp_dir + "\\Email.html", FileMode.Create);
		    StringBuilder wrapperHTML = new StringBuilder();
		    // The subject and body are XML-escaped so their text cannot form markup, and <pre>
		    // keeps the plain text's line breaks.
		    wrapperHTML.AppendFormat("<html><head><META http-equiv=Content-Type content=\"text/html; charset=utf-8\"><title>{0}</title></head>" +
									    "<body><pre>{1}</pre></body></html>",
									    System.Security.SecurityElement.Escape(emailObj.Subject),
									    System.Security.SecurityElement.Escape(emailObj.GetPlainTextBody()));
		    byte[] header = Encoding.UTF8.GetBytes(wrapperHTML.ToString());
		    sourceStream.Write(header, 0, header.Length);
		    sourceStream.Close();
	    }
	    
	    // All attachments land in the Attachments subfolder, next to any files UnpackHtml placed
	    // there.
	    emailObj.SaveAllAttachments(temp_dir + "\\Attachments");
		    
	    // true makes the append recursive, so the Attachments subfolder is included.
	    zip.AppendFiles(temp_dir, true);
	    zip.SetCompressionLevel(6);
	    zipbuff = zip.WriteToMemory();
	    
	    // Deletion is best effort: if files are locked the folder stays in the temp path, but the
	    // zip bytes are still returned.
	    try {
		    Directory.Delete(temp_dir, true);
	    }
	    catch (Exception e){
		    //do nothing if files or directory are locked
	    }
	    
	    return zipbuff;
    }
    
    /// <summary>
    /// GetBodyHTML fills attachments as a side effect, then each "cid:" reference in the HTML is
    /// replaced by the attachment's name so it points at a sibling zip entry; for example
    /// src="cid:img1@host" becomes src="logo.png".
    /// </summary>
    private void ExtractAttachmentsAndAddToZip(Elnovik.Mime.Message msg, Chilkat.Zip zip){
	    
	    string html = CleanUpCSS(GetBodyHTML(msg));
	    
	    for (int i = 0; i < attachments.Count; ++i){
		    string cid = ((FileAttachment)attachments[i]).cid;
		    string name = ((FileAttachment)attachments[i]).attachment_name;
		    html = html.Replace(cid, name);
	    }
	    
	    // The HTML is stored as UTF-16 bytes, followed by one entry per collected attachment under
	    // its decoded name.
	    zip.AppendData("YourEmail.html", Encoding.Unicode.GetBytes(html));
	    
	    for (int i = 0; i < attachments.Count; ++i){
		    zip.AppendData(((FileAttachment)attachments[i]).attachment_name, ((FileAttachment)attachments[i]).attachment_data);		    
	    }
    }
    
    // add attached files and original content to zip (in order to not loose grapchs)
    private void ExtractAttachmentsAndAddToZip(Message msg, Chilkat.Zip zip, byte[] untouchedEmlMessageData){
	    // This overload uses only the raw EML bytes. It works in a temp subfolder with a fixed
	    // name, and deletes it at the end without catching errors.
	    string temp_dir = Path.GetTempPath();
	    DirectoryInfo di = new DirectoryInfo(temp_dir);
	    di = di.CreateSubdirectory("Galtatec");
	    temp_dir = di.FullName;
	    
	    //save email.eml in temp dir
	    FileStream fsEml = new FileStream(temp_dir + "\\Email.eml", FileMode.Create);
	    fsEml.Write(untouchedEmlMessageData, 0, untouchedEmlMessageData.Length);
	    fsEml.Close();	    
	    Chilkat.Email emailObj = new Chilkat.Email();
	    emailObj.LoadEml(temp_dir + "\\Email.eml");
	    //deploy html and attachments
	    emailObj.UnpackHtml(temp_dir, "email.html", "parts");
	    emailObj.SaveAllAttachments(temp_dir);
	    // Non-recursive wildcards add the top-level files and then the contents of parts, so both
	    // sets sit at the archive root.
	    zip.AppendFiles(temp_dir + "\\*", false);
	    zip.AppendFiles(temp_dir + "\\parts\\*", false);
	    Directory.Delete(temp_dir, true);
    }
    
    /// <summary>
    /// Replaces each "absolute;" found inside a &lt;style&gt;...&lt;/style&gt; block with "float;"
    /// and copies all other text unchanged. Input with no "absolute;" anywhere (case-insensitive)
    /// is returned as is, and any exception yields an empty string. For example,
    /// "&lt;style&gt;a{position:absolute;}&lt;/style&gt;" becomes
    /// "&lt;style&gt;a{position:float;}&lt;/style&gt;".
    /// </summary>
    private string CleanUpCSS(string src_HTML)
	    {
		    string result = string.Empty;
		    int offset = 0;
		    int pStyleStart = 0;
		    int pStyleStop = 0;
		    int offs = 0;
		    try
		    {
			    if(src_HTML.ToLower().IndexOf("absolute;", 0, src_HTML.Length) < 0)
				    return src_HTML;

			    do
			    {
				    // The "<style" and "</style>" searches are case-sensitive, while "absolute;"
				    // is matched on a lower-cased copy.
				    pStyleStart = src_HTML.IndexOf("<style", pStyleStop);
				    if(pStyleStart < 0) break;
				
				    pStyleStop = src_HTML.IndexOf("</style>", pStyleStart);
				    // The loop ends as soon as no further opening tag, or no matching closing tag,
				    // is found.
				    if(pStyleStart < 0 || pStyleStop < 0) break;

				    offs = pStyleStart;
				    do
				    {
					    // The count pStyleStop - offs limits the search to the current style
					    // block.
					    offs = src_HTML.ToLower().IndexOf("absolute;", offs, pStyleStop - offs);
					    if(offs >= 0)
					    {
						    // offset marks the end of text already copied into result, so each
						    // match copies only the gap since the previous match.
						    result += src_HTML.Substring(offset, offs - offset);
						    result += "float;";
						    offs += "absolute;".Length;
						    offset = offs;
					    }
				    } while(offs >= 0);
			    } while(pStyleStart < src_HTML.Length && pStyleStop < src_HTML.Length);
			    // Copies the tail after the last replacement, or the whole input if no style block
			    // contained a match.
			    result += src_HTML.Substring(offset);
			    return result;
		    }
		    catch (Exception caught)
		    {
		    }
		    return string.Empty;
	    }
    
	    /// <summary>
	    /// Recursively turns a MIME entity into an HTML fragment and, as a side effect, records
	    /// non-body parts through CreateAttachment. Any exception, including one from missing
	    /// headers, makes it return an empty string.
	    /// </summary>
	    private string GetBodyHTML(Elnovik.Mime.Entity entity)
	    {
		    try
		    {
			    // A missing or empty type is treated as text/plain, and the entity's own headers
			    // are modified to say so.
			    if (entity.Headers.ContentType == null || entity.Headers.ContentType.Type == string.Empty)
			    {
				    //message without neither content-type nor content-transfer-encoding it should be text/plain
				    if (entity.Headers.ContentType == null) entity.Headers.ContentType = new MediaType();
				    entity.Headers.ContentType.Type = "text";
				    entity.Headers.ContentType.Subtype = "plain";
			    }

			    // message/rfc822 is shown inline as escaped text; any other message subtype is
			    // stored as an attachment and contributes nothing.
			    if(entity.Headers.ContentType.Type.CompareTo("message") == 0)
			    {
				    if(entity.Headers.ContentType.Subtype.CompareTo("rfc822") == 0)						//sect 5.2.1
				    {
					    // The body is quoted-printable-decoded in the header charset, then angle
					    // brackets are escaped and newlines become <br />.
					    return Encoding.GetEncoding(entity.Headers.ContentType.Charset).GetString(new QuotedPrintableDecoder().Decode(((Node)entity.Body).String).Data).Replace("<", "&lt;").Replace(">", "&gt;").Replace(Environment.NewLine, "<br />");
				    }
				    else
				    {
					    CreateAttachment(entity);
					    return string.Empty;
				    }
			    }

			    // Text parts not marked as attachments are rendered. Inline ones are also recorded
			    // as attachments and still rendered.
			    if (entity.Headers.ContentType.Type.CompareTo("text") == 0
				    && entity.Headers.ContentDisposition.Type.CompareTo("attachment") != 0)										//text/plain, text/html
			    {
				    if(entity.Headers.ContentDisposition.Type.CompareTo("inline") == 0)
					    CreateAttachment(entity);

				    if (entity.Headers.ContentType.Subtype.CompareTo("plain") == 0)
				    {
					    return Encoding.GetEncoding(entity.Headers.ContentType.Charset).GetString(new QuotedPrintableDecoder().Decode(((Node)entity.Body).String).Data).Replace("<", "&lt;").Replace(">", "&gt;").Replace(Environment.NewLine, "<br />");
				    }
				    else if (entity.Headers.ContentType.Subtype.CompareTo("html") == 0)
				    {
					    // HTML bodies are base64-decoded when the transfer encoding is base64;
					    // every other encoding goes through the quoted-printable decoder.
					    switch (entity.Headers.ContentTransferEncoding.ToString())
					    {
						    case "base64":
							    return Encoding.GetEncoding(entity.Headers.ContentType.Charset).GetString(new Base64Decoder().Decode(((Node)entity.Body).String).Data);
						    default:
							    return Encoding.GetEncoding(entity.Headers.ContentType.Charset).GetString(new QuotedPrintableDecoder().Decode(((Node)entity.Body).String).Data);	
					    }
				    }
				    else
				    {
					    // Caught below, so a text subtype other than plain or html yields an empty
					    // string.
					    throw new Exception("Text Content-Type is neither plain nor html");
				    }
			    }

			    else if (entity.Headers.ContentType.Type.CompareTo("multipart") == 0)
			    {
				    // mixed and parallel both concatenate their children's output in part order.
				    if (entity.Headers.ContentType.Subtype.CompareTo("mixed") == 0)
				    {
					    string mixed = string.Empty;

					    for (int mixedMessage = 0; mixedMessage < entity.Body.NumBodyParts; mixedMessage++)
					    {
						    mixed += GetBodyHTML(entity.Body.BodyPartAt(mixedMessage));
					    }
					    
					    return mixed;
				    }

				    else if (entity.Headers.ContentType.Subtype.CompareTo("digest") == 0)
				    {
					    string digest = string.Empty;

					    for (int i = 0; i < entity.Body.NumBodyParts; i++)
					    {
						    // Children of a digest with no type are set to message/rfc822 before
						    // recursion.
						    if (((Entity)(entity.Body.BodyPartAt(i))).Headers.ContentType == null 
							    || ((Entity)(entity.Body.BodyPartAt(i))).Headers.ContentType.Type.Length == 0)
						    {
							    if (((Entity)(entity.Body.BodyPartAt(i))).Headers.ContentType == null) ((Entity)(entity.Body.BodyPartAt(i))).Headers.ContentType = new MediaType();
							    ((Entity)(entity.Body.BodyPartAt(i))).Headers.ContentType.Type = "message";
							    ((Entity)(entity.Body.BodyPartAt(i))).Headers.ContentType.Subtype = "rfc822";
						    }

						    digest += GetBodyHTML(entity.Body.BodyPartAt(i));
					    }

					    return digest;
				    }

				    else if (entity.Headers.ContentType.Subtype.CompareTo("parallel") == 0)
				    {
					    string parallel = string.Empty;

					    for (int parallelMessage = 0; parallelMessage < entity.Body.NumBodyParts; parallelMessage++)
					    {
						    parallel += GetBodyHTML(entity.Body.BodyPartAt(parallelMessage));
					    }
					    
					    return parallel;
				    }

				    else if (entity.Headers.ContentType.Subtype.CompareTo("alternative") == 0)
				    {
					    // Only the part at index 1 is rendered; the other alternatives are
					    // skipped.
					    return GetBodyHTML(entity.Body.BodyPartAt(1));
				    }

				    else if (entity.Headers.ContentType.Subtype.CompareTo("related") == 0)
				    {
					    // BodyPartAt(0) is taken as the root (HTML) body
					    string relatedMessage = GetBodyHTML(entity.Body.BodyPartAt(0));
									
					    Entity relatedAttach = null;
					    string relatedAttachFilename = string.Empty;
					    string relatedURIRef = string.Empty;
					    //sect 5.1.3.2.
					    // inline parts referenced from the root body by their Content-ID are replaced with download links
					    for (int relatedPartCount = 1; relatedPartCount < entity.Body.NumBodyParts; relatedPartCount++)
					    {
						    if (((Entity)(entity.Body.BodyPartAt(relatedPartCount))).Headers.ContentDisposition.Type.CompareTo("inline") == 0)
						    {
							    relatedAttach = entity.Body.BodyPartAt(relatedPartCount);
							    relatedAttachFilename = CreateAttachment(relatedAttach);
							    // Builds "cid:local@domain" from the part's Content-ID; for
							    // example, "cid:img1@host" becomes
							    // "./Download.aspx?file=logo.png".
							    relatedURIRef = "cid:" + relatedAttach.Headers.ContentId.LocalPart + '@' + relatedAttach.Headers.ContentId.Domain;
							    relatedMessage = relatedMessage.Replace(relatedURIRef, "./Download.aspx?file=" + relatedAttachFilename);
						    }
					    }
					    return relatedMessage;
				    }
			    }

			    else if (entity.Headers.ContentDisposition.Type.CompareTo("attachment") == 0
				    || entity.Headers.ContentType.Type.CompareTo("application") == 0
				    || entity.Headers.ContentType.Type.CompareTo("audio") == 0
				    || entity.Headers.ContentType.Type.CompareTo("example") == 0
				    || entity.Headers.ContentType.Type.CompareTo("image") == 0
				    || entity.Headers.ContentType.Type.CompareTo("message") == 0
				    || entity.Headers.ContentType.Type.CompareTo("model") == 0
				    || entity.Headers.ContentType.Type.CompareTo("video") == 0)
			    {
				    // Parts with any of these types, or disposition attachment, are stored and
				    // produce no HTML.
				    CreateAttachment(entity);
				    return string.Empty;
			    }

			    // Reached by a multipart subtype with no branch above, or by a type not in the
			    // list.
			    return "Unknown Content-Type Format";
		    }
		    catch (Exception e)
		    {
		    }
		    return string.Empty;
	    }
	    
	    
	    
	    /// <summary>
	    /// The name is taken from the Content-Type name, then the Content-Disposition filename,
	    /// then generated: counter 3 gives the prefix plus "03", and 123 gives the prefix plus
	    /// "123". The body is decoded by transfer encoding, and the decoded name is returned. On
	    /// any exception it returns an empty string and adds nothing, since Add is the last step.
	    /// </summary>
	    protected string CreateAttachment(Entity entity)
	    {
		    string attachmentName = string.Empty;
		    byte[] attachData = null;

		    try
		    {
			    if (entity.Headers.ContentType.Name != null && entity.Headers.ContentType.Name != string.Empty)
			    {
				    attachmentName = entity.Headers.ContentType.Name;
			    }
			    else if (entity.Headers.ContentDisposition.Filename != null && entity.Headers.ContentDisposition.Filename != string.Empty)
			    {
				    attachmentName = entity.Headers.ContentDisposition.Filename;
			    }
			    else
			    {
				    attachmentName = attachment_default_name + String.Format("{0:00}", attachment_number++);
			    }

			    switch (entity.Headers.ContentTransferEncoding.ToString())
			    {
				    case "base64":
					    attachData = new Base64Decoder().Decode(((Node)entity.Body).String).ToByteArray();
					    break;
				    case "7bit":
					    attachData = ((Node)entity.Body).String.ToByteArray();
					    break;
				    case "quoted-printable":
					    attachData = new QuotedPrintableDecoder().Decode(((Node)entity.Body).String).Data;
					    break;
				    default: //no encoding (i.e. binary data)
					    attachData = ((Node)entity.Body).String.ToByteArray();
					    break;
			    }

			    // Angle brackets are stripped and "cid:" is prepended, so "<abc@host>" becomes
			    // "cid:abc@host", the form used in HTML references.
			    string cid = ((FieldBody)entity.Headers.ContentId).Text.ToString();
			    cid = cid.Replace("<", "");
			    cid = cid.Replace(">", "");
			    cid = "cid:" + cid; 
			    attachmentName = decodeFilename(attachmentName);
			    attachments.Add(new FileAttachment(attachmentName, cid, attachData));
			    
			    return attachmentName;
		    }
		    catch (Exception e)
		    {
		    }
		    
		    return string.Empty;
	    }
	    
	    
    /// <summary>
    /// Decodes a name written as an encoded word, "=?charset?Q?text?=" or "=?charset?B?text?=", and
    /// returns any other name unchanged. The index math assumes the word starts at index 0. For
    /// "=?utf-8?B?aGk=?=": bBase64 is 7 and the charset is Substring(2, 5), giving "utf-8"; eBase64
    /// is 14 and the text is Substring(10, 4), giving "aGk=".
    /// </summary>
    private string decodeFilename(string filename){
	    QuotedPrintableDecoder qp = new QuotedPrintableDecoder();
	    Chilkat.Charset chilkatCharset = new Chilkat.Charset();
	    chilkatCharset.UnlockComponent("CHILKAT_CHARSET_UNLOCK_CODE");
	    string outputFilename = filename;

	    //decode quoted printable
	    int bQuoted = outputFilename.IndexOf("?Q?");
	    if (bQuoted != -1){
		    // In the Q branch the whole string is quoted-printable-decoded first, so the "?"
		    // positions are searched again afterwards.
		    outputFilename = qp.Decode(new ByteString(outputFilename)).ToString();
		    bQuoted = outputFilename.IndexOf("?Q?");
		    int cQuoted = outputFilename.IndexOf("?");
		    string prefix_charset = outputFilename.Substring(cQuoted + 1, bQuoted - 2);
		    int eQuoted = outputFilename.LastIndexOf("?");
		    outputFilename = outputFilename.Substring(bQuoted + 3, (eQuoted - bQuoted - 1) - 2);
		    chilkatCharset.FromCharset = prefix_charset;
		    // The extracted bytes are converted from the named charset to a .NET string.
		    outputFilename = chilkatCharset.ConvertToUnicode(new ByteString(outputFilename).ToByteArray());
	    }
	    else {
		    //decode base64
		    int bBase64 = outputFilename.IndexOf("?B?");
		    if (bBase64 != -1){
			    int cBase64 = outputFilename.IndexOf("?");
			    string prefix_charset = outputFilename.Substring(cBase64 + 1, bBase64 - 2);
			    int eBase64 = outputFilename.LastIndexOf("?");
			    outputFilename = outputFilename.Substring(bBase64 + 3, eBase64 - bBase64 - 1 - 2);
			    chilkatCharset.FromCharset = prefix_charset;
			    chilkatCharset.ToCharset = "cp866";	
			    outputFilename = chilkatCharset.ConvertToUnicode(new Elnovik.Mime.Base64Decoder().Decode(new ByteString(outputFilename)).ToByteArray());
		    }
	    }

	    return outputFilename;
    }
	    
	    
	    /// <summary>
	    /// Runs GetBodyHTML to fill attachments, then returns the bytes of the first entry, in list
	    /// order, whose name equals filename exactly, or null if none does.
	    /// </summary>
	    private byte[] ExtractFileFromMessage(Elnovik.Mime.Message msg, string filename)
	    {
		    string html = CleanUpCSS(GetBodyHTML(msg));
		    byte[] filedata = null;
		    for (int i = 0; i < attachments.Count; ++i)
		    {
			    if (((FileAttachment)attachments[i]).attachment_name == filename){
				    filedata = ((FileAttachment)attachments[i]).attachment_data;
				    break;
			    }
		    }
		    
		    return filedata;
	    }
    }
}
