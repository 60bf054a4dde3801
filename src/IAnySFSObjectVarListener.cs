/*
 * A callback receiving a NetworkEntity, a variable name and a SmartFoxServer ISFSObject.
 */
using Sfs2X.Entities.Data;

public interface IAnySFSObjectVarListener
{
    void OnAnySFSObjectVar(NetworkEntity entity, string name, ISFSObject value);
}
