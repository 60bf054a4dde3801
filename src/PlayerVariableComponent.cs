/*
 * Pairs a user id string with a SmartFox UserVariable in the four game contexts.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using Sfs2X.Entities.Variables;

[Ludo, Rummy, Poker, Tournament]
public class PlayerVariableComponent : IComponent {
			
    public string userId;
    public UserVariable value;
}
