// Stand-in for the servers the app calls, which this machine can't reach: the health portal's API and
// images (healthportal.example), its SMS gateway (bulk-sms.erainfosys.com) and the connectivity check
// (www.google.com). The app reaches it as its HTTP proxy, so it answers by the request's host and
// path. It listens on 127.0.0.1 only; its data lives in memory, loaded at start from seed.json beside
// it, and its images are blank placeholder PNGs in images/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading;
using Row = System.Collections.Generic.Dictionary<string, string>;

public class Portal : IDisposable
{
	public readonly Dictionary<string, List<Row>> data;
	readonly TcpListener listener;

	public int Port { get; }

	// Its argument is the port; 0 takes any free port.
	public static void Main (string[] args)
	{
		using (var portal = new Portal (args.Length > 0 ? int.Parse (args [0]) : 0)) {
			Console.WriteLine ("listening on 127.0.0.1:" + portal.Port);
			Thread.Sleep (Timeout.Infinite);
		}
	}

	public Portal (int port)
	{
		data = JsonSerializer.Deserialize<Dictionary<string, List<Row>>> (File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "seed.json")));
		listener = new TcpListener (IPAddress.Loopback, port);
		listener.Start ();
		Port = ((IPEndPoint)listener.LocalEndpoint).Port;
		new Thread (Serve) { IsBackground = true }.Start ();
	}

	public void Dispose ()
	{
		listener.Stop ();
	}

	// One GET per connection, one connection at a time.
	void Serve ()
	{
		while (true) {
			TcpClient client;
			try {
				client = listener.AcceptTcpClient ();
			} catch (Exception) {
				return;
			}
			using (client)
				try {
					Handle (client.GetStream ());
				} catch (Exception e) {
					Console.Error.WriteLine (e.Message);
				}
		}
	}

	void Handle (NetworkStream stream)
	{
		var reader = new StreamReader (stream, Encoding.ASCII);
		var target = reader.ReadLine ().Split (' ') [1];
		string header, host = null;
		while (!string.IsNullOrEmpty (header = reader.ReadLine ()))
			if (header.StartsWith ("Host:", StringComparison.OrdinalIgnoreCase))
				host = header.Substring (5).Trim ();
		var (status, type, body) = Answer (new Uri (target.StartsWith ("/") ? "http://" + host + target : target));
		stream.Write (Encoding.ASCII.GetBytes ("HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
		stream.Write (body);
	}

	(string, string, byte[]) Answer (Uri uri)
	{
		var query = new Row ();
		foreach (var pair in uri.Query.TrimStart ('?').Split ('&', StringSplitOptions.RemoveEmptyEntries))
			query [Uri.UnescapeDataString (pair.Split ('=') [0])] = Uri.UnescapeDataString (pair.Substring (pair.Split ('=') [0].Length).TrimStart ('='));
		if (uri.Host == "www.google.com")
			return ("200 OK", "text/html", Encoding.UTF8.GetBytes ("<html><body>Search</body></html>"));
		if (uri.Host == "bulk-sms.erainfosys.com" && uri.AbsolutePath == "/api/sendhttp.php")
			return Json (Sms (query));
		if (uri.Host != "healthportal.example" && uri.Host != "www.healthportal.example")
			return ("502 Bad Gateway", "text/plain", Encoding.UTF8.GetBytes ("Host not found"));
		var file = Regex.Match (uri.AbsolutePath, "^/assets/upload/(ads|news)/([^/]+)$");
		var path = Path.Combine (AppContext.BaseDirectory, "images", file.Groups [1].Value, file.Groups [2].Value);
		if (file.Success && File.Exists (path))
			return ("200 OK", "image/png", File.ReadAllBytes (path));
		var api = Regex.Match (uri.AbsolutePath, "^(/index.php)?/apis/(\\w+)/?$");
		if (api.Success)
			return Json (Api (api.Groups [2].Value, query));
		return ("404 Not Found", "text/plain", Encoding.UTF8.GetBytes ("Not found"));
	}

	static (string, string, byte[]) Json (object reply)
	{
		return ("200 OK", "application/json", JsonSerializer.SerializeToUtf8Bytes (reply));
	}

	// Records the message, prints it as a line, and answers with its id.
	object Sms (Row query)
	{
		if (query.GetValueOrDefault ("mobiles", "") == "")
			return new Row { ["message"] = "Missing mobile number", ["type"] = "error" };
		var sms = Add ("sms", "id", new Row { ["to"] = query ["mobiles"], ["sender"] = query.GetValueOrDefault ("sender", ""), ["text"] = query.GetValueOrDefault ("message", "") });
		Console.WriteLine ("SMS to " + sms ["to"] + " from " + sms ["sender"] + ": " + sms ["text"]);
		return new Row { ["message"] = sms ["id"], ["type"] = "success" };
	}

	object Api (string name, Row query)
	{
		string Q (string key) => query.GetValueOrDefault (key, "");
		var user = User (Q ("mobile"));
		switch (name) {
		case "signup":
			if (user != null)
				return Fail ("User Already Exist.");
			Add ("users", "userid", new Row { ["name"] = Q ("name"), ["pincode"] = Q ("pincode"), ["mobile"] = Q ("mobile"), ["Type"] = "User", ["verified"] = "no" });
			return Ok ();
		case "update_user_status":
			if (user != null)
				user ["verified"] = "yes";
			return Ok ();
		case "isexist":
			return user == null ? Fail ("Not Found.") : Ok (new List<Row> { Pick (user, "name", "mobile", "pincode") }, "Success");
		case "get_type":
			return user == null ? Fail ("No such user") : Ok (new List<Row> { Pick (user, "Type") });
		case "get_all_ads_by_state":
			return Ok (Select ("ads", row => row ["state"] == State (Q ("pincode")), "adphoto"));
		case "get_all_bl_by_pincode_and_type":
			return Ok (Select ("entries", row => row ["pincode"] == Q ("pincode") && (row ["type"] == Q ("type") || row ["type"] == "Both"),
				"bbid", "bbname", "ownername", "location", "phonenumber", "phonenumber2", "email"));
		case "submit_borl":
			if (Entry (Q ("mobile"), type => type == Q ("type")) != null)
				return Fail ("Already Exist");
			Add ("entries", "bbid", new Row { ["type"] = Q ("type"), ["bbname"] = Q ("name"), ["ownername"] = Q ("ownername"), ["location"] = Q ("address"),
				["phonenumber"] = Q ("mobile"), ["phonenumber2"] = "", ["email"] = "", ["pincode"] = Q ("pincode") });
			if (user != null)
				user ["Type"] = Q ("type");
			return Ok ();
		case "updateuserprofile":
			return Update (user, "No such user", ("name", Q ("name")), ("bgroup", Q ("bgroup")), ("email", Q ("email")), ("address", Q ("address")));
		case "updatelabprofile":
			return Update (Entry (Q ("mobile"), type => type != "Doctor"), "No laboratory or blood bank for this mobile",
				("bbname", Q ("name")), ("ownername", Q ("ownername")), ("email", Q ("email")), ("location", Q ("address")));
		case "updatedoctorprofile":
			return Update (Entry (Q ("mobile"), type => type == "Doctor"), "No doctor for this mobile", ("bbname", Q ("name")), ("ownername", Q ("dcname")), ("degree", Q ("degree")));
		case "makemeuser":
			if (user == null)
				return Fail ("No such user");
			user ["Type"] = "User";
			return Ok (message: "Successfully changed to user");
		case "get_all_camp_by_state":
			return Ok (Select ("camps", row => State (row ["pincode"]) == State (Q ("pincode")),
				"campid", "name", "ownername", "location", "phonenumber", "phonenumber2", "email", "startdate", "enddate"));
		case "addcamp":
			Add ("camps", "campid", new Row { ["name"] = Q ("campname"), ["ownername"] = Q ("ownername"), ["campdesc"] = Q ("campdesc"), ["location"] = Q ("address"),
				["phonenumber"] = Q ("mobile"), ["phonenumber2"] = "", ["email"] = "", ["startdate"] = Q ("date"), ["enddate"] = Q ("edate"), ["pincode"] = Q ("pincode") });
			return Ok (message: "Successfully added the camp");
		case "get_all_news_by_pincode_by_state":
			return Ok (Select ("news", row => row ["state"] == State (Q ("pincode")), "newsid", "title", "descr", "newsdate", "photo"));
		case "get_all_city_by_pincode":
			var cities = Select ("cities", row => row ["pincode"] == Q ("pincode"), "cityid", "name");
			return cities.Count == 0 ? Fail ("No city for this pincode") : Ok (cities);
		case "submit_inquiry":
			Add ("inquiries", "inquiryid", new Row { ["inquiryto"] = Q ("inquiryto"), ["inquiry_for"] = Q ("inquiry_for"), ["receiverid"] = Q ("receiverid"),
				["senderid"] = Q ("senderid"), ["description"] = Q ("description"), ["sendertype"] = User (Q ("senderid"))? ["Type"] ?? "User",
				["createdate"] = DateTime.Now.ToString ("yyyy-MM-dd") });
			return Ok ();
		case "get_inquiry_by_receiver":
			return Ok (Inquiries ("receiverid", Q ("mobile"), Q ("type"), inquiry => {
				var sender = User (inquiry ["senderid"])? ["name"] ?? inquiry ["senderid"];
				return new Row { ["name"] = sender, ["ownername"] = Entry (inquiry ["senderid"], type => type == "Doctor")? ["ownername"] ?? sender };
			}));
		case "get_inquiry_by_sender":
			return Ok (Inquiries ("senderid", Q ("mobile"), Q ("type"), inquiry => {
				var receiver = Entry (inquiry ["receiverid"], type => type != "Doctor");
				return new Row { ["receiverid"] = inquiry ["receiverid"], ["bbname"] = receiver? ["bbname"] ?? "", ["ownername"] = receiver? ["ownername"] ?? "" };
			}));
		case "get_all_message_by_state_and_type":
			return Ok (Select ("messages", row => row ["state"] == State (Q ("pincode")) && row ["message_type"] == Q ("type"), "messageid", "message", "message_type", "createdate"));
		case "get_all_test":
		case "get_test_detail":
			return Ok (Select ("tests", row => name == "get_all_test" || row ["testid"] == Q ("testid"), "testid", "name", "descr"));
		case "get_all_disease":
		case "get_disease_detail":
			return Ok (Select ("diseases", row => name == "get_all_disease" || row ["diseaseid"] == Q ("diseaseid"), "diseaseid", "name", "descr"));
		}
		return Fail ("No such api: " + name);
	}

	static Dictionary<string, object> Ok (List<Row> rows = null, string status = "success", string message = null)
	{
		var reply = new Dictionary<string, object> { ["status"] = status, ["Response"] = rows ?? new List<Row> () };
		if (message != null)
			reply ["message"] = message;
		return reply;
	}

	static Row Fail (string message)
	{
		return new Row { ["status"] = "failure", ["message"] = message };
	}

	static Row Pick (Row row, params string[] fields)
	{
		return fields.ToDictionary (field => field, field => row.GetValueOrDefault (field, ""));
	}

	object Update (Row row, string missing, params (string field, string value)[] values)
	{
		if (row == null)
			return Fail (missing);
		foreach (var (field, value) in values)
			row [field] = value;
		return Ok ();
	}

	List<Row> Select (string list, Func<Row, bool> where, params string[] fields)
	{
		return data [list].Where (where).Select (row => Pick (row, fields)).ToList ();
	}

	// The inquiries whose side (sender or receiver) is that mobile, sent as that type, with what
	// each reply adds.
	List<Row> Inquiries (string side, string mobile, string type, Func<Row, Row> more)
	{
		return data ["inquiries"].Where (row => row [side] == mobile && row ["sendertype"] == type)
			.Select (row => Pick (row, "inquiryid", "senderid", "description", "createdate").Concat (more (row)).ToDictionary (pair => pair.Key, pair => pair.Value)).ToList ();
	}

	Row Add (string list, string id, Row row)
	{
		row [id] = (data [list].Count + 1).ToString ();
		data [list].Add (row);
		return row;
	}

	Row User (string mobile)
	{
		return data ["users"].FirstOrDefault (row => row ["mobile"] == mobile);
	}

	Row Entry (string mobile, Func<string, bool> type)
	{
		return data ["entries"].FirstOrDefault (row => row ["phonenumber"] == mobile && type (row ["type"]));
	}

	// A pincode's state is its city's state; a pincode with no city is a state of its own.
	string State (string pincode)
	{
		return data ["cities"].FirstOrDefault (row => row ["pincode"] == pincode)? ["state"] ?? "pincode " + pincode;
	}
}
