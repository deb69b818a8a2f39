/*
 * Represents a draggable treatment tool. It remembers its start position, changes pose and sprite
 * when picked up and changes back when put down, and when applied it plays its sound and passes
 * its ToolDTO to an InfectedPart.
 */
using UnityEngine;

public class ToolModel : MonoBehaviour {

	[SerializeField]
	protected Vector2 size;
	protected tk2dSprite mSprite;
	protected GameObject toolGameObj;
	protected Vector3 initialPos;
	[SerializeField]
	protected bool isActive = false;
	[SerializeField]
	public ToolDTO mToolInfo = null;
	[SerializeField]
	public GameObject Drop;
	[SerializeField]
	public float selectedScale;
	public bool isEnabled = false;

	[SerializeField]
	private Vector3 selectedPosDiff = new Vector3(0,0,0);

	 void Awake() {
		print("------ position ------ = " + this.gameObject.transform.position);
	 	toolGameObj = this.gameObject;
		initialPos = this.transform.localPosition;
		mSprite = this.GetComponent<tk2dSprite>();
	 }

	public  void applyTool(InfectedPart mInfectedPart)
	{		
		// Sound plays only for these six tool types, and it never restarts while already playing.
		if (mToolInfo.mTool == Constants.ToolType.DROPPER && !toolGameObj.audio.isPlaying)
		{
				toolGameObj.audio.Play();
		}
		if (mToolInfo.mTool == Constants.ToolType.ICE && !toolGameObj.audio.isPlaying)
		{
				toolGameObj.audio.Play();
		}
		if (mToolInfo.mTool == Constants.ToolType.SCISSOR && !toolGameObj.audio.isPlaying)
		{
				toolGameObj.audio.Play();
		}
		if (mToolInfo.mTool == Constants.ToolType.PIMPLE_REMOVER && !toolGameObj.audio.isPlaying)
		{
				toolGameObj.audio.Play();
		}
		if (mToolInfo.mTool == Constants.ToolType.NONE && !toolGameObj.audio.isPlaying)
		{
				toolGameObj.audio.Play();
		}
		if (mToolInfo.mTool == Constants.ToolType.BANDAGE && !toolGameObj.audio.isPlaying)
		{
				toolGameObj.audio.Play();
		}
		if (mToolInfo.mTool == Constants.ToolType.DROPPER)
		{
			// The drop appears 50 units left of and 20 below the tool's world position.
			Drop.transform.position = new Vector3(toolGameObj.transform.position.x - 50, toolGameObj.transform.position.y-20, toolGameObj.transform.position.z);
			Drop.SetActive(true);
		}
		// There is no eligibility check here; applyEffect itself ignores spots whose task is
		// finished or missing.
		mInfectedPart.applyEffect(mToolInfo);
	}

	public GameObject ToolGameObj {
		get {
			return this.toolGameObj;
		}
		set {
			toolGameObj = value;
		}
	}

	public Vector2 Size {
			get {
				return this.size;
		}
		set {
			size = value;
		}
	}

	public Vector3 InitialPos {
			get {
				return this.initialPos;
		}
	}
		
	public void SetSelectedPosition() {
			// Shifts relative to the current position, so each call adds selectedPosDiff again.
			// The dropper rotates 110 degrees and opens, the bandage shrinks to 0.7, and ice and
			// pimple remover switch to fixed sprite ids.
			Vector3 pos = toolGameObj.transform.localPosition;
			toolGameObj.transform.localPosition = new Vector3(pos.x + selectedPosDiff.x, pos.y + selectedPosDiff.y, pos.z + selectedPosDiff.z);
			
			if (mToolInfo.mTool == Constants.ToolType.DROPPER)
			{				
				toolGameObj.transform.Rotate(new Vector3(0,0,110));
				mSprite.spriteId = mSprite.GetSpriteIdByName("bottleOpen");
			}
			if (mToolInfo.mTool == Constants.ToolType.BANDAGE)
			{
				toolGameObj.transform.localScale = new Vector3(0.7f, 0.7f, 1);
			}
			if (mToolInfo.mTool == Constants.ToolType.PIMPLE_REMOVER)
			{
				mSprite.spriteId = 26;
			}
			if (mToolInfo.mTool == Constants.ToolType.ICE)
			{
				mSprite.spriteId = 11;
			}
	}

	public virtual void onActive() {
		// The collider stays off while the tool is active and is turned back on in onDeActive.
		toolGameObj.collider.enabled = false;
	}
		
	public virtual void onDeActive() {
			// Reverses the dropper rotation and sprite and the bandage scale. Position and the ice
			// and pimple-remover sprite ids are not changed here.
			toolGameObj.collider.enabled = true;
			if (mToolInfo.mTool == Constants.ToolType.DROPPER)
			{				
				toolGameObj.transform.Rotate(new Vector3(0,0,-110));
				mSprite.spriteId = mSprite.GetSpriteIdByName("bottle");
			}
			if (mToolInfo.mTool == Constants.ToolType.BANDAGE)
			{
				toolGameObj.transform.localScale = new Vector3(1, 1, 1);
			}
	}

	public Vector3 SelectedPosDiff {
		get {
			return this.selectedPosDiff;
		}
		set {
			selectedPosDiff = value;
		}
	}
		
	public bool IsActive {
		get {
			return this.isActive;
		}
		set {
			isActive = value;
		}
	}
}
