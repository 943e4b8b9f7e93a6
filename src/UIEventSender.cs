/*
 * Turns a widget's click and press input into C# delegate calls and Lua events named from eventID.
 * The register flags pick a mode: with any press or long-press flag set, OnClick sends nothing,
 * and OnPress drives press events and a long-press timer coroutine instead. In long-press mode, a
 * release before the timer fires counts as a click, and a release after it sends long-press-up.
 * The coroutine handle is cleared when the timer fires, on release, on drag start and on disable.
 * A sound ID is also handed out, with the fail sound returned once after SwitchFailSound.
 */
using UnityEngine;
using System.Collections;

public class UIEventSender : MonoBehaviour{
	public delegate void EventSenderClickEvt(GameObject go);

	public delegate void EventSenderLongPressBeginEvt(GameObject go);

	public delegate void EventSenderLongPressUpEvt(GameObject go);

	public delegate void EventSenderPressEvt(GameObject go, bool isDown);
    /// <summary>
    /// Prepended to eventID, so eventID "Start" gives the Lua event "UI_EVENT_Start"; suffixes such
    /// as "_PressUP" go after that.
    /// </summary>
    public const string eventIdPrefix = "UI_EVENT_";

    public bool PressDownEvtRegister;

    public bool PressUpEvtRegister;

    public bool LongPressBeginEvtRegister;

    public bool LongPressUpEvtRegister;

    public string eventID = string.Empty;
    public bool ClickEvtRegister = true;

	public EventSenderClickEvt onClickEventDelegate;

	public  EventSenderPressEvt onPressEventPress;

	public EventSenderLongPressBeginEvt onLongPressBeginDelegate;

	public EventSenderLongPressUpEvt onLongPressUpDelegate;

    [SerializeField]
    public int NormalSoundID = 2000001;
    public int FailSoundID = 0;
    private bool m_isFailSound = false;

    /// <summary>
    /// Seconds a press must last before long-press-begin fires.
    /// </summary>
    private float m_longPressTime = 0.5f;
    /// <summary>
    /// Running long-press timer, or null once it has fired or been stopped; on release,
    /// LongPressProcess reads null as "the long press already began".
    /// </summary>
    private Coroutine m_longPressCrtn;
    private bool IsPressMode()
    {
        if (PressDownEvtRegister || PressUpEvtRegister)
        {
            return true;
        }

        return false;
    }

    private bool IsLongPressMode()
    {
        if (LongPressBeginEvtRegister || LongPressUpEvtRegister)
        {
            return true;
        }

        return false;
    }

    private void SendClickEvt()
    {
        if (ClickEvtRegister == false)
        {
            return;
        }
        if (onClickEventDelegate != null)
        {
            onClickEventDelegate(gameObject);
        }
        LuaEventBridge.Instance.SendToLuaEvent(GetEventId(),gameObject);
    }

    private void SendPressDownEvt()
    {
        if (PressDownEvtRegister == false)
        {
            return;
        }
        if (onPressEventPress != null)
        {
            onPressEventPress(gameObject, true);
        }
        // Press-down uses the same Lua event ID as a click, so Lua cannot tell them apart by name.
        LuaEventBridge.Instance.SendToLuaEvent(GetEventId(), gameObject);
    }

    private void SendPressUpEvt()
    {
        if (PressUpEvtRegister == false)
        {
            return;
        }
        if (onPressEventPress != null)
        {
            onPressEventPress(gameObject, false);
        }
        LuaEventBridge.Instance.SendToLuaEvent(GetEventId()+"_PressUP", gameObject);
    }

    private void SendLongPressBeginEvt()
    {
        if (LongPressBeginEvtRegister == false)
        {
            return;
        }
        if (onLongPressBeginDelegate != null)
        {
            onLongPressBeginDelegate(gameObject);
        }
        LuaEventBridge.Instance.SendToLuaEvent(GetEventId() + "_LONG_PRESSBEGIN", gameObject);
    }

    private void SendLongPressUpEvt()
    {
        if (LongPressUpEvtRegister == false)
        {
            return;
        }
        if (onLongPressUpDelegate != null)
        {
            onLongPressUpDelegate(gameObject);
        }

        LuaEventBridge.Instance.SendToLuaEvent(GetEventId() + "_LONG_PRESSUP", gameObject);
    }

    void OnClick()
    {
        // In press or long-press mode a plain click is dropped; after that, only LongPressProcess
        // can send a click, on a short release.
        if (IsLongPressMode() || IsPressMode())
        {
            return;
        }

        SendClickEvt();
    }


    private IEnumerator WaitUntilLongPressTimeBegin(float longPressTime)
    {
        yield return new WaitForSeconds(longPressTime);

        SendLongPressBeginEvt();

        m_longPressCrtn = null;
    }

    private void PressProcess(bool isDwon)
    {
        if (IsPressMode() == false)
        {
            return;
        }

        if (isDwon)
        {
            SendPressDownEvt();
        }
        else
        {
            SendPressUpEvt();
        }
    }

    public void OnPress(bool isDwon)
    {
        // Both handlers run on every press, and each returns at once unless its own flags are set.
        PressProcess(isDwon);
        LongPressProcess(isDwon);
    }

    private void LongPressProcess(bool isDwon)
    {
        if (IsLongPressMode() == false)
        {
            return;
        }

        if (isDwon)
        {
            //按下
            m_longPressCrtn = StartCoroutine(WaitUntilLongPressTimeBegin(m_longPressTime));
        }
        if (isDwon == false)
        {
            //松开
            if (m_longPressCrtn == null)
            {
                SendLongPressUpEvt();
            }
            else
            {
                SendClickEvt();
            }

            if (m_longPressCrtn != null)
            {
                StopCoroutine(m_longPressCrtn);
                m_longPressCrtn = null;
            }
        }
    }

    public void OnDragStart()
    {
        // Cancelling the timer here means a drag never raises long-press-begin, and the later
        // release finds null and sends long-press-up.
        if (m_longPressCrtn != null)
        {
            StopCoroutine(m_longPressCrtn);
            m_longPressCrtn = null;
        }
    }

    private string GetEventId()
    {
        return eventIdPrefix + eventID;
    }

    /// <summary>
    /// 切换为失败按钮声音.下次触发事件后变回正常声音.
    /// </summary>
    public void SwitchFailSound()
    {
        m_isFailSound = true;
    }

    public int GetSoundID()
    {
        // One-shot: the flag is cleared on read, so only this call returns FailSoundID and later
        // ones return NormalSoundID.
        if (m_isFailSound)
        {
            m_isFailSound = false;
            return FailSoundID;
        }

        return NormalSoundID;
    }

    void OnDisable()
    {
        // Stopping the timer keeps a disabled widget from firing long-press-begin later and leaves
        // no stale handle for the next press.
        if (m_longPressCrtn != null)
        {
            StopCoroutine(m_longPressCrtn);
            m_longPressCrtn = null;
        }
    }
}
