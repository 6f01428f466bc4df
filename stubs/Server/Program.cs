// Stand-in for the vendor's web service (not to be had here): an HttpListener on 127.0.0.1 that
// answers the connected-services library's requests by their reqtype header, from files in its data
// folder. Usage: Server.exe <port> <data folder>
//   testpost                     the posted body, echoed
//   applicationsurvey|salarysurvey|appstats
//                                the posted XML, kept as surveys/<reqtype>-<n>.xml; answers OK
//   netcashstatus                the lines of netcash.tsv (kind, id, status, verified) whose kind and id were posted
//   livereminders                reminders-<productid header>.tsv (id, subject, description, due date, link)
//   news                         news.tsv (id, title, description, link, product, date)
//   controlcommands              commands-<machine header>.txt (one command a line), handed out once
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Server
{
    class Program
    {
        static string data;

        static void Main(string[] args)
        {
            data = Path.GetFullPath(args[1]);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", int.Parse(args[0])));
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:{0}, data in {1}", args[0], data);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Serve(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("request failed: " + ex.Message);
                }
            }
        }

        static void Serve(HttpListenerContext context)
        {
            string type = context.Request.Headers["reqtype"] ?? string.Empty;
            string body;
            using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            int status = 200;
            string answer;
            try
            {
                answer = Answer(type, body, context.Request.Headers);
            }
            catch (Exception ex)
            {
                status = 500;
                answer = ex.Message;
            }
            if (answer == null) { status = 400; answer = "unknown reqtype"; }
            Console.WriteLine("{0} {1} -> {2}", type, context.Request.Headers["productid"] ?? string.Empty, status);
            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = status;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static string Read(string name)
        {
            string file = Path.Combine(data, name);
            return File.Exists(file) ? File.ReadAllText(file) : string.Empty;
        }

        static string Answer(string type, string body, System.Collections.Specialized.NameValueCollection headers)
        {
            switch (type)
            {
                case "testpost":
                    return body;
                case "applicationsurvey":
                case "salarysurvey":
                case "appstats":
                    string folder = Path.Combine(data, "surveys");
                    Directory.CreateDirectory(folder);
                    File.WriteAllText(Path.Combine(folder, string.Format("{0}-{1}.xml", type, Directory.GetFiles(folder).Length + 1)), body);
                    return "OK";
                case "netcashstatus":
                    string[] asked = body.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
                    return string.Join("\n", Read("netcash.tsv").Split('\n').Where(l => asked.Any(a => l.StartsWith(a + "\t"))));
                case "livereminders":
                    return Read("reminders-" + Path.GetFileName(headers["productid"] ?? string.Empty) + ".tsv");
                case "news":
                    return Read("news.tsv");
                case "controlcommands":
                    string name = "commands-" + Path.GetFileName(headers["machine"] ?? string.Empty) + ".txt";
                    string commands = Read(name);
                    if (commands.Length > 0) File.Delete(Path.Combine(data, name));
                    return commands;
            }
            return null;
        }
    }
}
