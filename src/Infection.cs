/*
 * Base class for treatable spots. The virtual defaults reject every tool and do nothing, so
 * subclasses such as InfectedPart override them.
 */
using UnityEngine;

public class Infection : MonoBehaviour {
	[SerializeField]
	public Constants.Task mType;
	[SerializeField]
	public Constants.Task mAbstractType;
	[SerializeField]
	public Constants.Task mParentBodyPart;
	
	void Start () {
		print("mouse Down");
	}
	
	void Update () {
	}
	
	public virtual bool isElligible(ToolDTO pToolInfo) {
		return false;
	}
	
	public virtual void MouseDrag(ToolDTO pToolInfo) {
	}
	
	public virtual void applyEffect(ToolDTO pToolInfo) {
	}
	
}
