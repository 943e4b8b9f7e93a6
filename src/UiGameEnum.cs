/// <summary>
/// Names the Chinese and English version languages and the indexes of the version-update name
/// parts.
/// </summary>
public enum E_VER_LANGUAUE
{
    E_LANGUAUE_ZH = 1,
    E_LANGUAUE_EN = 2,
}

public enum VersionNameIndex
{
    BIG_VERSION_UPDATE,
    LITTLE_VERSION_UPDATE,
    RESOURCES_UPDATE,
    SVN_LOG_NUM
}
