/*
 * Keeps one persistent connectivity watcher that polls reachability every four seconds and shows a
 * no-internet panel while the device is offline. When the connection returns while the panel is
 * up, it hides the panel and reloads scene 0. The scene with build index 3 is exempt, and the
 * panel is hidden there on each poll.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckInternet : MonoBehaviour
{
    public static CheckInternet Instance;

    public GameObject NetfailedUI;

    public bool Otherrunning;

    private void Start()
    {
        if (Instance == null)
        {
            // The first instance survives scene loads; later copies destroy their own GameObject.
            Instance = this;

            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
        
        StartCoroutine(CheckNetContinue());
    }
    /// <summary>
    /// Activates the panel and starts the ten-second InternetTimeOut, only outside scene 0 and only
    /// when the panel is not already visible.
    /// </summary>
    public void Hide()
    {
        if (!NetfailedUI.activeSelf)
        {
            if (SceneManager.GetActiveScene().buildIndex != 0)
            {
                if (!NetfailedUI.activeSelf)
                {
                    NetfailedUI.SetActive(true);
                    StartCoroutine("InternetTimeOut");
                }

                Debug.Log("Internet not availble");
            }
        }
    }
    public void Show()
    {
        if (!NetfailedUI.activeSelf)
        {
            StartCoroutine("InternetTimeOut");
        }
    }
    private IEnumerator InternetTimeOut()
    {
        NetfailedUI.SetActive(true);
        yield return new WaitForSeconds(10f);
        NetfailedUI.SetActive(false);
    }
    public void ShowOther(int id = 0)
    {
        if (!NetfailedUI.activeSelf)
        {
            StartCoroutine("InternetTimeOutOther");
            if (id == 1)
            {
                NetfailedUI.SetActive(true);
            }
        }
    }
    /// <summary>
    /// The poll reacts to the panel's state, not to what showed it. Any visible panel outside scene
    /// 3, while the device is reachable, causes a reload of scene 0 on the next poll.
    /// </summary>
    private IEnumerator CheckNetContinue()
    {
        while (true)
        {
            if (SceneManager.GetActiveScene().buildIndex != 3)
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    NetfailedUI.SetActive(true);
                }
                else
                {
                    if (NetfailedUI.activeSelf)
                    {
                        NetfailedUI.SetActive(false);
                        SceneManager.LoadScene(0);
                    }
                }
            }
            else
            {
                if (NetfailedUI.activeSelf)
                {
                    NetfailedUI.SetActive(false);
                }
            }
            yield return new WaitForSeconds(4f);
        }
    }
    public void CheckInternetOK()
    {
        // LoadScene takes effect on a later frame, so Hide still sees the current scene's build
        // index.
        SceneManager.LoadScene(0);
        Hide();
    }
}
