using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : World
{
    [Fact]
    public void ScoreScreenShowsTheMetersRoundedUpAndCountsTheTotalUpToItsEnd()
    {
        Scene scene = NewScene();
        int ends = 0;
        EventManager.EndScoreCounting += (sender, e) => ends++;
        GameplayData.DistanceMeters = 123.2f;
        GameplayData.ExplosionsMeters = 10.5f;
        GameplayData.TurboMeters = 0.1f;
        GameplayData.TotalMeters = 1000.4f;

        scene.scoreScreen.SetActive(true);

        Assert.Equal(new[] { "124", "11", "1", "0" }, new[] { scene.distance.text, scene.explosions.text, scene.turboScore.text, scene.total.text });
        Scene.Play(0.48f);
        Assert.Equal("0", scene.total.text);
        Scene.Play(0.1f);
        Assert.InRange(int.Parse(scene.total.text), 50, 1000);
        Assert.Equal(0, ends);
        Scene.Play(1f);
        Assert.Equal("1001", scene.total.text);
        Assert.Equal(1, ends);
    }

    [Fact]
    public void TotalTooSmallForTheCountUpStepCountsOneByOne()
    {
        Scene scene = NewScene();
        GameplayData.TotalMeters = 5f;
        scene.scoreScreen.SetActive(true);

        List<string> shown = new List<string>();
        for (int frame = 0; frame < 40; frame++)
        {
            Host.Frame();
            if (!shown.Contains(scene.total.text))
                shown.Add(scene.total.text);
        }

        Assert.Equal(new[] { "0", "1", "2", "3", "4", "5" }, shown);
    }

    [Fact]
    public void SelectionClicksMoveTheFocusedPlayerAndItsParameterBarsFollow()
    {
        Scene scene = NewScene();
        int focused = -1;
        EventManager.FocusPlayer += (sender, e) => focused = e.FocusedPlayer;

        scene.selectRight.SendMessage("OnClick");

        Assert.Equal(1, GameplayData.PlayerInd);
        Assert.Equal(1, focused);
        Assert.Equal(0.6f, scene.speed.fillAmount, 3);
        Assert.Equal(1f, scene.strength.fillAmount, 3);
        Assert.Equal(0.75f, scene.turbo.fillAmount, 3);
        Assert.Equal(120, scene.speedPanel.rightAnchor.absolute);

        scene.selectLeft.SendMessage("OnClick");

        Assert.Equal(0, focused);
        Assert.Equal(0.2f, scene.speed.fillAmount, 3);
        Assert.Equal(40, scene.speedPanel.rightAnchor.absolute);
    }

    [Fact]
    public void SelectionStaysWithinThePlayersAtEitherEnd()
    {
        Scene scene = NewScene();

        scene.selectLeft.SendMessage("OnClick");
        Assert.Equal(0, GameplayData.PlayerInd);

        for (int click = 0; click < 3; click++)
            scene.selectRight.SendMessage("OnClick");
        Assert.Equal(2, GameplayData.PlayerInd);
    }

    [Fact]
    public void SoundClicksSwitchTheStoredSettingAndItsIcon()
    {
        Scene scene = NewScene();
        Assert.True(scene.soundOn.enabled);
        Assert.False(scene.soundOff.enabled);

        scene.sound.SendMessage("OnClick");
        Assert.False(Database.LoadSound());
        Assert.False(scene.soundOn.enabled);
        Assert.True(scene.soundOff.enabled);

        scene.sound.SendMessage("OnClick");
        Assert.True(Database.LoadSound());
        Assert.True(scene.soundOn.enabled);
        Assert.False(scene.soundOff.enabled);
    }

    [Fact]
    public void ButtonSpriteTakesItsParentsColourEveryFrame()
    {
        Scene scene = NewScene();
        UISprite parent = scene.button.GetComponent<UISprite>();

        parent.color = new Color(1f, 0f, 0f);
        Host.Frame();
        Assert.Equal(new Color(1f, 0f, 0f), scene.buttonLabel.color);

        parent.color = new Color(0f, 0f, 1f);
        Host.Frame();
        Assert.Equal(new Color(0f, 0f, 1f), scene.buttonLabel.color);
    }
}
