// Stand-in for the outside services that tippcalc talks to, none of which can be reached from
// here, served on http://127.0.0.1:PORT/ from a data file:
// - the exchange's login (/api/certlogin), a sign-in service: it answers every form post with a
//   new session token and loginStatus SUCCESS;
// - the exchange's JSON-RPC endpoint (/exchange/betting/json-rpc/v1/): listEvents,
//   listMarketCatalogue and listMarketBook, computed from the request and the data file, for
//   requests that carry a token the login gave;
// - the odds site's pages that Körte, Alma and button6 read: league pages, season result pages,
//   match pages with their odds tables, and the login page.
// Usage: mono standin.exe PORT [data.json]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace standin
{
    /// <summary>
    /// Stubs can't be made fully faithful to the real services, so this file only notes where the
    /// replies differ from them.
    /// </summary>
    static class Program
    {
        static JObject data;
        static readonly HashSet<string> tokens = new HashSet<string>();

        static void Main(string[] args)
        {
            string file = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            data = JObject.Parse(File.ReadAllText(file));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("listening on " + args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        static void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            string path = request.Url.AbsolutePath;
            if (path == "/api/certlogin" && request.HttpMethod == "POST")
            {
                string token = Guid.NewGuid().ToString("N");
                lock (tokens) tokens.Add(token);
                Send(context, "application/json", JsonConvert.SerializeObject(new { sessionToken = token, loginStatus = "SUCCESS" }));
            }
            else if (path == "/exchange/betting/json-rpc/v1/" && request.HttpMethod == "POST")
                Send(context, "application/json", JsonRpc(request.Headers["X-Authentication"], JObject.Parse(body)).ToString(Formatting.None));
            else if (path == "/login/")
            {
                if (request.HttpMethod == "POST")
                {
                    Send(context, "text/html", Page("<div id=\"col-content\"><h1>Logged in</h1></div>"));
                    return;
                }
                Send(context, "text/html", Page("<div id=\"col-content\"><h1>Login</h1><div></div><div></div><div><div><form method=\"post\" action=\"/login/\">"
                    + "<div><input id=\"login-username1\" name=\"login-username\"></div><div><input id=\"login-password1\" name=\"login-password\" type=\"password\"></div>"
                    + "<div><button type=\"submit\">Login</button></div></form></div></div></div>"));
            }
            else
            {
                string page = OddsPage(path, request.QueryString["ht"] == "1");
                if (page == null)
                {
                    context.Response.StatusCode = 404;
                    return;
                }
                Send(context, "text/html", Page(page));
            }
        }

        static void Send(HttpListenerContext context, string type, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.ContentType = type + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        static string Page(string body)
        {
            return "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>odds</title></head><body>" + body + "</body></html>";
        }

        #region exchange

        static JObject JsonRpc(string token, JObject call)
        {
            JObject answer = new JObject { ["jsonrpc"] = "2.0", ["id"] = call["id"] };
            bool known;
            lock (tokens) known = token != null && tokens.Contains(token);
            if (!known)
                return Error(answer, -32099, "ANGX-0003", "INVALID_SESSION_INFORMATION");
            JToken parameters = call["params"] ?? new JObject();
            JToken filter = parameters["filter"] ?? new JObject();
            JArray events = (JArray)data["betfair"]["events"];
            JArray markets = (JArray)data["betfair"]["markets"];
            JArray result = new JArray();
            switch ((string)call["method"])
            {
                case "SportsAPING/v1.0/listEvents":
                    // Any event passes an eventTypeIds filter that holds "1", the exchange's id
                    // for soccer, whatever the event is, while the exchange matches each event's
                    // own sport.
                    foreach (JObject e in events)
                        if (Allows(filter["competitionIds"], e["competitionId"]) && Allows(filter["eventTypeIds"], "1"))
                            result.Add(new JObject { ["event"] = EventOf(e), ["marketCount"] = markets.Count(m => (string)m["eventId"] == (string)e["id"]) });
                    break;
                case "SportsAPING/v1.0/listMarketCatalogue":
                    foreach (JObject m in markets)
                        if (Allows(filter["eventIds"], m["eventId"]))
                            result.Add(new JObject
                            {
                                ["marketId"] = m["marketId"],
                                ["marketName"] = m["marketName"],
                                ["event"] = EventOf(events.First(e => (string)e["id"] == (string)m["eventId"])),
                                ["runners"] = new JArray(m["runners"].Select(r => new JObject { ["selectionId"] = r["selectionId"], ["runnerName"] = r["runnerName"] }))
                            });
                    break;
                case "SportsAPING/v1.0/listMarketBook":
                    // Every market comes back OPEN, every back price with a size of 100 and no lay
                    // prices at all, unlike the exchange, whose book gives each market's real
                    // status and the money actually on offer at each price.
                    foreach (JObject m in markets)
                        if (Allows(parameters["marketIds"], m["marketId"]))
                            result.Add(new JObject
                            {
                                ["marketId"] = m["marketId"],
                                ["status"] = "OPEN",
                                ["runners"] = new JArray(m["runners"].Select(r => new JObject
                                {
                                    ["selectionId"] = r["selectionId"],
                                    ["status"] = r["status"],
                                    ["ex"] = new JObject
                                    {
                                        ["availableToBack"] = new JArray(r["back"].Select(p => new JObject { ["price"] = p, ["size"] = 100 })),
                                        ["availableToLay"] = new JArray()
                                    }
                                }))
                            });
                    break;
                default:
                    return Error(answer, -32601, "Method not found", null);
            }
            answer["result"] = result;
            return answer;
        }

        // A filter that is not given lets everything through.
        static bool Allows(JToken filter, JToken value)
        {
            return filter == null || filter.Any(f => (string)f == (string)value);
        }

        static JObject EventOf(JToken e)
        {
            // The timezone is always GMT here, whatever the data file holds for the event.
            return new JObject { ["id"] = e["id"], ["name"] = e["name"], ["countryCode"] = e["countryCode"], ["timezone"] = "GMT", ["openDate"] = e["openDate"] };
        }

        static JObject Error(JObject answer, int code, string message, string errorCode)
        {
            answer["error"] = new JObject { ["code"] = code, ["message"] = message };
            if (errorCode != null)
                answer["error"]["data"] = new JObject { ["APINGException"] = new JObject { ["errorCode"] = errorCode } };
            return answer;
        }

        #endregion

        #region odds site

        static string OddsPage(string path, bool halfTime)
        {
            foreach (JToken league in data["oddsportal"]["leagues"])
            {
                if ((string)league["path"] == path)
                    return "<div id=\"col-content\">" + Filters(league) + "</div>";
                foreach (JToken season in league["seasons"])
                {
                    string results = (string)season["path"];
                    List<JToken> matches = season["matches"].OrderByDescending(m => (string)m["date"]).ToList();
                    int size = (int)data["oddsportal"]["pageSize"];
                    int last = Math.Max(1, (matches.Count + size - 1) / size);
                    for (int page = 1; page <= last; page++)
                        if (path == ResultsPage(results, page))
                            return "<div id=\"col-content\">" + Filters(league) + ResultsTable(results, matches.Skip((page - 1) * size).Take(size).ToList())
                                + "<div id=\"pagination\">" + (page > 1 ? "<a href=\"" + ResultsPage(results, page - 1) + "\">«</a>" : "")
                                + (page < last ? "<a href=\"" + ResultsPage(results, last) + "\">»|</a>" : "") + "</div></div>";
                    foreach (JToken match in matches)
                        if (path == MatchPage(results, match))
                            return MatchHtml(path, match, halfTime);
                }
            }
            return null;
        }

        static string ResultsPage(string results, int page)
        {
            return page == 1 ? results : results + "page/" + page + "/";
        }

        // A season's results at /soccer/COUNTRY/LEAGUE-SEASON/results/, its matches one level up.
        static string MatchPage(string results, JToken match)
        {
            return results.Substring(0, results.Length - "results/".Length) + (string)match["link"] + "/";
        }

        // The site's sport list, then the league's seasons, newest first.
        static string Filters(JToken league)
        {
            return "<ul class=\"main-filter\"><li><a href=\"/soccer/\">Soccer</a></li></ul><ul class=\"main-filter\">"
                + string.Concat(league["seasons"].Select(s => "<li><span><a href=\"" + (string)s["path"] + "\">" + (string)s["name"] + "</a></span></li>")) + "</ul>";
        }

        // Finished matches are marked deactivate; a postponed or live one says so.
        static string ResultsTable(string results, List<JToken> matches)
        {
            if (matches.Count == 0)
                return "<div class=\"message-info\">No data available</div>";
            StringBuilder rows = new StringBuilder();
            foreach (JToken m in matches)
            {
                string status = (string)m["status"] ?? "";
                string score = status == "postponed" ? "Postponed" : status == "live" ? "<span class=\"live-odds-ico\"></span>" : (string)m["ft"] ?? "";
                rows.Append("<tr class=\"" + (m["ft"] != null || status != "" ? "deactivate" : "odd") + "\"><td class=\"table-time\">" + ((string)m["date"]).Substring(11)
                    + "</td><td class=\"name table-participant\"><a href=\"" + MatchPage(results, m) + "\">" + Html((string)m["home"]) + " - " + Html((string)m["away"])
                    + "</a></td><td class=\"table-score\">" + score + "</td></tr>");
            }
            return "<div id=\"tournamentTable\"><table class=\"table-main\">" + rows + "</table></div>";
        }

        static string MatchHtml(string path, JToken match, bool halfTime)
        {
            DateTime date = DateTime.ParseExact((string)match["date"], "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            string html = "<div id=\"col-content\"><h1>" + Html((string)match["home"]) + " - " + Html((string)match["away"]) + "</h1>"
                + "<p class=\"date datet\">" + date.ToString("dddd, d MMM yyyy, HH:mm", CultureInfo.InvariantCulture) + "</p>";
            if (match["ft"] != null)
            {
                int[] ft = ((string)match["ft"]).Split(':').Select(int.Parse).ToArray();
                int[] ht = ((string)match["ht"]).Split(':').Select(int.Parse).ToArray();
                html += "<div id=\"event-status\"><p class=\"result\">Final result <strong>" + ft[0] + ":" + ft[1] + "</strong> (" + ht[0] + ":" + ht[1] + ", "
                    + (ft[0] - ht[0]) + ":" + (ft[1] - ht[1]) + ")</p></div>";
            }
            html += "<div id=\"bettype-tabs\"><ul><li><a href=\"" + path + "\">Full Time</a></li><li><a href=\"" + path + "?ht=1\">1st Half</a></li></ul></div>";
            StringBuilder rows = new StringBuilder();
            foreach (JToken b in match["odds"] ?? new JArray())
            {
                string name = (string)b["bookmaker"];
                JToken prices = b[halfTime ? "ht" : "ft"];
                if (prices == null) continue;
                // The exchange's row has a back/lay cell before its prices, each in one more tag.
                bool exchange = name == "Betfair Exchange";
                rows.Append("<tr class=\"lo\"><td><div class=\"l\"><span class=\"name\">" + name + "</span></div></td>" + (exchange ? "<td class=\"bs\">Back</td>" : ""));
                foreach (JToken p in prices)
                {
                    // A price that is not a number, such as "-", is shown as it stands.
                    string price = p.Type == JTokenType.String ? (string)p : ((double)p).ToString("0.00", CultureInfo.InvariantCulture);
                    rows.Append("<td class=\"right odds\"><div>" + (exchange ? "<a>" + price + "</a>" : price) + "</div></td>");
                }
                rows.Append("<td class=\"center info-value\"><span>" + (string)b[halfTime ? "htpayout" : "payout"] + "</span></td></tr>");
            }
            return html + "<div id=\"odds-data-table\"><table class=\"table-main detail-odds\">" + rows + "</table></div></div>";
        }

        static string Html(string text)
        {
            return text.Replace("&", "&amp;");
        }

        #endregion
    }
}
