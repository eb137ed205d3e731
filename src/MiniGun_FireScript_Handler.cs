/*
 * Runs one minigun while the fire button is held, where GpUiManager.OnFirePressed sets
 * gunStartFiring. Each LateUpdate casts a line from startPosition to the first child. The
 * crosshair turns red only when that line hits an object tagged "Enemy". While firing, the gun
 * raises GunBulletsFired for the enemy hit and spawns hit particles on enemies and on
 * "Envirenment" objects. It also tracks the enemy's second child so that Update can turn
 * ParentTransform toward it. Firing also spins the barrel, ejects a shell every 0.1 seconds, turns
 * on the tracer and sound, and shakes the camera. Releasing the button undoes each of these.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiniGun_FireScript_Handler : MonoBehaviour
{

    RaycastHit hit;

    public GameObject miniGun_FrontSideRotator;
    public GameObject emptyShellSpawn_location;
    public GameObject emptyshells;
	public GameObject bulletTracer;

	public GameObject emptyShellSpawn_locationForGun2;
	public GameObject fireParticle;
    public float customFire_delay;
    public float barrelRotationSpeed;
	
	public bool firing;
	public bool stopping;
	ParticleSystem pst;
	public bool gunStartFiring;
	bool once;
    public Transform startPosition;

    public GameObject scanner;
    public GameObject targetLocked;
    public GameObject greenCrossHair;
    public GameObject redCrossHair;
    public ShakeCamera cam;

    public Material playerMat;
    public bool gunOne;
    Color temp;
    public delegate void ChangeYAxis(int minY, int maxY);
    public static event ChangeYAxis SetYAxis;
    bool isTargetLocked;
    bool onceAgain;
    /// <summary>
    /// Starts at 1 so that Update does not skip aiming before any enemy has been hit. It holds the
    /// hitPoints read on the last enemy hit.
    /// </summary>
    float healthOfEnemy = 1;
    /// <summary>
    /// The point Update aims at. It is cleared whenever the gun stops firing.
    /// </summary>
    Transform newTarget;

    public delegate void BulletsFired(GameObject enemy);
    public static event BulletsFired GunBulletsFired;
    public Transform ParentTransform;

    void OnEnable()
    {
        GpUiManager.OnFirePressed += fireButton_State;
    }

    void OnDisable()
    {
        GpUiManager.OnFirePressed -= fireButton_State;
    }

    void Start()
    {
        pst = bulletTracer.GetComponent<ParticleSystem>();

    }

    /// <summary>
    /// Shows the scanner for half a second, then shows the locked marker and sets isTargetLocked.
    /// </summary>
    IEnumerator scanTarget()
    {
        scanner.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        scanner.SetActive(false);
        targetLocked.SetActive(true);
        onceAgain = false;
        isTargetLocked = true;
    }

    void Update()
    {
        // Aiming stops once the last enemy read had zero or less hitPoints, even if newTarget is
        // still set.
        if (newTarget != null && healthOfEnemy > 0)
        {
            ParentTransform.LookAt(newTarget);

        }
    }

	void LateUpdate()
	{
        if (Physics.Linecast(startPosition.position, transform.GetChild(0).position, out hit))
        {
            if (hit.transform.CompareTag("Enemy"))
            {
                redCrossHair.SetActive(true);
                if (gunStartFiring == true)
                {
                    ApplyDamage(hit.transform.gameObject);
                    spawnParticle(hit.transform, hit.point);
                    // Reads hitPoints after the damage event has been raised, so any change a
                    // listener makes to the hitPoints at once is already included.
                    healthOfEnemy = hit.transform.gameObject.GetComponent<CharacterDamage>().hitPoints;
                    if (healthOfEnemy > 0)
                    {
                        // The enemy's child at index 1 is the aim point, so enemy prefabs need at
                        // least two children.
                        newTarget = hit.transform.GetChild(1);

                    }
                }

            }
            else if (gunStartFiring == true && hit.transform.tag.Equals("Envirenment"))
            {

                spawnParticle(hit.transform, hit.point);
                redCrossHair.SetActive(false);
            }
            else
            {
                redCrossHair.SetActive(false);
            }
        }
        else
        {
            redCrossHair.SetActive(false);
        }

        Debug.DrawLine(startPosition.position, transform.GetChild(0).position, Color.red);
        if (gunStartFiring == true)
        {
            fireBarrel_Rotation();

            firing = true;
            stopping = false;
            // The once flag keeps a single shell loop running; the loop then restarts itself.
            if (!once)
            {
                once = true;
                StartCoroutine("spawnEmptyBullets");
            }
            var em = pst.emission;
            em.enabled = true;

            SoundManager.instance.SetMiniGunFiredSound(true);

            // A new shake starts only when the previous one has ended, rather than every frame.
            if (!cam.isShakeRunning)
            {
                cam.shakeIntensity = 0.001f;
                cam.DoShake();
            }
        }
        else if (gunStartFiring == false)
        {
            newTarget = null;
            once = false;
            // Stops the loop by name. This works because it was started by the string name, and it
            // also ends any restart still waiting.
            StopCoroutine("spawnEmptyBullets");
            firing = false;
            stopping = true;
            SoundManager.instance.SetMiniGunFiredSound(false);


            miniGun_FrontSideRotator.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
            var em = pst.emission;
            em.enabled = false;
        }
    }

    IEnumerator spawnEmptyBullets()
    {
        yield return new WaitForSeconds(0.1f);
        // firing is cleared when the trigger is released, so a loop waiting at that moment spawns
        // nothing and ends.
        if (firing == true)
        {
            // gunOne picks which ejection point to use; otherwise the second gun's location is
            // used.
            if (gunOne == true)
                Instantiate(emptyshells, emptyShellSpawn_location.transform.position, emptyShellSpawn_location.transform.rotation);
            //Gun 2
            else
                Instantiate(emptyshells, emptyShellSpawn_locationForGun2.transform.position, emptyShellSpawn_locationForGun2.transform.rotation);

            StartCoroutine("spawnEmptyBullets");	
        }
    }

    public void fireButton_State(bool isPressed)
	{
        if (isPressed == true)
        {
            gunStartFiring = true;
        }
        else
        {
            gunStartFiring = false;
        }
	}

    void ApplyDamage(GameObject enemyObject)
    {
        if (gunStartFiring == true)
        {
            if (GunBulletsFired != null)
            {
                GunBulletsFired(enemyObject);
            }
           

        }

    }

	void fireBarrel_Rotation()
	{
        miniGun_FrontSideRotator.transform.Rotate(0, 0, barrelRotationSpeed * Time.deltaTime);
        miniGun_FrontSideRotator.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
	}


	void spawnParticle(Transform obj,Vector3 pos)
	{
      GameObject particle=  Instantiate(fireParticle, pos, obj.rotation);
        // Each hit particle is destroyed one second after it spawns.
        Destroy(particle, 1f);
	}



}
