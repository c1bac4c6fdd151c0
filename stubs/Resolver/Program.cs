// Stand-in for the resolving site that appSettings defaultUrl names, which can't be had here.
// Serves, at the address given as its argument (on 127.0.0.1), the page that MainForm drives:
// the input videoPageURI, the button fetchButton and the element result. The button's onclick
// asks /resolve, which fetches the video page and answers the first address in it ending in
// .flv; the page then shows that address as the text of an anchor inside result.
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Resolver
{
	static class Program
	{
		private const string Page = @"<!DOCTYPE html>
<html><head><meta charset=""utf-8""><title>FLV</title></head><body>
<input id=""videoPageURI"" size=""60""> <input type=""button"" id=""fetchButton"" value=""解析"" onclick=""fetchVideo()"">
<div id=""result""></div>
<script>
function fetchVideo() {
	var result = document.getElementById('result');
	result.innerHTML = '';
	var request = new XMLHttpRequest();
	request.open('GET', 'resolve?url=' + encodeURIComponent(document.getElementById('videoPageURI').value), true);
	request.onreadystatechange = function () {
		if (request.readyState == 4 && request.status == 200 && request.responseText) {
			var anchor = document.createElement('a');
			anchor.href = request.responseText;
			anchor.appendChild(document.createTextNode(request.responseText));
			result.appendChild(anchor);
		}
	};
	request.send();
}
</script></body></html>";

		private static readonly Regex FlvAddress = new Regex(@"[^\s""'<>]+?\.flv(?!\w)", RegexOptions.IgnoreCase);

		/// <summary>
		/// Runs until ended; the argument is the prefix to listen on, such as http://127.0.0.1:8090/.
		/// </summary>
		static void Main(string[] args)
		{
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(args[0]);
			listener.Start();
			Console.WriteLine("Listening on {0}", args[0]);
			while (true)
			{
				ThreadPool.QueueUserWorkItem(Answer, listener.GetContext());
			}
		}

		private static void Answer(object state)
		{
			HttpListenerContext context = (HttpListenerContext)state;
			string body = Page;
			try
			{
				if (context.Request.Url.AbsolutePath.EndsWith("/resolve"))
				{
					body = Resolve(context.Request.QueryString["url"]);
					context.Response.ContentType = "text/plain; charset=utf-8";
				}
				else
				{
					context.Response.ContentType = "text/html; charset=utf-8";
				}
			}
			catch (Exception e)
			{
				context.Response.StatusCode = 502;
				body = e.Message;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(body);
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		/// <summary>
		/// Fetches the video page and answers the first .flv address in it, made absolute against the
		/// page's own address; empty when there is none.
		/// </summary>
		private static string Resolve(string videoPage)
		{
			Uri pageUri = new Uri(videoPage);
			string html;
			using (WebClient client = new WebClient())
			{
				client.Encoding = Encoding.UTF8;
				html = client.DownloadString(pageUri);
			}
			Match match = FlvAddress.Match(html);
			return match.Success ? new Uri(pageUri, WebUtility.HtmlDecode(match.Value)).AbsoluteUri : "";
		}
	}
}
