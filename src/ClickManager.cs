/*
 * A left click spawns a green sphere locally and sends its x and y to peers, while incoming data
 * is read as two floats and spawns a red sphere.
 */
using UnityEngine;

public class ClickManager : MonoBehaviour {

	// Use this for initialization
	void Awake () {


		GameCenterMultiplayer.instance.addEventListener("data_recived", OnData);

	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0)){

			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// z is fixed at 1 on both sides, so only x and y travel in the packet.
			pos.z = 1;


			PTPGameController.instance.createGreenSphere(pos);


			ObjectCreatePackage pack = new ObjectCreatePackage(pos.x, pos.y);
			pack.send();

		}

	}

	void OnData ( CEvent e ) {


		GameCenterDataPackage data = e.data as GameCenterDataPackage;
		ByteByffer buffer = new ByteByffer(data.buffer);

		Vector3 pos = new Vector3(0f, 0f, 1f);
		// The read order must match ObjectCreatePackage, which writes x and then y.
		pos.x = buffer.readFloat();
		pos.y = buffer.readFloat();
			
		PTPGameController.instance.createRedSphere(pos);

	}
}
