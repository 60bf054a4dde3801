/*
 * Add, replace or remove a component wrapping a SmartFoxServer ISFSObject, and check whether it is
 * present.
 */
using Sfs2X.Entities.Data;

public interface INotificationEntity
{
    NotificationComponent notification { get; }
    bool hasNotification { get; }

    void AddNotification(ISFSObject newValue);
    void ReplaceNotification(ISFSObject newValue);
    void RemoveNotification();
}
