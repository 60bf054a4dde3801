/*
 * Unique component holding a GameObject reference, with no context attribute given.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Unique]
public class WinParticlesPanelComponent : IComponent {
			
    public GameObject value;
}
