using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using WebConn;
using WebConn.Properties;
using Xunit;

namespace Flexcrypt.Tests
{
    /// <summary>
    /// The server appends one tab-separated line per request it handles to record. xUnit builds a
    /// new instance, and so a new server, for each test.
    /// </summary>
    public class WebConnTests : IDisposable
    {
        readonly string record = Path.GetTempFileName();
        readonly WebServices.Server server;

        public WebConnTests()
        {
            // Binding to port 0 lets the system choose a free port. It is released at once so the
            // server can bind it.
            int port = FreePort();
            // 4711 and the text are what the server answers to a version query, as the last
            // assertions of InviteIsSentAndVersionIsRead expect.
            server = new WebServices.Server(port, record, 4711, "Version 2.1 is out");
            server.Start();
            PointAt("http://127.0.0.1:" + port);
        }

        public void Dispose() { server.Stop(); }

        static void PointAt(string host)
        {
            // Settings.Default is shared process-wide, so every test points it at its own server
            // again.
            Settings.Default["WebConn_TickerBaseUrl"] = host + "/Q_ticker/";
            Settings.Default["WebConn_com_flexcrypt_www_FlexcryptService"] = host + "/FlexcryptService.asmx";
        }

        internal static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        string[] Recorded() { return File.ReadAllLines(record); }

        [Fact]
        public void RegistrationAndTickerReachTheServerInTheirOrder()
        {
            Assert.True(Connection.PerformRegistration("Ann!e", "Lee", "", "ann@example.com", "Home"));
            // "!" in the name is recorded as "_", and the empty company as "N/A".
            Assert.Equal("register\tSEMSEC\tAnn_e\tLee\tN/A\tann@example.com\tHome\tDUMMYMAC", Recorded()[0]);

            Assert.True(Connection.PerformTicker(12, 3, 5));
            // The recorded order is the second argument, then the first, then the third: 3, 12, 5.
            Assert.Equal("ticker\tSEMSEC\t3\t12\t5\tDUMMYMAC", Recorded()[1]);

            // An empty last field or a null first name returns false, and neither call adds a line
            // to the record.
            Assert.False(Connection.PerformRegistration("Ann", "Lee", "Co", "ann@example.com", ""));
            Assert.False(Connection.PerformRegistration(null, "Lee", "Co", "a@b.c", "Home"));
            Assert.Equal(2, Recorded().Length);
        }

        [Fact]
        public void InviteIsSentAndVersionIsRead()
        {
            Assert.True(Connection.PerformInvite("ann@example.com", "bob@example.com"));
            Assert.True(Connection.PerformInviteWithBizLicense("ann@example.com", "bob@example.com"));
            Assert.False(Connection.PerformInvite("ann@example.com", "nobody"));
            Assert.StartsWith("Send\tann@example.com\tbob@example.com\t", Recorded()[0]);
            Assert.StartsWith("SendWithBizLicense\t", Recorded()[1]);

            VersionData v = Connection.GetNewestVersionOfFlexcrypt();
            Assert.Equal(4711, v.build);
            Assert.Equal("Version 2.1 is out", v.information);
        }

        [Fact]
        public void WithNoServerEveryCallFails()
        {
            // A port chosen as free just before use, with nothing listening on it.
            PointAt("http://127.0.0.1:" + FreePort());
            Assert.False(Connection.PerformTicker(1, 1, 1));
            Assert.False(Connection.PerformRegistration("a", "b", "c", "d@e.f", "Home"));
            Assert.False(Connection.PerformInvite("a@b.c", "d@e.f"));
            // The version query throws, where the other calls return false.
            Assert.ThrowsAny<WebException>(() => Connection.GetNewestVersionOfFlexcrypt());
        }
    }
}
