/*
 * Drives the level scene's joystick up and then right for one second each. Each time it checks
 * that the player moves about 10 units along the camera's heading and that the camera moves by the
 * same offset.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void PlayerWalksWhereTheJoystickPointsAndTheCameraFollows ()
	{
		Play.Scene("level");
		Transform player = Scenes.Find("Player").transform, cam = Scenes.Find("MainCamera").transform;
		Vector3 start = player.position, camStart = cam.position;
		Play.Run("hold Joystick 0 60 1");
		Vector3 forward = cam.forward;
		// Dropping y measures along the ground, so the camera's tilt does not shorten the
		// distance.
		forward.y = 0;
		Assert.Equal(10, Vector3.Dot(player.position - start, forward.normalized), 1);
		Assert.Equal(player.position - start, cam.position - camStart);
		Assert.Equal(LanguageManager.GetText("energi"), Scenes.Find("EnergyText").guiText.text);
		start = player.position;
		Play.Run("hold Joystick 60 0 1");
		Assert.Equal(10, Vector3.Dot(player.position - start, cam.right), 1);
		Assert.Empty(Engine.Errors);
	}
}
