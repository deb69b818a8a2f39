/*
 * Tracks one treatment task of a patient: its kind, a done flag and an accuracy score. Each
 * treated instance of the problem adds an equal share of 100 to the accuracy, and the flag turns
 * true once accuracy passes 90.
 */
using System;

public class CategoryTask {
    private const int MAX_ACCURACY = 100;
	
	private Constants.Task mTask;
	private bool status;
	private int accuracy = 0;
    private int probCounts = 1;

    public CategoryTask(Constants.Task pTask) {
		Task = pTask;
	}

    public static CategoryTask Clone(CategoryTask taskToClone)
    {
        CategoryTask newTask = new CategoryTask(taskToClone.mTask);
        newTask.status = taskToClone.status;
        newTask.accuracy = taskToClone.accuracy;
        newTask.probCounts = taskToClone.probCounts;
        taskToClone = null;

        return newTask;
    }

    public Constants.Task Task {
        get {
            return this.mTask;
        }
        set {
            mTask = value;
        }
    }

    public bool Status {
        get {
            return this.status;
        }
        set {
            status = value;
        }
    }

    public override String ToString() {
        return string.Empty + Task;
    }

    public int Accuracy {
        get {
            return this.accuracy;
        }
        set {
            accuracy = value;
            // This only ever sets the flag to true; a lower accuracy never clears it.
            if (accuracy > 90) {
                status = true;
            }
        }
    }

    public void addProblemCount() {
        probCounts ++;
    }

    public void updateTaskCompletedAccuracy() {
        // The share uses integer division. With probCounts 3, each call adds 33 and three calls
        // reach 99, which marks the task done; with probCounts 1, a single call adds 100.
        Accuracy = accuracy + (MAX_ACCURACY/probCounts);
    }

}
