// Stand-in for the Unity engine (UnityEngine): assets and media parts (Texture, Sprite, AudioClip, AudioSource, AudioListener, Camera, Animator, WWW).
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width = 100, height = 100;
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		// Positions of the UI are screen positions already.
		public Vector3 WorldToScreenPoint(Vector3 position) => position;
		public Ray ScreenPointToRay(Vector3 position) => new Ray(position, Vector3.forward);
	}

	public class Animator : Behaviour
	{
		public void SetTrigger(string name) { }
	}

	// Reads file:// and http(s) URLs on a background task; a coroutine that yields it resumes once it is done.
	public class WWW
	{
		readonly Task task;
		public readonly string url;
		public string error { get; private set; }
		public byte[] bytes { get; private set; }
		public string text => bytes == null ? "" : Encoding.UTF8.GetString(bytes);

		public WWW(string url)
		{
			this.url = url;
			task = Task.Run(Fetch);
		}

		void Fetch()
		{
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile) { bytes = File.ReadAllBytes(uri.LocalPath); return; }
				using HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
				using HttpResponseMessage r = http.GetAsync(uri).GetAwaiter().GetResult();
				bytes = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		internal void Wait() => task.Wait();
	}
}
