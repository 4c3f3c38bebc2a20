/*
 * Silences this object's own AudioSource at start; hornsound plays TrainHorn on demand.
 */
using UnityEngine;

public class HORN : MonoBehaviour {
		
		public AudioSource TrainHorn;
		void Start () {
		GetComponent<AudioSource>().Stop ();
		}

		void Update () {
		
		}

		 public void  hornsound()
		{
				TrainHorn.Play ();
		}

}
