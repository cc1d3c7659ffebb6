/*
 * Loads the Logo scene and keeps isSceneLoaded as a record of whether a scene load has finished
 * since the state was entered. The flag is cleared on add, on entry and on exit. Only
 * OnSceneLoaded sets it, and that handler is subscribed on entry and removed on exit. Exit also
 * runs the bundle and asset cleanup. uvr, uvt and uvo repeat the entry, exit and add steps.
 */
using UnityEngine.SceneManagement;
namespace States
{
	public class CStateLogo : IState
	{
		public const string StateName = "CStateLogo";

		public const string SceneName = "Logo";

		private bool isSceneLoaded;

		public void OnStateAdd()
		{
			this.isSceneLoaded = false;
		}

		public void OnStateEnter()
		{
			this.isSceneLoaded = false;
			SceneManager.sceneLoaded += new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
			SceneManager.LoadSceneAsync("Logo");
		}

		public void OnStatePause()
		{
		}

		public void OnStateUpdate()
		{
		}

		public void OnStateExit()
		{
			this.isSceneLoaded = false;
			SceneManager.sceneLoaded -= new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
			AssetBundleManager.bfh();
			UnityEngine.Resources.UnloadUnusedAssets();
		}

		public void uvt()
		{
			this.isSceneLoaded = false;
			SceneManager.sceneLoaded -= new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
			AssetBundleManager.bfh();
			UnityEngine.Resources.UnloadUnusedAssets();
		}

		public void uvp()
		{
		}

		public void uvq()
		{
		}

		public void OnStateRemove()
		{
		}

		private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
		{
			// The scene argument is not checked, so any scene that finishes loading while the
			// handler is attached sets the flag.
			this.isSceneLoaded = true;
		}

		public void uvr()
		{
			this.isSceneLoaded = false;
			SceneManager.sceneLoaded += new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
			SceneManager.LoadSceneAsync("Logo");
		}

		public void OnStateResume()
		{
		}

		public void uvo()
		{
			this.isSceneLoaded = false;
		}

		public void uvu()
		{
		}

		public void uvv()
		{
		}
	}
}
