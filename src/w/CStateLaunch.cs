namespace w
{
	/// <summary>
	/// Entry state that moves straight on to the logo state.
	/// </summary>
	public class CStateLaunch : ml
	{
		public const string rw = "CStateLaunch";

		public void uuq()
		{
		}

		public void OnStateEnter()
		{
			// Switches by the state's name string, which must match CStateLogo.rw.
			StateMachine.ChangeState("CStateLogo", false);
		}

		public void uus()
		{
		}

		public void xz()
		{
		}

		public void uut()
		{
			StateMachine.ChangeState("CStateLogo", false);
		}

		public void yd()
		{
			// Releasing bundles first lets UnloadUnusedAssets free what they held.
			AssetBundleManager.bfh();
			UnityEngine.Resources.UnloadUnusedAssets();
		}

		public void ye()
		{
		}

		public void uur()
		{
		}

		public void uuu()
		{
			AssetBundleManager.bfh();
			UnityEngine.Resources.UnloadUnusedAssets();
		}

		public void yb()
		{
		}

		public void ya()
		{
		}

		public void yf()
		{
		}

		public void uuv()
		{
		}

		public void uuw()
		{
		}
	}
}
