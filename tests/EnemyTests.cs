using UnityEngine;
using Xunit;

public class EnemyTests
{
	static T Get<T> (string name) where T : Component { return Scenes.Find(name).GetComponent<T>(); }

	[Fact]
	public void EnemySeesThePlayerInFrontRaisesTheAlarmAndChases ()
	{
		Play.Scene("level");
		var sight = Get<EnemySight>("Draugar");
		var sighting = Get<LastPlayerSighting>("GameController");
		Transform player = Scenes.Find("Player").transform, enemy = sight.transform;
		Play.Run("hold Joystick 60 0 3");
		Assert.False(sight.playerInSight);
		Assert.Equal(sighting.resetPosition, sighting.position);
		Play.Run("hold Joystick 60 0 2.2", "wait 1");
		Assert.True(sight.playerInSight);
		Assert.Equal(player.position, sighting.position);
		Assert.True(Get<AlarmLight>("AlarmLight").alarmOn);
		float pulse = Get<Light>("AlarmLight").intensity;
		Play.Run("wait 0.3");
		Assert.NotEqual(pulse, Get<Light>("AlarmLight").intensity);
		Assert.InRange(Get<Light>("MainLight").intensity, 0, 0.01f);
		Assert.InRange(Get<AudioSource>("GameController").volume, 0, 0.1f);
		Assert.InRange(Get<AudioSource>("PanicMusic").volume, 0.2f, 0.3f);
		Play.Run("play Player Base Layer.Locomotion", "wait 1");
		Assert.Equal(player.position, sight.personalLastSighting);
		Assert.Equal(70 - 3.5f, enemy.position.x, 0);
		Play.Run("play Player Base Layer.Sandalias", "wait 0.1");
		Assert.Equal(4.2f, sight.GetComponent<SphereCollider>().radius);
		Assert.Equal(10, sight.fieldOfViewAngle);
		Play.Run("tap ButtonB", "wait 0.1");
		Assert.Equal(24.2f, sight.GetComponent<SphereCollider>().radius);
		Assert.Equal(720, sight.fieldOfViewAngle);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CloseEnemyStranglesAndTheLevelReloads ()
	{
		Play.Scene("level");
		Play.Run("hold Joystick 60 0 5.2", "play Player Base Layer.Locomotion", "wait 3.3");
		GameObject enemy = Scenes.Find("Draugar");
		var hash = Get<HashIDs>("GameController");
		Assert.True(enemy.GetComponent<Animator>().GetBool(hash.estrangulaBool));
		Assert.True(Get<Camera>("DraugarCamera").enabled);
		Assert.False(enemy.GetComponent<NavMeshAgent>().enabled);
		Assert.True(Get<Animator>("Player").GetBool(hash.soyestranguladaBool));
		Assert.Null(Scenes.Find("PlayerShadow"));
		Assert.False(Get<GUIText>("GameController").enabled);
		Play.Run("wait 2.8");
		Assert.Null(Application.levelRequested);
		Play.Run("wait 1.2");
		Assert.Equal(3, Application.levelRequested);
		Assert.True(Get<GUITexture>("Fader").color.a >= 0.95f);
		Assert.Empty(Engine.Errors);
	}
}
