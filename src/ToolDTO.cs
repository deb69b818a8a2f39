/*
 * Plain serializable data about a tool, its predecessor tool and the task it targets.
 */
using UnityEngine;

[System.Serializable]
public class ToolDTO 
{
	public Constants.ToolType preTool;
	public Constants.ToolType mTool;
	public float strockCount;
	public int time;
	public int cost;
	public Constants.Task mTargetInfection;
	public Constants.ToolEffect effectSprite;
}
