/*
 * Keeps the fire ball parented to the object named M24_Gun until it is fired, then detaches it and
 * moves it along its own forward axis at 60 units per second.
 */
using UnityEngine;

public class FireBall : MonoBehaviour {

    public GameObject fireBall;
    private GameObject player;
    private bool fired = true;
	// Use this for initialization
	void Start () {
        player = GameObject.Find("M24_Gun");
	}
	
	// Update is called once per frame
	void Update () {
        

        if (fired == false) {
            fireBall.transform.parent = player.transform;
        }

        if (fired == true) {
            fireBall.transform.parent = null;
            fireBall.transform.Translate(new Vector3(0, 0,60 * Time.deltaTime));
          
        }
	}

    public void Fire() {
        fired = true;
    }

}
