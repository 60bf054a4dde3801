/*
 * Probes connectivity by sending a GET to a public web page, and raises a static event whenever
 * the result differs from the last one. The first component becomes the shared Instance, and later
 * copies destroy their own object. Each CheckInternet call starts a coroutine. On success it asks
 * LoginConnectionService to connect. On failure it waits one second and restarts itself, limited
 * by a retry counter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;

public class ConnectivityEventArgs : EventArgs
{
    public bool IsConnected { get; set; }
}

public class InternetConnectivityChecker  : MonoBehaviour
{
    public bool isConnected = true;
    /// <summary>
    /// Starts true, so the first failed probe raises the change event and the first successful one
    /// does not.
    /// </summary>
    public bool isConnectedPrevious = true;

    public static InternetConnectivityChecker Instance;

    
    private bool isChecking=false;
    public int timeOut= 2;
    public static event EventHandler<ConnectivityEventArgs> ConnectivityChangeEvent;
    
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    public void CheckInternet()
    {
        if (gameObject.activeSelf)
        {
            print("is attached on object --- > ");
        }

        StartCoroutine(CheckForInternetConnection());
    }

    /// <summary>
    /// Failure counter shared by all probes and never reset here. Once it passes 60, every later
    /// failed probe ends without retrying.
    /// </summary>
    int count = 0;
    IEnumerator CheckForInternetConnection()
    {
        isChecking = true;
        print("start checking");
        bool connected = false;
        using (UnityWebRequest www = UnityWebRequest.Get("https://www.google.com/"))
        {
   
            // Timeout is in seconds, and a timed-out request reports a network error, so it counts
            // as offline.
            www.timeout = timeOut;
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                isConnected = false;
                connected = false;
            }
            else
            {
                isConnected = true;
                connected = true;
            }

            if (isConnected != isConnectedPrevious)
            {
                isConnectedPrevious = isConnected;
                ConnectivityChangeEvent?.Invoke(this, new ConnectivityEventArgs { IsConnected = isConnected });
            }

            isChecking = false;
        }
        // The one-second pause also runs after a success, before OnReconnected is called.
        yield return new WaitForSeconds (1);
        print("connected "+connected);
        if (connected)
        {
            OnReconnected();
        }
        else if(!connected)  
        {
            count++;
            print("count : " +count);
            if (count > 60)
            {
                yield break;
            }
            StartCoroutine("CheckForInternetConnection");  
        }
        
    }
    
    private void OnReconnected()
    {
        LoginConnectionService.singleton.Connect();
    }
}
