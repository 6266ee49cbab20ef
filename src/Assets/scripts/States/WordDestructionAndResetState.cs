/*
 * Clears dictionary words from the letter grid after a piece settles, then chooses the next game
 * state. StateUpdate drives it each frame. DestroyAndResetLetters removes the queued cells and
 * adds their score. animationCompleted then drops the letters above through initResetLetters and
 * rescans with recheckGrid, which can call DestroyAndResetLetters again so chained words clear in
 * turn. The scans share the words scratch list with the gameDataRef lists lettersToDestroyList and
 * lettersToResetList, and the reset list must be built while the doomed cells are still marked in
 * gridArray. After a bomb the drop and rescan wait 0.4 s for the animation; other destructions go
 * on at once.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Assets.scripts.Interface;
using Assets.scripts.GameStatsScripts;
using Assets.scripts.States;
using Assets.scripts.States.tutorialScript;

namespace Assets.scripts.States
{
    public class WordDestructionAndResetState : IStateBase
    {
        private GameStateManagr stateManager;

        /// <summary>
        /// World-space vertical distance a letter moves for each row it drops, cached from
        /// gameDataRef when the state is built.
        /// </summary>
        private float jumpDistance;

        /// <summary>
        /// Delay in seconds between the start of a bomb destruction and the drop-and-rescan step in
        /// animationCompleted.
        /// </summary>
        private float timeInterval = 0.4f;

        /// <summary>
        /// Deadline for animationCompleted; -1 is the sentinel for no deadline pending.
        /// </summary>
        private float initialTime = -1f;

        /// <summary>
        /// Scratch list of letter runs found by the row and column scans; each scan empties it when
        /// done, so runs never carry over between rows or columns.
        /// </summary>
        private List<Word> words = new List<Word>();

        /// <summary>
        /// Popup position written by calculatePopupCenter and read when DestroyAndResetLetters
        /// spawns the score popup.
        /// </summary>
        private float scoreXAxis;

        private float scoreYAxis;

        private int destroyedLettersCount;

        /// <summary>
        /// Template text mesh for the score popup; a new copy of it is instantiated for each
        /// scoring destruction, with its text and color set first.
        /// </summary>
        private tk2dTextMesh scorePopup;

        private GameStatsDto stats;

        /// <summary>
        /// Caches jumpDistance and the popup template from gameDataRef, so later changes to those
        /// gameDataRef values are not seen by this instance.
        /// </summary>
        public WordDestructionAndResetState(GameStateManagr stateManager_ref)
        {
            stateManager = stateManager_ref;
            jumpDistance = stateManager.gameDataRef.jumpDistance;
            Debug.Log("Constructing WordDestructionAndReset State");
            scorePopup = stateManager.gameDataRef.scorePopupText;
        } //  End of Constructor Function.

        public void StateUpdate()
        {
            // A deadline is armed only when none is pending and an animation is running, which
            // happens after a bomb destruction sets isAnimationRunning.
            if (initialTime == -1 && stateManager.gameDataRef.isAnimationRunning)
            {
                initialTime = Time.time + timeInterval;
            }
            // initialTime goes back to -1 once the deadline has passed, so animationCompleted runs
            // once for each animation.
            if (Time.time >= initialTime && initialTime != -1)
            {
                initialTime = -1;
                animationCompleted();
            }
            // While the animation plays, no new destruction or state change happens; the frame
            // waits for the deadline above.
            if (stateManager.gameDataRef.isAnimationRunning)
            {
                return;
            }
            // Pending work is handled in a fixed order: queued destructions first, then letters
            // waiting to fall, then level completion, then game over, and only then the next
            // piece.
            if (stateManager.gameDataRef.lettersToDestroyList.Count > 0)
            {
                DestroyAndResetLetters();
            }
            else if (stateManager.gameDataRef.lettersToResetList.Count > 0)
            {
                initResetLetters();
            }
            else if (stateManager.levelsRef.getIsCompleted())
            {
                // The completion flag is cleared before switching, so it does not carry over into
                // the next state.
                stateManager.levelsRef.setIsCompleted(false);
                stateManager.SwitchState(new LevelCompleteState(stateManager));
            }
            else if (stateManager.levelsRef.isGameOver())
            {
                stateManager.levelsRef.setIsCompleted(false);
                stateManager.SwitchState(new GameOverState(stateManager));
            }
            else
            {
                // Marks whichever tutorial was active as shown and clears both lists before this
                // state hands over control.
                checkIfTutorialCleared();
                stateManager.gameDataRef.lettersToDestroyList.Clear();
                stateManager.gameDataRef.lettersToResetList.Clear();

                // A new piece is spawned when play is not paused, or when the moving brick was
                // destroyed outside the bomb tutorial; otherwise the paused piece resumes or the
                // tutorial views are reset.
                if (!stateManager.gameDataRef.isPaused || (stateManager.gameDataRef.isMovingBrickDestroyed  && !stateManager.gameDataRef.isBombTutorialMode ))
                {
                    // The next piece starts at row 0, column 3.
                    stateManager.gameDataRef.currentRow = 0;
                    stateManager.gameDataRef.currentColumn = 3;                    
                    stateManager.gameDataRef.isPaused = false;
                    stateManager.SwitchState(InstantiateState.getInstance(stateManager));
                }
                else
                {
                    // Outside every tutorial mode the paused piece resumes in LetterMovementState;
                    // inside one, all three flags are cleared and tutorialManagerState resets the
                    // views instead of switching state.
                    if (!stateManager.gameDataRef.isVericalPillTutorialMode && !stateManager.gameDataRef.isHorizontalPillTutorialMode && !stateManager.gameDataRef.isBombTutorialMode)
                    {
                        stateManager.gameDataRef.isPaused = false;                        
                        stateManager.SwitchState(new LetterMovementState(stateManager));
                    }
                    else
                    {
                        stateManager.gameDataRef.isVericalPillTutorialMode = false;
                        stateManager.gameDataRef.isHorizontalPillTutorialMode = false;
                        stateManager.gameDataRef.isBombTutorialMode = false;
                        tutorialManagerState tms = new tutorialManagerState();
                        tms.resetViews(stateManager);
                    }
                }
            }
        }

        /// <summary>
        /// Only the first active tutorial mode, checked as vertical, horizontal, then bomb, is
        /// marked shown, with its flag saved through statsManager.
        /// </summary>
        public void checkIfTutorialCleared()
        {
            if (stateManager.gameDataRef.isVericalPillTutorialMode)
            {
                stats = stateManager.statsManager.fetchGameStats();
                stats.IsVerticalTutorialShowed = true;
                stateManager.statsManager.saveGameState(stats);
            }
            else if (stateManager.gameDataRef.isHorizontalPillTutorialMode)
            {
                stats = stateManager.statsManager.fetchGameStats();
                stats.IsHorizontalTutorialShowed = true;
                stateManager.statsManager.saveGameState(stats);
            }
            else if (stateManager.gameDataRef.isBombTutorialMode)
            {
                stats = stateManager.statsManager.fetchGameStats();
                stats.IsBombTutorialShowed = true;
                stateManager.statsManager.saveGameState(stats);
            }
        }

        public void ShowIt()
        {
        }

        /// <summary>
        /// Removes every queued cell from both grid arrays, sums the letter scores and adds them
        /// times multiplyingFactor to the displayed score. The list must not be empty when
        /// multiplyingFactor is above zero, because the popup uses its first and last entries. For
        /// a bomb it sets isAnimationRunning and leaves the follow-up to StateUpdate; otherwise it
        /// calls animationCompleted directly.
        /// </summary>
        public void DestroyAndResetLetters()
        {
            int sc = 0;

            int num = stateManager.gameDataRef.lettersToDestroyList.Count;
            // The popup center is computed before the loop because calculatePopupCenter reads the
            // letters that the loop is about to null out.
            if (stateManager.gameDataRef.multiplyingFactor > 0)
                calculatePopupCenter(stateManager.gameDataRef.lettersToDestroyList[0].rowIndex, stateManager.gameDataRef.lettersToDestroyList[0].columnIndex, stateManager.gameDataRef.lettersToDestroyList[num - 1].rowIndex, stateManager.gameDataRef.lettersToDestroyList[num - 1].columnIndex);
            for (int j = 0; j < stateManager.gameDataRef.lettersToDestroyList.Count; j++)
            {
                // A bomb marks the animation as running, so StateUpdate waits timeInterval before
                // animationCompleted drops the letters and rescans.
                if (stateManager.gameDataRef.isBomb)
                {
                    stateManager.gameDataRef.isAnimationRunning = true;
                }
                if (j == 0 && GameStateManagr.managerInstance.gameDataRef.isSoundEnabled)
                {
                    stateManager.au_smokeMusic.Play();
                }
                int rIndex = stateManager.gameDataRef.lettersToDestroyList[j].rowIndex;
                int cIndex = stateManager.gameDataRef.lettersToDestroyList[j].columnIndex;


                // A queued cell whose letter is already gone is skipped and adds nothing to the
                // score.
                if (stateManager.gameDataRef.lettersArray[rIndex, cIndex] == null)
                    continue;

                if (!stateManager.gameDataRef.lettersArray[rIndex, cIndex].letterGameObject.name.Equals("<>") && !stateManager.gameDataRef.lettersArray[rIndex, cIndex].letterGameObject.name.Equals("^"))
                {
                    tk2dSpriteAnimator sprite = stateManager.gameDataRef.lettersArray[rIndex, cIndex].letterGameObject.GetComponent<tk2dSpriteAnimator>();
                    tk2dSpriteAnimationClip[] anims = sprite.Library.clips;
                    sprite.Play(anims[0]);
                }
                sc += stateManager.gameDataRef.lettersArray[rIndex, cIndex].score;
                if (!stateManager.gameDataRef.lettersArray[rIndex, cIndex].letterGameObject.name.Equals("<>") && !stateManager.gameDataRef.lettersArray[rIndex, cIndex].letterGameObject.name.Equals("^"))
                {
                    // Letters are destroyed 0.5 s later so the smoke clip started above can play
                    // first; "<>" and "^" objects are removed at once.
                    GameObject.Destroy(stateManager.gameDataRef.lettersArray[rIndex, cIndex].letterGameObject, 0.5f);
                }
                else
                {
                    GameObject.Destroy(stateManager.gameDataRef.lettersArray[rIndex, cIndex].letterGameObject);
                }
                // gridArray and lettersArray are cleared together so that the occupancy flags and
                // letter references stay in step for the scans that follow.
                stateManager.gameDataRef.lettersArray[rIndex, cIndex] = null;
                stateManager.gameDataRef.gridArray[rIndex, cIndex] = false;

            }
            // The running score is stored only as the text of scoreText and parsed back here, so
            // that text must hold a plain integer. Example: text "40", letter scores 2 + 1 + 3 =
            // 6, factor 2: new text "52" and popup "<word>, +12pts".
            int score = Convert.ToInt32(stateManager.gameDataRef.scoreText.text);
            stateManager.gameDataRef.scoreText.text = Convert.ToString(score + (sc * stateManager.gameDataRef.multiplyingFactor));
            Debug.Log("<:<:<: scoreText: " + stateManager.gameDataRef.scoreText.text);
            if (stateManager.gameDataRef.multiplyingFactor > 0)
            {
                scorePopup.text = stateManager.levelsRef.getCurrentWord() + ", +" + (sc * stateManager.gameDataRef.multiplyingFactor) + "pts";
                GameObject.Instantiate(scorePopup.gameObject, new Vector3(scoreXAxis, scoreYAxis, -3.0f), Quaternion.identity);
            }
            // The factor falls back to 1 after each destruction, so chained words found by later
            // rescans score at 1 unless it is set again.
            stateManager.gameDataRef.multiplyingFactor = 1;
            // Without a bomb the drop and rescan happen at once, inside this call.
            if (!stateManager.gameDataRef.isBomb)
                animationCompleted();
        }

        private void AnimationEventDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip, int frameNum)
        {

        }

        /// <summary>
        /// Runs once the destruction is finished: it drops the letters, clears both lists and
        /// rescans the grid. The rescan can destroy new words and re-enter this method, so chained
        /// words resolve within the call. A NullReferenceException during the rescan is logged and
        /// the animation flags are still reset.
        /// </summary>
        private void animationCompleted()
        {
            // This must run before the lists are cleared, because it reads lettersToResetList.
            initResetLetters();
            try
            {
                stateManager.gameDataRef.lettersToDestroyList.Clear();
                stateManager.gameDataRef.lettersToResetList.Clear();
                recheckGrid();
                // Level completion is checked only when it is not already set, after all chained
                // words have been cleared.
                if (!stateManager.levelsRef.getIsCompleted())
                {
                    stateManager.levelsRef.isLevelCompleted();
                }
            }
            catch (NullReferenceException e)
            {
                Debug.Log("null while rescanning the grid: " + e.ToString());
            }
            stateManager.gameDataRef.isAnimationRunning = false;
            stateManager.gameDataRef.isBomb = false;
        }

        /// <summary>
        /// Drops each listed letter into the space below it. initWordsToResetArray lists lower
        /// cells before higher ones in each column, so the lower letters fall first and make room
        /// for those above. A listed cell whose letter is gone makes moveObjectOneStepDown throw
        /// when the cell below is empty; the catch logs it and goes on to the next cell.
        /// </summary>
        private void initResetLetters()
        {
            for (int i = 0; i < stateManager.gameDataRef.lettersToResetList.Count; i++)
            {
                try
                {
                    int x = stateManager.gameDataRef.lettersToResetList[i].rowIndex;
                    int y = stateManager.gameDataRef.lettersToResetList[i].columnIndex;
                    // The letter steps down one row at a time until it meets an occupied cell or
                    // reaches the last row; moveObjectOneStepDown does nothing when the cell below
                    // is taken.
                    while (x + 1 <= stateManager.gameDataRef.totalRowsCount)
                    {//  if there is space available inplace of the destroyed letter, we move the upper letter one step down

                        moveObjectOneStepDown(x, y);
                        x++;
                    }
                }
                catch (NullReferenceException e)
                {
                    Debug.Log("null, something is wrong in resetLettersList: " + e.ToString());
                }
            }
        }

        /// <summary>
        /// Places and colors the score popup from the letter midway between the first and last
        /// destroyed cells. When no letter sits in that cell, it uses a fixed point and white.
        /// </summary>
        public void calculatePopupCenter(int startX, int startY, int endX, int endY)
        {
            // The division is integer division, done before CeilToInt, so the midpoint rounds
            // down. Example: rows 2 and 5 give 7 / 2 = 3, so the row is 3.
            int row = Mathf.CeilToInt((startX + endX) / 2);
            int col = Mathf.CeilToInt((startY + endY) / 2);
            if (stateManager.gameDataRef.lettersArray[row, col] == null)
            {
                this.scoreXAxis = 1.47f;
                this.scoreYAxis = 2.18f;
            }
            else if (col == 0)
            {
                // In column 0 the popup is moved 0.74 units right of the letter.
                this.scoreXAxis = stateManager.gameDataRef.lettersArray[row, col].letterGameObject.transform.position.x;
                this.scoreYAxis = stateManager.gameDataRef.lettersArray[row, col].letterGameObject.transform.position.y;
                this.scoreXAxis += 0.74f;

            }
            else if (col == stateManager.gameDataRef.totalColumnsCount)
            {
                this.scoreXAxis = stateManager.gameDataRef.lettersArray[row, col].letterGameObject.transform.position.x;
                this.scoreYAxis = stateManager.gameDataRef.lettersArray[row, col].letterGameObject.transform.position.y;
                this.scoreXAxis -= 0.74f;
            }
            else if (row == stateManager.gameDataRef.totalRowsCount && col > 3)
            {
                this.scoreXAxis = stateManager.gameDataRef.lettersArray[row, col].letterGameObject.transform.position.x;
                this.scoreYAxis = stateManager.gameDataRef.lettersArray[row, col].letterGameObject.transform.position.y;
                this.scoreXAxis -= 0.74f;
            }
            else
            {
                this.scoreXAxis = stateManager.gameDataRef.lettersArray[row, col].letterGameObject.transform.position.x;
                this.scoreYAxis = stateManager.gameDataRef.lettersArray[row, col].letterGameObject.transform.position.y;
            }
            if (stateManager.gameDataRef.lettersArray[row, col] != null)
            {
                // The popup takes the midpoint letter's sprite color, alpha included.
                float R = stateManager.gameDataRef.lettersArray[row, col].letterGameObject.GetComponent<tk2dSprite>().color.r;
                float G = stateManager.gameDataRef.lettersArray[row, col].letterGameObject.GetComponent<tk2dSprite>().color.g;
                float B = stateManager.gameDataRef.lettersArray[row, col].letterGameObject.GetComponent<tk2dSprite>().color.b;
                float A = stateManager.gameDataRef.lettersArray[row, col].letterGameObject.GetComponent<tk2dSprite>().color.a;
                scorePopup.color = new Color(R, G, B, A);
            }
            else
            {
                scorePopup.color = new Color(1, 1, 1, 1);
            }

        }


        /// <summary>
        /// Moves one letter down one row if gridArray marks the cell below as free. The caller must
        /// keep row + 1 within the last row index, and gridArray and lettersArray must agree for
        /// that column. Example: a letter at (4,2) with (5,2) free moves down by jumpDistance into
        /// (5,2), and (4,2) becomes empty.
        /// </summary>
        public void moveObjectOneStepDown(int row, int column)
        {
            if (!stateManager.gameDataRef.gridArray[row + 1, column])
            {
                Vector3 position = stateManager.gameDataRef.lettersArray[row, column].letterGameObject.transform.position;

                position.y = stateManager.gameDataRef.lettersArray[row, column].letterGameObject.transform.position.y - jumpDistance;

                stateManager.gameDataRef.lettersArray[row, column].letterGameObject.transform.position = position;
                stateManager.gameDataRef.lettersArray[row + 1, column] = stateManager.gameDataRef.lettersArray[row, column];
                stateManager.gameDataRef.lettersArray[row, column] = null;
                stateManager.gameDataRef.gridArray[row, column] = false;
                stateManager.gameDataRef.gridArray[row + 1, column] = true;
            }
        }

        /// <summary>
        /// totalRowsCount and totalColumnsCount are used as the last valid index, so every loop
        /// bound here is inclusive. Rows are scanned bottom to top and columns left to right, with
        /// each scan adding its matches to lettersToDestroyList.
        /// </summary>
        public void recheckGrid()
        {
            for (int i = stateManager.gameDataRef.totalRowsCount; i >= 0; i--)
            {
                fetchAllWordsInRow(i);
            }
            for (int j = 0; j <= stateManager.gameDataRef.totalColumnsCount; j++)
            {
                fetchAllWordsInColumn(j);
            }
            if (stateManager.gameDataRef.lettersToDestroyList.Count > 0)
            {
                // The reset list is built before DestroyAndResetLetters runs, because it looks for
                // the letters still marked in gridArray above each destroyed cell.
                initWordsToResetArray();
                words.Clear();
                DestroyAndResetLetters();
            }
        }

        /// <summary>
        /// Splits one row into runs of adjacent occupied cells, records runs of two or more, then
        /// tests every sub-run against the dictionaries, longest first.
        /// </summary>
        private void fetchAllWordsInRow(int Row)
        {
            GameData.GridCell startIndex = null;
            GameData.GridCell endIndex = null;
            string str = string.Empty;
            // This loop body runs exactly once, with i equal to Row.
            for (int i = Row; i <= Row; i++)
            {
                for (int j = 0; j <= stateManager.gameDataRef.totalColumnsCount; j++)
                {
                    // The cell of the piece under control counts as empty while it still has empty
                    // space below it, so a letter that is still falling cannot make a word and
                    // ends the run. The bound check on i + 1 keeps the bottom row inside the array.
                    if (stateManager.gameDataRef.gridArray[i, j] && !(stateManager.gameDataRef.currentRow == i && stateManager.gameDataRef.currentColumn == j && i + 1 <= stateManager.gameDataRef.totalRowsCount && !stateManager.gameDataRef.gridArray[i + 1, j]))
                    {
                        if (startIndex == null)
                        {
                            startIndex = new GameData.GridCell
                            {
                                rowIndex = i,
                                columnIndex = j
                            };
                        }
                        // One character a cell, so "()" and "<>" keep the string as long as the run.
                        str = str + stateManager.gameDataRef.lettersArray[i, j].name[0];
                    }
                    else
                    {
                        // An empty cell closes the current run. Single letters are dropped, and
                        // startIndex and str are reset so the next run starts clean.
                        if (str.Length > 1)
                        {
                            endIndex = new GameData.GridCell
                            {
                                rowIndex = i,
                                columnIndex = j - 1
                            };
                            words.Add(new Word
                            {
                                startIndex = startIndex,
                                endIndex = endIndex,
                                word = str
                            });
                        }
                        startIndex = null;
                        str = string.Empty;
                    }
                }
                // A run that reaches the right edge has no empty cell to close it, so it is
                // recorded here with the last column as its end.
                if (str.Length > 1)
                {
                    endIndex = new GameData.GridCell
                    {
                        rowIndex = Row,
                        columnIndex = stateManager.gameDataRef.totalColumnsCount
                    };
                    words.Add(new Word
                    {
                        startIndex = startIndex,
                        endIndex = endIndex,
                        word = str
                    });
                    startIndex = null;
                    str = string.Empty;
                }
            }

            // Each run is tested on its own, so one run gives at most one word. Several words in
            // the same row can still each be destroyed.
            for (int k = 0; k < words.Count; k++)
            {
                List<Word> combinationsByRow = getCombinationsByRow(words[k]);
                combinationsByRow = sortArray(combinationsByRow);
                initLettersDestroyList(combinationsByRow);
            }
            words.Clear();
        }

        /// <summary>
        /// In-place selection sort by descending word length that returns the same list. Swaps can
        /// reorder words of equal length, and initLettersDestroyList takes the first match, so the
        /// longest dictionary word in a run wins.
        /// </summary>
        private List<Word> sortArray(List<Word> coms)
        {
            for (int i = 0; i < coms.Count; i++)
            {
                int max = i;
                for (int j = i; j < coms.Count; j++)
                {
                    if (coms[max].word.Length < coms[j].word.Length)
                    {
                        max = j;
                    }
                }
                Word temp = coms[i];
                coms[i] = coms[max];
                coms[max] = temp;
            }
            return coms;
        }

        /// <summary>
        /// Unlike the row scan, an empty cell does not end the run here. Every occupied cell in the
        /// column is joined into one string, and the run is taken to end on the bottom row.
        /// Example: letters at rows 7, 8 and 9 with last row 9 give one run from row 7 to row 9.
        /// </summary>
        private void fetchAllWordsInColumn(int col)
        {
            string str = string.Empty;
            GameData.GridCell startIndex = null;
            GameData.GridCell endIndex = null;
            for (int i = 0; i <= stateManager.gameDataRef.totalRowsCount; i++)
            {
                for (int j = col; j <= col; j++)
                {
                    // The piece under control is skipped while it still has free space below it,
                    // so a falling letter does not join a column word.
                    if (stateManager.gameDataRef.gridArray[i, j] && stateManager.gameDataRef.currentRow == i && stateManager.gameDataRef.currentColumn == j && i + 1 <= stateManager.gameDataRef.totalRowsCount && !stateManager.gameDataRef.gridArray[i + 1, j])
                    {
                        continue;
                    }
                    if (stateManager.gameDataRef.gridArray[i, j])
                    {
                        if (startIndex == null)
                        {
                            startIndex = new GameData.GridCell
                            {
                                rowIndex = i,
                                columnIndex = j
                            };
                        }
                        // One character a cell, so "()" and "<>" keep the string as long as the run.
                        str += stateManager.gameDataRef.lettersArray[i, j].name[0];
                    }
                }
            }
            if (str.Length > 1)
            {
                endIndex = new GameData.GridCell
                {
                    rowIndex = stateManager.gameDataRef.totalRowsCount,
                    columnIndex = col
                };
                words.Add(new Word
                {
                    startIndex = startIndex,
                    endIndex = endIndex,
                    word = str
                });
            }
            startIndex = null;
            str = string.Empty;
            for (int k = 0; k < words.Count; k++)
            {
                List<Word> columnCombinations = getColumnCombinations(words[k]);
                columnCombinations = sortArray(columnCombinations);
                initLettersDestroyList(columnCombinations);
            }
            words.Clear();
        }

        /// <summary>
        /// Lists every contiguous substring of length two or more, with its rows, taken from a
        /// vertical run. Example: "CATS" at rows 6-9 gives CATS 6-9, CAT 6-8, CA 6-7, ATS 7-9, AT
        /// 7-8 and TS 8-9, which is n(n-1)/2 = 6 entries.
        /// </summary>
        private List<Word> getColumnCombinations(Word str)
        {
            List<Word> list = new List<Word>();
            for (int i = 0; i < str.word.Length - 1; i++)
            {
                // endRow starts one past the run's end and drops by one for each shorter
                // substring, so the substring for j ends j rows above the run's end.
                int endRow = str.endIndex.rowIndex + 1;
                for (int j = 0; j < str.word.Length - i - 1; j++)
                {
                    endRow--;
                    string item = str.word.Substring(i, str.word.Length - j - i);
                    list.Add(new Word
                    {
                        startIndex = new GameData.GridCell
                        {
                            rowIndex = str.startIndex.rowIndex + i,
                            columnIndex = str.startIndex.columnIndex
                        },
                        endIndex = new GameData.GridCell
                        {
                            rowIndex = endRow,
                            columnIndex = str.endIndex.columnIndex
                        },
                        word = item
                    });
                }
            }
            return list;
        }

        /// <summary>
        /// Takes the first candidate found in its length's dictionary, queues all its cells for
        /// destruction and stops. Only lengths 3 to 10 are looked up, so two-letter candidates
        /// never match.
        /// </summary>
        private void initLettersDestroyList(List<Word> coms)
        {
            bool flag = false;
            for (int i = 0; i < coms.Count; i++)
            {
                switch (coms[i].word.Length)
                {
                    case 3:
                        if (stateManager.gameDataRef.threeLettersWordList.Contains(coms[i].word))
                        {
                            flag = true;
                            // Per-length counters are kept for lengths 3 to 6 only; WordsCount
                            // below counts every match.
                            GameStatsManager.getInstance().fetchGameStats().ThreeLetterWordCount++;
                        }
                        break;
                    case 4:
                        if (stateManager.gameDataRef.fourLettersWordList.Contains(coms[i].word))
                        {
                            flag = true;
                            GameStatsManager.getInstance().fetchGameStats().FourLetterWordCount++;
                        }
                        break;
                    case 5:
                        if (stateManager.gameDataRef.fiveLettersWordList.Contains(coms[i].word))
                        {
                            flag = true;
                            GameStatsManager.getInstance().fetchGameStats().FiveLetterWordCount++;
                        }
                        break;
                    case 6:
                        if (stateManager.gameDataRef.sixLettersWordList.Contains(coms[i].word))
                        {
                            flag = true;
                            GameStatsManager.getInstance().fetchGameStats().SixLetterWordCount++;
                        }
                        break;
                    case 7:
                        if (stateManager.gameDataRef.sevenLettersWordList.Contains(coms[i].word))
                        {
                            flag = true;
                        }
                        break;
                    case 8:
                        if (stateManager.gameDataRef.eightLettersWordList.Contains(coms[i].word))
                        {
                            flag = true;
                        }
                        break;
                    case 9:
                        if (stateManager.gameDataRef.nineLettersWordList.Contains(coms[i].word))
                        {
                            flag = true;
                        }
                        break;
                    case 10:
                        if (stateManager.gameDataRef.tenLettersWordList.Contains(coms[i].word))
                        {
                            flag = true;
                        }
                        break;
                }
                if (flag)
                {
                    GameStatsManager.getInstance().fetchGameStats().WordsCount++;
                    // The start-to-end loops cover a single row or column, since candidates come
                    // from one row or one column. Cells already queued by an earlier word, such as
                    // a crossing row and column word, are not queued twice.
                    for (int j = coms[i].startIndex.rowIndex; j <= coms[i].endIndex.rowIndex; j++)
                    {
                        for (int k = coms[i].startIndex.columnIndex; k <= coms[i].endIndex.columnIndex; k++)
                        {
                            bool isAlreadyExist = false;
                            for (int l = 0; l < stateManager.gameDataRef.lettersToDestroyList.Count; l++)
                            {
                                if (stateManager.gameDataRef.lettersToDestroyList[l].rowIndex == j && stateManager.gameDataRef.lettersToDestroyList[l].columnIndex == k)
                                {
                                    isAlreadyExist = true;
                                }
                            }
                            
                            if (!isAlreadyExist)
                            {
                                stateManager.gameDataRef.lettersToDestroyList.Add(new GameData.GridCell
                                {
                                    rowIndex = j,
                                    columnIndex = k
                                });
                            }
                        }
                    }
                    // The matched word becomes the level's current word, and the score popup shows
                    // it, unless the level is already completed.
                    if (!stateManager.levelsRef.getIsCompleted())
                    {
                        stateManager.levelsRef.setCurrentWord(coms[i].word);
                    }
                    // Pushing i past the end exits the loop after the first match, so flag never
                    // has to be reset.
                    i += coms.Count;
                }
            }
        }

        /// <summary>
        /// For each destroyed cell, walks up its column to row 0 and lists every occupied cell
        /// above it, lowest first and without duplicates. The paused piece under control is left
        /// out, so it does not fall with the settled letters.
        /// </summary>
        private void initWordsToResetArray()
        {
            for (int i = 0; i < stateManager.gameDataRef.lettersToDestroyList.Count; i++)
            {
                int rowIndex = stateManager.gameDataRef.lettersToDestroyList[i].rowIndex;
                int col = stateManager.gameDataRef.lettersToDestroyList[i].columnIndex;
                while (rowIndex >= 0)
                {
                    // Only the destroyed cell's own row is skipped. The listing happens before
                    // destruction, so the occupied cells found above it are the letters that will
                    // need to fall.
                    if (stateManager.gameDataRef.gridArray[rowIndex, col] && rowIndex != stateManager.gameDataRef.lettersToDestroyList[i].rowIndex)
                    {
                        bool flag = false;
                        for (int j = 0; j < stateManager.gameDataRef.lettersToResetList.Count; j++)
                        {
                            if (stateManager.gameDataRef.lettersToResetList[j].rowIndex == rowIndex && stateManager.gameDataRef.lettersToResetList[j].columnIndex == col)
                            {
                                flag = true;
                            }
                        }
                        if (!flag)
                        {
                            if (!(stateManager.gameDataRef.isPaused && stateManager.gameDataRef.currentRow == rowIndex && stateManager.gameDataRef.currentColumn == col))
                            {
                                stateManager.gameDataRef.lettersToResetList.Add(new GameData.GridCell
                                {
                                    rowIndex = rowIndex,
                                    columnIndex = col
                                });
                            }
                        }
                    }
                    rowIndex--;
                }
            }
        }

        /// <summary>
        /// Row version of getColumnCombinations: it lists each substring of length two or more with
        /// its columns. Example: "DOG" at columns 2-4 gives DOG 2-4, DO 2-3 and OG 3-4.
        /// </summary>
        private List<Word> getCombinationsByRow(Word str)
        {
            List<Word> list = new List<Word>();
            for (int i = 0; i < str.word.Length - 1; i++)
            {
                int endColumn = str.endIndex.columnIndex + 1;
                for (int j = 0; j < str.word.Length - i - 1; j++)
                {
                    endColumn--;
                    string item = str.word.Substring(i, str.word.Length - j - i);
                    list.Add(new Word
                    {
                        startIndex = new GameData.GridCell
                        {
                            rowIndex = str.startIndex.rowIndex,
                            columnIndex = str.startIndex.columnIndex + i
                        },
                        endIndex = new GameData.GridCell
                        {
                            rowIndex = str.endIndex.rowIndex,
                            columnIndex = endColumn
                        },
                        word = item
                    });
                }
            }
            return list;
        }

        /// <summary>
        /// A candidate word with its first and last grid cells, both inclusive.
        /// </summary>
        public class Word
        {
            public GameData.GridCell startIndex;

            public GameData.GridCell endIndex;

            public string word;
        }
    } // End Of Class.
}
