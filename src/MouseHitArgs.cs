/*
 * Event arguments reporting whether a hit occurred and where.
 */
using UnityEngine;


public class MouseHitArgs : UIEventArgs
{
	#region AUTO_GENERATE_FIELDS
	public bool Hiting { get; set; }
	public Vector3 Position { get; set; }
	#endregion AUTO_GENERATE_FIELDS
}
