/*
 * Plays the Jungle scene frame by frame through the host and checks the dinosaur, its health bar,
 * the blood splat and the vehicle switch. Each test opens a fresh scene, moves the player or
 * camera, runs simulated time, then reads hit points, playing clips, fill amounts and active
 * flags.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class MapTests
{
    static DinoAi Dino() => Game.Find<DinoAi>();

    static void PlayerAt(Vector3 position) =>
        GameObject.FindGameObjectWithTag("Player").transform.position = GameObject.FindGameObjectWithTag("MainCamera").transform.position = position;

    [Fact]
    public void DinosaurWandersChasesAndBitesAtMostEveryTwoSeconds()
    {
        Game.Open("Jungle");
        var dino = Dino();
        var player = Game.Find<FPSPlayer>();
        // One second is enough for the wandering dinosaur to pick a waypoint as its target.
        Host.Run(1);
        Assert.StartsWith("Waypoint", dino.targetPosition.name);
        Assert.True(dino.GetComponent<Animation>().IsPlaying("Walk") || dino.GetComponent<Animation>().IsPlaying("Idle"));

        // Thirty units away starts a run on the next frame but is too far to bite at once, so the
        // loop waits up to 500 frames for the first 10-point bite.
        PlayerAt(dino.transform.position + new Vector3(0, 0, -30));
        Host.Step();
        Assert.True(dino.GetComponent<Animation>().IsPlaying("Run"));
        for (int i = 0; i < 500 && player.hitPoints == 100; i++)
            Host.Step();
        Assert.Equal(90, player.hitPoints);
        Assert.True(dino.GetComponent<Animation>().IsPlaying("Attack"));
        Assert.True(Game.Find<bloodFind>().GetComponent<Animation>().isPlaying);
        Assert.Equal(1, dino.GetComponent<AudioSource>().oneShots);
        // No second bite has come 2 seconds after the first, but one has by 2.2 seconds, so bites
        // are spaced about two seconds apart.
        Host.Run(2);
        Assert.Equal(90, player.hitPoints);
        Host.Run(0.2f);
        Assert.Equal(80, player.hitPoints);
    }

    [Theory]
    [InlineData("True", 1)]
    [InlineData("False", 0)]
    public void WoundedDinosaurChasesBitesAndDiesOnTheThirdHit(string sound, int bites)
    {
        Game.Open("Jungle");
        // Set after the scene opens, so the choice is read at bite time: "True" gives one
        // one-shot, "False" none.
        PlayerPrefs.SetString("SoundOn", sound);
        var dino = Dino();
        var player = GameObject.FindGameObjectWithTag("Player").transform;
        // A hit alone sends the dinosaur running, its agent aimed at the player's position.
        dino.ApplyDamage();
        Host.Step();
        Assert.True(dino.GetComponent<Animation>().IsPlaying("Run"));
        Assert.Equal(player.position, dino.GetComponent<NavMeshAgent>().destination);
        // Three units is close enough to bite; 2.2 seconds allows exactly one bite, leaving 90.
        PlayerAt(dino.transform.position + new Vector3(0, 0, -3));
        Host.Run(2.2f);
        Assert.Equal(90, Game.Find<FPSPlayer>().hitPoints);
        Assert.Equal(bites, dino.GetComponent<AudioSource>().oneShots);

        // After these hits the Death clip plays within 4 seconds, the enemy count falls to 0 and
        // 40 points are scored; half a second later the object is gone and neither value changes
        // again.
        dino.ApplyDamage();
        dino.ApplyDamage();
        dino.ApplyDamage();
        Host.Run(4);
        Assert.True(dino.GetComponent<Animation>().IsPlaying("Death"));
        Assert.Equal(0, Game.Find<GameMaster>().totalEnemy);
        Assert.Equal(40, Game.Find<ScoreManager>().score);
        Host.Run(0.5f);
        Assert.True(Dino() == null);
        Assert.Equal(0, Game.Find<GameMaster>().totalEnemy);
        Assert.Equal(40, Game.Find<ScoreManager>().score);
    }

    [Fact]
    public void HealthBarShowsTheAimedDinosaursHitPoints()
    {
        Game.Open("Jungle");
        var camera = GameObject.FindGameObjectWithTag("MainCamera").transform;
        var bar = Game.Find<bloodFind>().gameObject;
        // A second Flesh target whose hit points are left alone fills the bar to 1, while the
        // first dinosaur at 60 fills it to 60/90, about 0.667.
        var other = new GameObject("Dino2", typeof(CharacterDamage), typeof(lookAtdino)) { tag = "Flesh" };
        other.AddComponent<SphereCollider>().radius = 2;
        other.transform.position = new Vector3(20, 0, 50);
        Dino().GetComponent<CharacterDamage>().hitPoints = 60;
        Host.Step();
        Assert.Equal(60f / 90, bar.GetComponent<Image>().fillAmount, 3);
        camera.LookAt(other.transform.position);
        Host.Step();
        Assert.Equal(1, bar.GetComponent<Image>().fillAmount, 3);

        // Aiming at an untagged collider hides the bar; aiming at nothing, as at the sky, leaves
        // it as it was.
        var rock = new GameObject("Rock", typeof(SphereCollider));
        rock.transform.position = new Vector3(0, 0, -10);
        camera.LookAt(rock.transform.position);
        Host.Step();
        Assert.False(bar.activeSelf);
        camera.LookAt(Dino().transform.position);
        Host.Step();
        Assert.True(bar.activeSelf);
        camera.LookAt(new Vector3(0, 100, 0));
        Host.Step();
        Assert.True(bar.activeSelf);
    }

    [Fact]
    public void BloodSplatRemovesItselfFifteenSecondsAfterItsFirstFrame()
    {
        Game.Open("Jungle");
        // The splat survives 14.9 seconds and is gone by 15.1.
        Host.Run(14.9f);
        Assert.NotNull(GameObject.Find("BloodSplat"));
        Host.Run(0.2f);
        Assert.Null(GameObject.Find("BloodSplat"));
    }

    [Fact]
    public void VehicleAndFirstPersonStartWhereTheOtherLeftOff()
    {
        Game.Open("Jungle");
        var modes = Game.Find<PlayManager>();
        // players[2] is the first-person body; each switch puts the mode turned on where the other
        // one stood.
        var player = modes.players[2].transform;
        player.position = new Vector3(3, 0, 4);
        Host.Step();
        modes.FPSOn(true);
        Host.Step();
        Assert.True(modes.vehicle.activeSelf && modes.vehicleCanvess.activeSelf && !modes.FPSCanves.activeSelf && !player.gameObject.activeSelf);
        Assert.Equal(new Vector3(3, 0, 4), modes.vehicle.transform.position);

        modes.vehicle.transform.position = new Vector3(-7, 0, 12);
        Host.Step();
        modes.FPSOn(false);
        Host.Step();
        Assert.True(player.gameObject.activeSelf && modes.FPSCanves.activeSelf && !modes.vehicle.activeSelf);
        Assert.Equal(new Vector3(-7, 0, 12), player.position);
    }
}
