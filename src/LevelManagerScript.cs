/*
 * Builds a level's task list. The level number sets how many tasks to give and how many task kinds
 * to draw from, then distinct kinds are drawn at random and wrapped as CategoryTask objects.
 */
using System;
using System.Collections.Generic;

public class LevelManagerScript {
	
	public const int TOTAL_TASK = 5;

	private const int MAX_TASKS = 5;
    private const int MIN_TASK = 2;
	private const int TASK_INCREMENT_STEP = 2;

	private int mLevelNumber;
	private int mTotalTask;
	private int mTaskPoolSize;
	private List<CategoryTask> mTaskList;
	
	public LevelManagerScript() {
		mTaskList = new List<CategoryTask>();
	}

	public LevelManagerScript(int pLevelNumber)	{
		mLevelNumber = pLevelNumber;
		mTaskList = new List<CategoryTask>();
	}
	
	public List<CategoryTask> generateTask() {
		mTotalTask = getTotalTask();
		mTaskPoolSize = getPoolSize();
		getProblemPool();

		return mTaskList;
	}
	public int getTotalTask()
    {
		// Integer division: level 1 gives 2 tasks, level 3 gives 3, and level 6 and above reach
		// the cap of 5.
		int totalTask = (mLevelNumber + MIN_TASK + TASK_INCREMENT_STEP) / TASK_INCREMENT_STEP;
		totalTask = (totalTask > MAX_TASKS) ? MAX_TASKS : totalTask ;
		return totalTask;
    }
	
	public int getPoolSize() {
		// Draws from the first level + 2 enum values, capped at 5; for example, level 1 draws from
		// 3 kinds.
		int poolSize = CurrentLevel + 2;
		poolSize = (poolSize > MAX_TASKS) ? MAX_TASKS : poolSize;
		return poolSize;
	}
	
	public void getProblemPool () {
		System.Console.WriteLine("pool size : " + mTaskPoolSize);
		List<int> poolArray = new List<int>();
		for (int i = 0;i < mTaskPoolSize;i++) {
			poolArray.Add(i);
		}
		Random rnd = new Random();
		
		// Remove fails for an index already taken, so repeats are skipped. The loop ends only if
		// mTotalTask is no more than mTaskPoolSize.
		while (mTaskList.Count != mTotalTask) {
			int x = rnd.Next(0,mTaskPoolSize);
			System.Console.WriteLine("Random : " + x);
			if (poolArray.Remove(x)) {
				mTaskList.Add(new CategoryTask(getTaskEnum(x)));
			}
		}
	}
    
    /// <summary>
    /// Returns the enum value at position id in Enum.GetValues order, or None when id is out of
    /// range.
    /// </summary>
    public static Constants.Task getTaskEnum(int id)
    {
        int count = 0;
        foreach (Constants.Task value in Enum.GetValues(typeof(Constants.Task)))
        {
            if(count == id)
            {
                return value;
            }
            count ++;
        }

        return Constants.Task.None;
    }

	public int CurrentLevel {
		get {
			return this.mLevelNumber;
		}	
		set {
			this.mLevelNumber = value;
		}
	}
}
