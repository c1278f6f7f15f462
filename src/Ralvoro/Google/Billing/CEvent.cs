namespace Ralvoro.Google.Billing {
	/// <summary>
	/// Payload of a DataEventHandlerFunction.
	/// </summary>
	public class CEvent {
	}
}
