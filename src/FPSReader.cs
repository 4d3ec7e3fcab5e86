/*
 * Samples the frame rate once a second and averages every ten samples. It reports each average as
 * an analytics event for a five-frame-wide band. Update keeps a smoothed frame time and the fps
 * value derived from it. The FPSsec coroutine copies fps into FPSec each second, and on every
 * eleventh pass it averages the array and passes the rounded result to GetRange. Awake keeps the
 * first instance alive across scene loads.
 */
using Analytics;
using Facebook.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FPSReader : MonoBehaviour
{
    /// <summary>
    /// Smoothed frame duration in seconds. It starts at zero and moves toward the real frame time
    /// over the first frames.
    /// </summary>
    float deltaTime = 0.0f;
    /// <summary>
    /// First instance to wake. Any later copy destroys its own GameObject in Awake.
    /// </summary>
    static FPSReader _Instance;
    /// <summary>
    /// Ten one-second samples, filled from index 0 to 9 in each ten-second window. It is allocated
    /// in Start, before the first FPSsec pass.
    /// </summary>
    private float[] FPSec;
    private float fps;
    private int AvgFPS;
    /// <summary>
    /// Sum used only while averaging, and reset to zero after each report.
    /// </summary>
    private float TotFps;
    /// <summary>
    /// One-based slot for the next sample. It counts 1 to 10 while samples are stored, and 11 tells
    /// FPSsec to average and restart at 1.
    /// </summary>
    private int SecCount = 1;

    void Awake()
    {
        if (!_Instance)
        {
            _Instance = this;
        }
        else
        {
            Debug.Log(gameObject);
            Destroy(gameObject);
        }
      
        DontDestroyOnLoad(gameObject);
    }
    void Start()
    {
        FPSec = new float[10];
        // FPSsec starts a new copy of itself at the end of each pass, so this one call keeps
        // sampling for the life of the object.
        StartCoroutine(FPSsec());
    }
    void Update()
    {
        // Exponential moving average: each frame moves the estimate 10% toward the latest frame
        // time. Example: an estimate of 0.020 s and a 0.030 s frame give 0.020 + 0.001 = 0.021 s.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        // Example: 0.021 s gives about 47.6 fps, which FPSsec reads once a second.
        fps = 1.0f / deltaTime;
    }
    IEnumerator FPSsec()
    {
        // True on the pass after the tenth sample was stored, so averaging happens before the next
        // one-second wait.
        if (SecCount > 10)
        {
            for (int i=0; i < 10; i++)
                TotFps += FPSec[i];
            // Example: ten samples summing to 583 give 58.3, which rounds to 58, so GetRange
            // reports the 56-60 band.
            AvgFPS = Mathf.RoundToInt(TotFps / 10);
            SecCount = 1;
            GetRange(AvgFPS);
            // TotFps is a field, so it must be cleared here or the old sum would carry into the
            // next window.
            TotFps = 0;
        }
        // Uses scaled time, so sampling stops while Time.timeScale is 0.
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < 10; i++)
        {
            // Only the slot for the current second is written. For example, SecCount 3 stores into
            // FPSec[2].
            if (i == (SecCount - 1))
            {
                FPSec[i] = Mathf.Round(fps);
            }
        }
        SecCount = SecCount + 1;
        // Starts a fresh coroutine for the next pass instead of looping; the current one ends
        // after this call.
        StartCoroutine(FPSsec());
    }
    /// <summary>
    /// Maps the average to one of twenty inclusive bands, from 1-5 to 96-100, plus one band for
    /// anything above 100. Callers pass whole numbers, so adjacent bounds such as 5 and 6 leave no
    /// gap. Each band logs the same label three ways: a Facebook app event only when the SDK is
    /// initialized, a Flurry event, and a console line.
    /// </summary>
    void GetRange(float FPS)
    {
        if (FPS >= 1 && FPS <= 5)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (1-5)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (1-5)");
            Debug.Log("FPS (1-5)");
        }
        else if (FPS >= 6 && FPS <= 10)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (6-10)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (6-10)");
            Debug.Log("FPS (6-10)");
        }
        else if (FPS >= 11 && FPS <= 15)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (11-15)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (11-15)");
            Debug.Log("FPS (11-15)");
        }
        else if (FPS >= 16 && FPS <= 20)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (16-20)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (16-20)");
            Debug.Log("FPS (16-20)");
        }
        else if (FPS >= 21 && FPS <= 25)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (21-25)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (21-25)");
            Debug.Log("FPS (21-25)");
        }
        else if (FPS >= 26 && FPS <= 30)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (26-30)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (26-30)");
            Debug.Log("FPS (26-30)");
        }
        else if (FPS >= 31 && FPS <= 35)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (31-35)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (31-35)");
            Debug.Log("FPS (31-35)");
        }
        else if (FPS >= 36 && FPS <= 40)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (36-40)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (36-40)");
            Debug.Log("FPS (36-40)");
        }
        else if (FPS >= 41 && FPS <= 45)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (41-45)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (41-45)");
            Debug.Log("FPS (41-45)");
        }
        else if (FPS >= 46 && FPS <= 50)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (46-50)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (46-50)");
            Debug.Log("FPS (46-50)");
        }
        else if (FPS >= 51 && FPS <= 55)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (51-55)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (51-55)");
            Debug.Log("FPS (51-55)");
        }
        else if (FPS >= 56 && FPS <= 60)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (56-60)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (56-60)");
            Debug.Log("FPS (56-60)");
        }
        else if (FPS >= 61 && FPS <= 65)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (61-65)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (61-65)");
            Debug.Log("FPS (61-65)");
        }
        else if (FPS >= 66 && FPS <= 70)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (66-70)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (66-70)");
            Debug.Log("FPS (66-70)");
        }
        else if (FPS >= 71 && FPS <= 75)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (71-75)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (71-75)");
            Debug.Log("FPS (71-75)");
        }
        else if (FPS >= 76 && FPS <= 80)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (76-80)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (76-80)");
            Debug.Log("FPS (76-80)");
        }
        else if (FPS >= 81 && FPS <= 85)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (81-85)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (81-85)");
            Debug.Log("FPS (81-85)");
        }
        else if (FPS >= 86 && FPS <= 90)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (86-90)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (86-90)");
            Debug.Log("FPS (86-90)");
        }
        else if (FPS >= 91 && FPS <= 95)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (91-95)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (91-95)");
            Debug.Log("FPS (91-95)");
        }
        else if (FPS >= 96 && FPS <= 100)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (96-100)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (96-100)");
            Debug.Log("FPS (96-100)");
        }
        else if (FPS > 100)
        {
            if (FB.IsInitialized)
            {
                FB.LogAppEvent("FPS (100>>)", 1, null);
            }
            MonoSingleton<Flurry>.Instance.LogEvent("FPS (100>>)");
            Debug.Log("FPS (100>>)");
        }
        else
        {
            // Reached for averages of zero or below.
            Debug.Log("Garbage Values");
        }
    }
}
