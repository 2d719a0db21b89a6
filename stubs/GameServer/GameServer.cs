// Stand-in for the game's server (not rebuilt): answers every path the scripts post to, with form
// fields in and JSON out, keeping users in memory. It prints one line for each request.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

public static class GameServer
{
	public static void Main(string[] args) => Create(args.Length > 0 ? args[0] : "http://127.0.0.1:8080", Console.Out).Run();

	/// <summary>Every request received: its path under rest/ and its form fields.</summary>
	public static readonly ConcurrentQueue<(string path, Dictionary<string, string> form)> Requests = new ConcurrentQueue<(string, Dictionary<string, string>)>();

	static readonly ConcurrentDictionary<string, Dictionary<string, object>> users = new ConcurrentDictionary<string, Dictionary<string, object>>();
	static int lastUserId;

	public static WebApplication Create(string url, TextWriter log)
	{
		var builder = WebApplication.CreateBuilder();
		builder.Logging.ClearProviders();
		builder.WebHost.UseUrls(url);
		var app = builder.Build();
		app.MapPost("/ClickerWeb/rest/{**path}", async (HttpContext context, string path) =>
		{
			var form = (await context.Request.ReadFormAsync()).ToDictionary(f => f.Key, f => f.Value.ToString());
			Requests.Enqueue((path, form));
			lock (log) log.WriteLine("POST " + path + " " + string.Join("&", form.Select(f => f.Key + "=" + f.Value)));
			return Results.Json(Answer(path, form));
		});
		return app;
	}

	static Dictionary<string, object> Answer(string path, Dictionary<string, string> form)
	{
		form.TryGetValue("generateId", out var generateId);
		if (path == "main/loadServerTime") return Ok("serverTime", DateTime.Now.ToString("s"));
		if (path == "main/loadMain") return Ok("eof", true, "data", new object[0]);
		if (path == "user/register")
		{
			var user = new Dictionary<string, object>
			{
				["id"] = System.Threading.Interlocked.Increment(ref lastUserId), ["generateId"] = Guid.NewGuid().ToString("N"), ["publicId"] = Guid.NewGuid().ToString("N").Substring(0, 8),
				["countryCode"] = Field(form, "countryCode"), ["userName"] = Field(form, "userName"), ["model"] = Field(form, "model"),
				["appVer"] = int.TryParse(Field(form, "appVer"), out var ver) ? ver : 0, ["insertDatetime"] = DateTime.Now.ToString("s"),
			};
			for (int i = 1; i <= 10; i++) user["int" + i.ToString("00")] = 0;
			users[(string)user["generateId"]] = user;
			return Ok(user);
		}
		if (path.StartsWith("user/"))
		{
			if (generateId == null || !users.TryGetValue(generateId, out var user)) return new Dictionary<string, object> { ["status"] = false };
			lock (user)
			{
				foreach (var key in new[] { "userName", "countryCode" }.Where(form.ContainsKey)) user[key] = form[key];
				foreach (var key in form.Keys.Where(k => k.StartsWith("int"))) user[key] = int.TryParse(form[key], out var v) ? v : 0;
				user["updateDatetime"] = DateTime.Now.ToString("s");
				return Ok(user);
			}
		}
		bool needsId = !path.StartsWith("history/addStageHistoryPlay") && !path.StartsWith("history/updateStageHistoryContinue");
		if (needsId && string.IsNullOrEmpty(generateId ?? Field(form, "string01"))) return new Dictionary<string, object> { ["status"] = false };
		return Ok();
	}

	static string Field(Dictionary<string, string> form, string key) => form.TryGetValue(key, out var v) ? v : string.Empty;

	static Dictionary<string, object> Ok(params object[] pairs)
	{
		var answer = new Dictionary<string, object> { ["status"] = true };
		for (int i = 0; i + 1 < pairs.Length; i += 2) answer[(string)pairs[i]] = pairs[i + 1];
		return answer;
	}

	static Dictionary<string, object> Ok(Dictionary<string, object> user) => new Dictionary<string, object>(user) { ["status"] = true };
}
