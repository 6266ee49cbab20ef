/*
 * Handles one bomb detonation on the letter grid in a single pass, then hands control to
 * WordDestructionAndResetState. StateUpdate picks the blast shape from the bomb type and collects
 * the cells to remove into gameDataRef.lettersToDestroyList. It then collects into
 * lettersToResetList the occupied cells lying between each removed cell and row 0 in the same
 * column, and only after that clears the bomb cell itself. All results live on the shared
 * gameDataRef, including isMovingBrickDestroyed, which is raised when the brick at currentRow,
 * currentColumn falls inside the blast. The lists are appended to and never cleared here.
 */
using Assets.scripts.Interface;
using Assets.scripts.States;
using UnityEngine;



namespace Assets.scripts.States
{
    public class BombDestructionState : IStateBase
    {
        /// <summary>
        /// Shared manager. Every list, grid and flag this state reads or writes is reached through
        /// its gameDataRef, and calling SwitchState on it ends this state.
        /// </summary>
        GameStateManagr stateManager;

        /// <summary>
        /// Grid position of the letter that triggered the bomb, used as indices into both gridArray
        /// and lettersArray.
        /// </summary>
        private int bombRow, bombColumn;
        /// <summary>
        /// Compared against the three BOMB_TYPE_ constants of gameDataRef. The constructor always
        /// overwrites the initial -3. A value matching none of them adds no neighbours, so only the
        /// bomb cell itself is cleared.
        /// </summary>
        private int type = -3;


        /// <summary>
        /// Only stores its arguments; no grid work happens until StateUpdate.
        /// </summary>
        public BombDestructionState(GameStateManagr stateManager_ref, int row, int column,int bombType)
        {
            stateManager = stateManager_ref;
            bombRow = row; bombColumn = column;
            type = bombType;

            Debug.Log("Constructing BombDestruction State: " + type);
        }

        /// <summary>
        /// The order of steps is fixed. The destroy list must be complete before
        /// initWordsToResetArray runs, because that method tests membership in it.
        /// initWordsToResetArray must run before blast, because it appends the bomb cell that blast
        /// then removes as the last entry.
        /// </summary>
        public void StateUpdate()
        {
            // Exactly one builder runs, chosen by checking row, then column, then block.
            if (type == stateManager.gameDataRef.BOMB_TYPE_FULL_ROW)
            {
                initRowDestroyList();
            }
            else if (type == stateManager.gameDataRef.BOMB_TYPE_FULL_COLUMN)
            {
                initColumnDestroyList();
            }
            else if (type == stateManager.gameDataRef.BOMB_TYPE_BLOCK)
            {
                initBlockDestroyList();
                Debug.Log("destroyList Count: " + stateManager.gameDataRef.lettersToDestroyList.Count);
            }

            // Diagnostic dump only; neither logging loop changes any list.
            Debug.Log("?????????????????????????start?????????????????????????????????");
            for (int i = 0; i < stateManager.gameDataRef.lettersToDestroyList.Count; i++)
            {
                Debug.Log("destroying: " + stateManager.gameDataRef.lettersToDestroyList[i].rowIndex + " , " + stateManager.gameDataRef.lettersToDestroyList[i].columnIndex);
                
            }

            initWordsToResetArray();

            // At this point the last destroy-list entry is the bomb cell appended by
            // initWordsToResetArray, and blast removes exactly that entry.
            blast(type);

            for (int i = 0; i < stateManager.gameDataRef.lettersToResetList.Count; i++)
            {
                Debug.Log("resetLeters: " + stateManager.gameDataRef.lettersToResetList[i].rowIndex + " , " + stateManager.gameDataRef.lettersToResetList[i].columnIndex);
            }
            Debug.Log("???????????????????????end???????????????????????????????????");
            Debug.Log("BD-isPaused: " + stateManager.gameDataRef.isPaused);
            // The destroy list, the reset list and isMovingBrickDestroyed stay on gameDataRef
            // after the switch.
            stateManager.SwitchState(new WordDestructionAndResetState(stateManager));
        }

        /// <summary>
        /// Empty: this state draws nothing of its own.
        /// </summary>
        public void ShowIt()
        {
            
        }

        /// <summary>
        /// Plays the wave and destruction clips for row and column bombs only, then removes the
        /// bomb letter itself. The other cells in the destroy list are not touched here.
        /// </summary>
        public void blast(int type)
        {
            if (type == stateManager.gameDataRef.BOMB_TYPE_FULL_ROW || type == stateManager.gameDataRef.BOMB_TYPE_FULL_COLUMN)
            {
                // After playing, all four animator and clip references are set to null. A later
                // row or column blast therefore needs them assigned again before it reaches this
                // call.
                GameStateManagr.managerInstance.gameDataRef.wavesAnimator.Play(GameStateManagr.managerInstance.gameDataRef.wavesClip);

                if (GameStateManagr.managerInstance.gameDataRef.destructionAnimator != null)
                {
                    GameStateManagr.managerInstance.gameDataRef.destructionAnimator.Play(GameStateManagr.managerInstance.gameDataRef.destructionClip);
                }

                GameStateManagr.managerInstance.gameDataRef.wavesAnimator = null;
                GameStateManagr.managerInstance.gameDataRef.destructionAnimator = null;
                GameStateManagr.managerInstance.gameDataRef.wavesClip = null;
                GameStateManagr.managerInstance.gameDataRef.destructionClip = null;
            }

            // For a block bomb, initBlockDestroyList had already appended the bomb cell once, so
            // one copy stays in the list after this removal. For row and column bombs the builders
            // skip the bomb cell, so no copy stays.
            stateManager.gameDataRef.lettersToDestroyList.RemoveAt(stateManager.gameDataRef.lettersToDestroyList.Count - 1);

            // The GameObject is destroyed after a 0.8 second delay, while the grid slot is freed
            // at once. Grid logic therefore sees the cell as empty before the letter disappears.
            GameObject.Destroy(stateManager.gameDataRef.lettersArray[bombRow, bombColumn].letterGameObject, 0.8f);
            
            stateManager.gameDataRef.gridArray[bombRow, bombColumn] = false;
            stateManager.gameDataRef.lettersArray[bombRow, bombColumn] = null;
            
        }

        /// <summary>
        /// Adds every occupied cell of bombRow except the bomb's own column. The loop runs to
        /// totalColumnsCount inclusive, so that count is treated as the last valid column index,
        /// matching the edge tests in initBlockDestroyList.
        /// </summary>
        public void initRowDestroyList()
        {
            for (int j = 0; j <= stateManager.gameDataRef.totalColumnsCount; j++)
            {
                // A cell counts as occupied only when its grid flag is set and a letter object is
                // present.
                if (stateManager.gameDataRef.gridArray[bombRow, j] && stateManager.gameDataRef.lettersArray[bombRow, j] != null)
                {
                    // account for the bomb initiator letter.. dont add it
                    if (j == bombColumn)
                    {
                        continue;
                    }

                    // Raises isMovingBrickDestroyed when the cell being added sits at currentRow,
                    // currentColumn, which happens when the brick lies in the bomb's row.
                    if (j == bombColumn || j == stateManager.gameDataRef.currentColumn && stateManager.gameDataRef.currentRow == bombRow) {
                        stateManager.gameDataRef.isMovingBrickDestroyed = true;
                    }

                    stateManager.gameDataRef.lettersToDestroyList.Add(new GameData.GridCell() { rowIndex = bombRow, columnIndex = j });
                }
            }
        }

        /// <summary>
        /// Same scan as initRowDestroyList, turned to bombColumn over rows 0 to totalRowsCount
        /// inclusive, skipping the bomb's own row.
        /// </summary>
        public void initColumnDestroyList()
        {
            for (int i = 0; i <= stateManager.gameDataRef.totalRowsCount; i++)
            {
                if (stateManager.gameDataRef.gridArray[i, bombColumn] && stateManager.gameDataRef.lettersArray[i, bombColumn] != null)
                {
                    // account for the bomb initiator letter.. dont add it
                    if (i == bombRow)
                    {
                        continue;
                    }

                    // Raises the flag when the cell being added is the brick's position, which
                    // happens when the brick lies in the bomb's column.
                    if (i == bombRow || i == stateManager.gameDataRef.currentRow && stateManager.gameDataRef.currentColumn == bombColumn)
                    {
                        stateManager.gameDataRef.isMovingBrickDestroyed = true;
                    }

                    stateManager.gameDataRef.lettersToDestroyList.Add(new GameData.GridCell() { rowIndex = i, columnIndex = bombColumn });
                }
            }
        }

        /// <summary>
        /// Lists the occupied cells among all eight neighbours of the bomb, each guarded against
        /// the grid edges, and appends the bomb cell itself last. Column edges use 0 and
        /// totalColumnsCount, row edges 0 and totalRowsCount.
        /// </summary>
        private void initBlockDestroyList()
        {
            // Neighbours are appended in this order: right, left, the two diagonals on bombRow -
            // 1, bombRow - 1, bombRow + 1, then the two diagonals on bombRow + 1. Example: a bomb
            // at (0, 0) passes only the right, bombRow + 1 and lower-right checks, so at most
            // three neighbours precede the bomb cell.
            Debug.Log("block bomb");

            if (bombColumn < stateManager.gameDataRef.totalColumnsCount && stateManager.gameDataRef.gridArray[bombRow, bombColumn + 1] && stateManager.gameDataRef.lettersArray[bombRow, bombColumn + 1] != null)
            {
                if (stateManager.gameDataRef.currentColumn == bombColumn + 1 && stateManager.gameDataRef.currentRow == bombRow)
                {
                    Debug.Log("brick within bombArea: " + stateManager.gameDataRef.currentRow + "," + stateManager.gameDataRef.currentColumn);

                    stateManager.gameDataRef.isMovingBrickDestroyed = true;
                }

                stateManager.gameDataRef.lettersToDestroyList.Add(new GameData.GridCell() { rowIndex = bombRow, columnIndex = bombColumn + 1 });
            }

            if (bombColumn > 0 && stateManager.gameDataRef.gridArray[bombRow, bombColumn - 1] && stateManager.gameDataRef.lettersArray[bombRow, bombColumn - 1] != null)
            {
                stateManager.gameDataRef.lettersToDestroyList.Add(new GameData.GridCell() { rowIndex = bombRow, columnIndex = bombColumn - 1 });

                if (stateManager.gameDataRef.currentColumn == bombColumn - 1 && stateManager.gameDataRef.currentRow == bombRow)
                {
                    stateManager.gameDataRef.isMovingBrickDestroyed = true;
                    Debug.Log("brick within bombArea: " + stateManager.gameDataRef.currentRow + "," + stateManager.gameDataRef.currentColumn);
                }
            }

            if (bombRow > 0)
            {
                if (bombColumn < stateManager.gameDataRef.totalColumnsCount)
                {
                    if (stateManager.gameDataRef.gridArray[bombRow - 1, bombColumn + 1] && stateManager.gameDataRef.lettersArray[bombRow - 1, bombColumn + 1] != null)
                    {
                        stateManager.gameDataRef.lettersToDestroyList.Add(new GameData.GridCell() { rowIndex = bombRow - 1, columnIndex = bombColumn + 1 });
                    }

                    // In the two diagonal checks on bombRow - 1, the brick test sits outside the
                    // occupancy test. The flag is therefore raised whenever the brick is at that
                    // diagonal, whether or not the cell was added.
                    if (stateManager.gameDataRef.currentColumn == bombColumn + 1 && stateManager.gameDataRef.currentRow == bombRow - 1)
                    {
                        stateManager.gameDataRef.isMovingBrickDestroyed = true;
                        Debug.Log("brick within bombArea: " + stateManager.gameDataRef.currentRow + "," + stateManager.gameDataRef.currentColumn);
                    }
                }                
                if (bombColumn > 0)
                {
                    if (stateManager.gameDataRef.gridArray[bombRow - 1, bombColumn - 1] && stateManager.gameDataRef.lettersArray[bombRow - 1, bombColumn - 1] != null)
                    {
                        stateManager.gameDataRef.lettersToDestroyList.Add(new GameData.GridCell() { rowIndex = bombRow - 1, columnIndex = bombColumn - 1 });
                    }

                    if (stateManager.gameDataRef.currentColumn == bombColumn - 1 && stateManager.gameDataRef.currentRow == bombRow - 1)
                    {
                        Debug.Log("brick within bombArea: " + stateManager.gameDataRef.currentRow + "," + stateManager.gameDataRef.currentColumn);
                        stateManager.gameDataRef.isMovingBrickDestroyed = true;
                    }
                }

                if (stateManager.gameDataRef.gridArray[bombRow - 1, bombColumn] && stateManager.gameDataRef.lettersArray[bombRow - 1, bombColumn] != null)
                {
                    stateManager.gameDataRef.lettersToDestroyList.Add(new GameData.GridCell() { rowIndex = bombRow - 1, columnIndex = bombColumn });

                    if (stateManager.gameDataRef.currentColumn == bombColumn && stateManager.gameDataRef.currentRow == bombRow - 1)
                    {
                        stateManager.gameDataRef.isMovingBrickDestroyed =true;
                        Debug.Log("brick within bombArea: " + stateManager.gameDataRef.currentRow + "," + stateManager.gameDataRef.currentColumn);
                    }
                }
            }

            // bombRow < totalRowsCount keeps bombRow + 1 within the inclusive range 0 to
            // totalRowsCount.
            if (bombRow < stateManager.gameDataRef.totalRowsCount)
            {
                if (stateManager.gameDataRef.gridArray[bombRow + 1, bombColumn] && stateManager.gameDataRef.lettersArray[bombRow + 1, bombColumn] != null)
                {
                    stateManager.gameDataRef.lettersToDestroyList.Add(new GameData.GridCell() { rowIndex = bombRow + 1, columnIndex = bombColumn });

                    if (stateManager.gameDataRef.currentColumn == bombColumn && stateManager.gameDataRef.currentRow == bombRow + 1)
                    {
                        Debug.Log("brick within bombArea: " + stateManager.gameDataRef.currentRow + "," + stateManager.gameDataRef.currentColumn);
                        stateManager.gameDataRef.isMovingBrickDestroyed =true;
                    }
                }
                if (bombColumn < stateManager.gameDataRef.totalColumnsCount && stateManager.gameDataRef.gridArray[bombRow + 1, bombColumn + 1] && stateManager.gameDataRef.lettersArray[bombRow + 1, bombColumn + 1] != null)
                {
                    stateManager.gameDataRef.lettersToDestroyList.Add(new GameData.GridCell() { rowIndex = bombRow + 1, columnIndex = bombColumn + 1 });

                    if (stateManager.gameDataRef.currentColumn == bombColumn + 1 && stateManager.gameDataRef.currentRow == bombRow + 1)
                    {
                        Debug.Log("brick within bombArea: " + stateManager.gameDataRef.currentRow + "," + stateManager.gameDataRef.currentColumn);
                        stateManager.gameDataRef.isMovingBrickDestroyed = true;
                    }
                }
                if (bombColumn > 0 && stateManager.gameDataRef.gridArray[bombRow + 1, bombColumn - 1] && stateManager.gameDataRef.lettersArray[bombRow + 1, bombColumn - 1] != null)
                {
                    stateManager.gameDataRef.lettersToDestroyList.Add(new GameData.GridCell() { rowIndex = bombRow + 1, columnIndex = bombColumn - 1 });

                    if (stateManager.gameDataRef.currentColumn == bombColumn - 1 && stateManager.gameDataRef.currentRow == bombRow + 1)
                    {
                        Debug.Log("brick within bombArea: " + stateManager.gameDataRef.currentRow + "," + stateManager.gameDataRef.currentColumn);
                        stateManager.gameDataRef.isMovingBrickDestroyed = true;
                    }
                }
            }

            // Unlike the row and column builders, the block list includes the bomb cell.
            stateManager.gameDataRef.lettersToDestroyList.Add(new GameData.GridCell() { rowIndex = bombRow, columnIndex = bombColumn });
        }

        /// <summary>
        /// For each destroyed cell, walks its column from that row to row 0 and queues every
        /// occupied cell not itself being destroyed, without duplicates. Example: (4,2) and (5,2)
        /// are destroyed and rows 0 to 3 of column 2 are occupied. The scan from (4,2) queues (3,2)
        /// down to (0,2), and the scan from (5,2) finds all four already queued.
        /// </summary>
        private void initWordsToResetArray() {
            // Appended so that the bomb's own column is scanned as well for row and column bombs,
            // whose builders leave it out. blast removes this entry afterwards.
            stateManager.gameDataRef.lettersToDestroyList.Add(new GameData.GridCell() { rowIndex = bombRow, columnIndex = bombColumn });

            // Nothing is appended to the destroy list inside this loop, so each entry is visited
            // once.
            for (int item = 0; item < stateManager.gameDataRef.lettersToDestroyList.Count; item++)
            {
                int curRow = stateManager.gameDataRef.lettersToDestroyList[item].rowIndex;
                int curCol = stateManager.gameDataRef.lettersToDestroyList[item].columnIndex;

                for (int r = curRow; r >= 0; r--)
                {
                    // Here gridArray alone decides occupancy, whereas the builders also require a
                    // letter object.
                    if (stateManager.gameDataRef.gridArray[r, curCol] && isNotDestructiveLetter(r, curCol))
                    {
                        // Linear search of the reset list, so a cell reached from several
                        // destroyed cells in one column is queued only once.
                        bool isAlreadyExist = false;
                        for (int reset = 0; reset < stateManager.gameDataRef.lettersToResetList.Count; reset++)
                        {
                            if (stateManager.gameDataRef.lettersToResetList[reset].columnIndex == curCol && stateManager.gameDataRef.lettersToResetList[reset].rowIndex == r)
                            {
                                isAlreadyExist = true;
                            }
                        }

                        if (!isAlreadyExist)
                        {
                            // Special cases apply to the brick at currentRow, currentColumn. A
                            // column bomb never queues it, and continue moves the scan on to the
                            // next row toward 0.
                            if (type == stateManager.gameDataRef.BOMB_TYPE_FULL_COLUMN
                                 && stateManager.gameDataRef.currentRow == r && stateManager.gameDataRef.currentColumn == curCol)
                            {
                               // Points to miss
                               continue;
                            }
                            else if (type == stateManager.gameDataRef.BOMB_TYPE_FULL_ROW &&
                                stateManager.gameDataRef.currentRow == r && stateManager.gameDataRef.currentColumn == curCol)
                            {
                                // A row bomb queues the brick, and raises isMovingBrickDestroyed,
                                // only when the brick is at bombRow - 1. At any other row the
                                // brick is not queued.
                                if (stateManager.gameDataRef.currentRow == bombRow - 1)
                                {
                                    stateManager.gameDataRef.isMovingBrickDestroyed = true;
                                    stateManager.gameDataRef.lettersToResetList.Add(new GameData.GridCell() { rowIndex = r, columnIndex = curCol });
                                }
                            }
                            else if (type == stateManager.gameDataRef.BOMB_TYPE_BLOCK &&
                                stateManager.gameDataRef.currentRow == r && stateManager.gameDataRef.currentColumn == curCol)
                            {
                                // A block bomb does the same, but only when the brick is at
                                // bombRow - 2, one row beyond the block's reach of bombRow - 1.
                                if (stateManager.gameDataRef.currentRow == bombRow - 2)
                                {
                                    stateManager.gameDataRef.isMovingBrickDestroyed = true;
                                    stateManager.gameDataRef.lettersToResetList.Add(new GameData.GridCell() { rowIndex = r, columnIndex = curCol });
                                }
                            }
                            else
                            {
                                // Every other occupied cell in the scanned columns is queued.
                                stateManager.gameDataRef.lettersToResetList.Add(new GameData.GridCell() { rowIndex = r, columnIndex = curCol });
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Returns true when (row, col) is absent from the destroy list. Duplicate entries in that
        /// list do not change the answer.
        /// </summary>
        private bool isNotDestructiveLetter(int row, int col)
        {
            for (int i = 0; i < stateManager.gameDataRef.lettersToDestroyList.Count; i++)
            {
                if (stateManager.gameDataRef.lettersToDestroyList[i].columnIndex == col &&
                    stateManager.gameDataRef.lettersToDestroyList[i].rowIndex == row)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
