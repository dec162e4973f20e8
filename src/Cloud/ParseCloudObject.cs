/*
 * Wraps one Parse cloud record as a flat string-to-string map held in attrs, with the record id
 * stored under the "objectId" key and an empty id meaning the record has not been saved yet.
 * initialize has to run first so that ParseClient has its keys. save fetches the existing record
 * by id, or creates a new one, copies each attribute except the id onto it, saves it, and stores
 * the id the cloud returns. load(objectId) sets the id, then the private load refills the map from
 * the cloud, converting each value with ToString.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Parse;

using Android.Net;
using Android.Provider;

namespace Calnotor.Core.Cloud
{
	public class ParseCloudObject
	{
		#region /// Attributes 
		private static string appID_;
		private static string dotNetKey_;

		private static string id = "objectId";
		private string className;
		private Dictionary<string,string> attrs;
		#endregion

		#region /// Constructors
		public ParseCloudObject (string className) 
		{
			this.className = className;
			attrs = new Dictionary<string, string> ();
			// Starting with an empty id makes save create a new record, and it keeps getId from
			// throwing a missing-key error.
			attrs[id] = string.Empty;
		}

		public ParseCloudObject (string className, string objectId) 
		{
			this.className = className;
			attrs = new Dictionary<string, string> (); 
			// Blocks the caller until the fetch finishes, and a failed fetch is rethrown here.
			load (objectId).GetAwaiter ().GetResult ();
		}

		public static void initialize(string appID, string dotNetKey) {
			appID_ = appID;
			dotNetKey_ = dotNetKey;
			ParseClient.Initialize(appID_, dotNetKey_);
		}
		#endregion

		#region /// Methods
		public void add(string key, string value) {
			attrs [key] = value;
		}

		public string get(string key) {
			return attrs[key];
		}

		public string getId() {
			return get (id);
		}

		public async Task save(){
			try {
				ParseQuery<ParseObject> query = ParseObject.GetQuery (className);
				ParseObject data;
				if(!getId().Equals(string.Empty)) {
					data = await query.GetAsync(getId());
				} else {
					data = new ParseObject(className);
				}
				foreach(string key in attrs.Keys) {
					if(!key.Equals(id)) {
						data[key] = get(key);
					}
				}
				await data.SaveAsync();
				// Keeping the assigned id means a second save updates the same record instead of
				// creating another.
				add(id, data.ObjectId);
			}
			catch
			{
				throw;
			}
		}

		private async Task load(){
			try {
				string objectId = getId ();
				// The map is cleared before refilling so keys removed in the cloud do not linger,
				// and the id is put back at once.
				attrs.Clear ();
				attrs [id] = objectId;
				if (!objectId.Equals (string.Empty)) {
					ParseQuery<ParseObject> query = ParseObject.GetQuery (className);
					ParseObject data = await query.GetAsync (objectId).ConfigureAwait (false);
					foreach (string key in data.Keys) {
						add (key, data [key].ToString ());
					}
					add (id, data.ObjectId);
				}
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// Works on the given objectId rather than this object's id; any failure in the fetch or
		/// delete returns false.
		/// </summary>
		public async Task<bool> delete(string objectId) {
			ParseQuery<ParseObject> query = ParseObject.GetQuery (className);
			try {
				ParseObject data = await query.GetAsync (objectId);
				await data.DeleteAsync ();
				attrs.Clear ();
				attrs [id] = string.Empty;
				return true;
			} catch {
				return false;
			}
		}

		public async Task load(string objectId) {
			attrs [id] = objectId;
			await load ().ConfigureAwait (false);
		}
		#endregion
	}
}
