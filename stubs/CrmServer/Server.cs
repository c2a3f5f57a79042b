// Stand-in for the CRM servers, which can't be had here: the MS CRM content and metadata web services
// and the SalesForce login service, for one account, answering the SOAP clients in
// stubs/CrmServices.cs on 127.0.0.1.
// Start: CrmServer.exe DOMAIN USER PASSWORD [PORT]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace CrmServer
{
    public class Server : IDisposable
    {
        /// <summary>
        /// The port that the example's App.config names.
        /// </summary>
        public const int DefaultPort = 8765;
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        readonly HttpListener listener = new HttpListener();
        readonly string domain, user, password, root;
        readonly HashSet<string> sessions = new HashSet<string>();

        public Server(string domain, string user, string password, int port)
        {
            this.domain = domain;
            this.user = user;
            this.password = password;
            root = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(root);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        static void Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: CrmServer.exe DOMAIN USER PASSWORD [PORT]");
                return;
            }
            var server = new Server(args[0], args[1], args[2], args.Length > 3 ? int.Parse(args[3]) : DefaultPort);
            Console.WriteLine("Listening at " + server.root + " (CrmService.asmx, MetadataService.asmx, sforce); Ctrl+C stops");
            Thread.Sleep(Timeout.Infinite);
        }

        public void Dispose()
        {
            listener.Close();
        }

        void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;   // closed
                }
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                    context.Response.StatusCode = 400;
                }
                context.Response.Close();
            }
        }

        void Answer(HttpListenerContext context)
        {
            var call = XDocument.Load(context.Request.InputStream).Descendants(Soap + "Body").Elements().First();
            XNamespace ns = call.Name.Namespace;
            switch (context.Request.Url.AbsolutePath + " " + call.Name.LocalName)
            {
                // Any Execute or RetrieveMetadata call that passes the credential check gets an
                // empty response here, whatever request or flags it carries. The CRM services
                // answer with a result for the request.
                case "/CrmService.asmx Execute":
                case "/MetadataService.asmx RetrieveMetadata":
                    if (!Authorized(context.Request.Headers["Authorization"]))
                    {
                        context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"CRM\"");
                        context.Response.StatusCode = 401;
                    }
                    else
                        Reply(context, call);
                    break;
                case "/sforce login":
                    if ((string)call.Element(ns + "username") != user || (string)call.Element(ns + "password") != password)
                    {
                        // Salesforce reports a bad login with its own fault code, INVALID_LOGIN.
                        // This stub sends soap:Client with only the message.
                        Fault(context, "Invalid user name or password");
                        break;
                    }
                    string session = Guid.NewGuid().ToString("N");
                    lock (sessions)
                        sessions.Add(session);
                    // The Salesforce login result carries more fields, such as the user id and the
                    // metadata server URL. This stub returns only serverUrl and sessionId.
                    Reply(context, call, new XElement(ns + "serverUrl", root + "sforce/data"), new XElement(ns + "sessionId", session));
                    break;
                case "/sforce/data getUserInfo":
                    string id = (string)call.Document.Descendants(ns + "sessionId").FirstOrDefault();
                    bool issued;
                    lock (sessions)
                        issued = id != null && sessions.Contains(id);
                    if (issued)
                        Reply(context, call, user);
                    else
                        Fault(context, "Invalid session id");
                    break;
                default:
                    context.Response.StatusCode = 404;
                    break;
            }
        }

        /// <summary>
        /// Checks HTTP Basic credentials against the account's domain\user and password. The header
        /// is read here, as Mono's HttpListener mangles a name with a domain.
        /// </summary>
        bool Authorized(string header)
        {
            return header != null && header.StartsWith("Basic ")
                && Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6))) == domain + "\\" + user + ":" + password;
        }

        static void Reply(HttpListenerContext context, XElement call, params object[] result)
        {
            string name = call.Name.LocalName;
            Write(context, 200, new XElement(call.Name.Namespace + (name + "Response"),
                result.Length == 0 ? null : new XElement(call.Name.Namespace + (name + "Result"), result)));
        }

        static void Fault(HttpListenerContext context, string message)
        {
            Write(context, 500, new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", message)));
        }

        static void Write(HttpListenerContext context, int status, XElement body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", body)).ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
