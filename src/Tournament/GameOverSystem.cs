namespace Tournament
{
    /// <summary>
    /// Lobby UI (exit button, round countdown) and the end-of-tournament win or lose sound.
    /// </summary>
    public sealed class GameOverSystem : Feature
    {
        public GameOverSystem(Contexts contexts)
        {
            Add(new UiSystems(contexts));
            Add(new WinParticlesEmitSystem(contexts));
        }
    }
}
