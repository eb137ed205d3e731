using UnityEngine;

/// <summary>
/// Only the first instance becomes the static reference; later copies leave it unchanged.
/// </summary>
public class EnemyPlaneCounter : MonoBehaviour {
    public static EnemyPlaneCounter instance;

    public int currentTarget;
	void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
	public void levelComplete () {
        Debug.Log("level coplete*************");
	}
	// Update is called once per frame
	void Update () {
	
	}

    public static void EnemyDied()
    {
    }
}
