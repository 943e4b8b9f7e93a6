/*
 * Sets up and toggles a mask layer. Awake ensures the object has a UIPanel. The first EnableMask
 * call finds a child UITexture, gives it a 2x2 black texture if it has none, sizes it and a
 * BoxCollider to the UI manager's active size, and hooks its clicks to onClick. Later calls only
 * switch the object on or off. depth and alpha pass straight through to the panel and the widget.
 */
using UnityEngine;


public class UIMaskLayer : LogicComponent 
{	
	#region Fields	
	/// <summary>
	/// Copied to the mask's click listener only when the widget is first created, so it must be
	/// assigned before the first EnableMask call; later assignments do not reach the listener.
	/// </summary>
	public UIEventListener.VoidDelegate onClick;
    
	protected UIPanel mPanel;
	#endregion Fields
	#region Properties
	public UIWidget mWidget { get; protected set;}
	
	/// <summary>
	/// Reads and writes mPanel, which is only set in Awake, so it cannot be used before Awake has
	/// run.
	/// </summary>
	public int depth
	{
		get { return mPanel.depth; }
		set 
        { 
            mPanel.depth = value; 
        }
	}

    public float alpha
    {
        get
        {
            if (null != mWidget)
            {
                return mWidget.alpha;
            }
            // Before EnableMask has created the widget, the mask reports fully opaque and ignores
            // writes.
            return 1f;
        }

        set
        {
            if (null != mWidget)
            {
                mWidget.alpha = value;
            }
        }
    }
	#endregion Properties

	#region Methods
	
	protected void Awake() 
	{
		mPanel = myCachedGameObject.UniqueAddComponent<UIPanel>();
	}
	
	// Use this for initialization
	void Start () 
	{
        
	}
	
    public void EnableMask(bool enabled)
    {
        // Widget setup runs once; afterwards mWidget is non-null and only the active state
        // changes.
        if (null == mWidget)
        {
            CreateUITexture();
        }

        NGUITools.SetActive(myCachedGameObject, enabled);

    }
    
	//Create Sprite for Mask Layer
	private void CreateUITexture()
	{
		UITexture maskWidget = myCachedGameObject.GetComponentInChildren<UITexture>();
		mWidget = maskWidget;
		
		
		// An existing texture on the child is kept; only a missing one gets the 2x2 black
		// fallback.
		if (maskWidget.mainTexture == null)
		{
			Color color = new Color(0f,0f,0f);

			Texture2D texture = new Texture2D(2,2);
			texture.SetPixels(new Color[]{color,color,color,color});
			texture.Apply();
			
			maskWidget.mainTexture = texture;
		}
		
		mWidget.width = UIManger.Instance.activeWidth;
		mWidget.height = UIManger.Instance.activeHeight;
		
		//for collider
        BoxCollider boxCollider =  mWidget.cachedGameObject.UniqueAddComponent<BoxCollider>();
		// The collider matches the widget's pixel size so the whole mask area receives clicks.
		boxCollider.size = new Vector3(mWidget.width, mWidget.height, 0.1f);

        UIEventListener.Get(mWidget.cachedGameObject).onClick = onClick;
	}
	#endregion Methods
}
