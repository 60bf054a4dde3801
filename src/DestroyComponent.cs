/*
 * Field-less flag component available in six contexts, including Network and Login.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Network, Login, Ludo, Rummy, Poker, Tournament]
public class DestroyComponent : IComponent {
}
