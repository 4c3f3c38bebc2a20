using UnityEngine;

public class HORN : MonoBehaviour {
		
		public AudioSource TrainHorn;
		void Start () {
		AudioSource audi= GetComponent<AudioSource>();
		// This stops the AudioSource on this object; hornsound plays TrainHorn, which may be
		// another source.
		audi.Stop ();
		}

		void Update () {
		
		}

		 public void  hornsound()
		{
				TrainHorn.Play ();
		}

}
