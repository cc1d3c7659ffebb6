/*
 * Loads the scene named by the lobby's room-enter data and cleans up assets after a scene unloads.
 * On entry it subscribes load and unload handlers, then reads the room-enter body from the
 * LobbyManager singleton. A null body only logs an error, and no scene is loaded. The unload
 * handler detaches itself, calls AssetBundleManager.bfh and then frees unreferenced assets. uuk
 * repeats the entry steps, and uun repeats the exit log.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ClientProto;
namespace States
{
	public class CStateGame : IState
	{
		public const string StateName = "CStateGame";

		public void OnStateResume()
		{
		}

		public void uui()
		{
		}

		public void uup()
		{
		}

		public void OnStateExit()
		{
			Debug.Log(mr.bed(10, "--------------game scene leave--------------"));
		}

		private void OnSceneUnloaded(Scene scene)
		{
			// Detaching first means the cleanup runs for the next unload only, not for every later
			// scene change.
			SceneManager.sceneUnloaded -= new UnityEngine.Events.UnityAction<Scene>(OnSceneUnloaded);
			AssetBundleManager.bfh();
			Resources.UnloadUnusedAssets();
		}

		public void uuh()
		{
		}

		public void OnStateUpdate()
		{
		}

		public void OnStateEnter()
		{
			SceneManager.sceneLoaded += new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
			SceneManager.sceneUnloaded += new UnityEngine.Events.UnityAction<Scene>(OnSceneUnloaded);
			SC_CMD_ROOM_ENTER_body roomEnterBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
			if (roomEnterBody == null)
			{
				Debug.LogError("Invalid roomEnterBody");
			}
			else
			{
				// gameid is passed straight in as a scene name, so it must name a scene Unity can
				// load.
				SceneManager.LoadSceneAsync(roomEnterBody.gameid);
			}
		}

		public void uun()
		{
			Debug.Log(mr.bed(10, "--------------game scene leave--------------"));
		}

		public void uuj()
		{
		}

		public void OnStateRemove()
		{
		}

		public void OnStatePause()
		{
		}

		public void OnStateAdd()
		{
		}

		private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
		{
		}

		public void uuk()
		{
			SceneManager.sceneLoaded += new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
			SceneManager.sceneUnloaded += new UnityEngine.Events.UnityAction<Scene>(OnSceneUnloaded);
			SC_CMD_ROOM_ENTER_body enterBody = Singleton<LobbyManager>.GetInstance().RoomEnterBody();
			if (enterBody == null)
			{
				Debug.LogError("Invalid roomEnterBody");
			}
			else
			{
				SceneManager.LoadSceneAsync(enterBody.gameid);
			}
		}

		public void uuo()
		{
		}
	}
}
