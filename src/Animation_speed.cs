using UnityEngine;

public class Animation_speed : MonoBehaviour {
	public static int AnimationCount;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
         
        // Reapplied every frame, so every clip here plays at tenfold speed.
        foreach (AnimationState animState in GetComponent<Animation>())
        {
            animState.speed = 10;
        }
    }
}
