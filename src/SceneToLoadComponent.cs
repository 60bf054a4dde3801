/*
 * Network string component; Unique allows one entity per Network context to hold it.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Network, Unique]
public class SceneToLoadComponent : IComponent {
		
    public string value;
}
