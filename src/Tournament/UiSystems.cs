/*
 * Groups the tournament UI systems, the button-click handler and the countdown display, into one
 * Feature.
 */
using Entitas;

namespace Tournament
{
    public sealed class UiSystems : Feature
    {
        public UiSystems(Contexts contexts)
        {
            Add(new ButtonClickHandleSystem(contexts));
            Add(new CountDownTimerSystem(contexts));
        }
    }
}
