/*
 * Each frame, dispatches queued SmartFox events on the stored connection so the registered
 * handlers run in the main loop; on teardown, it removes every listener from that connection.
 */
using Entitas;


public class SFSCommonSystem : ITearDownSystem,IExecuteSystem
{
    Contexts _contexts;

    public SFSCommonSystem(Contexts contexts)
    {
        _contexts = contexts;
    }
    public void Execute()
    {
       if(_contexts.network.hasConnection && _contexts.network.connection.value != null)
            _contexts.network.connection.value.ProcessEvents();
    }
   
    public void TearDown()
    {
       if(_contexts.network.hasConnection && _contexts.network.connection.value != null)
           _contexts.network.connection.value.RemoveAllEventListeners();
    }
}
