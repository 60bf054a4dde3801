// Stand-in for the NativeCamera plug-in: the "taken" picture is the file named by NativeCamera.ImagePath (default: env NATIVE_CAMERA_IMAGE), else nothing.
using System;

public static class NativeCamera
{
    public enum Permission
    {
        Denied = 0,
        Granted = 1,
        ShouldAsk = 2
    }

    public delegate void CameraCallback(string path);

    private static string imagePath;

    public static string ImagePath
    {
        get { return imagePath ?? Environment.GetEnvironmentVariable("NATIVE_CAMERA_IMAGE"); }
        set { imagePath = value; }
    }

    // No device permissions exist here, so access is always granted.
    public static Permission CheckPermission(bool isPicturePermission)
    {
        return Permission.Granted;
    }

    public static Permission RequestPermission(bool isPicturePermission)
    {
        return Permission.Granted;
    }

    // The callback gets the configured image file, or null (a cancelled shot) when none is set or it does not exist.
    public static Permission TakePicture(CameraCallback callback, int maxSize = -1)
    {
        callback?.Invoke(NativeGallery.ExistingFile(ImagePath));
        return Permission.Granted;
    }
}
