// Replaces the character asset's damage script: hit points drop with each hit, and at 0 the character dies: its object is deactivated at the next frame.
using System.Collections;
using UnityEngine;

public class CharacterDamage : MonoBehaviour
{
    public float hitPoints = 100;

    public void ApplyDamage(float damage, Vector3 direction, Vector3 position, Transform attacker, bool isPlayer)
    {
        if (hitPoints <= 0) return;
        hitPoints -= damage;
        if (hitPoints <= 0) StartCoroutine(Die());
    }

    IEnumerator Die()
    {
        yield return null;
        gameObject.SetActive(false);
    }
}
