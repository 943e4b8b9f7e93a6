/*
 * Loads a Live2D model, its textures and its motions through asynchronous resource callbacks and
 * draws it on every render pass. The model is built only when the moc bytes are present and every
 * texture slot has reported. Whichever callback completes that condition calls `InitLive2D`.
 * Motions collect into a dictionary keyed by file name plus motion name. In play mode the render
 * pass restarts the current motion whenever the queue finishes, so it loops; in edit mode the
 * model is only updated and drawn.
 */
using UnityEngine;
using System.Collections.Generic;

using live2d;

/// <summary>
/// Live2D挂载脚本
/// </summary>
[ExecuteInEditMode]
public class Live2dModelComponent : MonoBehaviour
{

    // 纹理文件配置
    public Texture2D[] textureFiles;
    //Live2D操作对象
    private Live2DModelUnity live2DModel;
    /// <summary>
    /// Created lazily by the first motion callback; until then the render pass skips motion
    /// updates.
    /// </summary>
    private MotionQueueManager motionMgr;
    //Live2D模型位置偏正
    private Matrix4x4 live2DCanvasPos;
    /// <summary>
    /// Counts textures loaded so far.
    /// </summary>
    private int nNeedT2DCount;
    private byte[] mocBytes;

    /// <summary>
    /// Keys are `l2dFileName + "_" + motion`, for example "hero" and "idle" give "hero_idle".
    /// </summary>
    private Dictionary<string, Live2DMotion> motions;

    private string l2dFileName;

    public string m_curMotionName;

    public void SetMotion(string strMotion)
    {
        // Only changes the name; the new motion starts when the running one finishes in
        // `OnRenderObject`.
        m_curMotionName = l2dFileName + "_" + strMotion;
    }

    public void SetForceMotion(string strMotion) {
        SetMotion(strMotion);
        // Starts at once, so the motion must already be loaded and `motionMgr` must exist, or the
        // indexer or the call throws.
        motionMgr.startMotion(motions[m_curMotionName] as AMotion, false);
    }


    void OnRenderObject()
    {
        if (live2DModel == null) return;
        live2DModel.setMatrix(transform.localToWorldMatrix * live2DCanvasPos);
        if (!Application.isPlaying)
        {
            live2DModel.update();
            live2DModel.draw();
            return;
        }
        else
        {
            if (motionMgr != null)
            {
                // A current name with no loaded motion leaves the model without motion rather than
                // throwing.
                if (motionMgr.isFinished())
                {
                    if (motions.ContainsKey(m_curMotionName))
                    {
                        motionMgr.startMotion(motions[m_curMotionName]  as AMotion, false);
                    }
                }
                motionMgr.updateParam(live2DModel);
            }
            live2DModel.update();
            live2DModel.draw();
        }
    }

    public void InitData(string strMocFile, string strParamTextures, string strParamMotions)
    {
        try
        {
            l2dFileName = strMocFile;
            //加载moc文件 
            Framework.ResourceManager.Instance.LoadLive2DBytes(l2dFileName + ".moc", OnMocFileCallback, null);
            
            //加载纹理配置
            nNeedT2DCount = 0;
            // Entries are "name.extension" pairs, for example "body.png,face.png" loads "body"
            // with ".png" into slot 0. An entry without a dot throws on `tmpStr[1]`, which the
            // catch below logs, and no later entries load.
            string[] strTextureNames = strParamTextures.Split(',');
            textureFiles = new Texture2D[strTextureNames.Length];
            for (int i = 0; i < strTextureNames.Length; i++)
            {
                string[] tmpStr = strTextureNames[i].Split('.');
                Framework.ResourceManager.Instance.LoadTextureAsset(tmpStr[0], new Framework.ResourceManager.AssetEventHandler(OnT2DCallback), new object[] { i }, "." + tmpStr[1]);
            }
            //加载动画配置
            string[] strTmpNames = strParamMotions.Split(',');
            // The first listed motion is the default that loops.
            m_curMotionName = l2dFileName + "_" + strTmpNames[0];
            for (int i = 0; i < strTmpNames.Length; i++)
            {
                string strFileName = l2dFileName + "_" + strTmpNames[i];
                Framework.ResourceManager.Instance.LoadLive2DBytes(strFileName + ".mtn", OnMtnFileCallback, new object[] { strFileName });
            }
        }
        catch (System.Exception ex)
        {
            LogUtil.LogError("  error! InitData " + ex);
        }
    }

    private void InitLive2D()
    {
        Live2D.init();
        // Needs both `mocBytes` and all texture slots filled; both callbacks check this before
        // calling.
        live2DModel = Live2DModelUnity.loadModel(mocBytes);
        for (int i = 0; i < textureFiles.Length; i++)
        {
            if (textureFiles[i] == null)
            {
                LogUtil.LogError(textureFiles[i] + "  load texture2d error!");
            }
            live2DModel.setTexture(i, textureFiles[i]);
        }

        float h = live2DModel.getCanvasWidth();
        // Maps the canvas width onto both axes with y running downward, for example a width of
        // 1024 maps to 0..1024.
        live2DCanvasPos = Matrix4x4.Ortho(0, h, h, 0, -50.0f, 50.0f);
    }

    void OnMtnFileCallback(object byteObj, string fileName, object[] _params)
    {
        byte[] bytes = byteObj as byte[];
        //创建动画对象
        if (motionMgr == null)
        {
            motionMgr = new MotionQueueManager();
        }

        if (motions == null)
        {
            motions = new Dictionary<string, Live2DMotion>();
        }

        // Motion names must be distinct, because `Add` throws on a repeated key.
        motions.Add((string)_params[0], Live2DMotion.loadMotion(bytes));
    }

    void OnMocFileCallback(object byteObj, string fileName, object[] _paramObjs = null)
    {
        byte[] bytes = byteObj as byte[];
        mocBytes = bytes;
        // Covers the case where the moc arrives after all the textures.
        if (nNeedT2DCount == textureFiles.Length)
        {
            InitLive2D();
        }
    }

    void OnT2DCallback(object resource, string path, params object[] callbackObj)
    {
        try
        {
            // Each texture goes to its slot in the list, whatever order the loads answer in.
            int slot = (int)callbackObj[0];
            if (resource is AssetBundle)
            {
                textureFiles[slot] = ((AssetBundle)resource).mainAsset as Texture2D;
            }
            else
            {
                textureFiles[slot] = resource as Texture2D;
            }
            // Counts every answer, even one that yields no texture; the null is logged later in
            // `InitLive2D`.
            nNeedT2DCount++;
            if (mocBytes != null&&nNeedT2DCount == textureFiles.Length)
            {
                InitLive2D();
            }
        }
        catch (System.Exception ex)
        {
            LogUtil.LogError("  error! OnT2DCallback " + ex);
        }
    }
}
