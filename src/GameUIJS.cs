/*
 * Builds the in-game overlay from a SWF movie clip on the shared overlay camera stage and runs a
 * pause menu on it. Start fetches the stage and calls addGameUI, which finds the named child
 * clips, hides the menu items and attaches mouse handlers. The click handlers only flip isPause
 * and show or hide items, and Update and FixedUpdate turn that flag into Time.timeScale.
 */
using UnityEngine;

[System.Serializable]
public class GameUIJS : MonoBehaviour {
	
	private pumpkin.display.Stage myStage;
	
	private pumpkin.display.MovieClip gameUI;
	
	private pumpkin.display.MovieClip pauseBtn;
	
	private pumpkin.display.MovieClip resumeBtn,restartBtn,quitBtn,moreBtn,coverImg;
	
	/// <summary>
	/// Single source of pause state; Time.timeScale is derived from it every frame rather than set
	/// in the click handlers.
	/// </summary>
	private bool isPause;
	
	// Use this for initialization
	public virtual void  Start (){
	 
		// Without the overlay camera there is no stage to add to, so the UI is never built and
		// isPause stays false, leaving the game running.
		if(MovieClipOverlayCameraBehaviour.instance == null)
		 {
		     Debug.Log(MovieClipOverlayCameraBehaviour.instance);
		     return;
		 }
		 myStage = MovieClipOverlayCameraBehaviour.instance.stage;	
		 addGameUI();
	  
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	  // Update still runs while Time.timeScale is 0, so this keeps reapplying the flag when paused
	  // and sets 1 again once resume clears it.
	  if(isPause)
	    Time.timeScale=0;
	  else 
	    Time.timeScale=1;

	}
	
	public virtual void  FixedUpdate (){
	   if(isPause)
	    Time.timeScale=0;
	  else 
	    Time.timeScale=1;
	}
	
	/// <summary>
	/// Pausing reveals the resume, restart, quit and more buttons plus the cover image, which were
	/// hidden in addGameUI; pressing pause again resumes as the resume button does.
	/// </summary>
	public virtual void  onClickPause (pumpkin.events.MouseEvent e){
	
          if(isPause)
            onClickResume(e);
          else {
            isPause=true;
	           unHideMC(resumeBtn);
	           unHideMC(restartBtn);
	           unHideMC(quitBtn);
	           unHideMC(moreBtn);
	           unHideMC(coverImg);
	         }
	}
	
	void  onEnterBtn (pumpkin.events.MouseEvent e){
	  // Reading currentTarget lets one handler serve every button passed to setAddMouseHoverEvent;
	  // onExitBtn resets the 1.2 scale to 1.
	  pumpkin.display.MovieClip tar =e.currentTarget  as pumpkin.display.MovieClip;
		 tar.scaleX = 1.2f;
		 tar.scaleY = 1.2f;
		  
	}
	
	void  onExitBtn (pumpkin.events.MouseEvent e){
		  pumpkin.display.MovieClip tar =e.currentTarget  as pumpkin.display.MovieClip;
		 tar.scaleX = 1;
		 tar.scaleY = 1;
	}
	
	void  onClickResume (pumpkin.events.MouseEvent e){
		 isPause = false;
     hideMC(resumeBtn);
     hideMC(restartBtn);
     hideMC(quitBtn);
     hideMC(moreBtn);		 
     hideMC(coverImg);	
	}
	
	void  onClickQuit (pumpkin.events.MouseEvent e){
	
		Application.LoadLevel("MenuScene");
	}
	
	void  onClickRestart (pumpkin.events.MouseEvent e){
	// Reloading the current scene by name rebuilds this component with isPause false, so its
	// Update sets timeScale back to 1.
	Application.LoadLevel(Application.loadedLevelName);
	}
	
	public virtual void  addGameUI (){
	   gameUI = new pumpkin.display.MovieClip("Images/GameMenu.swf:GameMenuImg");
		myStage.addChild(this.gameUI);  
		gameUI.x =0;
		gameUI.y =0;
		
		// Lookups go by instance name inside the GameMenuImg symbol, so renaming a clip in the SWF
		// breaks the matching line here.
		pauseBtn = gameUI.getChildByName<pumpkin.display.MovieClip>("pauseBtn");
		
		pauseBtn.addEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, ev => onClickPause((pumpkin.events.MouseEvent)ev));
		
		resumeBtn =gameUI.getChildByName<pumpkin.display.MovieClip>("resumeBtn");
		restartBtn =gameUI.getChildByName<pumpkin.display.MovieClip>("restartBtn");
		quitBtn =gameUI.getChildByName<pumpkin.display.MovieClip>("quitBtn");
		moreBtn =gameUI.getChildByName<pumpkin.display.MovieClip>("moreBtn");	
		coverImg =gameUI.getChildByName<pumpkin.display.MovieClip>("coverImg");	
		
		// Menu items start hidden so only the pause button is shown and clickable until the game
		// is paused.
		hideMC(resumeBtn);
		hideMC(restartBtn);
		hideMC(quitBtn);
		hideMC(moreBtn);		 
		hideMC(coverImg);		
		
		setAddMouseHoverEvent(resumeBtn);
		setAddMouseHoverEvent(pauseBtn);
		setAddMouseHoverEvent(restartBtn);
		setAddMouseHoverEvent(quitBtn);
		setAddMouseHoverEvent(moreBtn);
		
		resumeBtn.addEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, ev => onClickResume((pumpkin.events.MouseEvent)ev));
		quitBtn.addEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, ev => onClickQuit((pumpkin.events.MouseEvent)ev));
		restartBtn.addEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, ev => onClickRestart((pumpkin.events.MouseEvent)ev));
		
	}
	
	public virtual void  setAddMouseHoverEvent (pumpkin.display.MovieClip tar){
		tar.addEventListener(pumpkin.events.MouseEvent.MOUSE_ENTER, ev => onEnterBtn((pumpkin.events.MouseEvent)ev));	
		tar.addEventListener(pumpkin.events.MouseEvent.MOUSE_LEAVE, ev => onExitBtn((pumpkin.events.MouseEvent)ev));
	}
	
	public virtual void  hideMC (pumpkin.display.MovieClip tar){
		tar.visible = false;
		// Clearing mouseEnabled as well keeps a hidden button from taking clicks or hover events.
		tar.mouseEnabled = false;
	}
	
	public virtual void  unHideMC (pumpkin.display.MovieClip tar){
		tar.visible = true;
		tar.mouseEnabled = true;
	}
	
	public virtual void  Main (){
		
	}
}
