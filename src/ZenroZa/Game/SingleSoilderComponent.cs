/*
 * Sets up a unit GameObject and forwards its trigger events to Lua. SetSingleSoilder adds
 * whichever of this component, a CharacterController, colliders and navigation components are
 * missing, and leaves the newly added navigation parts disabled. At runtime Start finds the
 * CGameApp on the object named Main. Trigger enter and exit each look up a named Lua function and
 * call it with the other collider and this object's name. Awake strips AudioSource and
 * AutoDestroySound components from the object.
 */
using UnityEngine;
using Framework;
using LuaInterface;

namespace ZenroZa.Game
{
    public class SingleSoilderComponent : MonoBehaviour
    {
        CGameApp m_gameApp = null;
        LuaFunction m_triggerfunc;
        LuaFunction m_triggerExitfunc;

        public Vector3 TargetPos = new Vector3(0f, 0f, 0f);
        public string Status = string.Empty;
        public int CardID = -1;
        public string debugInfo = string.Empty;

        /// <summary>
        /// Existing components are reused, but attack_box is created as a new child on every call
        /// rather than looked up.
        /// </summary>
        public static void SetSingleSoilder(GameObject _object)
        {
            SingleSoilderComponent _ss = _object.GetComponent<SingleSoilderComponent>();
            if (_ss == null)
            {
                _ss = _object.AddComponent<SingleSoilderComponent>();
            }

            CharacterController _charactercontroller = _object.GetComponent<CharacterController>();
            if (_charactercontroller == null)
            {
                _charactercontroller = _object.AddComponent<CharacterController>();
            }

            // GameObject.Find only returns active objects. If alert_box is missing or inactive, no
            // alert collider is added.
            GameObject _alert = GameObject.Find(_object.name + "/alert_box");
            if(_alert != null)
            {
                SphereCollider _sphereCollider2 = _alert.GetComponent<SphereCollider>();
                if (_sphereCollider2 == null)
                {
                    _sphereCollider2 = _alert.AddComponent<SphereCollider>();
                }
            }

            GameObject _attack = new GameObject("attack_box");
            if (_attack != null)
            {
                _attack.transform.parent = _object.transform;
                _attack.transform.localPosition = Vector3.zero;
                SphereCollider _sphereCollider3 = _attack.GetComponent<SphereCollider>();
                if (_sphereCollider3 == null)
                {
                    _sphereCollider3 = _attack.AddComponent<SphereCollider>();
                    _sphereCollider3.enabled = false;
                }
            }

            NavMeshAgent _navMeshAgent = _object.GetComponent<NavMeshAgent>();
            if(_navMeshAgent == null)
            {
                // Obstacle avoidance is switched off only on a newly added agent; an agent that
                // was already there keeps its settings.
                _navMeshAgent = _object.AddComponent<NavMeshAgent>();
                _navMeshAgent.enabled = false;
                _navMeshAgent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
            }

            NavMeshObstacle _navMeshObstacle = _object.GetComponent<NavMeshObstacle>();
            if (_navMeshObstacle == null)
            {
                _navMeshObstacle = _object.AddComponent<NavMeshObstacle>();
                _navMeshObstacle.enabled = false;
            }
        }

        // Use this for initialization
        void Start()
        {
            // Needs an active object named Main carrying CGameApp; otherwise GetComponent is
            // called on null and throws here.
            m_gameApp = GameObject.Find("Main").GetComponent<CGameApp>();
        }

        // Update is called once per frame
        void Update()
        {
        }

        void OnTriggerEnter(Collider _collider)
        {
            // The lookup is cached after it first succeeds. While Lua returns null, it is retried
            // on every trigger event.
            if(m_triggerfunc == null)
            {
                m_triggerfunc = m_gameApp.scriptLua.GetLuaFunction("SingleSoilder_On_Trigger_enter_Army");
            }

            if(m_triggerfunc != null)
            {
                string _name = this.name;
                // The Lua side receives the other collider and this object's name, not the
                // component itself.
                m_triggerfunc.Call(_collider, _name);
            }
        }

        void OnTriggerExit(Collider _collider)
        {
            if(m_triggerExitfunc == null)
            {
                m_triggerExitfunc = m_gameApp.scriptLua.GetLuaFunction("SingleSoilder_On_Trigger_Exit_Army");
            }

            if(m_triggerExitfunc != null)
            {
                string _name = this.name;
                m_triggerExitfunc.Call(_collider, _name);
            }
        }

        void OnCollisionEnter(Collision collisionInfo)
        {
            Debug.Log(collisionInfo.gameObject.name + this.name);
        }

        /// <summary>
        /// Awake runs as soon as AddComponent attaches this to an active object, so
        /// SetSingleSoilder strips the sounds at once. DestroyImmediate removes them now rather
        /// than at the end of the frame.
        /// </summary>
        void Awake()
        {
            AutoDestroySound[] _sounds = GetComponents<AutoDestroySound>();
            for (int _i = 0; _i < _sounds.Length; _i++)
            {
                if (_sounds[_i] != null)
                {
                    DestroyImmediate(_sounds[_i]);
                }
            }

            AudioSource[] _audioSource = GetComponents<AudioSource>();
            for (int _i = 0; _i < _audioSource.Length; _i++)
            {
                if(_audioSource[_i] != null)
                {
                    DestroyImmediate(_audioSource[_i]);
                }
            }
        }
    }
}
