/*
 * Root feature for ludo. Systems run in the order they are added. Input handling comes first, then
 * either the offline or the network feature, chosen once here. Room, player, UI and event systems
 * follow, with destruction and teardown systems last.
 */
namespace Ludo
{
    public sealed class LudoSystems : Feature {
    
        public LudoSystems(Contexts contexts)
        {
            Add(new ButtonClickHandleSystem(contexts));
            UnityEngine.Debug.Log($"LudoSystems =>> {GameData.Offline}");
            if (GameData.Offline)
            {
                Add(new Offline.OfflineSystems(contexts));
            }
            else
            {
                Add(new NetworkSystems(contexts));
            }
            Add(new RoomSystems(contexts));
            Add(new PlayerSystems(contexts));
            Add(new UiSystems(contexts));

            Add(new LudoEventSystems(contexts));
            Add(new NetworkEventSystems(contexts));
            
            Add(new SFSCommonSystem(contexts));
            Add(new DestroySystem(contexts));
            Add(new TearDownSystem(contexts));
        }

    }
}
