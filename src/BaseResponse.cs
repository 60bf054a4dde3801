using System;

/// <summary>
/// Envelope of every REST reply: status 1 is success, message is shown to the user, data is the
/// payload. Public fields so JsonUtility can fill them.
/// </summary>
[Serializable]
public class BaseResponse<T>
{
    public int status;
    public string message;
    public T data;
}
