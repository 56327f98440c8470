/*
 * Sends the NavMesh agent toward the waypoint once at start; the agent then handles the movement.
 */
using UnityEngine;

public class ExhibitionVehicleBehaviour : MonoBehaviour
{
	private UnityEngine.AI.NavMeshAgent navAgent;
	public Transform waypoint;
	private void Start()
	{
		navAgent = GetComponent<UnityEngine.AI.NavMeshAgent>();
		navAgent.SetDestination(waypoint.position);
	}
	
	private void Update()
	{
	}
}
