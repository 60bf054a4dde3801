/// <summary>
/// Derives from Entitas.Systems to group systems; neither constructor adds behavior, and the name
/// argument is discarded.
/// </summary>
public class Feature : Entitas.Systems {
    public Feature(string name) : base() {
    }
    public Feature() {
    }
}
