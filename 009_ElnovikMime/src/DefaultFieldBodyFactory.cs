/*
 * Chooses the FieldBody subclass for a header's body from its field name, matched
 * case-insensitively, and wraps the raw body bytes in it. Names with no match, and an empty name,
 * get a plain FieldBody.
 */
using System;

using Elnovik.Base;

namespace Elnovik.Mime
{
  public class DefaultFieldBodyFactory : FieldBodyFactory
  {
    public FieldBody CreateFieldBody(string fieldName, ByteString fieldBodyStr)
    {
      FieldBody fieldBody = null;
      // fieldName must not be null; an empty name skips the lookup.
      if (fieldName.Length > 0) {
        char fc = fieldName[0];
        char fcl = Char.ToLower(fc);
        // Switching on the lower-cased first letter narrows the candidates before the full
        // case-insensitive String.Compare, which returns 0 on a match; 'content-type' and
        // 'CONTENT-TYPE' both give a MediaType.
        switch (fcl) {
          case 'b':
            if (0 == String.Compare(fieldName, "Bcc", true))
              fieldBody = new AddressList(fieldBodyStr);
            break;
          case 'c':
            if (0 == String.Compare(fieldName, "Cc", true))
              fieldBody = new AddressList(fieldBodyStr);
            else if (0 == String.Compare(fieldName, "Content-Type", true))
              fieldBody = new MediaType(fieldBodyStr);
            else if (0 == String.Compare(fieldName, "Content-Transfer-Encoding", true))
              fieldBody = new TransferEncodingType(fieldBodyStr);
            else if (0 == String.Compare(fieldName, "Content-Disposition", true))
              fieldBody = new DispositionType(fieldBodyStr);
            else if (0 == String.Compare(fieldName, "Content-ID", true))
              fieldBody = new MsgId(fieldBodyStr);
            break;
          case 'd':
            if (0 == String.Compare(fieldName, "Date", true))
              fieldBody = new DateTime(fieldBodyStr);
            break;
          case 'f':
            if (0 == String.Compare(fieldName, "From", true))
              fieldBody = new AddressList(fieldBodyStr);
            break;
          case 'm':
            if (0 == String.Compare(fieldName, "Message-ID", true))
              fieldBody = new MsgId(fieldBodyStr);
            break;
          case 'r':
            // Received gets a Stamp, while Return-Path here and Sender below take a single Mailbox
            // rather than an AddressList.
            if (0 == String.Compare(fieldName, "Received", true))
              fieldBody = new Stamp(fieldBodyStr);
            else if (0 == String.Compare(fieldName, "Reply-To", true))
              fieldBody = new AddressList(fieldBodyStr);
            else if (0 == String.Compare(fieldName, "Return-Path", true))
              fieldBody = new Mailbox(fieldBodyStr);
            break;
          case 's':
            if (0 == String.Compare(fieldName, "Subject", true))
              fieldBody = new Text(fieldBodyStr);
            else if (0 == String.Compare(fieldName, "Sender", true))
              fieldBody = new Mailbox(fieldBodyStr);
            break;
          case 't':
            if (0 == String.Compare(fieldName, "To", true))
              fieldBody = new AddressList(fieldBodyStr);
            break;
          default: break;
        }
      }
      // Every name not listed above falls back to the generic body, so the result is never null.
      if (fieldBody == null)
        fieldBody = new FieldBody(fieldBodyStr);
      return fieldBody;
    }

    public DefaultFieldBodyFactory() { }
  }
}
