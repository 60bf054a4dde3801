/*
 * A callback receiving a NetworkEntity, a variable name and a SmartFoxServer ISFSArray.
 */
using Sfs2X.Entities.Data;

public interface IAnySFSArrayVarListener
{
    void OnAnySFSArrayVar(NetworkEntity entity, string name, ISFSArray value);
}
