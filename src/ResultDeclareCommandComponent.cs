/*
 * Ludo, Rummy and Poker component carrying a single isGameOver boolean.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo, Rummy, Poker]
public class ResultDeclareCommandComponent : IComponent {
			
    public bool isGameOver;
}
