/*
 * Holds store links, share-text templates, popup tween settings and a list of typed string
 * constants in one editor-created asset, reached through the SingletonScriptableObject base. Share
 * text is built by filling the stored format strings at call time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

[CreateAssetMenu]
public class GameConstants : SingletonScriptableObject<GameConstants>
{
    [Header("Store & Social media"), SerializeField]
    private string playStoreUrl;

    private string storeUrl;

    [SerializeField]
    private string gameName;

    private string appleStoreUrl;

    [SerializeField]
    private string webUrl;

    [TextArea (4,5), SerializeField]
    private string codeShareFormat;
		
    [TextArea (4,5), SerializeField]
    private string appShareFormat;
		
    [Header("Popup")]
    public float popupDuration;
    public DG.Tweening.Ease popupEase;
		
    [Header("Global constants"), SerializeField]
    private string mailTo;
    
    public string GameName => gameName;
    public string WebUrl => webUrl;
    /// <summary>
    /// Returns the Play Store link, which AppShareText inserts as placeholder {0}.
    /// </summary>
    public string StoreUrl => playStoreUrl;
    public float collectDelayInMills;
    public float collectStepDelayInMills;
    /// <summary>
    /// Each entry pairs a GameConstant key with its string value.
    /// </summary>
    public List<Constants> gameConstant;

    public string CodeShareText(string playerCount, string amount, string gameNameStr, string refereCode, string gameLink)
    {
        // The arguments fill placeholders {0} to {4} in order, and a format that uses an index
        // above {4} throws FormatException.
        return string.Format(codeShareFormat, playerCount, amount, gameNameStr, refereCode, gameLink);
    }
		
    public string AppShareText => string.Format(appShareFormat, StoreUrl);

    public string MailTo => mailTo;

    [System.Serializable]
    public class Constants
    {
        public GameConstant type;
        public string value;
    }
}
