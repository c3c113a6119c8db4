/*
 * Treats each child of its object as a level and keeps only the current one active. Game-end, back
 * and restart events log a failure and return to level 0. Truck completion advances
 * GlobalValues.currentLevel, raises onLevelComplete and activates the next child.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
		public delegate void LevelComplete (int index , int levelCount);

		public static event LevelComplete onLevelComplete;
		int totalLevels ;

		// Use this for initialization
		void Start () {
			totalLevels = transform.childCount;
			ChangeLevel (0);
		}

		void OnEnable(){
			TruckPhysics.onGameEnd += OnLevelFail;
			UIManager.clickBackBtn += OnLevelFail;
			UIManager.clickRestartBtn += OnLevelFail;
			TruckMovement.onLevelCompleted += OnLevelComplete;
		}

		void OnDisable(){
			TruckPhysics.onGameEnd -= OnLevelFail;
			UIManager.clickBackBtn -= OnLevelFail;
			UIManager.clickRestartBtn -= OnLevelFail;
			TruckMovement.onLevelCompleted -= OnLevelComplete;
		}
	 
		void OnLevelFail () {
			// Analytics names are 1-based, e.g. level index 0 logs LevelFail1.
			GAHelper.NewDesignEvent("GamePlay:LevelFail" + (GlobalValues.currentLevel + 1));
			GlobalValues.currentLevel = 0;
			ChangeLevel (GlobalValues.currentLevel);
		}
	
		void OnLevelComplete ()
		{
			GAHelper.NewDesignEvent("GamePlay:LevelComplete" + (GlobalValues.currentLevel + 1));
			GlobalValues.currentLevel ++;
			GlobalValues.isAccelrating = false;
			// Passes the new index and the last valid index, e.g. 3 children give 2.
			if (onLevelComplete != null)
				onLevelComplete (GlobalValues.currentLevel, totalLevels - 1);

			ChangeLevel (GlobalValues.currentLevel);
		}

		void ChangeLevel (int index)
		{
			GAHelper.NewDesignEvent("GamePlay:LevelStart" + (index + 1));
			for (int i = 0; i < totalLevels; i++) {
					transform.GetChild(i).gameObject.SetActive(i == index);
			}
		}
}
