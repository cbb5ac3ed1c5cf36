/*
 * A package carrying a clicked position as two floats, x and then y, written when it is
 * constructed.
 */
using UnityEngine;

public class ObjectCreatePackage : BasePackage {
	

	public ObjectCreatePackage(float x, float y) {

		initWriter();

		//wrote packeg data
		writeFloat(x);
		writeFloat(y);


	}

	public override int getId () {
		return 1;
	}

}
