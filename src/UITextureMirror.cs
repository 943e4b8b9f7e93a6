using UnityEngine;

[ExecuteInEditMode]
public class UITextureMirror : UITexture
{
	public override Vector4 drawingDimensions
	{
		get
		{
			// Get full size rectangle of draw area in current orthonormal coordinate system.
			GameObject r_rootObject = GameObject.Find ("UIRoot");
			UIRoot r_root = (r_rootObject != null) ? r_rootObject.GetComponent<UIRoot> () : null;
			// Without a UIRoot, screen pixels are used directly.
			if(null == r_root)
			{
				mWidth = Screen.width;
				mHeight = Screen.height;
			}
			else
			{
				mHeight = r_root.activeHeight;
				// Width follows the screen aspect at the root's height, plus 2. For example,
				// height 720 on a 1920x1080 screen gives 1280 + 2 = 1282.
				mWidth = Mathf.CeilToInt ((float)r_root.activeHeight / Screen.height * Screen.width) + 2;
			}
			Vector2 pv = pivotOffset;
			float fLeft = -pv.x * mWidth;
			float fBottom = -pv.y * mHeight;
			float fRight = fLeft + mWidth;
			float fTop = fBottom + mHeight;

			// Account for non square textures.
			Texture tex = mainTexture;
			int txWidth = (tex != null) ? tex.width : mWidth;
			int txHeight = (tex != null) ? tex.height : mHeight;
			
			// In case who's actual size is odd number, we make a visual adjustment.
			// flip half a texel to avoid blur (need this for pivot)
			if ((txWidth & 1) == 1) fRight -= 1f/txWidth * mWidth;
			if ((txHeight & 1) == 1) fTop -= 1f/txHeight * mHeight;
			
			return new Vector4(
				(mDrawRegion.x == 0f) ? fLeft : Mathf.Lerp(fLeft, fRight, mDrawRegion.x),
				(mDrawRegion.y == 0f) ? fBottom : Mathf.Lerp(fBottom, fTop, mDrawRegion.y),
				(mDrawRegion.z == 1f) ? fRight : Mathf.Lerp(fLeft, fRight, mDrawRegion.z),
				(mDrawRegion.w == 1f) ? fTop : Mathf.Lerp(fBottom, fTop, mDrawRegion.w));
		}
	}

	public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		Color c = color;
		c.a = finalAlpha;
		Color32 col32 = premultipliedAlpha ? NGUITools.ApplyPMA(c) : c;
		
		// Texture.
		Vector4 r_v4DrawRegion = drawingDimensions;
		// Each group of four vertices is one quad with one corner at the local origin, spanning
		// out to a left or right edge (x or z) and a bottom or top edge (y or w), so the four
		// quads meet at the origin.
		float[,] r_af2ModelingFactor = {
			// left
			{ r_v4DrawRegion.x, 0.0f }, // bottom left
			{ r_v4DrawRegion.x, r_v4DrawRegion.w }, // top left
			{ 0.0f, r_v4DrawRegion.w }, // top right
			{ 0.0f, 0.0f }, // bottom right
			// right
			{ r_v4DrawRegion.z, 0.0f }, // bottom left
			{ r_v4DrawRegion.z, r_v4DrawRegion.w }, // top left
			{ 0.0f, r_v4DrawRegion.w }, // top right
			{ 0.0f, 0.0f }, // bottom right
			// top left
			{ r_v4DrawRegion.x, 0.0f }, // bottom
			{ r_v4DrawRegion.x, r_v4DrawRegion.y }, // top
			{ 0.0f, r_v4DrawRegion.y }, // top right
			{ 0.0f, 0.0f }, // bottom right
			// top right
			{ r_v4DrawRegion.z, 0.0f }, // bottom
			{ r_v4DrawRegion.z, r_v4DrawRegion.y }, // top
			{ 0.0f, r_v4DrawRegion.y }, // top right
			{ 0.0f, 0.0f }, // bottom right
		};
		// 16 is four quads of four vertices, and it must match the UV and colour counts.
		for (int r_iCoordNo = 0; r_iCoordNo < 16; ++r_iCoordNo) {
			verts.Add (new Vector3 (r_af2ModelingFactor [r_iCoordNo, 0], r_af2ModelingFactor [r_iCoordNo, 1]));
		}
		// Every quad gets the same UV order, so uvRect.xMax and yMax always land on the origin
		// corner and neighbouring quads show mirror images.
		for (int i = 0; i < 4; i++)
		{
			uvs.Add(new Vector2(uvRect.xMin, uvRect.yMin));
			uvs.Add(new Vector2(uvRect.xMin, uvRect.yMax));
			uvs.Add(new Vector2(uvRect.xMax, uvRect.yMax));
			uvs.Add(new Vector2(uvRect.xMax, uvRect.yMin));
		}
		for (int r_iColorNo = 0; r_iColorNo < 16; ++r_iColorNo) {
			cols.Add(col32);
		}
	}
}
