/*
 * Drives scene 1 through the typed commands of the Play base and checks the hand-over both ways.
 * In K1 the truck stays frozen until a car enters OtherCarController. In K2 the truck entering
 * CarControllerActive passes control to the white car.
 */
using UnityEngine;
using Xunit;

// Scene 1, the hand-over between truck and white car: jobs K1 and K2.
public class HandOverTests : Play
{
    [Fact]
    public void K1_OtherCarController_FreezesTheTruckThenACarGivesItBack()
    {
        // Zeroing the time scale first shows that loading scene 1 sets it back to 1.
        Time.timeScale = 0;
        Run("load 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("Carlock"));
        Run("wait 0.1");
        Assert.False(Free("rb") || Drives("Truck") || C<RCCCarCameraConfig>("Truck").enabled || Shown("TruckCam"));

        // Splitting the wait into 0.98 and 0.02 s pins the release to one second after the car
        // enters, and not earlier.
        Run("enter OtherCarController Car", "wait 0.98");
        Assert.False(Shown("Carlock"));
        Run("wait 0.02");
        Assert.True(Free("rb") && Drives("Truck") && C<RCCCarCameraConfig>("Truck").enabled && Shown("TruckCam"));
        Assert.True(Shown("Carlock"));
        Assert.False(Shown("CarSlider"));
        Assert.False(Drives("WhiteCar") || C<RCCCarCameraConfig>("WhiteCar").enabled || Shown("WhiteCarCam"));
    }

    [Fact]
    public void K2_CarControllerActive_TheTruckArrivingHandsOverToTheWhiteCar()
    {
        // The 0.48 and 0.02 s split pins the hand-over to half a second after the truck enters,
        // with CarControllerActive still shown just before.
        Run("load 1", "wait 0.2", "enter CarControllerActive Truck", "wait 0.48");
        Assert.True(Shown("CarControllerActive"));
        Run("wait 0.02");
        Assert.False(Drives("Truck") || C<RCCCarCameraConfig>("Truck").enabled || Shown("TruckCam"));
        Assert.False(Shown("Carlock"));
        Assert.True(Shown("CarSlider"));
        Assert.True(Drives("WhiteCar") && C<RCCCarCameraConfig>("WhiteCar").enabled && Shown("WhiteCarCam"));
        Assert.False(Shown("CarControllerActive"));
    }
}
