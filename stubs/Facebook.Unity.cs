// Stand-in for the Facebook SDK for Unity, a sign-in service that is not rebuilt: its accounts are the
// lines "id;name;picture address" of cuentas.txt beside the program, and the login dialog reads an
// account id from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Facebook.Unity {

	public delegate void InitDelegate ();
	public delegate void HideUnityDelegate (bool isUnityShown);
	public delegate void FacebookDelegate<T> (T result) where T : IResult;

	public enum HttpMethod { GET }

	public interface IResult {
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}

	public interface ILoginResult : IResult {
	}

	public interface IGraphResult : IResult {
	}

	public interface IShareResult : IResult {
	}

	class Result : ILoginResult, IGraphResult, IShareResult {
		public string Error { get; set; }
		public bool Cancelled { get; set; }
		public string RawResult { get; set; }
		public IDictionary<string, object> ResultDictionary { get; set; }

		public override string ToString () {
			return Error ?? RawResult;
		}
	}

	public class AccessToken {
		public static AccessToken CurrentAccessToken;
		public string UserId;
		public IEnumerable<string> Permissions;
	}

	public static class FB {
		static Dictionary<string, string[]> cuentas = File.ReadAllLines (Path.Combine (AppContext.BaseDirectory, "cuentas.txt"))
			.Select (l => l.Split (';')).ToDictionary (c => c [0]);

		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity) {
			onInitComplete ();
		}

		// The login dialog: a known account id logs that account in; an empty or unknown answer cancels.
		public static void LogInWithReadPermissions (IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) {
			Console.WriteLine ("Facebook login, account id:");
			string id = Console.ReadLine () ?? "";
			AccessToken.CurrentAccessToken = cuentas.ContainsKey (id) ? new AccessToken { UserId = id, Permissions = permissions } : null;
			callback (new Result { Cancelled = !IsLoggedIn, RawResult = IsLoggedIn ? "logged in " + id : "cancelled" });
		}

		public static void LogOut () {
			AccessToken.CurrentAccessToken = null;
		}

		// Answers "ID?fields=id,name,picture" with the account's id, name and picture.data.url.
		public static void API (string query, HttpMethod method, FacebookDelegate<IGraphResult> callback) {
			string[] cuenta;
			if (!cuentas.TryGetValue (query.Split ('?') [0], out cuenta)) {
				callback (new Result { Error = "Unknown id in " + query });
				return;
			}
			var data = new Dictionary<string, object> { { "url", cuenta [2] } };
			callback (new Result {
				RawResult = string.Join (";", cuenta),
				ResultDictionary = new Dictionary<string, object> {
					{ "id", cuenta [0] }, { "name", cuenta [1] }, { "picture", new Dictionary<string, object> { { "data", data } } }
				}
			});
		}

		public static void FeedShare (string toId, Uri link, string linkName, string linkCaption, string linkDescription,
			Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback) {
			Console.WriteLine ("Post: " + link + " | " + linkName + " | " + linkCaption + " | " + linkDescription + " | " + picture);
			callback (new Result { RawResult = "posted" });
		}
	}
}
