/*
 * Loads UI windows from Resources prefabs under "UI/", binds each to Lua functions found by name
 * prefix, and keeps per-window state in GameObjProperty records keyed by window name. Open windows
 * sit in mUIList, bottom to top. Every open or close reassigns their depths in steps of 10 and
 * moves a shared mask layer under the topmost masked modal or reconnect dialog. Opening a
 * FullScreen window hides the windows beneath it onto its preUIs stack, and hiding it later brings
 * them back; dialogs and tabs only take and give back focus. Show and hide animations exist only
 * for modal and reconnect dialogs, and their finish callbacks drive the list and context updates.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ZenroZa.Game;
using LuaInterface;


/// <summary>
/// Show and Hiden are the states ShowUI and HideUI switch between; GetUIState also reports Destroy
/// for names that are not loaded.
/// </summary>
public enum UIWindowsState
{
    Show = 0,
    Hiden = 1,
    FinishWindow = 2,
	Resume = 3,
    Destroy = 4,
}

/// <summary>
/// Each window's Lua GetUIType returns one of these numbers, and the uiType getter casts it to this
/// enum.
/// </summary>
public enum UIType
{
	Base =0,
	FullScreen = 1,
	Tab = 2,
	ModalDialog = 3,
	Topest = 4,
	ReconnectDialog = 5,
    Top_ChatInfo = 6,
    Top_Common = 7,
	Loading = 8,
}

//为了方便操作对UI的状态存放，这里提供一个持有Unity对象和当前状态的类
public class GameObjProperty
{
    public string name;
    public GameObject UIobj;
    public UIWindowsState state;
    /// <summary>
    /// Tracks focus so that ResumeUI and StopUI fire their Lua callbacks only when focus actually
    /// changes.
    /// </summary>
    public bool isFocus = false;
    
    /// <summary>
    /// One-shot callback stored by HideUI when a hide animation plays; it runs and is cleared when
    /// the backward animation finishes.
    /// </summary>
    private Action<GameObjProperty> hideAnimationFinishAction;

    /// <summary>
    /// Lua hooks that UIManger looks up by window name plus a suffix; a failed lookup leaves the
    /// field null.
    /// </summary>
    public LuaFunction Update;
    public LuaFunction OnShow;
    public LuaFunction OnHide;
    public LuaFunction OnResume;
    public LuaFunction OnStop;
    public LuaFunction OnViewLayerInit;
    public LuaFunction OnControlInit;
    public LuaFunction OnDestroy;
    public LuaFunction GetUIType;
    public LuaFunction OnAnimationForwardFinished;
    public LuaFunction OnAnimationBackwardFinished;
    public LuaFunction OnMaskLayerClick;

    public bool isPaneAnimationPlaying { set; get; }
    /// <summary>
    /// Windows this FullScreen window hid when it opened, pushed top window first.
    /// </summary>
    public Stack<GameObjProperty> preUIs = new Stack<GameObjProperty>();
    /// <summary>
    /// Tab windows shown inside this window through ShowUITab; each name is added once, and
    /// currentTab is the tab shown last.
    /// </summary>
    public List<GameObjProperty> subUIs = new List<GameObjProperty>();
    public GameObjProperty currentTab;

    public PanelAnimationCtrl panelAnimation;

    /// <summary>
    /// Set by DestoryUI; makes the end of the hide animation destroy UIobj and drop the record
    /// instead of only deactivating it.
    /// </summary>
    public bool isClean = false;

    #region UIPanel处理
    private int mUIDepth = 0;
    /// <summary>
    /// Position-based depth from the manager's ordering; the setter moves panels only when the
    /// value actually changes.
    /// </summary>
    public int uiDepth
    {
        get { return mUIDepth; }
        set
        {
            if (mUIDepth != value)
            {
                TrimPanelsDepth(value);
                mUIDepth = value;
            }
        }
    }

    /// <summary>
    /// Moves the root panel to the new depth, offset for top-layer types, and shifts every child
    /// panel by the same amount so its distance from the root is kept. Example: root at 12 and a
    /// child at 15, new depth 22 for a Base window: the root goes to 22 and the child to 22 - 12 +
    /// 15 = 25. A Topest window would put the root at 622.
    /// </summary>
    public void TrimPanelsDepth(int uidepth)
    {
        if (null == uiPanel)
        {
            LogUtil.LogWarning("Please add UIPanel at the GameObject, then we can adjust the UI hierarchy!!!");
            return;
        }
        // Read before AdjustPanelDepth moves the root, because the child offsets are computed from
        // this old value.
        int oldUIDepth = mUIPanel.depth;
        int adjustDepth = uidepth;
        if (uiType == UIType.Topest)
        {
            adjustDepth = uidepth + UIManger.TopestDepth;
        }
        else if (uiType == UIType.ReconnectDialog)
        {
            adjustDepth = uidepth + UIManger.ReconnectDialogDepth;
        }
        else if (uiType == UIType.Loading)
        {
            adjustDepth = uidepth + UIManger.UILoadingDepth;
        }
        else
        {
            adjustDepth = uidepth;
        }
        mUIPanel.AdjustPanelDepth(adjustDepth);
        UIPanel[] arrUIPanel = UIobj.GetComponentsInChildren<UIPanel>(true); //需要包含不可见的panel
        foreach (UIPanel tmp in arrUIPanel)
        {
            // GetComponentsInChildren also returns the root panel, which has already been moved.
            if (uiPanel.Equals(tmp))
            {
                continue;
            }
            tmp.AdjustPanelDepth(adjustDepth - oldUIDepth + tmp.depth);
        }
    }
    #endregion

    #region UIPanel容器
    protected UIPanel mUIPanel;
    /// <summary>
    /// Fetched lazily from UIobj on first use and cached afterwards.
    /// </summary>
    public UIPanel uiPanel
    {
        get
        {
            if (null == mUIPanel)
            {
                mUIPanel = UIobj.GetComponent<UIPanel>();
            }
            return mUIPanel;
        }
    }
    #endregion

    #region UIType容器
    protected UIType mUIType = UIType.Base;
    public UIType uiType
    {
        get
        {
            // Base doubles as "not yet read", so Lua GetUIType is called on each read until it
            // returns something other than 0. The first result value is parsed as a float and
            // cast, so "3" gives ModalDialog.
            if (mUIType == UIType.Base)
            {
                object[] ret = this.GetUIType.Call();
                string retStr = ret[0].ToString();
                float val = float.Parse(retStr);
                mUIType = (UIType)val;
            }
            return mUIType;
        }
    }
    #endregion

    #region 动画处理
    /// <summary>
    /// 界面显示动画播放完成
    /// </summary>
    public void OnPanelAnimationForwardFinished()
    {
        isPaneAnimationPlaying = false;
        if (OnAnimationForwardFinished != null)
        {
            OnAnimationForwardFinished.Call();
        }
    }

    /// <summary>
    /// 界面隐藏动画播放完成
    /// </summary>
    public void OnPanelAnimationBackwardFinished()
    {
        isPaneAnimationPlaying = false;
        if (OnAnimationBackwardFinished != null)
        {
            OnAnimationBackwardFinished.Call();
        }

        // The finish action runs before the object is destroyed or deactivated, and it is cleared
        // so it cannot run twice.
        if(hideAnimationFinishAction != null)
        {
            hideAnimationFinishAction(this);
            hideAnimationFinishAction = null;
        }

        // A window marked by DestoryUI is destroyed and removed from the manager; otherwise it is
        // only deactivated at the end of the frame.
        if (isClean ==true)
        {
            UnityEngine.Object.Destroy(UIobj);
            UIManger.Instance.RemoveUIProperty(name);
        }
        else
        {
            CoroutineCS.Instance.RunOnEndOfFrame(HideObjOnEndOfFrame);
        }
        
    }
    #endregion

    #region UI窗口状态处理函数
    public void ResumeUI()
    {
        if (this.isFocus == false)
        {
            isFocus = true;
            if (OnResume != null)
            {
                OnResume.Call();
            }
        }
    }

    public void StopUI()
    {
        if (this.isFocus == true)
        {
            isFocus = false;
            if (OnStop != null)
            {
                OnStop.Call();
            }
        }
    }

    public void ShowUI()
    {
        // Only a hidden window is reactivated; on a shown or destroyed one this does nothing, and
        // OnShow does not fire.
        if (state == UIWindowsState.Hiden)
        {
            UIobj.SetActive(true);
            state = UIWindowsState.Show;
            if (OnShow != null)
            {
                OnShow.Call();
            }
        }
    }

    public void HideUI(Action<GameObjProperty> finishAction)
    {
        if (state == UIWindowsState.Show)
        {
            // The state changes before OnHide runs, so Lua already sees the window as hidden.
            state = UIWindowsState.Hiden;

            if (OnHide != null)
            {
                OnHide.Call();
            }

            // With an animation, deactivation and finishAction wait for
            // OnPanelAnimationBackwardFinished. Without one, finishAction runs now and
            // SetActive(false) is deferred to the end of the frame.
            if(IsNeedPlayAnimation())
            {
                hideAnimationFinishAction = finishAction;
                PlayHideAnimation();
            }
            else
            {
                CoroutineCS.Instance.RunOnEndOfFrame(HideObjOnEndOfFrame);
                if (finishAction != null)
                {
                    finishAction(this);
                }
            }
        }
    }

    private void HideObjOnEndOfFrame()
    {
        if (UIobj != null)
        {
            UIobj.SetActive(false);
        }
    }

    public void DestoryUI(Action<GameObjProperty> finishAction)
    {
        // A shown window goes through HideUI, so its hide animation and finishAction run as usual;
        // any other state calls finishAction at once. The state becomes Destroy and OnDestroy
        // fires right away, possibly before the hide animation ends.
        if (state != UIWindowsState.Destroy)
        {
            isClean = true;
            if (state == UIWindowsState.Show)
            {
                HideUI(finishAction);
            }
            else
            {
                if (finishAction != null)
                {
                    finishAction(this);
                }
            }
            state = UIWindowsState.Destroy;
            if (OnDestroy != null)
            {
                OnDestroy.Call();
            }
        }
    }
    #endregion

    #region 动画控制
    public bool IsNeedPlayAnimation()
    {
        // Only modal and reconnect dialogs that have an animation controller animate; initUI
        // attaches a controller only to those types.
        if (panelAnimation != null)
        {
            if (uiType == UIType.ModalDialog || uiType == UIType.ReconnectDialog)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Sets the playing flag that OnMaskLayerClick checks; the controller's finish callbacks clear
    /// it.
    /// </summary>
    public void PlayShowAnimation()
    {
        isPaneAnimationPlaying = true;
        panelAnimation.Play(true);
    }

    public void PlayHideAnimation()
    {
        isPaneAnimationPlaying = true;
        panelAnimation.Play(false);
    }

    #endregion
}

public class UIManger : MonoBehaviour
{
    private static UIManger m_iInstance = null;
    /// <summary>
    /// Created on first access as a new GameObject that is kept across scene loads. AddComponent
    /// runs Awake, which needs objects named Main and UIRoot in the scene.
    /// </summary>
    public static UIManger Instance
    {
        get
        {
            if (m_iInstance == null)
            {
                GameObject nInstanceObj = new GameObject("UIManger");
                m_iInstance = nInstanceObj.AddComponent<UIManger>();
                DontDestroyOnLoad(nInstanceObj);
            }
            return m_iInstance;
        }
    }

    //公共的UI界面 
    public GameObject CommonUIBac;//通用背板

    /// <summary>
    /// Resources path of the mask prefab that OpenMaskLayer instantiates the first time a mask is
    /// needed.
    /// </summary>
    public const string pathUIMaskLayer ="UI/Prefab/UIMaskLayer";

    //Unity主场景物体
    private CGameApp GameApp;

    #region UI部分  
    /// <summary>
    /// Depth layout: window i in mUIList gets 2 + 10 * i, giving 2, 12, 22. Topest, ReconnectDialog
    /// and Loading windows add 600, 800 or 1000 on top of that for their panels.
    /// </summary>
    public static readonly int UIDepthStart = 2;
    public static readonly int UIDepthSpace = 10;
    public static readonly int TopestDepth  =600;
    public static readonly int ReconnectDialogDepth = 800;
    public static readonly int UILoadingDepth = 1000;

    //模态对话框没有遮罩背景时，在该数组里面增加界面名称
    public static string[] NoMaskBGUINames =new string[] { "UI_Pause", "UI_Boss_Show", "UI_GetCards_mainG" };

    //UIRoot节点对象
    public UIRoot DefaultUIRoot;

    // UI UI窗口加载容器 
    //Dictionary<key, value.type>存放所有已加载UI
    private Dictionary<string, GameObjProperty> GameObjPropertys = new Dictionary<string, GameObjProperty>();
    /// <summary>
    /// Open windows in depth order, bottom first. This list drives Update calls, depth assignment,
    /// context saving and the mask click target. GameObjPropertys also keeps hidden windows, but
    /// windows leave this list when their hide finishes.
    /// </summary>
    private List<GameObjProperty> mUIList = new List<GameObjProperty>();

    #region MaskLayer 模态对话框遮罩背景
    protected UIMaskLayer mMaskLayer;
    protected float maskAlpha = 0.5f;
    #endregion
    #endregion

    #region UIRoot DefaultUIRoot访问方法
    /// <summary>
    /// Scales the screen width by the UIRoot's height ratio and rounds up. Example: activeHeight
    /// 720 on a 2340x1080 screen gives ceil(720 / 1080 * 2340) = 1560. Without a UIRoot, the raw
    /// screen width is used.
    /// </summary>
    public int activeWidth
    {
        get
        {
            if (null == DefaultUIRoot)
            {
                return Screen.width;
            }
 
            return Mathf.CeilToInt((float)DefaultUIRoot.activeHeight / Screen.height * Screen.width);
        }
    }

    /// <summary>
    /// Unlike activeWidth, this has no fallback and needs DefaultUIRoot to be set.
    /// </summary>
    public int activeHeight
    {
        get
        {
            return DefaultUIRoot.activeHeight;
        }
    }
    #endregion

    #region Methods
    /// <summary>
    /// 初始化一个UI窗口,默认没有界面切换动画
    /// </summary>
    /// <param name="name">UI预设名</param>
    /// <param name="Parent">UI预设添加到指定Parent</param>
    private GameObjProperty initUI(string name, GameObject Parent)
    {
        // Without a parent the window goes under DefaultUIRoot; with neither, nothing is loaded
        // and null is returned, which ShowUIWindow passes on.
        if (Parent == null)
        {
            if (DefaultUIRoot != null)
            {
                Parent = DefaultUIRoot.gameObject;
            }
            else
            {
                return null;
            }
        }

        // The prefab path is "UI/" plus the window name, and the instance is renamed to that name
        // so it matches the dictionary key.
        string UIPrefabPath = "UI/" + name;
		GameObject com = Instantiate(Resources.Load(UIPrefabPath)) as GameObject;
        com.transform.parent = Parent.transform;
        com.name = name;
        com.transform.localScale = new Vector3(1,1,1);
        com.transform.localPosition = Vector3.zero;

		GameObjProperty gOP = new GameObjProperty();
        gOP.UIobj = com;
        gOP.name = name;
        
        // Lua hooks are found by name concatenation: a window named "UI_Bag" uses "UI_BagUpdate",
        // "UI_BagOnShow" and so on. Missing hooks are logged and stay null.
        LuaFunction updata = GameApp.scriptLua.GetLuaFunction(name + "Update");
        if (updata == null)
        {
            LogUtil.LogWarning(name + " Update function not found");
        }

        LuaFunction OnShow = GameApp.scriptLua.GetLuaFunction(name + "OnShow");
        if (OnShow == null)
        {
            LogUtil.LogWarning(name + " OnShow function not found");    
        }

        LuaFunction OnHide = GameApp.scriptLua.GetLuaFunction(name + "OnHide");
        if (OnHide == null)
        {
            LogUtil.LogWarning(name + " OnHide function not found");
        }

        LuaFunction OnResume = GameApp.scriptLua.GetLuaFunction(name + "OnResume");
        if (OnResume == null)
        {
            LogUtil.LogWarning(name + " OnResume function not found");
        }

        LuaFunction OnStop = GameApp.scriptLua.GetLuaFunction(name + "OnStop");
        if (OnStop == null)
        {
            LogUtil.LogWarning(name + " OnStop function not found");
        }

        LuaFunction OnDestroy = GameApp.scriptLua.GetLuaFunction(name + "OnDestroy");
        if (OnDestroy == null)
        {
            LogUtil.LogWarning(name + " OnDestroy function not found");
        }

        LuaFunction OnInit = GameApp.scriptLua.GetLuaFunction(name + "Init");
        if (OnInit == null)
        {
            LogUtil.LogWarning(name + " OnInit function not found");
        }

        // GetUIType is the one hook logged as an error, because the uiType getter depends on it.
        LuaFunction GetUIType = GameApp.scriptLua.GetLuaFunction(name + "GetUIType");
        if (GetUIType == null)
        {
            LogUtil.LogError(name + " GetUIType function not found");
        }

        LuaFunction onClick = GameApp.scriptLua.GetLuaFunction(name + "OnMaskLayerClick");
        if (onClick == null)
        {
            LogUtil.Log(name + " OnMaskLayerClick function not found");    
        }

		gOP.Update = updata;
        gOP.OnShow = OnShow;
		gOP.OnResume = OnResume;
        gOP.OnStop = OnStop;
        gOP.OnHide = OnHide;
        gOP.OnDestroy = OnDestroy;
        gOP.OnViewLayerInit = OnInit;
        gOP.GetUIType = GetUIType;
        gOP.OnMaskLayerClick = onClick;

		// The record must be in the dictionary before PlayPanelAnimation and HasAnimation(name)
		// look it up by name. Dictionary.Add throws if the name is already loaded, which
		// ShowUIWindow rules out.
		GameObjPropertys.Add(name,gOP);

        //把UI脚本对象和面板的面板动画控制器绑定
        if (gOP.uiType == UIType.ModalDialog || gOP.uiType == UIType.ReconnectDialog)
        {
            // Dialog types get a scale animation whose finish events feed the record's handlers;
            // those handlers clear the playing flag and, when hiding, run the stored finish
            // action.
            gOP.panelAnimation = com.UniqueAddComponent<ScaleAnimationCtrl>();
            gOP.panelAnimation.onForwardFinished = gOP.OnPanelAnimationForwardFinished;
            gOP.panelAnimation.onBackwardFinished = gOP.OnPanelAnimationBackwardFinished;
            LuaFunction OnAnimationForwardFinished = GameApp.scriptLua.GetLuaFunction(name + "OnAnimationForwardFinished");
            if (OnAnimationForwardFinished == null)
            {
                LogUtil.Log(name + " OnAnimationForwardFinished function not found");
            }

            LuaFunction OnAnimationBackwardFinished = GameApp.scriptLua.GetLuaFunction(name + "OnAnimationBackwardFinished");
            if (OnAnimationBackwardFinished == null)
            {
                LogUtil.Log(name + " OnAnimationBackwardFinished function not found");
            }

            gOP.OnAnimationForwardFinished = OnAnimationForwardFinished;
            gOP.OnAnimationBackwardFinished = OnAnimationBackwardFinished;
        }

        // A new window starts shown and focused. SaveContext then hides or unfocuses the others,
        // and SortDepthBySequence puts this window on top before Lua Init and OnShow run.
        gOP.state = UIWindowsState.Show;
        gOP.isFocus = true;
        SaveContext(gOP);
        SortDepthBySequence(gOP);

        //显示界面元素赋值
        if (gOP.OnViewLayerInit != null)
        {
            // Lua Init receives the window's root transform.
            gOP.OnViewLayerInit.Call(com.transform);
        }
        //回调显示调用lua
        if (gOP.OnShow != null)
        {
            gOP.OnShow.Call();
            
        }

        if (GameObjPropertys[name].panelAnimation != null)
        {
            PlayPanelAnimation(name, true);
        }
        return gOP; 
    }

    public bool IsCurrentUI(string name)
    {
        // True for any loaded window, hidden ones included, not only the topmost.
        if(GameObjPropertys != null && GameObjPropertys.ContainsKey(name))
        {
            return true;
        }
        return false;
    }

    public void ShowUITab(string parentUI,string uiName)
    {
        // Reopening the tab that is already current and not hidden does nothing. parentUI must
        // already be loaded, or the dictionary indexer throws.
        if ((GameObjPropertys[parentUI].currentTab != null) 
            && (GameObjPropertys[parentUI].currentTab.name == uiName)
            && (GameObjPropertys[parentUI].currentTab.state != UIWindowsState.Hiden))
        {
            return;
        }
        // Looked up before the tab is shown, so a tab is added to subUIs only the first time.
        GameObjProperty oldProperty = GameObjPropertys[parentUI].subUIs.Find(gp => gp.name == uiName);   //需要区分页签保存的问题
        // All sibling tabs are hidden first, so only the new tab stays shown.
        HideSubTabs(parentUI);
        GameObjProperty currentTab = ShowUIWindow(uiName);
        if (oldProperty == null)
        {
            GameObjPropertys[parentUI].subUIs.Add(currentTab);
        }
        GameObjPropertys[parentUI].currentTab = currentTab;
    }

    public GameObjProperty ShowUIWindow(string name)
    {
        return ShowUIWindow(name,null);
    }
    /// <summary>
    /// //用唯一的mark标识一个UI窗口，如果重复打开，则不刷新
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public GameObjProperty ShowUIWindow(string name,GameObject parent)
    {
        // A loaded window is returned as is unless it is hidden. A hidden one is treated like a
        // new open: context is saved and it moves to the top before it reactivates.
        if (GameObjPropertys.ContainsKey(name))
        {
            GameObjProperty targetProperty = GameObjPropertys[name];
            if (targetProperty.state == UIWindowsState.Hiden)
            {
                SaveContext(targetProperty);
                SortDepthBySequence(targetProperty);
                targetProperty.ShowUI();

                if (targetProperty.panelAnimation != null)
                {
                    //播放显示面板动画
                    PlayPanelAnimation(name, true);
                }
            }
            return targetProperty;
        }
        else
        {
            
            return initUI(name,parent);
        }
    }

    public void HideUI(string name)
    {
        if (GameObjPropertys.ContainsKey(name))
        {
            GameObjProperty targetProperty = GameObjPropertys[name];
            if (targetProperty.state == UIWindowsState.Show)
            {
                // Tabs are hidden before their parent, and each removes itself from mUIList when
                // its hide finishes.
                HideSubTabs(name);
                targetProperty.HideUI(OnUIHideAnimationFinish);
            }
        }
    }

    private void OnUIHideAnimationFinish(GameObjProperty targetProperty)
    {
        // RestoreContext runs while the window is still in mUIList, which is why it skips that
        // window. SortDepthBySequence then removes the window and reassigns depths, including for
        // restored windows.
        RestoreContext(targetProperty);
        SortDepthBySequence(targetProperty, false);
    }

    private void OnUIFinishWindowAnimationFinish(GameObjProperty targetProperty)
    {
        // Finishing skips RestoreContext; with preUIs cleared by FinishUIWindow, there would be
        // nothing to restore anyway.
        SortDepthBySequence(targetProperty, false);
    }

    private void OnUIDestoryAnimationFinish(GameObjProperty targetProperty)
    {
        // Same steps as a hide, then the object is destroyed and the record removed, so a later
        // ShowUIWindow with this name loads the prefab again.
        RestoreContext(targetProperty);
        SortDepthBySequence(targetProperty, false);
        UnityEngine.Object.Destroy(targetProperty.UIobj);
        targetProperty.UIobj = null;
        RemoveUIProperty(targetProperty.name);
    }

    private void HideSubTabs(string name)
    {
        foreach (GameObjProperty tabProperty in GameObjPropertys[name].subUIs)
        {
            GameObjProperty tempProperty = tabProperty;
            // Only tabs still in mUIList are hidden; tabs already hidden were removed from it.
            int index = mUIList.FindIndex(u=>u.name == tempProperty.name);
            if (index >= 0)
            {
                mUIList[index].HideUI(OnUIHideAnimationFinish);
            }
        }
    }

    /// <summary>
    /// 关闭页面，将焦点页面的跳转控制返回给Lua，页面被栈逻辑处理
    /// </summary>
    /// <param name="name"></param>
    public void FinishUIWindow(string name)
    {
        if (GameObjPropertys.ContainsKey(name))
        {
            GameObjProperty targetProperty = GameObjPropertys[name];
            if (targetProperty.state == UIWindowsState.Show)
            {
                // Emptying preUIs means the windows this one hid stay hidden after it closes.
                targetProperty.preUIs.Clear();
                targetProperty.HideUI(OnUIFinishWindowAnimationFinish);
            }
        }
    }
		
    public void DestroyUI(string name)
    {
        if (GameObjPropertys.ContainsKey(name))
        {
            GameObjProperty targetProperty = GameObjPropertys[name];

            // A record whose object is already gone is left alone.
            if( targetProperty.UIobj != null)
            {
                targetProperty.DestoryUI(OnUIDestoryAnimationFinish);
            }
            
        }
    }

    /// <summary>
    /// 移除GameObjProperty缓存	
    /// </summary>
    /// <param name="name"></param>
    public void RemoveUIProperty(string name)
    {
        if (GameObjPropertys != null)
        {
            GameObjPropertys.Remove(name);
        }
    }

    /// <summary>
    /// 移除所有的UI	
    /// </summary>
    public void ClearAllUI()
    {
		if(GameObjPropertys != null)
		{
			// Keys are copied first because DestroyUI can remove entries during the loop.
			foreach (string data in new List<string>(GameObjPropertys.Keys))
			{
				DestroyUI(data);
			}
		}
    }

    public void HideAllUI()
    {
		if(GameObjPropertys != null)
		{
			foreach (string data in GameObjPropertys.Keys)
			{
				HideUI(data);
			}
		}
    }

    public void FinishAllUI()
    {
		if(GameObjPropertys != null)
		{	
			foreach (string data in GameObjPropertys.Keys)
			{
				FinishUIWindow(data);
			}
		}
    }
    #endregion

    void Update()
    {
        // Each open window's Lua Update receives Time.deltaTime, called from bottom to top.
        if (mUIList.Count > 0)
        {
            for (int i = 0; i < mUIList.Count; i++)
            {
                if (mUIList[i].Update != null)
                {
                    mUIList[i].Update.Call(Time.deltaTime);
                }
            }    
        }
        
    }

    ///////////////////////////////////////////////////////////////
    void Awake()
    {
        // Awake expects scene objects named Main and UIRoot, and recreates the dictionary here.
        GameApp = GameObject.Find("Main").GetComponent<CGameApp>();

        GameObjPropertys = new Dictionary<string, GameObjProperty>();

        DefaultUIRoot = GameObject.Find("UIRoot").GetComponent<UIRoot>();
    }


    #region UI界面堆栈和排次管理
    /// <summary>
    /// Opening moves ui to the end of mUIList, which is the top; closing takes it out. Depths are
    /// then reassigned from list order. The mask depth is the highest value found just below a
    /// masked ModalDialog or a ReconnectDialog. Example: a Base window at index 0 gets 2, a masked
    /// ModalDialog at index 1 gets 12 and the mask 11, and a ReconnectDialog at index 2 gets 22,
    /// its panel 822, and the mask 821. With no such dialog the depth is 0 and the mask is hidden.
    /// </summary>
    private void SortDepthBySequence(GameObjProperty ui, bool isOpen = true)
    {
        if (ui == null)
            return;
        if (isOpen)
        {
            int index = mUIList.IndexOf(ui);
            if (index >= 0)
            {
                mUIList.RemoveAt(index);
                mUIList.Add(ui);
            }
            else
            {
                mUIList.Add(ui);
            }
        }
        else
        {
            if (mUIList.Contains(ui))
            {
                mUIList.Remove(ui);
            }
        }
        int startDepth = UIManger.UIDepthStart;
        int temDepth = 0;
        for (int i = 0; i < mUIList.Count; ++i)
        {
            mUIList[i].uiDepth = startDepth + i * UIManger.UIDepthSpace;
            if (mUIList[i].uiType == UIType.ModalDialog && IsUIHasMaskBG(mUIList[i].name))
            {
                temDepth = Mathf.Max(temDepth, mUIList[i].uiDepth - 1);
            }
            else if (mUIList[i].uiType == UIType.ReconnectDialog)
            {
                temDepth = Mathf.Max(temDepth, mUIList[i].uiDepth + UIManger.ReconnectDialogDepth - 1);
            }
        }
        SetMaskLayerDepth(temDepth);
        // Orders the list ascending by the depths just assigned.
        mUIList.Sort(CompareByUIDepth);
    }
    #endregion

    #region 窗口动画控制
    bool HasAnimation(string name)
    {
        return HasAnimation(GameObjPropertys[name]);
    }

    /// <summary>
    /// Same types as IsNeedPlayAnimation, but no controller is required.
    /// </summary>
    bool HasAnimation(GameObjProperty gop)
    {
        return gop.uiType == UIType.ModalDialog || gop.uiType == UIType.ReconnectDialog;
    }

    private void PlayPanelAnimation(string name, bool forward)
    {
        // The string overload throws for unknown names, so callers pass loaded windows only.
        if (HasAnimation(name))
        {
            GameObjPropertys[name].isPaneAnimationPlaying = true;
            GameObjPropertys[name].panelAnimation.Play(forward);
        }
    }

    #endregion

    #region 切换UI的堆栈处理
    //在堆栈记录中保存一个Node用于再次打开未关闭的窗口来恢复上下文内容
    private void SaveContext(GameObjProperty gop)
    {
        // Walking from the top down pushes the highest window first. Topest, ReconnectDialog, Tab
        // and Loading windows stay shown. Every other shown window is unfocused, hidden with no
        // callback, and taken out of mUIList together with its current tab.
        if (gop.uiType == UIType.FullScreen)
        {
            List<string> removeUINames = new List<string>();
            for (int i = mUIList.Count - 1; i >= 0; i--)
            {
                GameObjProperty curProperty = mUIList[i];
                if (curProperty != gop && curProperty.state == UIWindowsState.Show
                    && curProperty.uiType != UIType.Topest && curProperty.uiType != UIType.ReconnectDialog
                    && curProperty.uiType != UIType.Tab && curProperty.uiType != UIType.Loading)
                {
                    gop.preUIs.Push(curProperty);
                    curProperty.StopUI();
                    curProperty.HideUI(null);
                    // subUIs and currentTab are filled together by ShowUITab, so a non-empty
                    // subUIs implies a currentTab here.
                    if (curProperty.subUIs.Count > 0)
                    {
                        curProperty.currentTab.StopUI();
                        curProperty.currentTab.HideUI(null);
                        int index = mUIList.FindIndex(u => u.name == curProperty.currentTab.name);
                        if (index >= 0)
                        {
                            removeUINames.Add(curProperty.currentTab.name);
                        }
                    }
                    removeUINames.Add(curProperty.name);
                }
            }

            // Removal happens after the loop so the indices walked above stay valid.
            mUIList.RemoveAll(u=>removeUINames.Contains(u.name));
        }
        else if (HasAnimation(gop) || gop.uiType == UIType.Tab)
        {
            //stop all
            for (int i = mUIList.Count - 1; i >= 0; i--)
            {
                mUIList[i].StopUI();
            }
        }
    }

    /// <summary>
    /// True when any shown modal or reconnect dialog other than gop is in mUIList.
    /// </summary>
    private bool IsOtherDialogShow(GameObjProperty gop)
    {
        for (int i = mUIList.Count - 1; i >= 0; i--)
        {
            if (HasAnimation(mUIList[i]) && mUIList[i].state == UIWindowsState.Show && mUIList[i] != gop)
            {
                return true;
            }
        }
        return false;
    }

    //从堆栈弹出数据恢复上下文
    private void RestoreContext(GameObjProperty gop)
    {
        // Brings back every panel that SaveContext hid, lowest first, each with its current tab.
        // A panel that has been destroyed since is skipped.
        if (gop.uiType == UIType.FullScreen)
        {
            while (gop.preUIs.Count > 0)
            {
                GameObjProperty nde = gop.preUIs.Pop();
                if (nde.UIobj == null)
                    continue;
                // Restored windows are appended to mUIList; the caller's SortDepthBySequence then
                // gives them depths.
                if (nde.state == UIWindowsState.Hiden)
                {
                    mUIList.Add(nde);
                    nde.ShowUI();
                }
                nde.ResumeUI();
                if (nde.subUIs.Count > 0)
                {
                    if (nde.currentTab.state == UIWindowsState.Hiden)
                    {
                        mUIList.Add(nde.currentTab);
                        nde.currentTab.ShowUI();
                    }
                    
                    nde.currentTab.ResumeUI();
                }
            }
        }
        else if (HasAnimation(gop) || gop.uiType == UIType.Tab)
        {
            //activate
            for (int i = mUIList.Count - 1; i >= 0; i--)
            {
                // Only the highest window other than gop is shown and resumed, and then the loop
                // stops.
                if (mUIList[i] == gop)
                    continue;
                if (mUIList[i].state == UIWindowsState.Hiden)
                {
                    mUIList[i].ShowUI();
                }
                mUIList[i].ResumeUI();
                break;
            }
        }
    }
    #endregion

    private int CompareByUIDepth(GameObjProperty a, GameObjProperty b)
    {
        if (a != b && a != null && b != null)
        {
            // Never reports two distinct windows as equal; the depths set by SortDepthBySequence
            // are distinct anyway.
            return a.uiDepth < b.uiDepth ? -1 : 1;
        }
        else
        {
            return 0;
        }
    }


    public GameObjProperty GetProperty(string uiName)
    {
        if (GameObjPropertys != null )
        {
            if (GameObjPropertys.ContainsKey(uiName))
            {
                return GameObjPropertys[uiName];
            }
            else
            {
                return null;
            }
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Counts the windows waiting to be restored when uiName closes; unknown names give 0.
    /// </summary>
    public int GetPreUICount(string uiName)
    {
        if (GameObjPropertys != null)
        {
            if (GameObjPropertys.ContainsKey(uiName))
            {
                return GameObjPropertys[uiName].preUIs.Count;
            }
            else
            {
                return 0;
            }
        }
        else
        {
            return 0;
        }
    }
    /// <summary>
    /// Unknown names report Destroy, the same as a destroyed window.
    /// </summary>
    public UIWindowsState GetUIState(string key)
    {
        if (GameObjPropertys != null)
        {
            if (GameObjPropertys.ContainsKey(key))
            {
                return GameObjPropertys[key].state;
            }
            else
            {
                return UIWindowsState.Destroy;
            }
        }
        else
        {
            return UIWindowsState.Destroy;
        }
    }


    #region MaskLayer功能
    /// <summary>
    /// 是否拥有遮罩背景
    /// </summary>
    /// <param name="uiName"></param>
    /// <returns></returns>
    public static bool IsUIHasMaskBG(string uiName)
    {
        // Substring match: any name containing a listed entry, such as "UI_Pause" inside
        // "UI_Pause_Main", gets no mask.
        for (int i = 0; i < NoMaskBGUINames.Length; i++)
        {
            if (uiName.Contains(NoMaskBGUINames[i]))
            {
                return false;
            }
        }
        return true;
    }

    public void SetMaskLayerDepth(int depth)
    {
        // The mask is created lazily on the first positive depth; after that, depth 0 only
        // disables it and does not destroy it.
        if (mMaskLayer == null && depth > 0)
        {
            OpenMaskLayer(maskAlpha, depth);
        }
        else if (mMaskLayer != null)
        {
            mMaskLayer.depth = depth;
            mMaskLayer.alpha = maskAlpha;
            mMaskLayer.EnableMask(depth > 0);
        }
    }

    private void OpenMaskLayer(float alpha, int depth)
    {
        UnityEngine.Object res = Resources.Load(pathUIMaskLayer);
        GameObject mob = Instantiate(res, Vector3.zero, Quaternion.identity) as GameObject;
        mob.transform.parent = DefaultUIRoot.transform;
        mob.transform.localScale = Vector3.one;
        mob.transform.localPosition = Vector3.zero;
        mob.name = "UIMaskLayer";
        mMaskLayer = mob.UniqueAddComponent<UIMaskLayer>();
        // Mask clicks are routed to OnMaskLayerClick.
        mMaskLayer.onClick = OnMaskLayerClick;
        mMaskLayer.EnableMask(true);
        mMaskLayer.alpha = alpha;
        mMaskLayer.depth = depth;
    }

    /// <summary>
    /// Only the topmost shown modal gets the click; while it is animating, the click is ignored.
    /// </summary>
    private void OnMaskLayerClick(GameObject go)
    {
        for (int i = mUIList.Count - 1; i >= 0; i--)
        {
            // ReconnectDialog windows are not matched, so while one is on top, a click reaches the
            // next shown ModalDialog below it, if there is one.
            if (mUIList[i].state == UIWindowsState.Show && mUIList[i].uiType == UIType.ModalDialog)
            {
                if (mUIList[i].isPaneAnimationPlaying)
                    break;
                if (mUIList[i].OnMaskLayerClick != null)
                {
                    mUIList[i].OnMaskLayerClick.Call();
                }
                break;
            }
        }
    }
    #endregion
}
