/*
 * Stand-in for the tr.opensooq.com site, which can't be reached here: an HTTP server on 127.0.0.1
 * that answers the plug-in's three requests (a list page, the login, a seller's profile), each
 * computed from data.json beside it. Usage: Site.exe PORT
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

/// <summary>
/// Answers three routes from data.json on a background thread: /find lists up to three matching ad
/// links per page, a POST to /login with matching fields sets a session cookie, and /api/users/{id}
/// returns a member whose phone is nulled without that cookie.
/// </summary>
public class SiteServer
{
    private readonly HttpListener listener = new HttpListener();
    private readonly JObject data = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json")));
    private readonly string sessionId = Guid.NewGuid().ToString("N");

    public SiteServer(int port)
    {
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        new Thread(() =>
        {
            while (true) Answer(listener.GetContext());
        }) { IsBackground = true }.Start();
    }

    static void Main(string[] args)
    {
        new SiteServer(int.Parse(args[0]));
        Thread.Sleep(Timeout.Infinite);
    }

    private void Answer(HttpListenerContext context)
    {
        HttpListenerRequest request = context.Request;
        string path = request.Url.AbsolutePath, body = "";
        context.Response.StatusCode = 404;
        if (path == "/find")
        {
            string term = request.QueryString["term"] ?? "", category = request.QueryString["cat"] ?? "";
            int page = int.Parse(request.QueryString["page"] ?? "1");
            var ads = data["ads"].Where(a => ((string)a["title"]).IndexOf(term, StringComparison.OrdinalIgnoreCase) >= 0
                && (category == "" || (string)a["cat"] == category)).Skip((page - 1) * 3).Take(3);
            body = "<html><body>\n" + string.Concat(ads.Select(a => $"<a href=\"/ad/{a["id"]}?member={a["member"]}\">{a["title"]}</a>\n")) + "</body></html>";
            context.Response.StatusCode = 200;
        }
        else if (path == "/login" && request.HttpMethod == "POST")
        {
            var fields = new StreamReader(request.InputStream).ReadToEnd().Split('&').Select(WebUtility.UrlDecode).ToList();
            bool match = fields.Contains("username=" + data["account"]["username"]) && fields.Contains("password=" + data["account"]["password"]);
            if (match) context.Response.AppendCookie(new Cookie("session", sessionId, "/"));
            context.Response.StatusCode = match ? 200 : 401;
        }
        else if (path.StartsWith("/api/users/"))
        {
            JToken member = data["members"].FirstOrDefault(m => "/api/users/" + m["id"] == path)?.DeepClone();
            if (member != null)
            {
                bool loggedIn = request.Cookies["session"]?.Value == sessionId;
                if (!loggedIn) member["phone"] = null;
                member["is_phone_visible"] = loggedIn;
                body = new JObject { ["data"] = member }.ToString();
                context.Response.StatusCode = 200;
            }
        }
        byte[] bytes = Encoding.UTF8.GetBytes(body);
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }
}
