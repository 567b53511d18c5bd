// Stand-in for YouTube's results page: YoutubeServer.exe PORT CATALOGUE answers
// /results?search_query=Q&page=N with the catalogue's videos (id, title, description, user,
// uploaded, views; tab-separated) whose title or description hold every word of Q, 20 a page.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace YoutubeServer
{
	/// <summary>
	/// Serves one request at a time on the background thread that Start returns, which lets a test
	/// process host it, while Main just blocks on that thread; words match case-insensitively as
	/// substrings, and a missing page parameter means page 1.
	/// </summary>
	public class Program
	{
		static void Main(string[] args)
		{
			Start(args).Join();
		}

		public static Thread Start(string[] args)
		{
			var listener = new HttpListener();
			listener.Prefixes.Add("http://localhost:" + args[0] + "/");
			listener.Start();
			var videos = File.ReadAllLines(args[1]).Select(line => line.Split('\t')).ToArray();
			var thread = new Thread(() => { while (true) Answer(listener.GetContext(), videos); });
			thread.IsBackground = true;
			thread.Start();
			return thread;
		}

		static void Answer(HttpListenerContext c, string[][] videos)
		{
			var query = c.Request.QueryString;
			var words = (query["search_query"] ?? "").ToLower().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			var found = videos.Where(v => words.All(w => (v[1] + " " + v[2]).ToLower().Contains(w))).ToArray();
			var page = int.Parse(query["page"] ?? "1");
			var html = new StringBuilder("<html><body><p class=\"num-results\">About <strong>" + found.Length
				+ "</strong> results</p><div id=\"results\"><ol class=\"item-section\">");
			foreach (var v in found.Skip((page - 1) * 20).Take(20))
			{
				html.AppendFormat("<li><div data-context-item-id=\"{0}\"><h3 class=\"yt-lockup-title\">{1}</h3>"
					+ "<div class=\"yt-lockup-description\">{2}</div><ul class=\"yt-lockup-meta-info\"><li><a href=\"/user/{3}\">{3}</a></li>"
					+ "<li>{4}</li><li>{5} views</li></ul></div></li>", v.Select(HttpUtility.HtmlEncode).ToArray());
			}
			var bytes = Encoding.UTF8.GetBytes(html + "</ol></div></body></html>");
			c.Response.ContentType = "text/html; charset=utf-8";
			c.Response.OutputStream.Write(bytes, 0, bytes.Length);
			c.Response.Close();
		}
	}
}
