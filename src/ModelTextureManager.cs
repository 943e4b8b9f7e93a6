/*
 * Swaps the main texture of a skinned mesh's first material between a normal and a damaged
 * texture, using the renderer assigned in the inspector or, if none is assigned, the one on the
 * same object.
 */
using UnityEngine;

public class ModelTextureManager : MonoBehaviour 
{
    public enum TextureType
    {
        /// <summary>
        /// Normal is 1 and Damaged is 2.
        /// </summary>
        Normal = 1, Damaged, 
    }

    public SkinnedMeshRenderer meshRender;
    public Texture normalTexture;
    public Texture damagedTexture;

	// Use this for initialization
	void Start () 
    {
        if (meshRender == null)
        {
            meshRender = GetComponent<SkinnedMeshRenderer>();
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void ChangeTexture(TextureType type)
    {
        // Renderer.materials gives this renderer its own material instances, so the swap changes
        // only this model. Without damagedTexture the method returns even when Normal is
        // requested.
        if (meshRender == null || meshRender.materials.Length <= 0 || damagedTexture == null) return;

        if (type == TextureType.Damaged)
        {
            meshRender.materials[0].mainTexture = damagedTexture;
        }
        else if (type == TextureType.Normal)
        {
            meshRender.materials[0].mainTexture = normalTexture;
        }
    }
}
