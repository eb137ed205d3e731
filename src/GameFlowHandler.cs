using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens the one scene on the screen that the GameConstants flags ask for, and reloads the
/// scene when a panel's Next, Restart or Home is pressed.
/// </summary>
public class GameFlowHandler : MonoBehaviour
{
    public GameObject mainMenu;
    public GameObject robotSelection;
    public GameObject level;
    public GameObject[] robots;

    void OnEnable()
    {
        LevelEndHandler.OnNextPressed += ReloadScene;
        LevelEndHandler.OnRestartPressed += ReloadScene;
        PauseHandler.OnRestartPressed += ReloadScene;
    }

    void OnDisable()
    {
        LevelEndHandler.OnNextPressed -= ReloadScene;
        LevelEndHandler.OnRestartPressed -= ReloadScene;
        PauseHandler.OnRestartPressed -= ReloadScene;
    }

    /// <summary>
    /// TakeToSs alone is cleared, so PlayLevel keeps its meaning for robot selection; PlayLevel
    /// is cleared once the level opens, so Home comes back to the menu and Restart plays again.
    /// </summary>
    void Start()
    {
        if (GameConstants.TakeToSs)
        {
            GameConstants.TakeToSs = false;
            robotSelection.SetActive(true);
        }
        else if (GameConstants.PlayLevel)
        {
            GameConstants.PlayLevel = false;
            robots[GameConstants.currentRobot].SetActive(true);
            level.SetActive(true);
        }
        else
        {
            GameConstants.takeToMm = false;
            mainMenu.SetActive(true);
        }
    }

    void ReloadScene()
    {
        SceneManager.LoadScene("GamePlay");
    }
}
