/*
 * Loads the Download scene when the state is entered and stops listening for scene loads when it
 * is left. OnStateEnter and uuc attach OnSceneLoaded before calling LoadSceneAsync, so the handler
 * is in place before the load can finish. OnStateExit and uue detach it again. The handler body is
 * empty.
 */
using UnityEngine.SceneManagement;
namespace States
{
	internal class CStateDownload : IState
	{
		public const string StateName = "CStateDownload";

		public const string SceneName = "Download";

		public void uub()
		{
		}

		public void uug()
		{
		}

		public void OnStateRemove()
		{
		}

		public void OnStateUpdate()
		{
		}

		public void OnStateEnter()
		{
			SceneManager.sceneLoaded += new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
			SceneManager.LoadSceneAsync("Download");
		}

		public void uue()
		{
			SceneManager.sceneLoaded -= new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
		}

		public void OnStateResume()
		{
		}

		private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
		{
		}

		public void OnStateAdd()
		{
		}

		public void uuf()
		{
		}

		public void uuc()
		{
			SceneManager.sceneLoaded += new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
			SceneManager.LoadSceneAsync(SceneName);
		}

		public void uua()
		{
		}

		public void utz()
		{
		}

		public void OnStateExit()
		{
			// Removal matches the earlier subscription because delegates to the same method on the
			// same instance compare equal.
			SceneManager.sceneLoaded -= new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
		}

		public void OnStatePause()
		{
		}
	}
}
