/*
 * Shows the objective text given to SetObjectiveText. Its OK button resumes normal time, raises
 * ShowControls with this dialogue's object and turns every common control back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveDialogueHandler : MonoBehaviour
{
    private string objectiveText;
	public Text objectiveTextField;

	public GameObject[] commoncontrols;
	public GameObject citymap;

    public delegate void ShowGamePlayControls(GameObject dialogueReference);
    public static event ShowGamePlayControls ShowControls;
    // Use this for initialization
    void Start()
    {
        SoundManager.instance.PlayDialogueBoxSound();
    }

    public void SetObjectiveText(string text)
    {
        objectiveText = text;
        objectiveTextField.text = objectiveText;
    }

    public void OkButtonClicked()
    {
        SoundManager.instance.PlayButtonClickSound();
        // Resets time to normal speed before the controls are shown again.
        Time.timeScale = 1;

        if(ShowControls != null)
        {
            ShowControls(gameObject);
        }

		for (int i = 0; i < commoncontrols.Length; i++)
		{
			commoncontrols[i].SetActive(true);
		}
    }
}
