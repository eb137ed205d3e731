using UnityEngine;

/// <summary>
/// Both Unity callbacks below are empty, so this component adds no behaviour.
/// </summary>
public class RobotBattleCutSceneHandler : MonoBehaviour
{
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
