/*
 * Starts the Lobby scene: on entry it asks Unity to free assets nothing references, hooks a
 * scene-load handler and a scene-unload handler, then begins loading "Lobby" asynchronously. Both
 * handlers, OnSceneLoaded and yi, have empty bodies, so loading needs no further work from this
 * class. uva runs the same three steps as OnStateEnter.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

internal partial class CStateHome : IState
{
	public const string StateName = "CStateHome";

	public const string SceneName = "Lobby";

	public void OnStateEnter()
	{
		Resources.UnloadUnusedAssets();
		SceneManager.sceneLoaded += new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
		SceneManager.sceneUnloaded += new UnityEngine.Events.UnityAction<Scene>(yi);
		// The literal matches SceneName; loading by name without a mode uses Single mode, which
		// replaces the scenes that are open.
		SceneManager.LoadSceneAsync("Lobby");
	}

	public CStateHome()
	{
	}

	public void OnStateRemove()
	{
	}

	public void uvf()
	{
	}

	public void uvd()
	{
	}

	private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
	}

	private void yi(Scene scene)
	{
	}

	public void uva()
	{
		Resources.UnloadUnusedAssets();
		SceneManager.sceneLoaded += new UnityEngine.Events.UnityAction<Scene, LoadSceneMode>(OnSceneLoaded);
		SceneManager.sceneUnloaded += new UnityEngine.Events.UnityAction<Scene>(yi);
		SceneManager.LoadSceneAsync("Lobby");
	}

	public void OnStateResume()
	{
	}

	public void OnStatePause()
	{
	}

	public void OnStateUpdate()
	{
	}

	public void uuy()
	{
	}

	public void uux()
	{
	}

	public void OnStateAdd()
	{
	}

	public void uve()
	{
	}

	public void OnStateExit()
	{
	}

	public void uuz()
	{
	}
}
