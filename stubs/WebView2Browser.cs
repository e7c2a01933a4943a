// Stand-in for the WebView2 browser control, which needs Microsoft Edge's WebView2 runtime that no
// Linux machine has. It renders nothing: it fetches a page's HTML (http:, https: and file: URLs)
// and hands it on, or "" when the URL is blocked or the load fails.
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Obsalin
{
    public class WebView2Browser : Control
    {
        private Regex[] filters = new Regex[0];

        // Raised on the UI thread with the loaded page's HTML.
        public event Action<string> PageLoaded;

        public void InitFilterUrl(string[] patterns, CoreWebView2WebResourceContext context)
        {
            filters = patterns.Select(p => new Regex("^" + Regex.Escape(p).Replace(@"\*", ".*") + "$", RegexOptions.IgnoreCase)).ToArray();
        }

        public void Navigate(string url)
        {
            if (filters.Any(f => f.IsMatch(url)))
            {
                SynchronizationContext.Current.Post(_ => PageLoaded?.Invoke(""), null);
                return;
            }
            var client = new WebClient { Encoding = Encoding.UTF8 };
            client.DownloadStringCompleted += (s, e) =>
            {
                client.Dispose();
                PageLoaded?.Invoke(e.Error == null ? e.Result : "");
            };
            client.DownloadStringAsync(new Uri(url));
        }
    }
}
