// Replacement of the Parse .NET SDK (no registry here serves it): the members the app calls,
// over Parse's REST protocol to the local parse-server (server/).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace Parse
{
	public static class ParseClient
	{
		static readonly HttpClient http = new HttpClient { BaseAddress = new Uri ("http://127.0.0.1:1337/parse/") };
		static string applicationId, dotnetKey;

		public static void Initialize (string applicationId, string dotnetKey)
		{
			ParseClient.applicationId = applicationId;
			ParseClient.dotnetKey = dotnetKey;
		}

		// Sends one request; a failed one throws.
		internal static async Task<JsonElement> Request (HttpMethod method, string path, object body = null)
		{
			var request = new HttpRequestMessage (method, path);
			request.Headers.Add ("X-Parse-Application-Id", applicationId);
			request.Headers.Add ("X-Parse-Windows-Key", dotnetKey);
			if (body != null)
				request.Content = new StringContent (JsonSerializer.Serialize (body), Encoding.UTF8, "application/json");
			HttpResponseMessage response = await http.SendAsync (request);
			string text = await response.Content.ReadAsStringAsync ();
			// A failure throws HttpRequestException with the response body and status, where the
			// Parse SDK throws its own ParseException.
			if (!response.IsSuccessStatusCode)
				throw new HttpRequestException (text, null, response.StatusCode);
			return JsonDocument.Parse (text).RootElement;
		}
	}

	public class ParseObject
	{
		readonly string className;
		readonly Dictionary<string, object> fields = new Dictionary<string, object> ();

		public ParseObject (string className) { this.className = className; }

		public string ObjectId { get; internal set; }
		public IEnumerable<string> Keys { get { return fields.Keys; } }

		public object this[string key]
		{
			get { return fields[key]; }
			set { fields[key] = value; }
		}

		internal string Path { get { return "classes/" + className + "/" + ObjectId; } }

		public static ParseQuery<ParseObject> GetQuery (string className) { return new ParseQuery<ParseObject> (className); }

		// Creates the object the first time, updates it after.
		public async Task SaveAsync ()
		{
			// Every set field is sent on each save, where the SDK sends only changed ones.
			if (ObjectId == null)
				ObjectId = (await ParseClient.Request (HttpMethod.Post, Path, fields)).GetProperty ("objectId").GetString ();
			else
				await ParseClient.Request (HttpMethod.Put, Path, fields);
		}

		public Task DeleteAsync () { return ParseClient.Request (HttpMethod.Delete, Path); }
	}

	public class ParseQuery<T> where T : ParseObject
	{
		readonly string className;

		internal ParseQuery (string className) { this.className = className; }

		public async Task<T> GetAsync (string objectId)
		{
			var data = new ParseObject (className) { ObjectId = objectId };
			foreach (JsonProperty field in (await ParseClient.Request (HttpMethod.Get, data.Path)).EnumerateObject ())
				if (field.Name != "objectId" && field.Name != "createdAt" && field.Name != "updatedAt")
					data[field.Name] = field.Value.ValueKind == JsonValueKind.String ? field.Value.GetString () : field.Value;
			return (T)data;
		}
	}
}
