/*
 * A starting state. On entry it hands control straight to the logo state. On exit it calls
 * AssetBundleManager.bfh and then asks Unity to free assets that nothing references. uut repeats
 * the entry switch, and uuu repeats the exit cleanup in the same order.
 */
namespace States
{
	public class CStateLaunch : IState
	{
		public const string StateName = "CStateLaunch";

		public void uuq()
		{
		}

		public void OnStateEnter()
		{
			// Switches by the state's name string, which must match CStateLogo.StateName.
			StateMachine.ChangeState("CStateLogo", false);
		}

		public void uus()
		{
		}

		public void OnStateAdd()
		{
		}

		public void uut()
		{
			StateMachine.ChangeState("CStateLogo", false);
		}

		public void OnStateExit()
		{
			AssetBundleManager.bfh();
			UnityEngine.Resources.UnloadUnusedAssets();
		}

		public void OnStatePause()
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

		public void OnStateUpdate()
		{
		}

		public void OnStateRemove()
		{
		}

		public void OnStateResume()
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
