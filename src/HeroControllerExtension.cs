/*
 * Keeps the hero's health and reports each change through the static NormalizedHealthLeft event as
 * a fraction of totalHealth; GpUiManager subscribes to it for its health bar. ApplyDamage and
 * AddHealth keep healthLeft between 0 and totalHealth. Weapons are shown either by
 * LevelHandler.ShowWeaponary or by the equip-weapon press event. The pickup, switch and landing
 * methods only forward to their static events.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroControllerExtension : MonoBehaviour {
    public delegate void NormalizedHealth(float value);
    public static event NormalizedHealth NormalizedHealthLeft;
    public delegate void PickedUpPerson();
    public static event PickedUpPerson HasPickedUpPerson;
    public delegate void SwitchPerson();
    public static event SwitchPerson SwitchPersons;
    public delegate void LandingEffect();
    public static event LandingEffect OnLandingEffect;
    public float healthLeft;
    public float totalHealth;
	public GameObject miniGun;
	public GameObject miniGun2;
	public GameObject rocketLauncher;
	public GameObject[] flyParticles;
	public AudioSource metalSound;
    bool healthDoubled;
    /// <summary>
    /// Doubling both values keeps the ratio the same. It is done on the first enable only, so a
    /// re-enable keeps the health that is left.
    /// </summary>
    private void OnEnable()
    {
        if (!healthDoubled && PlayerPrefs.GetInt(MyPlayerPrefs.doubleHealth, 0) == 1)
        {
            healthDoubled = true;
            healthLeft = healthLeft * 2;
            totalHealth = totalHealth * 2;
        }
        LevelHandler.ShowWeaponary += ShowWeaponary;
        GpUiManager.OnEquipWeaponPressed += ShowWeaponary;
    }

    private void OnDisable()
    {
        LevelHandler.ShowWeaponary -= ShowWeaponary;
        GpUiManager.OnEquipWeaponPressed -= ShowWeaponary;
    }
    public void ApplyDamage(float damage){
		// Damage is ignored once the level has ended either way. For example, 30 health taking 50
		// damage is clamped to 0, and the event reports 0.
		if (!GameConstants.levelFailed && !GameConstants.levelComplete) {
			healthLeft -= damage;
			if (healthLeft < 0) {
				healthLeft = 0;
			}
			float normalizedValue = normalizeHealth ();
			if (NormalizedHealthLeft != null) {
				NormalizedHealthLeft (normalizedValue);
			}
			// The metal sound plays on every accepted hit, including one that brings health to
			// zero.
			metalSound.Play ();
		}
	}

    /// <summary>
    /// Requires totalHealth above zero; a zero total yields a non-finite float.
    /// </summary>
    float normalizeHealth(){
        return healthLeft / totalHealth;
    }
    public void pickupAnimHandler()
    {
        // Requires a HeroCtrl component on the same object.
        GetComponent<HeroCtrl>().SetPickUpAnimValue(false);
        GetComponent<HeroCtrl>().ChangeAnimator();
    }

    public void ShowWeaponary()
    {
        miniGun.SetActive(true);
        miniGun2.SetActive(true);
        rocketLauncher.SetActive(true);
    }

    public void HasPickedUp() {
        if (HasPickedUpPerson != null) {
            HasPickedUpPerson();
        }
    }

    public void SwitchPersonInHand() {
        if (SwitchPersons != null) {
            SwitchPersons();
        }
    }

	public void SetFlyParticles(bool check){
        for (int x = 0; x < flyParticles.Length; x++) {
            flyParticles [x].SetActive (check);
        }
	}

    /// <summary>
    /// Healing is capped at the total and, unlike damage, is not gated by the level-end flags. For
    /// example, 90 plus 20 with a total of 100 gives 100.
    /// </summary>
    public void AddHealth(float amount) {
        if ((healthLeft + amount) > totalHealth) {
            healthLeft = totalHealth;
        }
        else {
            healthLeft += amount;
        }
        float normalizedValue = normalizeHealth();
        if (NormalizedHealthLeft != null)
        {
            NormalizedHealthLeft(normalizedValue);
        }
    }

    public void HandleLandingEffect()
    {
        if (OnLandingEffect != null)
        {
            OnLandingEffect();
        }
    }
}
