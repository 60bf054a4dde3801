// Stand-in for the NativeGallery plug-in: the "picked" image is the file named by NativeGallery.ImagePath (default: env NATIVE_GALLERY_IMAGE), else nothing.
using System;
using System.IO;
using UnityEngine;

public static class NativeGallery
{
    public enum Permission
    {
        Denied = 0,
        Granted = 1,
        ShouldAsk = 2
    }

    public enum PermissionType
    {
        Read = 0,
        Write = 1
    }

    [Flags]
    public enum MediaType
    {
        Image = 1,
        Video = 2,
        Audio = 4
    }

    public delegate void MediaPickCallback(string path);

    private static string imagePath;

    public static string ImagePath
    {
        get { return imagePath ?? Environment.GetEnvironmentVariable("NATIVE_GALLERY_IMAGE"); }
        set { imagePath = value; }
    }

    // No device permissions exist here, so access is always granted.
    public static Permission CheckPermission(PermissionType permissionType, MediaType mediaTypes)
    {
        return Permission.Granted;
    }

    public static Permission RequestPermission(PermissionType permissionType, MediaType mediaTypes)
    {
        return Permission.Granted;
    }

    public static void OpenSettings()
    {
        Debug.Log("NativeGallery: no settings screen on this platform");
    }

    // The callback gets the configured image file, or null (a cancelled pick) when none is set or it does not exist.
    public static Permission GetImageFromGallery(MediaPickCallback callback, string title = "", string mime = "image/*")
    {
        callback?.Invoke(ExistingFile(ImagePath));
        return Permission.Granted;
    }

    // Null when the file is missing or is not an image the texture can load.
    public static Texture2D LoadImageAtPath(string imagePath, int maxSize = -1, bool markTextureNonReadable = true, bool generateMipmaps = true)
    {
        if (ExistingFile(imagePath) == null) return null;
        var texture = new Texture2D(2, 2);
        return texture.LoadImage(File.ReadAllBytes(imagePath)) ? texture : null;
    }

    internal static string ExistingFile(string path)
    {
        if (string.IsNullOrEmpty(path)) return null;
        if (File.Exists(path)) return path;
        Debug.Log("NativeGallery: image file not found: " + path);
        return null;
    }
}
