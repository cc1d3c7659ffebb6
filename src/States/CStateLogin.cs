/*
 * Loads the Login scene when the state is entered and drops its scene-load handler when it is
 * left. OnStateEnter and uvj attach OnSceneLoaded before starting the asynchronous load, so the
 * callback cannot be missed. OnStateExit and uvl remove it again. The handler does nothing, so
 * entering amounts to switching to the Login scene.
 */
using UnityEngine.SceneManagement;
namespace States
{
	internal class CStateLogin : IState
	{
		public const string StateName = "CStateLogin";

		public const string SceneName = "Login";

		public void uvj()
		{
			SceneManager.sceneLoaded += new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
			SceneManager.LoadSceneAsync("Login");
		}

		public void OnStateExit()
		{
			SceneManager.sceneLoaded -= new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
		}

		public void uvl()
		{
			SceneManager.sceneLoaded -= new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
		}

		public void OnStateAdd()
		{
		}

		public void OnStateResume()
		{
		}

		public void OnStateEnter()
		{
			SceneManager.sceneLoaded += new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
			SceneManager.LoadSceneAsync("Login");
		}

		public void uvi()
		{
		}

		public void uvm()
		{
		}

		public void OnStateRemove()
		{
		}

		public void OnStatePause()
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

		public void OnStateUpdate()
		{
		}
	}
}
