/*
 * Runs one scripted sequence from Main, in numbered steps that the printed labels carry. All of it
 * runs through static state: the scene field, GameplayData and EventManager's static events. Each
 * step therefore sees what earlier steps left behind, such as the RaceTime that every Scene.Play
 * call adds to. Frames advance either through Scene.Play, which also moves race time, or through a
 * bare Host.Frame, which does not. The show, particles and icons helpers only format what is
 * printed.
 */
using System;
using System.Linq;
using UnityEngine;

// The start: plays Unity's part. It builds the scene in code and runs its frames, delivers the clicks and
// a shot's trigger, and, in place of the gameplay beyond this code, sets GameplayData and raises
// EventManager's events, printing a line per step with what the widgets and particles then show.
public static class Program
{
    /// <summary>
    /// Static so that the EndScoreCounting handler lambda set up in Main can read the total label
    /// later.
    /// </summary>
    private static Scene scene;

    public static void Main()
    {
        // Built before anything else, since every later step reads, clicks or passes objects it
        // creates.
        scene = new Scene(GameplayPlayersCategory.Bikers, GameplayShots.Yes);
        // Both handlers only print; the labels 6 and 10 tie their lines to the steps whose actions
        // raise them.
        EventManager.ShotHitPlayer += (sender, e) => show("6 ShotHitPlayer raised", "by " + e.Shot.name);
        EventManager.EndScoreCounting += (sender, e) => show("10 EndScoreCounting raised", "total " + scene.total.text);
        // Player and PlayerInd both point at the second of Scene's three players (speed 120), so
        // they agree before any selection click.
        GameplayData.Player = scene.players[1];
        GameplayData.PlayerInd = 1;
        // Turbo amount 2 with a 2 s duration, and the first checkpoint at race time 10 s.
        GameplayData.TurboAmount = 2;
        GameplayData.TurboDuration = 2f;
        GameplayData.CheckpointTime = 10f;

        // Play runs Mathf.RoundToInt(seconds / Time.deltaTime) frames: with a 0.02 s delta, 0.2 s
        // is 10 frames, each adding 0.02 to RaceTime.
        Scene.Play(0.2f);
        show("1 flashing lights, 0.2 s", "renderer enabled " + scene.lights.enabled);

        EventManager.OnTakeTurbo(new GameObject("TurboPickup"));
        show("2 turbo taken", particles() + "; full icons " + icons(scene.turbos.turboFull));
        // 1.1 s outlasts the 1 s duration Scene gives the TakeTurbo placeholder, so the two lines
        // compare before and after it has run its length.
        Scene.Play(1.1f);
        show("2 1.1 s later", particles());

        // The flag is set before the enable event and cleared before the disable event, so
        // handlers that read GameplayData already find it matching.
        GameplayData.IsTurboEnabled = true;
        EventManager.OnEnableTurbo();
        Scene.Play(1f);
        show("3 turbo on for 1 s", particles() + "; full icons " + icons(scene.turbos.turboFull) + ", wow icons " + icons(scene.turbos.turboWow)
            + "; turbo bar " + scene.turboBar.fillAmount + ", right anchor " + scene.turboBarPanel.rightAnchor.absolute);
        GameplayData.IsTurboEnabled = false;
        EventManager.OnDisableTurbo();
        show("3 turbo off", particles() + "; full icons " + icons(scene.turbos.turboFull) + ", wow icons " + icons(scene.turbos.turboWow));

        // No frames run between on and off, so both lines reflect only what the handlers do at
        // once.
        EventManager.OnEnableSlipSteam();
        show("4 slipstream on", particles());
        EventManager.OnDisableSlipSteam();
        show("4 slipstream off", particles());

        // The contact (2, 0, 1) is one unit along z from rider 1, which Scene places at (2, 0, 0).
        EventManager.OnPlayerHit(true, new Vector3(2f, 0f, 1f), scene.riders[1].transform);
        // The opponent stands at z 20, so a contact at z 19 is one unit on the camera side; the
        // last argument marks it as a hit from behind.
        EventManager.OnOpponentHit(new Vector3(0f, 0f, 19f), scene.opponent.transform, true);
        EventManager.OnOpponentExplosion(scene.opponent.transform);
        show("5 player hit, opponent hit from behind and exploded", particles());
        // 1.1 s outlasts the 0.5 s hit placeholders and the 1 s smoke and explosion-hit ones, but
        // not the 1.5 s turbo explosion.
        Scene.Play(1.1f);
        show("5 1.1 s later", particles());

        // The shot point is the opponent's child at local (0, 1, 0), which puts it at (0, 1, 20)
        // in the world.
        EventManager.OnOpponentShot(scene.shotPoint.transform);
        show("6 opponent shot", particles());
        Scene.Play(0.5f);
        // Needs at least one active Shot by now; with none, indexing the empty array throws.
        Shot shot = UnityEngine.Object.FindObjectsOfType<Shot>()[0];
        show("6 0.5 s later", "shot at " + shot.transform.position);
        // Delivers the trigger by message with rider 1's collider, as a physics contact would; the
        // ShotHitPlayer handler prints if the shot raises that event.
        shot.gameObject.SendMessage("OnTriggerEnter", scene.riders[1].GetComponent<Collider>());
        show("6 shot touched the player", "shots flying " + UnityEngine.Object.FindObjectsOfType<Shot>().Length);

        // About 7.9 s of race time have passed by here (0.2 + 1.1 + 1 + 1.1 + 0.5 + 4), so the bar
        // is read before the 10 s checkpoint time is reached.
        Scene.Play(4f);
        show("8 time bar at race time " + GameplayData.RaceTime.ToString("F2"), "fill " + scene.timeBar.fillAmount.ToString("F2") + ", right anchor " + scene.timeBarPanel.rightAnchor.absolute);
        // The next checkpoint is moved 10 s past the current race time before the crossing is
        // announced, so handlers see the new value; 0.1 s of frames then runs before the read.
        GameplayData.CheckpointTime = GameplayData.RaceTime + 10f;
        EventManager.OnCheckpointCrossing();
        Scene.Play(0.1f);
        show("8 checkpoint crossed", "fill " + scene.timeBar.fillAmount.ToString("F2") + ", shinning shown " + scene.shinning.enabled
            + ", its scale " + scene.shinning.transform.localScale);

        // Turbo, slipstream and a hit are all started just before EndRace, to show what ending the
        // race leaves running.
        EventManager.OnEnableTurbo();
        EventManager.OnEnableSlipSteam();
        EventManager.OnPlayerHit(true, new Vector3(2f, 0f, 1f), scene.riders[1].transform);
        EventManager.OnEndRace();
        show("7 race ended", particles() + "; time bar fill " + scene.timeBar.fillAmount + ", right anchor " + scene.timeBarPanel.rightAnchor.absolute);

        // The save-me panel is activated so its timer widgets run; 1.5 s of dead time is printed
        // against UIManager's 5 s DeadDuration.
        scene.saveMe.SetActive(true);
        GameplayData.DeadCounter = 1.5f;
        // A single frame with no Play, so RaceTime stays as it is.
        Host.Frame();
        show("9 save me, 1.5 s of 5", "fill " + scene.timer.fillAmount + ", text " + scene.timerText.text);
        // Paused first, then the counter moves to 3 s; the next frame's print shows whether the
        // widgets followed it.
        UIManager.Instance.PauseSaveMeTimer = true;
        GameplayData.DeadCounter = 3f;
        Host.Frame();
        show("9 paused at 3 s", "fill " + scene.timer.fillAmount + ", text " + scene.timerText.text);

        // 1234.2 + 300.5 + 99.1 = 1633.8, so the total matches the sum of the three parts.
        GameplayData.DistanceMeters = 1234.2f;
        GameplayData.ExplosionsMeters = 300.5f;
        GameplayData.TurboMeters = 99.1f;
        GameplayData.TotalMeters = 1633.8f;
        // The screen is activated only after all four values are set.
        scene.scoreScreen.SetActive(true);
        show("10 score screen", "distance " + scene.distance.text + ", explosions " + scene.explosions.text + ", turbo " + scene.turboScore.text + ", total " + scene.total.text);
        // The two plays give the total label 1.2 s of frames in all; the EndScoreCounting handler
        // prints if that event is raised meanwhile.
        Scene.Play(0.7f);
        show("10 0.7 s later", "total " + scene.total.text);
        Scene.Play(0.5f);

        // If the click raises SelectionInputKey with Right, UIManager moves PlayerInd from 1 to 2,
        // the last of three; the left click then brings it back to 1.
        scene.selectRight.SendMessage("OnClick");
        show("11 right clicked", "player " + GameplayData.PlayerInd + ": speed " + scene.speed.fillAmount + ", strength " + scene.strength.fillAmount
            + ", turbo " + scene.turbo.fillAmount + ", speed panel right anchor " + scene.speedPanel.rightAnchor.absolute);
        scene.selectLeft.SendMessage("OnClick");
        show("11 left clicked", "player " + GameplayData.PlayerInd + ": speed " + scene.speed.fillAmount);

        // With no stored "Sound" preference, Database.LoadSound reads it as on.
        show("12 sound", "on icon " + scene.soundOn.enabled + ", off icon " + scene.soundOff.enabled);
        scene.sound.SendMessage("OnClick");
        show("12 sound clicked", "on icon " + scene.soundOn.enabled + ", off icon " + scene.soundOff.enabled);

        // The button object's own sprite is recoloured, and a frame runs before its child sprite's
        // colour is read.
        scene.button.GetComponent<UISprite>().color = new Color(1f, 0f, 0f);
        Host.Frame();
        show("13 button turned red", "its sprite " + scene.buttonLabel.color);

        // Network reachability is set to a local network before the click.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        scene.twitter.SendMessage("OnClick");
        show("14 twitter clicked", "social network reward " + UIManager.Instance.SocialNetworkReward);

        scene.unlockAll.SendMessage("OnClick");
        show("15 unlock all clicked", "buying " + Database.Buying);

        show("16 ads test button", "shown " + scene.testAds.activeSelf);
        // The script is disabled before its object is activated and clicked, to see whether the
        // object stays shown without it.
        scene.testAds.GetComponent<UITestAds>().enabled = false;
        scene.testAds.SetActive(true);
        scene.testAds.SendMessage("OnClick");
        show("16 ads test button shown with its script off, clicked", "shown " + scene.testAds.activeSelf);
    }

    /// <summary>
    /// Prints one "step: what" line to the console.
    /// </summary>
    private static void show(string step, string what)
    {
        Console.WriteLine(step + ": " + what);
    }

    private static string particles()
    {
        // FindObjectsOfType skips inactive objects, so the placeholder prefabs under Scene's
        // inactive Prefabs object are not listed, only active particle objects.
        string[] shown = UnityEngine.Object.FindObjectsOfType<ParticleSystem>()
            .Select(p => p.gameObject.name + (p.transform.parent == null ? "" : " under " + p.transform.parent.gameObject.name)
                + " at " + p.transform.position).ToArray();
        // An empty result prints "none" rather than an empty list.
        return "particles shown: " + (shown.Length == 0 ? "none" : string.Join(", ", shown));
    }

    private static int icons(GameObject[] icons)
    {
        // Counts icons by activeSelf, their own flag, whether or not their parent is active.
        return icons.Count(icon => icon.activeSelf);
    }
}
