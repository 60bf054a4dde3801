/*
 * Shows its target object only while the dashboard's selected mode equals this component's mode.
 * It checks once in Start and then on each DashboardUI change event.
 */
using UnityEngine;

public class DashboardCurrentModeWiseObjectShow : MonoBehaviour
{
    public DashboardUI.CurrentSelectedDashboardMode currentType;

    public GameObject DashboardWiseOnOffObj;

    private void OnEnable()
    {
        Invoke("addEvent", 0.01f);
    }

    private void addEvent()
    {
        DashboardUI.Instance.currentSelectedTypeUpdateEvent += updateModeType;
    }

    private void OnDisable()
    {
        // Removing a handler that was never added does nothing, so this is harmless if the delayed
        // subscribe has not run yet.
        DashboardUI.Instance.currentSelectedTypeUpdateEvent -= updateModeType;
    }

    void Start()
    {
        updateModeType(DashboardUI.Instance._currentSelectedDashboardType);
    }

    private void updateModeType(DashboardUI.CurrentSelectedDashboardMode type)
    {
        DashboardWiseOnOffObj.SetActive(currentType == type);
    }
}
