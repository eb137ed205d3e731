// Replaces the character asset's damage script: hit points drop with each hit, and at 0 the character dies and its object is deactivated.
using UnityEngine;

public class CharacterDamage : MonoBehaviour
{
    public float hitPoints = 100;

    public void ApplyDamage(float damage, Vector3 direction, Vector3 position, Transform attacker, bool isPlayer)
    {
        if (hitPoints <= 0) return;
        hitPoints -= damage;
        if (hitPoints <= 0) gameObject.SetActive(false);
    }
}
