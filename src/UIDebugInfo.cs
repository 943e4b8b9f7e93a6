/*
 * Shows lines of debug text in a panel through one lazily created shared instance. Setting isOn to
 * true loads the panel from Resources "UI/UI_DebugInfo" the first time and parents it under the
 * scene's "UIRoot" object. Callers store strings with showInfo, either appended or in a numbered
 * slot, and update() joins them into the panel's label. InitInstance also publishes the panel's
 * GameConsole as CGameApp.gameDebug. It wires one button to toggle that console and another to
 * send the "gm" label's text through it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ZenroZa.Game;

public class UIDebugInfo
{
    public enum Slot { FPS, Memory, IP, ActorCount};
    private GameObject infoPanel = null;
    private UILabel infoLabel = null;
    private UILabel btnText = null;
    private UIButton consoleBtn = null;    
    private UIButton sendBtn = null;
    private UILabel gmText = null;
    List<string> infoList = new List<string>();
    private static bool _ison = false;
    /// <summary>
    /// Turning on builds the panel only the first time; turning off just clears the flag and leaves
    /// the panel in place.
    /// </summary>
    public static bool isOn {
        get { return _ison; }
        set {
            _ison = value;
            if (m_debugInfo == null)
            {
                m_debugInfo = new UIDebugInfo();
            }
            if (_ison && m_debugInfo.infoPanel == null)
            {
                InitInstance();
            }
        }
    }
    private static UIDebugInfo m_debugInfo = null;

    public static UIDebugInfo instance
    {
        get
        {
            if (m_debugInfo == null)
            {
                m_debugInfo = new UIDebugInfo();
                return m_debugInfo;
            }
            else
            {
                return m_debugInfo;
            }
        }
    }
    /// <summary>
    /// Does nothing until the panel exists. After that, each call rebuilds the label from all
    /// entries, each followed by a newline.
    /// </summary>
    public void update()
    {
        if (m_debugInfo.infoPanel == null)
        {
            return;
        }
        string str = string.Empty;
        foreach(string info in infoList)
        {
            str += info + "\n";
        }
        infoLabel.text = str;

    }
    public void showInfo(string str)
    {
        infoList.Add(str);
    }
    public void showInfo(string str, Slot index)
    {
        showInfo(str, (int)index);
    }
    /// <summary>
    /// An index past the end appends instead, so the entry lands at position Count. On an empty
    /// list, showInfo(s, Slot.IP) stores s at 0, where a later Slot.FPS call overwrites it.
    /// </summary>
    public void showInfo(string str, int index)
    {
        if (infoList.Count <= index)
        {
            infoList.Add(str);
        }
        else
        {
            infoList[index] = str;
        }
    }
    public void OnOrOff()
    {
        isOn = !isOn;
    }
    /// <summary>
    /// Clicks before any console is registered are ignored.
    /// </summary>
    static void SwitchConsole(GameObject btn)
    {
        if(null == CGameApp.gameDebug)
        {
            return;
        }
        CGameApp.gameDebug.On_Off();
    }
    static void InitInstance()
    {        
        m_debugInfo.infoPanel = UnityEngine.Object.Instantiate(Resources.Load("UI/UI_DebugInfo")) as GameObject;
        CGameApp.gameDebug = m_debugInfo.infoPanel.GetComponent<GameConsole>();
        m_debugInfo.infoLabel = m_debugInfo.infoPanel.GetComponentInChildren<UILabel>();
        m_debugInfo.consoleBtn = m_debugInfo.infoPanel.GetComponentInChildren<UIButton>();
        m_debugInfo.sendBtn = Extensions.FindInAllChild<UIButton>(m_debugInfo.infoPanel.transform, "m_SendBtn");
        m_debugInfo.gmText = Extensions.FindInAllChild<UILabel>(m_debugInfo.infoPanel.transform, "gm");
        UIEventListener.Get(m_debugInfo.consoleBtn.gameObject).onClick = SwitchConsole;
        Extensions.MouseClick(m_debugInfo.sendBtn, (s, e) => {
            CGameApp.gameDebug.SendGmMessage(m_debugInfo.gmText.text);
        });
        // Needs a GameObject named "UIRoot" in the scene; the panel is then set to unit scale at
        // the root's origin.
        GameObject uiRoot = GameObject.Find("UIRoot");    
        m_debugInfo.infoPanel.transform.parent = uiRoot.transform;        
        m_debugInfo.infoPanel.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        m_debugInfo.infoPanel.transform.localPosition = Vector3.zero;
    }
}
