/*
 * Ludo component holding an int list that starts empty rather than null.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Ludo]
public class PreviousDiceNumbersComponent : IComponent {
			
    public List<int> Value = new List<int>();
}
