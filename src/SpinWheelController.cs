/*
 * Spins a wheel of eight 45-degree segments to a random segment. The wheel rotates through several
 * full turns with the set ease. A parallel tween plays a tick sound for every segment passed, and
 * when the spin ends the matching wheelRewards entry is sent as an AddCoins message.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using UnityEngine.Events;
using Sfs2X.Entities.Data;

public class SpinWheelController : MonoBehaviour
{
    public Transform wheel;
    public float spinDuration = 3f;
    public int numberOfRotations = 5;
    public List<int> wheelRewards;
    public Ease ease = Ease.OutQuint;
    public Button startSpinButton;
    public UnityEvent onSpinComplete;

    public void OnSpinButtonClick()
    {
        startSpinButton.interactable = false;
        // The upper bound is exclusive, giving indexes 0 to 7, so wheelRewards needs at least
        // eight entries.
        var randomIndex = Random.Range(0, 8);
        // With 5 rotations and index 3 the target angle is 1800 + 135 = 1935 degrees.
        var randomRotation = 360 * numberOfRotations + randomIndex * 45;
        wheel.DORotate(new Vector3(0, 0, randomRotation), spinDuration, RotateMode.FastBeyond360)
            .SetEase(ease)
            .OnComplete(() =>
            {
                var earnedCoins = wheelRewards[randomIndex];
                Debug.Log($"You won {earnedCoins}");
                startSpinButton.interactable = true;
                OnReward(earnedCoins);
            });

        var prevValue = 0f;
        // This tween mirrors the rotation's range, duration and ease, so its value tracks the
        // wheel angle. It ticks each time the angle moves more than 45 degrees past the last tick.
        DOTween.To(value =>
        {
            if (!(Mathf.Abs(prevValue - value) > 45)) return;
            AudioService.Singleton.Play(SoundType.WheelTick);
            prevValue = value;
        }, 0, randomRotation, spinDuration).SetEase(ease);
    }

    void OnReward(int coins)
    {
        var data = new SFSObject();
        data.PutInt("coins", coins);

        NetworkEntityService.Singleton.CreateObjectMessageEntity(CommandType.AddCoins, data, RoomType.TheLobby.GetName());

        // The AddCoins message is sent before listeners on onSpinComplete run.
        onSpinComplete?.Invoke();
    }
}
