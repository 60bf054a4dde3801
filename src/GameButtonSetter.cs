/*
 * Sets its object's visibility in Start from the GameDefaults flag of the game it is marked for.
 * If several marks are set, the first in Ludo, Rummy, Poker order wins; with none set, the object
 * is left untouched.
 */
using UnityEngine;

public class GameButtonSetter : MonoBehaviour
{

    [SerializeField]
    private bool isLudo;
    [SerializeField]
    private bool isRummy;
    [SerializeField]
    private bool isPoker;
    
    private void Start()
    {
        if (isLudo)
        {
            transform.gameObject.SetActive(GameDefaults.isLudoEnable);
            return;
        }
        if (isRummy)
        {
            transform.gameObject.SetActive(GameDefaults.isRummyEnable);
            return;
        }

        if (isPoker)
        {
            transform.gameObject.SetActive(GameDefaults.isPokerEnable);
        }
    }
}
