/*
 * A singleton found in the scene or created on first access. It places a green or red sphere
 * primitive at a world point.
 */
using UnityEngine;

public class PTPGameController : MonoBehaviour {

	private static PTPGameController _instance = null;
	public static PTPGameController instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(PTPGameController)) as PTPGameController;

				if (_instance == null) {
					_instance = new GameObject("PTPGameController").AddComponent<PTPGameController>();
				}
			}

			return _instance;
		}
	}

	public void createGreenSphere(Vector3 pos) {
		createSphere(pos, Color.green);
	}

	public void createRedSphere(Vector3 pos) {
		createSphere(pos, Color.red);
	}

	private void createSphere(Vector3 pos, Color color) {
		GameObject sphere = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		sphere.transform.position = pos;
		// Reading .material gives this renderer its own material instance, so the colour changes
		// only this sphere.
		sphere.GetComponent<Renderer>().material.color = color;
	}
}
