// Stand-in for the category master search that the category extraction tool asks.
// It listens on 127.0.0.1 at the port given on its command line and answers each
// genre_category_id with that category's children, looked up in the
// tree of categories.csv (lines of id,parentId,name). A request with no appid gets
// 400, an ID that the tree doesn't hold gets 404.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace CategoryMasterSearch
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]));
            Console.WriteLine("Listening on http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(int port)
        {
            var categories = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "categories.csv"))
                .Select(line => line.Split(','))
                .ToList();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    var context = listener.GetContext();
                    var query = context.Request.QueryString;
                    var categoryId = query["genre_category_id"];
                    var current = categories.FirstOrDefault(category => category[0] == categoryId);
                    if (string.IsNullOrEmpty(query["appid"]) || current == null)
                    {
                        context.Response.StatusCode = string.IsNullOrEmpty(query["appid"]) ? 400 : 404;
                        context.Response.Close();
                        continue;
                    }

                    var xml = new XElement("GenreResponse",
                        new XElement("Result",
                            new XElement("Children", categories.Where(category => category[1] == categoryId).Select(category =>
                                new XElement("Child",
                                    new XElement("Id", category[0]),
                                    new XElement("Title", new XElement("Medium", category[2])))))));
                    var body = Encoding.UTF8.GetBytes(xml.ToString());
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    context.Response.Close(body, false);
                }
            });
            return listener;
        }
    }
}
