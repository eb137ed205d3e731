/*
 * Gives a spawned shell a forward push of 40 to 69 force units, since integer Random.Range
 * excludes 70, and destroys it half a second later.
 */
using System.Collections;
using UnityEngine;

public class ShellRemover_Handler : MonoBehaviour
{
    private void Awake()
    {
        GetComponent<Rigidbody>().AddForce(transform.forward * Random.Range(40, 70));

        StartCoroutine(delayed_ObjectPool_Destroyer());
    }

    private IEnumerator delayed_ObjectPool_Destroyer()
    {
        yield return new WaitForSeconds(.5f);
        Destroy(transform.gameObject);
    }
}
