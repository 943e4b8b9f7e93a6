/*
 * Runs a behaviour tree for one card group, where each node is a Lua function. Lua builds the tree
 * with AddRootBehaviorNode and InsertChildBehaviorNode, keying nodes by function name. Each
 * FixedUpdate walks the roots in order, calling each node's function with CardID and then its
 * children, with early stops for selector and sequence nodes. EndNodeDo(true) halts evaluation.
 * Trigger enter and exit events are passed to fixed Lua functions with the collider and this
 * object's name.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;


// the script for card group component
// include behavior tree
namespace ZenroZa.Game
{
    public class CardGroupComponent : MonoBehaviour
    {
        public enum BehaviorNodeType
        {
            SelectorNode = 1,
            SequenceNode = 2,
            ParallelNode = 3,
            ConditionNode = 4,
            ActionNode = 5,
        }

        /// <summary>
        /// Holds a node's function name, type, parent key, and the LuaFunction resolved from that
        /// name.
        /// </summary>
        public class BehaviorNode
        {
            public BehaviorNode(string _func, int _type)
            {
                m_funcName = _func;
                // The int is cast without checking, so a value outside 1 to 5 becomes an unnamed
                // enum value that matches none of the special cases.
                m_type = (BehaviorNodeType)_type;
            }

            public BehaviorNode(string _func, int _type, string _parentKey)
            {
                m_funcName = _func;
                m_type = (BehaviorNodeType)_type;
                m_parentKey = _parentKey;
            }

            public string m_funcName;
            public string m_parentKey;
            public BehaviorNodeType m_type;
            public LuaFunction m_func = null;
        }

        private LuaFunction m_triggerfunc = null;
        private LuaFunction m_triggerExitfunc = null;

        public int CardID = -1;
        public bool bEndComponent = false;

        
        /// <summary>
        /// The CGameApp on the object named "Main", found by InitGame and used to look up Lua
        /// functions.
        /// </summary>
        private CGameApp m_gameApp;
        ///////////////
        //AddRootBehaviorNode("function", 1)
        //InsertChildBehaviorNode("function", 1, "parentfunction")
        //["rootfunction"] ["childname"]
        private List<BehaviorNode> rootNodes;
        /// <summary>
        /// Maps a parent function name to its children's names in insertion order, and m_mapChild
        /// maps each child name to its node, so a child name can appear only once.
        /// </summary>
        private Dictionary<string, List<string>> m_mapKey;
        private Dictionary<string, BehaviorNode> m_mapChild;

        /// <summary>
        /// Result of the last root evaluated in FixedUpdate.
        /// </summary>
        private bool bRootQueue = false; 
        
        // lua code
        public void AddRootBehaviorNode(string strFunc, int nType)
        {
            if (rootNodes == null)
            {
                rootNodes = new List<BehaviorNode>();
            }
            BehaviorNode m_node = new BehaviorNode(strFunc, nType);
            rootNodes.Add(m_node);

            // Called here because Lua may add roots before Start has run.
            InitGame();
            // If the lookup gives null, the node stays in the tree and always evaluates to false.
            m_node.m_func = m_gameApp.scriptLua.GetLuaFunction(strFunc);
        }

        /// <summary>
        /// This does not call InitGame, so m_gameApp must already be set by an earlier
        /// AddRootBehaviorNode or by Start.
        /// </summary>
        public void InsertChildBehaviorNode(string strFunc, int nType, string parentFunc)
        {
            if (m_mapKey == null)
            {
                m_mapKey = new Dictionary<string, List<string>>();
            }

            if (m_mapKey.ContainsKey(parentFunc))
            {
                if (m_mapKey[parentFunc] == null)
                {
                    m_mapKey[parentFunc] = new List<string>();
                }
                m_mapKey[parentFunc].Add(strFunc);
            }
            else
            {
                List<string> tmp = new List<string>();
                tmp.Add(strFunc);
                m_mapKey.Add(parentFunc, tmp);
            }

            if (m_mapChild == null)
            {
                m_mapChild = new Dictionary<string, BehaviorNode>();
            }

            BehaviorNode m_node = new BehaviorNode(strFunc, nType, parentFunc);
            // Dictionary.Add throws on a duplicate name; by then the name has already been
            // appended to the parent's child list.
            m_mapChild.Add(strFunc, m_node);

            m_node.m_func = m_gameApp.scriptLua.GetLuaFunction(strFunc);
        }

        void InitGame()
        {
            if (m_gameApp == null)
            {
                m_gameApp = GameObject.Find("Main").GetComponent<CGameApp>();
            }
        }
        // Use this for initialization
        void Start()
        {
            InitGame();
        }

        public void EndNodeDo(bool result)
        {
            bEndComponent = result;
        }

        /// <summary>
        /// Roots run in list order. A Selector root that returns true, or a Sequence root that
        /// returns false, stops the remaining roots for this step; roots of other types never stop
        /// the loop.
        /// </summary>
        void FixedUpdate()
        {
            if (bEndComponent)
            {
                return;
            }

            if (rootNodes != null)
            {
                for (int i = 0; i < rootNodes.Count; i++)
                {
                    bRootQueue = DoStateQueue(rootNodes[i]);
                    // && binds tighter than ||, so this reads as (true and Selector) or (false and
                    // Sequence).
                    if (bRootQueue && rootNodes[i].m_type == BehaviorNodeType.SelectorNode ||
                        !bRootQueue && rootNodes[i].m_type == BehaviorNodeType.SequenceNode)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The result starts as the node's own function result, forced to false for ParallelNode.
        /// If the node has children, it becomes the last evaluated child's result instead. Children
        /// run even when the parent returned false, and the loop stops after a Selector child
        /// returns true or a Sequence child returns false; the stop rule uses the child's type.
        /// Example: children C1 (Selector, true) and C2 means C2 never runs and the parent returns
        /// true.
        /// </summary>
        bool DoStateQueue(BehaviorNode doNode)
        {
            if (bEndComponent)
            {
                return false;
            }

            bool ret = false;

            if (doNode != null)
            {
                if (doNode.m_func == null)
                {
                    ret = false;
                }
                else
                {
                    // CardID is passed as a double to suit Lua numbers; the first return value is
                    // cast to bool, so a non-boolean return throws InvalidCastException.
                    ret = (bool)doNode.m_func.Call((double)CardID)[0];
                }

                if (doNode.m_type == BehaviorNodeType.ParallelNode)
                {
                    ret = false;
                }

                if (m_mapKey == null)
                    return ret;

                if (m_mapKey.ContainsKey(doNode.m_funcName))
                {
                    if (m_mapKey[doNode.m_funcName].Count > 0)
                    {

                        BehaviorNode childnode = null;
                        for (int i = 0; i < m_mapKey[doNode.m_funcName].Count; i++)
                        {
                            childnode = m_mapChild[m_mapKey[doNode.m_funcName][i]];
                            ret = DoStateQueue(childnode);
                            if (ret && childnode.m_type == BehaviorNodeType.SelectorNode ||
                               !ret && childnode.m_type == BehaviorNodeType.SequenceNode)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// The Lua handler is looked up on the first trigger; if the lookup gives null, it is tried
        /// again on the next one.
        /// </summary>
        void OnTriggerEnter(Collider _collider)
        {
            if (m_triggerfunc == null)
            {
                m_triggerfunc = m_gameApp.scriptLua.GetLuaFunction("CardGroup_On_Trigger_enter");
            }

            if (m_triggerfunc != null)
            {
                string self = this.name;
                m_triggerfunc.Call(_collider, self);
            }
        }

        /// <summary>
        /// Same lazy lookup as for enter, using the exit handler.
        /// </summary>
        void OnTriggerExit(Collider _collider)
        {
            if (m_triggerExitfunc == null)
            {
                m_triggerExitfunc = m_gameApp.scriptLua.GetLuaFunction("CardGroup_On_Trigger_Exit");
            }

            if (m_triggerExitfunc != null)
            {
                string self = this.name;
                m_triggerExitfunc.Call(_collider, self);
            }
        }
    }
}
