/*
 * Component carrying an Enum value in the Ludo, Rummy, Poker and Tournament contexts.
 */
using System;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker, Tournament]
public class ButtonClickComponent : IComponent {
			
    public Enum value;
}
