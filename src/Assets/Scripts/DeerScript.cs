/*
 * Moves one deer each frame: while calm it walks at 2 units per second for a random 10 to 19
 * seconds, then idles for 5 to 24 seconds, and while scared it runs at 10 units per second. On
 * most levels its distance to the object named M24_Gun sets the scared flag, but on level index 3
 * it is scared whenever it is not touching something. Collisions and tagged triggers turn it and
 * calm it, and Die ends the loop.
 */
using UnityEngine;

public class DeerScript : MonoBehaviour {
    public bool IsMainMenu = false;

    private float timer = 0f;
    private float walkTimer = 0f;
    private float idleTimer = 0f;
    private float rotationFactor = 0f;

    public bool isDead = false;
    private bool scared = false;
    /// <summary>
    /// Set by enter events and cleared by exit events; on level index 3 it is the only thing that
    /// holds off scaring.
    /// </summary>
    private bool collided = false;
    public bool Scared { get { return scared; } set { scared = value; } }

    private float walkRandom = 0f;
    private float idleRandom = 0f;

    private Animation anim;

    public AnimationClip death;
    public AnimationClip attack;
    public AnimationClip walk;
    public AnimationClip run;
    public AnimationClip idle;

    private GameObject player;
    public GameObject deer;
    public bool IsRunning = false;
    public bool HeadshotLocked = false;
	// Use this for initialization
	void Start () {
        anim = this.gameObject.GetComponent<Animation>();
        walkRandom = Random.Range(10,20);
        idleRandom = Random.Range(5, 25);
        // Update reads this every frame, so an object with this exact name must exist when Start
        // runs.
        player = GameObject.Find("M24_Gun");
	}
	
	// Update is called once per frame
	void Update () {
        if (!isDead && !HeadshotLocked) {
            if (!scared) {
                walkTimer += Time.deltaTime;
                if (walkTimer < walkRandom) {
                    anim.clip = walk;
                    anim.Play();
                    IsRunning = false;
                    // LerpAngle covers Time.deltaTime of the remaining turn toward rotationFactor
                    // per frame, about 1.7 percent at 60 fps.
                    rigidbody.transform.localEulerAngles = new Vector3(0, Mathf.LerpAngle(transform.localEulerAngles.y, rotationFactor, Time.deltaTime), 0);

                    rigidbody.transform.position += rigidbody.transform.forward * 2 * Time.deltaTime;
                }
                else {
                    anim.clip = idle;
                    anim.Play();
                    IsRunning = false;
                    idleTimer += Time.deltaTime;

                    // Only walkRandom is redrawn here; idleRandom keeps its Start value.
                    if (idleTimer > idleRandom) {
                        walkRandom = Random.Range(10, 20);
                        walkTimer = 0f;
                        idleTimer = 0f;
                    }
                }
            }
            else {
                rigidbody.transform.localEulerAngles = new Vector3(0, Mathf.LerpAngle(transform.localEulerAngles.y, rotationFactor, Time.deltaTime), 0);
                rigidbody.transform.position += rigidbody.transform.forward * 10 * Time.deltaTime;
                anim.clip = run;
                anim.Play();
                IsRunning = true;
            }

            float pdistance = Vector3.Distance(transform.position, player.transform.position);

            if (GameStatus.CurrentLevelIndex == 3) {
                if (!collided) {
                    scared = true;
                }
            }
            else {
                // Between 30 and 50 units neither test fires, so the previous state holds.
                if (pdistance < 30f) {
                    scared = true;
                }

                if (pdistance > 50f) {
                    scared = false;
                }
            }

        }
	}

    public void Die() {
        isDead = true;

        // Repeat calls skip this block, so the clip starts and the 5-second destroy is scheduled
        // only once.
        if (anim.clip != death) {
            anim.clip = death;
            anim.Play();
            Destroy(this.gameObject, 5);
        }
    }

    void OnCollisionEnter(Collision collision) {
        // Integer Random.Range excludes the maximum, which gives a target of -180 to -1 degrees.
        rotationFactor = Random.Range(-180, 0);
        rigidbody.transform.localEulerAngles = new Vector3(0, Mathf.LerpAngle(transform.localEulerAngles.y, rotationFactor, Time.deltaTime), 0);
        scared = false;
        collided = true;
    }

    void OnTriggerEnter(Collider collider) {
        if (collider.gameObject.tag == "mountain" || collider.gameObject.tag == "prey" || collider.gameObject.tag == "tree" || collider.gameObject.tag == "Player") {
            // The instant half-turn points the deer away, and the new target is 0 to 179 degrees.
            transform.Rotate(new Vector3(0, 180, 0));
            rotationFactor = Random.Range(0, 180);
            scared = false;
            collided = true;
        }
    }

    void OnCollisionExit(Collision collision) {
        collided = false;
    }

    void OnTriggerExit(Collider collider) {
        collided = false;
    }
}
