using UnityEngine.SceneManagement;
namespace v
{
	/// <summary>
	/// State that loads the Download scene and watches for its load to finish.
	/// </summary>
	internal class CStateDownload : ml
	{
		public const string rw = "CStateDownload";

		public const string rx = "Download";

		public void uub()
		{
		}

		public void uug()
		{
		}

		public void ya()
		{
		}

		public void yb()
		{
		}

		public void OnStateEnter()
		{
			// Subscribe before starting the load so the sceneLoaded callback cannot be missed.
			SceneManager.sceneLoaded += new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
			SceneManager.LoadSceneAsync("Download");
		}

		public void uue()
		{
			// Removing a new delegate works because delegates of the same method on the same
			// instance compare equal.
			SceneManager.sceneLoaded -= new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
		}

		public void yf()
		{
		}

		private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
		{
		}

		public void xz()
		{
		}

		public void uuf()
		{
		}

		public void uuc()
		{
			// Duplicates OnStateEnter; each call adds another handler unless the exit path removes
			// it.
			SceneManager.sceneLoaded += new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
			SceneManager.LoadSceneAsync(rx);
		}

		public void uua()
		{
		}

		public void utz()
		{
		}

		public void yd()
		{
			SceneManager.sceneLoaded -= new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
		}

		public void ye()
		{
		}
	}
}
