/*
 * Checks the fall checkpoint, the scene-changing door, the menu buttons, the volume sliders and
 * the water's splash. Each test builds only what it needs and steps Host frames, so positions,
 * times and colours can be asserted exactly.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using Xunit;

public class WorldTests : SceneTest
{
    [Fact]
    public void FallenPlayerIsPutBackAtTheSpawnPoint()
    {
        var player = GameScene.MakePlayer(Vector3.zero);
        GameScene.MakeCheckpoint(player.transform, new Vector3(2, 0, 3));
        player.transform.position = new Vector3(0, -10.5f, 0);
        Host.Frame(0.02f);
        Assert.True(player.transform.position == new Vector3(2, 0, 3));
    }

    [Fact]
    public void PlayerAtTheDoorPlaysTheEffectOnceAndLoadsTheSceneAfterTheWait()
    {
        // A rock touching the door from the start, with the player 10 units away, must not start
        // the effect.
        GameScene.At("Rock", new Vector3(0, 0, 1)).AddComponent<SphereCollider>();
        var player = GameScene.MakePlayer(new Vector3(0, 0, 10));
        GameScene.MakeSceneChange(new Vector3(0, 0, 1), "Nivel2");
        Host.Frame(0.02f);
        Assert.Equal(0, Count<ParticleSystem>());
        player.transform.position = Vector3.zero;
        // Player at 0 and door at 1 are 1 unit apart, within the two 0.5 radii, so contact begins.
        Host.Frame(0.02f);
        var effect = Assert.Single(Object.FindObjectsOfType<ParticleSystem>());
        Assert.True(effect.isPlaying);
        player.transform.position = new Vector3(0, 0, 10);
        Host.Run(0.1f);
        player.transform.position = Vector3.zero;
        Host.Run(0.1f);
        Assert.Equal(1, Count<ParticleSystem>());
        // Entry came at 0.04 s; the scene is still unset at 1.94 s and is Nivel2 by 2.14 s, with
        // the effect gone.
        Host.Run(1.7f);
        Assert.Null(SceneManager.GetActiveScene().name);
        Host.Run(0.2f);
        Assert.Equal("Nivel2", SceneManager.GetActiveScene().name);
        Assert.True(effect == null);
    }

    [Fact]
    public void MenuPlaysBuildSceneOneAndQuits()
    {
        var menu = new GameObject("Menu").AddComponent<Menu>();
        menu.Jugar();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        menu.Salir();
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void EachSliderSetsItsOwnParameterInDecibels()
    {
        var mixer = new AudioMixer();
        var audio = new GameObject("Audio").AddComponent<AudioController>();
        Host.SetField(audio, "myMixer", mixer);
        audio.SetMusicVolume(0.5f);
        audio.SetMasterVolume(0.1f);
        audio.SetSfxVolume(0.01f);
        float Volume(string parameter) => mixer.GetFloat(parameter, out float volume) ? volume : float.NaN;
        // 20 × log10 of the slider value: 0.5 gives -6.02 dB, 0.1 gives -20 and 0.01 gives -40.
        Assert.Equal(-6.02f, Volume("mixerMusic"), 2);
        Assert.Equal(-20f, Volume("mixerMaster"), 3);
        Assert.Equal(-40f, Volume("mixerSfx"), 3);
    }

    [Fact]
    public void BodyEnteringTheWaterSplashesAndTintsItForAWhile()
    {
        var water = GameScene.MakeWater(Vector3.zero);
        var material = water.waterRenderer.material;
        var shallow = material.GetColor("_ShallowColor");
        new GameObject("Log").AddComponent<SphereCollider>();
        // A collider without a Rigidbody sits inside the water yet makes no splash.
        Host.Frame(0.02f);
        Assert.False(water.splashParticles.isPlaying);
        var rock = GameScene.At("Rock", new Vector3(0, 0, 2.3f));
        rock.AddComponent<SphereCollider>();
        rock.AddComponent<Rigidbody>();
        Host.Frame(0.02f);
        Assert.True(water.splashParticles.isPlaying);
        // The rock touches since 2.3 is within 2 + 0.5, and 2.3 - 0.5 = 1.8 is the point of its
        // sphere nearest the water's centre.
        Assert.Equal(1.8f, water.splashParticles.transform.position.z, 4);
        Assert.Equal(water.splashColor * 0.5f, material.GetColor("_DeepColor"));
        Host.Run(0.4f);
        // At 0.42 s the shallow colour equals splashColor, and by 0.62 s it is back to its
        // starting value.
        Assert.Equal(water.splashColor, material.GetColor("_ShallowColor"));
        Host.Run(0.2f);
        Assert.Equal(shallow, material.GetColor("_ShallowColor"));
    }
}
