using UnityEngine.SceneManagement;
namespace w
{
	/// <summary>
	/// Logo state; isSceneLoaded turns true only after the Logo scene reports loaded.
	/// </summary>
	public class CStateLogo : ml
	{
		public const string rw = "CStateLogo";

		public const string rx = "Logo";

		private bool isSceneLoaded;

		public void xz()
		{
			this.isSceneLoaded = false;
		}

		public void OnStateEnter()
		{
			// Reset before loading so a value left from an earlier visit is not read as loaded.
			this.isSceneLoaded = false;
			SceneManager.sceneLoaded += new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
			SceneManager.LoadSceneAsync("Logo");
		}

		public void ye()
		{
		}

		public void yb()
		{
		}

		public void yd()
		{
			// Cleared on exit, then the handler is removed and bundles and unused assets are freed
			// in that order.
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

		public void ya()
		{
		}

		private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
		{
			// Set from Unity's sceneLoaded event, which fires for any scene while this handler is
			// attached.
			this.isSceneLoaded = true;
		}

		public void uvr()
		{
			this.isSceneLoaded = false;
			SceneManager.sceneLoaded += new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
			SceneManager.LoadSceneAsync("Logo");
		}

		public void yf()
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
