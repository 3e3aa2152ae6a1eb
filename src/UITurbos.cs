/*
 * Shows collected turbos using three marker arrays: empty, full and highlight. Enabling caches the
 * scale tweens, lights the empty markers and shows the current count a frame later. After that,
 * events redraw the markers, and disabling hides every full and highlight marker.
 */
using System.Collections;
using UnityEngine;

public class UITurbos : MonoBehaviour
{
    public GameObject[] turboEmpty;
    public GameObject[] turboFull;
    public GameObject[] turboWow;
    private TweenScale[] tweenFull;
    private TweenScale[] tweenWow;

    private void OnEnable()
    {
        // A coroutine runs up to its first yield immediately, so the tween arrays are filled
        // before the handlers below are attached.
        StartCoroutine(init());

        EventManager.TakeTurbo += takeTurboHandler;
        EventManager.EnableTurbo += enableTurboHandler;
        EventManager.DisableTurbo += disableTurboHandler;
    }

    private void OnDisable()
    {
        turbos(0);

        EventManager.TakeTurbo -= takeTurboHandler;
        EventManager.EnableTurbo -= enableTurboHandler;
        EventManager.DisableTurbo -= disableTurboHandler;
    }

    private IEnumerator init()
    {
        tweenFull = new TweenScale[turboFull.Length];
        // tweenFull and tweenWow line up index by index with their marker arrays, and turbos
        // relies on that.
        for (int i = 0; i < turboFull.Length; i++)
        {
            tweenFull[i] = turboFull[i].GetComponent<TweenScale>();
        }

        tweenWow = new TweenScale[turboWow.Length];
        for (int i = 0; i < turboWow.Length; i++)
        {
            tweenWow[i] = turboWow[i].GetComponent<TweenScale>();
        }

        for (int i = 0; i < turboEmpty.Length; i++)
        {
            turboEmpty[i].SetActive(true);
        }

        yield return 0;

        turbos(GameplayData.TurboAmount);
    }

    private void takeTurboHandler(object sender, TakeTurboEventArgs e)
    {
        // While turbo is active all markers stay lit, so a pickup doesn't redraw them.
        if (!GameplayData.IsTurboEnabled)
            turbos(GameplayData.TurboAmount);
    }

    private void enableTurboHandler(object sender, System.EventArgs e)
    {
        turbos(0, true);
    }

    private void disableTurboHandler(object sender, System.EventArgs e)
    {
        turbos(0);
    }

    /// <summary>
    /// When turbo is enabled, every full and highlight marker shows and the highlights replay.
    /// Otherwise highlights hide and only the first turbosAchieved full markers show, each with a
    /// replayed tween. With 3 slots and 2 turbos, slots 0 and 1 show and slot 2 hides.
    /// </summary>
    private void turbos(int turbosAchieved, bool turboEnabled = false)
    {
        if (turboEnabled)
        {
            for (int i = 0; i < turboFull.Length; i++)
            {
                turboFull[i].SetActive(true);
            }

            for (int i = 0; i < turboWow.Length; i++)
            {
                turboWow[i].SetActive(true);
                tweenWow[i].ResetToBeginning();
                tweenWow[i].PlayForward();
            }
        }
        else
        {
            for (int i = 0; i < turboWow.Length; i++)
            {
                turboWow[i].SetActive(false);
            }

            for (int i = 0; i < turboFull.Length; i++)
            {
                if (i < turbosAchieved)
                {
                    turboFull[i].SetActive(true);
                    tweenFull[i].ResetToBeginning();
                    tweenFull[i].PlayForward();
                }
                else
                {
                    turboFull[i].SetActive(false);
                }
            }
        }
    }
}
