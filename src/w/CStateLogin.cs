using UnityEngine.SceneManagement;
namespace w
{
	/// <summary>
	/// State that loads the Login scene; the exit methods remove the load handler added on entry.
	/// </summary>
	internal class CStateLogin : ml
	{
		public const string rw = "CStateLogin";

		public const string rx = "Login";

		public void uvj()
		{
			SceneManager.sceneLoaded += new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
			SceneManager.LoadSceneAsync("Login");
		}

		public void yd()
		{
			SceneManager.sceneLoaded -= new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
		}

		public void uvl()
		{
			SceneManager.sceneLoaded -= new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
		}

		public void xz()
		{
		}

		public void yf()
		{
		}

		public void OnStateEnter()
		{
			// Subscribe before loading so the loaded event is not missed.
			SceneManager.sceneLoaded += new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
			SceneManager.LoadSceneAsync("Login");
		}

		public void uvi()
		{
		}

		public void uvm()
		{
		}

		public void ya()
		{
		}

		public void ye()
		{
		}

		public void uvh()
		{
		}

		private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
		{
		}

		public void uvn()
		{
		}

		public void uvg()
		{
		}

		public void yb()
		{
		}
	}
}
