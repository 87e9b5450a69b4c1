using System;
using UnityEngine;

// Lleva al enemigo al último sitio donde vio a la chica (en el nivel empieza encendido; en la película
// y el tutorial lo encienden QueMeNarras o Tutorial).
[Serializable]
public class EnemyAI : MonoBehaviour
{
	private EnemySight enemySight;
	private NavMeshAgent nav;
	private LastPlayerSighting lastPlayerSighting;

	public virtual void Awake () {
		enemySight = (EnemySight)GetComponent(typeof(EnemySight));
		nav = (NavMeshAgent)GetComponent(typeof(NavMeshAgent));
		lastPlayerSighting = (LastPlayerSighting)GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent(typeof(LastPlayerSighting));
	}

	public virtual void Update () {
		// con el agente apagado (estrangulando) no se mueve
		if (enemySight.personalLastSighting != lastPlayerSighting.resetPosition && nav.enabled)
			nav.SetDestination(enemySight.personalLastSighting);
	}
}
