/*
 * Counts kills toward a level target. The level and robot-battle handlers set the target, and gun
 * and rocket hit events pass in the struck enemy, whose CharacterDamage takes the damage. An enemy
 * counts as a kill the first time it is seen at zero or fewer hit points. The static EnemyDied
 * updates the kills/target bar through the single instance and completes the level when the target
 * is reached.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyPlaneCounter : MonoBehaviour {
    public static EnemyPlaneCounter instance;

    public int currentTarget;
    public GpUiManager gpUiManager;
    public float gunDamage;
    public float rocketDamage;
    int enemiesKilled;
    /// <summary>
    /// Each enemy is counted once, whatever dealt the damage that left it with no hit points.
    /// </summary>
    List<GameObject> countedEnemies = new List<GameObject>();

    void OnEnable()
    {
        LevelHandler.SetEnemiesToKill += SetEnemiesToKill;
        RobotBattleHandler.SetEnemiesToKill += SetEnemiesToKill;
        MiniGun_FireScript_Handler.GunBulletsFired += GunHit;
        HomingMissile_Launcher.RocketFired += RocketHit;
    }

    void OnDisable()
    {
        LevelHandler.SetEnemiesToKill -= SetEnemiesToKill;
        RobotBattleHandler.SetEnemiesToKill -= SetEnemiesToKill;
        MiniGun_FireScript_Handler.GunBulletsFired -= GunHit;
        HomingMissile_Launcher.RocketFired -= RocketHit;
    }

    void SetEnemiesToKill(int count)
    {
        // Resets both the tally and the set of counted enemies, so kills from an earlier target do
        // not carry over.
        currentTarget = count;
        enemiesKilled = 0;
        countedEnemies.Clear();
        gpUiManager.UpdateEnemyBar(enemiesKilled + "/" + currentTarget);
    }

    void GunHit(GameObject enemy)
    {
        ApplyHit(enemy, gunDamage);
    }

    void RocketHit(GameObject enemy, HomingMissile_Launcher rocket)
    {
        ApplyHit(enemy, rocketDamage);
        // The rocket is destroyed after its damage is applied, whether or not the enemy dies.
        rocket.DestroyGameobject();
    }

    void ApplyHit(GameObject enemy, float damage)
    {
        // The enemy must carry a CharacterDamage component.
        CharacterDamage character = enemy.GetComponent<CharacterDamage>();
        character.ApplyDamage(damage, Vector3.zero, enemy.transform.position, transform, true);
        if (character.hitPoints <= 0 && !countedEnemies.Contains(enemy))
        {
            countedEnemies.Add(enemy);
            EnemyDied();
        }
    }

	void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
	public void levelComplete () {
        Debug.Log("level coplete*************");
        gpUiManager.ShowLevelCompleteDialogue();
	}
	// Update is called once per frame
	void Update () {
	
	}

    public static void EnemyDied()
    {
        instance.enemiesKilled++;
        instance.gpUiManager.UpdateEnemyBar(instance.enemiesKilled + "/" + instance.currentTarget);
        // Equality fires once, on the exact kill that meets the target (for example 5/5 after the
        // fifth kill). A target of 0 is never met.
        if (instance.enemiesKilled == instance.currentTarget)
        {
            instance.levelComplete();
        }
    }
}
