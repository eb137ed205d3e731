/*
 * Reacts to objects tagged Rocket entering this trigger. When isEnemy is set, the nearest
 * CharacterDamage in the parents takes 200 damage. In both cases the missile's mesh is hidden, the
 * blast sound plays and the missile is destroyed one second later.
 */
using System.Collections;
using UnityEngine;

public class RocketDamage_AreaHandler : MonoBehaviour
{
    public bool isEnemy;

    private void OnTriggerEnter(Collider col)
    {
        if (col.transform.CompareTag("Rocket") && isEnemy)
        {
            GetComponentInParent<CharacterDamage>().ApplyDamage(200, Vector3.zero, Vector3.zero, transform, true);

            StartCoroutine(DestroyMissile(col.gameObject));
        }
        else if (col.transform.CompareTag("Rocket"))
        {
            StartCoroutine(DestroyMissile(col.gameObject));
        }
    }

    private IEnumerator DestroyMissile(GameObject missile)
    {
        missile.GetComponent<MeshRenderer>().enabled = false;
        SoundManager.instance.PlayBlastSound();
        yield return new WaitForSeconds(1);
        Destroy(missile);
    }
}
