// Stand-in for the FingerGestures plugin: drag and pinch events raised from Input.touches.
using System.Collections.Generic;
using UnityEngine;

public class FingerGestures : MonoBehaviour {
	public delegate void DragMoveEventHandler(Vector2 fingerPos, Vector2 delta);
	public delegate void PinchMoveEventHandler(Vector2 fingerPos1, Vector2 fingerPos2, float delta);

	public static event DragMoveEventHandler OnDragMove;
	public static event PinchMoveEventHandler OnPinchMove;

	private Dictionary<int, Vector2> lastPositions = new Dictionary<int, Vector2>();

	void Update() {
		Touch[] touches = Input.touches;
		Vector2 last1, last2;
		if (touches.Length == 1 && lastPositions.TryGetValue(touches[0].fingerId, out last1)) {
			Vector2 delta = touches[0].position - last1;
			if (delta.magnitude > 0f && OnDragMove != null) {
				OnDragMove(touches[0].position, delta);
			}
		} else if (touches.Length == 2 && lastPositions.TryGetValue(touches[0].fingerId, out last1)
				&& lastPositions.TryGetValue(touches[1].fingerId, out last2)) {
			float delta = Vector2.Distance(touches[0].position, touches[1].position) - Vector2.Distance(last1, last2);
			if (delta != 0f && OnPinchMove != null) {
				OnPinchMove(touches[0].position, touches[1].position, delta);
			}
		}
		lastPositions.Clear();
		foreach (Touch t in touches) {
			lastPositions[t.fingerId] = t.position;
		}
	}
}
