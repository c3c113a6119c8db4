/*
 * Switches between the home, instruction, header, pause and win panels as the game changes state,
 * and copies the level and score from GlobalValues into text fields every frame. It answers
 * LevelManager.onLevelComplete with a sound, or with the win screen after the last level. It also
 * raises static events for the back and restart buttons. The accelerate button sets
 * GlobalValues.isAccelrating while it is held, and TruckMovement reads that flag to move the
 * truck.
 */
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serializable so the panel references can be set in the inspector.
/// </summary>
[System.Serializable]
public struct GamePanels
{
    public GameObject InstructionPanel, PausePanel, HomePanel, HeaderPanel, congratsPanel;

}
public class UIManager : MonoBehaviour {

    public delegate void ButtonListners();
    public static event ButtonListners clickBackBtn;
	public static event ButtonListners clickRestartBtn;
    public Text currentScoreText, congratsText;
	public Text LevelNo;
    public GamePanels _panels;
    void OnEnable()
    {
        LevelManager.onLevelComplete += OnLevelComplete;
    }

    void OnDisable()
    {

        LevelManager.onLevelComplete -= OnLevelComplete;

    }
    void Start () {
        GAHelper.NewDesignEvent("GameHome");
        GameHome();
        Time.timeScale = 1f;
		// currentLevel counts from zero, so level index 0 is displayed as 1.
		DisplayLevel (GlobalValues.currentLevel + 1);
		DisplayCurrentScore (GlobalValues.currentScore);
    }


	/// <summary>
	/// Both values are refreshed every frame because TruckMovement changes the score every frame
	/// without raising an event.
	/// </summary>
	void Update()
    {
        DisplayLevel(GlobalValues.currentLevel + 1);
        DisplayCurrentScore(GlobalValues.currentScore);
    }


    void DisplayCurrentScore(int _score)
    {
        // When no Text is assigned, nothing is written.
        if (currentScoreText)
        {
            currentScoreText.text = _score.ToString();
        }
    }

    void DisplayLevel(int _value)
    {
        if (LevelNo)
        {
            LevelNo.text = _value.ToString();
        }
    }

    void OnLevelComplete(int index, int totalLevel)
	{
		// Passing totalLevel, the last valid index, means the last level is done and shows the win
		// screen; otherwise only a sound plays.
		if (index > totalLevel) {
            SoundManager.instance.PlaySound(Sounds.Sucess, 1f);
            CongratsGame();
		}
		else {
            SoundManager.instance.PlaySound(Sounds.levelComplete, 1f);
        }
	}

    public void PlayGame()
    {
        GlobalValues.ResetGame();
        _panels.HomePanel.SetActive(false);
        _panels.PausePanel.SetActive(false);
        _panels.HeaderPanel.SetActive(true);
        _panels.congratsPanel.SetActive(false);
        _panels.InstructionPanel.SetActive(true);
    }

    /// <summary>
    /// Uses the same panel layout as PlayGame, and then raises clickRestartBtn after GlobalValues
    /// has been reset, so listeners see the reset values.
    /// </summary>
    public void RestartGame()
    {

        GlobalValues.ResetGame();
        _panels.HomePanel.SetActive(false);
        _panels.PausePanel.SetActive(false);
        _panels.HeaderPanel.SetActive(true);
        _panels.congratsPanel.SetActive(false);
        _panels.InstructionPanel.SetActive(true);
        if (clickRestartBtn != null)
        {
            clickRestartBtn();
        }
    }

    public void OnClickBack()
    {
        // Listeners run before the panels change. GameHome also sets timeScale back to 1, so
        // leaving from the pause screen unfreezes time.
        if (clickBackBtn != null)
        {
            clickBackBtn();
        }
        GameHome();
    }

    void GameHome()
    {
        Time.timeScale = 1f;
        _panels.HomePanel.SetActive(true);
        _panels.PausePanel.SetActive(false);
        _panels.HeaderPanel.SetActive(false);
        _panels.congratsPanel.SetActive(false);
        _panels.InstructionPanel.SetActive(false);
    }
    void CongratsGame()
    {
        // Size tags format the text. The score shown is the value at the moment the win screen
        // opens.
        congratsText.text = "<size=50>YOU WIN</size>"
            + "\n\n"
            + "<size=30>Score:</size>"
            +"\n"
            +"<size=30>"+GlobalValues.currentScore+"</size>";
        _panels.HomePanel.SetActive(false);
        _panels.PausePanel.SetActive(false);
        _panels.HeaderPanel.SetActive(false);
        _panels.congratsPanel.SetActive(true);
        _panels.InstructionPanel.SetActive(false);
    }

    public void PauseGame()
    {
        // This toggles: timeScale 1 becomes 0, state is true, the pause panel shows and the header
        // hides. Calling it again reverses all of that.
        Time.timeScale = Time.timeScale == 0 ? 1 : 0;
        bool state = Time.timeScale == 0;
        _panels.HomePanel.SetActive(false);
        _panels.PausePanel.SetActive(state);
        _panels.HeaderPanel.SetActive(!state);
        _panels.congratsPanel.SetActive(false);
        _panels.InstructionPanel.SetActive(false);
    }


    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    public void LikeUS()
    {
        Application.OpenURL("fb://page/0000000000000000");
    }

    /// <summary>
    /// Button down and button up act as a held-input pair: TruckMovement accelerates while the flag
    /// is true and brakes once it is false.
    /// </summary>
    public void AccelrateBtnDown()
    {
        GlobalValues.isAccelrating = true;
    }
    public void AccelrateBtnUP()
    {
        GlobalValues.isAccelrating = false;
    }
}
