/*
 * Generic MonoBehaviour singleton. GetInstance returns a cached component, else one found in the
 * scene, else a new one built on its own GameObject that persists across scene loads.
 * ReleaseInstance and DestroyInstance destroy it and clear the cache, so the next GetInstance
 * finds or builds a fresh one.
 */
using UnityEngine;

//소켓화일
using System.Net.Sockets;

//http화일

//Unity4.6.이상에서 지원되는 UnityEngine.UI
using UnityEngine.UI;

//압축화일
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Compression;
public class Singleton<T> : MonoBehaviour where T : UnityEngine.Component
	{
		/// <summary>
		/// One cache per closed type T, since static fields are separate for each generic type
		/// argument.
		/// </summary>
		private static T _instance;

    /// <summary>
    /// Looks up the scene but never creates, so this can return null.
    /// </summary>
    public static T GetInstanceWithoutCreate()
    {
        if (_instance == null) _instance = (T)FindObjectOfType(typeof(T));
        return _instance;
    }

    /// <summary>
    /// Unity overloads == for destroyed objects, so this turns false once the component has been
    /// destroyed, even before _instance is cleared.
    /// </summary>
    public static bool IsInstanceAlive()
    {
        if (_instance != null) return true;
        else return false;
    }
    public static bool HasInstance()
    {
        if (_instance != null) return true;
        else return false;
    }

    public static void ReleaseInstance()
    {
        // Unity's Destroy is deferred to the end of the frame, so the object may still exist
        // briefly after the cache is cleared.
        if (_instance != null)
            Destroy(_instance.gameObject);
        _instance = null;
        if (_attachGameObject != null)
            Destroy(_attachGameObject);
        _attachGameObject = null;

    }
    /// <summary>
    /// Same steps as ReleaseInstance.
    /// </summary>
    public static void DestroyInstance()
    {
        if (_instance != null)
            Destroy(_instance.gameObject);
        _instance = null;
        if (_attachGameObject != null)
            Destroy(_attachGameObject);
        _attachGameObject = null;
    }

    /// <summary>
    /// Set only when GetInstance builds the object itself, so a component found in the scene leaves
    /// this null.
    /// </summary>
    private static GameObject _attachGameObject = null;
    public static T GetInstance()
        {
            if (_instance == null)
            {
                // A component already in a loaded scene is reused before anything new is built.
                _instance = (T)FindObjectOfType(typeof(T));
                if (_instance == null)
                {
                    GameObject gameObject = new GameObject(typeof(T).Name);
                    // Called on the new object while it is still a root object, before it may be
                    // moved under the MonoSingletonRoot object below.
                    DontDestroyOnLoad(gameObject);
                    _instance = gameObject.AddComponent<T>();

                    // If no object named MonoSingletonRoot exists, the new object stays at the
                    // scene root.
                    GameObject root = GameObject.Find("MonoSingletonRoot");
                    if(root != null)
                        gameObject.transform.parent = root.transform;
                    _attachGameObject = gameObject;
                    //주의 MonoBehaviour.Awake() 는 우리가 안불러도 되는 메서
                }
            }
            return _instance;
        }
    }
