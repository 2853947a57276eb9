/*
 * Checks single gameplay components on their own. Each test builds bare objects with Scenes.Make,
 * adds the component and drives it by direct calls, by SendMessage for physics callbacks or by
 * Scenes.Enter for trigger entry, then advances frames or time with Host. Two helpers assemble the
 * helicopter and the crash object with the children and fields their scripts read. The other tests
 * cover the lift, the blinking lights, the fire trigger, water shader keywords and wave offsets,
 * and the ad utility bridge.
 */
using System.Linq;
using AudienceNetwork.Utility;
using UnitySampleAssets.Effects;
using UnityEngine;
using UnityStandardAssets.Water;
using Xunit;

public class ObjectTests : SceneTest
{
    /// <summary>A helicopter: its model (child 0) with the animator, its rotor, and its sound.</summary>
    private static movementScript Helicopter(out RotationScript rotor)
    {
        GameObject body = Scenes.Make("Helicopter");
        body.AddComponent<CharacterController>();
        // Volume starts at 0, so any sound heard later comes from the script.
        body.AddComponent<AudioSource>().volume = 0;
        // The model must be child 0 because the tests read its Animator through GetChild(0). The
        // rotor holds a reference back to the body.
        Scenes.Make("Model", body).AddComponent<Animator>();
        rotor = Scenes.Make("Rotor", body).AddComponent<RotationScript>();
        rotor.Helicopter = body;
        return body.AddComponent<movementScript>();
    }

    private static bool[] Flags(Animator animator)
    {
        return new[] { animator.GetBool("For"), animator.GetBool("Left"), animator.GetBool("Right") };
    }

    private static scriptcrash Crash()
    {
        scriptcrash crash = Scenes.Make("Crash").AddComponent<scriptcrash>();
        // Two Part children go into childs so the collision can detach them. Fill supplies the
        // other fields, and the effects and crash camera are switched off so their activation can
        // be seen.
        crash.childs = Scenes.Many("Part", 2, crash.gameObject).Select(part => part.transform).ToArray();
        Scenes.Fill(crash, null);
        crash.particles.SetActive(false);
        crash.particles1.SetActive(false);
        crash.PCamera.SetActive(false);
        return crash;
    }

    [Fact]
    public void HelicopterClimbsFliesAlongItsHeadingAndLands()
    {
        movementScript helicopter = Helicopter(out RotationScript rotor);
        Animator model = helicopter.transform.GetChild(0).GetComponent<Animator>();
        AudioSource sound = helicopter.GetComponent<AudioSource>();
        Host.Step();
        // InAir(1) for one second must spin the rotor, raise the volume and climb above y 0.
        // Leaving the Ground trigger afterwards lets Forward and Stir take effect.
        helicopter.InAir(1);
        Host.Wait(1);
        Assert.True(rotor.speed > 0 && sound.volume > 0);
        Assert.True(helicopter.transform.position.y > 0);

        helicopter.gameObject.SendMessage("OnTriggerExit", Scenes.Trigger("Ground"));
        helicopter.InAir(0);
        helicopter.Forward(1);
        Assert.True(model.GetBool("For"));
        // Stir 1 leaves only Right set and Stir -1 only Left, clearing the For flag in both cases.
        helicopter.Stir(1);
        Assert.Equal(new[] { false, false, true }, Flags(model));
        Vector3 start = helicopter.transform.position;
        Host.Wait(1);
        // One second of forward flight must cover more than 10 units along z, and steering right
        // also moves it along +x.
        Assert.True(helicopter.transform.position.z > start.z + 10);
        Assert.True(helicopter.transform.position.x > start.x);
        helicopter.Stir(-1);
        Assert.Equal(new[] { false, true, false }, Flags(model));

        // The same game time covers the same distance at half the frame time.
        helicopter.Stir(0);
        start = helicopter.transform.position;
        Host.Wait(0.2f);
        float distance = helicopter.transform.position.z - start.z;
        // Halving timeScale and doubling the wait, 0.4 s instead of 0.2 s, must give the same z
        // distance within 0.01.
        Time.timeScale = 0.5f;
        start = helicopter.transform.position;
        Host.Wait(0.4f);
        Assert.Equal(distance, helicopter.transform.position.z - start.z, 0.01f);

        // Entering Ground lands it, and within 2 s the rotor has stopped and the volume is 0.
        Scenes.Enter(helicopter.gameObject, "Ground");
        Host.Wait(2);
        Assert.Equal(0, rotor.speed);
        Assert.Equal(0, sound.volume);
    }

    [Fact]
    public void HelicopterOnTheGroundCannotSteerOrMoveForward()
    {
        movementScript helicopter = Helicopter(out RotationScript rotor);
        Animator model = helicopter.transform.GetChild(0).GetComponent<Animator>();
        Host.Step();
        // Without a climb, Forward, Stir and InAir(0) leave it at the origin with no flags set and
        // the rotor still.
        helicopter.Forward(1);
        helicopter.Stir(-1);
        helicopter.InAir(0);
        Host.Wait(1);
        Assert.Equal(new[] { 0f, 0f, 0f }, new[] { helicopter.transform.position.x, helicopter.transform.position.y, helicopter.transform.position.z });
        Assert.Equal(new[] { false, false, false }, Flags(model));
        Assert.Equal(0, rotor.speed);
    }

    [Fact]
    public void CrashBreaksThePartsAndSlowsTimeForAMoment()
    {
        scriptcrash crash = Crash();
        Host.Step();
        GameObject car = Scenes.Make("Car");
        car.tag = "Player";
        // A hit from a Player-tagged object detaches every part and gives each a Rigidbody. It
        // also shows both particle objects and the crash camera and hides MCamera; the slow motion
        // takes effect on the next frame.
        crash.gameObject.SendMessage("OnCollisionEnter", new Collision(car));
        Assert.All(crash.childs, part =>
        {
            Assert.Null(part.parent);
            Assert.NotNull(part.GetComponent<Rigidbody>());
        });
        Assert.Equal(new[] { true, true, true, false }, Shown(crash.particles, crash.particles1, crash.PCamera, crash.MCamera));
        Host.Step();
        Assert.Equal(0.3f, Time.timeScale);
        // The slow motion ends between 1.5 and 1.8 s of waiting, when timeScale returns to 1.
        Host.Wait(1.5f);
        Assert.Equal(0.3f, Time.timeScale);
        Host.Wait(0.3f);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CrashLeavesThePauseAlone()
    {
        Scenes.Level level = Scenes.BuildLevel();
        Crash();
        Host.Step();
        level.Pause.PauseButtonClicked();
        // With the crash script present but never hit, the frame after pausing must keep timeScale
        // at 0.
        Host.Step();
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void LiftCarriesWhatEntersAndGoesUpForThePlayer()
    {
        liftScriptAnim lift = Scenes.Make("Lift").AddComponent<liftScriptAnim>();
        lift.Lift = lift.gameObject.AddComponent<Animator>();
        Collider box = Scenes.Trigger("Box");
        // A Box that enters is parented to the lift and released on exit, and only ThirdPerson
        // raises the Up flag.
        lift.gameObject.SendMessage("OnTriggerEnter", box);
        Assert.Same(lift.transform, box.transform.parent);
        Assert.False(lift.Lift.GetBool("Up"));
        Scenes.Enter(lift.gameObject, "ThirdPerson");
        Assert.True(lift.Lift.GetBool("Up"));
        lift.gameObject.SendMessage("OnTriggerExit", box);
        Assert.Null(box.transform.parent);
    }

    [Fact]
    public void LightsBlinkInTurn()
    {
        light12 lights = Scenes.Make("Lights").AddComponent<light12>();
        Scenes.Fill(lights, null);
        Host.Step();
        // Two frames pass before the first check. The shown pair then swaps every half second, so
        // each 0.51 s wait sees one swap.
        Host.Step();
        Assert.Equal(new[] { true, false }, Shown(lights.l1, lights.l2));
        Host.Wait(0.51f);
        Assert.Equal(new[] { false, true }, Shown(lights.l1, lights.l2));
        Host.Wait(0.51f);
        Assert.Equal(new[] { true, false }, Shown(lights.l1, lights.l2));
    }

    [Fact]
    public void FireOpensMale()
    {
        Animator male = Scenes.Make("Male").AddComponent<Animator>();
        GameObject player = Scenes.Make("Player");
        player.AddComponent<Script1stCollider>();
        // A water trigger leaves the Male animator's open flag false; only fire sets it.
        Scenes.Enter(player, "water");
        Assert.False(male.GetBool("open"));
        Scenes.Enter(player, "fire");
        Assert.True(male.GetBool("open"));
    }

    [Fact]
    public void DisplacementFollowsTheComponentBeingEnabled()
    {
        GameObject water = Scenes.Make("Water");
        water.AddComponent<WaterBase>();
        GerstnerDisplace displace = water.AddComponent<GerstnerDisplace>();
        // Adding GerstnerDisplace turns the global ON keyword on and OFF off, and disabling the
        // component swaps them.
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
        displace.enabled = false;
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
    }

    [Fact]
    public void WaterWavesMoveWithTimeWrappedIntoOne()
    {
        GameObject water = Scenes.Make("Water");
        water.AddComponent<WaterBasic>();
        Host.Step();
        Renderer renderer = water.AddComponent<Renderer>();
        Host.Step();
        Material material = new Material();
        // The expected values fit WaveSpeed × _WaveScale × t / 20 wrapped into [0, 1) with t = 2.
        // That gives x 2.7 → 0.7, y 0.6, and z -1.2 → 0.8, so negative offsets wrap upward.
        material.SetVector("WaveSpeed", new Vector4(9, 2, -4, 0));
        material.SetFloat("_WaveScale", 3);
        renderer.sharedMaterial = material;
        Host.Wait(1.96f);
        Vector4 offset = material.GetVector("_WaveOffset");
        Assert.Equal(0.7, offset.x, 3);
        Assert.Equal(0.6, offset.y, 3);
        Assert.Equal(0.8, offset.z, 3);
    }

    [Fact]
    public void AdSizesComeFromThePlatformsBridge()
    {
        IAdUtilityBridge bridge = AdUtilityBridge.Instance;
        // On this platform the bridge is the Android one. Width and height must equal the device
        // size divided by convert applied to that same size.
        Assert.IsType<AdUtilityBridgeAndroid>(bridge);
        Assert.Equal(bridge.deviceWidth() / bridge.convert(bridge.deviceWidth()), bridge.width());
        Assert.Equal(bridge.deviceHeight() / bridge.convert(bridge.deviceHeight()), bridge.height());
    }
}
