// Stand-in for the Unity engine (UnityEngine): web requests (real HTTP through HttpClient).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// An HTTP request started at once: a GET, or a form-urlencoded POST of a WWWForm's fields.
	/// Yielded by a coroutine, it resumes it when done. error is null on success, else the failure's message
	/// or the status ("404 Not Found"). The engine's frame waits (up to 10 s) for requests under way.
	/// </summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		internal static readonly List<Task> pending = new List<Task>();
		readonly Task task;
		string body, failure;

		public WWW(string url, WWWForm form)
		{
			
			task = Run(url, form);
			lock (pending)
				pending.Add(task);
		}

		async Task Run(string url, WWWForm form)
		{
			try
			{
				HttpResponseMessage r = form == null ? await client.GetAsync(url).ConfigureAwait(false) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
				body = await r.Content.ReadAsStringAsync().ConfigureAwait(false);
				if (!r.IsSuccessStatusCode)
					failure = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e)
			{
				failure = e.Message;
			}
		}

		/// <summary>Waits for the requests under way, so each completes within the frame that waits for it.</summary>
		internal static void WaitAll()
		{
			Task[] all;
			lock (pending)
			{
				all = pending.ToArray();
				pending.Clear();
			}
			Task.WaitAll(all, TimeSpan.FromSeconds(10));
		}

		public bool isDone { get { return task.IsCompleted; } }
		public string text { get { return isDone ? body ?? "" : ""; } }
		public string error { get { return isDone ? failure : null; } }
		public AssetBundle assetBundle { get { return new AssetBundle(); } }

	}

	/// <summary>Form fields for a WWW POST.</summary>
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}
	}

	/// <summary>An empty bundle of assets downloaded by a WWW.</summary>
	public class AssetBundle : Object
	{
		public void Unload(bool unloadAllLoadedObjects)
		{
		}
	}
}
