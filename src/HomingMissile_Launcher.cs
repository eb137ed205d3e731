/*
 * A homing rocket that looks up tagged scene objects once in Start. In LateUpdate it turns toward
 * the Target object every frame and moves forward velocity units per frame. The first collision
 * stops it following. Hitting an Enemy raises RocketFired with that enemy and this component;
 * hitting anything other than the Player spawns an explosion and destroys the rocket after one
 * second. fireRocket, findClosestTarget and onCompletePart1 choose the closest enemy and tween
 * toward it instead.
 */
using UnityEngine;

public class HomingMissile_Launcher : MonoBehaviour {

    public GameObject closestTarget;
    public float velocity;
    public GameObject rocketLauncher;
    public GameObject explosion;
    public GameObject noTarget;
    public GameObject target;
    public GameObject[] enemiesInScene;
    GameObject closestEnemy;
    public bool enemyFound;
    bool followTarget = true;
    public delegate void RocketLauncherFired(GameObject enemy, HomingMissile_Launcher referenceObject);
    public static event RocketLauncherFired RocketFired;
    private void Start()
    {
        // These lookups run once, so enemies spawned later are not in the array. A tag with no
        // match leaves its field null.
        enemiesInScene = GameObject.FindGameObjectsWithTag("Enemy");
        rocketLauncher = GameObject.FindWithTag("Launcher");
        noTarget = GameObject.FindGameObjectWithTag("RocketDistraction");
        target = GameObject.FindGameObjectWithTag("Target");
    }
    Vector3 vDirection;
    RaycastHit hit;
    private void LateUpdate()
    {
        // The line check only writes a log message and does not change the flight.
        if (target != null && Physics.Linecast(rocketLauncher.transform.position, target.transform.position, out hit)) {
            Debug.Log("blocked");
        }
        if (followTarget&& target != null) {
            transform.LookAt(target.transform);
            // The step is not scaled by Time.deltaTime.
            transform.position = transform.position + velocity * transform.forward;
        }
       
    }
    /// <summary>
    /// Tweens through iTween to the target's position at the moment of the call, over one second.
    /// </summary>
    void onCompletePart1(){
        transform.LookAt(closestTarget.transform);
        iTween.MoveTo (gameObject, iTween.Hash ("x", closestTarget.transform.position.x, "y", closestTarget.transform.position.y, "z", closestTarget.transform.position.z, "time", 1.0f));
    }

    void fireRocket()
    {
        // Only the first entry is checked for null. An empty array, or one whose first entry is
        // null, falls back to noTarget.
        if(enemiesInScene.Length> 0 && enemiesInScene[0] !=null)
        {
            closestTarget = findClosestTarget();
            enemyFound = true;
        }
        else
        {
            closestTarget = noTarget;
        }
    }

    /// <summary>
    /// Compares squared distances to skip square roots. With an empty array it returns the previous
    /// closestEnemy, which may be null.
    /// </summary>
    GameObject findClosestTarget()
    {
        float distance = Mathf.Infinity;

        for (int x = 0; x < enemiesInScene.Length; x++)
        {
            Vector3 diff = enemiesInScene[x].transform.position - rocketLauncher.transform.position;
            float currentDistance = diff.sqrMagnitude;
            if (currentDistance < distance)
            {
                closestEnemy = enemiesInScene[x];
                distance = currentDistance;
            }
        }

        return closestEnemy;
    }

    private void OnCollisionEnter(Collision col) {
        // Any collision ends the homing, including one with the Player.
        followTarget = false;
		if (col.transform.CompareTag("Enemy"))
		{
            // On an enemy hit the rocket is neither exploded nor destroyed here; RocketFired
            // passes this component along with the enemy.
            ApplyDamage(col.transform.gameObject);
        }
        else if(!col.transform.CompareTag("Player"))
        {
            CreateExplosion();
        }
    }

    void ApplyDamage(GameObject enemy) {
        if (RocketFired != null) {
            RocketFired(enemy, this);
        }
    }

    void CreateExplosion()
    {
        // The mesh and child 0 are hidden at once, while the object and the effect are destroyed
        // after one second, so the sound plays from a rocket that is already invisible.
        GameObject explosionEffect = Instantiate(explosion, this.transform.position, this.transform.rotation);
        GetComponent<AudioSource>().Play();
		gameObject.GetComponent<MeshRenderer> ().enabled = false;
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        Destroy(explosionEffect, 1f);
        Destroy(gameObject,1f);
    }
    public void DestroyGameobject()
    {
        Destroy(gameObject);
    }
}
