/*
 * Finds dictionary words that pass through the cell where the current letter stopped, first down
 * its column and then along its row, and queues their cells for removal. Each scan collects runs
 * of occupied cells into the shared words list. It expands each run into every substring of two or
 * more letters and orders them longest first. It then hands them to initLettersDestroyList, which
 * keeps only the first one found in the word list for its length. Both scans append to the same
 * lettersToDestroyList in gameDataRef, so a column word and a row word can be removed in one
 * update. StateUpdate then picks the next state from whether that list is empty.
 */
using System;
using System.Collections.Generic;
using Assets.scripts.Interface;
using Assets.scripts.GameStatsScripts;
using UnityEngine;

namespace Assets.scripts.States
{
	public class WordFindingState : IStateBase
	{
		private GameStateManagr stateManager;
		
		/// <summary>
		/// Scratch list of runs found by the current scan. Each fetch method fills it, processes it
		/// and clears it before returning, so runs from the column scan never reach the row scan.
		/// </summary>
		private List<Word> words = new List<Word>();
		
		public WordFindingState (GameStateManagr stateManager_ref){
            stateManager = stateManager_ref;
			Debug.Log ("Constructing WordFinding State");
		}
		
		/// <summary>
		/// The column scan runs before the row scan, and both only append. When each scan finds a
		/// word, the row's word is the one left in multiplyingFactor and passed last to
		/// setCurrentWord.
		/// </summary>
		public void StateUpdate (){
            fetchAllWordsInColumn(stateManager.gameDataRef.currentColumn);
			fetchAllWordsInRow(stateManager.gameDataRef.currentRow);

            // No word was found. The next letter is brought in, unless play is paused; in that
            // case the pause flag is cleared and control goes back to LetterMovementState.
            if (stateManager.gameDataRef.lettersToDestroyList.Count == 0)
            {
                stateManager.gameDataRef.lettersToDestroyList.Clear();
                if (!stateManager.gameDataRef.isPaused)
                {
                    // Moves the current cell back to row 0, column 3, which is the cell
                    // tutorialInstantiateState checks and marks when it spawns a letter.
                    stateManager.gameDataRef.currentRow = 0;
                    stateManager.gameDataRef.currentColumn = 3;
                    Debug.Log("switching state from WordFinding to InstantiateState");
                    stateManager.gameDataRef.isPaused = false;
					stateManager.SwitchState(InstantiateState.getInstance(stateManager));
                }else {
                    stateManager.gameDataRef.isPaused = false;
                    stateManager.SwitchState(new LetterMovementState(stateManager));
                }

            }
            else
            {
                // The reset list is built while lettersToDestroyList still holds the found cells,
                // because initWordsToResetArray reads that list to find the letters above them.
                initWordsToResetArray();
				stateManager.SwitchState(new WordDestructionAndResetState(stateManager));
            }
		}
		
		public void ShowIt(){
			
		}

		/// <summary>
		/// Scans one row left to right. Empty cells, a current letter that is still falling, and
		/// the '^', '()' and '&lt;&gt;' pieces all count as breaks. Every run of two or more
		/// letters is stored as a Word with inclusive start and end columns.
		/// </summary>
		private void fetchAllWordsInRow(int Row){
            GameData.GridCell startIndex = null;
            GameData.GridCell endIndex   = null;
			string str = string.Empty;
			for(int i=Row;i<=Row;i++){
				// The bound is inclusive, so totalColumnsCount is the last column index, not the
				// number of columns.
				for(int j=0;j<=stateManager.gameDataRef.totalColumnsCount;j++){
                    // The landed cell counts as empty while the cell below it is empty, so a letter
                    // still falling is not read as part of a word and ends the run.
					if(stateManager.gameDataRef.gridArray[i,j] && !(stateManager.gameDataRef.currentRow == i && stateManager.gameDataRef.currentColumn == j && (i + 1 <= stateManager.gameDataRef.totalRowsCount) && (!stateManager.gameDataRef.gridArray[i + 1, j])) && (!stateManager.gameDataRef.lettersArray[i, j].name.Equals("^") && !stateManager.gameDataRef.lettersArray[i, j].name.Equals("()") && !stateManager.gameDataRef.lettersArray[i, j].name.Equals("<>"))){
						if(startIndex==null)
							startIndex = new GameData.GridCell(){rowIndex=i,columnIndex=j};
							
							str+= stateManager.gameDataRef.lettersArray[i,j].name;
					}else{
						// A break closes the run at the previous column, and a single letter is
						// dropped. Example: letters in columns 1 to 3 with column 4 empty give a
						// run ending at column 3.
						if(str.Length>1){
							endIndex = new GameData.GridCell(){rowIndex=i,columnIndex=j-1};
							words.Add(new Word(){startIndex=startIndex,endIndex=endIndex,word = str});
						}
						startIndex = null;
						str = string.Empty;
					}
				}
                // A run that reaches the last column has no break after it, so it is closed here
                // with the last column as its end.
                if (str.Length > 1)
                {
                    endIndex = new GameData.GridCell() { rowIndex = Row, columnIndex = stateManager.gameDataRef.totalColumnsCount };
					words.Add(new Word(){startIndex=startIndex,endIndex=endIndex,word = str});
					startIndex = null;
					str = string.Empty;
                }
			}

			// Each run is handled on its own, so a row with two separate runs can remove one word
			// from each.
			for(int i=0;i<words.Count;i++){
				List<Word> combs = getCombinationsByRow(words[i]);
				combs = sortArray(combs);
				initLettersDestroyList(combs);
			}
			
			words.Clear();
		}

        /// <summary>
        /// Selection sort by word length, longest first, done in place on the given list, which is
        /// also returned. Example: lengths 2, 4, 3 end up as 4, 3, 2.
        /// </summary>
        private List<Word> sortArray(List<Word> coms)
		{
			for(int i=0;i<coms.Count;i++){
				int maxIndex = i;
				for(int j=i;j<coms.Count;j++){
					if(coms[maxIndex].word.Length<coms[j].word.Length)
					{
						maxIndex = j;
					}
				}
				Word temp = coms[i];
				coms[i] = coms[maxIndex];
				coms[maxIndex] = temp;
			}
			return coms;
		}

        /// <summary>
        /// Checks substrings in list order and acts on the first match only. On a match it updates
        /// stats, sets multiplyingFactor, adds the word's cells to lettersToDestroyList and reports
        /// the word to the level. Because the list is sorted longest first, the longest dictionary
        /// word in a run wins.
        /// </summary>
        private void initLettersDestroyList(List<Word> coms)
		{
			
			bool checkFlag = false;
			for(int i=0;i<coms.Count;i++){
				// Only lengths 3 to 10 are looked up, so two-letter substrings and longer strings
				// never match.
				if(coms[i].word.Length==3){
                    if (stateManager.gameDataRef.threeLettersWordList.Contains(coms[i].word))
                    {
						checkFlag = true;
						// Per-length counters exist only for lengths 3 to 6. Longer words still
						// raise WordsCount below.
						GameStatsManager.getInstance().fetchGameStats().ThreeLetterWordCount = GameStatsManager.getInstance().fetchGameStats().ThreeLetterWordCount+1;
					}				
				}else if(coms[i].word.Length==4){
					if(stateManager.gameDataRef.fourLettersWordList.Contains(coms[i].word)){
						checkFlag = true;
						GameStatsManager.getInstance().fetchGameStats().FourLetterWordCount = GameStatsManager.getInstance().fetchGameStats().FourLetterWordCount+1;
					}
				}else if(coms[i].word.Length==5){
					if(stateManager.gameDataRef.fiveLettersWordList.Contains(coms[i].word)){
						checkFlag = true;
						GameStatsManager.getInstance().fetchGameStats().FiveLetterWordCount = GameStatsManager.getInstance().fetchGameStats().FiveLetterWordCount+1;
					}
				}else if(coms[i].word.Length==6){
					if(stateManager.gameDataRef.sixLettersWordList.Contains(coms[i].word)){
						checkFlag = true;
						GameStatsManager.getInstance().fetchGameStats().SixLetterWordCount = GameStatsManager.getInstance().fetchGameStats().SixLetterWordCount+1;
					}
				}else if(coms[i].word.Length==7){
					if(stateManager.gameDataRef.sevenLettersWordList.Contains(coms[i].word)){
						checkFlag = true;
					}
				}else if(coms[i].word.Length==8){
					if(stateManager.gameDataRef.eightLettersWordList.Contains(coms[i].word)){
						checkFlag = true;
					}
				}else if(coms[i].word.Length==9){
					if(stateManager.gameDataRef.nineLettersWordList.Contains(coms[i].word)){
						checkFlag = true;
					}
				}else if(coms[i].word.Length==10){
					if(stateManager.gameDataRef.tenLettersWordList.Contains(coms[i].word)){
						checkFlag = true;
					}
				}
				if(checkFlag)
				{
					GameStatsManager.getInstance().fetchGameStats().WordsCount = GameStatsManager.getInstance().fetchGameStats().WordsCount+1;
					// The factor is ten per letter, so a five-letter word gives 50. A word found
					// later in the same update overwrites it.
					stateManager.gameDataRef.multiplyingFactor = (coms[i].word.Length) * 10;
					// Walks the rectangle from start cell to end cell. Since a word lies in one
					// row or one column, this covers just its cells.
					for(int j=coms[i].startIndex.rowIndex;j<=coms[i].endIndex.rowIndex;j++){
						for(int k=coms[i].startIndex.columnIndex;k<=coms[i].endIndex.columnIndex;k++){
							bool flag = false;
							// Duplicate check, so a cell shared by a column word and a row word is
							// listed once.
							for (int p = 0; p < stateManager.gameDataRef.lettersToDestroyList.Count; p++)
							{
								if(stateManager.gameDataRef.lettersToDestroyList[p].columnIndex == k && stateManager.gameDataRef.lettersToDestroyList[p].rowIndex == j){
									flag = true;
								}
							}
							if(!flag){
                                // While paused, the current letter's own cell is left out of the
                                // list even when it is part of the word.
                                if (stateManager.gameDataRef.isPaused && stateManager.gameDataRef.currentRow == j && stateManager.gameDataRef.currentColumn == k) {
                                    Debug.Log("WordFinidingState: currentLetter destruction check");
                                    continue;
                                }
                               
								stateManager.gameDataRef.lettersToDestroyList.Add(new GameData.GridCell(){rowIndex=j,columnIndex=k});
							}
						}
					}
					if(!stateManager.levelsRef.getIsCompleted()){
						stateManager.levelsRef.setCurrentWord(coms[i].word);
					}
					// Pushes i past the end so the loop stops after the first matching word.
					i+=coms.Count;
				}
			}
		}

        /// <summary>
        /// For every cell to be destroyed, walks up the same column to row 0 and adds each occupied
        /// cell to lettersToResetList. Cells that are themselves being destroyed, and cells already
        /// listed, are skipped.
        /// </summary>
        private void initWordsToResetArray()
        {
            for (int i = 0; i < stateManager.gameDataRef.lettersToDestroyList.Count; i++)
            {
                for (int j = stateManager.gameDataRef.lettersToDestroyList[i].rowIndex, k = stateManager.gameDataRef.lettersToDestroyList[i].columnIndex; j >= 0; j--)
                {
                    if (stateManager.gameDataRef.gridArray[j, k] && isNotDestructiveLetter(j, k))
                    {
                        bool flag = false;
                        for (int p = 0; p < stateManager.gameDataRef.lettersToResetList.Count; p++)
                        {
                            if(stateManager.gameDataRef.lettersToResetList[p].columnIndex == k && stateManager.gameDataRef.lettersToResetList[p].rowIndex == j){
                                flag = true;
                            }
                        }
                        if(!flag){

                            // While paused, the current letter's cell is not added, matching its
                            // exclusion from the destroy list.
                            if (stateManager.gameDataRef.isPaused && stateManager.gameDataRef.currentRow == j && stateManager.gameDataRef.currentColumn == k) {
                                continue;
                            }
                            stateManager.gameDataRef.lettersToResetList.Add(new GameData.GridCell() { rowIndex = j, columnIndex = k });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when the cell appears in lettersToDestroyList, found by a linear search
        /// over that list.
        /// </summary>
        private bool isNotDestructiveLetter(int row, int col)
        {
            for (int i = 0; i < stateManager.gameDataRef.lettersToDestroyList.Count; i++)
            {
                if (stateManager.gameDataRef.lettersToDestroyList[i].columnIndex == col && stateManager.gameDataRef.lettersToDestroyList[i].rowIndex == row)
                {
                    return false;
                }
            }

            return true;
        }
        
        /// <summary>
        /// Lists every substring of length two or more from a row run, together with the columns it
        /// covers; i is the start offset and j is how many letters are cut from the end. Example:
        /// 'CATS' spanning columns 2 to 5 yields CATS 2-5, CAT 2-4, CA 2-3, ATS 3-5, AT 3-4 and TS
        /// 4-5.
        /// </summary>
        private List<Word>  getCombinationsByRow(Word str){
			
			List<Word> combs = new List<Word>();
			
			for(int i = 0; i < str.word.Length-1; i++){
				// endColumn starts one past the end column and is decremented before use, so the
				// first substring ends at the run's own end column.
				int endColumn =str.endIndex.columnIndex+1;
				for(int j= 0; j < str.word.Length-i-1; j++){
					endColumn--;
					string tempStr = str.word.Substring(i, str.word.Length-j-i);					
					combs.Add(new Word() {
						startIndex = new GameData.GridCell(){rowIndex = str.startIndex.rowIndex,columnIndex = (str.startIndex.columnIndex+i)},
						endIndex = new GameData.GridCell(){rowIndex = str.endIndex.rowIndex,columnIndex = endColumn},
						word = tempStr
					});
				}
			}
			return combs;
        }
		
		/// <summary>
		/// Scans one column top to bottom and builds at most one run from it, using the first
		/// character of each occupied cell's name.
		/// </summary>
		private void fetchAllWordsInColumn(int col)
		{
			string str = string.Empty;
			GameData.GridCell startIndex = null;
			GameData.GridCell endIndex = null;
			for(int i=0;i<=stateManager.gameDataRef.totalRowsCount;i++){
				for(int j=col;j<=col;j++){
                    // Leaves out the current letter while the cell below it is empty, so a letter
                    // that is still falling is not read as part of a word.
                    if (stateManager.gameDataRef.gridArray[i, j] && (stateManager.gameDataRef.currentRow == i && stateManager.gameDataRef.currentColumn == j && (i + 1 <= stateManager.gameDataRef.totalRowsCount) && (!stateManager.gameDataRef.gridArray[i + 1, j])))
                    {
                        continue;
                    }
                    // Empty cells do not break the run here. The row indexes given to substrings
                    // match real cells only when the occupied cells form one unbroken stack that
                    // reaches the last row.
                    if (stateManager.gameDataRef.gridArray[i, j]) {
                        if(startIndex==null)
                            startIndex = new GameData.GridCell(){rowIndex=i,columnIndex=j};
                        
                        // One character a cell, so "()" and "<>" keep the string as long as the run.
                        str+= stateManager.gameDataRef.lettersArray[i,j].name[0];
                    }
				}
			}
			if(str.Length>1){
                // The run is taken to end at the last row, so its end index is totalRowsCount
                // rather than the last row read.
                endIndex = new GameData.GridCell() { rowIndex = stateManager.gameDataRef.totalRowsCount, columnIndex = col };
				words.Add(new Word(){startIndex=startIndex,endIndex=endIndex,word = str});
			}
			startIndex = null;
			str = string.Empty;
			
			for(int i=0;i<words.Count;i++){
				List<Word> combs = getColumnCombinations(words[i]);
				combs = sortArray(combs);
				initLettersDestroyList(combs);
			}
			words.Clear();
		}

		/// <summary>
		/// Same substring expansion as getCombinationsByRow, but it moves start and end rows
		/// instead of columns. Example: 'DOG' in rows 7 to 9 gives DOG 7-9, DO 7-8 and OG 8-9.
		/// </summary>
		private List<Word> getColumnCombinations(Word str){

				List<Word> combs = new List<Word>();
				for(int i = 0; i < str.word.Length-1; i++){
					int endRow =str.endIndex.rowIndex+1;
					for(int j= 0; j < str.word.Length-i-1; j++){
						endRow--;
						string tempStr = str.word.Substring(i, str.word.Length-j-i);
						combs.Add(new Word() {
							startIndex = new GameData.GridCell(){rowIndex = str.startIndex.rowIndex+i,columnIndex = str.startIndex.columnIndex},
							endIndex = new GameData.GridCell(){rowIndex = endRow,columnIndex = str.endIndex.columnIndex},
							word = tempStr
						});
					}
				}
				return combs;
			
		}
		
		/// <summary>
		/// A run or substring with its first and last cell, both inclusive, and its letters.
		/// </summary>
		public class Word{
			public GameData.GridCell startIndex;
			public GameData.GridCell endIndex;
			public string word;
		}
	}
}
