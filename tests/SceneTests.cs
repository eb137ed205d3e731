/*
 * Checks timed scene content: each level's opening cutscene, the robot's jet and bike
 * transformations, its movement states, effect prefabs and the menu's enemy plane. Open(level)
 * opens a level at once. Play also waits out the 16.5 s objective and dismisses it, so the robot's
 * controls run. Each Open clears PlayerPrefs and GameConstants, so levels opened one after another
 * in a test start independently.
 */
using UnityEngine;
using UnityStandardAssets.Effects;
using Xunit;

public class SceneTests : SceneTest
{
    [Fact]
    public void CutscenesRunTheirTimedSwaps()
    {
        // Nine levels are opened in turn. Each wait counts from its own Open.
        Open(2);
        // At 2.8 s the effect sound plays with the engine silent. By 4.3 s the damaged car and
        // dying person have replaced the slow car and the accident camera.
        Do("wait 2.8");
        Assert.True(Playing("Effects"));
        Assert.False(Playing("CarEngine"));
        Do("wait 1.5");
        Assert.True(Active("DamagedCar") && Active("DyingPerson") && !Active("SlowCar") && !Active("AccidentCam"));

        Open(4);
        Do("wait 5.3");
        Assert.True(Playing("IgnitionFailure"));
        Do("wait 3.8");
        Assert.True(Active("Patient") && Active("DummyAmbulance") && !Active("Ambulance"));
        Assert.False(Playing("IgnitionFailure"));

        Open(6);
        // The traffic car starts hidden and is shown by 9.3 s, once the walking person has
        // stumbled and been replaced.
        Assert.False(Active("TrafficCar"));
        Do("wait 3.3");
        Assert.True(Get<Animator>("WalkingPerson").GetBool("Stumble"));
        Assert.False(Get<Animation>("Wheel").isPlaying);
        Do("wait 6");
        Assert.True(Active("InjuredPerson") && Active("TrafficCar") && !Active("WalkingPerson"));

        Open(8);
        Do("wait 4.2");
        Assert.True(Active("RealFireCar") && Active("RoofTopPickUp") && !Active("DummyFireCar"));

        Open(5);
        Do("wait 0.2");
        // Level 5 swaps dummy for real criminals within 0.2 s and starts the officer's GotShot
        // clip.
        Assert.True(Active("RealCriminals") && !Active("DummyCriminals") && !Active("HeistCam"));
        Assert.True(Get<Animation>("Officer").IsPlaying("GotShot"));
        Assert.False(Active("DummyOfficers"));

        Open(0);
        // Level 0 shows Fade between 3.2 s and 3.6 s, then moves to the second intro shot.
        Do("wait 3.2");
        Assert.True(Active("Fade") && !Active("IntroShot1"));
        Do("wait 0.4");
        Assert.True(Active("IntroShot2") && !Active("Fade"));

        Open(7);
        Do("wait 4.7");
        Assert.True(Active("CarFlying") && !Active("CarAnimated"));
        Do("wait 3");
        Assert.False(Active("CarCutScene"));

        Open(9);
        Do("wait 5.2");
        Assert.True(Active("CutSceneRobotTransform") && !Active("CutSceneJet"));

        Open(10);
        Do("wait 3.2");
        Assert.False(Active("CutScene2"));
        // NoErrors checks the engine's error list after all nine levels.
        NoErrors();
    }

    [Fact]
    public void RobotTurnsIntoAJetAndBack()
    {
        // Play is not used here because Play's own arrange only sets currentRobot and could not
        // seed the doubleHealth pref.
        Open(1, () => PlayerPrefs.SetInt(MyPlayerPrefs.doubleHealth, 1));
        Do("wait 16.5", "click ObjectiveOK", "goto ConversionZone", "click JetButton");
        Assert.False(Active("Robot0"));
        Assert.True(Active("RobotToJet") && Active("JetControls") && !Active("RobotControls"));
        // Times count from the JetButton click. The jet and its camera appear by 4 s, its speed is
        // 5 with the ground-car button shown at 5 s, and its speed is 20 with that button hidden
        // at 10 s.
        Do("wait 4");
        Assert.True(Active("Jet") && Active("JetCam"));
        Do("wait 1");
        Assert.Equal(5, Get<FlightSystem>("Jet").Speed);
        Assert.True(Active("GroundCarButton"));
        Do("wait 5");
        Assert.Equal(20, Get<FlightSystem>("Jet").Speed);
        Assert.False(Active("GroundCarButton"));
        Do("click RobotModeButton", "wait 4.1");
        Assert.True(Active("Robot0") && Active("RobotControls") && !Active("Jet"));
        // The robot comes back at the jet's z position, to one decimal place.
        Assert.Equal(Find("Jet").transform.position.z, Find("Robot0").transform.position.z, 1);
        // Losing 50 points and keeping 0.75 of the bar matches a 200-point bar under the
        // doubleHealth pref seeded above.
        Do("send Robot0 ApplyDamage 50");
        Assert.Equal(0.75f, Fill("Health"));
    }

    [Fact]
    public void RobotTurnsIntoABikeAndBack()
    {
        Play(2);
        Do("goto PickUpPoint", "click BikeButton");
        Assert.False(Active("Model") || Active("FlyButton"));
        Assert.True(Get<Animation>("TransformerRobo").IsPlaying("RobotToBike"));
        // The robot-to-bike clip runs at 1.5 times speed, and the bike appears by 2.1 s.
        Assert.Equal(1.5f, Get<Animation>("TransformerRobo")["RobotToBike"].speed);
        Assert.False(Active("Crosshair"));
        Do("wait 2.1");
        Assert.True(Active("Bike") && Active("BikeControls") && !Active("RobotCam"));
        Assert.Equal(10, Find("Bike").transform.position.x, 1);
        // The bike is moved by hand, so the later asserts can show the camera and then the robot
        // follow it to x = 5.
        Find("Bike").transform.position = new Vector3(5, 0, 5);
        Do("wait 1");
        Assert.True(Active("RobotButton"));
        Assert.Equal(5, Find("BikeCamera").transform.position.x, 1);
        Do("click RobotButton");
        Assert.True(Get<Animation>("TransformerRobo").IsPlaying("BikeToRobot"));
        Assert.False(Active("Bike") || Active("BikeControls"));
        Do("wait 3.1");
        Assert.True(Active("Model") && Active("Crosshair"));
        Assert.True(Active("FlyButton") && Active("PickUpButton") && Active("FireButton") && Active("EquipWeaponButton"));
        Assert.Equal(5, Find("Robot0").transform.position.x, 1);
        Do("wait 1");
        // The bike button comes back one second after the robot is restored.
        Assert.True(Active("BikeButton"));
        NoErrors();
    }

    [Fact]
    public void RobotWalksRunsAndIdles()
    {
        Play(2);
        var controller = Get<RobotController>("Robot0");
        var animation = Get<Animation>("Model");
        // The walking-sound flag is set on entering walking and clears within 1.1 s. Running sets
        // it again within 1.1 s, and Idle clears it at once.
        Do("send Robot0 Walking");
        Assert.True(animation.IsPlaying("walking"));
        Assert.True(controller.isWalkingSound);
        Do("wait 1.1");
        Assert.False(controller.isWalkingSound);
        Do("send Robot0 Running");
        Assert.True(animation.IsPlaying("running"));
        Do("wait 1.1");
        Assert.True(controller.isWalkingSound);
        Do("send Robot0 Idle");
        Assert.True(animation.IsPlaying("idle"));
        Assert.False(controller.isWalkingSound);
    }

    [Fact]
    public void EffectsPushScaleAndRemove()
    {
        Play(2);
        // Near sits 3 units and Far 30 units from an explosion at the origin. Only Near should be
        // pushed outward along +x.
        var near = new GameObject("Near").AddComponent<Rigidbody>();
        near.gameObject.AddComponent<Collider>();
        near.transform.position = new Vector3(3, 0, 0);
        var far = new GameObject("Far").AddComponent<Rigidbody>();
        far.gameObject.AddComponent<Collider>();
        far.transform.position = new Vector3(30, 0, 0);
        var explosion = Object.Instantiate(Find("Explosion"), Vector3.zero, Quaternion.identity);
        Assert.Equal(1, Get<ParticleSystem>("Fire").main.startSizeMultiplier);
        Do("wait 0.1");
        Assert.True(near.velocity.x > 0);
        Assert.Equal(Vector3.zero, far.velocity);

        var bigger = Object.Instantiate(Find("Explosion"));
        // Toggling the copy inactive and active again re-enables it, so the multiplier of 2 is
        // applied to its first child's particle size.
        bigger.GetComponent<ParticleSystemMultiplier>().multiplier = 2;
        bigger.SetActive(false);
        bigger.SetActive(true);
        Do("wait 0.1");
        Assert.Equal(2, bigger.transform.GetChild(0).GetComponent<ParticleSystem>().main.startSizeMultiplier);

        var shell = Object.Instantiate(Find("Shell"), Vector3.zero, Quaternion.identity);
        // A new shell starts with a z velocity between 0.79 and 1.4. Unity's == null reports it
        // destroyed within 0.6 s.
        Assert.InRange(shell.GetComponent<Rigidbody>().velocity.z, 0.79f, 1.4f);
        Do("wait 0.6");
        Assert.True(shell == null);

        float turn = Find("Marker").transform.eulerAngles.y;
        Do("wait 1");
        // Mathf.Repeat wraps the angle difference into 0–360, so a marker turning 50 degrees from
        // 340 to 30 still gives 30 − 340 = −310, which wraps to 50.
        Assert.Equal(50, Mathf.Repeat(Find("Marker").transform.eulerAngles.y - turn, 360), 0);
    }

    [Fact]
    public void TheMenusEnemyPlaneIsPushedEveryFrame()
    {
        Open();
        // By 8.7 s the plane is already moving forward, and half a second later its z velocity is
        // higher still.
        Do("wait 8.7");
        float speed = Get<Rigidbody>("EnemyPlane").velocity.z;
        Do("wait 0.5");
        Assert.True(speed > 0 && Get<Rigidbody>("EnemyPlane").velocity.z > speed);
    }
}
