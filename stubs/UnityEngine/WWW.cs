// Stand-in for the Unity engine (UnityEngine): WWW, a GET over HttpClient to loopback hosts or a file:// read. Not Unity's code.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		volatile bool done;
		byte[] data;
		string err;

		public WWW(string url)
		{
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) { Finish(null, "malformed URL"); return; }
			if (uri.IsFile)
			{
				try { Finish(File.ReadAllBytes(uri.LocalPath), null); }
				catch (Exception e) { Finish(null, "Couldn't open file " + uri.LocalPath + " (" + e.Message + ")"); }
				return;
			}
			bool loop = uri.IsLoopback || (IPAddress.TryParse(uri.Host.Trim('[', ']'), out var ip) && IPAddress.IsLoopback(ip));
			// Any host other than loopback, and any scheme other than http or https, fails at once
			// here with "network unreachable", unlike Unity's WWW, which reaches remote hosts.
			if (!loop || (uri.Scheme != "http" && uri.Scheme != "https")) { Finish(null, "network unreachable"); return; }
			Task.Run(async () =>
			{
				try
				{
					using var resp = await http.GetAsync(uri);
					var body = await resp.Content.ReadAsByteArrayAsync();
					Finish(body, resp.IsSuccessStatusCode ? null : (int)resp.StatusCode + " " + resp.ReasonPhrase);
				}
				catch (Exception e) { Finish(null, e is TaskCanceledException ? "Request timeout" : e.Message); }
			});
		}

		void Finish(byte[] body, string error) { data = body ?? new byte[0]; err = error; done = true; }

		public bool isDone => done;
		public float progress => done ? 1f : 0f;
		public string error => done ? err : null;
		public byte[] bytes => done ? data : new byte[0];
		public string text => done ? System.Text.Encoding.UTF8.GetString(data) : "";
		public Texture2D texture { get { var t = new Texture2D(2, 2); if (done) t.LoadImage(data); return t; } }
		public void LoadImageIntoTexture(Texture2D tex) { if (done && tex != null) tex.LoadImage(data); }
		public void Dispose() { }
	}
}
