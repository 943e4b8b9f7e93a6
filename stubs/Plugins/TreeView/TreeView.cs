// Stand-in for the TreeView GUI control (TreeViewControl, TreeViewItem): keeps the tree of items and the display settings; draws nothing.
using System.Collections.Generic;
using UnityEngine;

public class TreeViewControl : MonoBehaviour
{
    public int X;
    public int Y;
    public int Width;
    public int Height;
    public bool IsExpanded;
    public bool IsHoverEnabled;
    public bool IsHoverAnimationEnabled;
    public bool DisplayOnGame;
    public bool DisplayOnScene;
    public bool DisplayInInspector;
    public TreeViewItem SelectedItem;
    public TreeViewItem HoverItem;

    // The root of the tree, unless a subclass made its own before Start.
    protected TreeViewItem m_roomItem;

    public TreeViewItem RootItem
    {
        get { return m_roomItem; }
    }

    public void Start()
    {
        if (m_roomItem == null)
        {
            m_roomItem = new TreeViewItem(this, null);
        }
    }
}

// An item does not add itself to its parent's Items; the caller does.
public class TreeViewItem
{
    public TreeViewControl ParentControl;
    public string Header;
    public object DataContext;
    public bool IsExpanded;
    public Color DisplayColor;
    public List<TreeViewItem> Items = new List<TreeViewItem>();

    public TreeViewItem(TreeViewControl parentControl, TreeViewItem parent)
    {
        ParentControl = parentControl;
    }
}
