using UnityEngine;

/// <summary>
/// Rummy tutorial scene: holds the cut joker the tutorial hand is played with.
/// </summary>
public class RummyTutorialController : MonoBehaviour
{
    /// <summary>
    /// Last instance to run Awake wins, as with TutorialCardSorter.
    /// </summary>
    public static RummyTutorialController Instance;

    public Card jokerCard;

    private void Awake()
    {
        Instance = this;
    }
}
