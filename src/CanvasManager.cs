/*
 * Switches the game's UI screens on and off and remembers which screen the player is on, so other
 * scripts can ask before changing screens. Start finds every screen and button by name, leaves
 * only the start menu active among the screens, and clears the flags. The isOn flags are set by
 * callers, while isLeaderBoardShown and isErrorCanvasShown are kept here. Game-over and
 * leaderboard views consult Facebook login state, and the settings clicks write through
 * SettingsManager and redraw the check buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasManager : MonoBehaviour
{
    private GameObject startMenu, playCanvas, PauseMenu, gameOverCanvas, exitCanvas, settingsCanvas, leaderBoard, errorCanvas, FBGameOverCanvas, SFXCheckBtn, SFXUnCheckBtn, MusicCheckBtn, MusicUnCheckBtn, LBHighScore, ScrollView, loadingAnimation, mFireworks;
    /// <summary>
    /// The isOn flags record where the player is and are set from outside; the Shown flags track
    /// what this class itself has displayed.
    /// </summary>
    private bool isOnStartMenu, isOnGameOverCanvas, isOnLeaderBoard, isLeaderBoardShown, isErrorCanvasShown;
    /// <summary>
    /// Cached copies of the SettingsManager values, refreshed by renderSettings.
    /// </summary>
    private int MusicStatus, SFXStatus;
    private SettingsManager mSettingsManager;
    private FBInit mFBHolder;
    private FireworksManager mFireworksManager;
    private StartAudio mStartAudio;
    private PlayAudio mPlayAudio;
    
    // Use this for initialization
    void Start()
    {
        GameObject mSettingsManagerHolder = GameObject.Find("SettingsManager");
        if (mSettingsManagerHolder != null)
        {
            mSettingsManager = mSettingsManagerHolder.GetComponent<SettingsManager>();
        }
        
        GameObject mFBHolderHolder = GameObject.Find("FB_Init");
        if (mFBHolderHolder != null)
        {
            mFBHolder = mFBHolderHolder.GetComponent<FBInit>();
        }
        
        GameObject mFireworksManagerHolder = GameObject.Find("Fireworks");
        if (mFireworksManagerHolder != null)
        {
            mFireworksManager = mFireworksManagerHolder.GetComponent<FireworksManager>();
        }
        
        GameObject mStartAudioHolder = GameObject.Find("StartAudio");
        if (mStartAudioHolder != null)
        {
            mStartAudio = mStartAudioHolder.GetComponent<StartAudio>();
        }
        
        GameObject mPlayAudioHolder = GameObject.Find("PlayAudio");
        if (mPlayAudioHolder != null)
        {
            mPlayAudio = mPlayAudioHolder.GetComponent<PlayAudio>();
        }
        
        // GameObject.Find skips inactive objects, so every lookup must run before any
        // SetActive(false) that could hide its target.
        FBGameOverCanvas = GameObject.Find("FBGameOver");
        FBGameOverCanvas.SetActive(false);
        
        startMenu = GameObject.Find("StartMenu");
        playCanvas = GameObject.Find("PlayCanvas");
		PauseMenu = GameObject.Find ("Pause");
        gameOverCanvas = GameObject.Find("GameOver");
		exitCanvas = GameObject.Find("ExitCanvas");
		settingsCanvas = GameObject.Find("SettingsCanvas");
		leaderBoard = GameObject.Find("LeaderBoard");
        errorCanvas = GameObject.Find("ErrorCanvas");
		SFXCheckBtn = GameObject.Find("SFXCheck");
        SFXUnCheckBtn = GameObject.Find("SFXUnCheck");
        MusicCheckBtn = GameObject.Find("MusicCheck");
        MusicUnCheckBtn = GameObject.Find("MusicUnCheck");
        LBHighScore = GameObject.Find("LeaderBoardHighScore");
        ScrollView = GameObject.Find("ScrollView");
        loadingAnimation = GameObject.Find("LoadingAnimation");
        mFireworks = GameObject.Find("Fireworks");
        
        // Objects not listed in this block keep whatever active state the scene gave them.
        startMenu.SetActive(true);
        playCanvas.SetActive(false);
        PauseMenu.SetActive(false);
        gameOverCanvas.SetActive(false);
        exitCanvas.SetActive(false);
		settingsCanvas.SetActive(false);
		leaderBoard.SetActive(false);
        errorCanvas.SetActive(false);
        mFireworks.SetActive(false);
        
        isOnStartMenu = true;
        isOnGameOverCanvas = false;
        isOnLeaderBoard = false;
        isLeaderBoardShown = false;
        isErrorCanvasShown = false;
        
    }
    
    public void showStartMenu()
    {
        startMenu.SetActive(true);
    }
    
    public void hideStartMenu()
    {
        startMenu.SetActive(false);
    }
    
    public void showPlayCanvas()
    {
        playCanvas.SetActive(true);
    }
    
    public void hidePlayCanvase()
    {
        playCanvas.SetActive(false);
    }
    
    public void showPauseMenu()
    {
        PauseMenu.SetActive(true);
    }
    
    public void hidePauseMenu()
    {
        PauseMenu.SetActive(false);
    }
    
    public void showGameOverCanvas()
    {
        gameOverCanvas.SetActive(true);
        // The Facebook game-over panel is shown only while logged in, and this is rechecked on
        // every call.
        if(Facebook.Unity.FB.IsLoggedIn) {
            FBGameOverCanvas.SetActive(true);
        }
        else {
            FBGameOverCanvas.SetActive(false);
        }
    }
    
    public void hideGameOverCanvas()
    {
        gameOverCanvas.SetActive(false);
    }
	
	public void showExitCanvas()
    {
        exitCanvas.SetActive(true);
    }
	
	public void hideExitCanvas()
    {
        exitCanvas.SetActive(false);
    }
	
	public void showSettingsCanvas()
    {
        settingsCanvas.SetActive(true);
		renderSettings();
    }
	
	public void hideSettingsCanvas()
    {
        settingsCanvas.SetActive(false);
    }

	public void showLeaderBoard()
    {
        leaderBoard.SetActive(true);
        isLeaderBoardShown = true;
        
        // When logged in, the scroll list is shown and scores are requested from FBInit; otherwise
        // the loading animation is hidden and only the local high score is shown.
        if (Facebook.Unity.FB.IsLoggedIn) {
            LBHighScore.SetActive(false);
            ScrollView.SetActive(true);
            // FBInit.queryScores fills the list, and this branch leaves the loading animation as
            // it is.
            mFBHolder.queryScores();
        }
        else {
            loadingAnimation.SetActive(false);
            showLBHighScore();
        }
    }
	
	public void hideLeaderBoard()
    {
        leaderBoard.SetActive(false);
        isLeaderBoardShown = false;
    }
    
    /// <summary>
    /// Both error methods go by the isOn flags that callers set, not by which objects happen to be
    /// active.
    /// </summary>
    public void showErrorCanvas()
    {
        errorCanvas.SetActive(true);
        isErrorCanvasShown = true;
        // The leaderboard is checked apart from the start menu because both flags can be true at
        // once; the screen underneath is hidden behind the error.
        if(isOnStartMenu && !isOnLeaderBoard) {
            hideStartMenu();
        }
        else if(isOnLeaderBoard) {
            hideLeaderBoard();
        }
        else if(isOnGameOverCanvas) {
            hideGameOverCanvas();
        }
    }
    
    public void hideErrorCanvas()
    {
        // If no isOn flag is set, no screen is restored after the error canvas goes.
        errorCanvas.SetActive(false);
        isErrorCanvasShown = false;
        if(isOnStartMenu && !isOnLeaderBoard) {
            showStartMenu();
        }
        else if(isOnLeaderBoard) {
            // Returning to the leaderboard shows the local high score instead of repeating the
            // Facebook query.
            leaderBoard.SetActive(true);
            isLeaderBoardShown = true;
            loadingAnimation.SetActive(false);
            showLBHighScore();
        }
        else if(isOnGameOverCanvas) {
            showGameOverCanvas();
        }
    }
	
    public void setIsOnStartMenu(bool newValue)
    {
        this.isOnStartMenu = newValue;
    }
    
    public bool getIsOnStartMenu()
    {
        return isOnStartMenu;
    }

    public void setIsOnGameOverCanvas(bool newValue)
    {
        this.isOnGameOverCanvas = newValue;
    }
    
    public bool getIsOnGameOverCanvas()
    {
        return isOnGameOverCanvas;
    }
	
	/// <summary>
	/// Reads both statuses from SettingsManager on each call, so the buttons follow the stored
	/// values rather than an older cached copy.
	/// </summary>
	public void renderSettings() {
		MusicStatus = mSettingsManager.getMusicStatus();
		SFXStatus = mSettingsManager.getSFXStatus();
		
		// Status 1 shows the UnCheck button and 0 the Check button; any other value leaves both
		// buttons as they were.
		if ( MusicStatus == 1 ) {
			MusicUnCheckBtn.SetActive ( true );
			MusicCheckBtn.SetActive ( false );  
		}
		else if ( MusicStatus == 0 ) {
			MusicCheckBtn.SetActive ( true );
			MusicUnCheckBtn.SetActive ( false ); 
		}
		
		if( SFXStatus == 1 ) {
			SFXUnCheckBtn.SetActive ( true );
			SFXCheckBtn.SetActive ( false );
		}
		else if( SFXStatus == 0 ){
			SFXCheckBtn.SetActive ( true );
			SFXUnCheckBtn.SetActive ( false );
		}
	}
	
	/// <summary>
	/// Each click stores the new status and redraws the buttons so they stay in step with the
	/// stored setting. The music clicks also set the volume of the music now playing.
	/// </summary>
	public void SFXCheckBtnClick()
	{
		// SFX status 1 silences effects, matching BallSound's check for 0.
		mSettingsManager.setSFXStatus ( 1 );
		renderSettings();
	}
	
	public void SFXUnCheckBtnClick()
	{
		mSettingsManager.setSFXStatus ( 0 );
		renderSettings();		
	}
	
	public void MusicCheckBtnClick() 
	{
		// Music status 1 mutes both tracks with volume 0, and status 0 restores volume 1.
		mSettingsManager.setMusicStatus ( 1 );
		mStartAudio.setVolume ( 0 );
		mPlayAudio.setVolume ( 0 );
		renderSettings();
	}
	
	public void MusicUnCheckBtnClick()
	{
		mSettingsManager.setMusicStatus ( 0 );
		mStartAudio.setVolume ( 1 );
		mPlayAudio.setVolume ( 1 );
		renderSettings();
	}
    
    public void showLoadingAnimation()
    {
        loadingAnimation.SetActive(true);
    }
    
    public void hideLoadingAnimation()
    {
        loadingAnimation.SetActive(false);
    }
    
    public void showFireworks() 
    {
        // The object is activated before its audio starts, and on hide the audio stops before the
        // object is deactivated.
        mFireworks.SetActive(true);
        mFireworksManager.playAudio();
    }
    
    public void hideFireworks()
    {
        mFireworksManager.stopAudio();
        mFireworks.SetActive(false);
    }
    
    /// <summary>
    /// Read by other scripts to see what this class last displayed.
    /// </summary>
    public bool getIsLeaderBoardShown()
    {
        return isLeaderBoardShown;
    }
    
    public bool getIsErrorCanvasShown()
    {
        return isErrorCanvasShown;
    }
    
    public void setIsOnLeaderBoard(bool newValue)
    {
        isOnLeaderBoard = newValue;
    }
    
    public bool getIsOnLeaderBoard()
    {
        return isOnLeaderBoard;
    }
    
    /// <summary>
    /// Swaps the score list for the single local high score; used when not logged in and after an
    /// error.
    /// </summary>
    public void showLBHighScore()
    {
        ScrollView.SetActive(false);
        LBHighScore.SetActive(true);
    }
}
