/*
 * Plays a tutorial pop-up in three stages: a character sprite slides left, then the message sprite
 * grows, then the tutorial text and one hint arrow appear. Update advances one step per timer tick
 * while isAnimationRunning is true. It clears that flag when done and does nothing after that.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Xml.Serialization;
using Assets.scripts.States;

public class messagepopUpScript : MonoBehaviour {
	
	public float timeInterval = 0.5f;
	/// <summary>
	/// Time of the next step; each step sets it to the current time plus timeInterval.
	/// </summary>
	float timeToExpand;
	public float expandInterval = 0.5f;
	public GameObject kidSprite;
	private tk2dSprite messageSprite;
	public bool isAnimationRunning = true;
	public tk2dSprite leftArrow;
	public tk2dSprite rightArrow;
	/// <summary>
	/// A growing step clears this and then the else branch sets it again. So the pop-up finishes on
	/// the first step in which neither scale grows, after at least one earlier grow step.
	/// </summary>
	private bool isAnimCompleted = false;
	// Use this for initialization
	void Start () {
		timeToExpand = Time.time+timeInterval;
		messageSprite = GetComponent<tk2dSprite>();
		Debug.Log ("messagePopUp Start()");
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log ("downArrow: "+GameStateManagr.managerInstance.downArrow.transform.position);
		if(Time.time>=timeToExpand &&   isAnimationRunning){
			timeToExpand = Time.time+timeInterval;
			
			// Slide phase: the sprite moves 0.05 units left per step until x reaches 2.733599. At
			// the default 0.5 s interval that is 0.1 units a second.
			if(kidSprite.transform.position.x > 2.733599f){
				kidSprite.transform.position = new Vector3(kidSprite.transform.position.x - 0.05f,kidSprite.transform.position.y,kidSprite.transform.position.z);		
			}else{
				// The grow phase uses expandInterval from here on.
				timeInterval = expandInterval;
				// Width grows 0.05 per step up to 2.42563 and height 0.016 per step up to 1.0;
				// each stops on its own.
				if(messageSprite.scale.x<2.42563f){
					messageSprite.scale = new Vector3(messageSprite.scale.x+0.05f,messageSprite.scale.y,messageSprite.scale.z);
					isAnimCompleted = false;
				}
				
				if(messageSprite.scale.y<1.0f){
					messageSprite.scale = new Vector3(messageSprite.scale.x,messageSprite.scale.y+0.016f,messageSprite.scale.z);
					isAnimCompleted = false;
				}
				if(isAnimCompleted){
                    Debug.Log("isAnim Completed");

                    GameStateManagr.managerInstance.tutorialTextUp.gameObject.SetActive(true);
                    GameStateManagr.managerInstance.tutorialTextUp.enabled = true;
                    Debug.Log("showing left Arrow");

                        // Only one arrow is shown, chosen by the first tutorial flag that is set.
                        // Vertical pill gives the right arrow, horizontal pill or bomb gives the
                        // down arrow, and anything else gives the left arrow; each is moved to z
                        // -2 first.
                        if (GameStateManagr.managerInstance.gameDataRef.isVericalPillTutorialMode)
                        {
                        Debug.Log("condition 1");
                            rightArrow.transform.position = new Vector3(rightArrow.transform.position.x, rightArrow.transform.position.y, -2f);
                            rightArrow.gameObject.SetActive(true);
                        }
                        else if (GameStateManagr.managerInstance.gameDataRef.isHorizontalPillTutorialMode)
                        {
                        Debug.Log("condition 2");
                            GameStateManagr.managerInstance.downArrow.transform.position = new Vector3(GameStateManagr.managerInstance.downArrow.transform.position.x, GameStateManagr.managerInstance.downArrow.transform.position.y, -2f);
                            GameStateManagr.managerInstance.downArrow.gameObject.SetActive(true);
                        Debug.Log("downArrow: " + GameStateManagr.managerInstance.downArrow.transform.position);

                    }
                    else if (GameStateManagr.managerInstance.gameDataRef.isBombTutorialMode)
                    {
                        Debug.Log("condition 3");
                        GameStateManagr.managerInstance.downArrow.transform.position = new Vector3(GameStateManagr.managerInstance.downArrow.transform.position.x, GameStateManagr.managerInstance.downArrow.transform.position.y, -2f);
                        GameStateManagr.managerInstance.downArrow.gameObject.SetActive(true);
                        Debug.Log("downArrow: " + GameStateManagr.managerInstance.downArrow.transform.position);

                    }
                    else
                        {
                        Debug.Log("condition 4");
                            leftArrow.transform.position = new Vector3(leftArrow.transform.position.x, leftArrow.transform.position.y, -2f);
                            leftArrow.gameObject.SetActive(true);
                        }

                        // Stops further steps, so the finish branch runs once.
                        isAnimationRunning = false;
				}else{
					isAnimCompleted = true;
				}
			}			
		}
		
	}
	
	
}
