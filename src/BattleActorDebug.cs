/*
 * Shows a Lua-driven AI's behaviour tree and buff values as a debug tree view. InitAITree creates
 * the root item and a behaviour-tree branch that mirrors the Lua node tables recursively.
 * InitPropertyItem then attaches a buff branch to that root, with one row per buffType entry. Each
 * item keeps its Lua table as DataContext, so UpdateAIData can re-read those tables and rewrite
 * headers and colours without rebuilding the tree. Call both Init methods before UpdateAIData,
 * since it reads both branch items.
 */
using UnityEngine;
using LuaInterface;
using System;

public class BattleActorDebug : TreeViewControl {
    public object Owner;
    public bool Parsered{ get; set;}

    public TreeViewItem propertyItem;
    public TreeViewItem beavhorItem;
    public bool DebugAI
    { get; set; }
    public bool Auto
    { get; set; }

    private float alertRange = 0; 
    private float attackRange = 0;
    /// <summary>
    /// Row i of the buff branch is filled from the Lua buffValueWithType entry keyed "i+1", so this
    /// order must match the Lua side's numbering.
    /// </summary>
    private string[] buffType = { "subHp",
        "addHp",
        "addHpLimit",
        "addAtack",
        "addDefense",
        "addEvade",
        "addAttackFps",
        "addDistance_max",
        "subError_coefficient",
        "addBurn_res",
        "addExplode_res",
        "subAttackFps",
        "subspeed",
        "addCriticalstrikes",
        "vertigo",
        "addDamage",
        "subDamage" };
    /// <summary>
    /// Places the view at a fixed 1200x900 rectangle and turns off the inherited game, scene and
    /// inspector display flags; Auto and DebugAI start true.
    /// </summary>
    public void Start()
    {
        base.Start();
        this.X = 10;
        this.Y = 20;
        this.Width = 1200;
        this.Height = 900;
        this.RootItem.ParentControl = this;
        this.IsExpanded = true;
        this.IsHoverEnabled = false;
        this.IsHoverAnimationEnabled = false;

        DisplayOnGame = false;
        DisplayOnScene = false;
        DisplayInInspector = false;
        this.SelectedItem = null;
        this.HoverItem = null;

        Parsered = false;
        Auto = true;
        this.DebugAI = true;
    }

    public void OnDrawGizmosSelected()
    {
    }

    public void UpdateAIData()
    {
        RefreshItem(beavhorItem);
        RefeshPropertyItem(propertyItem);
    }

    public void SetAlertAndAttackRange(float alertDistance, float attackDistance)
    {
        this.alertRange = alertDistance;
        this.attackRange = attackDistance;
    }

    /// <summary>
    /// Walks the subtree depth-first and rebuilds each header from nodeName, currentStatus and
    /// logInfo. Items with a null DataContext, such as the branch header, keep their text but their
    /// children are still visited. For example, nodeName "Patrol" with status 3 and logInfo "x"
    /// becomes "Patrol(Running)[x]" in yellow, and the item is expanded. A status whose text is
    /// "True" turns red, and any other status turns white.
    /// </summary>
    private void RefreshItem(TreeViewItem item)
    {
        if (item.DataContext != null)
        {
            LuaTable contex = item.DataContext as LuaTable;
            string header = contex["nodeName"].ToString();
            object logInfoObj = contex["logInfo"];
            string logInfoStr = string.Empty;
            if (logInfoObj != null)
            {
                logInfoStr = logInfoObj.ToString();
            }

            object currentObj = contex["currentStatus"];
            if (currentObj != null)
            {

                if (currentObj.ToString().Equals("3"))
                {
                    currentObj = "Running";
                    item.DisplayColor = Color.yellow;
                    item.IsExpanded = true;
                }
                else if(currentObj.ToString() == "True")
                {
                    item.DisplayColor = Color.red;
                }
                else
                {
                    item.DisplayColor = Color.white;
                }
                header = header + "(" + currentObj.ToString() + ")" + "["+ logInfoStr + "]";
            }
            else
            {
                // With no status the colour is left as it was.
                header += "(NULL)";
            }
            item.Header = header;
        }

        foreach (var child in item.Items)
        {
            RefreshItem(child as TreeViewItem);
        }
    }

    /// <summary>
    /// The Lua table must hold a rootNode table; m_roomItem is the root that InitPropertyItem later
    /// appends to.
    /// </summary>
    public void InitAITree(LuaTable contex)
    {

        m_roomItem = new TreeViewItem(this, null);
        m_roomItem.Header = this.gameObject.name;
        m_roomItem.DataContext = null;
        m_roomItem.IsExpanded = true;

        beavhorItem = new TreeViewItem(this, null);
        beavhorItem.Header = "-----------BehaviourTree----------------";
        beavhorItem.DataContext = null;
        beavhorItem.IsExpanded = true;
        m_roomItem.Items.Add(beavhorItem);
        LuaTable rootNode = contex["rootNode"] as LuaTable;

        AddItem(rootNode, this.beavhorItem);
    }

    /// <summary>
    /// Returns early when the Lua table has no buffValueWithType. A missing entry shows zeros, but
    /// a row already turned red is not reset to white.
    /// </summary>
    public void RefeshPropertyItem(TreeViewItem item)
    {
        if (item.DataContext != null)
        {
            LuaTable contex = item.DataContext as LuaTable;
            LuaTable buffValueWithType = contex["buffValueWithType"] as LuaTable;
            if (buffValueWithType == null) return;
            for (int i = 0; i < item.Items.Count; i++)
            {
                TreeViewItem subItem  = (item.Items[i] as TreeViewItem);
                LuaTable hurtInfo = buffValueWithType[(i+1).ToString()] as LuaTable;
                string hurtpercent = "0";
                string hurtValue = "0";
                if (hurtInfo != null)
                {
                    hurtpercent = hurtInfo["hurtpercent"] == null ? "0" : hurtInfo["hurtpercent"].ToString();
                    hurtValue = hurtInfo["hurtValue"] == null ? "0" : hurtInfo["hurtValue"].ToString();
                    subItem.DisplayColor = Color.red;
                }
                subItem.Header = buffType[i] + "--hurtpercent:" + hurtpercent +"   hurtValue:"+ hurtValue;
                
            }
        }

    }
    /// <summary>
    /// The branch keeps the Lua table as its DataContext so RefeshPropertyItem can find
    /// buffValueWithType. Rows are added in buffType order, and their placeholder headers are
    /// replaced on the first refresh.
    /// </summary>
    public void InitPropertyItem(LuaTable contex)
    {
        propertyItem = new TreeViewItem(this, null);
        propertyItem.Header = "-----------Buff属性--------------";
        propertyItem.DataContext = contex;
        propertyItem.IsExpanded = true;
        m_roomItem.Items.Add(propertyItem);


        for (int i = 0; i <  buffType.Length; i++)
        {
            TreeViewItem item = new TreeViewItem(this, propertyItem);
            item.DisplayColor = Color.white;
            item.Header = buffType[i] + "Value:0";
            propertyItem.Items.Add(item);
        }

    }
    /// <summary>
    /// Each node table needs nodeName and a childNodes table. An item is added to its parent only
    /// after its whole subtree is built, so siblings keep the order of childNodes.Values.
    /// </summary>
    private void AddItem(LuaTable contex,TreeViewItem parent)
    {
        TreeViewItem item = new TreeViewItem(this, parent);
        item.DisplayColor = Color.white;
        item.Header = contex["nodeName"].ToString();
        item.DataContext = contex;
        item.IsExpanded = true;
        LuaTable childNodes = contex["childNodes"] as LuaTable;
        foreach (var child in childNodes.Values)
        {
            LuaTable subContex = child as LuaTable;
            AddItem(subContex, item);
        }
        parent.Items.Add(item);
        
    }


    // Reset
    public void Reset()
    {
    }
}
