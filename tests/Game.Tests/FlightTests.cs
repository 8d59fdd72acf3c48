/*
 * Drives the player's plane through the joystick stub and checks its heading, its drift after the
 * stick is released, its stop at the map's edge and the camera follow. Heading is the unit vector
 * from the plane's transform to its head transform.
 */
using UnityEngine;
using Xunit;

public class FlightTests : GameTest
{
    private static Vector3 Heading(FlightObjectControl tFlight)
    {
        return (tFlight.mpFlightHeadTrans.position - tFlight.mpFlightTrans.position).normalized;
    }

    // The joystick turns the plane, a released stick keeps the heading, the map's edge
    // holds it and the camera follows.
    [Fact]
    public void JoystickSteersWithinTheMap()
    {
        Play();
        // The huge HP keeps bots from ending the run during the flight.
        Player.mMaxHP = Player.mCurrentHP = 1e9;
        // Starting at x = 130 leaves room to fly right before reaching the edge.
        Player.CachedTransform.position = new Vector3(130, 0);
        Cached.mJoystickController.currentDirection = new Vector2(1, 0);
        Host.Run(1f);
        Assert.True(Heading(Player).x > 0.95f);

        Cached.mJoystickController.currentDirection = Vector2.zero;
        float tX = Player.CachedTransform.position.x;
        Host.Run(0.5f);
        Assert.True(Heading(Player).x > 0.95f);
        Assert.True(Player.CachedTransform.position.x > tX + 3f);

        Host.Run(3f);
        // After 3 more seconds the plane is expected to rest at x = 148.5, to two decimals.
        Assert.Equal(148.5f, Player.CachedTransform.position.x, 2);
        Assert.True(Vector3.Distance(Player.CachedTransform.position, Singleton<CameraFollowObject>.instance.transform.position) < 0.5f);
    }
}
