/*
 * Unique Ludo component holding a reference to a TextMeshProUGUI text element.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using TMPro;

[Ludo, Unique]
public class PotAmountComponent : IComponent {
			
    public TextMeshProUGUI value;
}
