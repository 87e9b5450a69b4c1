/*
 * Plays the level scene with joystick holds, button taps, animator state jumps and sent messages,
 * and checks how the two enemies see, chase, strangle and die, how the alarm, lights and music
 * answer, and when a reload or an end zone asks for a level. Each test begins with
 * Play.Scene("level"), and positions reached by earlier commands carry into later ones, so the
 * order and length of the holds decide what the checks find. Application.levelRequested serves as
 * the record of which level the scene asked for.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
	/// <summary>
	/// If Scenes.Find gives null for the name, the GetComponent call throws a
	/// NullReferenceException.
	/// </summary>
	static T Get<T> (string name) where T : Component { return Scenes.Find(name).GetComponent<T>(); }

	[Fact]
	public void EnemySeesThePlayerInFrontRaisesTheAlarmAndChases ()
	{
		Play.Scene("level");
		var sight = Get<EnemySight>("Draugar");
		var sighting = Get<LastPlayerSighting>("GameController");
		Transform player = Scenes.Find("Player").transform, enemy = sight.transform;
		// After three seconds with the stick at 60, 0 the enemy has not seen her, and the shared
		// sighting still holds its reset position.
		Play.Run("hold Joystick 60 0 3");
		Assert.False(sight.playerInSight);
		Assert.Equal(sighting.resetPosition, sighting.position);
		// 2.2 s more on the same heading and a second's wait bring her into sight: the shared
		// sighting takes her position and the alarm goes on.
		Play.Run("hold Joystick 60 0 2.2", "wait 1");
		Assert.True(sight.playerInSight);
		Assert.Equal(player.position, sighting.position);
		Assert.True(Get<AlarmLight>("AlarmLight").alarmOn);
		float pulse = Get<Light>("AlarmLight").intensity;
		Play.Run("wait 0.3");
		// The alarm light pulses, so its intensity differs 0.3 s later, while the main light and
		// the game music fade almost out and the panic music rises to between 0.2 and 0.3.
		Assert.NotEqual(pulse, Get<Light>("AlarmLight").intensity);
		Assert.InRange(Get<Light>("MainLight").intensity, 0, 0.01f);
		Assert.InRange(Get<AudioSource>("GameController").volume, 0, 0.1f);
		Assert.InRange(Get<AudioSource>("PanicMusic").volume, 0.2f, 0.3f);
		Play.Run("play Player Base Layer.Locomotion", "wait 1");
		Assert.Equal(player.position, sight.personalLastSighting);
		// The comparison rounds both sides to whole units, and 66.5 rounds to even, 66, so the
		// enemy's x must round to 66, about 65.5 to 66.5.
		Assert.Equal(70 - 3.5f, enemy.position.x, 0);
		Play.Run("play Player Base Layer.Sandalias", "wait 0.1");
		// In the Sandalias state the sight sphere is 4.2 with a 10-degree view; tapping ButtonB
		// then grows it by 20, to 24.2, with a 720-degree view.
		Assert.Equal(4.2f, sight.GetComponent<SphereCollider>().radius);
		Assert.Equal(10, sight.fieldOfViewAngle);
		Play.Run("tap ButtonB", "wait 0.1");
		Assert.Equal(24.2f, sight.GetComponent<SphereCollider>().radius);
		Assert.Equal(720, sight.fieldOfViewAngle);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EnemyDoesNotSeeThePlayerBehindAndWidensFiveSecondsAfterSheLeaves ()
	{
		Play.Scene("level");
		var sight = Get<EnemySight>("Draugar");
		// Going round behind the enemy keeps her unseen, and half a second after the last hold the
		// shared sighting is still at its reset value.
		Play.Run("hold Joystick 60 -60 3.8", "hold Joystick 60 0 4.6", "hold Joystick 0 60 2.5", "wait 0.5");
		Assert.False(sight.playerInSight);
		Assert.Equal(Get<LastPlayerSighting>("GameController").resetPosition, Get<LastPlayerSighting>("GameController").position);
		Play.Run("play Player Base Layer.Sandalias", "wait 0.1");
		Assert.Equal(4.2f, sight.GetComponent<SphereCollider>().radius);
		Play.Run("hold Joystick 0 -60 2.5", "wait 2.8");
		// The radius is still 4.2 after the 2.8 s wait and 19 after 0.4 s more, so the widening
		// falls within that last 0.4 s.
		Assert.Equal(4.2f, sight.GetComponent<SphereCollider>().radius);
		Play.Run("wait 0.4");
		Assert.Equal(19, sight.GetComponent<SphereCollider>().radius);
		Assert.Equal(90, sight.fieldOfViewAngle);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void WallHidesThePlayerAndTheSecondEnemyAnswersTheAlarm ()
	{
		Play.Scene("level");
		var sight = Get<EnemySight>("Draugar");
		var sighting = Get<LastPlayerSighting>("GameController");
		// A short step and 5.6 s along x keep the wall between them: unseen, and the sighting
		// still at reset.
		Play.Run("hold Joystick 0 60 0.8", "hold Joystick 60 0 5.6", "wait 1");
		Assert.False(sight.playerInSight);
		Assert.Equal(sighting.resetPosition, sighting.position);
		// Stepping out from behind the wall brings sight within 0.1 s, and the second enemy's own
		// last sighting already equals the shared one.
		Play.Run("hold Joystick -60 0 0.4", "hold Joystick 0 -60 0.6", "wait 0.1");
		Assert.True(sight.playerInSight && Get<AlarmLight>("AlarmLight").alarmOn);
		Assert.Equal(sighting.position, Get<EnemySight>("Draugar2").personalLastSighting);
		Play.Run("wait 3");
		// Three seconds later the second enemy's agent is bound for that position and has come to
		// an x between -60 and -58.
		Assert.Equal(sighting.position, Get<NavMeshAgent>("Draugar2").destination);
		Assert.InRange(Scenes.Find("Draugar2").transform.position.x, -60, -58);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void CloseEnemyStranglesAndTheLevelReloads ()
	{
		Play.Scene("level");
		// 5.2 s along x brings her beside the enemy; after the jump to Locomotion and 3.3 s the
		// strangle has begun.
		Play.Run("hold Joystick 60 0 5.2", "play Player Base Layer.Locomotion", "wait 3.3");
		GameObject enemy = Scenes.Find("Draugar");
		var hash = Get<HashIDs>("GameController");
		Assert.True(enemy.GetComponent<Animator>().GetBool(hash.estrangulaBool));
		Assert.True(Get<Camera>("DraugarCamera").enabled);
		Assert.False(enemy.GetComponent<NavMeshAgent>().enabled);
		Assert.True(Get<Animator>("Player").GetBool(hash.soyestranguladaBool));
		Assert.False(Scenes.Find("PlayerShadow").activeInHierarchy);
		Assert.False(Get<GUIText>("GameController").enabled);
		// Exactly one one-shot sound has played on the enemy.
		Assert.Single(enemy.audio.oneShots);
		Vector3 at = Scenes.Find("Player").transform.position;
		// In the Dying state the stick no longer moves her.
		Play.Run("play Player Base Layer.Dying", "hold Joystick -60 0 1");
		Assert.Equal(at, Scenes.Find("Player").transform.position);
		// No request yet at 1.75 s; by 1.75 + 1.2 = 2.95 s level 3 is asked for and the fader is
		// nearly opaque.
		Play.Run("wait 1.75");
		Assert.Null(Application.levelRequested);
		Play.Run("wait 1.2");
		Assert.Equal(3, Application.levelRequested);
		Assert.True(Get<GUITexture>("Fader").color.a >= 0.95f);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LaserKillsTheChasingEnemyAndTheKillIsCounted ()
	{
		Play.Scene("level");
		// Holding -60, -10 for 5.3 s draws the second enemy after her; two seconds later it is
		// dying, the player has won, its shadow is gone and the sighting is back at reset.
		Play.Run("hold Joystick -60 -10 5.3", "play Player Base Layer.Locomotion", "wait 2");
		GameObject enemy = Scenes.Find("Draugar2");
		var hash = Get<HashIDs>("GameController");
		var sighting = Get<LastPlayerSighting>("GameController");
		Assert.True(enemy.GetComponent<Animator>().GetBool(hash.MuereBool));
		Assert.True(Get<Animator>("Player").GetBool(hash.WinnerBool));
		Assert.Null(Scenes.Find("Draugar2Shadow"));
		Assert.Equal(sighting.resetPosition, sighting.position);
		// Only two components are left on the dying enemy.
		Assert.Equal(2, enemy.GetComponents(typeof(Component)).Length);
		Play.Run("wait 2");
		Assert.False(Get<AlarmLight>("AlarmLight").alarmOn);
		Material body = Get<Renderer>("Draugar2Body").material;
		Assert.Equal("Transparent/Diffuse", body.shader.name);
		Assert.InRange(body.color.a, 0, 0.2f);
		// Counting from the first wait after the kill, Draugar2 still exists at 2 + 2 + 4.5 = 8.5
		// s and is gone by 9 s.
		Play.Run("wait 4.5");
		Assert.NotNull(Scenes.Find("Draugar2"));
		Play.Run("wait 0.5");
		Assert.Null(Scenes.Find("Draugar2"));
		// The kill count shows in the HUD, enabled again, after the StopCele message.
		Play.Run("send Player StopCele", "wait 0.1");
		Assert.Equal("Draukill : 1/2", Get<GUIText>("GameController").text);
		Assert.True(Get<GUIText>("GameController").enabled);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void LaserKillsThePlayerWhoStopsAndTheLevelReloads ()
	{
		Play.Scene("level");
		// Seven seconds at 60, -60 lead her into a laser: health 0, the sparks shown, the dead
		// flag set and the HUD text hidden.
		Play.Run("hold Joystick 60 -60 7");
		Transform player = Scenes.Find("Player").transform;
		Assert.Equal(0, Get<PlayerHealth>("Player").health);
		Assert.True(Scenes.Find("Sparks").activeSelf);
		Assert.True(Get<Animator>("Player").GetBool(Get<HashIDs>("GameController").deadBool));
		Assert.False(Get<GUIText>("GameController").enabled);
		Vector3 at = player.position;
		Play.Run("play Player Base Layer.Dying", "hold Joystick -60 0 1");
		Assert.Equal(at, player.position);
		// Still no request 1.5 s on; 3 s on, level 3 is asked for.
		Play.Run("wait 1.5");
		Assert.Null(Application.levelRequested);
		Play.Run("wait 1.5");
		Assert.Equal(3, Application.levelRequested);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void EndZonesShowTheEndScreenOrLoadTheirLevelForThePlayerOnly ()
	{
		// Three end zones, each on a new load: the first shows the end screen with a store link
		// and loads nothing, the second asks for level 2 and stores 4 under Nivel, the third asks
		// for level 4.
		Play.Scene("level");
		Play.Run("hold Joystick -60 -60 7");
		Assert.False(Scenes.Find("Joystick").activeInHierarchy);
		Assert.True(Scenes.Find("StoreButton").activeInHierarchy);
		Play.Run("tap StoreButton");
		Assert.StartsWith("https://play.google.com/store/apps/", Application.urlOpened);
		Assert.Equal("click", Get<AudioSource>("EndZone").oneShots[0].name);
		Assert.Null(Application.levelRequested);
		Assert.Empty(Engine.Errors);

		Play.Scene("level");
		Play.Run("hold Joystick 0 -60 6");
		Assert.Equal(2, Application.levelRequested);
		Assert.Equal(4, PlayerPrefs.GetInt("Nivel"));
		Assert.Empty(Engine.Errors);

		Play.Scene("level");
		// The enemy is put inside the zone first: no request follows, so only the player sets the
		// zone off.
		Scenes.Find("Draugar").transform.position = Scenes.Find("SceneZone").transform.position;
		Play.Run("wait 0.1");
		Assert.Null(Application.levelRequested);
		Play.Run("hold Joystick 60 60 7");
		Assert.Equal(4, Application.levelRequested);
		Assert.Empty(Engine.Errors);
	}
}
