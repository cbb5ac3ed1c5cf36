/// <summary>
/// Pairs an event name with its data; EventDispatcher passes one to each data handler.
/// </summary>
public class CEvent {

	public string name;
	public object data;

	public CEvent(string name, object data) {
		this.name = name;
		this.data = data;
	}
}
