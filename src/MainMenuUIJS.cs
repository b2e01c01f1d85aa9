/*
 * Builds the main menu from a SWF movie clip on the overlay camera stage and wires its buttons.
 * Play slides the whole menu 750 units left and back returns it to 0, so both views live in one
 * clip. Clips lv1 to lv15 each get hover scaling and a click handler that picks a scene by the
 * clicked clip's name. destoryMainMenu takes the clip off the stage and drops the references.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuUIJS : MonoBehaviour {
	
	private pumpkin.display.Stage myStage;
	
	private pumpkin.display.MovieClip mainMenu;
	
	private pumpkin.display.MovieClip playBtn,backBtn;
	// Use this for initialization
	public virtual void  Start (){
	 
		// With no overlay camera instance the menu is not built and no handlers exist.
		if(MovieClipOverlayCameraBehaviour.instance == null)
		 return;
		myStage =MovieClipOverlayCameraBehaviour.instance.stage;	
		
		addMainMenu();
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		
	}
	
	void onClickPlayBtn(pumpkin.events.MouseEvent e){
		
		// Moving the root clip rather than swapping clips keeps every child button and its
		// listeners in place.
		mainMenu.x = -750;
	}
	
	void onClickBackBtn(pumpkin.events.MouseEvent e){
		mainMenu.x = 0;
	}
	void onClickLvBtn(pumpkin.events.MouseEvent e){
		
		pumpkin.display.MovieClip tar =e.currentTarget as pumpkin.display.MovieClip;
		string name =tar.name;
		// Only the clip named lv1 loads a scene; clicks on lv2 to lv15 reach this handler and do
		// nothing.
		if(name=="lv1")
			Application.LoadLevel("Level1");
	
	}
	
	void onEnterBtn(pumpkin.events.MouseEvent e){
		pumpkin.display.MovieClip tar =e.currentTarget as pumpkin.display.MovieClip;
		 tar.scaleX = 1.2f;
		 tar.scaleY = 1.2f;
	}
	
	void onExitBtn(pumpkin.events.MouseEvent e){
		pumpkin.display.MovieClip tar =e.currentTarget as pumpkin.display.MovieClip;
		 tar.scaleX = 1;
		 tar.scaleY = 1;
	}
	
	public virtual void addMainMenu(){
		 mainMenu = new pumpkin.display.MovieClip("Images/MenuAsset.swf:MainMenuImg");
		 myStage.addChild(this.mainMenu);  
		 mainMenu.x =0;
		 mainMenu.y =0;
		 mainMenu.mouseChildrenEnabled =true;
		 
		 playBtn =mainMenu.getChildByName<pumpkin.display.MovieClip>("playBtn");
		 
		 // stop() holds playBtn on its current frame instead of letting its timeline play.
		 playBtn.stop();
		 playBtn.addEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, ev => onClickPlayBtn((pumpkin.events.MouseEvent)ev));
		 playBtn.addEventListener(pumpkin.events.MouseEvent.MOUSE_ENTER, ev => onEnterBtn((pumpkin.events.MouseEvent)ev));		
	     playBtn.addEventListener(pumpkin.events.MouseEvent.MOUSE_LEAVE, ev => onExitBtn((pumpkin.events.MouseEvent)ev));
		
		 backBtn =mainMenu.getChildByName<pumpkin.display.MovieClip>("backBtn");
		 backBtn.addEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, ev => onClickBackBtn((pumpkin.events.MouseEvent)ev));
		 setAddMouseHoverEvent(backBtn);
		
		 pumpkin.display.MovieClip tar = null ;
	    // i runs from 1 to 15, so string.Concat builds lv1 through lv15; for example, i = 3 gives
	    // lv3.
	    for( int i =1;i<16;i++){
			string tarName =string.Concat("lv",i);
			tar = mainMenu.getChildByName<pumpkin.display.MovieClip>(tarName);
			setAddMouseHoverEvent(tar);
			setAddLvBtnEvent(tar);
		} 
	}
	
	public virtual void destoryMainMenu(){
		playBtn.removeEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, ev => onClickPlayBtn((pumpkin.events.MouseEvent)ev));
		backBtn.removeEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, ev => onClickBackBtn((pumpkin.events.MouseEvent)ev));
		playBtn.removeEventListener(pumpkin.events.MouseEvent.MOUSE_ENTER, ev => onEnterBtn((pumpkin.events.MouseEvent)ev));		
	    playBtn.removeEventListener(pumpkin.events.MouseEvent.MOUSE_LEAVE, ev => onExitBtn((pumpkin.events.MouseEvent)ev));
		
		// Removing the clip from the stage takes its buttons off screen; the fields are then
		// nulled, so a later call needs addMainMenu to run first.
		myStage.removeChild(mainMenu);
		
		playBtn = null;
		backBtn = null;
		mainMenu = null;
	}
	
	public virtual void  setAddMouseHoverEvent (pumpkin.display.MovieClip tar){
			tar.addEventListener(pumpkin.events.MouseEvent.MOUSE_ENTER, ev => onEnterBtn((pumpkin.events.MouseEvent)ev));		
	    	tar.addEventListener(pumpkin.events.MouseEvent.MOUSE_LEAVE, ev => onExitBtn((pumpkin.events.MouseEvent)ev));
	}
	
	public virtual void  setAddLvBtnEvent (pumpkin.display.MovieClip tar){
			tar.addEventListener(pumpkin.events.MouseEvent.MOUSE_DOWN, ev => onClickLvBtn((pumpkin.events.MouseEvent)ev));
	}
	public virtual void  Main (){
		
	}
}
