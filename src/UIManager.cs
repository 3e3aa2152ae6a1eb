/*
 * Set as Instance in Awake, it holds the save-me duration and two flags. It handles two events
 * only while enabled, subscribing in OnEnable and unsubscribing in OnDisable. Selection keys move
 * GameplayData.PlayerInd by one, between 0 and the player count minus one. The sound switch saves
 * the inverse of the stored setting.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance { get; private set; }

    public float DeadDuration = 5f;
    public bool PauseSaveMeTimer { get; set; }
    public bool SocialNetworkReward { get; set; }

    private void Awake()
    {
        Instance = this;
    }

    private void OnEnable()
    {
        EventManager.SelectionInputKey += selectionInputKeyHandler;
        EventManager.SwitchSound += switchSoundHandler;
    }

    private void OnDisable()
    {
        EventManager.SelectionInputKey -= selectionInputKeyHandler;
        EventManager.SwitchSound -= switchSoundHandler;
    }

    private void selectionInputKeyHandler(object sender, SelectionInputKeyEventArgs e)
    {
        // At either end the index stays put but FocusPlayer is still raised: with 3 players, Right
        // at index 2 leaves it at 2.
        if (e.Key == InputAction.Left && GameplayData.PlayerInd > 0)
            GameplayData.PlayerInd--;
        else if (e.Key == InputAction.Right && GameplayData.PlayerInd < CoreConfig.Instance.players.Count - 1)
            GameplayData.PlayerInd++;

        EventManager.OnFocusPlayer(GameplayData.PlayerInd);
    }

    private void switchSoundHandler(object sender, System.EventArgs e)
    {
        Database.SaveSound(!Database.LoadSound());
    }
}
