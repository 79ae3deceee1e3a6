// Stand-in for the vendor's web servers, for runs and tests on this machine: an HttpListener on
// 127.0.0.1. It records registrations and tickers to a file and answers SUCCESS, refusing malformed
// data; answers the invite service's SOAP calls after checking the envelope; and offers the
// version it is started with.
//   usage: WebServices.exe PORT RECORD-FILE [BUILD [INFORMATION]]
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace WebServices
{
	public class Server
	{
		const string SoapEnvelope = "http://schemas.xmlsoap.org/soap/envelope/";
		const string ServiceNamespace = "http://services.example/";

		readonly HttpListener listener = new HttpListener();
		readonly string recordFile;
		readonly int build;
		readonly string information;

		public Server(int port, string recordFile, int build, string information)
		{
			this.recordFile = recordFile;
			this.build = build;
			this.information = information;
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		}

		public static void Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: WebServices.exe PORT RECORD-FILE [BUILD [INFORMATION]]");
				Environment.Exit(2);
			}
			Server server = new Server(int.Parse(args[0]), args[1], args.Length > 2 ? int.Parse(args[2]) : 0,
				args.Length > 3 ? args[3] : "");
			Console.WriteLine("Listening on 127.0.0.1:" + args[0]);
			server.Run();
		}

		/// <summary>Serves requests one after another until Stop.</summary>
		public void Run()
		{
			listener.Start();
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { break; }
				try { Handle(context); }
				catch (Exception e) { Answer(context, 500, "text/plain", "ERROR " + e.Message); }
			}
		}

		public void Start() { listener.Start(); new System.Threading.Thread(Run) { IsBackground = true }.Start(); }

		public void Stop() { listener.Close(); }

		void Handle(HttpListenerContext context)
		{
			string path = context.Request.Url.AbsolutePath;
			string data = context.Request.QueryString["data"];
			if (path.EndsWith("/ticker.php"))
				Record(context, "ticker", data, @"^SEMSEC_\d+_\d+_\d+_\S+$", '_');
			else if (path.EndsWith("/register.php"))
				Record(context, "register", data, @"^SEMSEC(![^!]+){6}$", '!');
			else if (path.EndsWith("/version.php"))
				Answer(context, 200, "text/plain", build + "\n" + information);
			else if (path.EndsWith(".asmx") && context.Request.HttpMethod == "POST")
				Soap(context);
			else
				Answer(context, 404, "text/plain", "NOT FOUND");
		}

		void Record(HttpListenerContext context, string kind, string data, string pattern, char separator)
		{
			if (data == null || !Regex.IsMatch(data, pattern))
			{
				Answer(context, 400, "text/plain", "ERROR");
				return;
			}
			lock (this)
				File.AppendAllText(recordFile, kind + "\t" + string.Join("\t", data.Split(separator)) + "\n");
			Answer(context, 200, "text/plain", "SUCCESS");
		}

		// Reads Send or SendWithBizLicense from a SOAP 1.1 envelope; both addresses must be e-mail
		// addresses and the key present, or the call is refused.
		void Soap(HttpListenerContext context)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
				doc.LoadXml(reader.ReadToEnd());
			XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
			ns.AddNamespace("soap", SoapEnvelope);
			ns.AddNamespace("s", ServiceNamespace);
			XmlElement call = doc.SelectSingleNode("/soap:Envelope/soap:Body/*", ns) as XmlElement;
			string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
			if (call == null || call.NamespaceURI != ServiceNamespace || (call.LocalName != "Send" && call.LocalName != "SendWithBizLicense")
				|| action != ServiceNamespace + call.LocalName)
			{
				Answer(context, 500, "text/xml", Fault("Unknown operation"));
				return;
			}
			string key = Text(call, "key", ns), from = Text(call, "from", ns), to = Text(call, "to", ns), subject = Text(call, "subject", ns);
			bool sent = key.Length > 0 && from.Contains("@") && to.Contains("@");
			if (sent)
				lock (this)
					File.AppendAllText(recordFile, call.LocalName + "\t" + from + "\t" + to + "\t" + subject + "\n");
			Answer(context, 200, "text/xml; charset=utf-8",
				"<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapEnvelope + "\"><soap:Body>" +
				"<" + call.LocalName + "Response xmlns=\"" + ServiceNamespace + "\"><" + call.LocalName + "Result>" +
				(sent ? "true" : "false") + "</" + call.LocalName + "Result></" + call.LocalName + "Response></soap:Body></soap:Envelope>");
		}

		static string Text(XmlElement call, string name, XmlNamespaceManager ns)
		{
			XmlNode node = call.SelectSingleNode("s:" + name, ns);
			return node == null ? "" : node.InnerText;
		}

		static string Fault(string message)
		{
			return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapEnvelope + "\"><soap:Body><soap:Fault>" +
				"<faultcode>soap:Client</faultcode><faultstring>" + message + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
		}

		static void Answer(HttpListenerContext context, int status, string type, string body)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			context.Response.StatusCode = status;
			context.Response.ContentType = type;
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}
}
