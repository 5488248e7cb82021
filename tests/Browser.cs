using System.Net;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the running site (SITE_URL, else http://127.0.0.1:8080/) as a browser would: keeps the
/// cookies and posts a page's form back with its fields, found by id and sent under their names.
/// </summary>
public class Browser
{
    public static readonly Uri Site = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/");
    readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { Timeout = TimeSpan.FromMinutes(5) };
    public static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../"));
    public string Html = "";
    public Uri Url = Site;

    public static Browser SignedIn(string user = "admin", string password = "admin")
    {
        Browser b = new Browser();
        b.Get("Default.aspx");
        b.Post("btn_Login", ("txt_User", user), ("txt_Pass", password));
        return b;
    }

    public string Get(string path) => Read(http.GetAsync(new Uri(Site, path)).Result);

    public byte[] Bytes(string path) => http.GetByteArrayAsync(new Uri(Site, path)).Result;

    /// <summary>Runs SQL on the site's database: to add the rows that the public site adds, and to
    /// find the id of a row that a test added through a page. Returns the first value.</summary>
    public static object Sql(string sql, params object[] values)
    {
        using var connection = new SqliteConnection($"Data Source={Root}App_Data/site.db");
        connection.Open();
        var command = new SqliteCommand(sql, connection);
        for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
        return command.ExecuteScalar();
    }

    /// <summary>Clicks the button with id <paramref name="button"/> (none when null) after setting the
    /// fields given by id; a null value unchecks or leaves out the field. A file is (id, file name, bytes).</summary>
    public string Post(string button, params (string id, string value)[] fields) => Post(button, null, fields);

    public string Post(string button, (string id, string name, byte[] data)? file, params (string id, string value)[] fields)
    {
        var form = new List<(string name, string value)>();
        var names = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, @"<(input|select|textarea)\b([^>]*)>(?:(.*?)</\1>)?", RegexOptions.Singleline))
        {
            var a = Regex.Matches(m.Groups[2].Value, @"([\w-]+)=""([^""]*)""").ToDictionary(x => x.Groups[1].Value, x => WebUtility.HtmlDecode(x.Groups[2].Value));
            if (!a.TryGetValue("name", out string name)) continue;
            if (a.TryGetValue("id", out string id)) names[id] = name;
            string type = a.GetValueOrDefault("type", "text"), value = a.GetValueOrDefault("value", "");
            if (m.Groups[1].Value == "textarea") form.Add((name, WebUtility.HtmlDecode(m.Groups[3].Value)));
            else if (m.Groups[1].Value == "select")
            {
                if (a.ContainsKey("disabled")) continue;
                var option = Regex.Match(m.Groups[3].Value, @"<option selected=""selected"" value=""([^""]*)""");
                if (!option.Success) option = Regex.Match(m.Groups[3].Value, @"<option[^>]* value=""([^""]*)""");
                form.Add((name, WebUtility.HtmlDecode(option.Groups[1].Value)));
            }
            else if (type is "text" or "hidden" or "password") form.Add((name, value));
            else if (type == "checkbox" && a.ContainsKey("checked")) form.Add((name, a.GetValueOrDefault("value", "on")));
        }
        foreach (var (id, value) in fields)
        {
            form.RemoveAll(f => f.name == names[id]);
            if (value != null) form.Add((names[id], value));
        }
        if (button != null)
            form.Add((names[button], Regex.Match(Regex.Match(Html, $@"<input[^>]* id=""{button}""[^>]*>").Value, @"value=""([^""]*)""").Groups[1].Value));
        var content = new MultipartFormDataContent();
        foreach (var (name, value) in form) content.Add(new StringContent(value), name);
        if (file is var (fileId, fileName, data)) content.Add(new ByteArrayContent(data), names[fileId], fileName);
        string action = WebUtility.HtmlDecode(Regex.Match(Html, @"<form[^>]* action=""([^""]*)""").Groups[1].Value);
        return Read(http.PostAsync(new Uri(Url, action), content).Result);
    }

    string Read(HttpResponseMessage response)
    {
        Url = response.RequestMessage.RequestUri;
        return Html = response.Content.ReadAsStringAsync().Result;
    }
}
