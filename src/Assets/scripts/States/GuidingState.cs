/*
 * Shows the guiding board with the level target for three seconds before play starts. The
 * constructor clears the three tutorial-mode flags and hides the left arrow. The first StateUpdate
 * pauses the game and shows the board, and a later frame past the deadline unpauses, hides it and
 * hands over to the shared InstantiateState.
 */
using UnityEngine;
using Assets.scripts.Interface;
using Assets.scripts.States.tutorialScript;

 namespace Assets.scripts.States
{
	 public class GuidingState:IStateBase
	{
		 public GameStateManagr managerInstance;
		 tk2dSprite guidingKingSprite;
		 tk2dTextMesh guidingKingText;
		GuidingKingScript guidingScript;
		 float initialTime;
		 // waiting time for level start
		public  tk2dTextMesh targetScore;
        float timeInterval=3f;
       
        public GuidingState(GameStateManagr instance)
        {
            managerInstance = instance;
            guidingKingText = managerInstance.guidingKingText;
            guidingKingSprite = managerInstance.guidingKingSprite;
            targetScore = managerInstance.targetScore;

            // All tutorial references are false in the begining
            GameStateManagr.managerInstance.gameDataRef.isHorizontalPillTutorialMode = false;
			GameStateManagr.managerInstance.gameDataRef.isVericalPillTutorialMode = false;
			GameStateManagr.managerInstance.gameDataRef.isBombTutorialMode = false;
			
			Debug.Log("Constructing GuidingState");
	            ( GameStateManagr.managerInstance.leftArrow).gameObject.SetActive(false);
	            // Only z changes, to 5; x and y are kept.
	            GameStateManagr.managerInstance.leftArrow.transform.position = new Vector3(GameStateManagr.managerInstance.leftArrow.transform.position.x, GameStateManagr.managerInstance.leftArrow.transform.position.y, 5f);
		}
		
		 public void StateUpdate(){
			
			// A null guidingScript marks the first frame. It is fetched here, so this block runs
			// once and the deadline is three seconds after that frame's Time.time.
			if(guidingScript==null){
				managerInstance.gameDataRef.isPaused=true;
				guidingKingText.text = targetScore.text;
				guidingScript = guidingKingSprite.gameObject.GetComponent<GuidingKingScript>();
				guidingScript.showGuidingBoard=true;
				initialTime = Time.time+timeInterval;
			}else if(Time.time >= initialTime){
				managerInstance.gameDataRef.isPaused = false;
				guidingScript.showGuidingBoard=false;
				// getInstance recomputes the next-letter window, wrapping to the list start when
				// it would run past the end.
				managerInstance.SwitchState(InstantiateState.getInstance(managerInstance));	
			}
        
           
            
		}
		
		 public void ShowIt(){}
		
	}
}
