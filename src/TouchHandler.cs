using UnityEngine;

public enum ScreenTouchType {
	TouchShort,
	TouchLong
}

/// <summary>
/// Reads mouse button 0 each frame and turns it into touch start, long touch, move and end calls.
/// </summary>
public abstract class TouchHandler : MonoBehaviour {

	private const float LONG_TOUCH_TIME = 0.5f;

	private bool isTouching;
	private float touchDuration;
	private Vector2 lastPosition;
	private ScreenTouchType touchType;

	void Update() {
		Vector2 position = Input.mousePosition;
		if (Input.GetMouseButton(0)) {
			if (!isTouching) {
				isTouching = true;
				lastPosition = position;
				OnTouchStart(position, touchType);
				return;
			}
			touchDuration += Time.deltaTime;
			if (position != lastPosition) {
				OnTouchMoved(position, position - lastPosition, touchDuration, touchType);
				lastPosition = position;
			} else if (touchType == ScreenTouchType.TouchShort && touchDuration > LONG_TOUCH_TIME) {
				touchType = ScreenTouchType.TouchLong;
				OnTouchLong();
			}
		} else if (isTouching) {
			// The end is told the touch as it was, before the reset clears it.
			float duration = touchDuration;
			ScreenTouchType type = touchType;
			ResetAllVarOnTouchEnd();
			OnTouchEnd(position, duration, type);
		}
	}

	protected GameState GetGameState {
		get {
			return Util.GetGameStateScript();
		}
	}

	/// <summary>
	/// The object of the nearest collider under the point, else null.
	/// </summary>
	protected GameObject GetTouchedGameObj(Vector2 screenPosition) {
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(screenPosition), out hit)) {
			return hit.collider.gameObject;
		}
		return null;
	}

	protected virtual void ResetAllVarOnTouchEnd() {
		isTouching = false;
		touchDuration = 0;
		touchType = ScreenTouchType.TouchShort;
	}

	protected abstract void OnTouchStart(Vector2 tapPosition, ScreenTouchType touchType);

	protected abstract void OnTouchLong();

	protected abstract void OnTouchMoved(Vector2 tapPosition, Vector2 deltaMove, float duration, ScreenTouchType touchType);

	protected abstract void OnTouchEnd(Vector2 tapPosition, float duration, ScreenTouchType touchType);
}
