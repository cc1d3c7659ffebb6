/*
 * Holds the point game's page prefabs, which are assigned in the Unity inspector through
 * serialized fields, and exposes each one through a read-only property on the singleton instance.
 * Two static helpers pass page objects on to PageManager for spawning and for returning.
 */
using UnityEngine;

namespace PointGame
{
    public class UGUIHelper : Singleton<UGUIHelper>
    {

        [SerializeField]
        private GameObject m_PointGamePagePrefab;
        [SerializeField]
        private GameObject m_PointGameChatPagePrefab;
        [SerializeField]
        private GameObject m_PointGameConfirmPagePrefab;
        [SerializeField]
        private GameObject m_PointGameHistoryPagePrefab;
        [SerializeField]
        private GameObject m_PointGameJackpotPagePrefab;
        [SerializeField]
        private GameObject m_PointGameProfilePagePrefab;
        [SerializeField]
        private GameObject m_PointGameTopTipPagePrefab;
        [SerializeField]
        private GameObject m_PointGameRulesPagePrefab;

        /// <summary>
        /// This is public static and not readonly, so any code can reassign it.
        /// </summary>
        public static string S_ROOMPAGE_POINTGAME = "PointGameRoomPage";

        public GameObject PointGamePagePrefab
        {
            get
            {
                return m_PointGamePagePrefab;
            }
        }

        /// <summary>
        /// Only the object's name is passed to PageManager.bas, so renaming an instance after it
        /// was spawned changes what gets passed. A null go throws here when name is read.
        /// </summary>
        public static void ReturnToPool(GameObject go)
        {
            PageManager.bas(go.name);
        }


        public GameObject PointGameConfirmPagePrefab
        {
            get
            {
                return m_PointGameConfirmPagePrefab;
            }
        }

        public GameObject PointGameHistoryPagePrefab
        {
            get
            {
                return m_PointGameHistoryPagePrefab;
            }
        }

        /// <summary>
        /// Passes the prefab straight to PageManager.uyu with no check and returns that call's
        /// result unchanged.
        /// </summary>
        public static GameObject SpawnObject(GameObject go)
        {
            return PageManager.uyu(go);
        }

        public GameObject PointGameTopTipPagePrefab
        {
            get
            {
                return m_PointGameTopTipPagePrefab;
            }
        }

        public GameObject PointGameChatPagePrefab
        {
            get
            {
                return m_PointGameChatPagePrefab;
            }
        }

        public GameObject PointGameJackpotPagePrefab
        {
            get
            {
                return m_PointGameJackpotPagePrefab;
            }
        }

        public GameObject PointGameProfilePagePrefab
        {
            get
            {
                return m_PointGameProfilePagePrefab;
            }
        }

        public GameObject PointGameRulesPagePrefab
        {
            get
            {
                return m_PointGameRulesPagePrefab;
            }
        }
    }
}
