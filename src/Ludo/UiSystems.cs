namespace Ludo
{
    /// <summary>
    /// View-side systems of the Ludo scene, run in the order added. AddViewSystem is left out:
    /// nothing adds Asset, and its constructor needs a scene object named "GamePlay".
    /// </summary>
    public sealed class UiSystems : Feature
    {
        public UiSystems(Contexts contexts)
        {
            Add(new CountDownTimerSystem(contexts));
            Add(new CollectBootSystem(contexts));
            Add(new LudoBoardSystems(contexts));
            Add(new ResultSystem(contexts));
        }
    }
}
