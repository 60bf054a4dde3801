// Stand-in for the NativeShare plug-in: a share prints one line with its text to the log and is reported done; every share target is taken to be present.
public class NativeShare
{
    public enum ShareResult
    {
        Unknown,
        Shared,
        NotShared
    }

    public delegate void ShareResultCallback(ShareResult result, string shareTarget);

    private string title = string.Empty;
    private string subject = string.Empty;
    private string text = string.Empty;
    private string target;
    private ShareResultCallback callback;

    // The printed share stands in for every target app.
    public static bool TargetExists(string androidPackageName, string androidClassName = null)
    {
        return true;
    }

    public NativeShare SetTitle(string value)
    {
        title = value ?? string.Empty;
        return this;
    }

    public NativeShare SetSubject(string value)
    {
        subject = value ?? string.Empty;
        return this;
    }

    public NativeShare SetText(string value)
    {
        text = value ?? string.Empty;
        return this;
    }

    public NativeShare AddTarget(string androidPackageName, string androidClassName = null)
    {
        target = androidPackageName;
        return this;
    }

    public NativeShare SetCallback(ShareResultCallback value)
    {
        callback = value;
        return this;
    }

    // The printed line is the share, so it is reported Shared.
    public void Share()
    {
        UnityEngine.Debug.Log("NativeShare: [" + OneLine(title) + "] [" + OneLine(subject) + "] " + OneLine(text));
        callback?.Invoke(ShareResult.Shared, target);
    }

    private static string OneLine(string value)
    {
        return value.Replace("\r", "\\r").Replace("\n", "\\n");
    }
}
