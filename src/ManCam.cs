/*
 * Keeps this object's NavMesh agent heading for target's current position, updating every frame.
 */
using UnityEngine;

public class ManCam : MonoBehaviour {
    public GameObject target;
    private NavMeshAgent agent;
    private void Start( )
    {
        agent = GetComponent<NavMeshAgent>( );
    }
    private void Update( )
    {
        agent.SetDestination( target.transform.position );
    }
}
