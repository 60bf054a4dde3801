using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Rummy section's entries: a public table of the points value picked, and the tutorial.
/// </summary>
public class RummyPlayOnline : MonoBehaviour
{
    public Dropdown dropDownofPoints;

    public void PlayNowClick()
    {
        if (!ProfileData.Initialized)
        {
            Toast.Instance.ShowError("Some thing went wrong! Try again.");
            return;
        }

        Loading.Instance.Show("Loading..");
        GameData.PlayRummyOnline(float.Parse(dropDownofPoints.options[dropDownofPoints.value].text, CultureInfo.InvariantCulture));
        OrientationManager.LoadRummy();
    }

    public void TutorialClick()
    {
        OrientationManager.LoadRummyTutorial();
    }
}
