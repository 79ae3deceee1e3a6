/*
 * Tests the MIME header library: address lists, message ids, dates, content dispositions and
 * parameters, folding of long header lines, the factory that picks a body class by field name, and
 * AppleSingle and AppleDouble packing. Most tests build a body from a ByteString, call Parse and
 * read the typed properties. Some then change properties and call Assemble to check the text it
 * produces. Bad input is expected to parse without throwing and show up as Valid false or a zero
 * value; AppleFile.Unpack is the exception.
 */
using Elnovik.Base;
using Elnovik.Mime;
using Xunit;
using MimeDate = Elnovik.Mime.DateTime;

namespace Flexcrypt.Tests
{
    public class ElnovikMimeTests
    {
        [Fact]
        public void AddressListParsesMailboxesAndGroupAndAssemblesThem()
        {
            // The quoted display name holds a comma that must not split the mailbox. The group
            // "Team: ...;" counts as one address holding two mailboxes, which makes three
            // addresses in all.
            var list = new AddressList(new ByteString("\"Doe, John\" <john@example.com>, ann@b.org, Team: x@c.net, y@d.net;"));
            list.Parse();
            Assert.Equal(3, list.NumAddresses);
            var john = (Mailbox)list.AddressAt(0);
            Assert.True(john.Valid);
            Assert.Equal("Doe, John", john.FullName);
            Assert.Equal("john", john.LocalPart);
            Assert.Equal("example.com", john.Domain);
            Assert.Equal("b.org", ((Mailbox)list.AddressAt(1)).Domain);
            var team = (Group)list.AddressAt(2);
            Assert.True(team.Valid);
            Assert.Equal("Team", team.GroupName);
            Assert.Equal(2, team.MailboxList.NumAddresses);

            var m = new Mailbox { LocalPart = "z", Domain = "e.com", FullName = "Zed" };
            list.RemoveAddressAt(1);
            list.AddAddress(m);
            list.Assemble();
            Assert.Equal("\"Doe, John\" <john@example.com>, Team: x@c.net, y@d.net;, Zed <z@e.com>", list.Text.ToString());

            var bad = new AddressList(new ByteString("no-at-sign, <broken@"));
            bad.Parse();
            // Neither a local part without an at sign nor an unterminated angle address makes
            // Parse throw; each entry is only marked invalid.
            Assert.False(bad.AddressAt(0).Valid);
            Assert.False(bad.AddressAt(1).Valid);
        }

        [Fact]
        public void MsgIdParsesAndGeneratesIds()
        {
            // Text before the angle brackets is skipped, and only the bracketed id is split at its
            // at sign.
            var id = new MsgId(new ByteString("junk <abc.123@mail.example.com>"));
            id.Parse();
            Assert.Equal("abc.123", id.LocalPart);
            Assert.Equal("mail.example.com", id.Domain);

            var fresh = new MsgId();
            fresh.CreateDefault();
            // A generated id has eleven hex digits, a dot, eight hex digits and the domain
            // unknown.host, all inside angle brackets.
            Assert.Matches("^<[0-9A-F]{11}\\.[0-9A-F]{8}@unknown\\.host>$", fresh.String.ToString());
        }

        [Fact]
        public void DateParsesFormatsAndConvertsPosixTime()
        {
            var d = new MimeDate(new ByteString("Tue, 1 Jun 2010 10:20:30 +0100"));
            d.Parse();
            Assert.Equal(2010, d.Year);
            Assert.Equal(30, d.Second);
            // Zone is counted in minutes, so +0100 gives 60.
            Assert.Equal(60, d.Zone);
            // 10:20:30 at +0100 is 09:20:30 UTC on 1 June 2010. That is 1262304000 for 1 January
            // 2010, plus 151 days of 86400 seconds, plus 33630 seconds, giving 1275384030.
            Assert.Equal(1275384030L, d.AsPosixTime());

            var noSeconds = new MimeDate(new ByteString("Tue, 1 Jun 2010 10:20 +0100"));
            noSeconds.Parse();
            // Seconds may be left out and are then read as 0.
            Assert.Equal(0, noSeconds.Second);
            Assert.Equal(60, noSeconds.Zone);

            var back = new MimeDate();
            back.FromPosixTime(1275384030L, false);
            back.Assemble();
            // With false, the same instant is assembled in UTC, so the hour becomes 09 and the
            // zone +0000.
            Assert.Equal("Tue, 1 Jun 2010 09:20:30 +0000", back.String.ToString());

            var bad = new MimeDate(new ByteString("yesterday"));
            bad.Parse();
            // An unparseable date gives 0 rather than throwing.
            Assert.Equal(0L, bad.AsPosixTime());
        }

        [Fact]
        public void DispositionAndParameterParse()
        {
            var disp = new DispositionType(new ByteString("attachment; filename=\"my file.txt\"; size=12"));
            disp.Parse();
            Assert.Equal(DType.Attachment, disp.AsEnum());
            Assert.Equal("my file.txt", disp.Filename);
            // Both the quoted filename and size count as parameters, and the quotes are removed
            // from the filename value.
            Assert.Equal(2, disp.NumParameters);
            disp.Filename = "other.txt";
            disp.Type = "inline";
            disp.Assemble();
            // Assemble writes the new type, leaves the new filename unquoted and keeps size=12
            // after it.
            Assert.Equal("inline; filename=other.txt; size=12", disp.String.ToString());

            var p = new Parameter(new ByteString("boundary=\"'a \\\"b'\""));
            p.Parse();
            Assert.Equal("boundary", p.Name);
            // Both the outer double quotes and the inner single quotes are stripped, and the
            // backslash escape becomes a plain quote, leaving a "b.
            Assert.Equal("a \"b", p.Value);
        }

        [Fact]
        public void LongHeaderFoldsAt76AndUnfolds()
        {
            // Forty four-letter words joined by single spaces make 199 characters, far more than
            // one line allows.
            string words = string.Join(" ", System.Linq.Enumerable.Repeat("word", 40));
            ByteString folded = FieldBody.Fold(new ByteString(words), 9);
            foreach (string line in folded.ToString().Split(new[] { "\r\n" }, System.StringSplitOptions.None))
                Assert.True(line.Length <= 76);
            // A break shows as CRLF followed by two spaces before the next word. Unfold must give
            // back the exact single-spaced text.
            Assert.Contains("\r\n  word", folded.ToString());
            Assert.Equal(words, FieldBody.Unfold(folded).ToString());
        }

        [Fact]
        public void FactoryGivesTheTypedBodyForEachKnownName()
        {
            var f = new DefaultFieldBodyFactory();
            var empty = ByteString.Empty;
            // Field names match without regard to case, as the lower-case "to" shows.
            Assert.IsType<AddressList>(f.CreateFieldBody("to", empty));
            Assert.IsType<MediaType>(f.CreateFieldBody("Content-Type", empty));
            Assert.IsType<TransferEncodingType>(f.CreateFieldBody("Content-Transfer-Encoding", empty));
            Assert.IsType<DispositionType>(f.CreateFieldBody("Content-Disposition", empty));
            Assert.IsType<MsgId>(f.CreateFieldBody("Message-ID", empty));
            Assert.IsType<MimeDate>(f.CreateFieldBody("Date", empty));
            Assert.IsType<Stamp>(f.CreateFieldBody("Received", empty));
            Assert.IsType<Mailbox>(f.CreateFieldBody("Sender", empty));
            Assert.IsType<Text>(f.CreateFieldBody("Subject", empty));
            // An unknown name gets the plain FieldBody. IsType checks the exact type, so a
            // subclass would not pass.
            Assert.IsType<FieldBody>(f.CreateFieldBody("X-Mailer", empty));

            var field = new Field(new ByteString("Content-Type: text/plain; charset=\"utf-8\"; name=a.txt\r\n"));
            field.Parse();
            var type = (MediaType)field.FieldBody;
            Assert.Equal("text", type.Type);
            Assert.Equal("plain", type.Subtype);
            // The quoted charset comes back unquoted, and the name parameter is exposed as its own
            // property.
            Assert.Equal("utf-8", type.Charset);
            Assert.Equal("a.txt", type.Name);
        }

        [Theory]
        [InlineData(AppleFile.AppleSingle)]
        [InlineData(AppleFile.AppleDouble)]
        public void AppleFilePacksAndUnpacks(int format)
        {
            var af = new AppleFile { Format = format, FileName = new ByteString("Report.doc"),
                DataFork = new ByteString("data fork"), ResourceFork = new ByteString("resource fork") };
            af.CreateTime = AppleFile.UnixTimeToAppleFileTime(1000000);
            af.ModifyTime = AppleFile.UnixTimeToAppleFileTime(2000000);
            af.Pack();

            var back = new AppleFile { PackedData = af.PackedData };
            back.Unpack();
            // Only the packed bytes go into the second object, so format, name, forks and times
            // must all be read back from them.
            Assert.Equal(format, back.Format);
            Assert.Equal("Report.doc", back.FileName.ToString());
            Assert.Equal("resource fork", back.ResourceFork.ToString());
            // AppleDouble leaves the data fork out of what it packs, so only AppleSingle reads one
            // back.
            Assert.Equal(format == AppleFile.AppleSingle, back.HasDataFork);
            // ModifyTime survives conversion to Apple file time and back to Unix time.
            Assert.Equal(2000000, AppleFile.AppleFileTimeToUnixTime(back.ModifyTime));

            var broken = new AppleFile { PackedData = new ByteString("xx") };
            // Two bytes of data must make Unpack throw; ThrowsAny accepts any exception type.
            Assert.ThrowsAny<System.Exception>(() => broken.Unpack());
        }
    }
}
