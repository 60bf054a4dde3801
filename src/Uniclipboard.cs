/*
 * Reads and writes the clipboard through IBoard. UniClipboard forwards to one shared board, which
 * its getter creates on first use as an AndroidBoard that calls static methods on a Java clipboard
 * class. StandardBoard instead reaches Unity's GUIUtility.systemCopyBuffer by reflection.
 */
using UnityEngine;
using System;


public class UniClipboard
{
    static IBoard _board;

    static IBoard board
    {
        get
        {
            if (_board == null)
            {
                _board = new AndroidBoard();
            }
            return _board;
        }
    }

    public static void SetText(string str)
    {
        board.SetText(str);
    }

    public static string GetText()
    {
        return board.GetText();
    }
}

class StandardBoard : IBoard
{
    public void SetText(string str)
    {
        GetSystemCopyBufferProperty().SetValue(null, str, null);
    }

    public string GetText()
    {
        return (string)GetSystemCopyBufferProperty()
          .GetValue(null, null);
    }

    /// <summary>
    /// Cached after the first lookup, so the reflection lookup runs only once.
    /// </summary>
    static System.Reflection.PropertyInfo m_systemCopyBufferProperty;

    /// <summary>
    /// Tries the public static property first, then a non-public one, and throws when neither
    /// exists.
    /// </summary>
    static System.Reflection.PropertyInfo GetSystemCopyBufferProperty()
    {
        if (m_systemCopyBufferProperty != null)
        {
            return m_systemCopyBufferProperty;
        }

        Type GUIUtilityType = typeof(GUIUtility);
        // Collect info about the internal property
        m_systemCopyBufferProperty = GUIUtilityType.GetProperty("systemCopyBuffer",
          System.Reflection.BindingFlags.Static |
          System.Reflection.BindingFlags.Public);
        if (m_systemCopyBufferProperty == null)
        {
            m_systemCopyBufferProperty = GUIUtilityType.GetProperty("systemCopyBuffer",
          System.Reflection.BindingFlags.Static |
          System.Reflection.BindingFlags.NonPublic);
        }
        if (m_systemCopyBufferProperty == null)
        {
            throw new Exception
          ("Can't access internal member " +
          "'GUIUtility.systemCopyBuffer' it may have been removed / renamed");
        }

        return m_systemCopyBufferProperty;
    }
}

class AndroidBoard : IBoard
{
    /// <summary>
    /// The Java class is bound when the board is created, which requires the Android runtime.
    /// </summary>
    AndroidJavaClass cb = new AndroidJavaClass("jp.ne.donuts.uniclipboard.Clipboard");

    public void SetText(string str)
    {
        // Logs the copied text before passing it to Java.
        Debug.Log("Set Text At AndroidBoard: " + str);
        cb.CallStatic("setText", str);
    }

    public string GetText()
    {
        return cb.CallStatic<string>("getText");
    }
}
