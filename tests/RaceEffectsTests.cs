using System.Linq;
using UnityEngine;
using Xunit;

public class RaceEffectsTests : World
{
    [Fact]
    public void FlashingLightsSwitchEachTimeMoreThanAFifteenthOfASecondPassed()
    {
        Scene scene = NewScene();
        bool[] shown = new bool[16];
        for (int frame = 0; frame < shown.Length; frame++)
        {
            Host.Frame();
            shown[frame] = scene.lights.enabled;
        }

        // Frames of 0.02 s: off at 0.16 s, on again at 0.32 s.
        Assert.True(shown[6]);
        Assert.False(shown[7]);
        Assert.False(shown[14]);
        Assert.True(shown[15]);
    }

    [Fact]
    public void TakeTurboShowsItsParticleUnderThePlayerForItsDurationAndTheTurboIcons()
    {
        Scene scene = NewScene();
        GameplayData.PlayerInd = 1;
        Host.Frame();
        GameplayData.TurboAmount = 2;

        EventManager.OnTakeTurbo(null);

        Assert.True(scene.particles.takeTurboPlayerParent[1].activeSelf);
        Assert.False(scene.particles.takeTurboPlayerParent[0].activeSelf);
        Assert.Equal(new[] { true, true, false }, scene.turbos.turboFull.Select(icon => icon.activeSelf));
        Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), scene.turbos.turboFull[1].transform.localScale);
        Scene.Play(0.9f);
        Assert.True(scene.particles.takeTurboPlayerParent[1].activeSelf);
        Scene.Play(0.2f);
        Assert.False(scene.particles.takeTurboPlayerParent[1].activeSelf);
    }

    [Fact]
    public void TakeTurboLeavesTheIconsAloneWhileTurboIsOn()
    {
        Scene scene = NewScene();
        Host.Frame();
        GameplayData.TurboAmount = 2;
        GameplayData.IsTurboEnabled = true;

        EventManager.OnTakeTurbo(null);

        Assert.DoesNotContain(scene.turbos.turboFull, icon => icon.activeSelf);
    }

    [Fact]
    public void TurboOnShowsItsParticlesIconsAndShrinkingBarsUntilTurboOff()
    {
        Scene scene = NewScene();
        GameplayData.Player = scene.players[1];
        GameplayData.PlayerInd = 1;
        GameplayData.TurboDuration = 2f;
        Host.Frame();

        EventManager.OnEnableTurbo();
        Scene.Play(1f);

        Assert.Single(shownUnder(scene.particles.turboPlayerFrontParent[1]));
        Assert.Single(shownUnder(scene.particles.turboPlayerBackParent[1]));
        Assert.All(scene.turbos.turboFull.Concat(scene.turbos.turboWow), icon => Assert.True(icon.activeSelf));
        Assert.Equal(0.5f, scene.turboBar.fillAmount, 2);
        Assert.InRange(scene.turboBarPanel.rightAnchor.absolute, 99, 101);

        scene.particles.turboCamRays.SetActive(true);
        EventManager.OnDisableTurbo();

        Assert.Empty(UnityEngine.Object.FindObjectsOfType<ParticleSystem>());
        Assert.False(scene.particles.turboCamRays.activeSelf);
        Assert.DoesNotContain(scene.turbos.turboFull.Concat(scene.turbos.turboWow), icon => icon.activeSelf);
    }

    [Fact]
    public void SlipstreamSwitchesThePlayersComboParticles()
    {
        Scene scene = NewScene();
        Host.Frame();

        EventManager.OnEnableSlipSteam();
        Assert.Single(shownUnder(scene.particles.comboPlayerFrontParent[0]));
        Assert.Single(shownUnder(scene.particles.comboPlayerBackParent[0]));
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<ParticleSystem>().Length);

        EventManager.OnDisableSlipSteam();
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<ParticleSystem>());

        // Destroyed with its scene, the manager hears no more slipstream.
        UnityEngine.Object.Destroy(scene.particles.gameObject);
        EventManager.OnEnableSlipSteam();
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<ParticleSystem>());
    }

    [Fact]
    public void CarsHaveNoFrontTurboOrComboParticles()
    {
        Scene scene = NewScene(GameplayPlayersCategory.Cars);
        Host.Frame();

        EventManager.OnEnableTurbo();
        EventManager.OnEnableSlipSteam();

        Assert.Empty(scene.particles.turboPlayerFrontParent[0].GetComponentsInChildren<ParticleSystem>(true));
        Assert.Empty(scene.particles.comboPlayerFrontParent[0].GetComponentsInChildren<ParticleSystem>(true));
        Assert.Single(shownUnder(scene.particles.turboPlayerBackParent[0]));
        Assert.Single(shownUnder(scene.particles.comboPlayerBackParent[0]));
    }

    [Fact]
    public void HitsShowPooledParticlesOnTheOneHitUntilTheirDurationEnds()
    {
        Scene scene = NewScene();
        Host.Frame();

        EventManager.OnPlayerHit(true, new Vector3(0f, 0f, 1f), scene.riders[0].transform);
        EventManager.OnOpponentHit(new Vector3(0f, 0f, 19f), scene.opponent.transform, false);

        ParticleSystem playerHit = Assert.Single(shownUnder(scene.riders[0]));
        Assert.Equal("HitPlayer_1", playerHit.gameObject.name);
        Assert.Equal(new Vector3(0f, 0f, 1f), playerHit.transform.position);
        ParticleSystem opponentHit = Assert.Single(shownUnder(scene.opponent));
        Assert.Equal(new Vector3(0f, 0f, 18.5f), opponentHit.transform.position);
        Scene.Play(0.6f);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<ParticleSystem>());
        Assert.Null(playerHit.transform.parent);
    }

    [Fact]
    public void SideHitsShowNothingAndBackHitsSmokeAboveTheOpponent()
    {
        Scene scene = NewScene();
        Host.Frame();

        EventManager.OnPlayerHit(false, new Vector3(0.5f, 0f, 0f), scene.riders[0].transform);
        EventManager.OnOpponentHit(new Vector3(0f, 0f, 21f), scene.opponent.transform, true);

        Assert.Empty(shownUnder(scene.riders[0]));
        Assert.Contains(shownUnder(scene.opponent), p => p.gameObject.name == "HitSmoke_1" && p.transform.position.Equals(new Vector3(0f, 0.5f, 20f)));
    }

    [Theory]
    [InlineData(true, "ExplosionTurbo_1", 2f)]
    [InlineData(false, "ExplosionHit_1", 1f)]
    public void ExplosionIsTheTurboOneWhileTurboIsOn(bool turboOn, string explosion, float height)
    {
        Scene scene = NewScene();
        Host.Frame();
        GameplayData.IsTurboEnabled = turboOn;

        EventManager.OnOpponentExplosion(scene.opponent.transform);

        ParticleSystem shown = Assert.Single(shownUnder(scene.opponent));
        Assert.Equal(explosion, shown.gameObject.name);
        Assert.Equal(new Vector3(0f, height, 20f), shown.transform.position);
    }

    [Fact]
    public void PooledParticleIsFreedWhenItsParentIsDeactivated()
    {
        Scene scene = NewScene();
        Host.Frame();
        EventManager.OnOpponentHit(new Vector3(0f, 0f, 19f), scene.opponent.transform, false);
        ParticleSystem hit = Assert.Single(shownUnder(scene.opponent));

        scene.opponent.SetActive(false);
        Host.Frame();

        Assert.False(hit.gameObject.activeSelf);
        Assert.Null(hit.transform.parent);
    }

    [Fact]
    public void EmptyPoolShowsNothingMore()
    {
        Scene scene = NewScene();
        scene.particles.hitPlayerInstancesAmount = 1;
        Host.Frame();

        EventManager.OnPlayerHit(true, new Vector3(0f, 0f, 1f), scene.riders[0].transform);
        EventManager.OnPlayerHit(true, new Vector3(0f, 0f, 1f), scene.riders[1].transform);

        Assert.Single(shownUnder(scene.riders[0]));
        Assert.Empty(shownUnder(scene.riders[1]));
    }

    [Fact]
    public void OpponentShotFliesTowardTheCameraAndHitsThePlayer()
    {
        Scene scene = NewScene();
        Host.Frame();
        ShotHitPlayerEventArgs hit = null;
        EventManager.ShotHitPlayer += (sender, e) => hit = e;

        EventManager.OnOpponentShot(scene.shotPoint.transform);

        Shot shot = Assert.Single(UnityEngine.Object.FindObjectsOfType<Shot>());
        Assert.Equal(new Vector3(0f, 1f, 20f), shot.transform.position);
        Assert.Equal("ShotStart_1", Assert.Single(shownUnder(scene.shotPoint)).gameObject.name);
        Host.Frame();
        Assert.InRange(shot.transform.position.z, 19.6f, 19.8f);

        shot.gameObject.SendMessage("OnTriggerEnter", scene.riders[0].GetComponent<Collider>());

        Assert.Same(shot.gameObject, hit.Shot);
        Assert.False(shot.gameObject.activeSelf);
    }

    [Fact]
    public void ShotIsFreedPastTheCameraOrWhenItsOpponentIsGone()
    {
        Scene scene = NewScene();
        Host.Frame();
        EventManager.OnOpponentShot(scene.shotPoint.transform);
        Shot shot = Assert.Single(UnityEngine.Object.FindObjectsOfType<Shot>());

        Scene.Play(3f);
        Assert.False(shot.gameObject.activeSelf);
        Assert.True(shot.transform.position.z <= -5f);

        EventManager.OnOpponentShot(scene.shotPoint.transform);
        scene.opponent.SetActive(false);
        Host.Frame();
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<Shot>());
    }

    [Fact]
    public void WithoutShotsThereAreNoShotPoolsAndOpponentShotShowsNothing()
    {
        Scene scene = NewScene(shots: GameplayShots.No);
        Host.Frame();

        EventManager.OnOpponentShot(scene.shotPoint.transform);

        Assert.Same(scene.particles.shotPrefab, Assert.Single(UnityEngine.Object.FindObjectsOfType<Shot>(true)).gameObject);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<ParticleSystem>());
    }

    [Fact]
    public void EndRaceSwitchesEveryParticleOffAndFillsTheTimeBars()
    {
        Scene scene = NewScene();
        GameplayData.Player = scene.players[0];
        GameplayData.CheckpointTime = 10f;
        Scene.Play(2f);
        EventManager.OnEnableTurbo();
        EventManager.OnEnableSlipSteam();
        EventManager.OnTakeTurbo(null);
        EventManager.OnOpponentHit(new Vector3(0f, 0f, 19f), scene.opponent.transform, true);
        ParticleSystem hit = shownUnder(scene.opponent)[0];

        EventManager.OnEndRace();

        Assert.Empty(UnityEngine.Object.FindObjectsOfType<ParticleSystem>());
        Assert.Null(hit.transform.parent);
        Assert.Equal(1f, scene.timeBar.fillAmount);
        Assert.Equal(200, scene.timeBarPanel.rightAnchor.absolute);
    }

    [Fact]
    public void TimeBarsShowTheShareLeftToTheNextCheckpoint()
    {
        Scene scene = NewScene();
        GameplayData.Player = scene.players[0];
        GameplayData.CheckpointTime = 10f;
        Scene.Play(5f);

        Assert.Equal(0.5f, scene.timeBar.fillAmount, 1);
        Assert.InRange(scene.timeBarPanel.rightAnchor.absolute, 98, 102);
        Assert.False(scene.shinning.enabled);

        GameplayData.CheckpointTime = GameplayData.RaceTime + 20f;
        EventManager.OnCheckpointCrossing();

        Assert.True(scene.shinning.enabled);
        Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), scene.shinning.transform.localScale);
        Scene.Play(10f);
        Assert.Equal(0.5f, scene.timeBar.fillAmount, 1);
        Assert.InRange(scene.timeBarPanel.rightAnchor.absolute, 98, 102);

        // Destroyed with their scene, the bars and the shine hear no more checkpoints or race end.
        foreach (Component widget in new Component[] { scene.timeBar, scene.timeBarPanel, scene.shinning })
            UnityEngine.Object.Destroy(widget.gameObject);
        EventManager.OnCheckpointCrossing();
        EventManager.OnEndRace();
        Assert.Equal(0.5f, scene.timeBar.fillAmount, 1);
        Assert.InRange(scene.timeBarPanel.rightAnchor.absolute, 98, 102);
    }

    [Fact]
    public void SaveMeTimerCountsDownTheDeadDuration()
    {
        Scene scene = NewScene();
        scene.saveMe.SetActive(true);
        GameplayData.DeadCounter = 2f;

        Host.Frame();

        Assert.Equal(0.6f, scene.timer.fillAmount, 3);
        Assert.Equal("3", scene.timerText.text);
    }

    [Fact]
    public void SaveMeTimerHoldsWhilePausedUntilEnabledAgainAndNeverGoesBelowEmpty()
    {
        Scene scene = NewScene();
        scene.saveMe.SetActive(true);
        GameplayData.DeadCounter = 2f;
        Host.Frame();

        UIManager.Instance.PauseSaveMeTimer = true;
        GameplayData.DeadCounter = 7f;
        Host.Frame();
        Assert.Equal(0.6f, scene.timer.fillAmount, 3);
        Assert.Equal("3", scene.timerText.text);

        scene.saveMe.SetActive(false);
        scene.saveMe.SetActive(true);
        Assert.False(UIManager.Instance.PauseSaveMeTimer);
        Host.Frame();
        Assert.Equal(0f, scene.timer.fillAmount);
        Assert.Equal("-2", scene.timerText.text);
    }

    private static ParticleSystem[] shownUnder(GameObject parent)
    {
        return parent.GetComponentsInChildren<ParticleSystem>(false);
    }
}
