/*
 * Checks small scene helpers one at a time: an audio listener tied to the music setting, a
 * camera-facing billboard, a frost controller, re-parenting to a tagged object, a voice source
 * with a mixer group, a sprite cycler and a UV scroller. Each test builds objects with Make,
 * switches them on and steps frames; Step(4, 0.5f) gives four half-second frames.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class HelperTests : SceneTest
{
    [Fact]
    public void AudioListener_IsSwitchedOffOnlyWhileMusicIsOff()
    {
        AudioListener Listener()
        {
            var g = Make("Listener");
            var listener = g.AddComponent<AudioListener>();
            g.AddComponent<AudioListenerControl>();
            g.SetActive(true);
            return listener;
        }
        // The first listener wakes with music on and stays enabled after MusicStatus goes false;
        // only a listener woken afterwards starts disabled.
        var withMusic = Listener();
        Player.Instance.MusicStatus = false;
        Assert.Equal((true, false), (withMusic.enabled, Listener().enabled));
    }

    [Fact]
    public void Billboard_FacesTheMainCameraOrAwayAlongTheChosenAxis()
    {
        var camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        // Turned 90 degrees about y, the camera looks along +x.
        camera.transform.rotation = Quaternion.Euler(0, 90, 0);
        camera.SetActive(true);
        Transform Board(bool reverse, CameraFacing.Axis axis)
        {
            var g = Make("Board", new Vector3(5, 0, 0));
            var facing = g.AddComponent<CameraFacing>();
            (facing.reverseFace, facing.axis) = (reverse, axis);
            g.SetActive(true);
            return g.transform;
        }
        Transform front = Board(false, CameraFacing.Axis.up), back = Board(true, CameraFacing.Axis.down);
        Step();
        // The plain board turns its forward to -x, and the reversed one to +x with its up flipped
        // by Axis.down.
        Near(Vector3.left, front.forward);
        Near(Vector3.up, front.up);
        Near(Vector3.right, back.forward);
        Near(Vector3.down, back.up);
    }

    [Fact]
    public void Frost_IsClearedAtStartThenGrowsEachDelayUpToTheMaximumAndFadesToZero()
    {
        // With a 0.3 maximum and steps of 0.125, growth stops only once the amount passes the
        // maximum, so it ends at 0.375, the third step.
        var frost = FrostCamera(f => (f.MaxFrostAllowed, f.FrostAdditive, f.DelayTime) = (0.3f, 0.125f, 0.5f));
        var effect = frost.GetComponent<FrostEffect>();
        Step();
        Assert.Equal(0f, effect.FrostAmount);
        frost.startfrosting = true;
        Step();
        Assert.Equal(0.125f, effect.FrostAmount);
        Step(2);
        // Two more frames still fall within the delay, so nothing is added.
        Assert.Equal(0.125f, effect.FrostAmount);
        Step(12);
        Assert.Equal(0.375f, effect.FrostAmount);
        frost.startfrosting = false;
        Step(12);
        Assert.Equal(0f, effect.FrostAmount);
    }

    [Fact]
    public void ParentObject_PutsItsObjectUnderTheTaggedObjectWhichItThenFollows()
    {
        var car = Make("Car", new Vector3(3, 0, 4));
        car.tag = "Vehicle";
        car.transform.rotation = Quaternion.Euler(0, 90, 0);
        car.SetActive(true);
        var rider = Make("Rider", new Vector3(-7, 1, 0));
        rider.AddComponent<ParentObject>().parentObjectTag = "Vehicle";
        rider.SetActive(true);
        // The rider is moved onto the car: after the car goes to (10, 0, 0) the rider's world
        // position matches it, not its old (-7, 1, 0).
        Assert.Same(car.transform, rider.transform.parent);
        Near(car.transform.forward, rider.transform.forward);
        car.transform.position = new Vector3(10, 0, 0);
        Near(new Vector3(10, 0, 0), rider.transform.position);
    }

    [Fact]
    public void PlayerSound_AddsAVoiceSourceRoutedToTheMixerGroup()
    {
        var g = Make("Voice");
        var sound = g.AddComponent<PlayerSound>();
        sound.mixerGroup = new AudioMixerGroup();
        g.SetActive(true);
        Step();
        Assert.Same(sound.mixerGroup, g.GetComponent<AudioSource>().outputAudioMixerGroup);
    }

    [Fact]
    public void SpriteChanger_ShowsTheNextSpriteEveryWaitTimeAndWraps()
    {
        var g = Make("Icon");
        var image = g.AddComponent<Image>();
        var changer = g.AddComponent<SpriteChanger>();
        Sprite first = new Sprite(), second = new Sprite();
        changer.sprites.AddRange(new[] { first, second });
        changer.waitTime = 0.4f;
        g.SetActive(true);
        // Every two frames the next sprite shows, wrapping from the second back to the first.
        Step(2);
        Assert.Same(first, image.sprite);
        Step(2);
        Assert.Same(second, image.sprite);
        Step(2);
        Assert.Same(first, image.sprite);
    }

    [Fact]
    public void AnimateUV_MovesEachTexturesOffsetBySpeedPerSecond()
    {
        var g = Make("Water");
        var uv = g.AddComponent<vAnimateUV>();
        uv._renderer = g.AddComponent<MeshRenderer>();
        (uv.speed, uv.textureParameters) = (new Vector2(0.5f, 0.25f), new[] { "_MainTex", "_BumpMap" });
        g.SetActive(true);
        // Four half-second frames make 2 seconds, so each offset is speed * 2 = (1, 0.5).
        Step(4, 0.5f);
        Assert.All(uv.textureParameters, p => Assert.Equal((1f, 0.5f), (uv._renderer.material.GetTextureOffset(p).x, uv._renderer.material.GetTextureOffset(p).y)));
    }
}
