// Stand-in for the NativeShare plug-in: a share prints one line with its text to the log; no share targets exist here.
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

    // No other app is installed on this machine.
    public static bool TargetExists(string androidPackageName, string androidClassName = null)
    {
        return false;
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

    // Nobody confirms the share on this machine, so the result is Unknown.
    public void Share()
    {
        UnityEngine.Debug.Log("NativeShare: [" + OneLine(title) + "] [" + OneLine(subject) + "] " + OneLine(text));
        callback?.Invoke(ShareResult.Unknown, target);
    }

    private static string OneLine(string value)
    {
        return value.Replace("\r", "\\r").Replace("\n", "\\n");
    }
}
