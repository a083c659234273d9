// Stand-in for the third-party swipe component (SwipeControlXY): a small working replacement with the
// members that carselect uses. A touch that begins in activeArea drags the value; release settles it on
// a whole step; a tap on an edge rect steps it by one; smoothValue eases toward the value.
using UnityEngine;

public class SwipeControlXY : MonoBehaviour {

	public Vector2 pxDistBetweenValues;
	public Vector2 maxValue;
	public Vector2 smoothValue;
	public Matrix4x4 matrix = Matrix4x4.identity;
	public Rect activeArea;
	public Rect leftEdgeRectForClickSwitch;
	public Rect rightEdgeRectForClickSwitch;

	Vector2 value;
	Vector2 startValue;
	Vector2 startPos;
	bool dragging;

	public void Setup () {
		value = Clamp (value);
		smoothValue = value;
	}

	public void SetActiveArea (Rect area) {
		activeArea = area;
	}

	public void CalculateEdgeRectsFromActiveArea (Rect area) {
		leftEdgeRectForClickSwitch = new Rect (area.x, area.y, area.width * 0.25f, area.height);
		rightEdgeRectForClickSwitch = new Rect (area.x + area.width * 0.75f, area.y, area.width * 0.25f, area.height);
	}

	// A point in GUI space (origin top left) lies in rect, a rect in the space of matrix.
	bool Inside (Rect rect, Vector2 point) {
		Vector3 a = matrix.MultiplyPoint3x4 (new Vector3 (rect.x, rect.y, 0));
		Vector3 b = matrix.MultiplyPoint3x4 (new Vector3 (rect.x + rect.width, rect.y + rect.height, 0));
		return point.x >= Mathf.Min (a.x, b.x) && point.x <= Mathf.Max (a.x, b.x) && point.y >= Mathf.Min (a.y, b.y) && point.y <= Mathf.Max (a.y, b.y);
	}

	Vector2 Clamp (Vector2 v) {
		return new Vector2 (Mathf.Max (0, Mathf.Min (maxValue.x, v.x)), Mathf.Max (0, Mathf.Min (maxValue.y, v.y)));
	}

	void Update () {
		if (Input.touchCount > 0) {
			Touch touch = Input.touches[0];
			Vector2 gui = new Vector2 (touch.position.x, Screen.height - touch.position.y);
			if (touch.phase == TouchPhase.Began && Inside (activeArea, gui)) {
				dragging = true;
				startPos = touch.position;
				startValue = value;
			}
			if (dragging) {
				Vector2 moved = touch.position - startPos;
				Vector2 v = startValue;
				if (pxDistBetweenValues.x > 0) v.x -= moved.x / pxDistBetweenValues.x;
				if (pxDistBetweenValues.y > 0) v.y -= moved.y / pxDistBetweenValues.y;
				value = Clamp (v);
				if (touch.phase == TouchPhase.Ended) {
					dragging = false;
					if (moved.magnitude < 10) {
						if (Inside (leftEdgeRectForClickSwitch, gui)) value.x -= 1;
						if (Inside (rightEdgeRectForClickSwitch, gui)) value.x += 1;
					}
					value = Clamp (new Vector2 (Mathf.Round (value.x), Mathf.Round (value.y)));
				}
			}
		}
		smoothValue = smoothValue + (value - smoothValue) * 0.5f;
		if ((value - smoothValue).magnitude < 0.01f) {
			smoothValue = value;
		}
	}
}
