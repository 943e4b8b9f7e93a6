using LuaInterface;
using Framework;

/// <summary>
/// Loads text config files for Lua through ResourceManager (the persistent folder first, then
/// StreamingAssets) and hands each file's text to a Lua callback as (text, fileName). A file that
/// fails to load gives the callback nil.
/// </summary>
public class TextConfigLoader
{
    private static TextConfigLoader mInstance = null;

    public static TextConfigLoader Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new TextConfigLoader();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Loads Template/fileName + extension, e.g. ("Skill", ".txt").
    /// </summary>
    public void LoadConfigFile(string fileName, string extension, LuaFunction callback)
    {
        ResourceManager.Instance.LoadTextFile(fileName, (asset, name, paramObjs) => callback.Call(asset as string, name), extension);
    }

    /// <summary>
    /// Loads the template file Template/fileName.json.
    /// </summary>
    public void AddLoadFileRequest(string fileName, LuaFunction callback)
    {
        ResourceManager.Instance.LoadTemplateFile(fileName, (asset, name, paramObjs) => callback.Call(asset as string, name));
    }
}
