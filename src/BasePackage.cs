/*
 * Base for outgoing packets: a subclass calls initWriter, writes values into the memory buffer,
 * and send passes the accumulated bytes to NetwrokManager.
 */
using System.IO;



public abstract class BasePackage {


	protected System.IO.MemoryStream buffer = new System.IO.MemoryStream();
	protected System.IO.BinaryWriter writer;
	
	
	public abstract int getId();
	
	
	protected BasePackage () {

	}



	/// <summary>
	/// Must run before any write helper, because writer is null until then.
	/// </summary>
	public void initWriter() {
		writer = new System.IO.BinaryWriter(buffer);
	}

	public byte[] getBytes() {

		return buffer.ToArray();

	}

	public void send() {
		NetwrokManager.send( this );
	}



	public void writeInt(int val) {
		writer.Write(val);
	}
	
	
	public void writeString(string val) {
		
	}
	
	
	public void writeFloat(float val) {
		writer.Write(val);
	}


}
